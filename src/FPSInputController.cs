using UnityEngine;

/// <summary>
/// Switches the player's control: disabled, the view no longer follows dragging.
/// </summary>
public class FPSInputController : MonoBehaviour
{
    public static FPSInputController fpsinput;

    void Awake()
    {
        fpsinput = this;
    }

    public void DisableControl(bool disabled)
    {
        FPSController.fpsc.enabled = !disabled;
    }
}
