/// <summary>
/// The current round's level and counters in this mode.
/// </summary>
public class HostageRescueModeManager
{
	public static int curSelectLevel = 1;
	public static int killedCount;
	public static int headshots;
	public static float playTime;
}
