/*
 * Makes a mesh's emission colour flicker between random dark colours. Start takes the renderer's
 * material, reads its starting emission colour, and then calls NextColor at once and again every
 * timeColor seconds. SetColorChange starts or stops that repeating call.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EmissionChange : MonoBehaviour
{

    public GameObject mesh;
    public float timeColor = 0.5f;
    public Color[] colarray = { Color.white, Color.blue, Color.green, Color.black, Color.yellow, Color.red };
    public int colorlen1;
    public int emis;
    public int colordiff;
    public int currentIndex;
    public Color emisColor;
    public bool emisbool = false;
    public bool alreadyStart = false;
    public float colorMaxValue = 0.6f;
    public bool isChangingColor = false;


    public Material mat;
    // Use this for initialization
    void Start()
    {
        // Renderer.material gives this renderer its own material instance, so the colour changes
        // affect only this mesh.
        mat = mesh.GetComponent<Renderer>().material;
        emisColor = mat.GetColor("_EmissionColor");

        isChangingColor = true;
        InvokeRepeating("NextColor", 0, timeColor); // color constant
    }

    public void SetColorChange(bool enable)
    {
        // isChangingColor stops a second enable from stacking another repeating call on top of the
        // running one.
        if (enable && !isChangingColor)
        {
            isChangingColor = true;
            InvokeRepeating("NextColor", 0, timeColor); // color constant
        }
        else if (!enable && isChangingColor)
        {
            isChangingColor = false;
            // CancelInvoke with no name stops every Invoke on this behaviour, not only NextColor.
            CancelInvoke();
        }
    }

    public void NextColor()
    {
        // Each channel is drawn from 0 to colorMaxValue. With 0.6, no channel goes above 0.6, and
        // alpha stays at 1.
        Color color = new Color(Random.Range(0, colorMaxValue), Random.Range(0, colorMaxValue), Random.Range(0, colorMaxValue), 1);
        mat.SetColor("_EmissionColor", color);

    }

    public IEnumerator ChangeColor()
    {
        while (true)
        {
            yield return new WaitForSeconds(timeColor);
            NextColor();
        }
    }

}
