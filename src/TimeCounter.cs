using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Whole-second countdown that hides its own object when it reaches zero.
/// </summary>
public class TimeCounter : MonoBehaviour {
    public Text timeTxt;
    public bool timeEnabled;
    public float duration;
    public float timeStartCount;
    public float timeToEnd;
    int timeRemaining;

    private void CountTime() {
        if(timeEnabled) {
            // Clamped to 0 so the text never shows a negative number.
            timeRemaining--;
            if(timeRemaining<=0) {
                gameObject.SetActive(false);
                timeRemaining = 0;
                timeEnabled = false;
            }
            timeTxt.text = "TimeLeft : "+timeRemaining;
        }
    }

    /// <summary>
    /// Duration is cut to whole seconds, so 5.9 counts from 5. The first tick is 0.1s in, so the
    /// display shows duration minus 1 almost at once. Each call restarts the count.
    /// </summary>
    public void StartCountTime(float Timeduration) {
        timeStartCount = Time.time;
        duration = Timeduration;
        timeRemaining = (int)duration;
        timeEnabled = true;
        CancelInvoke("CountTime");
        InvokeRepeating("CountTime",0.1f,1);
    }
}
