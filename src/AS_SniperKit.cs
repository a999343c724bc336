/*
 * Static slots; AS_ActionCamera's Awake stores itself in ActionCam.
 */
using UnityEngine;

public static class AS_SniperKit
{
    public static AS_Environment Environment;

    public static AS_ActionCamera ActionCam;
}
