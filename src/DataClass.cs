using UnityEngine;
using System;

/// <summary>
/// Serializable so lists of this class can be edited in the Inspector.
/// </summary>
[Serializable]
public class MissionData
{
	public GameObject missionObject;
	public string name;

	public int missionNumber; //mission number of the level in this level category eg 1-1, 1-2, 1-3;


	public bool isRandom; //random from *vends container;
	public bool isWanted; //from wanted;

	public string missionDescription;
}


[Serializable]
public class SceneReference
{
	public UnityEngine.Object sceneObject;
	public SceneTxt sceneTxt;
	/// <summary>
	/// Defaults to 0 until set in the Inspector.
	/// </summary>
	public int buildIndex = 0;
}

//new MissionReference for adding scenedata
[Serializable]
public class SceneData
{

	public string scenename; //used scene asset for scene loading startnewmission
	public string title; //to display "Chapter x"
	public string content; //to display "1-1: Title 1"
	public string detailName; //to display in Chapter content and update chapter menu after complete
	public string brief; //to display scene brief in chapter contet
	public string description; //to display in briefing window
	public string inGameGuide;
	public string failedDescription;


	public UnityEngine.Object sceneObject;
	public Sprite humanPhoto;
	public Sprite scenePhoto;

	/// <summary>
	/// Whole-number reward, matching the int currency values shown elsewhere.
	/// </summary>
	public int rewards; //complete level will give what rewards
	public int buildIndex; //scene code

	public float damageRequired; //recommended damage for stage
	public float rangeRequired; //recommended range for stage
	public float stabilityRequired; //recommended stability for stage
	public float zoomRequired; //recommended zoom factor for stage

	/// <summary>
	/// Hidden in the Inspector because these are computed for display rather than authored.
	/// </summary>
	[HideInInspector]
	public float
		displaydamageRequired; //recommended damage for stage to be displayed text with calculation
	[HideInInspector]
	public float
		displayrangeRequired; //recommended range for stage to be displayed text with calculation
	[HideInInspector]
	public float
		displaystabilityRequired; //recommended stability for stage to be displayed text with calculation
	[HideInInspector]
	public float displayzoomRequired; //recommended zoom factor for stage  to be displayed text with calculation



	/// <summary>
	/// Read as a star count out of five.
	/// </summary>
	public int difficultyLvl; //to display star level eg 1/5 or 3/5;
	public int level;
	public int eHitPointLevel;
	public int playerHitPointLevel;
	public bool hasStunEffect;
	public bool hasEnemyCount;
	public float distance;
}
