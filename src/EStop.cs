/*
 * A component that carries one flag, used, which starts false.
 */
using UnityEngine;

public class EStop : MonoBehaviour
{
    public bool used = false;

}
