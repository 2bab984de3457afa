/*
 * Runs the end-of-round result panel: it fills the score labels, awards coins, records stars and
 * level unlocks, then moves on to restart, the next level or the menu. ShowGameOver is the entry
 * point and runs in order: it restores gear, sets the result text and unlocks, calls ShowQOver to
 * fill statistics and stars, then calls ShowOverPanel to reveal the panel and, after a delayed
 * full-screen ad, the buttons. Button clicks arrive in ResponseQOverBtn, which sets the action
 * delegate or starts an async scene load that OnGUI polls to drive the slider. Static level
 * counters on the mode managers are shared with Restart and NextLevel across scene reloads.
 */
using System;
using UnityEngine.UI;
using System.Collections;
using UnityEngine;

public class OverUI : MonoBehaviour
{
		/// <summary>
		/// Root of the result panel. Start climbs five parents up from it to reach the play HUD, so
		/// its depth in the hierarchy matters.
		/// </summary>
		public GameObject qOver;

		public UILabel kills;

		public UILabel headShots;

		public UILabel time;

		public UILabel reward;

		public GameObject levelObj;

		public UILabel level;

		public GameObject nextLevelBtn;

		private bool btnEnable;

		public UILabel result;

		public UILabel mode;

		public GameObject btns;

		/// <summary>
		/// Static handle to the live instance, assigned only once Start has finished its label
		/// setup.
		/// </summary>
		public static OverUI overUIScript;

		/// <summary>
		/// Continuation run by ShowTryGunDelay; the restart and next-level buttons assign it before
		/// that call.
		/// </summary>
		public Action action;

		private GameObject go1;

		private GameObject go2;

		private GameObject go3;

		public GameObject[] starsParent;

		/// <summary>
		/// Indexed 0 to 2 by star1, star2, star3 and ClearAllStars, so it needs at least three
		/// entries.
		/// </summary>
		public GameObject[] stars;

		public GameObject starBg;

		/// <summary>
		/// Scene that loadScene loads asynchronously when returning to the menu.
		/// </summary>
		public static string LScene = "UI2";

		/// <summary>
		/// Static, so it survives the scene reloads done by Restart and NextLevel; ShowGameOver
		/// adds one per finished round.
		/// </summary>
		public static int playCount;

		/// <summary>
		/// Loading bar; hidden in ShowQOver and shown by ShowProgressUI, after which OnGUI feeds it
		/// the load progress.
		/// </summary>
		public UISlider slider;

		private int chCount = 3;

		private void Start ()
		{
				// Logs every label under the fifth ancestor of qOver and under qOver itself, with
				// each object's path.
				var la = qOver.transform.parent.parent.parent.parent.parent.GetComponentsInChildren<UILabel> ();
				foreach (var item in la) {
						Debug.Log ("====>OverUI.la.qOver.transform.parent.parent.parent.parent.parent.text:" + item.text);
						NutNGUIDebug.GetObjPath (item.gameObject);
				}
				var la1 = qOver.transform.GetComponentsInChildren<UILabel> ();
				foreach (var item in la1) {
						Debug.Log ("====>OverUI.la.text:" + item.text);
						NutNGUIDebug.GetObjPath (item.gameObject);
				}
				// Sets fixed label texts through Find paths relative to qOver. If a path no longer
				// matches the hierarchy, Find returns null and GetComponent throws.
				qOver.transform.Find ("center/GameObject/HeadShot/HeadShot").GetComponent<UILabel> ().text = "爆头";
				qOver.transform.Find ("center/UI_frame00/Reward/Label").GetComponent<UILabel> ().text = "奖励";
				qOver.transform.Find ("center/UI_frame00/Star/Label").GetComponent<UILabel> ().text = "评分";
				qOver.transform.Find ("Result").GetComponent<UILabel> ().text = "胜利";
				// Goes up to the same fifth ancestor, then down into the play HUD to label its
				// move and rotate hints.
				qOver.transform.parent.parent.parent.parent.parent.transform.Find ("GUI/UI Root (2D)Play/Camera/All/Play/yd/Label7").GetComponent<UILabel> ().text = "移动位置";
				qOver.transform.parent.parent.parent.parent.parent.transform.Find ("GUI/UI Root (2D)Play/Camera/All/Play/yd/Label8").GetComponent<UILabel> ().text = "旋转角度";
				// The panel stays hidden until ShowOverPanel turns it on.
				qOver.SetActive (false);
				OverUI.overUIScript = this;
		}

