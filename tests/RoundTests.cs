/*
 * Plays rounds through H.Round, which loads a map scene for a mode and returns the results UI.
 * Each round is ended with H.End, whose host command carries win or loss, the end reason, kills,
 * headshots, hits, shots and the coin reward. Tests then read the results panel, player and mode
 * records and PlayerPrefs, and press the results buttons. Saved progress is checked by reloading
 * the PlayerPrefs store and reading values through freshly built manager objects.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class RoundTests
{
	[Fact]
	public void RoundResults_WinPaysRatesUnlocksRecordsAndWears ()
	{
		// On map 2 the reached level is read at 0-based index 1, and playing that reached level is
		// what lets it advance.
		OverUI over = H.Round (GameMode.BreakBomb, 2);
		int reached = GameR.modeManager.getBombBreakModeLevel (1);
		BreakBombModeManager.curSelectLevel = reached;
		int coins = H.Player.coins;
		int kills = PlayerPrefs.GetInt ("P.kills");
		PropR armor = GameR.propManager.getCurSelectedArmor ();
		// The armor count starts at 2 with damage 1, and after the round the count is expected to
		// drop to 1.
		armor.setCount (2, false);
		armor.setDamage (1, false);
		// Three seconds of play make the results panel show a time of 3.
		Host.RunFrames (3);
		// Won with 6 hits of 10 shots, reason 1, 7 kills, 3 headshots and 500 coins. Coins and
		// saved kills grow by 500 and 7, the reached level and the selection both move up by one,
		// and 6 of 10 earns 2 stars.
		H.End (true, 6, 10, 1, 7, 3, 500);
		Assert.Equal (GameState.QGAMEOVER, GameR.gameState);
		Assert.Equal ("胜利!", over.result.text);
		Assert.Equal (Color.green, over.result.color);
		Assert.Equal ("7", over.kills.text);
		Assert.Equal ("3", over.headShots.text);
		Assert.Equal ("3", over.time.text);
		Assert.Equal ("500", over.reward.text);
		Assert.Equal ("关卡" + reached, over.level.text);
		Assert.Equal (coins + 500, H.Player.coins);
		Assert.Equal (kills + 7, PlayerPrefs.GetInt ("P.kills"));
		Assert.Equal (reached + 1, GameR.modeManager.getBombBreakModeLevel (1));
		Assert.Equal (reached + 1, BreakBombModeManager.curSelectLevel);
		Assert.Equal (2, GameR.modeManager.getStars (GameMode.BreakBomb, 1, reached));
		Assert.True (over.stars [1].activeSelf);
		Assert.False (over.stars [2].activeSelf);
		Assert.True (over.btns.activeSelf);
		Assert.Equal (1, armor.getCount ());
		Assert.Equal (GameState.QGAMEOVER, GameR.gameState);
		Assert.False (H.Active ("Play/Rader"));

		// Reloading the store and building a fresh ModeManagerR shows that the advanced level was
		// saved.
		PlayerPrefs.store.Reload ();
		Assert.Equal (reached + 1, new ModeManagerR ().getBombBreakModeLevel (1));
	}

	[Fact]
	public void RoundResults_LossByTimeOrOtherwiseAndCompetitiveRecord ()
	{
		OverUI over = H.Round (GameMode.CompetitiveMode, 3);
		PlayerRManager.player.getCTJ (3);
		int wins = H.Player.CWin;
		// A loss with the timeBomb reason shows the red time-up text. A loss with reason 1 shows
		// the gray failure text.
		H.End (false, 0, 0, (int)EndOfGameReasons.timeBomb);
		Assert.Equal ("时间到了", over.result.text);
		Assert.Equal (Color.red, over.result.color);
		over = H.Round (GameMode.CompetitiveMode, 3);
		// A competitive win adds one to CWin once getCTJ(3) reads it again, and the panel lights
		// only the first star.
		H.End (true, 0, 0, 1);
		PlayerRManager.player.getCTJ (3);
		Assert.Equal (wins + 1, H.Player.CWin);
		Assert.True (over.stars [0].activeSelf);
		Assert.False (over.stars [1].activeSelf);
		over = H.Round (GameMode.CompetitiveMode, 3);
		H.End (false, 0, 0, 1);
		Assert.Equal ("失败", over.result.text);
		Assert.Equal (Color.gray, over.result.color);
	}

	[Fact]
	public void Stars_ThresholdsAndNeverLowered ()
	{
		H.Round (GameMode.HostageRescue, 4);
		// Stars come from hits over shots: 8 of 10 gives 3, 5 of 10 gives 1, and no shots at all
		// gives 3. Replaying the 3-star level at 5 of 10 keeps 3, so stars are never lowered.
		int level = GameR.modeManager.getHostageRescueModeLevel (3) + 1;
		HostageRescueModeManager.curSelectLevel = level;
		H.End (true, 8, 10);
		Assert.Equal (3, GameR.modeManager.getStars (GameMode.HostageRescue, 3, level));
		H.Round (GameMode.HostageRescue, 4);
		HostageRescueModeManager.curSelectLevel = level;
		H.End (true, 5, 10);
		Assert.Equal (3, GameR.modeManager.getStars (GameMode.HostageRescue, 3, level));
		H.Round (GameMode.HostageRescue, 4);
		HostageRescueModeManager.curSelectLevel = level + 1;
		H.End (true, 5, 10);
		Assert.Equal (1, GameR.modeManager.getStars (GameMode.HostageRescue, 3, level + 1));
		H.Round (GameMode.HostageRescue, 4);
		HostageRescueModeManager.curSelectLevel = level + 2;
		H.End (true, 0, 0);
		Assert.Equal (3, GameR.modeManager.getStars (GameMode.HostageRescue, 3, level + 2));
	}

	[Fact]
	public void LevelProgress_UnlocksOnlyWhenTheReachedLevelWasPlayed ()
	{
		H.Round (GameMode.BreakBomb, 5);
		// With level 3 reached, winning level 2 leaves it at 3. Losing level 3 neither advances it
		// nor moves the selection.
		GameR.modeManager.setBombBreakModeLevel (4, 3);
		BreakBombModeManager.curSelectLevel = 2;
		H.End (true, 1, 1);
		Assert.Equal (3, GameR.modeManager.getBombBreakModeLevel (4));
		H.Round (GameMode.BreakBomb, 5);
		BreakBombModeManager.curSelectLevel = 3;
		H.End (false, 1, 1);
		Assert.Equal (3, GameR.modeManager.getBombBreakModeLevel (4));
		Assert.Equal (3, BreakBombModeManager.curSelectLevel);
	}

	[Fact]
	public void ResultsButtons_RestartNextMenuAndCalls ()
	{
		H.Round (GameMode.BreakBomb, 1);
		BreakBombModeManager.curSelectLevel = 1;
		// playCount is reset before rounds where the plain results buttons are expected. At 1, the
		// trial-gun test sees Restart open the trial offer instead.
		OverUI.playCount = 0;
		H.End (true, 1, 1);
		Assert.Equal (2, BreakBombModeManager.curSelectLevel);
		GameObject before = Program.Find ("QOver");
		// Restart replays the level just played: the selection drops back from 2 to 1, the results
		// object is destroyed and map1 reloads.
		H.Click ("bottom/RestartBtn");
		Assert.Equal (1, BreakBombModeManager.curSelectLevel);
		Assert.False (before);
		Assert.Equal ("map1", SceneManager.GetActiveScene ().name);

		Host.RunFrame ();
		OverUI.playCount = 0;
		H.End (false, 0, 1);
		H.Click ("bottom/RestartBtn");
		Assert.Equal (1, BreakBombModeManager.curSelectLevel);

		Host.RunFrame ();
		// After this loss WatchVideoNext is hidden, but sending OnClick directly still resumes
		// gameplay within two frames.
		H.End (false, 0, 1);
		Assert.False (H.Active ("bottom/WatchVideoNext"));
		Program.Find ("bottom/WatchVideoNext").SendMessage ("OnClick");
		Host.RunFrames (2 / 30f);
		Assert.Equal (GameState.GAMEPLAY, GameR.gameState);
		Assert.False (before);
		OverUI.playCount = 0;
		H.End (true, 1, 1);
		Assert.Contains ("submitScore:", H.Log (() => H.Click ("bottom/RankBtn")));
		AdsFromResume.bShowAdsFromResume = true;
		H.Click ("bottom/ShareBtn");
		Assert.False (AdsFromResume.bShowAdsFromResume);
		int coins = H.Player.coins;
		// GetFreeCoin on the results panel adds 2000 coins at once.
		H.Click ("bottom/GetFreeCoin");
		Assert.Equal (coins + 2000, H.Player.coins);
		H.Click ("bottom/NextLevelBtn");
		Assert.Equal (2, BreakBombModeManager.curSelectLevel);
		Host.RunFrame ();

		H.End (false, 0, 1);
		// MenuBtn shows the progress bar, and the UI2 scene is active half a second later.
		H.Click ("bottom/MenuBtn");
		Assert.Equal (GameState.PROGRESS, GameR.gameState);
		Assert.True (H.Active ("All/Progress"));
		Host.RunFrames (0.5f);
		Assert.Equal ("UI2", SceneManager.GetActiveScene ().name);

		// Zombie mode keeps its own selected level, which Restart also leaves at 1.
		H.Round (GameMode.ZombieMode, 1);
		ZombieQModeManager.curSelectLevel = 1;
		H.End (true, 1, 1);
		H.Click ("bottom/RestartBtn");
		Assert.Equal (1, ZombieQModeManager.curSelectLevel);

		H.Round (GameMode.HostageRescue, 1);
		// In hostage mode the rank button submits the hostage level of map index 0. That level is
		// set two above the bomb level so the two values cannot be confused.
		int hostageLevel = GameR.modeManager.getBombBreakModeLevel (0) + 2;
		GameR.modeManager.setHostageRescueModeLevel (0, hostageLevel);
		HostageRescueModeManager.curSelectLevel = 1;
		H.End (true, 1, 1);
		Assert.Contains ("submitScore:" + hostageLevel, H.Log (() => H.Click ("bottom/RankBtn")));
	}

	[Fact]
	public void TrialGun_EquipsForOneRoundWithoutUnlocking ()
	{
		H.Menu ();
		int main = H.Player.curSelectedMainGun;
		// The trial offer names a locked gun. Try equips it as main gun without unlocking it and
		// keeps the previous main gun in TryGunManager.preMainGun.
		H.Click ("Gift/TryGun");
		Assert.Equal (GameState.TRYGUN, GameR.gameState);
		string name = H.Label ("TryGun/Panel/Name");
		int gun = Enumerable.Range (0, 8).First (i => GameR.weaponManager.GetWeapon (i).name == name);
		Assert.False (GameR.weaponManager.GetWeapon (gun).active);
		H.Click ("Panel/TryBtn");
		Assert.False (H.Active ("TryGun/Panel"));
		Assert.Equal (gun, H.Player.curSelectedMainGun);
		Assert.Equal ((GUNS)main, TryGunManager.preMainGun);
		Assert.False (GameR.weaponManager.GetWeapon (gun).active);

		H.Round (GameMode.CompetitiveMode, 1);
		// With playCount at 1 and a loss, the round restores the previous main gun. Restart then
		// opens the trial offer over the results, which are destroyed only when the offer is
		// closed.
		OverUI.playCount = 1;
		H.End (false, 0, 1);
		Assert.Equal (main, H.Player.curSelectedMainGun);
		GameObject before = Program.Find ("QOver");
		H.Click ("bottom/RestartBtn");
		Assert.Equal (GameState.TRYGUN, GameR.gameState);
		Assert.True (before);
		H.Click ("Panel/CloseBtn");
		Assert.False (before);
	}

	[Fact]
	public void Sounds_MenuMusicAmbientAndEffects ()
	{
		GameR.bSound = true;
		H.Menu ();
		GameObject games = GameObject.FindGameObjectWithTag ("Games");
		GameSoundResR res = games.GetComponent<GameSoundResR> ();
		// The order of the AudioSource components matters: the first plays effects and the second
		// plays music.
		AudioSource effects = games.GetComponents<AudioSource> () [0];
		AudioSource music = games.GetComponents<AudioSource> () [1];
		Assert.True (music.isPlaying);
		Assert.Equal (res.menuSound, music.clip);
		H.Click ("Top/weaponBtn");
		Assert.Equal (res.buttonClick, effects.lastPlayed);
		H.Click ("List/WeaponW2");
		H.Click ("Btns/BuyBtn");
		Assert.Equal (res.buyBullet, effects.lastPlayed);
		WeaponR groza = GameR.weaponManager.GetWeapon (2);
		groza.setActive (true, false);
		H.Click ("List/WeaponW3");
		H.Click ("Btns/EquipBtn");
		Assert.Equal (res.equip, effects.lastPlayed);
		groza.setActive (false, false);
		GameR.weaponManager.EquipeGun (0);
		// Turning bSound off stops the music after one frame.
		GameR.bSound = false;
		Host.RunFrame ();
		Assert.False (music.isPlaying);

		GameR.bSound = true;
		// In a round, the second source plays an ambient clip from surroundings2 that is still
		// playing six seconds later. A win plays the win clip on the first source and stops the
		// ambient.
		H.Round (GameMode.CompetitiveMode, 1);
		GameSoundResPlayR play = GamePlayR.gameSoundResPlay;
		AudioSource ambient = play.gameObject.GetComponents<AudioSource> () [1];
		Assert.True (ambient.isPlaying);
		Assert.Contains (ambient.clip, play.surroundings2);
		Host.RunFrames (6);
		Assert.True (ambient.isPlaying);
		H.End (true, 1, 1);
		Assert.Equal (play.win, play.gameObject.GetComponents<AudioSource> () [0].lastPlayed);
		Assert.False (ambient.isPlaying);
	}

	[Fact]
	public void Progress_ReadBackAfterPlayerPrefsReload ()
	{
		H.Menu ();
		WeaponR blt = GameR.weaponManager.GetWeapon (6);
		// Each value is set through the live managers, then the store is reloaded and new objects
		// read the values back. The gun, map and equipped weapon are restored afterwards for later
		// tests.
		H.Player.setCoins (4321);
		blt.setActive (true, false);
		blt.setClips (9, false);
		blt.WatchedAds = 3;
		GameR.weaponManager.EquipeGun (6);
		GameR.mapManager.GetMapByIndex (4).setActive (true);
		GameR.modeManager.setHostageRescueModeLevel (0, 6);
		GameR.modeManager.setStars (GameMode.BreakBomb, 2, 4, 3);
		GameR.modeManager.SetZombieModeLevel (5);
		GameR.propManager.getCurSelectedGloves ().setCount (2, false);
		PlayerPrefs.store.Reload ();
		PlayerR player = new PlayerR ();
		Assert.Equal (4321, player.coins);
		Assert.Equal (6, player.curSelectedMainGun);
		WeaponR saved = new WeaponManagerR ().GetWeapon (6);
		Assert.True (saved.active);
		Assert.Equal (9, saved.clips);
		Assert.Equal (3, saved.WatchedAds);
		Assert.True (new MapManagerR ().GetMapByIndex (4).active);
		ModeManagerR modes = new ModeManagerR ();
		Assert.Equal (6, modes.getHostageRescueModeLevel (0));
		Assert.Equal (3, modes.getStars (GameMode.BreakBomb, 2, 4));
		Assert.Equal (5, modes.zombieModeLevel);
		Assert.Equal (2, new PropManagerR ().getCurSelectedGloves ().getCount ());
		blt.setActive (false, false);
		GameR.weaponManager.EquipeGun (0);
		GameR.mapManager.GetMapByIndex (4).setActive (false);
	}
}
