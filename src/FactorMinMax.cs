/*
 * Holds a named field with a minimum and maximum float plus a reverse flag, all set through the
 * constructor.
 */
using UnityEngine;

public class FactorMinMax
{
   
    public string field;
    public float minValue;
    public float maxValue;
    public bool reverse;

    public FactorMinMax(string fField, float fMin, float fMax, bool rev = false)
    {
        this.field = fField;
        this.minValue = fMin;
        this.maxValue = fMax;
        this.reverse = rev;
    }
}
