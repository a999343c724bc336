using System.IO;
using UnityEngine;
using Xunit;

// A mission played from the missions menu, from its start to the success screen and back to the menu.
public class PlayTests
{
	const string Ambush = "unlockedScene\ti2\ngun0range\ti1\n"; // scene 4 (two gunmen) unlocked, the M24's range at 120

	// A player past the tutorial starts the scene the buttons lead to (none: 1-1, the Citizens scene).
	static Session Mission(string keys = "", params string[] to)
	{
		MenuUI.curMapIndex = 0;
		Session s = MenuTests.Played(keys);
		s.Do("click Play", "click Missions");
		s.Do(to);
		s.Do("click Start");
		return s;
	}

	static GameObject Find(string n) => GameObject.Find(n);
	static T Get<T>(string n) where T : Component => GameObject.Find(n).GetComponent<T>();

	// The kill shot on the Citizens scene's target, then the success screen.
	static string Win(Session s) => s.Do("aim Target/Enemy(Clone)/Neck/Head", "click Fire", "wait 8");

	[Fact]
	public void Start_HudShowsFullClipButtonsGuideAndSpawnsMadeTheirHumans()
	{
		Session s = Mission();
		Assert.Contains("[Fire] Fire\nZoom: slider 0 (0..1)\nRound1: |\nRound2: |\nRound3: |\n[Pause] ||\nGuideText: Target : Kill the dealer in the red cap", s.screen);
		Assert.DoesNotContain("[Reload]", s.screen);
		EnemyC e = Get<EnemyC>("Target/Enemy(Clone)");
		Assert.True(e.isTargetEnemy);
		Assert.Equal(10f, e.hitPoints); // the scene's enemy hit point level 0
		Citizen c = Get<Citizen>("Citizen2/Woman(Clone)");
		foreach (Human h in new Human[] { e, c }) // at their points (they may have set off)
			Assert.True(Vector3.Distance(h.transform.position, h.transform.parent.position) < 0.5f);
		Assert.StartsWith("Exit", c.chosenEscapePoint.name);
		Assert.Equal(200f, PlayerDamage.instance.hitPoints); // player hit point level 2
		Assert.Same(Stuffs.stu.levelSettings[1], GSet.settings); // difficulty 1

		// a skin preset with both bag materials: a backpack or a hand bag, not both, so the backpack with its material
		CSpawn cs = Get<CSpawn>("Citizen1");
		cs.skinSetting.backpackMat = Stuffs.stu.backpack.GetComponent<MatSelect>().matList[1];
		cs.skinSetting.RbagMat = Stuffs.stu.rbag.GetComponent<MatSelect>().matList[1];
		cs.Active();
		MatHuman m = cs.humanObject.GetComponent<MatHuman>();
		Assert.Same(cs.skinSetting.backpackMat, m.backpack.GetComponent<MatSelect>().meshRen.sharedMaterial);
		Assert.Null(m.rbag);
	}

	[Fact]
	public void AimAndZoom_DragTurnsWithinLimitsSliderSetsFieldOfViewAndScope()
	{
		Session s = Mission();
		Transform cam = Camera.main.transform;
		s.Do("drag 30 200");
		Assert.Equal(30, cam.localEulerAngles.y, 2);
		Assert.Equal(300, cam.localEulerAngles.x, 2); // 60 up at most
		s.Do("drag 0 -500");
		Assert.Equal(60, cam.localEulerAngles.x, 2); // 60 down at most
		s.Do("aim Tower");
		Assert.True(Vector3.Angle(cam.forward, Find("Tower").transform.position - cam.position) < 0.1f);
		Assert.Contains("Scope: image DayScope", s.Do("slider Zoom 1"));
		Assert.Equal(7.5, Camera.main.fieldOfView, 3); // the M24's narrowest: 60 / 8
		s.Do("slider Zoom 0.5");
		Assert.Equal(33.75, Camera.main.fieldOfView, 3);
		Assert.DoesNotContain("Scope:", s.Do("slider Zoom 0"));
		Assert.Equal(60, Camera.main.fieldOfView, 3);
	}

	[Fact]
	public void Fire_CostsABulletNearbyCitizenRunsEmptyClipReloadsAfterReloadTime()
	{
		Session s = Mission();
		Citizen c = Get<Citizen>("Citizen1/Man(Clone)");
		Assert.Contains("Round2: |\n[Pause]", s.Do("aim Stops/Stop1", "click Fire")); // the ground a few metres from Citizen1
		s.Do("wait 1");
		Assert.True(c.isEscaping);
		Assert.Equal(c.chosenEscapePoint.transform.position, c.agent.destination);
		s.Do("click Fire", "click Fire");
		Assert.Contains("[Reload] Reload", s.screen);
		Assert.DoesNotContain("Round1", s.screen);
		Assert.StartsWith("no button named 'Fire'", s.Do("click Fire"));
		s.Do("click Reload", "wait 2.4");
		Assert.DoesNotContain("[Reload]", s.screen);
		Assert.DoesNotContain("[Fire]", s.screen);
		Assert.Contains("[Fire] Fire\nZoom: slider 0 (0..1)\nRound1: |\nRound2: |\nRound3: |\n", s.Do("wait 0.3")); // M24 reload time 2.6 s
	}

