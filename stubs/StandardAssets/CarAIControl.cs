// Small working replacement for Standard Assets' UnityStandardAssets.Vehicles.Car.CarAIControl, with the project's isOnslowMotion.
using UnityEngine;
using UnityStandardAssets.Utility;

namespace UnityStandardAssets.Vehicles.Car
{
    // Drives the car (its transform; a kinematic Rigidbody goes along) toward the target at `speed`,
    // facing it. While isOnslowMotion the speed is multiplied by slowMotionFactor.
    public class CarAIControl : MonoBehaviour
    {
        public Transform target;
        public float speed = 10f;
        public float slowMotionFactor = 0.02f;
        public bool isOnslowMotion;

        void Update()
        {
            if (!target) target = GetComponent<WaypointProgressTracker>().target;
            Vector3 to = target.position;
            float step = speed * Time.deltaTime * (isOnslowMotion ? slowMotionFactor : 1f);
            transform.position = Vector3.MoveTowards(transform.position, to, step);
            if ((to - transform.position).sqrMagnitude > 1e-6f) transform.LookAt(to);
        }
    }
}
