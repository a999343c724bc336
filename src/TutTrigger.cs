/*
 * Tutorial step that waits for the player to use the fire button or the zoom slider, then advances
 * the first tutorial sequence. Activate chooses the control from the fire or zoom flag, uses the
 * default UIG object when none is assigned, and subscribes Next to the matching UIG event.
 */
using UnityEngine;

public class TutTrigger : TutElement
{
    public static TutTrigger instance;
    public bool fire;
    public bool zoom;

    [HideInInspector]
    public bool waitingForActivate;

    void Awake ()
    {
        instance = this;
    }

    public override void Next ()
    {
        Debug.Log("zoom next");
        FirstTut.instance.Next();
    }

    public override void Activate ()
    {
        if (fire)
        {
            if (!activateObject)
            {
                activateObject = UIG.instance.fireButton;
            }

            UIG.instance.isWaitingActivateFire = false;
            UIG.ActivateTutOnFire += Next;
        }
        else if (zoom)
        {
            Debug.Log("Zoom next to Fire");
            if (!activateObject)
            {
                activateObject = UIG.instance.zoomSlider.gameObject;
            }

            UIG.ActivateTutOnZoom += Next;            
        }
        // After the fallback above, so the default button or slider is shown too.
        ActivateObject();
    }
}
