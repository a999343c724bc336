/*
 * Tests the main menu by driving a Session with clicks and key presses and reading the screen it
 * renders as text, along with MenuUI's statics and the sound and music volumes. Saved data sits in
 * a per-session prefs file in PlayerPrefs' "key\ttype+value" form. Restart opens a new session on
 * the same file, so a test can check what was saved. Played writes the tutorial flag first, so
 * Play opens the play menu rather than the tutorial scene.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests
{
	// A player who has played the tutorial, plus saved keys written as PlayerPrefs stores them ("key\ttype+value").
	internal static Session Played(string keys = "")
	{
		// GetTempFileName creates a new empty file with a unique name, so no two sessions share
		// saved state.
		string p = Path.GetTempFileName();
		// Each saved key must end with a newline, because the caller's keys are appended directly
		// after the tutorial line.
		File.WriteAllText(p, "playerTut\ti1\n" + keys);
		return new Session(prefsPath: p);
	}

	/// <summary>
	/// Sfx is the volume of the AudioSource on the first SoundEffect found; Music is the menu's
	/// music source volume.
	/// </summary>
	static float Sfx => Object.FindObjectOfType<Effect.SoundEffect>().GetComponent<AudioSource>().volume;
	static float Music => MenuUI.instance.musicSource.volume;

	[Fact]
	public void StartLoadsDefaultsThenSavedData()
	{
		// With no prefs file the defaults are: 1000 money, 100 gems, tutorial not played, only the
		// first gun owned and equipped, full volumes.
		var s = new Session();
		Assert.Contains("Money: 1000\nGems: 100\n", s.screen);
		Assert.Contains("[Reward] Watch a video for gems (not interactable)", s.screen);
		Assert.Equal(0, MenuUI.playerTut);
		Assert.Equal(new[] { true, false, false }, MenuUI.lstGunPurchased);
		Assert.Equal(0, MenuUI.curUsingGunIndex);
		Assert.Equal((1f, 1f), (Sfx, Music));

		// s.prefs is the session's file path; adding the tutorial flag makes Play open the play
		// menu after Restart.
		File.AppendAllText(s.prefs, "playerTut\ti1\n");
		s = s.Restart();
		// Buys Gun2 with money and Gun3 with gems, equips Gun3, then unticks Sound and Music
		// without clicking Apply.
		s.Do("click Play", "click Weapons", "click Gun2", "click BuyMoney", "click Yes", "click Later",
			"click Gun3", "click BuyGem", "click Yes", "click EquipNow", "click Back", "click Options", "click Sound", "click Music");
		s = s.Restart();
		// Money falls from 1000 to 200, so Gun2 cost 800; gems fall from 100 to 20, so Gun3 cost
		// 80.
		Assert.Contains("Money: 200\nGems: 20\n", s.screen);
		Assert.Equal((0f, 0f), (Sfx, Music));
		// Barrett is Gun3, the gun equipped before the restart.
		Assert.Contains("GunName: Barrett", s.Do("click Play"));
		s.Do("click Weapons");
		Assert.Contains("[Gun2] Dragunov | Tier 2 | Owned", s.screen);
		Assert.Contains("[Gun3] Barrett | Tier 3 | Owned", s.screen);
	}

	[Fact]
	public void PlayBeforeTutorialLoadsTutorialScene()
	{
		var s = new Session();
		s.Do("click Play");
		Assert.Contains("(loaded scene 1)\n== Tutorial ==", s.screen);
		Assert.True(MenuUI.curSceneIsTutScene);
		Assert.Equal(1000, MenuUI.curSceneRewards);
		Assert.False(LoadingMenu.instance.loadingMenu.activeSelf);
	}

	[Fact]
	public void PlayAfterTutorialOpensPlayMenuWithEquippedGun()
	{
		// Owning gun index 2 and using it equips the Barrett, whose damage shows as 32.00 / 44.00.
		var s = Played("gunPurchased2\ti1\ncurUsingGun\ti2\n");
		s.Do("click Play");
		foreach (string t in new[] { "[Weapons]", "[Upgrades]", "[Missions]", "GunName: Barrett", "Damage: 32.00 / 44.00", "[Back] Back" })
			Assert.Contains(t, s.screen);
		Assert.DoesNotContain("[Play]", s.screen);
		s.Do("click Back");
		Assert.Contains("[Play] Play", s.screen);
		Assert.DoesNotContain("[Weapons]", s.screen);
		Assert.DoesNotContain("GunName", s.screen);
		Assert.DoesNotContain("[Back]", s.screen);
	}

	[Fact]
	public void OptionTicksFlipApplyVolumeAndSurviveRestart()
	{
		var s = new Session();
		s.Do("click Options");
		// "| [x]" marks a ticked option; a tick is removed by dropping that suffix.
		Assert.Contains("[Sound] Sound | [x]\n[Music] Music | [x]\n", s.screen);
		s.Do("click Music");
		Assert.Contains("[Sound] Sound | [x]\n[Music] Music\n", s.screen);
		Assert.Equal((1f, 0f), (Sfx, Music));
		// Three clicks turn Sound off, on and off again.
		s.Do("click Sound", "click Sound", "click Sound");
		Assert.Contains("[Sound] Sound\n[Music] Music\n", s.screen);
		Assert.Equal(0f, Sfx);
		// Apply closes the options panel; after Restart, sound is 0 and music is 1 as last ticked.
		s.Do("click Music", "click Apply");
		Assert.DoesNotContain("OptionTitle", s.screen);
		s = s.Restart();
		Assert.Equal((0f, 1f), (Sfx, Music));
		Assert.Contains("[Sound] Sound\n[Music] Music | [x]\n", s.Do("click Options"));
	}

	[Fact]
	public void BackLeadsToPreviousMenuAndOnlyClosesPayMenu()
	{
		var s = Played();
		s.Do("click Play");
		foreach (string m in new[] { "Weapons", "Upgrades", "Missions" })
		{
			// Back from each submenu returns to the play menu, and that submenu's entries
			// disappear.
			s.Do("click " + m, "click Back");
			Assert.Contains("[Weapons] Weapons\n[Upgrades]", s.screen);
			Assert.DoesNotContain("[Gun1]", s.screen);
			Assert.DoesNotContain("[Barrel]", s.screen);
			Assert.DoesNotContain("[Mission1]", s.screen);
		}
		// The pay menu lists four packs. Back closes only this menu and leaves the menu that
		// opened it.
		s.Do("click PlayPackages");
		foreach (string pack in new[] { "[Pack1] 1000 | $0.99", "[Pack2] 6000 | $4.99", "[Pack3] 15000 | $9.99", "[Pack4] 28000 | $15.99" })
			Assert.Contains(pack, s.screen);
		s.Do("click Back");
		Assert.DoesNotContain("PayTitle", s.screen);
		Assert.Contains("[Weapons] Weapons\n[Upgrades]", s.screen);
		s.Do("click Weapons", "click Add");
		Assert.Contains("PayTitle", s.screen);
		s.Do("click Back");
		Assert.DoesNotContain("PayTitle", s.screen);
		Assert.Contains("[Gun1]", s.screen);
		// Back from Weapons, then from the play menu, then Packages from the main menu and Back
		// again.
		s.Do("click Back", "click Back", "click Packages", "click Back");
		Assert.DoesNotContain("PayTitle", s.screen);
		Assert.Contains("[Play] Play", s.screen);
		Assert.DoesNotContain("[Back]", s.screen);
	}

	[Fact]
	public void EscapeOpensQuitDialogUnlessAPopupIsOpen()
	{
		var s = new Session();
		// Escape does nothing while Options or the packages menu is open.
		s.Do("click Options", "key escape");
		Assert.DoesNotContain("QuitText", s.screen);
		s.Do("click Apply", "click Packages", "key escape");
		Assert.DoesNotContain("QuitText", s.screen);
		s.Do("click Back", "key escape");
		Assert.Contains("QuitText: Quit the game?\n[Quit] Quit\n[Stay] Cancel", s.screen);
		s.Do("click Stay");
		Assert.DoesNotContain("QuitText", s.screen);
		Assert.Contains("[Play] Play", s.screen);
		// A Do call's returned text ends with the quit marker once Quit is clicked.
		Assert.EndsWith("(the game has quit)\n", s.Do("key escape", "click Quit"));
	}
}
