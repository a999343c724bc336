/*
 * One requirement row in the mission panel. It shows exactly one of its ok, warning or notOK
 * objects for a status code, writes the value text, and clears Mpanel's requireStatusOK on notOK.
 */
using UnityEngine;
using UnityEngine.UI;

public class RequiredStatus : MonoBehaviour
{
   /// <summary>
   /// The status codes are plain int constants compared directly in ActivateElement, so a value
   /// outside 1 to 3 hides all three objects.
   /// </summary>
   public  struct Status
    {
        public const int ok = 1;
        public const int warning = 2;
        public const int notOK = 3; 
    }

    public GameObject ok;
    public GameObject warning;
    public GameObject notOK;
    public Text value;

    public string field;

    public void ActivateElement(int status, float valueNumber)
    {
        ok.SetActive(status == Status.ok);
        warning.SetActive(status == Status.warning);
        notOK.SetActive(status == Status.notOK);

        if (status == Status.notOK)
        {
            // Only clears the flag and never sets it back, so the caller has to reset it to true
            // before checking the rows.
            Mpanel.instance.requireStatusOK = false;
        }

        value.text = valueNumber + "";
    }

    public void SetEnable(bool enable)
    {
        this.gameObject.SetActive(enable);
    }
}
