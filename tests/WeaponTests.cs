/*
 * Tests for the Weapons and Upgrades menus: choosing a gun row, buying through the confirm dialog
 * with money or gems, equipping, and upgrading parts. Each test starts from MenuTests.Played,
 * seeded with extra prefs lines in the same tab-separated key, tag and value form the saved file
 * uses. It then clicks through Session.Do and reads the printed screen and the static MenuUI
 * lists. Restart on the same prefs file checks that each result survives a new start.
 */
using UnityEngine;
using Xunit;

public class WeaponTests
{
	/// <summary>
	/// The default player has 1000 money and 100 gems, with the M24 owned and equipped.
	/// </summary>
	static Session Weapons(string keys = "") { var s = MenuTests.Played(keys); s.Do("click Play", "click Weapons"); return s; }

	/// <summary>
	/// Each fragment is asserted on its own, so a failure names the exact missing or unexpected
	/// part.
	/// </summary>
	static void Has(string screen, params string[] parts) { foreach (string p in parts) Assert.Contains(p, screen); }
	static void HasNot(string screen, params string[] parts) { foreach (string p in parts) Assert.DoesNotContain(p, screen); }

	[Fact]
	public void SelectShowsGunRowsAndOnlyItsBuyButtons()
	{
		var s = Weapons();
		Has(s.screen, "[Gun1] M24 | Tier 1 | Owned", "[Gun2] Dragunov | Tier 2\n", "Equipped: Equipped");
		HasNot(s.screen, "[BuyMoney]", "[BuyGem]", "[Equip]");
		s.Do("click Gun3");
		Has(s.screen, "GunName: Barrett", "Damage: 32.00 / 44.00", "Reload: 2.20 / 1.30", "ShowBarrett", "[BuyGem] Buy with gems | 80");
		HasNot(s.screen, "[BuyMoney]", "Equipped:", "ShowM24");
		s.Do("click Gun2");
		Has(s.screen, "GunName: Dragunov", "[BuyMoney] Buy with money | 800");
		// The trailing newline picks out Barrett's gem price line, which must be gone once
		// Dragunov is selected.
		HasNot(s.screen, "[BuyGem]", "| 80\n");
		s.Do("click Gun1");
		Has(s.screen, "Equipped: Equipped");
		HasNot(s.screen, "[BuyMoney]", "[BuyGem]");
	}

	[Fact]
	public void BuyWithEnoughChargesOnceOwnsAndSaves()
	{
		var s = Weapons();
		s.Do("click Gun2", "click BuyMoney");
		Has(s.screen, "ConfirmItem: Dragunov", "ConfirmPrice: 800", "ConfirmMoney: money", "Money: 1000");
		s.Do("click Yes");
		// 1000 - 800 leaves 200 money, and the gems stay at 100.
		Has(s.screen, "Money: 200\nGems: 100\n", "[Gun2] Dragunov | Tier 2 | Owned", "EquipGunName: Dragunov", "[Equip] Equip");
		s.Do("click EquipNow");
		Has(s.screen, "[Weapons]", "GunName: Dragunov");
		s = s.Restart();
		Assert.Contains("Money: 200", s.screen);
		Has(s.Do("click Play", "click Weapons"), "[Gun2] Dragunov | Tier 2 | Owned", "[Equip] Equip");
	}

	[Fact]
	public void NotEnoughOrCancelTakesNothing()
	{
		// 500 money is below Dragunov's 800, and 50 gems are below Barrett's 80.
		var s = Weapons("playerMoney\ti500\nplayerGem\ti50\n");
		s.Do("click Gun2", "click BuyMoney", "click Cancel");
		Has(s.screen, "Money: 500", "[Gun2] Dragunov | Tier 2\n");
		HasNot(s.screen, "ConfirmItem");
		s.Do("click BuyMoney", "click Yes");
		Has(s.screen, "NotEnoughMoney: Not enough money", "Money: 500\nGems: 50\n", "[Gun2] Dragunov | Tier 2\n");
		HasNot(s.screen, "NotEnoughGems", "EquipGunName");
		s.Do("click OkNotEnough", "click Gun3", "click BuyGem", "click Yes");
		Has(s.screen, "NotEnoughGems: Not enough gems", "Money: 500\nGems: 50\n", "[Gun3] Barrett | Tier 3\n");
		// Index 1 is Gun2 (Dragunov) and index 2 is Gun3 (Barrett).
		Assert.False(MenuUI.lstGunPurchased[1] || MenuUI.lstGunPurchased[2]);
		Assert.Contains("Money: 500\nGems: 50\n", s.Restart().screen);
	}

