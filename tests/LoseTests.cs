using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// Losing, and the hostage, attackers, time limit, car and helicopter missions, played from the missions menu.
public class LoseTests
{
	// Barrett owned, equipped and upgraded (damage 44, range 220, stability 90, zoom 18): every scene is open to it.
	const string Keys = "unlockedScene\ti6\ngunPurchased2\ti1\ncurUsingGun\ti2\ngun2damage\ti3\ngun2range\ti3\ngun2stability\ti3\ngun2zoom\ti3\n";

	// Missions screen → NextMap × maps → the mission → NextScene × scenes → Start. Seeded, so walkers walk alike each run.
	static Session Play(int maps, string mission, int scenes)
	{
		MenuUI.curMapIndex = 0;
		UnityEngine.Random.InitState(9);
		Session s = MenuTests.Played(Keys);
		s.Do("click Play", "click Missions");
		for (int i = 0; i < maps; i++) s.Do("click NextMap");
		s.Do("click " + mission);
		for (int i = 0; i < scenes; i++) s.Do("click NextScene");
		Assert.Contains("(loaded scene", s.Do("click Start"));
		return s;
	}

	static Session Citizens() { return Play(0, "Mission1", 0); }
	static Session Hostage() { return Play(0, "Mission1", 1); }
	static Session Ambush() { return Play(0, "Mission1", 2); }
	static Session CarChase() { return Play(1, "Mission3", 0); }
	static Session HeliChase() { return Play(1, "Mission3", 1); }

	static T Get<T>(string n) where T : Component { return GameObject.Find(n).GetComponent<T>(); }
	static int Status => GameController.gc.missionStatus;
	static float Dist(Vector3 a, Vector3 b) { return Vector3.Distance(a, b); }

	// Waits 0.1 s at a time until c holds (at most max s); returns the game time it took.
	static float Until(Session s, Func<bool> c, float max)
	{
		float t0 = Time.time;
		while (!c() && Time.time - t0 < max) s.Do("wait 0.1");
		Assert.True(c());
		return Time.time - t0;
	}

	static string Failed(string brief, string why) { return "FailedTitle: Mission Failed\nFailedBrief: " + brief + "\nFailedDescription: " + why + "\n[Retry] Retry\n[Menu] Menu"; }

	[Fact]
	public void CitizenShot_StopsFireAndAim_FailedScreenShowsBriefAndFailedDescription()
	{
		var s = Citizens();
		s.Do("aim Citizen1/Man(Clone)/Body", "click Fire");
		Assert.True(GameController.gc.citizenDead);
		foreach (string hud in new[] { "[Fire]", "Zoom:", "[Pause]", "GuideText" }) Assert.DoesNotContain(hud, s.screen);
		Vector3 look = Camera.main.transform.eulerAngles;
		s.Do("drag 30 10");
		Assert.Equal(look, Camera.main.transform.eulerAngles);
		Assert.Contains(Failed("A dealer hides among the citizens.", "The dealer got away."), s.Do("wait 1.5"));
	}

	[Fact]
	public void Hostage_PairKnowEachOther_LeftAloneHolderShootsHerAfterAttackTime()
	{
		var s = Hostage();
		EnemyH h = Get<EnemyH>("Holder/Enemy(Clone)");
		CitizenH c = Get<CitizenH>("Hostage/Woman(Clone)");
		Assert.Same(c.gameObject, h.hosHolder.hostage);
		Assert.Same(h.gameObject, c.hosHolder.enemy);
		Assert.Equal(GSet.settings.eHolder_attackTime, h.attackTime); // on foot, difficulty 2: 16 s
		Assert.InRange(Until(s, () => c.isDead, 20), h.attackTime - 0.5f, h.attackTime + 0.1f);
		Assert.True(h.hostageDead);
		Assert.Null(h.matHuman.gunObject); // he drops his pistol once she is dead
		Assert.Contains(Failed("A gang holds a hostage.", "The hostage was killed."), s.Do("wait 1.5"));
	}

