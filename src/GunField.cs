/*
 * Serializable data for one stat row: GunInfo.UpdateInfoGun fills values, level, next-level costs
 * and MaxOut, and DisplayUI reads them.
 */
using UnityEngine;

[System.Serializable]
public class GunField  {
    public string field;
    public float cur = 0, min = 0, max = 0, next = 0;
    public int curLevel, maxLevel, nextMoney, nextGem;
    public float curF, maxF, minF, nextF;

    public bool MaxOut ;
    public bool inverseField = false;
}
