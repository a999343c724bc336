/*
 * On its first collision with anything on the shared static groundDefaultLayer mask, makes the
 * HeliControl on this object explode, then disables itself.
 */
using UnityEngine;

public class DestroyWhenHit : MonoBehaviour
{
    public static LayerMask groundDefaultLayer;

    public bool isDestroyed;

    private void OnCollisionEnter(Collision other)
    {
        // The layer test shifts 1 by the collider's layer index, so layer 8 checks bit 256.
        if ((groundDefaultLayer & (1 << other.collider.gameObject.layer)) != 0 && !isDestroyed)
        {
            Debug.Log("PREPARE TO DESTROY");
            isDestroyed = true;
            GetComponent<HeliControl>().ExplodeWhenHit();
            enabled = false;
        }
    }
}
