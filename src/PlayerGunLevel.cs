/// <summary>
/// The upgrade level the player owns of each part of one gun (0 = base level).
/// </summary>
[System.Serializable]
public class PlayerGunLevel
{
    public int damageLvl;
    public int rangeLvl;
    public int stabilityLvl;
    public int zoomLvl;
    public int magazineLvl;
    public int reloadLvl;
}
