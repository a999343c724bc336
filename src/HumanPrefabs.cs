/*
 * Serializable description of a human prefab: gender, role flags, level, the missions it appears
 * in and materials for variation.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class HumanPrefabs
{
    public enum Gender
    {
        male,
        female
    }

    public GameObject prefabs;
    public Gender gend;
    public bool citizen = true;
    public List<int> missionList;
    public int level;
    public bool enemy;
    public bool police;
    public List<Material> matList;

}
