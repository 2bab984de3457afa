using System;

/// <summary>
/// Buys with the player's coins.
/// </summary>
public class Shop
{
	/// <summary>
	/// Buys as many of count as the coins pay for and returns how many; none bought says so.
	/// </summary>
	public static int Buy (int count, int unitPrice)
	{
		PlayerR player = PlayerRManager.player;
		int bought = Math.Min (count, player.coins / unitPrice);
		if (bought <= 0) {
			ShowMessage.msg.showMsg (GameStringR.noCoins);
			return 0;
		}
		player.setCoins (player.coins - bought * unitPrice);
		return bought;
	}
}
