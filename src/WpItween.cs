/*
 * On Start, moves this object along the iTween path named HeliPath at constant speed, facing along
 * the path and looping every five seconds.
 */
using UnityEngine;

public class WpItween : MonoBehaviour
{
    bool loopEnd = false;
    // Use this for initialization
    void Start ()
    {
        iTween.MoveTo(gameObject, iTween.Hash(
        "path", iTweenPath.GetPath("HeliPath"),
                "time", 5,
                "orienttopath", true,
                "looptype",iTween.LoopType.loop,
                "easetype", iTween.EaseType.linear));
    }
}
