using UnityEngine;

/// <summary>
/// A worn item: how many the player has and the damage the one in use can still take, saved.
/// </summary>
public class PropR
{
	private string key;
	private int count;
	private int damage;

	public PropR (string key)
	{
		this.key = key;
		count = PlayerPrefs.GetInt (key + ".count");
		damage = PlayerPrefs.GetInt (key + ".damage");
	}

	public int getCount ()
	{
		return count;
	}

	public int getDamage ()
	{
		return damage;
	}

	/// <summary>
	/// bNoSave true keeps the change for this run only, as with weapons.
	/// </summary>
	public void setCount (int count, bool bNoSave)
	{
		this.count = count;
		if (!bNoSave) {
			PlayerPrefs.SetInt (key + ".count", count);
			PlayerPrefs.Save ();
		}
	}

	public void setDamage (int damage, bool bNoSave)
	{
		this.damage = damage;
		if (!bNoSave) {
			PlayerPrefs.SetInt (key + ".damage", damage);
			PlayerPrefs.Save ();
		}
	}
}
