/*
 * Handles reward, purchase and owed-item callbacks given as item ids. Each callback either runs
 * and clears the one-shot static rewardAction or payAction, or unlocks a weapon. The id-to-index
 * tables are built lazily on first use and cached in static fields that all instances share.
 */
using UnityEngine;
using System.Collections.Generic;
using PreviewLabs;

public class GameImp : GameInterface
{

	public const string AK47 = "ak47";
	public const string MP5 = "mp5";
	public const string Groza = "groza";
	public const string AWP = "awp" ;
	public const string M249 = "m249";
	public const string BLT = "blt";
	public const string M4A1 = "m4a1";
	public const string RemoveAds = "removeads";
	public enum RewardItem
	{
		WpRecommend,
		Next,
		Revive,
		GetX5Coins,
		TryGun
	}


	public GameImp ()
	{
	}

	public override void Reward (string rewardItem)
	{
		// Values 0 through 4 only run the pending reward. Any other value, including the default
		// -1, also adds 2000 coins and shows a message before running it.
		switch (GameInterface.fr) {
		case 0:
		case 1:
		case 2:
		case 3:
		case 4:
			if (rewardAction != null) {
				rewardAction ();
				// Cleared after running so a repeated callback cannot fire the same action twice.
				rewardAction = null;
			}	
			break;		
		default:
			PlayerRManager.player.setCoins (PlayerRManager.player.coins + 2000);
			ShowMessage.msg.showMsg ("获取 2000 金币.");
			if (rewardAction != null) {
				rewardAction ();
				rewardAction = null;
			}
			break;
		}
	}

	/// <summary>
	/// Stays null until the first Pay call fills it. Dictionary.Add throws on a duplicate key, so
	/// each id is listed once.
	/// </summary>
	private static Dictionary<string, int> payItemMap;
	
	public override void Pay (string payItem)
	{
		if (payItem != null) {
			Dictionary<string, int> dictionary = payItemMap;
			if (dictionary == null) {
				dictionary = new Dictionary<string, int> (8);
				dictionary.Add ("ak47", 0);
				dictionary.Add ("mp5", 0);
				dictionary.Add ("groza", 0);
				dictionary.Add ("awp", 0);
				dictionary.Add ("m4a1", 0);
				dictionary.Add ("m249", 0);
				dictionary.Add ("blt", 0);
				dictionary.Add ("removeads", 0);
				payItemMap = dictionary;
			}

			int itemIndex;

			// Every listed id maps to 0, so any known item runs the pending pay action, while
			// unknown ids do nothing.
			if (payItemMap.TryGetValue (payItem, out itemIndex)) {
				switch (itemIndex) {
				case 0:	
					if (payAction != null) {
						payAction ();
						payAction = null;
					}
					break;
				}
			}
		}
	}
	
	public override void Payed (string pId)
	{
		// Completed purchases take the same path as Pay.
		this.Pay (pId);
	}
	
	private static Dictionary<string, int> owedItemMap;
	
	public override void Owed (string owedItem)
	{		
		if (owedItem != null) {
			Dictionary<string, int> dictionary = owedItemMap;
			if (dictionary == null) {
				dictionary = new Dictionary<string, int> (8);
				dictionary.Add ("ak47", 0);
				dictionary.Add ("mp5", 1);
				dictionary.Add ("groza", 2);
				dictionary.Add ("awp", 3);
				dictionary.Add ("m4a1", 4);
				dictionary.Add ("m249", 5);
				dictionary.Add ("blt", 6);
				dictionary.Add ("removeads", 7);
				owedItemMap = dictionary;
			}
			int itemIndex;
			
			// Each id maps to its own index. For example, "groza" gives 2, which activates the
			// GUNS.Groza weapon, while "removeads" (7) and unknown ids change nothing here.
			if (owedItemMap.TryGetValue (owedItem, out itemIndex)) {
				
				switch (itemIndex) {
				case 0:
					GameR.weaponManager.GetWeapon((int)GUNS.AK47).setActive(true,false);
					
					break;
				case 1:
					GameR.weaponManager.GetWeapon((int)GUNS.MP5).setActive(true,false);
					
					break;
				case 2:
					GameR.weaponManager.GetWeapon((int)GUNS.Groza).setActive(true,false);
					
					break;
				case 3:
					// The table values of awp and m4a1 (3 and 4) are crossed relative to their
					// GUNS slots; keep this order when adding guns.
					GameR.weaponManager.GetWeapon((int)GUNS.AWP).setActive(true,false);
					
					break;
				case 4:
					GameR.weaponManager.GetWeapon((int)GUNS.M4A1).setActive(true,false);
					
					break;
				case 5:
					GameR.weaponManager.GetWeapon((int)GUNS.M249).setActive(true,false);
					
					break;
				case 6:
					GameR.weaponManager.GetWeapon((int)GUNS.BLT).setActive(true,false);
					
					break;
				case 7:	
					break;
				}
			}
		}
	}
}
