using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Maps, missions, scenes, requirements and start, played from the menu's Missions screen.
public class MissionMenuTests
{
	// A player past the tutorial (plus the given saved keys) on the missions screen of the first map.
	static Session Missions(string prefs = "")
	{
		MenuUI.curMapIndex = 0; // a static the menu keeps while the process runs: a new process starts at 0
		string p = Path.Combine(Path.GetTempPath(), "sniper-mm-" + Guid.NewGuid().ToString("N") + ".txt");
		File.WriteAllText(p, "playerTut\ti1\n" + prefs);
		Session s = new Session(false, p);
		s.Do("click Play", "click Missions");
		return s;
	}

	[Fact]
	public void Maps_TitleEndsAndLockedMaps()
	{
		Session s = Missions();
		Assert.Contains("MapTitle: City", s.screen);
		Assert.Contains("[PrevMap] < Map (not interactable)", s.screen);
		Assert.Contains("[NextMap] Map >\n", s.screen);
		Assert.Contains("[Start] Start mission\n", s.screen);
		string harbor = s.Do("click NextMap");
		Assert.Contains("MapTitle: Harbor", harbor);
		Assert.Contains("LockedPhoto: image LockedHarbor", harbor);
		Assert.Contains("[Mission3] Getaway\n", harbor); // no arrow under it
		Assert.DoesNotContain("Stage:", harbor);
		Assert.DoesNotContain("[Start]", harbor);
		Assert.Contains("[PrevMap] < Map\n", harbor);
		// Desert is locked too but has no locked photo: none shows (not Harbor's)
		string desert = s.Do("click NextMap");
		Assert.Contains("MapTitle: Desert", desert);
		Assert.Contains("[NextMap] Map > (not interactable)", desert);
		Assert.DoesNotContain("LockedPhoto", desert);
		Assert.DoesNotContain("This map is locked", desert);
		Assert.DoesNotContain("[Start]", desert);
		Assert.Contains("[Mission1] Downtown | <", s.Do("click PrevMap", "click PrevMap"));
	}

	[Fact]
	public void Missions_ClickSelectsAndFillsThePanel()
	{
		// the first scene and the random mission's scene (scene number 3) are completed
		Session s = Missions("sceneCompleted0\ti1\nsceneCompleted3\ti1\n");
		Assert.Contains("[Mission1] Downtown | <", s.screen);
		Assert.Contains("Stage: 1/3", s.screen);
		Assert.Contains("\nTitle: Chapter 1", s.screen);
		Assert.Contains("Content: 1-1: The Dealer", s.screen);
		Assert.Contains("\nReward: 500", s.screen);
		Assert.Contains("Completed: COMPLETED", s.screen);
		Assert.DoesNotContain("Incomplete", s.screen);
		Assert.Contains("DetailTitle: The Dealer", s.screen);
		Assert.Contains("Brief: A dealer hides among the citizens.", s.screen);
		Assert.Contains("Description: He sells arms in the square.\n    You have 60 seconds before he leaves.", s.screen);
		Assert.Contains("HumanPhoto: image PhotoBoss", s.screen);
		Assert.Contains("ScenePhoto: image PhotoCity", s.screen);
		Assert.Contains("Wanted: WANTED", s.screen);

		string r = s.Do("click Mission2");
		Assert.Contains("[Mission2] Street Hunt | <", r);
		Assert.Contains("[Mission1] Downtown\n", r);
		Assert.Equal(Mission.selectedColor, GameObject.Find("Mission2").GetComponent<Image>().color);
		Assert.Equal(Mission.normalColor, GameObject.Find("Mission1").GetComponent<Image>().color);
		Assert.NotEqual(Mission.normalColor, Mission.selectedColor);
		RectTransform arrow = SelectLevelMenu.instance.rectArrow;
		Assert.Same(GameObject.Find("Mission2").transform, arrow.parent);
		Assert.True(arrow.anchorMin.x <= arrow.anchorMax.x && arrow.anchorMin.y <= arrow.anchorMax.y); // not turned inside out
		Assert.Equal(0.5f, (arrow.anchorMin.x + arrow.anchorMax.x) / 2); // centred on the entry
		Assert.Contains("RandomName: Street Hunt", r);
		Assert.DoesNotContain("Stage:", r);
		Assert.Contains("Incomplete: NOT COMPLETED", r); // random: never completed
		Assert.DoesNotContain("Completed: COMPLETED", r);
		Assert.Contains("Content: Street hunt", r);
		Assert.Contains("\nReward: 400", r);
		Assert.Contains("Description: Armed men were seen.\n    Take them down.", r);
		Assert.DoesNotContain("HumanPhoto", r);
		Assert.DoesNotContain("Wanted:", r);
	}

