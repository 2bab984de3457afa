using UnityEngine;

/// <summary>
/// The round's outcome and the coins it pays.
/// </summary>
public class GameManagerR
{
	public static int rewardCoins;
	public bool bWin;
	public bool bStartedGame;

	public void AddYDCount ()
	{
		PlayerPrefs.SetInt ("G.ydCount", PlayerPrefs.GetInt ("G.ydCount") + 1);
		PlayerPrefs.Save ();
	}
}
