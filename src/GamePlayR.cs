/// <summary>
/// What the play scene shares: its sounds.
/// </summary>
public static class GamePlayR
{
	public static GameSoundResPlayR gameSoundResPlay;
}
