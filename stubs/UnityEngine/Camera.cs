// Stand-in for UnityEngine.Camera (Unity engine): perspective projection from the transform and fieldOfView, aspect 16:9, 1920x1080 pixels.
namespace UnityEngine
{
    /// <summary>
    /// Projects points through a pinhole model built from the transform, fieldOfView and aspect.
    /// Unlike Unity, pixelWidth and pixelHeight are fixed at 1920x1080 and aspect does not follow
    /// the screen.
    /// </summary>
    public class Camera : Behaviour
    {
        public float fieldOfView { get; set; } = 60f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float aspect { get; set; } = 16f / 9f;
        public int pixelWidth => 1920;
        public int pixelHeight => 1080;

        // the first enabled camera on an active object tagged MainCamera
        public static Camera main
        {
            get
            {
                foreach (Camera c in Object.FindObjectsOfType<Camera>())
                    if (c.enabled && c.CompareTag("MainCamera")) return c;
                return null;
            }
        }

        float TanHalf => Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float t = TanHalf;
            return new Vector3(0.5f + 0.5f * p.x / (p.z * t * aspect), 0.5f + 0.5f * p.y / (p.z * t), p.z);
        }
        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            float t = TanHalf, z = position.z;
            Vector3 p = new Vector3((position.x - 0.5f) * 2f * t * aspect * z, (position.y - 0.5f) * 2f * t * z, z);
            return transform.position + transform.rotation * p;
        }
        public Vector3 ScreenToViewportPoint(Vector3 position) => new Vector3(position.x / pixelWidth, position.y / pixelHeight, position.z);
        public Ray ViewportPointToRay(Vector3 position)
        {
            Vector3 o = ViewportToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
            return new Ray(o, (o - transform.position).normalized);
        }
        public Ray ScreenPointToRay(Vector3 position) => ViewportPointToRay(ScreenToViewportPoint(position));
    }
}
