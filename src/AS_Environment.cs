using UnityEngine;

/// <summary>
/// Marks the scene's environment for the sniper kit.
/// </summary>
public class AS_Environment : MonoBehaviour
{
    void Awake()
    {
        AS_SniperKit.Environment = this;
    }
}
