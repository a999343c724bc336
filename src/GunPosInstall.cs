/*
 * Holds the gun showcase models and a pool of audio clips. All models start hidden; ShowGun shows
 * only the one at the given index and registers it as MenuUI's gunObj; ChooseRandomAudioClip
 * returns any one clip.
 */
using System.Collections.Generic;
using UnityEngine;

public class GunPosInstall : MonoBehaviour {
    public static GunPosInstall instance;
    public List<GameObject> lstGunShowCase = new List<GameObject>();
    public List<AudioClip> lstAudioClip = new List<AudioClip>();


    private void Start() {
        DisableAllGun();
    }

    public void DisableAllGun() {
        foreach (var g in lstGunShowCase) {
            g.SetActive(false);
        }
    }

    public void ShowGun(int index) {
        for (int i = 0; i < lstGunShowCase.Count; i++) {
            GameObject g = lstGunShowCase[i];
            // An index outside the list hides every model and leaves gunObj unchanged.
            g.SetActive(index == i);
            if (i == index)
                MenuUI.instance.gunObj = g;
        }
    }

    public AudioClip ChooseRandomAudioClip() {
        // The int form of Random.Range excludes the upper bound, so each index from 0 to Count - 1
        // can be picked; an empty list throws.
        return (lstAudioClip[Random.Range(0, lstAudioClip.Count)]);
    }

    private void Awake() {
        instance = this;
    }

}
