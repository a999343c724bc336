using System;
using System.IO;
using System.Reflection;
using GoogleMobileAds.Api;
using UnityEngine.Purchasing;
using Xunit;

// The pay menu through the billing stand-in, reward and interstitial ads through the ad stand-in.
public class PayAdsTests
{
	// A player past the tutorial on the main menu.
	static Session Menu(bool ad = false)
	{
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
	public void RewardButton_InteractableOnlyWithALoadedVideo()
	{
		Assert.Contains("[Reward] Watch a video for gems\n", Menu(true).screen);
		Assert.Contains("[Reward] Watch a video for gems (not interactable)", Menu().screen); // a new start keeps no video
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
		Assert.Contains("Premium: 550", s.Do("wait 2")); // the failed reload after the video leaves it shown
		Assert.Equal(1000 + 550 + 550, MenuUI.playerMoney);
		Assert.Contains("Money: 2100\n", s.Restart().screen);
	}

	// A double-reward click that finds no video hides the offer and leaves no handler behind: a later video pays once.
	[Fact]
	public void DoubleReward_NoVideoHidesTheOffer_ALaterVideoPaysOnce()
	{
		Session s = Menu();
		Win(s, start);
		UIG.instance.RewardButtonClick(); // the button's handler: the stand-in has no video
		string r = s.Do("wait 1");
		Assert.DoesNotContain("[DoubleReward]", r);
		Assert.DoesNotContain("Premium", r);
		AdStandIn.TestAdAvailable = true;
		RewardAds.RequestRewardVideo();
		s.Do("wait 1");
		UIG.instance.RewardButtonClick();
		Assert.Contains("Total: 1100", s.Do("wait 2"));
		Assert.Equal(1000 + 550 + 550, MenuUI.playerMoney);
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
