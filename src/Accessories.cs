using UnityEngine;

/// <summary>
/// Something a human carries. handle names the grab point it sits on ("HandleBack", "HandleRHand",
/// "rifle", "pistol", "Npistol", "mobile"), so the corpse can take it over.
/// </summary>
public class Accessories : MonoBehaviour
{
	public string handle;
}
