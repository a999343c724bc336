using System.Collections.Generic;

/// <summary>
/// A gun's name, its price and one NewGunData per upgrade level: [0] is the base level, the last
/// one the max level.
/// </summary>
[System.Serializable]
public class GunStatistics
{
    public string gunName;
    public bool canBuyWithMoney = true;
    public bool canBuyWithGem = true;
    public MoneyGem moneyGemToBuy = new MoneyGem();
    public List<NewGunData> lstNewGunLevel = new List<NewGunData>();
}
