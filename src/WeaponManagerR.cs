/// <summary>
/// The eight weapons, in GUNS order, and which of them the player has equipped.
/// </summary>
public class WeaponManagerR
{
	// id, name, power, fire rate, clip price, coin price, pay price, videos to unlock, open at start
	private WeaponR[] weapons = new WeaponR[] {
		new WeaponR (0, "AK47", 36, 10, 20, 0, 0, 0, true),
		new WeaponR (1, "MP5", 26, 13, 15, 2000, 6, 2, false),
		new WeaponR (2, "Groza", 40, 11, 25, 3500, 8, 3, false),
		new WeaponR (3, "M4A1", 33, 12, 20, 3000, 8, 3, false),
		new WeaponR (4, "AWP", 95, 1, 50, 5000, 10, 4, false),
		new WeaponR (5, "M249", 35, 14, 40, 6000, 12, 5, false),
		new WeaponR (6, "BLT", 60, 2, 45, 8000, 15, 5, false),
		new WeaponR (7, "Deagle", 45, 4, 10, 0, 0, 0, true)
	};

	public WeaponR GetWeapon (int i)
	{
		return weapons [i];
	}

	public WeaponR GetCurSelectWeapon ()
	{
		return weapons [PlayerRManager.player.curSelectedGun];
	}

	/// <summary>
	/// The Deagle becomes the side gun, any other the main gun.
	/// </summary>
	public void EquipeGun (int i)
	{
		PlayerR player = PlayerRManager.player;
		if (i == (int)GUNS.Deagle) {
			player.curSelectedSubGun = i;
		} else {
			player.curSelectedMainGun = i;
		}
		player.save ();
	}

	public bool CheckCurGunEquiped (int i)
	{
		PlayerR player = PlayerRManager.player;
		return player.curSelectedMainGun == i || player.curSelectedSubGun == i;
	}
}
