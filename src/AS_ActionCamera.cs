using UnityEngine;
using System.Collections.Generic;//list
using DG.Tweening;




/// <summary>
/// Marked serializable so Unity can store it in serialized fields. casthitG holds the same three
/// fields plus legacy ones.
/// </summary>
[System.Serializable]
struct casthit
{
    public int index;
    public float distance;
    public string name;
}

/// <summary>
/// raycast info class
/// </summary>
public struct casthitG
{
    /// <summary>
    /// hit index
    /// </summary>
    public int index;
    /// <summary>
    /// target distance
    /// </summary>
    public float distance;
    /// <summary>
    /// target object name
    /// </summary>
    public string name;

    /// <summary>
    /// for legecy version support (don't use it)
    /// </summary>
    public RaycastHit hit;
    /// <summary>
    /// for legecy version support (don't use it)
    /// </summary>
    public GameObject enemy;
    /// <summary>
    /// for legecy version support (don't use it)
    /// </summary>
    public float damage;
}