	[Fact]
	public void OneYesChargesOnceHoweverTheDialogWasLeft()
	{
		var s = Weapons();
		// Buy twice, then Buy with gems, leaving the dialog unanswered each time: one Yes buys Barrett once.
		s.Do("click Gun2", "click BuyMoney", "click BuyMoney", "click Gun3", "click BuyGem", "click Yes");
		// 100 - 80 leaves 20 gems, and the money is still 1000, so the unanswered money buys
		// charged nothing.
		Has(s.screen, "Money: 1000\nGems: 20\n", "EquipGunName: Barrett");
		HasNot(s.screen, "NotEnough");
		// Buy left open, gone back to Upgrades: Yes buys only the upgrade.
		s.Do("click Later", "click Gun2", "click BuyMoney", "click Back", "click Upgrades", "click UpgradeMoney", "click Yes");
		// 1000 - 250 = 750 goes to the level 0 money upgrade, while Dragunov stays unbought.
		Has(s.screen, "Money: 750\nGems: 20\n", "LEVEL 1");
		Assert.False(MenuUI.lstGunPurchased[1]);
	}

	[Fact]
	public void EquipMakesGunEquippedAndSaved()
	{
		// This prefs key marks Dragunov as owned without a purchase.
		var s = Weapons("gunPurchased1\ti1\n");
		s.Do("click Gun2", "click Equip");
		Has(s.screen, "Equipped: Equipped");
		HasNot(s.screen, "[Equip]");
		Assert.Equal(1, MenuUI.curUsingGunIndex);
		s.Do("click Gun1");
		Has(s.screen, "[Equip] Equip");
		// After a restart, the Play screen shows the saved equipped gun.
		Assert.Contains("GunName: Dragunov", s.Restart().Do("click Play"));
	}

	[Fact]
	public void UpgradePartRaisesLevelChargesNextPriceAndSaves()
	{
		var s = MenuTests.Played();
		s.Do("click Play", "click Upgrades");
		Has(s.screen, "Level: LEVEL 0\nUpgradeTo: UPGRADE TO LEVEL 1\n", "DamageUp", "[UpgradeMoney] Buy with money | 250", "[UpgradeGem] Buy with gems | 10");
		s.Do("click Muzzle", "click UpgradeGem");
		Has(s.screen, "ConfirmItem: M24 Muzzle", "ConfirmPrice: 10", "RangeNow: 100.00\nRangePlus: 20.00\nRangeUp");
		s.Do("click Yes");
		// 100 - 10 leaves 90 gems and the range rises by 20 to 120. The level 1 prices become 500
		// money and 20 gems.
		Has(s.screen, "Gems: 90", "Money: 1000", "RangeNow: 120.00", "LEVEL 1\nUpgradeTo: UPGRADE TO LEVEL 2\n", "| 500", "| 20");
		HasNot(s.screen, "ConfirmItem", "DamageUp");
		Assert.Equal(1, MenuUI.lstPlayerGunLvl[0].rangeLvl);
		s.Do("click Back", "click Upgrades");
		Has(s.screen, "RangeUp", "LEVEL 1");
		// Coming back to Upgrades keeps Muzzle selected, and the scroll bar sits at 0.8.
		Assert.Equal(0.8f, UpgradeMenu.instance.upgradeScrollBar.value, 3);
		s = s.Restart();
		Has(s.Do("click Play"), "Range: 120.00 / 160.00", "Damage: 20.00 / 32.00");
	}

	[Fact]
	public void MaxedPartShowsMaxOutAndNoBuyButton()
	{
		// A range level of 3 is the Muzzle's maximum.
		var s = MenuTests.Played("gun0range\ti3\n");
		s.Do("click Play", "click Upgrades", "click Muzzle");
		Has(s.screen, "LEVEL 3", "MaxOut: MAX OUT");
		HasNot(s.screen, "[UpgradeMoney]", "[UpgradeGem]", "RangeUp");
		s.Do("click Barrel");
		// Barrel is still at level 0, so its price is the base 250.
		Has(s.screen, "[UpgradeMoney] Buy with money | 250", "DamageUp");
		HasNot(s.screen, "MaxOut");
	}
}