	[Fact]
	public void Hostage_HolderKilledFirstReleasesHerAndCompletes_HitButAliveHeShootsHer()
	{
		var s = Hostage();
		EnemyH h = Get<EnemyH>("Holder/Enemy(Clone)");
		CitizenH c = Get<CitizenH>("Hostage/Woman(Clone)");
		s.Do("aim Holder/Enemy(Clone)/Neck/Head", "click Fire");
		Assert.True(h.isDead);
		Assert.Equal(4f, c.anim.GetFloat("actionSel")); // her released animation
		s.Do("wait 25"); // past his attack time
		Assert.False(c.isDead);
		Assert.Equal(1, Status);
		Assert.Contains("SuccessTitle: Mission Complete", s.screen);

		s = Hostage();
		h = Get<EnemyH>("Holder/Enemy(Clone)");
		c = Get<CitizenH>("Hostage/Woman(Clone)");
		s.Do("aim Holder/Enemy(Clone)/LegR", "click Fire"); // 4.4 of his 20 hit points
		Assert.False(h.isDead || c.isDead);
		Assert.InRange(Until(s, () => c.isDead, 5), 0.5f, 0.9f);
		Assert.False(h.isDead);
		Assert.Contains(Failed("A gang holds a hostage.", "The hostage was killed."), s.Do("wait 1.5"));

		// hit, then she is killed by the player before he shoots: he does not shoot her body (kept here) again
		s = Hostage();
		c = Get<CitizenH>("Hostage/Woman(Clone)");
		c.notSetCorpse = true;
		int deaths = 0;
		GameController.OnCitizenDead += () => deaths++;
		s.Do("aim Holder/Enemy(Clone)/LegR", "click Fire", "aim Hostage/Woman(Clone)/Body", "click Fire");
		Assert.True(c.isDead);
		s.Do("wait 1.5");
		Assert.Equal(1, deaths);
	}

	[Fact]
	public void Attackers_AimThenFire_DamageAtIntervalsNotInSlowMotion_KillStopsIt_ZeroHitPointsFails()
	{
		var s = Ambush();
		EnemyA a = Get<EnemyA>("Gunman1/Enemy(Clone)"), b = Get<EnemyA>("Gunman2/Enemy(Clone)");
		PlayerDamage p = PlayerDamage.instance;
		LevelSettings ls = GSet.settings;
		Assert.Equal((Human.Humanstate.aim, Human.Humanstate.idle, 0), (a.actionState, b.actionState, EnemyA.numberEnemiesFiring));
		Assert.InRange(Until(s, () => a.isFiring, 7), 5.5f, 6.1f); // his aim time: 6 s
		Assert.Equal((Human.Humanstate.attack, 1), (a.actionState, EnemyA.numberEnemiesFiring));
		float hp = p.hitPoints;
		Assert.Equal(250, hp);
		for (int i = 0; i < 3; i++)
		{
			Assert.InRange(Until(s, () => p.hitPoints < hp, 5), ls.eAttack_minWaitBetweenDamTime - 0.15f, ls.eAttack_maxWaitBetweenDamTime + 0.15f);
			Assert.Equal(hp - ls.eAttack_damage, p.hitPoints);
			hp = p.hitPoints;
		}
		// No shot reaches a slow motion that leaves him firing; started as the action camera does, it stops the damage.
		GameController.gc.SetSlowMotion();
		AS_ActionCamera.aac.inSlowMotion = true;
		s.Do("wait 5");
		Assert.Equal(hp, p.hitPoints);
		AS_ActionCamera.aac.ClearAll();

		s.Do("aim Gunman1/Enemy(Clone)/Neck/Head", "click Fire");
		Assert.Equal(0, EnemyA.numberEnemiesFiring);
		hp = p.hitPoints;
		s.Do("wait 6");
		Assert.Equal(hp, p.hitPoints);
		Assert.False(b.alreadyNoticePlayer); // that shot fell 26 m from him
		s.Do("aim Gunman2", "drag 3 0", "click Fire"); // a near miss: the ground 3 m beside him
		Assert.True(b.alreadyNoticePlayer);
		Assert.InRange(Until(s, () => b.isFiring, 4), 2, 3.05f); // GSet's aim time: 2 to 3 s
		Until(s, () => p.alreadyDead, 120);
		Assert.True(p.hitPoints <= 0);
		Assert.False(GunHanddle.gunhandle.curGunObject.activeSelf);
		Assert.Contains(Failed("The gang strikes back.", "You were shot down."), s.Do("wait 1.5"));
	}

