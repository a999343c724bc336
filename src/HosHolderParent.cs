/*
 * A singleton parent for a hostage-holding group. On Active it yaws to face the HostageLookParent,
 * or the player's motor if there is none. It then activates each active HSpawn child with this
 * group's vehicle flag and scaling forced on.
 */
using UnityEngine;

public class HosHolderParent : SpawnParent
{	
	public static HosHolderParent instance;
	public GameObject hostage;
	public GameObject enemy;
	public GameObject lookAt;
	public GameObject ObjToLook;

	private void OnDestroy()
	{
		instance = null;
	}

	private void Awake()
	{	
		instance = this;
	}

	public override void Active(){
            AP_BulletFollowPreset.camHitActionDistance = 1.1f;

        if(!HostageLookParent.instance)
		{
			lookAt.transform.LookAt(CharacterMotor.motor.gameObject.transform.position);
		}else		{
			lookAt.transform.LookAt(HostageLookParent.instance.gameObject.transform.position);
		}

		// Only the y angle is copied, so any pitch in lookAt does not tilt the group.
		transform.eulerAngles = new Vector3(transform.eulerAngles.x,lookAt.transform.eulerAngles.y,transform.eulerAngles.z);
        

		foreach(Transform tr in transform){
			// Inactive children and children without HSpawn are skipped.
			if(tr.gameObject.activeInHierarchy){ 
				HSpawn hs = tr.GetComponent<HSpawn>();
				if(hs){
					hs.isOnVehicle = isOnVehicle;
					hs.setScale = true;
					hs.Active();
				}
			}
		}
	}
}
