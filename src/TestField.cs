/*
 * Each component is one row of a test panel that ties a slider to a tunable gameplay value: stun,
 * zoom, damage, reload time, magazine size, enemy hit points, money or gems. A menu gives the row
 * a field name and a FactorMinMax range, then SetAtStart reads the current value from the game,
 * shows it and positions the slider. Moving the slider calls SetBySliderValue, which maps the
 * slider position back into the range and writes the result to PGun, GSet or GameController.
 * InputComplete applies typed input and ResetValue restores the start value; the value field
 * carries the number between the mapping methods and the writers.
 */
using UnityEngine;
using UnityEngine.UI;

using System.Collections.Generic;


public class TestField : MonoBehaviour
{
    #region Lst Fields

    /// <summary>
    /// Order must match lstFactorMinMax entry by entry, because TestMenu pairs lstFieldsName[i]
    /// with lstFactorMinMax[i]; with money and gem left out, the six names pair with the first six
    /// ranges.
    /// </summary>
    public static List<string> lstFieldsName = new List<string>() {
    stunStr, zoomStr, damageStr, reloadStr, magazineStr, eHitPointStr}; //not include for now pMoneyStr, pGemStr

    public static FactorMinMax stunObj = new FactorMinMax(stunStr, 0, 4);
    /// <summary>
    /// Zoom is reversed, so slider position 0 maps to 8 and position 1 maps to 0.1.
    /// </summary>
    public static FactorMinMax zoomObj = new FactorMinMax(zoomStr, 0.1f, 8, true);
    public static FactorMinMax damageObj = new FactorMinMax(damageStr, 10, 40);
    public static FactorMinMax reloadObj = new FactorMinMax(reloadStr, 1, 3);
    public static FactorMinMax magazineObj = new FactorMinMax(magazineStr, 1, 6);
    public static FactorMinMax eHitPointObj = new FactorMinMax(eHitPointStr, 10, 80);
    public static FactorMinMax pMoneyObj = new FactorMinMax(pMoneyStr, 0, 9999999);
    public static FactorMinMax pGemObj = new FactorMinMax(pGemStr, 0, 9999999);

    public static List<FactorMinMax> lstFactorMinMax = new List<FactorMinMax>()
    { stunObj, zoomObj, damageObj, reloadObj, magazineObj, eHitPointObj, pMoneyObj, pGemObj };

    #endregion

    public Slider slider;

    [HideInInspector]
    public float value;

    [HideInInspector]
    public float startValue;

    public Text valueTxt;

    //display field name
    public Text fieldTxt;

    //to display max and min value possible of the field
    public Text inputTxt;

    //display min and max text
    public Text minTxt;
    public Text maxTxt;
  
    public Button disableBtn;

    #region Field Constants

    /// <summary>
    /// Selects which branch SetBySliderValue and DisplayStartValue take; a menu sets it, together
    /// with factorBelong, before SetAtStart.
    /// </summary>
    public string field;

    public FactorMinMax factorBelong;

    public const string stunStr = "Stun";
    public const string zoomStr = "zoom";
    public const string damageStr = "damage";
    public const string reloadStr = "reload";
    public const string magazineStr = "magazine";
    public const string eHitPointStr = "EhitPoint";
    public const string pMoneyStr = "money";
    public const string pGemStr = "gem";

    #endregion

    //by which the slider is controlled by e.g Stun, Zoom

    public void ConvertValueFromSlider(FactorMinMax obj)
    {
        ConvertValueFromSlider(obj.minValue, obj.maxValue, obj.reverse);
    }

    public void SetMinMax()
    {      
        // For reversed ranges the labels swap so each end of the slider shows the value it maps
        // to: slider 0 gives maxValue.
        if (factorBelong.reverse)
        {
            maxTxt.text = factorBelong.minValue.ToString();
            minTxt.text = factorBelong.maxValue.ToString();
        }
        else
        {
            minTxt.text = factorBelong.minValue.ToString();
            maxTxt.text = factorBelong.maxValue.ToString();
        }
    }

    public void SetBySliderValue()
    {
        if (field == stunStr)
        {
            ConvertValueFromSlider(stunObj);
            // Stun counts as enabled whenever the mapped value is above 0, so the slider's zero
            // end turns the effect off.
            GSet.gs.hasStunEffect = value > 0;
            PGun.instance.SetStunBySliderValue(value);
        }
        else if (field == zoomStr)
        {
            ConvertValueFromSlider(zoomObj);
            PGun.instance.maxZoom = value;
        }
        else if (field == damageStr)
        {
            ConvertValueFromSlider(damageObj);
            // Damage and clip size are truncated to int, e.g. 23.7 becomes 23, while valueTxt
            // still shows 23.7.
            PGun.instance.gunDamage = (int)value;
        }
        else if (field == reloadStr)
        {
            ConvertValueFromSlider(reloadObj);
            PGun.instance.reloadTime = value;
        }
        else if (field == magazineStr)
        {
            ConvertValueFromSlider(magazineObj);
            PGun.instance.ClipSize = (int)value;
        }
        else if (field == eHitPointStr)
        {
            ConvertValueFromSlider(eHitPointObj);
            GameController.gc.ChangeEnemyHitPointTest((int)value);
        }
        else if (field == pMoneyStr)
        {
            ConvertValueFromSlider(pMoneyObj);
            // Money and gems are rounded and applied as a difference from the current balance,
            // e.g. a value of 1500 against a balance of 1200 passes +300.
            value = Mathf.Round(value);
            GameController.gc.ChangePlayerMoney(false, (int)value - MenuUI.playerMoney);
        }
        else if (field == pGemStr)
        {
            ConvertValueFromSlider(pGemObj);
            value = Mathf.Round(value);
            GameController.gc.ChangePlayerMoney(true, (int)value - MenuUI.playerGem);
        }

        valueTxt.text = value.ToString();
    }