	[Fact]
	public void TimeLimit_CountsDownAndFails_UnlessAResultCameFirst()
	{
		var s = Citizens();
		Assert.Contains("TimeLeft: TimeLeft : 59\n", s.Do("wait 0.5"));
		Assert.Contains("TimeLeft: TimeLeft : 49\n", s.Do("wait 10"));
		Assert.InRange(Until(s, () => Status != 0, 55), 49, 50);
		Assert.DoesNotContain("TimeLeft", s.screen);
		Assert.Contains(Failed("A dealer hides among the citizens.", "The dealer got away."), s.Do("wait 1.5"));

		s = Citizens();
		s.Do("wait 45", "aim Target/Enemy(Clone)/Body", "click Fire");
		Assert.DoesNotContain("TimeLeft", s.screen);
		s.Do("wait 30"); // the limit passes before the result screen freezes time
		Assert.True(Time.time > 62);
		Assert.Equal(1, Status);
		Assert.Contains("SuccessTitle: Mission Complete", s.screen);
		Assert.DoesNotContain("Mission Failed", s.screen);

		s = Citizens();
		s.Do("wait 5");
		UIG.instance.timeCounter.StartCountTime(30); // started again: the count restarts, one a second
		Assert.Contains("TimeLeft: TimeLeft : 25\n", s.Do("wait 5"));
	}

	[Fact]
	public void Car_EscapePointFails()
	{
		var s = CarChase();
		Car car = Get<Car>("EnemyCar(Clone)");
		Transform t = car.transform;
		s.Do("wait 30");
		Assert.Equal(0, Status);
		Until(s, () => Status != 0, 25);
		Assert.True(car.hasEscaped);
		Assert.True(Dist(t.position, GameObject.Find("CarEscape").transform.position) < 5); // its 4.5 m body touches the trigger
		Assert.Contains(Failed("The boss flees by car.", "The driver escaped."), s.Do("wait 1.5"));
	}

	[Fact]
	public void Car_NotSlowedAfterASlowMotion_KilledDriverSendsItStraightOffAndCompletes()
	{
		var s = CarChase();
		Transform t = GameObject.Find("EnemyCar(Clone)").transform;
		s.Do("wait 3");
		// A slow motion that ends without a result (IECheckClearTarget's ClearAll): no shot in this scene reaches one.
		GameController.gc.SetSlowMotion();
		Vector3 p0 = t.position;
		s.Do("wait 1");
		Assert.True(Dist(p0, t.position) < 0.1f);
		AS_ActionCamera.aac.ClearAll();
		p0 = t.position;
		s.Do("wait 1");
		Assert.InRange(Dist(p0, t.position), 1.9f, 2.1f);

		s.Do("wait 5", "aim DriverSeat/Enemy(Clone)/Body", "click Fire");
		Assert.True(Get<EnemyD>("DriverSeat/Enemy(Clone)").isDead);
		s.Do("wait 25");
		Assert.InRange(t.position.z, 49.9f, 50.1f);
		Assert.True(t.position.x > 25); // straight on past the corner at x 20
		Assert.Contains("SuccessTitle: Mission Complete", s.screen);
	}

