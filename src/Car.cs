/*
 * Drives an AI car whose CarAIControl and WaypointProgressTracker follow the slow-motion event,
 * and fails the mission when an enemy car reaches an escape trigger. Awake turns gravity off
 * through BaseAwake, then Start turns it back on and caches both components before base.Start
 * subscribes SlowMotion.
 */
using UnityEngine;

public class Car : Vehicles
{

    public UnityStandardAssets.Utility.WaypointProgressTracker wp;
    public UnityStandardAssets.Vehicles.Car.CarAIControl carAI;

    public override void Start()
    {
        timeToSetCameraFollowVehicle = 0.75f;
        rigid.useGravity = true;
        carAI = GetComponent<UnityStandardAssets.Vehicles.Car.CarAIControl>();
        wp = GetComponent<UnityStandardAssets.Utility.WaypointProgressTracker>();

        base.Start();
    }

    private void OnTriggerEnter(Collider other)
    {
        if(!isEnemyCar)
        {
            return;
        }
        // hasEscaped keeps a second escape-trigger contact from failing the mission again.
        if (other.gameObject.tag == "CarEscapePoint" && hasEscaped == false)
        {
            GameController.gc.SetMissionStatusFailed();
            hasEscaped = true;
        }
    }

    public override void SlowMotion(bool isSlow)
    {
        carAI.isOnslowMotion = isSlow;
        wp.isOnslowMotion = isSlow;

        if(!isSlow)
        {
            // Once slow motion ends, the car stops listening, as HeliControl does.
            GameController.OnSlowMotion -= SlowMotion;
        }
    }

    public override void RemoveCircuit()
    {
        GetComponent<UnityStandardAssets.Utility.WaypointProgressTracker>().SetForward();
    }

    private void Awake()
    {
        AS_Bullet.SetFactorMuzzle(true);
        BaseAwake();
    }
}
