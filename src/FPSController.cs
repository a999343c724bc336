using UnityEngine;

/// <summary>
/// The player's look, on the player camera. Dragging turns the camera; the angles are read back from
/// the transform every frame, so anything else that points the camera is kept.
/// </summary>
public class FPSController : MonoBehaviour
{
    public static FPSController fpsc;
    public float sensitivityX = 1, sensitivityY = 1;
    float minX, maxX, minY, maxY;

    void Awake()
    {
        fpsc = this;
    }

    /// <summary>
    /// GSet gives the yaw pair as 360 / -360, the reverse of the pitch pair, so the yaw range is taken
    /// from the smaller to the larger: a full turn either way.
    /// </summary>
    public void SetAtStart()
    {
        minX = Mathf.Min(GSet.gs.minimumX, GSet.gs.maximumX);
        maxX = Mathf.Max(GSet.gs.minimumX, GSet.gs.maximumX);
        minY = GSet.gs.minimumY;
        maxY = GSet.gs.maximumY;
    }

    void Update()
    {
        float dx = Input.GetAxis("Mouse X") * sensitivityX, dy = Input.GetAxis("Mouse Y") * sensitivityY;
        if (dx == 0 && dy == 0)
            return;
        Vector3 e = transform.localEulerAngles;
        float yaw = Mathf.Clamp(Mathf.DeltaAngle(0, e.y) + dx, minX, maxX);
        float up = Mathf.Clamp(-Mathf.DeltaAngle(0, e.x) + dy, minY, maxY);
        transform.localEulerAngles = new Vector3(-up, yaw, 0);
    }
}