	[Fact]
	public void Heli_FliesItsPathFromTheFirstWaypoint_ItsLastButOneFails_TwelveSecondsLaterInSlowMotion()
	{
		var s = HeliChase();
		Transform t = GameObject.Find("EnemyHeli(Clone)").transform;
		List<Vector3> wp = PathControl.instance.lstWpNodes;
		Assert.True(Dist(t.position, wp[0]) < 0.2f);
		s.Do("wait 5");
		Assert.True(Dist(t.position, wp[1]) < Dist(wp[0], wp[1]) - 9);
		Until(s, () => Status != 0, 40);
		// DOTween counts the start as waypoint 0, so waypoint Count - 2 is lstWpNodes[Count - 3]
		Assert.True(Dist(t.position, wp[wp.Count - 3]) < 0.5f);
		Assert.Contains(Failed("The boss takes a helicopter.", "The pilot flew away."), s.Do("wait 1.5"));

		s = HeliChase();
		t = GameObject.Find("EnemyHeli(Clone)").transform;
		Until(s, () => t.position.x > 24.5f, 40);
		GameController.gc.SetSlowMotion(); // slows the tween to 2%
		Until(s, () => t.position.x > 25.01f, 40);
		s.Do("wait 11.5");
		Assert.Equal(0, Status);
		s.Do("wait 0.7");
		Assert.Equal(-1, Status);

		// shot down within those 12 seconds, after the slow motion (another target still to find): no failure
		s = HeliChase();
		t = GameObject.Find("EnemyHeli(Clone)").transform;
		GameController.gc.numberTargetRemaining = 2;
		Until(s, () => t.position.x > 24.5f, 40);
		GameController.gc.SetSlowMotion();
		Until(s, () => t.position.x > 25.01f, 40);
		AS_ActionCamera.aac.ClearAll();
		s.Do("wait 8", "aim PilotSeat/Enemy(Clone)/Body", "click Fire", "wait 2");
		Assert.True(t.GetComponent<HeliControl>().isFallingDown);
		s.Do("wait 3");
		Assert.Equal(0, Status);
	}

	static int Explosions(Transform t)
	{
		int n = 0;
		foreach (Transform c in t) if (c.name == "HeliExplosion(Clone)") n++;
		return n;
	}

	[Fact]
	public void Heli_PilotKilled_FallsAfterAMomentSpinningSlower_ExplodesTwiceOnTheGround()
	{
		var s = HeliChase();
		HeliControl heli = Get<HeliControl>("EnemyHeli(Clone)");
		Transform t = heli.transform;
		s.Do("wait 10", "aim PilotSeat/Enemy(Clone)/Body", "click Fire");
		float y = t.position.y;
		s.Do("wait 3"); // 0.6 s of slowed game time
		Assert.False(heli.isFallingDown);
		Assert.InRange(t.position.y, y - 0.05f, y + 0.05f);
		s.Do("wait 1");
		Assert.True(heli.isFallingDown);
		float r = heli.rotateSpeed;
		s.Do("wait 2");
		Assert.True(t.position.y < y - 0.3f);
		Assert.True(r < 120 && heli.rotateSpeed < r && heli.rotateSpeed > 0);
		Until(s, () => Explosions(t) > 0, 5);
		Assert.True(t.position.y < 3);
		s.Do("wait 1.5");
		Assert.Equal(1, Explosions(t));
		s.Do("wait 1");
		Assert.Equal(2, Explosions(t));
		Assert.Contains("SuccessTitle: Mission Complete", s.screen);
	}

	[Fact]
	public void PatrolHeliGoesToItsFirstStopFirst()
	{
		var s = HeliChase();
		Transform p = GameObject.Find("PatrolHeli").transform;
		s.Do("wait 5");
		Assert.Equal(-50, p.position.x, 2);
		Assert.InRange(p.position.z, 144, 146); // 5 m/s from (-50, 40, 120) to its first stop (-50, 40, 160)
		s.Do("wait 7");
		Assert.Equal(160, p.position.z, 2);
		Assert.InRange(p.position.x, -31, -29); // then on to the second (50, 40, 160)
	}

	[Fact]
	public void LaserEnemyThatDroppedItsGun_DiesCleanly()
	{
		var s = Ambush();
		EnemyA a = Get<EnemyA>("Gunman1/Enemy(Clone)");
		a.hasLaser = true; // no scene or prefab has a laser enemy: Gunman1 gets one
		s.Do("wait 6.5");
		Assert.True(a.isFiring);
		Assert.NotNull(GameObject.Find("Muzzle/Laser(Clone)")); // installed when he fired
		a.DropGun(); // as RunAway and EnemyH.MyHostageDead do
		Assert.False(a.hasLaser);
		s.Do("aim Gunman1/Enemy(Clone)/Neck/Head", "click Fire");
		Assert.True(a.isDead);
		Assert.Equal(0, EnemyA.numberEnemiesFiring);
	}
}
