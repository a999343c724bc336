using System;
using System.IO;
using Xunit;


[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A player's session through the host, on a PlayerPrefs file of its own.
public class Session
{
	public readonly string prefs;
	public string screen;
	readonly int caught = UnityEngine.Debug.exceptionCount;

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
		NothingThrown();
	}

	// Runs the commands in turn and returns what the last one printed.
	public string Do(params string[] commands)
	{
		foreach (string c in commands)
		{
			screen = Host.Run(c);
			Assert.DoesNotContain("error:", screen);
			NothingThrown();
		}
		return screen;
	}

	// The engine stand-in catches what the game throws in Start, Update and coroutines and goes on, as Unity does.
	void NothingThrown()
	{
		Assert.True(caught == UnityEngine.Debug.exceptionCount, "the game threw an exception the engine caught (run the host with --log to see it)");
	}

	// The same player starting the game again on the same saved data.
	public Session Restart(bool testing = false)
	{
		return new Session(testing, prefs);
	}
}