		private void ClearAllStars ()
		{
				stars [0].SetActive (false);
				stars [1].SetActive (false);
				stars [2].SetActive (false);
		}

		public void star1 ()
		{
				stars [0].SetActive (true);
		}

		public void star2 ()
		{
				stars [1].SetActive (true);
		}

		public void star3 ()
		{
				stars [2].SetActive (true);
		}

		IEnumerator loadScene ()
		{  
				GameR.async = Application.LoadLevelAsync (LScene);
				// Holding activation back lets OnGUI show progress and decide when to switch
				// scenes through CompleteSlider.
				GameR.async.allowSceneActivation = false;
				yield return GameR.async;
		}

		private void Update ()
		{
		}

		/// <summary>
		/// A win has already advanced curSelectLevel in ShowQOver. For bomb, hostage and zombie modes
		/// it is stepped back here, so the reload replays the same level.
		/// </summary>
		private void Restart ()
		{
				PlayerRManager.player.blood = 100;
				qOver.SetActive (false);
				if (GameR.gameManager.bWin) {
						if (GameR.modeManager.curMode == GameMode.BreakBomb) {
								BreakBombModeManager.curSelectLevel--;
						} else if (GameR.modeManager.curMode == GameMode.HostageRescue) {
								HostageRescueModeManager.curSelectLevel--;
						} else if (GameR.modeManager.curMode == GameMode.ZombieMode) {
								ZombieQModeManager.curSelectLevel--;
						}
				}
				// Reloads the current scene. Static level counters survive, so a win on level 3
				// (counter already at 4) steps back to 3 and replays it.
				Application.LoadLevel (Application.loadedLevel);
		}

		private void NextLevel ()
		{
				PlayerRManager.player.blood = 100;
				qOver.SetActive (false);
				// Reloads the same scene. On a win the mode's curSelectLevel was already raised by
				// ShowQOver, so the reload starts the next level.
				Application.LoadLevel (Application.loadedLevel);
		}

