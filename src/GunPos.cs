/*
 * A singleton that fires hide and unhide triggers on an assigned Animator. The static
 * unHideAnimNormalizedTime is not read here.
 */
using UnityEngine;

public class GunPos : MonoBehaviour
{
    public Animator animator;
    public static float unHideAnimNormalizedTime = 0.5f;
    public static GunPos instance;

    private void Awake()
    {
        instance = this;
    }

    public void Hide(){
        animator.SetTrigger("hide");
    }

    public void Unhide(){
        animator.SetTrigger("unhide");
    }
}
