/// <summary>
/// State reported to the channel through GameManager.
/// </summary>
public static class GameLc
{
	public static GameStateLc gameState;
	public static string packageName;
}
