/*
 * Pairs a button's interactable flag with hand-set colors on its background and arrow images.
 * Awake parses the hex constants into the four color fields, which replaces any values set in the
 * inspector. SetButtonStatus is a static shortcut that reaches the BtnColor on the given button.
 */
using UnityEngine;
using UnityEngine.UI;

public class BtnColor : MonoBehaviour
{
    public Color colorBGDisable;
    public Color colorArrowDisable;

    public Color colorBGEnable;
    public Color colorArrowEnable;

    public const string bgDisable = "#19191AFF";
    public const string arrowDisable = "#4F4F4FFF";

    public const string bgEnable = "#3F4247E8";
    public const string arrowEnable = "#A9A9A9FF";

    public Image bg;
    public Image arrow;

    public static void SetButtonStatus(Button b, bool enabled)
    {
        // GetComponent returns null when the button has no BtnColor, so this call then throws.
        b.GetComponent<BtnColor>().SetStatus(enabled);
    }

    private void Awake()
    {
        SetColor();
    }
    public void SetColor()
    {
        ColorUtility.TryParseHtmlString(bgDisable, out colorBGDisable);
        ColorUtility.TryParseHtmlString(arrowDisable, out colorArrowDisable);
        ColorUtility.TryParseHtmlString(bgEnable, out colorBGEnable);
        ColorUtility.TryParseHtmlString(arrowEnable, out colorArrowEnable);

    }
    public void SetStatus(bool enabled)
    {
        //control only the button status (the color wont change)
        GetComponent<Button>().interactable = enabled;

        //manually changed
        if (enabled)
        {
            // These fields hold their inspector values until SetColor has run in Awake.
            bg.color = colorBGEnable;
            arrow.color = colorArrowEnable;
        }
        else
        {
            bg.color = colorBGDisable;
            arrow.color = colorArrowDisable;
        }
    }
}
