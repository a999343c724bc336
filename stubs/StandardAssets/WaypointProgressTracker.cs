// Small working replacement for Standard Assets' UnityStandardAssets.Utility.WaypointProgressTracker (point-to-point mode), with the project's isOnslowMotion and SetForward().
using System.Collections.Generic;
using UnityEngine;

namespace UnityStandardAssets.Utility
{
    // Keeps `target` on the next waypoint of the circuit (the scene's first WaypointCircuit if none is set);
    // when the car comes within pointToPointThreshold of it, the target moves on to the following one.
    public class WaypointProgressTracker : MonoBehaviour
    {
        public WaypointCircuit circuit;
        public Transform target;
        public float pointToPointThreshold = 4f;
        public int progressNum;
        // Set by Car; the target only moves when the car reaches it, so it follows the car's (slowed) pace.
        public bool isOnslowMotion;
        bool goForward;
        List<Vector3> points;

        void Awake()
        {
            if (!target) target = new GameObject(name + " Waypoint Target").transform;
            target.position = transform.position;
        }

        void Start()
        {
            if (!circuit) circuit = FindObjectOfType<WaypointCircuit>();
            points = circuit.Points();
            if (!goForward) target.position = points[progressNum];
        }

        void Update()
        {
            if (goForward || Vector3.Distance(transform.position, target.position) >= pointToPointThreshold) return;
            progressNum = (progressNum + 1) % points.Count;
            target.position = points[progressNum];
        }

        // Leaves the circuit: the target is put far ahead of the car, so it drives straight on.
        public void SetForward()
        {
            goForward = true;
            target.position = transform.position + transform.forward * 1000f;
        }
    }
}
