using UnityEngine;


public abstract class UIBase : MonoBehaviour
{
	public virtual void Activate()
	{
		// Subclasses that override this should call base so Back navigation knows the active menu.
		MenuUI.curMenu = gameObject;
	}

    public void SetBackRef()
    {
        TopPanel.instance.backRef = gameObject;
    }

    public void SwitchMenu()
    {
		GunInfo.upgradeMenuActive = false; //turn-off result paneol again to allow hte upgrade to happen
		// Records this menu as the Back target before hiding everything else.
		SetBackRef();
		MenuUI.DisableAllElement(gameObject);
    }

	public void Disable()
	{
		gameObject.SetActive (false);
	}
}