		public void ResponseQOverBtn ()
		{
				// Clicks are ignored while a scene load is in progress.
				if (GameR.gameState == GameState.PROGRESS) {
						return;
				}
				// Matches BtnClick.btnname against these literal button names.
				switch (BtnClick.btnname) {
				case "RestartBtn":
						// action must be set before ShowTryGunDelay, which may invoke it straight
						// away.
						action = Restart;
						AdsManager.HideBanner ();
						ShowTryGunDelay ();
						break;
				case "MenuBtn":
						AdsManager.ShowBanner ();
						ClearAllStars ();
						GameR.gameManager.AddYDCount ();
						// BackMenuDelay is passed as a callback to GameManager.BackMenu.
						GameManager.BackMenu (BackMenuDelay);
						break;
				case "WatchVideoNext":
						// Passes NextLevel as the callback of the reward ad.
						AdsManager.ShowRewardAds (NextLevel, 1);
						break;
				case "NextLevelBtn":
						StartCoroutine (ShowNavite (12));
						action = NextLevel;
						ShowTryGunDelay ();
						break;
				case "RateBtn":
						GameManager.RateGame ();
						break;
				case "ShareBtn":
						GameManager.ShareOther ();
						break;
				case "RankBtn":
						// Map indices 1 to 4 pick a per-map leaderboard ID; any other index
						// submits nothing but still opens the leaderboards. The level getter takes
						// curMapIndex - 1 as a zero-based slot, so map 2 reads slot 1.
						if (GameR.modeManager.curMode == GameMode.HostageRescue) {
								switch (GameR.mapManager.curMapIndex) {
								case 1:
										GameManager.submitScore ("YOUR_LEADERBOARD_ID_HOSTAGE_1", GameR.modeManager.getHostageRescueModeLevel (GameR.mapManager.curMapIndex - 1));
										break;
								case 2:
										GameManager.submitScore ("YOUR_LEADERBOARD_ID_HOSTAGE_2", GameR.modeManager.getHostageRescueModeLevel (GameR.mapManager.curMapIndex - 1));
										break;
								case 3:
										GameManager.submitScore ("YOUR_LEADERBOARD_ID_HOSTAGE_3", GameR.modeManager.getHostageRescueModeLevel (GameR.mapManager.curMapIndex - 1));
										break;
								case 4:
										GameManager.submitScore ("YOUR_LEADERBOARD_ID_HOSTAGE_4", GameR.modeManager.getHostageRescueModeLevel (GameR.mapManager.curMapIndex - 1));
										break;
								}
								GameManager.ShowLeaderboardsRequested ();
						} else if (GameR.modeManager.curMode == GameMode.CompetitiveMode) {
								// getCTJ is called with the current map before the competitive
								// score is submitted.
								PlayerRManager.player.getCTJ (GameR.mapManager.curMapIndex);
								switch (GameR.mapManager.curMapIndex) {
								case 1:
										GameManager.submitScore ("YOUR_LEADERBOARD_ID_COMPETITIVE_1", GameR.modeManager.getBombBreakModeLevel (GameR.mapManager.curMapIndex - 1));
										break;
								case 2:
										GameManager.submitScore ("YOUR_LEADERBOARD_ID_COMPETITIVE_2", GameR.modeManager.getBombBreakModeLevel (GameR.mapManager.curMapIndex - 1));
										break;
								case 3:
										GameManager.submitScore ("YOUR_LEADERBOARD_ID_COMPETITIVE_3", GameR.modeManager.getBombBreakModeLevel (GameR.mapManager.curMapIndex - 1));
										break;
								case 4:
										GameManager.submitScore ("YOUR_LEADERBOARD_ID_COMPETITIVE_4", GameR.modeManager.getBombBreakModeLevel (GameR.mapManager.curMapIndex - 1));
										break;
								}
								GameManager.ShowLeaderboardsRequested ();
						} else if (GameR.modeManager.curMode == GameMode.BreakBomb) {
								switch (GameR.mapManager.curMapIndex) {
								case 1:
										GameManager.submitScore ("YOUR_LEADERBOARD_ID_BREAKBOMB_1", GameR.modeManager.getBombBreakModeLevel (GameR.mapManager.curMapIndex - 1));
										break;
								case 2:
										GameManager.submitScore ("YOUR_LEADERBOARD_ID_BREAKBOMB_2", GameR.modeManager.getBombBreakModeLevel (GameR.mapManager.curMapIndex - 1));
										break;
								case 3:
										GameManager.submitScore ("YOUR_LEADERBOARD_ID_BREAKBOMB_3", GameR.modeManager.getBombBreakModeLevel (GameR.mapManager.curMapIndex - 1));
										break;
								case 4:
										GameManager.submitScore ("YOUR_LEADERBOARD_ID_BREAKBOMB_4", GameR.modeManager.getBombBreakModeLevel (GameR.mapManager.curMapIndex - 1));
										break;
								}
								GameManager.ShowLeaderboardsRequested ();
						}
						break;
				case "Game1":
						GameManager.OpenDownload ("com.example.shootsniper");
						break;
				case "GetFreeCoin":
						AdsManager.ShowRewardAds ();
						break;
				}
		}

		private void BackMenuDelay ()
		{
				// Starts the async load, then switches to PROGRESS so OnGUI begins polling it.
				StartCoroutine (loadScene ());
				ShowProgressUI ();
		}

		private void ShowOverPanel ()
		{
				qOver.SetActive (true);
				AdsManager.ShowBanner ();
				// The buttons stay hidden for 1.5 s, then until the full-screen ad's callback
				// runs.
				btns.SetActive (false);
				Invoke ("ShowOverBtns", 1.5f);


		}

