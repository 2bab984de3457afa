using UnityEngine;

/// <summary>
/// One map: its coin price and its saved lock.
/// </summary>
public class MapR
{
	public int id;
	public int price;
	public bool active;

	public MapR (int id, int price)
	{
		this.id = id;
		this.price = price;
		active = PlayerPrefs.GetInt ("M" + id + ".active", price == 0 ? 1 : 0) == 1;
	}

	public void setActive (bool active)
	{
		this.active = active;
		PlayerPrefs.SetInt ("M" + id + ".active", active ? 1 : 0);
		PlayerPrefs.Save ();
	}
}
