/*
 * Declares the serializable data that describes levels as a map, its missions and each mission's
 * scenes, plus an empty KeyIni class. A MapSet owns a list of MissionSet entries, and each
 * MissionSet owns a list of SceneSet entries. The members marked HideInInspector are kept out of
 * the Inspector, so the code has to fill them.
 */
using System.Collections.Generic;
using UnityEngine;
public class KeyIni
{

}
#region Level data for level control
[System.Serializable]
public class MapSet
{
    public int level;
    public string mapTitle;
    [HideInInspector] public List<MissionSet> lstMissionsInMap = new List<MissionSet>();

    public Sprite backgroundSprite;
    public Sprite lockedMapPhoto;
}

[System.Serializable]
public class MissionSet
{
   
    public int missionUIPos;
    public int missionNumber;
    [HideInInspector] public MissionData missionData;
    /// <summary>
    /// Position of this mission inside its map's lstMissionsInMap list.
    /// </summary>
    [HideInInspector] public int indexInlstMissionsInMap;
    public List<SceneSet> lstScenesInMission = new List<SceneSet>();
    public GameObject missionObject;
}

[System.Serializable]
public class SceneSet
{
    public Object sceneObject;
    [HideInInspector] public bool isCompleted;
    [HideInInspector] public SceneData sceneData;
    [HideInInspector] public string title1;
    [HideInInspector] public string brief2;
    [HideInInspector] public string description3;
    /// <summary>
    /// Build index of the scene, as distinct from its order within the mission or within the game.
    /// </summary>
    public int buildIndex;
    public int orderNumber; // order in mission
    public int sceneNumber; //order in game
}
#endregion
