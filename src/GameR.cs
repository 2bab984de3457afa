using UnityEngine;

/// <summary>
/// Game-wide state: the current screen, the settings, the scene load and the managers. The first
/// use reads the settings and registers the store bridge with GameInterface.
/// </summary>
public static class GameR
{
	public const string SettingRSmoothSpeed = "S.smoothSpeed";
	public static GameState gameState = GameState.MENU;
	public static bool bSound;
	public static float sensitivityValue;
	public static float smoothSpeed;
	public static AsyncOperation async;
	public static bool bShowedFirstAd;
	public static GameSoundResR gameSoundRes;
	public static MapManagerR mapManager = new MapManagerR ();
	public static ModeManagerR modeManager = new ModeManagerR ();
	public static WeaponManagerR weaponManager = new WeaponManagerR ();
	public static PropManagerR propManager = new PropManagerR ();
	public static GameManagerR gameManager = new GameManagerR ();
	private static SettingR setting = new SettingR ();

	static GameR ()
	{
		setting.initSetting ();
		bSound = setting.isSound ();
		sensitivityValue = setting.getSensitivityValue ();
		smoothSpeed = PreviewLabs.PlayerPrefs.GetFloat (SettingRSmoothSpeed, 1f);
		GameImp gameImp = new GameImp ();
		gameImp.SetInterface (gameImp);
	}

	public static void SetGameState (GameState gs)
	{
		gameState = gs;
	}

	public static void SetSensitivityValue (float value)
	{
		sensitivityValue = value;
		setting.setSensitivityValue (value);
		setting.saveSetting ();
	}

	/// <summary>
	/// Kept beside SettingR's values, in the same file.
	/// </summary>
	public static void SetSmoothSpeed (float value)
	{
		smoothSpeed = value;
		PreviewLabs.PlayerPrefs.SetFloat (SettingRSmoothSpeed, value);
		PreviewLabs.PlayerPrefs.Flush ();
	}
}