    public void SetAtStart()
    {
        fieldTxt.text = field.ToString();
        DisplayStartValue();
        SetMinMax();
    }

    void Awake()
    {
    }

    public void InputComplete()
    {
        float inputF;
        //input completed and if valid setValue
        if (!float.TryParse(inputTxt.text, out inputF))
        {
            Debug.Log("invalid input"); return;
        }
        //input valid and within range
        if (inputF < factorBelong.minValue || inputF > factorBelong.maxValue) { return; }
        // Logs the value from before the input is applied.
        Debug.Log("VALUE INPUT " + value);
        value = inputF;

        valueTxt.text = inputTxt.text;

        // The slider is moved to the typed value and SetBySliderValue then recomputes value from
        // the slider position, so the applied number passes through the slider mapping rather than
        // straight from the text.
        UpdateSliderValue(factorBelong);
        SetBySliderValue();
    }

    public void DisplayStartValue()
    {
        if (field == stunStr)
        {
            if (!GSet.gs.hasStunEffect)
            {
                // With stun off the start value is 0, whatever stun factor the gun holds.
                startValue = value = 0;
            }
            else
            {
                startValue = value = PGun.instance.StunFactor;
            }

        }
        else if (field == zoomStr)
        {
            // Zoom prefers the gun data selected in the menu and falls back to the live gun; if
            // neither exists, value keeps whatever it held before.
            if (MenuUI.curGunData != null)
            {
                startValue = value = MenuUI.curGunData.zoomU.value;
            }
            else if (PGun.instance)
            {
                startValue = value = PGun.instance.maxZoom;
            }
            Debug.Log("value At start ABCCCCCCCCCCC" + value);
        }
        else if (field == damageStr)
        {       
            startValue = value = PGun.instance.gunDamage;
            Debug.Log("GUN DAMAGE SLIDER " + value);
        }
        else if (field == reloadStr)
        {
            startValue = value = PGun.instance.reloadTime;
        }
        else if (field == magazineStr)
        {
            startValue = value = PGun.instance.ClipSize;
        }
        else if (field == eHitPointStr)
        {
            startValue = value = GSet.gs.eHitPoint;
        }
        else if (field == pMoneyStr)
        {
            startValue = value = MenuUI.playerMoney;
        }
        else if (field == pGemStr)
        {
            startValue = value = MenuUI.playerGem;
        }

        inputTxt.text = valueTxt.text = value.ToString();
        UpdateSliderValue(factorBelong);
    }

    public void ResetValue()
    {
        // Restores the value read by DisplayStartValue and applies it to the game again.
        value = startValue;
        UpdateSliderValue(factorBelong);
        SetBySliderValue();
    }

    public void DisplayInput()
    {

    }

    public void UpdateSliderValue(FactorMinMax factorMinMax)
    {
        UpdateSliderValue(factorMinMax.minValue, factorMinMax.maxValue, factorMinMax.reverse);
    }

    //update the sliderValue from Max Value
    public void UpdateSliderValue(float minValue, float maxValue, bool reverse)
    {
        float tempValue = 0;

        if (reverse)
        {
            // Reverse mapping: for zoom 0.1–8, value 8 gives (8 - 8) / 7.9 = 0 and value 0.1 gives
            // 1.
            tempValue = (maxValue - value) / (maxValue - minValue);
        }

        else //forward
        {
            // Equals (value - min) / (max - min); damage 25 in 10–40 gives 15 / 30 = 0.5.
            tempValue = (minValue - value) / (minValue - maxValue);
        }

        // Clamping pins values outside the range, such as a start value above maxValue, to the
        // slider ends.
        slider.value = Mathf.Clamp(tempValue, 0, 1);
    }

    //convert the slider value to the value
    public void ConvertValueFromSlider(float minValue, float maxValue, bool reverse)
    {
        if (reverse)
        {
            // Inverse of the reverse mapping: slider 0 gives maxValue and slider 1 gives minValue.
            value = maxValue - slider.value * (maxValue - minValue);
        }

        else//forward
        {
            // Inverse of the forward mapping: slider 0.5 in 10–40 gives 10 + 0.5 × 30 = 25.
            value = minValue - slider.value * (minValue - maxValue);
        }
    }


}