	[Fact]
	public void Win_TargetsCountDownLastCompletesWithRewardSavedAndNextUnlocked()
	{
		Session s = Mission(Ambush, "click NextScene", "click NextScene");
		Assert.Contains("GuideText: Targets Remaining : 2", s.screen);
		EnemyC g2 = Get<EnemyC>("Gunman2/Enemy(Clone)");
		Assert.Contains("GuideText: Targets Remaining : 1", s.Do("aim Gunman2/Enemy(Clone)/Neck/Head", "click Fire", "wait 1"));
		Assert.True(g2.isDead);
		Assert.DoesNotContain("SuccessTitle", s.screen);
		string r = s.Do("aim Gunman1/Enemy(Clone)/Neck/Head", "click Fire", "wait 8");
		Assert.Contains("SuccessTitle: Mission Complete\nReward: 900\nHeadshotMoney: 100\nTotal: 1000\n", r);
		Assert.DoesNotContain("[Fire]", r);
		Assert.DoesNotContain("Zoom:", r);
		Quaternion look = FPSCam.instance.transform.rotation;
		s.Do("drag 20 20");
		Assert.Equal(look, FPSCam.instance.transform.rotation);
		Assert.Equal(2000, MenuUI.playerMoney);
		Assert.True(MenuUI.curScene.isCompleted);
		string saved = File.ReadAllText(s.prefs);
		foreach (string k in new[] { "playerMoney\ti2000\n", "sceneCompleted2\ti1\n", "unlockedScene\ti3\n" })
			Assert.Contains(k, saved);
	}

	[Fact]
	public void KillShot_SlowMotionHidesHudSlowsHumansThenSuccess()
	{
		Session s = Mission();
		Citizen c = Get<Citizen>("Citizen1/Man(Clone)");
		Assert.Equal("== Citizens ==\n", s.Do("aim Target/Enemy(Clone)/Neck/Head", "click Fire"));
		Assert.Equal(0.2f, Time.timeScale);
		Assert.Equal(0.25f, c.anim.speed);
		Assert.True(AS_ActionCamera.aac.inSlowMotion);
		Assert.Contains("SuccessTitle: Mission Complete\nReward: 500\nHeadshotMoney: 50\nTotal: 550\n", s.Do("wait 8"));
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(1f, c.anim.speed);
	}

	// Rules: each part's multiplier on the gun's damage (M24: 20), and a shot through two parts counts its largest hit once.
	[Fact]
	public void Damage_HeadThreeBodyOneArmLegTenthLargestHitOfAShotOnce()
	{
		Session s = Mission(Ambush, "click NextScene", "click NextScene");
		EnemyC g = Get<EnemyC>("Gunman2/Enemy(Clone)");
		GameController.gc.ChangeEnemyHitPointTest(80);
		s.Do("aim Gunman2/Enemy(Clone)/LegL", "drag 0 0.4", "click Fire"); // through the body's lower edge and the leg
		Assert.NotNull(Find("Gunman2/Enemy(Clone)/Body/FX"));
		Assert.NotNull(Find("Gunman2/Enemy(Clone)/LegL/FX"));
		Assert.Equal(60f, g.hitPoints);
		s.Do("wait 1", "aim Gunman2/Enemy(Clone)/ArmL", "click Fire");
		Assert.Equal(58f, g.hitPoints);
		GameController.gc.ChangeEnemyHitPointTest(80);
		s.Do("wait 1", "aim Gunman2/Enemy(Clone)/Neck/Head", "click Fire");
		Assert.Equal(20f, g.hitPoints);
		Assert.False(g.isDead);
	}

	// Rules: a result is set once: no failure after a success, no success (nor reward) after a failure.
	[Fact]
	public void Result_IsSetOnce()
	{
		Session s = Mission();
		Win(s);
		GameController.gc.SetMissionStatusFailed();
		s.Do("wait 2");
		Assert.Equal(1, GameController.gc.missionStatus);
		Assert.Contains("SuccessTitle", s.screen);
		Assert.DoesNotContain("FailedTitle", s.screen);

		s = Mission();
		Assert.Contains("FailedTitle: Mission Failed", s.Do("wait 62")); // the 60 s limit
		GameController.gc.SetMissionStatusComplete();
		s.Do("wait 2");
		Assert.Equal(-1, GameController.gc.missionStatus);
		Assert.DoesNotContain("SuccessTitle", s.screen);
		Assert.Equal(1000, MenuUI.playerMoney);
		Assert.DoesNotContain("sceneCompleted0", File.ReadAllText(s.prefs));
	}
}