		private void ShowOverBtns ()
		{
				// ShowOverBtnsAd is the callback that finally reveals the buttons.
				AdsManager.ShowFullAds (ShowOverBtnsAd, true);
		}

		void ShowOverBtnsAd ()
		{
				ShowRateDelay ();
				btns.SetActive (true);
		}

		/// <summary>
		/// Called from ShowGameOver. It fills the statistics labels for the current mode, pays
		/// reward coins, stages the star animation and, for level-based modes on a win, saves stars
		/// and advances the level counter.
		/// </summary>
		private void ShowQOver ()
		{
				ResultDisplay.qdt.ShowResult (false, false);
				btnEnable = false;
				ClearAllStars ();
				slider.gameObject.SetActive (false);
				// The star background appears only on a win.
				if (GameR.gameManager.bWin) {
						GamePlayR.gameSoundResPlay.PlayWin ();
						starBg.SetActive (true);
				} else {
						GamePlayR.gameSoundResPlay.PlayLost ();
						starBg.SetActive (false);
				}
				switch (GameR.modeManager.curMode) {
				case GameMode.CompetitiveMode:
				case GameMode.SniperMode:
				case GameMode.KnifeMode:
						// Competitive, sniper and knife modes share the GangsterQModeManager
						// counters.
						PlayerRManager.player.AddKillCount (GangsterQModeManager.killedCount);
						kills.text = string.Empty + GangsterQModeManager.killedCount;
						headShots.text = string.Empty + GangsterQModeManager.headshots;
						// Elapsed seconds since playTime, truncated: 75.9 shows as 75.
						time.text = string.Empty + (int)(Time.time - GangsterQModeManager.playTime);
						int addCoin = GameManagerR.rewardCoins;
						if (GameR.modeManager.curMode == GameMode.CompetitiveMode) {
								reward.text = string.Empty + addCoin;
								PlayerRManager.player.setCTJ (GameR.gameManager.bWin, GangsterQModeManager.killedCount, GangsterQModeManager.headshots);
						} else if (GameR.modeManager.curMode == GameMode.SniperMode) {
								reward.text = string.Empty + addCoin;
								PlayerRManager.player.setSTJ (GameR.gameManager.bWin, GangsterQModeManager.killedCount, GangsterQModeManager.headshots);
						} else if (GameR.modeManager.curMode == GameMode.KnifeMode) {
								reward.text = string.Empty + addCoin;
								PlayerRManager.player.setKTJ (GameR.gameManager.bWin, GangsterQModeManager.killedCount, GangsterQModeManager.headshots);
						}
								levelObj.SetActive (false);
								// Coins are added whether the round was won or lost.
								PlayerRManager.player.setCoins (PlayerRManager.player.coins + addCoin);
						if (GameR.gameManager.bWin) {
								PlayerR player = PlayerRManager.player;
								// Hit ratio picks the stars. For example, 8 of 10 shots is 0.8 and
								// gives three stars; 6 of 10 is 0.6 and gives two; 5 of 10 is 0.5,
								// not above 0.5, and gives one.
								float per = ((float)player.shoothited) / ((float)player.shootCount);
								
								if (per > 0.7f) {

										// Invoke resolves these methods by name through
										// reflection, so renaming star1..star3 or ShowCBtn
										// silently stops these calls. The delays stagger the stars
										// one second apart.
										Invoke ("star1", 1);
										Invoke ("star2", 2);
										Invoke ("star3", 3);
										Invoke ("ShowCBtn", 4);
								} else if (per <= 0.7f && per > 0.5f) {
										
										Invoke ("star1", 1);
										Invoke ("star2", 2);
										Invoke ("ShowCBtn", 3);
								} else {
									
										Invoke ("star1", 1);
										Invoke ("ShowCBtn", 2);
								}
						} else {
								Invoke ("ShowCBtn", 1);
						}
						break;
				case GameMode.ZombieMode:
						kills.text = string.Empty + ZombieQModeManager.killedCount;
						headShots.text = string.Empty + ZombieQModeManager.headshots;
						time.text = string.Empty + (int)(Time.time - ZombieQModeManager.playTime);
						reward.text = string.Empty + GameManagerR.rewardCoins;
				
						levelObj.SetActive (true);
						PlayerR p1 = PlayerRManager.player;
						p1.setCoins (p1.coins + GameManagerR.rewardCoins);
				// Shows the level just played; the counter is raised only after stars are saved.
				level.text = "关卡:" + ZombieQModeManager.curSelectLevel;
						if (GameR.gameManager.bWin) {
								float per = ((float)p1.shoothited) / ((float)p1.shootCount);
								Debug.Log (p1.shoothited);
								Debug.Log (p1.shootCount);
								Debug.Log ("score:" + per);
								int curStars;
								if (per > 0.7f) {
								curStars = 3;
										Invoke ("star1", 1);
										Invoke ("star2", 2);
										Invoke ("star3", 3);
										Invoke ("ShowCBtn", 4);
								} else if (per <= 0.7f && per > 0.5f) {
								curStars = 2;
										Invoke ("star1", 1);
										Invoke ("star2", 2);
										Invoke ("ShowCBtn", 3);
								} else {
								curStars = 1;
										Invoke ("star1", 1);
										Invoke ("ShowCBtn", 2);
								}
								// Stars are stored per mode, zero-based map slot and level, and
								// only when they beat the saved count, so a replay never lowers a
								// record.
								int last_star = GameR.modeManager.getStars (GameR.modeManager.curMode, GameR.mapManager.curMapIndex - 1, ZombieQModeManager.curSelectLevel);
								if (curStars > last_star) {
										GameR.modeManager.setStars (GameR.modeManager.curMode, GameR.mapManager.curMapIndex - 1, ZombieQModeManager.curSelectLevel,curStars);
								}
								// Raised after setStars so the stars belong to the finished level;
								// Restart lowers it again to replay.
								ZombieQModeManager.curSelectLevel++;
						} else {
								Invoke ("ShowCBtn", 1);
						}
						break;
				// Elite mode pays coins and records its tally through setETJ, but saves no stars
				// or level progress.
				case GameMode.EliteMode:
						kills.text = string.Empty + EliteQModeManager.killedCount;
						headShots.text = string.Empty + EliteQModeManager.headshots;
						time.text = string.Empty + (int)(Time.time - EliteQModeManager.playTime);
						reward.text = string.Empty + GameManagerR.rewardCoins;
				
						levelObj.SetActive (false);
						PlayerRManager.player.setCoins (PlayerRManager.player.coins + GameManagerR.rewardCoins);
						PlayerRManager.player.setETJ (GameR.gameManager.bWin, EliteQModeManager.killedCount, EliteQModeManager.headshots);
						Invoke ("ShowCBtn", 1);
						break;
				case GameMode.HostageRescue:

						PlayerRManager.player.AddKillCount (HostageRescueModeManager.killedCount);
						kills.text = string.Empty + HostageRescueModeManager.killedCount;
						headShots.text = string.Empty + HostageRescueModeManager.headshots;
						time.text = string.Empty + (int)(Time.time - HostageRescueModeManager.playTime);
						reward.text = string.Empty + GameManagerR.rewardCoins;
				
						levelObj.SetActive (true);
						PlayerR p3 = PlayerRManager.player;
						p3.setCoins (p3.coins + GameManagerR.rewardCoins);
				level.text = "关卡" + HostageRescueModeManager.curSelectLevel;
						if (GameR.gameManager.bWin) {
								float per = ((float)p3.shoothited) / ((float)p3.shootCount);
								Debug.Log (p3.shoothited);
								Debug.Log (p3.shootCount);
								Debug.Log ("score:" + per);

						int curStars;
								// A win with zero hits counts as three stars here, before the
								// ratio is considered.
								if (per > 0.7f || p3.shoothited == 0) {
						curStars = 3;
										Invoke ("star1", 1);
										Invoke ("star2", 2);
										Invoke ("star3", 3);
										Invoke ("ShowCBtn", 4);
								} else if (per <= 0.7f && per > 0.5f) {
						curStars = 2;
										Invoke ("star1", 1);
										Invoke ("star2", 2);
										Invoke ("ShowCBtn", 3);
								} else {
						curStars = 1;
										Invoke ("star1", 1);
										Invoke ("ShowCBtn", 2);
								}
						int last_star = GameR.modeManager.getStars (GameR.modeManager.curMode, GameR.mapManager.curMapIndex - 1, HostageRescueModeManager.curSelectLevel);
						if (curStars > last_star) {
							GameR.modeManager.setStars (GameR.modeManager.curMode, GameR.mapManager.curMapIndex - 1, HostageRescueModeManager.curSelectLevel,curStars);
						}
								HostageRescueModeManager.curSelectLevel++;
						} else {
								Invoke ("ShowCBtn", 1);
						}
						break;
				case GameMode.BreakBomb:

						// Same flow as hostage rescue, using BreakBombModeManager counters and the
						// same star rules.
						PlayerRManager.player.AddKillCount (BreakBombModeManager.killedCount);
						kills.text = string.Empty + BreakBombModeManager.killedCount;
						headShots.text = string.Empty + BreakBombModeManager.headshots;
						time.text = string.Empty + (int)(Time.time - BreakBombModeManager.playTime);
						reward.text = string.Empty + GameManagerR.rewardCoins;

				levelObj.SetActive (true);
						PlayerR p2 = PlayerRManager.player;
						p2.setCoins (p2.coins + GameManagerR.rewardCoins);
				level.text = "关卡" + BreakBombModeManager.curSelectLevel;
						if (GameR.gameManager.bWin) {
								float per = ((float)p2.shoothited) / ((float)p2.shootCount);
								Debug.Log (p2.shoothited);
								Debug.Log (p2.shootCount);
								Debug.Log ("score:" + per);

						int curStars;
								if (per > 0.7f || p2.shoothited == 0) {
						curStars = 3;
										Invoke ("star1", 1);
										Invoke ("star2", 2);
										Invoke ("star3", 3);
										Invoke ("ShowCBtn", 4);
								} else if (per <= 0.7f && per > 0.5f) {
						curStars = 2;
										Invoke ("star1", 1);
										Invoke ("star2", 2);
										Invoke ("ShowCBtn", 3);
								} else {
						curStars = 1;
										Invoke ("star1", 1);
										Invoke ("ShowCBtn", 2);
								}
						int last_star = GameR.modeManager.getStars (GameR.modeManager.curMode, GameR.mapManager.curMapIndex - 1, BreakBombModeManager.curSelectLevel);
						if (curStars > last_star) {
							GameR.modeManager.setStars (GameR.modeManager.curMode, GameR.mapManager.curMapIndex - 1, BreakBombModeManager.curSelectLevel,curStars);
						}
								// NextLevel reloads the scene with this raised counter.
								BreakBombModeManager.curSelectLevel++;
						} else {
								Invoke ("ShowCBtn", 1);
						}
						break;
				}
				// Hides the in-play HUD once the results are filled.
				PlayUI.playUIScript.ShowPlay (false);
		}

