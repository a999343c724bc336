/*
 * Each test runs a fresh player through the tutorial with Session.Do commands and then checks the
 * printed screen and the static MenuUI state, plus the saved prefs file where completion matters.
 * Tutorial() supplies the starting session, already inside the tutorial scene.
 */
using System.IO;
using UnityEngine;
using Xunit;

// The tutorial a first start leads to, its steps, and its completion remembered.
public class TutorialTests
{
	/// <summary>
	/// A new Session with no prefs path gets its own empty temp file, so Play leads straight into
	/// the tutorial scene 1 rather than the missions menu.
	/// </summary>
	static Session Tutorial()
	{
		var s = new Session();
		Assert.Contains("(loaded scene 1)\n== Tutorial ==", s.Do("click Play"));
		return s;
	}

	[Fact]
	public void Steps_OneAtATimeZoomStepShowsSliderFireStepShowsFireEachMovesOnWhenUsed()
	{
		Session s = Tutorial();
		Assert.Contains("TutOverlay: Tutorial\nHint1: Drag to look around and find the target\n", s.screen);
		foreach (string t in new[] { "[Fire]", "Zoom:", "Hint2", "Hint3" }) Assert.DoesNotContain(t, s.screen);
		s.Do("wait 3.1"); // the first step's time
		Assert.Contains("Zoom: slider 0 (0..1)", s.screen);
		Assert.Contains("Hint2: Slide the zoom to look closer", s.screen);
		foreach (string t in new[] { "[Fire]", "Hint1", "Hint3" }) Assert.DoesNotContain(t, s.screen);
		Assert.Contains("Hint2", s.Do("wait 4")); // waits for the zoom, not for its time
		s.Do("slider Zoom 0.3");
		Assert.Contains("[Fire] Fire", s.screen);
		Assert.Contains("Hint3: Aim at the target and press Fire", s.screen);
		Assert.DoesNotContain("Hint2", s.screen);
		// Tower is not the enemy: firing at anything ends the last step and lifts the overlay,
		// while the Fire button stays.
		s.Do("aim Tower", "click Fire");
		Assert.Contains("[Fire] Fire", s.screen);
		Assert.DoesNotContain("Hint3", s.screen);
		Assert.DoesNotContain("TutOverlay", s.screen);
	}

	[Fact]
	public void Arrow_FollowsTheTutorialEnemy()
	{
		Tutorial().Do("drag 10 0"); // the enemy straight ahead now lies left of the centre
		ArrowMove a = ArrowMove.instance;
		Assert.Same(GameObject.Find("TutTarget/Enemy(Clone)"), a.targetEnemy);
		float x = a.rect.anchoredPosition.x;
		// The arrow's x is the target's viewport x times 1920, so after the turn it must sit left
		// of the centre at 960.
		Assert.InRange(x, 100, 900);
		Assert.Equal(x, Camera.main.WorldToViewportPoint(a.targetEnemy.transform.position).x * 1920, 1);
	}

	[Fact]
	public void Kill_CompletesWithReward1000SavesTutorialPlayedAndNeverComesBack()
	{
		Session s = Tutorial();
		// Each command clears one step: 3.1 s ends the first, the zoom ends the second, and the
		// headshot plus 8 s reaches the success screen.
		string r = s.Do("wait 3.1", "slider Zoom 0.5", "aim TutTarget/Enemy(Clone)/Neck/Head", "click Fire", "wait 8");
		Assert.Contains("SuccessTitle: Mission Complete\nReward: 1000\n", r);
		Assert.Equal(1, MenuUI.playerTut);
		Assert.Contains("playerTut\ti1\n", File.ReadAllText(s.prefs));
		Assert.Contains("(loaded scene 0)", s.Do("click Menu"));
		// Once playerTut is 1, Play opens the missions menu and loads no scene.
		Assert.Contains("[Missions] Missions", s.Do("click Play"));
		Assert.DoesNotContain("(loaded scene", s.screen);
		// Restart reads the same prefs file, so the saved flag alone keeps the tutorial away.
		s = s.Restart();
		Assert.Contains("[Missions] Missions", s.Do("click Play"));
		Assert.DoesNotContain("(loaded scene", s.screen);
	}
}
