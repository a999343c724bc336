/*
 * ScriptableObject asset that holds three integers: x, y and z.
 */
using UnityEngine;

[System.Serializable]
public class Second : ScriptableObject
{

    public int x;
    public int y;
    public int z;

}