		private void EnableBtn ()
		{
				btnEnable = true;
		}

		private void ShowRateDelay ()
		{
				// Matches rateCount 0 on the second finished round, or rateCount 1 on the fifth;
				// in this code a win then only logs.
				if ((PlayerRManager.player.rateCount == 0 && playCount == 2) || (PlayerRManager.player.rateCount == 1 && playCount == 5)) {
						if (GameR.gameManager.bWin) {
								Debug.Log ("====>去除Rate");
						}
				}
		}

		public void ShowGameOver (int reason)
		{

				GameR.gameManager.AddYDCount ();

				// If the selected main or sub gun is not active, the gun saved in TryGunManager is
				// equipped, or AK47 / Deagle when none was saved.
				if (!GameR.weaponManager.GetWeapon (PlayerRManager.player.curSelectedMainGun).active) {
						if (TryGunManager.preMainGun != GUNS.NULL) {
								GameR.weaponManager.EquipeGun ((int)TryGunManager.preMainGun);
						} else {
								GameR.weaponManager.EquipeGun ((int)GUNS.AK47);
						}
				}
				if (!GameR.weaponManager.GetWeapon (PlayerRManager.player.curSelectedSubGun).active) {
						if (TryGunManager.preSubGun != GUNS.NULL) {
								GameR.weaponManager.EquipeGun ((int)TryGunManager.preSubGun);
						} else {
								GameR.weaponManager.EquipeGun ((int)GUNS.Deagle);

						}
				}


				PlayUI.playUIScript.ShowRader (false);
				// QGAMEOVER, unlike PROGRESS, lets ResponseQOverBtn accept clicks.
				GameR.SetGameState (GameState.QGAMEOVER);
				if (GameR.gameManager.bWin) {
						Debug.Log ("====>游戏胜利");
						StartCoroutine (ShowNavite (6));
				result.text = "胜利!";
						result.color = Color.green;
						switch (GameR.modeManager.curMode) {
						case GameMode.BreakBomb:
								// Unlocks the next level only when the finished level is at or
								// past the saved progress. With progress 3, finishing level 3
								// saves 4; replaying level 2 changes nothing.
								int curRate = GameR.modeManager.getBombBreakModeLevel (GameR.mapManager.curMapIndex - 1);
								if (BreakBombModeManager.curSelectLevel >= curRate) {
										GameR.modeManager.setBombBreakModeLevel (GameR.mapManager.curMapIndex - 1, curRate + 1);
								}
								levelObj.SetActive (true);
						level.text = "关卡" + BreakBombModeManager.curSelectLevel;
								nextLevelBtn.SetActive (true);
								break;
						case GameMode.HostageRescue:
								int curRate1 = GameR.modeManager.getHostageRescueModeLevel (GameR.mapManager.curMapIndex - 1);
								if (HostageRescueModeManager.curSelectLevel >= curRate1) {
										GameR.modeManager.setHostageRescueModeLevel (GameR.mapManager.curMapIndex - 1, curRate1 + 1);
								}
								levelObj.SetActive (true);
						level.text = "关卡" + HostageRescueModeManager.curSelectLevel;
								nextLevelBtn.SetActive (true);
								break;
						case GameMode.ZombieMode:
								// Zombie unlock compares against zombieModeLevel and saves the
								// finished level plus one.
								if (ZombieQModeManager.curSelectLevel >= GameR.modeManager.zombieModeLevel) {
										GameR.modeManager.SetZombieModeLevel (ZombieQModeManager.curSelectLevel + 1);
								}
								break;
						case GameMode.CompetitiveMode:
								levelObj.SetActive (false);
								nextLevelBtn.SetActive (false);
								break;
						default:
								levelObj.SetActive (false);
								nextLevelBtn.SetActive (false);
								break;
						}
				} else {
						Debug.Log ("====>游戏失败");
						StartCoroutine (ShowNavite (7));
						// Only a timed-bomb ending gets the red time-out text; every other loss
						// shows the gray one.
						if (reason == (int)EndOfGameReasons.timeBomb) {
								result.text = "时间到了";
								result.color = Color.red;
						} else {
								result.text = "失败";
								result.color = Color.gray;
						}
						nextLevelBtn.SetActive (false);
				}

				// Each finished round wears the selected armor and gloves by one point. When
				// damage reaches 0, one unit of count is used up: damage 1 with count 2 becomes
				// damage 0 and count 1.
				PropR armor = GameR.propManager.getCurSelectedArmor ();
				if (armor.getCount () > 0) {
						armor.setDamage (armor.getDamage () - 1, false);
			if(armor.getDamage()<=0)
			{
				armor.setCount (armor.getCount () - 1, false);
			}
						Debug.Log ("armor.getDamage():" + armor.getDamage ());
				}
				PropR gloves = GameR.propManager.getCurSelectedGloves ();
				if (gloves.getCount () > 0) {
						gloves.setDamage (gloves.getDamage () - 1, false);
			if(gloves.getDamage()<=0)
			{
				gloves.setCount (gloves.getCount () - 1, false);
			}
						Debug.Log ("gloves.getDamage():" + gloves.getDamage ());
				}
				// ShowQOver runs after the unlock above, so the level label and the counter
				// increment see the pre-advance level.
				ShowQOver ();
				ShowOverPanel ();
				// Counted before the delayed button callback reaches ShowRateDelay and before
				// ShowTryGunDelay reads it.
				playCount++;
				ShowOverBtn ();
		}

