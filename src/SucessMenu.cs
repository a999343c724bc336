/*
 * Mission success screen: UpdateData shows scene reward, headshot money and total, and offers the
 * double-reward button only when GAds.CheckIfRewardAppear allows it. After a rewarded video,
 * UpdateVideoReward hides that button, shows the bonus line with the scene reward as premium, and
 * doubles the total.
 */
using UnityEngine;

public class SucessMenu : SubMenu {
	public static SucessMenu instance;
	public GameObject doubleRewardLineSet,doubleRewardBtn;
	public UnityEngine.UI.Text txtTotal;
	private void Awake() {
		instance = this;
	}

	public override void FirstActivate() {
		this.Disable ();
	}

	public override void UpdateData() {
		doubleRewardLineSet.SetActive (false);
		doubleRewardBtn.SetActive (GAds.CheckIfRewardAppear());
		txtReward.text = MenuUI.curSceneRewards.ToString();
		txtHeadShot.text = GameController.gc.moneyHeadshot.ToString();
		txtTotal.text =GameController.curSceneReward.ToString();
	}

	public void CloseVideoReward() {
		doubleRewardBtn.SetActive (false);
	}

	public void HasNoVideoReward() {
		doubleRewardLineSet.SetActive(false);
		doubleRewardBtn.SetActive(false);
	}

	public void UpdateVideoReward() {
		doubleRewardBtn.SetActive (false);
		doubleRewardLineSet.SetActive (true);
		txtPremium.gameObject.SetActive(true);
		txtPremium.text = GameController.curSceneReward.ToString();
		// Example: a curSceneReward of 150 shows 150 as premium and 300 as total.
		txtTotal.text = (GameController.curSceneReward * 2).ToString();
	}
}
