/*
 * Keeps the chosen mode in memory only, so it goes back to CompetitiveMode on every run, while
 * per-map progress lives in PlayerPrefs. Each setter saves at once. A level with nothing stored
 * reads as 1, and stars read as 0.
 */
using UnityEngine;

/// <summary>
/// The chosen mode, and per 0-based map the levels reached and the stars won, saved.
/// </summary>
public class ModeManagerR
{
	public GameMode curMode = GameMode.CompetitiveMode;
	/// <summary>
	/// Read once, when the instance is built; SetZombieModeLevel keeps the field and the key in
	/// step.
	/// </summary>
	public int zombieModeLevel = PlayerPrefs.GetInt ("Z.level", 1);

	public void setCurMode (GameMode mode)
	{
		curMode = mode;
	}

	public int getBombBreakModeLevel (int map)
	{
		return PlayerPrefs.GetInt ("BB.level" + map, 1);
	}

	public void setBombBreakModeLevel (int map, int level)
	{
		PlayerPrefs.SetInt ("BB.level" + map, level);
		PlayerPrefs.Save ();
	}

	public int getHostageRescueModeLevel (int map)
	{
		return PlayerPrefs.GetInt ("HR.level" + map, 1);
	}

	public void setHostageRescueModeLevel (int map, int level)
	{
		PlayerPrefs.SetInt ("HR.level" + map, level);
		PlayerPrefs.Save ();
	}

	public void SetZombieModeLevel (int level)
	{
		zombieModeLevel = level;
		PlayerPrefs.SetInt ("Z.level", level);
		PlayerPrefs.Save ();
	}

	public int getStars (GameMode mode, int map, int level)
	{
		// The mode's enum name is part of the key: map 0, level 3 in BreakBomb reads
		// Stars.BreakBomb.0.3.
		return PlayerPrefs.GetInt ("Stars." + mode + "." + map + "." + level);
	}

	public void setStars (GameMode mode, int map, int level, int stars)
	{
		PlayerPrefs.SetInt ("Stars." + mode + "." + map + "." + level, stars);
		PlayerPrefs.Save ();
	}
}
