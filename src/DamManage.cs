using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of anything that takes damage: hit points, and the hit FX grouped by body-part name so
/// Human can move them onto its corpse.
/// </summary>
public class DamManage : MonoBehaviour
{
	public float hitPoints;
	public bool isDead;
	public Dictionary<string, List<GameObject>> fxDict = new Dictionary<string, List<GameObject>>();

	public virtual void Dead()
	{
		isDead = true;
	}

	public virtual void ApplyDamage(float damage)
	{
		hitPoints -= damage;
		if (hitPoints <= 0)
		{
			Dead();
		}
	}

	public virtual void ApplyDamage(float damage, Vector3 velocity, GameObject hit, float distance, int suffix, AS_Bullet bullet)
	{
		ApplyDamage(damage);
	}
}