		void ShowOverBtn ()
		{

				// Looks the buttons up by path under qOver: NextLevelBtn is shown and
				// WatchVideoNext is hidden.
				qOver.transform.Find ("bottom/NextLevelBtn").gameObject.SetActive (true);
				qOver.transform.Find ("bottom/WatchVideoNext").gameObject.SetActive (false);
		}

		void ShowCBtn ()
		{
		}

		void OnGUI ()
		{
				// While a scene load is running, each GUI pass copies the load progress to the
				// slider.
				if (GameR.gameState == GameState.PROGRESS) {
			slider.value= GameR.async.progress;
			// With activation held back, Unity's progress stops at 0.9, so this check is what ends
			// the wait. It pins the slider full and schedules CompleteSlider 0.1 s later.
			if (GameR.async.progress>=0.9f||GameR.async.isDone) {
			Invoke("CompleteSlider",0.1f);
						slider.value = 1;
				}
				}
		
		}

		public void CompleteSlider ()
		{
				// Lets the held scene activate, ending the load.
				GameR.async.allowSceneActivation = true;
		}

		public void ShowProgressUI ()
		{
				// Entering PROGRESS also blocks further button handling in ResponseQOverBtn.
				GameR.SetGameState (GameState.PROGRESS);
				slider.gameObject.SetActive (true);
		}

