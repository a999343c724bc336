/// <summary>
/// The six stats of a gun at one upgrade level. The factors turn a scene's raw requirement into
/// the required display value: damage and range factor × raw, stability and zoom factor ÷ raw.
/// </summary>
[System.Serializable]
public class NewGunData
{
    public static float damageFactor = 1f;
    public static float rangeFactor = 1f;
    public static float stabilityFactor = 100f;
    public static float zoomFactor = 100f;

    public GeneralUpgrades damageU = new GeneralUpgrades();
    public GeneralUpgrades rangeU = new GeneralUpgrades();
    public GeneralUpgrades stabilityU = new GeneralUpgrades();
    public GeneralUpgrades zoomU = new GeneralUpgrades();
    public GeneralUpgrades magazineU = new GeneralUpgrades();
    public GeneralUpgrades reloadU = new GeneralUpgrades();
}
