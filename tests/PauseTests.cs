/*
 * Tests the in-mission pause panel, its settings, retry, return to the menu and the testing
 * fields. Each test starts a mission from the menu in a Session and checks the rendered screen,
 * Time values and the live scene objects. Mission writes the saved keys to a temp file and clicks
 * Play, Missions and Start. With ambush it first reaches the third scene. Has and HasNot check
 * several screen parts at once, Line cuts out one "name: value" line, and Gun and EnemyHP read the
 * values the test fields change.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// Pause, settings, retry, menu and the testing menu, played in a mission scene.
public class PauseTests
{
	// A player past the tutorial (plus saved keys) in a mission started from the missions screen: Citizens, or with
	// ambush the third scene, Attackers (stun on, enemy hit points 20; range 120 needs a range upgrade).
	static Session Mission(bool testing = false, bool ambush = false, string keys = "")
	{
		// curMapIndex is static and keeps its value between tests in the same process, so it is
		// reset here to make Missions open the first map.
		MenuUI.curMapIndex = 0;
		string p = Path.GetTempFileName();
		// With ambush, unlockedScene 2 lets Start run on the third scene.
		File.WriteAllText(p, "playerTut\ti1\n" + (ambush ? "gun0range\ti1\nunlockedScene\ti2\n" : "") + keys);
		var s = new Session(testing, p);
		s.Do("click Play", "click Missions");
		// Two NextScene clicks move from stage 1/3 to 3/3.
		if (ambush) s.Do("click NextScene", "click NextScene");
		s.Do("click Start");
		return s;
	}

	const string Target = "Target/Enemy(Clone)";
	/// <summary>
	/// Joins every Human's position, so equal strings mean no one moved between two reads.
	/// </summary>
	static string Humans() => string.Join(" ", Object.FindObjectsOfType<Human>().Select(h => h.transform.position));
	static void Has(string screen, params string[] parts) { foreach (string p in parts) Assert.Contains(p, screen); }
	static void HasNot(string screen, params string[] parts) { foreach (string p in parts) Assert.DoesNotContain(p, screen); }
	/// <summary>
	/// The name must be on screen and followed by a newline, or Substring throws. The result stops
	/// before the newline.
	/// </summary>
	static string Line(string screen, string name) { int i = screen.IndexOf(name + ": "); return screen.Substring(i, screen.IndexOf('\n', i) - i); }
	/// <summary>
	/// These parts show while the mission runs and are hidden while it is paused or in slow motion.
	/// </summary>
	static readonly string[] hud = { "[Fire] Fire", "[Pause] ||", "GuideText: Target : Kill the dealer in the red cap" };

	// The kill shot on the last target: slow motion (GameController.timeScale 0.2), then the result screen.
	static void KillShot(Session s) { s.Do("aim " + Target + "/Body", "click Fire"); }

	[Fact]
	public void PauseStopsTimeHidesHudShowsBriefAndResumeRestores()
	{
		var s = Mission();
		s.Do("wait 2", "click Pause");
		// Takes the positions and the TimeLeft line at the moment of pausing. While paused, time
		// scale is 0 and Time.time and the positions do not change.
		string at = Humans(), left = Line(s.screen, "TimeLeft");
		float t = Time.time;
		s.Do("wait 3");
		Assert.Equal((0f, t, at), (Time.timeScale, Time.time, Humans()));
		Has(s.screen, left, "Brief: A dealer hides among the citizens.", "Description: He sells arms in the square.\n    You have 60 seconds before he leaves.\n",
			"HumanPhoto: image PhotoBoss", "ScenePhoto: image PhotoCity", "[Resume] Resume");
		HasNot(s.screen, hud);
		// After Resume and 6 seconds the captured TimeLeft line has gone, so the timer moved, and
		// the humans have moved.
		s.Do("click Resume", "wait 6");
		Assert.Equal(1f, Time.timeScale);
		Has(s.screen, hud);
		HasNot(s.screen, left, "Brief:", "[Resume]");
		Assert.NotEqual(at, Humans());
	}

	[Fact]
	public void ResumeRestoresSlowMotion()
	{
		var s = Mission();
		KillShot(s);
		Assert.Equal(0.2f, Time.timeScale);
		// Pausing from slow motion sets the scale to 0, and Resume must give back 0.2, not 1.
		UIG.instance.Pause(); // the settings button's handler: the button itself is hidden in slow motion
		s.Do("wait 1");
		Assert.Equal(0f, Time.timeScale);
		s.Do("click Resume");
		Assert.Equal(0.2f, Time.timeScale);
	}

	[Fact]
	public void SettingsOpensTicksAsSavedAndApplyBringsSettingsBack()
	{
		// sfxVolume saved as float 0 opens Sound unticked. Here a tick shows as "| on".
		var s = Mission(keys: "sfxVolume\tf0\n");
		s.Do("click Pause", "click Settings");
		Has(s.screen, "[Sound] Sound\n", "[Music] Music | on\n", "[Apply] Apply");
		HasNot(s.screen, "[Settings]");
		s.Do("click Sound");
		Has(s.screen, "[Sound] Sound | on\n");
		// The tick changes MenuUI.sFXVolume at once, before Apply.
		Assert.Equal(1f, MenuUI.sFXVolume);
		s.Do("click Apply");
		HasNot(s.screen, "[Sound]", "[Apply]");
		Has(s.screen, "[Settings] Settings", "[Resume] Resume");
	}

	// The Sound tick reaches the mission's sounds: the camera's, the player's hit and the attacker's gunshot.
	[Fact]
	public void SoundTickSetsTheCameraHitAndGunshotVolumes()
	{
		var s = Mission(ambush: true);
		// Sound starts on, so this click mutes it. Firing at Tower then plays ObjectSounds[0].
		s.Do("click Pause", "click Settings", "click Sound", "click Apply", "click Resume", "aim Tower", "click Fire");
		Func<AudioSource[]> all = Object.FindObjectsOfType<AudioSource>;
		Assert.Contains(all(), a => a.clip == Stuffs.stu.ObjectSounds[0]);
		Assert.All(all(), a => Assert.Equal(0f, a.volume));
		// Polls up to 80 times, every 0.1 seconds, until a source playing the gun clip exists.
		for (int i = 0; i < 80 && !all().Any(a => a.clip == FPSCam.instance.gunAudio); i++) s.Do("wait 0.1"); // Gunman1 fires after 6 s
		Assert.Contains(FPSCam.instance.GetComponent<AudioSource>(), all());
		Assert.Contains(all(), a => a.clip == FPSCam.instance.gunAudio);
		Assert.All(all(), a => Assert.Equal(0f, a.volume));
	}

	// Slow motion as the action camera starts it, then ended by ClearAll (a slow motion that did not end the mission).
	[Fact]
	public void SlowMotionWithoutResultGivesBackPauseAndGuide()
	{
		var s = Mission();
		// Copies the controller's slow-motion scale into Time.timeScale to finish starting slow
		// motion.
		GameController.gc.SetSlowMotion();
		Time.timeScale = GameController.gc.timeScale;
		HasNot(s.Do("wait 1"), hud);
		AS_ActionCamera.aac.ClearAll();
		Has(s.Do("wait 1"), hud);
		Assert.Equal(0, GameController.gc.missionStatus);
		Assert.Equal(1f, Time.timeScale);
	}

	// Every handler in a static event of the game points at a live object.
	static void NoHandlerOfDestroyedObjects()
	{
		// Open generic types are skipped because reading their static fields throws. Unity's
		// overloaded == makes a destroyed Object equal null, which is how a stale handler target
		// is detected.
		foreach (Type t in typeof(UIG).Assembly.GetTypes())
			if (!t.ContainsGenericParameters)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
					if (f.GetValue(null) is Delegate d)
						foreach (Delegate h in d.GetInvocationList())
							Assert.False(h.Target is Object o && o == null, t.Name + "." + f.Name + " still calls a destroyed " + h.Method.DeclaringType.Name);
	}

	[Fact]
	public void RetryOnResultLoadsSceneAfresh()
	{
		var s = Mission();
		// Kept so the test can check that Retry destroys the old target.
		GameObject first = GameObject.Find(Target);
		KillShot(s);
		// The wait lets the slow motion end and the result screen appear, which sets time scale to
		// 0.
		s.Do("wait 30");
		Has(s.screen, "SuccessTitle: Mission Complete", "[Retry] Retry");
		Assert.Equal(0f, Time.timeScale);
		s.Do("click Retry");
		Has(s.screen, "(loaded scene 2)\n== Citizens ==", "Round3: |");
		HasNot(s.screen, "SuccessTitle");
		Assert.True(first == null);
		Assert.False(GameObject.Find(Target).GetComponent<EnemyC>().isDead);
		// Retry gives a full clip of 3 again.
		Assert.Equal((3, 3), (PGun.instance.Clip, PGun.instance.ClipSize));
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(0, GameController.gc.missionStatus);
		// Reloading the scene must remove the destroyed objects' handlers from every static event.
		NoHandlerOfDestroyedObjects();
	}

	[Fact]
	public void MenuFromPauseOrResultLoadsMenuAtNormalSpeed()
	{
		var s = Mission();
		// Menu loads scene 0 at scale 1 from the pause panel (scale 0), and below from the result
		// screen as well.
		s.Do("click Pause", "click Menu");
		Has(s.screen, "(loaded scene 0)\n== Menu ==");
		Assert.Equal(1f, Time.timeScale);
		s.Do("click Play", "click Missions", "click Start");
		KillShot(s);
		s.Do("wait 30", "click Menu");
		Has(s.screen, "(loaded scene 0)\n== Menu ==");
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void TestingModeShowsTestButtonsSceneNameAndFields()
	{
		var s = Mission();
		HasNot(s.Do("click Pause"), "TestScene", "[Finish]", "[UnlockAll]", "DamageSlider", "[MoneyGem]");
		s = Mission(testing: true);
		Has(s.screen, "TestScene: Citizens", "[Finish] Finish", "[UnlockAll] Unlock all");
		Has(s.Do("click Pause"), "DamageSlider", "[MoneyGem] Money & gems");
	}

	[Fact]
	public void TestFieldsShowTheValuesInForce()
	{
		var s = Mission(testing: true, ambush: true);
		// These are the third scene's start values. For example, damage 20 shows the damage slider
		// at 0.33 and enemy HP 20 shows its slider at 0.14.
		Has(s.Do("click Pause"), "StunValue: 3\n", "ZoomMaxValue: 7.5\n", "DamageValue: 20\n", "ReloadTimeValue: 2.6\n",
			"MagazineValue: 3\n", "EnemyHPValue: 20\n", "DamageSlider: slider 0.33 ", "EnemyHPSlider: slider 0.14 ");
	}

	static float[] Gun => new[] { PGun.instance.StunFactor, PGun.instance.maxZoom, PGun.instance.gunDamage, PGun.instance.reloadTime, PGun.instance.ClipSize };

	static void EnemyHP(float hp)
	{
		foreach (EnemyC e in Object.FindObjectsOfType<EnemyC>()) Assert.Equal(hp, e.hitPoints);
	}

	[Fact]
	public void SliderOrTypedValueInRangeSetsIt()
	{
		var s = Mission(testing: true, ambush: true);
		// Slider moves map into each range: stun at 0.25 gives 1, and reload time at 0.25 gives
		// 1.5. Typed values are set exactly.
		s.Do("click Pause", "slider StunSlider 0.25", "type ZoomMaxInput 2.5", "type DamageInput 33", "slider ReloadTimeSlider 0.25",
			"type MagazineInput 5", "type EnemyHPInput 50");
		// Gun's order is stun, max zoom, damage, reload time, clip size.
		Assert.Equal(new[] { 1f, 2.5f, 33, 1.5f, 5 }, Gun);
		EnemyHP(50);
		Has(s.screen, "StunValue: 1\n", "ZoomMaxValue: 2.5\n", "DamageValue: 33\n", "ReloadTimeValue: 1.5\n", "MagazineValue: 5\n", "EnemyHPValue: 50\n");
	}

	[Fact]
	public void OutOfRangeOrNotANumberChangesNothing()
	{
		var s = Mission(testing: true, ambush: true);
		// Damage 41 and 9, HP 81, zoom 0.05 and the non-number abc are all refused, so the start
		// values stay in force.
		s.Do("click Pause", "type DamageInput 41", "type DamageInput 9", "type DamageInput abc", "type EnemyHPInput 81", "type ZoomMaxInput 0.05");
		Assert.Equal(new[] { 3f, 7.5f, 20, 2.6f, 3 }, Gun);
		EnemyHP(20);
		Has(s.screen, "DamageValue: 20\n", "EnemyHPValue: 20\n", "ZoomMaxValue: 7.5\n");
	}

	[Fact]
	public void ResetRestoresTheStartValue()
	{
		var s = Mission(testing: true, ambush: true);
		// Reset restores the start value and its slider position, not the value before the last
		// change.
		s.Do("click Pause", "slider DamageSlider 1", "click DamageReset", "type MagazineInput 6", "click MagazineReset");
		Assert.Equal((20, 3), (PGun.instance.gunDamage, PGun.instance.ClipSize));
		Has(s.screen, "DamageValue: 20\n", "DamageSlider: slider 0.33 ", "MagazineValue: 3\n", "MagazineSlider: slider 0.4 ");
	}

	[Fact]
	public void MoneyAndGemFieldsShowAndSetTheirValuesSavedOnClose()
	{
		var s = Mission(testing: true, keys: "playerMoney\ti1234\nplayerGem\ti56\n");
		Has(s.Do("click Pause", "click MoneyGem"), "MoneyValue: 1234\n", "GemValue: 56\n");
		s.Do("type MoneyInput 5000", "type GemInput 7");
		Assert.Equal((5000, 7), (MenuUI.playerMoney, MenuUI.playerGem));
		// Reset gives back gems 56, the saved value, while money stays at the typed 5000.
		Has(s.Do("click GemReset"), "GemValue: 56\n"); // Reset sets the start value back
		Assert.Equal(56, MenuUI.playerGem);
		Has(s.Do("click Back"), "[Resume] Resume");
		HasNot(s.screen, "MoneyValue");
		// Closing the panel with Back saved both values, so they are still there after Restart.
		Has(s.Restart().screen, "Money: 5000\nGems: 56\n");
	}

	[Fact]
	public void FinishCompletesTheMission()
	{
		var s = Mission(testing: true);
		// Finish ends the mission as a success and pays scene 1's 500 reward. It also raises
		// unlockedScene to 1, which unlocks the second scene.
		s.Do("click Finish", "wait 3");
		Has(s.screen, "SuccessTitle: Mission Complete", "Reward: 500");
		Assert.Equal(1, GameController.gc.missionStatus);
		Assert.True(MenuUI.curScene.isCompleted);
		Assert.Equal(1, PlayerPrefs.GetInt("unlockedScene"));
	}

	[Fact]
	public void UnlockAllUnlocksEveryMapAndScene()
	{
		var s = Mission(testing: true);
		// After UnlockAll the test goes back to the menu and steps to the third scene, which can
		// now start.
		s.Do("click UnlockAll", "click Pause", "click Menu", "click Play", "click Missions", "click NextScene", "click NextScene");
		Has(s.screen, "Stage: 3/3", "[Start] Start mission\n");
		foreach (string map in new[] { "Harbor", "Desert" })
		{
			Has(s.Do("click NextMap"), "MapTitle: " + map, "[Start] Start mission\n");
			HasNot(s.screen, "LockedText");
		}
		// unlockedScene becomes the last scene's index.
		Assert.Equal(MenuUI.totalNumberOfScene - 1, PlayerPrefs.GetInt("unlockedScene"));
	}
}
