using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The play scene's HUD; its Start begins the round.
/// </summary>
public class PlayUI : MonoBehaviour
{
	public static PlayUI playUIScript;
	public GameObject play;
	public GameObject rader;
	/// <summary>
	/// The trial gun offered after rounds: a locked weapon, or NULL when all are unlocked.
	/// </summary>
	public GUNS recoGun = GUNS.NULL;

	void Awake ()
	{
		playUIScript = this;
	}

	void Start ()
	{
		List<int> locked = new List<int> ();
		for (int i = 0; i < 8; i++) {
			if (!GameR.weaponManager.GetWeapon (i).active) {
				locked.Add (i);
			}
		}
		recoGun = locked.Count > 0 ? (GUNS)locked [Random.Range (0, locked.Count)] : GUNS.NULL;
		ShowPlay (true);
		GameR.gameManager.bStartedGame = true;
		switch (GameR.modeManager.curMode) {
		case GameMode.BreakBomb:
			BreakBombModeManager.playTime = Time.time;
			break;
		case GameMode.HostageRescue:
			HostageRescueModeManager.playTime = Time.time;
			break;
		case GameMode.ZombieMode:
			ZombieQModeManager.playTime = Time.time;
			break;
		case GameMode.EliteMode:
			EliteQModeManager.playTime = Time.time;
			break;
		default:
			GangsterQModeManager.playTime = Time.time;
			break;
		}
	}

	public void ShowPlay (bool bShow)
	{
		play.SetActive (bShow);
		if (bShow) {
			GameR.SetGameState (GameState.GAMEPLAY);
		}
	}

	public void ShowRader (bool bShow)
	{
		rader.SetActive (bShow);
	}
}
