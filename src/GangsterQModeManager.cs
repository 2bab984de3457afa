/// <summary>
/// The current round's counters in the competitive, sniper and knife modes, with the enemy count
/// (at least 2) and the enemies' AI level (0 to 100) set in the menu.
/// </summary>
public class GangsterQModeManager
{
	public static int killedCount;
	public static int headshots;
	public static float playTime;
	public static int eCount = 2;
	public static int ai = 50;
}