	[Fact]
	public void Scenes_StepWithinBoundsAndLockedCannotStart()
	{
		Session s = Missions("unlockedScene\ti1\n");
		Assert.Contains("[PrevScene] < Scene (not interactable)", s.screen);
		string two = s.Do("click NextScene");
		Assert.Contains("Stage: 2/3", two);
		Assert.Contains("Content: 1-2: Hostage", two);
		Assert.Contains("\nReward: 700", two);
		Assert.Contains("DetailTitle: The Hostage", two);
		Assert.DoesNotContain("HumanPhoto", two);
		Assert.Contains("[PrevScene] < Scene\n", two);
		Assert.Contains("[Start] Start mission\n", two); // scene 1 is unlocked
		string three = s.Do("click NextScene");
		Assert.Contains("Stage: 3/3", three);
		Assert.Contains("[NextScene] Scene > (not interactable)", three);
		Assert.Contains("[Start] Start mission (not interactable)", three); // beyond the last unlocked
		Assert.Contains("NextScene is not interactable", s.Do("click NextScene"));
		Assert.Contains("Stage: 1/3", s.Do("click PrevScene", "click PrevScene"));
	}

	[Fact]
	public void Requirements_MetExactlyIsOkAndZeroHidesTheRow()
	{
		// M24 at level 0: damage 20, range 100, stability 40, zoom 8
		Session s = Missions("unlockedScene\ti2\n");
		// scene 1: damage 20, stability 100/2.5 = 40, zoom 100/12.5 = 8 (all met exactly), range 0
		Assert.Contains("ReqDamageValue: 20\nReqDamageOk: ok", s.screen);
		Assert.Contains("ReqStabilityValue: 40\nReqStabilityOk: ok", s.screen);
		Assert.Contains("ReqZoomValue: 8\nReqZoomOk: ok", s.screen);
		Assert.DoesNotContain("ReqRange", s.screen);
		Assert.DoesNotContain("not ok", s.screen);
		// scene 2: damage 24 not met, range 100 met
		string two = s.Do("click NextScene");
		Assert.Contains("ReqDamageValue: 24\nReqDamageNotOk: not ok", two);
		Assert.Contains("ReqRangeValue: 100\nReqRangeOk: ok", two);
		// scene 3: range 120 not met, stability and zoom 0 (rows hidden)
		string three = s.Do("click NextScene");
		Assert.Contains("ReqDamageValue: 20\nReqDamageOk: ok", three);
		Assert.Contains("ReqRangeValue: 120\nReqRangeNotOk: not ok", three);
		Assert.DoesNotContain("ReqStability", three);
		Assert.DoesNotContain("ReqZoom", three);
	}

	[Fact]
	public void Start_RequirementsMet_LoadsTheSceneAndTheMissionBegins()
	{
		Session s = Missions();
		string r = s.Do("click Start");
		Assert.Contains("(loaded scene 2)", r);
		Assert.Contains("== Citizens ==", r);
		Assert.Equal(2, MenuUI.curScene.buildIndex);
		Assert.True(GameController.started);
		Assert.True(GameController.gc != null);
		// the scene's data: its guide, wanted photo and time limit
		Assert.Contains("GuideText: Target : Kill the dealer in the red cap", r);
		Assert.Contains("Wanted: image PhotoBoss", r);
		Assert.Contains("TimeLeft: ", s.Do("wait 1"));
	}

	[Fact]
	public void Start_RequirementNotMet_OpensNotReadyAndLoadsNothing()
	{
		Session s = Missions("unlockedScene\ti1\n");
		string r = s.Do("click NextScene", "click Start");
		Assert.Contains("NotReadyText: Your gun is not ready for this mission", r);
		Assert.DoesNotContain("(loaded scene", r);
		Assert.StartsWith("== Menu ==", s.Do("wait 1"));
	}
}
