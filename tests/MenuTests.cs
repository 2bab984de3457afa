/*
 * Drives the menu scene through the H helpers. Each test starts the scene, clicks widgets by
 * hierarchy path or sends messages, runs frames, then checks GameR.gameState, widget labels and
 * visibility, player fields and PlayerPrefs. The scripts keep static state across tests, so a test
 * reads a value before acting and compares it afterwards, and several tests relock weapons or maps
 * or re-equip gun 0 at the end so later tests start from the defaults. Native calls and ad
 * requests are checked through the console text that H.Log captures, and video rewards are
 * simulated by sending VideoReward or WatchTryReward to UICode.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests
{
	[Fact]
	public void Menu_FirstStartShowsMenuAndButtonsOpenScreens ()
	{
		// Passing true clears MenuFps1.bStarted, so the scene opens on the main menu instead of
		// the weapon or level screen that a later start shows.
		H.Menu (true);
		Assert.Equal (GameState.MENU, GameR.gameState);
		Assert.True (H.Active ("Menu/Menu"));
		Assert.False (H.Active ("bottom/MoreBtn"));
		// The first start is expected to have written these three PlayerPrefs keys, and their
		// values are compared exactly as given.
		Assert.Equal ("AD", PlayerPrefs.GetString ("GAMETYPE"));
		Assert.Equal ("VIVO", PlayerPrefs.GetString ("PHONE"));
		Assert.Equal (2, PlayerPrefs.GetInt ("IsOnline"));
		H.Click ("Menu/SettingBtn");
		Assert.Equal (GameState.SETTING, GameR.gameState);
		Assert.False (H.Active ("Menu/Menu"));
		// ShowMenu returns to the main menu between clicks, so each button is pressed from the
		// same screen.
		MenuFps1.menuScript.ShowMenu ();
		H.Click ("Menu/ShopBtn");
		Assert.Equal (GameState.SHOP2, GameR.gameState);
		MenuFps1.menuScript.ShowMenu ();
		H.Click ("Menu/PlayBtn");
		Assert.Equal (GameState.LEVEL, GameR.gameState);
		MenuFps1.menuScript.ShowMenu ();
		// The Exit button and the Escape key are both expected to write the same native exit call
		// to the console. For Escape, a frame is run after the key press so the press is seen.
		Assert.Contains ("[java] edu.Ka.exit()", H.Log (() => H.Click ("Menu/ExitBtn")));
		Assert.Contains ("[java] edu.Ka.exit()", H.Log (() => { Input.PressKey (KeyCode.Escape); Host.RunFrame (); }));
		// The flag is set first so the test can see the Share click clear it.
		AdsFromResume.bShowAdsFromResume = true;
		H.Click ("Menu/ShareBtn");
		Assert.False (AdsFromResume.bShowAdsFromResume);
		Assert.Contains ("OpenPrivateURL", H.Log (() => H.Click ("Menu/PrivateBtn")));

		// Without firstStart the main menu is skipped and either the weapon or the level screen
		// may open, so the test accepts both.
		H.Menu ();
		Assert.Contains (GameR.gameState, new[] { GameState.WEAPON, GameState.LEVEL });
		Assert.False (H.Active ("Menu/Menu"));
	}

	[Fact]
	public void FreeCoins_VideoRewardAddsCoinsAndRunsTheAction ()
	{
		H.Menu ();
		H.Click ("Top/CoinsBtn");
		Assert.Equal (GameState.SHOP2, GameR.gameState);
		int coins = H.Player.coins;
		// The FreeCoins click only requests a video, and coins stay unchanged until VideoReward
		// arrives at UICode with an ad id. After that, 2000 coins are added, the top label shows
		// the new total and a message appears.
		Assert.Contains ("edu.Ka.showKds(video, 4, UICode,VideoReward,adId)", H.Log (() => H.Click ("Shop/FreeCoinsBtn")));
		Assert.Equal (coins, H.Player.coins);
		H.Send ("UICode", "VideoReward", "adId");
		Assert.Equal (coins + 2000, H.Player.coins);
		Assert.Equal ("" + (coins + 2000), H.Label ("Top/Coins"));
		Assert.Equal ("获取 2000 金币.", H.Label ("Message/Label"));
		// The message is expected to hide within about two seconds, so 2.1 seconds of frames are
		// run.
		Host.RunFrames (2.1f);
		Assert.False (H.Active ("Message/Label"));

		int main = H.Player.curSelectedMainGun;
		// After a trial gun is taken and the original main gun is re-equipped, the menu's
		// GetFreeCoin is expected to add another 2000 without a VideoReward message, giving coins
		// + 4000.
		H.Click ("Gift/TryGun");
		H.Click ("Panel/TryBtn");
		GameR.weaponManager.EquipeGun (main);
		MenuFps1.menuScript.ShowMenu ();
		H.Click ("Menu/GetFreeCoin");
		Assert.Equal (coins + 4000, H.Player.coins);
	}

	[Fact]
	public void WeaponScreen_ShowsTheChosenWeaponAndEquips ()
	{
		H.Menu ();
		// GetWeapon counts from 0 while list slot names count from 1, so weapon 2 sits in slot
		// WeaponW3.
		WeaponR groza = GameR.weaponManager.GetWeapon (2);
		H.Click ("Top/weaponBtn");
		H.Click ("List/WeaponW3");
		Assert.Equal (GameState.WEAPON, GameR.gameState);
		Assert.Equal ("Groza", H.Label ("Wp/Name"));
		Assert.Equal ("" + groza.attackPower, H.Label ("Wp/Power"));
		Assert.Equal ("" + groza.FRATES, H.Label ("Wp/FRate"));
		Assert.Equal ("" + groza.clips, H.Label ("Wp/Clips"));
		Assert.Equal ("1Groza", StoreFps1.storeScript.weapon.spriteName);
		Assert.True (H.Active ("Model/groza"));
		Assert.False (H.Active ("Model/ak47"));
		// A locked weapon shows its price in its slot and hides the Equip button.
		Assert.Equal ("" + groza.price, H.Label ("WeaponW3/Price/Price"));
		Assert.False (H.Active ("Btns/EquipBtn"));

		// Unlocking the weapon hides the price and lets it be equipped. The weapon is locked again
		// and gun 0 is re-equipped at the end because later tests share this state.
		groza.setActive (true, false);
		H.Click ("List/WeaponW3");
		Assert.False (H.Active ("WeaponW3/Price"));
		H.Click ("Btns/EquipBtn");
		Assert.Equal (2, H.Player.curSelectedMainGun);
		// Equipping stores the main gun both on the player and in PlayerPrefs.
		Assert.Equal (2, PlayerPrefs.GetInt ("P.curSelectedMainGun"));
		Assert.True (H.Active ("Btns/Equip"));
		H.Click ("List/WeaponW8");
		Assert.True (H.Active ("Btns/Equip"));
		groza.setActive (false, false);
		GameR.weaponManager.EquipeGun (0);
	}

	[Fact]
	public void BuyClips_FiveForCoinsOnlyForUnlockedWeapons ()
	{
		H.Menu ();
		WeaponR ak47 = GameR.weaponManager.GetWeapon (0);
		// With 1000 coins, one click buys five clips for 5 × clipPrice.
		H.Player.setCoins (1000);
		int clips = ak47.clips;
		H.Click ("Top/weaponBtn");
		H.Click ("List/WeaponW1");
		Assert.Equal ("" + 5 * ak47.clipPrice, H.Label ("BuyClipBtn/Price"));
		H.Click ("Btns/BuyClipBtn");
		Assert.Equal (clips + 5, ak47.clips);
		Assert.Equal (1000 - 5 * ak47.clipPrice, H.Player.coins);
		Assert.Equal ("" + (clips + 5), H.Label ("Wp/Clips"));

		// With coins for two clips plus one, the next click buys only the two clips it can pay for
		// and leaves 1 coin. The click after that buys nothing and shows the no-coins message.
		H.Player.setCoins (ak47.clipPrice * 2 + 1);
		H.Click ("Btns/BuyClipBtn");
		Assert.Equal (clips + 7, ak47.clips);
		Assert.Equal (1, H.Player.coins);
		H.Click ("Btns/BuyClipBtn");
		Assert.Equal (clips + 7, ak47.clips);
		Assert.Equal (GameStringR.noCoins, H.Label ("Message/Label"));

		H.Player.setCoins (1000);
		// WeaponW7 is locked, so its BuyClip button is hidden. Sending OnClick directly checks
		// that the handler itself refuses: it shows cantBuyBullet and coins stay at 1000.
		H.Click ("List/WeaponW7");
		Assert.False (H.Active ("Btns/BuyClipBtn"));
		Program.Find ("Btns/BuyClipBtn").SendMessage ("OnClick");
		Assert.Equal (GameStringR.cantBuyBullet, H.Label ("Message/Label"));
		Assert.Equal (1000, H.Player.coins);
	}

	[Fact]
	public void UnlockByVideos_CountsVideosAndPays ()
	{
		H.Menu ();
		WeaponR mp5 = GameR.weaponManager.GetWeapon (1);
		// The MP5 is relocked and its video counter cleared, so the count starts from zero.
		mp5.setActive (false, false);
		mp5.WatchedAds = 0;
		H.Click ("Top/weaponBtn");
		H.Click ("List/WeaponW2");
		// Each WVFreeCoins click followed by a VideoReward message counts one watched video. After
		// the second, the MP5 is unlocked and made both the main and the current gun, and the
		// count of 2 is saved under W1.watchedAds.
		H.Click ("Btns/WVFreeCoinsBtn");
		H.Send ("UICode", "VideoReward", "adId");
		Assert.Equal (1, mp5.WatchedAds);
		Assert.False (mp5.active);
		H.Click ("Btns/WVFreeCoinsBtn");
		H.Send ("UICode", "VideoReward", "adId");
		Assert.True (mp5.active);
		Assert.Equal (1, H.Player.curSelectedMainGun);
		Assert.Equal (1, H.Player.curSelectedGun);
		Assert.Equal (2, PlayerPrefs.GetInt ("W1.watchedAds"));

		WeaponR m249 = GameR.weaponManager.GetWeapon (5);
		m249.setActive (false, false);
		H.Click ("List/WeaponW6");
		// For the M249, BuyBtn requests a WatchTryReward video. An adfail argument only logs a
		// toast and leaves the gun locked, while a real ad id unlocks it, equips it as main gun
		// and shows the success message.
		Assert.Contains ("edu.Ka.showKds(video, 5, UICode,WatchTryReward,adId)", H.Log (() => H.Click ("Btns/BuyBtn")));
		Assert.Contains ("edu.Ka.toast", H.Log (() => H.Send ("UICode", "WatchTryReward", "adfail")));
		Assert.False (m249.active);
		H.Send ("UICode", "WatchTryReward", "adId");
		Assert.True (m249.active);
		Assert.Equal (5, H.Player.curSelectedMainGun);
		Assert.Equal ("解锁 M249 成功.", H.Label ("Message/Label"));

		// The MP5 and M249 are relocked and gun 0 is re-equipped, so later tests see the defaults.
		mp5.setActive (false, false);
		m249.setActive (false, false);
		GameR.weaponManager.EquipeGun (0);
		H.Player.setCurSelectedGun (0);
	}

	[Fact]
	public void Maps_FreeSelectLockedBoughtWithEnoughCoins ()
	{
		H.Menu ();
		// GetMapByIndex counts from 0 while curMapIndex counts from 1, so index 3 is mission04 and
		// selects as map 4.
		MapR map4 = GameR.mapManager.GetMapByIndex (3);
		map4.setActive (false);
		H.Click ("Top/LevelBtn");
		// mission01 is free: clicking it selects map 1 and shows no coin lock.
		H.Click ("Maps/mission01");
		Assert.Equal (1, GameR.mapManager.curMapIndex);
		Assert.True (H.Active ("mission01/Selected"));
		Assert.False (H.Active ("mission01/lock COIN"));
		Assert.Equal ("" + map4.price, H.Label ("mission04/lock COIN/Result"));

		// One coin short, the click neither unlocks nor selects the map. With price + 10 coins it
		// unlocks the map, leaves 10 coins and selects map 4.
		H.Player.setCoins (map4.price - 1);
		H.Click ("Maps/mission04");
		Assert.False (map4.active);
		Assert.Equal (1, GameR.mapManager.curMapIndex);
		H.Player.setCoins (map4.price + 10);
		H.Click ("Maps/mission04");
		Assert.True (map4.active);
		Assert.Equal (10, H.Player.coins);
		Assert.Equal (4, GameR.mapManager.curMapIndex);
		Assert.False (H.Active ("mission04/lock COIN"));

		// The map screen sets the current map, returns to the level screen and hides itself.
		H.Click ("Top/MapBtn");
		Assert.Equal (GameState.MAP, GameR.gameState);
		H.Click ("Map/Map2");
		Assert.Equal (2, GameR.mapManager.curMapIndex);
		Assert.Equal (GameState.LEVEL, GameR.gameState);
		Assert.False (H.Active ("UI Root (2D)Menu/Camera/All2/Map"));
	}

	[Fact]
	public void ModesAndLevels_OnlyReachedLevelsAndPages ()
	{
		H.Menu ();
		// The reached level is stored per 0-based map index, so map 1 uses index 0. Here level 3
		// is reached and level 1 holds 2 stars.
		GameR.mapManager.SetCurMapIndex (1);
		GameR.modeManager.setBombBreakModeLevel (0, 3);
		GameR.modeManager.setStars (GameMode.BreakBomb, 0, 1, 2);
		H.Click ("Top/LevelBtn");
		H.Click ("Modes/02BreakBombBtn");
		Assert.True (H.Active ("Modes/Selected2"));
		Assert.Equal ("选择关卡", H.Label ("Modes/Desc"));
		Assert.False (H.Active ("Level/AISet"));
		// Opening BreakBomb selects the reached level, 3.
		Assert.Equal (3, BreakBombModeManager.curSelectLevel);
		// The green channel of each slot background marks its state: 1 for an earlier level, 0.749
		// for the selected level and 0.2196 for a level past the reached one. Clicking Level2
		// turns its slot to 0.749.
		UISprite slot2 = Program.Find ("Level2/Background").GetComponent<UISprite> ();
		Assert.Equal (1f, slot2.color.g);
		Assert.Equal (0.7490196f, Program.Find ("Level3/Background").GetComponent<UISprite> ().color.g);
		Assert.Equal (0.2196f, Program.Find ("Level4/Background").GetComponent<UISprite> ().color.g);
		Assert.True (H.Active ("Level1/Stars2"));
		Assert.False (H.Active ("Level1/Stars3"));

		H.Click ("Levels/Level2");
		Assert.Equal (2, BreakBombModeManager.curSelectLevel);
		Assert.Equal (0.7490196f, slot2.color.g);
		// Level5 lies past the reached level 3, so the click leaves the selection at 2.
		H.Click ("Levels/Level5");
		Assert.Equal (2, BreakBombModeManager.curSelectLevel);
		// The next page's first slot reads 10. Two Pre clicks stop at the first page, whose first
		// slot reads 1.
		H.Click ("LR/NextBtn");
		Assert.Equal ("10", H.Label ("Level1/Num1"));
		H.Click ("LR/PreBtn");
		H.Click ("LR/PreBtn");
		Assert.Equal ("1", H.Label ("Level1/Num1"));

		H.Click ("Modes/03RescueHostageBtn");
		Assert.True (H.Active ("Modes/Selected3"));
		// Competitive mode replaces the level list with the AI settings.
		H.Click ("Modes/01CompetitiveBtn");
		Assert.Equal ("设置人机", H.Label ("Modes/Desc"));
		Assert.True (H.Active ("Level/AISet"));
		Assert.False (H.Active ("Level/Levels"));
		// With eCount at 2, Reduce leaves it at 2, so 2 is the floor. Add raises it to 3 and
		// Reduce brings it back to 2.
		GangsterQModeManager.eCount = 2;
		H.Click ("AISet/Reduce");
		Assert.Equal (2, GangsterQModeManager.eCount);
		H.Click ("AISet/Add");
		Assert.Equal ("3", H.Label ("AISet/ECount"));
		H.Click ("AISet/Reduce");
		Assert.Equal (2, GangsterQModeManager.eCount);
		// An AI slider value of 0.7 becomes an AI value of 70.
		Program.Slide ("AISet/AiSlider", 0.7f);
		Assert.Equal (70, GangsterQModeManager.ai);
	}

	[Fact]
	public void StartRound_LoadsTheMapSceneOrTheHostageBriefing ()
	{
		H.Menu ();
		GameR.mapManager.SetCurMapIndex (2);
		H.Click ("Top/LevelBtn");
		H.Click ("Modes/01CompetitiveBtn");
		// Program.Click runs no frame, so the PROGRESS state and progress bar are seen before
		// loading. The next frame loads map2, whose build index 2 matches curMapIndex, and the
		// frame after that starts gameplay.
		Program.Click ("Level/PlayBtn");
		Assert.Equal (GameState.PROGRESS, GameR.gameState);
		Assert.True (H.Active ("Store/Progress"));
		Host.RunFrame ();
		Assert.Equal ("map2", SceneManager.GetActiveScene ().name);
		Assert.Equal (2, Application.loadedLevel);
		Host.RunFrame ();
		Assert.Equal (GameState.GAMEPLAY, GameR.gameState);

		H.Menu ();
		H.Click ("Top/LevelBtn");
		H.Click ("Modes/03RescueHostageBtn");
		// Hostage rescue first shows a level briefing while still in UI2. Close returns to the
		// level screen, and the briefing's Play loads build index 2 after one frame.
		H.Click ("Level/PlayBtn");
		Assert.Equal (GameState.LEVELINFO, GameR.gameState);
		Assert.Equal ("UI2", SceneManager.GetActiveScene ().name);
		H.Click ("LevelInfo/CloseBtn");
		Assert.Equal (GameState.LEVEL, GameR.gameState);
		H.Click ("Level/PlayBtn");
		Program.Click ("LevelInfo/PlayBtn");
		Assert.True (H.Active ("LevelInfoProgress"));
		Host.RunFrame ();
		Assert.Equal (2, SceneManager.GetActiveScene ().buildIndex);
	}

	[Fact]
	public void LevelBriefing_CountsFromTheTables ()
	{
		H.Menu ();
		// The briefing reads its task counts from the mode's level tables. BreakBomb level 4 is
		// expected to show 2 and 12, and hostage level 7 to show 3 and 19.
		GameR.modeManager.setCurMode (GameMode.BreakBomb);
		BreakBombModeManager.curSelectLevel = 4;
		LevelInfoFps1.levelInfoFps1.ShowLevelInfo (true);
		Assert.Equal ("拆除炸弹:2", H.Label ("LevelInfo/Task"));
		Assert.Equal ("击杀黑帮:12", H.Label ("LevelInfo/Task2"));
		GameR.modeManager.setCurMode (GameMode.HostageRescue);
		HostageRescueModeManager.curSelectLevel = 7;
		LevelInfoFps1.levelInfoFps1.ShowLevelInfo (true);
		Assert.Equal ("营救人质:3", H.Label ("LevelInfo/Task"));
		Assert.Equal ("击杀黑帮:19", H.Label ("LevelInfo/Task2"));
	}

	[Fact]
	public void Settings_SlidersMapAndSaveAndUpgradeBuysDefence ()
	{
		H.Menu ();
		H.Click ("Top/SettingBtn");
		Assert.Equal (GameState.SETTING, GameR.gameState);
		// A sensitivity slider value of 0.4 gives 1.00. The smooth-speed slider maps 0 to 0.2 and
		// 1 to 2.2.
		Program.Slide ("Setting/Sensitivity", 0.4f);
		Assert.Equal (1f, GameR.sensitivityValue, 4);
		Assert.Equal ("灵敏度:1.00", H.Label ("Sensitivity/Label"));
		Program.Slide ("Setting/SmoothSpeed", 1f);
		Assert.Equal (2.2f, GameR.smoothSpeed, 4);
		Program.Slide ("Setting/SmoothSpeed", 0f);
		Assert.Equal (0.2f, GameR.smoothSpeed, 4);

		// Upgrading by 150 with 500 coins adds 150 defence and costs 150 coins, leaving 350.
		H.Player.setCoins (500);
		int defense = H.Player.defense;
		Program.Type ("Input/Label", "150");
		H.Click ("Setting/Upgrade");
		Assert.Equal (defense + 150, H.Player.defense);
		Assert.Equal (350, H.Player.coins);
		Assert.Equal ("防御:" + (defense + 150), H.Label ("Setting/Defense"));
		// Non-numeric input must not throw and leaves defence unchanged.
		Program.Type ("Input/Label", "many");
		Assert.DoesNotContain ("Exception", H.Log (() => H.Click ("Setting/Upgrade")));
		Assert.Equal (defense + 150, H.Player.defense);

		// After a round is started, the store is reloaded. A fresh SettingR then reads sensitivity
		// 1, the saved smooth speed is 0.2, and reopening settings puts the slider back at 0.4.
		H.Click ("Top/LevelBtn");
		H.Click ("Modes/01CompetitiveBtn");
		H.Click ("Level/PlayBtn");
		PreviewLabs.PlayerPrefs.store.Reload ();
		SettingR saved = new SettingR ();
		saved.initSetting ();
		Assert.Equal (1f, saved.getSensitivityValue (), 4);
		Assert.Equal (0.2f, PreviewLabs.PlayerPrefs.GetFloat (GameR.SettingRSmoothSpeed, 1f), 4);
		H.Menu ();
		H.Click ("Top/SettingBtn");
		Assert.Equal (0.4f, StoreFps1.storeScript.sensitivity.value, 4);
	}

	[Fact]
	public void Rank_ShowsLevelsAndWinsAndReachesTheBoards ()
	{
		H.Menu ();
		// Hostage level 5 is set for map index 2, which the rank board shows under Map3.
		GameR.modeManager.setHostageRescueModeLevel (2, 5);
		H.Click ("Top/rankBtn");
		Assert.Equal ("" + GameR.modeManager.getBombBreakModeLevel (0), H.Label ("Map1/LevelMode"));
		Assert.Equal ("5", H.Label ("Map3/HostageMode"));
		// getCTJ(2) is called first so that CWin holds the value the Map2 label is compared
		// against.
		PlayerRManager.player.getCTJ (2);
		Assert.Equal ("" + PlayerRManager.player.CWin, H.Label ("Map2/CustomMode"));
		AdsFromResume.bShowAdsFromResume = true;
		// Board buttons log a score submission and, like Share, clear bShowAdsFromResume.
		Assert.Contains ("submitScore:", H.Log (() => H.Click ("Map3/Map1Mode2")));
		Assert.False (AdsFromResume.bShowAdsFromResume);
		AdsFromResume.bShowAdsFromResume = true;
		H.Click ("Rank/ACBtn");
		Assert.False (AdsFromResume.bShowAdsFromResume);
	}

	[Fact]
	public void ExitDialog_ShowsAndCloseRestores ()
	{
		H.Menu ();
		H.Click ("Top/SettingBtn");
		// ShowExit(false) opens the dialog with its Exit and Rate frames hidden. A second call
		// with true while it is open leaves Exit hidden, and Close returns to the setting screen
		// the dialog was opened from.
		ExitFps1.exitScript.ShowExit (false);
		Assert.Equal (GameState.EXIT, GameR.gameState);
		Assert.True (H.Active ("All2/Exit"));
		Assert.False (H.Active ("Frame/Exit"));
		Assert.False (H.Active ("Frame/Rate"));
		ExitFps1.exitScript.ShowExit (true);
		Assert.False (H.Active ("Frame/Exit"));
		H.Click ("Frame/Close");
		Assert.Equal (GameState.SETTING, GameR.gameState);
		Assert.False (H.Active ("All2/Exit"));

		// Opened with true from a closed state, the dialog shows the Rate frame, and its Exit
		// button logs the native exit call.
		ExitFps1.exitScript.ShowExit (true);
		Assert.True (H.Active ("Frame/Rate"));
		Assert.Contains ("[java] edu.Ka.exit()", H.Log (() => H.Click ("Frame/Exit")));
	}
}
