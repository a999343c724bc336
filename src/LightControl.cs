/*
 * Cycles a light through four colours that are parsed from HTML colour strings in Awake. Starting
 * 0.1 seconds after Start, ChangeColor moves to the next colour every 1.5 seconds and wraps back
 * to the first.
 */
using System.Collections.Generic;
using UnityEngine;

public class LightControl : MonoBehaviour {
    public static string colorRed = "#F94660A5";
    public static string colorOrange = "#F98546A5";
    public static string colorBlue = "#1C98D6A5";
    public static string colorGreen = "#35CA19A5";

    public Light myLight;
    public static List<string> lstStrColor = new List<string> { colorRed, colorOrange, colorBlue, colorGreen };

    public List<Color> lstColor = new List<Color>();
    private int curIndex = 0;
    private int colorCount = 0;

    void Awake()
    {
        foreach (string color in lstStrColor)
        {
            Color newColor = new Color();
            // The parse result is not checked, and whatever colour comes back is added to the
            // list.
            ColorUtility.TryParseHtmlString(color, out newColor);
            lstColor.Add(newColor);
        }
        colorCount = lstStrColor.Count;
    }

    // Use this for initialization
    void Start () {
        InvokeRepeating("ChangeColor", 0.1f, 1.5f);
	}
	
	public void ChangeColor()
    {
        // The index is increased before it is used, so with four colours the first call shows
        // index 1, then 2, 3, 0, 1, and so on.
        curIndex++;
        if (curIndex >= colorCount)
        {
            curIndex = 0;
        }
        myLight.color = lstColor[curIndex];
    }
}
