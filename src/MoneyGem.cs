/// <summary>
/// A price in both currencies: of buying a gun (GunStatistics.moneyGemToBuy) or of reaching an
/// upgrade level (GeneralUpgrades.moneygem).
/// </summary>
[System.Serializable]
public class MoneyGem
{
    public int moneyCost;
    public int gemCost;
}
