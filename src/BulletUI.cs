/*
 * Holds the fill image that BulletSet toggles to show a loaded round.
 */
using UnityEngine;
using UnityEngine.UI;

public class BulletUI : MonoBehaviour
{
    public GameObject fill;
}