	    void ShowTryGunDelay()
		{
				bool bShowTryGun = false;
				// The try-gun offer needs a started game, an even playCount and a recommended gun.
				// For example, after the second finished round playCount is 2 and qualifies.
				if (GameR.gameManager.bStartedGame && playCount % 2 == 0 && PlayUI.playUIScript.recoGun != GUNS.NULL) {
						bShowTryGun = true;
						TryGunManager.tryGunScript.Show (true, PlayUI.playUIScript.recoGun);
				}
				if (!bShowTryGun) {
						// action runs here only when the try-gun panel was not shown.
						action.Invoke ();
				}
		}

		public IEnumerator ShowNavite (int adid)
		{
				float delay = 0f;
				// Queries a static method on an Android Java class; a result of 2 or 3 delays the
				// ad call by 0.5 s. AndroidJavaClass works only on Android.
				AndroidJavaClass channel = new AndroidJavaClass ("com.renrovan.bzsj3d.vivo.a");
				int black = channel.CallStatic<int> ("b");
				channel.Dispose ();
				if (black == 2 || black == 3) {
						delay = 0.5f;
				}
				yield return new WaitForSeconds (delay);
				Debug.Log ("====>显示原生或者插屏");
				string adType = "native";
				// The stored PHONE preference picks the ad type string, defaulting to native.
				string phone = PlayerPrefs.GetString ("PHONE");
				if (phone == "XIAOMI") {
						adType = "interstitial";
						// For this phone value a static flag lets the interstitial fire only once;
						// later calls return early while the flag is still set.
						if (MenuFps1.isInterstitial) {
								yield break;
						}
						MenuFps1.isInterstitial = true;
				} else if (phone == "VIVO") {
						adType = "interstitial";
				} else if (phone == "OPPO") {
						adType = "native";
				}
				AndroidJavaClass ka = new AndroidJavaClass ("edu.Ka");
				// Passes the ad type and the caller's numeric ad id (12, 6 or 7 in this class) to
				// the Java side, then releases the Java reference.
				ka.CallStatic ("showKds", new object[] { adType, adid });
				ka.Dispose ();
		}
}
