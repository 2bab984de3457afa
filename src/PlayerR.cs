/*
 * Loads the player's coins, defense, selected guns and rate count from PlayerPrefs when
 * constructed. save writes the first five of these back, and every setter calls save. Round
 * records per mode and map go to separate TJ keys through addTJ, and getCTJ reads the competitive
 * wins back into CWin.
 */
using UnityEngine;

/// <summary>
/// The player's saved progress and the current round's hits and shots.
/// </summary>
public class PlayerR
{
	public const int StartCoins = 3000;
	public int coins;
	public float blood = 100f;
	public int defense;
	public int curSelectedGun;
	public int curSelectedMainGun;
	public int curSelectedSubGun;
	public int shoothited;
	public int shootCount;
	public int rateCount;
	public int CWin;

	public PlayerR ()
	{
		// A player with nothing saved starts with 3000 coins, AK47 as both current gun and main
		// gun, and Deagle as side gun.
		coins = PlayerPrefs.GetInt ("P.coins", StartCoins);
		defense = PlayerPrefs.GetInt ("P.defense");
		curSelectedGun = PlayerPrefs.GetInt ("P.curSelectedGun", (int)GUNS.AK47);
		curSelectedMainGun = PlayerPrefs.GetInt ("P.curSelectedMainGun", (int)GUNS.AK47);
		curSelectedSubGun = PlayerPrefs.GetInt ("P.curSelectedSubGun", (int)GUNS.Deagle);
		rateCount = PlayerPrefs.GetInt ("P.rateCount");
	}

	public void save ()
	{
		// rateCount, blood, shoothited, shootCount and CWin are not written here.
		PlayerPrefs.SetInt ("P.coins", coins);
		PlayerPrefs.SetInt ("P.defense", defense);
		PlayerPrefs.SetInt ("P.curSelectedGun", curSelectedGun);
		PlayerPrefs.SetInt ("P.curSelectedMainGun", curSelectedMainGun);
		PlayerPrefs.SetInt ("P.curSelectedSubGun", curSelectedSubGun);
		PlayerPrefs.Save ();
	}

	public void setCoins (int coins)
	{
		this.coins = coins;
		save ();
	}

	public void setDefense (int defense)
	{
		this.defense = defense;
		save ();
	}

	public void setCurSelectedGun (int gun)
	{
		curSelectedGun = gun;
		save ();
	}

	public void AddKillCount (int kills)
	{
		PlayerPrefs.SetInt ("P.kills", PlayerPrefs.GetInt ("P.kills") + kills);
		PlayerPrefs.Save ();
	}

	/// <summary>
	/// Adds a round to a mode's saved wins, kills and headshots on the current map.
	/// </summary>
	private void addTJ (string mode, bool win, int kills, int headshots)
	{
		// The key combines the mode letter and the 1-based current map. A competitive win on map 3
		// adds 1 to TJ.C3.win, and that round's kills and headshots are added to TJ.C3.kills and
		// TJ.C3.headshots.
		string key = "TJ." + mode + GameR.mapManager.curMapIndex;
		PlayerPrefs.SetInt (key + ".win", PlayerPrefs.GetInt (key + ".win") + (win ? 1 : 0));
		PlayerPrefs.SetInt (key + ".kills", PlayerPrefs.GetInt (key + ".kills") + kills);
		PlayerPrefs.SetInt (key + ".headshots", PlayerPrefs.GetInt (key + ".headshots") + headshots);
		PlayerPrefs.Save ();
	}

	public void setCTJ (bool win, int kills, int headshots)
	{
		addTJ ("C", win, kills, headshots);
	}

	public void setSTJ (bool win, int kills, int headshots)
	{
		addTJ ("S", win, kills, headshots);
	}

	public void setKTJ (bool win, int kills, int headshots)
	{
		addTJ ("K", win, kills, headshots);
	}

	public void setETJ (bool win, int kills, int headshots)
	{
		addTJ ("E", win, kills, headshots);
	}

	/// <summary>
	/// Loads the competitive record of a 1-based map: CWin is its wins.
	/// </summary>
	public void getCTJ (int map)
	{
		// This is the key setCTJ writes when curMapIndex equals map; it reads 0 if no round was
		// recorded there.
		CWin = PlayerPrefs.GetInt ("TJ.C" + map + ".win");
	}
}
