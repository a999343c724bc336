using UnityEngine;

/// <summary>
/// The player's body. The sniper never walks; GameController turns gravity on at start.
/// </summary>
public class CharacterMotor : MonoBehaviour
{
    public static CharacterMotor motor;
    public bool disableGravity = true;

    void Awake()
    {
        motor = this;
    }
}
