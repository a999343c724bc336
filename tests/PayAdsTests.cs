using System;
using System.IO;
using System.Reflection;
using GoogleMobileAds.Api;
using UnityEngine.Purchasing;
using Xunit;

// Issue 7: the pay menu through the billing stand-in, reward and interstitial ads through the ad stand-in.
public class PayAdsTests
{
	// A player past the tutorial on the main menu. The rewarded video is a process-wide singleton that keeps a loaded
	// video between sessions: one left loaded by an earlier test is played out first (the new session's frames run it).
	static Session Menu(bool ad = false)
	{
		AdStandIn.TestAdAvailable = false;
		RewardAds.ShowRewardVideo();
		UnityEngine.EngineLoop.Frame(0.01f);
		string p = Path.Combine(Path.GetTempPath(), "sniper-pa-" + Guid.NewGuid().ToString("N") + ".txt");
		File.WriteAllText(p, "playerTut\ti1\n");
		return new Session(false, p, ad);
	}

	// From the menu or a result screen's scene 2: a headshot on the target of the first mission, to the success screen.
	static string Win(Session s, params string[] first)
	{
		s.Do(first);
		return s.Do("wait 1", "aim Enemy(Clone)/Neck/Head", "click Fire", "wait 8");
	}

	static readonly string[] start = { "click Play", "click Missions", "click Start" };

	static void AssertPackages(string r)
	{
		Assert.Contains("[Pack1] 1000 | $0.99", r);
		Assert.Contains("[Pack2] 6000 | $4.99", r);
		Assert.Contains("[Pack3] 15000 | $9.99", r);
		Assert.Contains("[Pack4] 28000 | $15.99", r);
	}

	[Fact]
	public void PayMenu_OpensFromEachEntryAndBackOnlyClosesIt()
	{
		Session s = Menu();
		AssertPackages(s.Do("click Packages"));
		string r = s.Do("click Back");
		Assert.DoesNotContain("PayTitle", r);
		Assert.Contains("[Play] Play", r);
		AssertPackages(s.Do("click Play", "click PlayPackages"));
		Assert.Contains("[Missions] Missions", r = s.Do("click Back"));
		Assert.DoesNotContain("PayTitle", r);
		AssertPackages(s.Do("click Add"));
		Assert.Contains("[Missions] Missions", r = s.Do("click Back"));
		Assert.DoesNotContain("PayTitle", r);
	}

	[Fact]
	public void Purchase_UnpaidAddsNothing_PaidAddsGemsOnceAndSaves()
	{
		Session s = Menu();
		string r = s.Do("click Packages", "click Pack2");
		Assert.Contains("Gems: 100\n", r);
		Assert.Contains("PayTitle: Gem packages", r);
		UnityPurchasing.TestPaysNext = true;
		Assert.Contains("Gems: 6100\n", s.Do("click Pack2"));
		Assert.Contains("Gems: 6100\n", s.Do("click Pack2")); // the next one is unpaid again
		Assert.Equal(6100, MenuUI.playerGem);
		Assert.Contains("Gems: 6100\n", s.Restart().screen);
	}

	[Fact]
	public void MyIAPManager_InitialisesThroughTheStandIn()
	{
		FieldInfo f = typeof(MyIAPManager).GetField("controller", BindingFlags.NonPublic | BindingFlags.Instance);
		Assert.NotNull(f.GetValue(new MyIAPManager()));
	}

	[Fact]
	public void RewardButton_InteractableOnlyWithALoadedVideo()
	{
		Assert.Contains("[Reward] Watch a video for gems (not interactable)", Menu().screen);
		Assert.Contains("[Reward] Watch a video for gems\n", Menu(true).screen);
	}

	[Fact]
	public void RewardVideo_GivesGemsOnceShowsTheRewardAndTurnsTheButtonOff()
	{
		Session s = Menu(true);
		string r = s.Do("click Reward", "wait 1");
		Assert.Contains("Gems: 120\n", r);
		Assert.Contains("RewardText: Congrats , you have received 20 Diamonds for watching Ads", r);
		Assert.Contains("[Reward] Watch a video for gems (not interactable)", r);
		Assert.Contains("Gems: 120\n", s.Restart().screen);
	}

	[Fact]
	public void DoubleReward_ShowsDoubledTotalAddsOnceAndSaves()
	{
		Session s = Menu(true);
		string r = Win(s, start);
		Assert.Contains("Total: 550", r);
		Assert.Contains("[DoubleReward] Watch a video: double reward", r);
		AdStandIn.TestAdAvailable = false;
		r = s.Do("click DoubleReward");
		Assert.Contains("Premium: 550", r);
		Assert.Contains("Total: 1100", r);
		Assert.Contains("DialogText: Your reward is doubled!", r);
		Assert.DoesNotContain("[DoubleReward]", r);
		s.Do("wait 2");
		Assert.Equal(1000 + 550 + 550, MenuUI.playerMoney);
		Assert.Contains("Money: 2100\n", s.Restart().screen);
	}

	// Retry and Menu when an interstitial shows: each goes on at its close (the old scene's GameController is still
	// alive when it closes, and gone after), and no handler is left behind.
	static void AfterAd(Session s, string click, int scene)
	{
		GameController before = GameController.gc;
		bool aliveAtClose = false;
		GAds.OnResumeAfterAdsClose += () => aliveAtClose = before != null;
		Assert.Contains("(loaded scene " + scene + ")", s.Do(click));
		Assert.True(aliveAtClose);
		Assert.True(before == null);
		Assert.Null(typeof(GAds).GetField("OnResumeAfterAdsClose", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null));
	}

	[Fact]
	public void Interstitial_NoneLoaded_RetryAndMenuGoOnAtOnce()
	{
		Session s = Menu();
		string r = Win(s, start);
		Assert.Contains("Mission Complete", r);
		Assert.DoesNotContain("DoubleReward", r);
		Assert.Contains("(loaded scene 2)", s.Do("click Retry"));
		Assert.Contains("Mission Complete", Win(s));
		Assert.Contains("(loaded scene 0)\n== Menu ==", s.Do("click Menu"));
	}

	[Fact]
	public void Interstitial_Shown_RetryAndMenuGoOnOnceItCloses()
	{
		Session s = Menu(true);
		Assert.Contains("Mission Complete", Win(s, start));
		AfterAd(s, "click Retry", 2);
		Assert.Contains("Mission Complete", Win(s));
		AfterAd(s, "click Menu", 0);
		Assert.Contains("[Play] Play", s.screen);
	}
}
