// Stand-in for UnityEngine.AI.NavMesh, NavMeshHit, NavMeshPath and NavMeshPathStatus (Unity engine): every point lies on a walkable plane.
namespace UnityEngine.AI
{
    public enum NavMeshPathStatus { PathComplete = 0, PathInvalid = 2 }

    public struct NavMeshHit
    {
        public Vector3 position { get; set; }
    }

    public class NavMeshPath
    {
        public Vector3[] corners { get; internal set; } = new Vector3[0];
        public NavMeshPathStatus status { get; internal set; }
    }

    public static class NavMesh
    {
        public const int AllAreas = -1;

        // the whole plane at the point's height is walkable: the nearest navmesh point is the point itself
        public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
        {
            hit = new NavMeshHit { position = sourcePosition };
            return true;
        }
        // a straight path, projected onto the source's plane
        public static bool CalculatePath(Vector3 sourcePosition, Vector3 targetPosition, int areaMask, NavMeshPath path)
        {
            path.corners = new[] { sourcePosition, new Vector3(targetPosition.x, sourcePosition.y, targetPosition.z) };
            path.status = NavMeshPathStatus.PathComplete;
            return true;
        }
    }
}
