/*
 * Scene-persistent singleton holding map, mission and scene limits plus a random-mission value.
 * The first instance survives scene loads, and any later copy destroys its own GameObject.
 */
using UnityEngine;

public class TempData : MonoBehaviour
{

    public int maxMapNumber;
    public int maxMissionNumber;
    public int maxSceneNumberm;

    public int isRandomMission;


    public static TempData instance;

    private void Awake()
    {
        // This is called before the duplicate check, but a duplicate is then destroyed, so only
        // the first instance persists.
        DontDestroyOnLoad(this.gameObject);

        if (instance == null)
        {
            instance = this;

        }
        else
        {
            Destroy(this.gameObject);
            Debug.LogWarning("A previously awakened Settings MonoBehaviour exists!", this.gameObject);
        }
    }
}
