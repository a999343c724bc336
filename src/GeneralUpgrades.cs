/// <summary>
/// One stat of a gun at one upgrade level. value is what the game uses, displayValue what the menu
/// shows and compares with the requirements; moneygem is the price of reaching this level.
/// </summary>
[System.Serializable]
public class GeneralUpgrades
{
    public float value;
    public float displayValue;
    public bool inverse; // lower is better, e.g. reload time
    public int maxLevel; // read from the level-0 entry
    public MoneyGem moneygem = new MoneyGem();
}
