/*
 * Holds inspector references to bullet and shell prefabs and their spawn transforms.
 */
using UnityEngine;

public class GunStats : MonoBehaviour
{
    public GameObject Bullets;
    public GameObject Shell;

    public Transform ShellSpawn;
    public Transform MuzzlePoint;
}
