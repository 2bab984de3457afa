/*
 * Keeps one weapon's fixed figures from the constructor and its per-weapon state. The active flag,
 * clip count and watched-video count are read from Unity's PlayerPrefs under keys built from "W",
 * the id and a field name, so each id keeps its own saved values. setActive and setClips write
 * their keys back only when bNoSave is false, while the WatchedAds setter saves on every
 * assignment. shootingInterval is never stored.
 */
using UnityEngine;

/// <summary>
/// One weapon: its fixed figures, and its saved lock, clips and watched videos.
/// </summary>
public class WeaponR
{
	public int id;
	public string name;
	public string spriteName;
	public int attackPower;
	public int FRATES;
	public int clips;
	public int clipPrice;
	public int price;
	public int payPrice;
	public int watchAds;
	public bool active;
	public float shootingInterval;
	private int watchedAds;

	public WeaponR (int id, string name, int attackPower, int FRATES, int clipPrice, int price,
		int payPrice, int watchAds, bool active)
	{
		this.id = id;
		this.name = name;
		spriteName = "1" + name;
		this.attackPower = attackPower;
		this.FRATES = FRATES;
		this.clipPrice = clipPrice;
		this.price = price;
		this.payPrice = payPrice;
		this.watchAds = watchAds;
		// The active argument is only the fallback while no flag is saved for this id; once a
		// saved setActive has run, the stored value wins.
		this.active = PlayerPrefs.GetInt ("W" + id + ".active", active ? 1 : 0) == 1;
		clips = PlayerPrefs.GetInt ("W" + id + ".clips", 5);
		watchedAds = PlayerPrefs.GetInt ("W" + id + ".watchedAds");
	}

	public int WatchedAds
	{
		get
		{
			return watchedAds;
		}
		set
		{
			watchedAds = value;
			PlayerPrefs.SetInt ("W" + id + ".watchedAds", value);
			PlayerPrefs.Save ();
		}
	}

	public int getClipPrice ()
	{
		return clipPrice;
	}

	/// <summary>
	/// bNoSave true keeps the change for this run only.
	/// </summary>
	public void setActive (bool active, bool bNoSave)
	{
		this.active = active;
		if (!bNoSave) {
			PlayerPrefs.SetInt ("W" + id + ".active", active ? 1 : 0);
			PlayerPrefs.Save ();
		}
	}

	public void setClips (int clips, bool bNoSave)
	{
		this.clips = clips;
		if (!bNoSave) {
			PlayerPrefs.SetInt ("W" + id + ".clips", clips);
			PlayerPrefs.Save ();
		}
	}

	public void SetShootingInterval (float seconds)
	{
		shootingInterval = seconds;
	}
}
