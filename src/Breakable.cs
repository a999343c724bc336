using UnityEngine;

/// <summary>
/// Exploding prop. Humans listen to OnBreakableExplode(position, range, damage).
/// </summary>
public class Breakable : MonoBehaviour
{
	public static event System.Action<Vector3, float, float> OnBreakableExplode;
}
