/// <summary>
/// The current round's counters in elite mode.
/// </summary>
public class EliteQModeManager
{
	public static int killedCount;
	public static int headshots;
	public static float playTime;
}
