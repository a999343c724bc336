using UnityEngine;

/// <summary>
/// Exploding prop. Humans listen to OnBreakableExplode(position, range, damage).
/// </summary>
public class Breakable : MonoBehaviour
{
	public delegate void BreakableExplodeDelegate(Vector3 explodePos, float range, float damage);
	public static event BreakableExplodeDelegate OnBreakableExplode;
}
