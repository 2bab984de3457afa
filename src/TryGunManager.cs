using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Offers a locked gun for one round for a video. The reward keeps the guns in use in preMainGun
/// and preSubGun and equips the trial gun without unlocking it; OverUI.ShowGameOver puts them back.
/// </summary>
public class TryGunManager : MonoBehaviour
{
	public static TryGunManager tryGunScript;
	public static GUNS preMainGun = GUNS.NULL;
	public static GUNS preSubGun = GUNS.NULL;
	public GameObject tryGunPanel;
	public UILabel gunName;
	private GUNS gun;
	private GameState preState;

	void Awake ()
	{
		tryGunScript = this;
		tryGunPanel.SetActive (false);
	}

	public void Show (bool bShow, GUNS gun)
	{
		if (bShow) {
			this.gun = gun;
			preState = GameR.gameState;
			GameR.SetGameState (GameState.TRYGUN);
			gunName.text = GameR.weaponManager.GetWeapon ((int)gun).name;
			tryGunPanel.SetActive (true);
			return;
		}
		tryGunPanel.SetActive (false);
		GameR.SetGameState (preState);
		// In a play scene the offer held back the results' restart or next level.
		if (SceneManager.GetActiveScene ().buildIndex != 0) {
			OverUI.overUIScript.action ();
		}
	}

	public void OnClick ()
	{
		switch (UIButton.current.gameObject.name) {
		case "TryBtn":
			AdsManager.ShowRewardAds (TryReward, (int)GameImp.RewardItem.TryGun);
			break;
		case "CloseBtn":
			Show (false, gun);
			break;
		}
	}

	private void TryReward ()
	{
		preMainGun = (GUNS)PlayerRManager.player.curSelectedMainGun;
		preSubGun = (GUNS)PlayerRManager.player.curSelectedSubGun;
		GameR.weaponManager.EquipeGun ((int)gun);
		Show (false, gun);
	}
}
