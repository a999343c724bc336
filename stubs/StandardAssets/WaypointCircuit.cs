// Small working replacement for Standard Assets' UnityStandardAssets.Utility.WaypointCircuit: its child transforms, in order, are the waypoints of a closed route.
using System.Collections.Generic;
using UnityEngine;

namespace UnityStandardAssets.Utility
{
    public class WaypointCircuit : MonoBehaviour
    {
        public List<Vector3> Points()
        {
            List<Vector3> list = new List<Vector3>();
            foreach (Transform child in transform) list.Add(child.position);
            return list;
        }
    }
}
