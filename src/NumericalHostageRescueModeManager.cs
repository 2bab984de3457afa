/// <summary>
/// What each hostage level asks for: one more hostage every three levels, two more gangsters a
/// level.
/// </summary>
public class NumericalHostageRescueModeManager
{
	public static int getNeedRescueHostageCount (int level)
	{
		return 1 + (level - 1) / 3;
	}

	public static int getGangstersCount (int level)
	{
		return 5 + 2 * level;
	}
}
