/*
 * Steps through tutorial elements one at a time: ActivateTut shows the first and hides the rest,
 * and each Next hides the current one and shows the following one.
 */
using System.Collections.Generic;
using UnityEngine;

public class FirstTut : MonoBehaviour {
    public static FirstTut instance;
    public List<TutElement> lsTutElement = new List<TutElement>();
    public int curIndex;
    public bool gameEnd;

    private void Awake() {
        instance = this;
    }

    private void ActivateElement(TutElement t,bool activate) {
        t.gameObject.SetActive(activate);
        // An element is always shown or hidden, but it is activated and made current only while
        // missionStatus is 0; otherwise curIndex stays where it was.
        if (activate && GameController.gc.missionStatus == 0) {
            t.Activate();
            curIndex = t.index;
        }
    }

    public void ActivateTut() {
        curIndex = 0;
        ActivateElement(lsTutElement[0], true);
        for(int i = 1; i < lsTutElement.Count; i++) {
            ActivateElement(lsTutElement[i],false);
        }
    }

    public void Next() {
        // At the last element Next simply returns, so the sequence never wraps.
        if (curIndex >= lsTutElement.Count - 1)
            return;
        ActivateElement(lsTutElement[curIndex], false);
        ActivateElement(lsTutElement[curIndex + 1], true);
    }
}
