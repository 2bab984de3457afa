/// <summary>
/// Holds the one player, loaded from PlayerPrefs.
/// </summary>
public class PlayerRManager
{
	public static PlayerR player = new PlayerR ();
}
