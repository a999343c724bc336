using System;
using System.IO;
using Xunit;


[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A player's session through the host, on a PlayerPrefs file of its own.
public class Session
{
	public readonly string prefs;
	public string screen;

	public Session(bool testing = false, string prefsPath = null, bool adAvailable = false)
	{
		// a new process starts with the stand-ins unpaid and without ads
		UnityEngine.Purchasing.UnityPurchasing.TestPaysNext = false;
		GoogleMobileAds.Api.AdStandIn.TestAdAvailable = adAvailable;
		DG.Tweening.DOTween.timeScale = 1f;
		MenuUI.rewardVideoWatched = false;
		prefs = prefsPath ?? Path.Combine(Path.GetTempPath(), "sniper-test-" + Guid.NewGuid().ToString("N") + ".txt");
		Host.Start(prefs, testing);
		screen = Host.Screen();
	}

	// Runs the commands in turn and returns what the last one printed.
	public string Do(params string[] commands)
	{
		foreach (string c in commands)
		{
			screen = Host.Run(c);
			Assert.DoesNotContain("error:", screen);
		}
		return screen;
	}

	// The same player starting the game again on the same saved data.
	public Session Restart(bool testing = false)
	{
		return new Session(testing, prefs);
	}
}
