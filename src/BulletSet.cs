/*
 * Shows the gun's clip as a row of bullet icons. ConstructBullet activates one BulletUI slot per
 * round, hides the rest and collects their fill images. SetBulletInClip then shows the first N
 * fills and hides the others. On first use it builds the row from PGun.instance.ClipSize.
 */
using System.Collections.Generic;
using UnityEngine;

public class BulletSet : MonoBehaviour
{
    public List<BulletUI> lstBulletUI = new List<BulletUI>();
    public List<GameObject> lstBulletImg = new List<GameObject>();

    public int maxClip;
    public int currentClip;

    public bool alreadyConstructBullet;

    /// <summary>
    /// numberOfBullet must not exceed lstBulletUI.Count, because slots are indexed directly.
    /// </summary>
    public void ConstructBullet(int numberOfBullet)
    {

        maxClip = numberOfBullet;
        for (int i = 0; i < numberOfBullet; i++)
        {
            lstBulletUI[i].gameObject.SetActive(true);
            lstBulletImg.Add(lstBulletUI[i].fill);
        }
        if(numberOfBullet < lstBulletUI.Count)
        {
            for (int i = numberOfBullet; i < lstBulletUI.Count; i++)
            {
                lstBulletUI[i].gameObject.SetActive(false);
            }
        }
        // Set before SetBulletInClip runs, so that call does not try to build the row again.
        alreadyConstructBullet = true;

        SetBulletInClip(numberOfBullet);

    }

    public void SetBulletInClip(int currentClipSize)
    {
        
        if (!alreadyConstructBullet)
            ConstructBullet(PGun.instance.ClipSize);

        if (currentClipSize == 0)
        {
            for(int i = 0; i < lstBulletImg.Count; i++)
            {
                lstBulletImg[i].SetActive(false);
            }
        }
        else
        {
            for (int i = 0; i < currentClipSize; i++)
            {
                lstBulletImg[i].SetActive(true);
            }
            // With maxClip 6 and currentClipSize 4, fills 0–3 are shown and fills 4–5 are hidden.
            if(currentClipSize < maxClip)
            {
                for (int i = currentClipSize; i < maxClip; i++)
                {
                    lstBulletImg[i].SetActive(false);
                }
            }
        }
    }
}
