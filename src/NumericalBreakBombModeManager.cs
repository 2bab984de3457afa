/// <summary>
/// What each bomb-breaking level asks for: one more bomb every three levels, two more gangsters
/// a level.
/// </summary>
public class NumericalBreakBombModeManager
{
	public static int getNeedBreakBombCount (int level)
	{
		return 1 + (level - 1) / 3;
	}

	public static int getGangstersCount (int level)
	{
		return 4 + 2 * level;
	}
}
