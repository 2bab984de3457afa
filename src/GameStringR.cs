/*
 * Holds the game's on-screen message text as public static fields. Most get Chinese text once in
 * the static constructor, while a few labels are English compile-time constants.
 */
using UnityEngine;

public class GameStringR
{

	/// <summary>
	/// gCooling and eCooling are the grenade and decoy cooldown notices. The static constructor
	/// sets both.
	/// </summary>
	public static string gCooling;
	public static string eCooling;

	public static string needKill ;

	public static string buySuccess;

	public static string noCoins ;

	public static string upgradeLv ;

	public static string upgradeSuccess ;

	public static string upgradeLevelNeedCoins;

	public static  string LvMax;

	/// <summary>
	/// These English const labels are built into each caller as literal values. The static fields
	/// only get their text when the static constructor runs.
	/// </summary>
	public const string unlock = "Unlock";
	public const string LCoins = "Coins";

	public const string LDecoy = "Decoy";
	public const string LBlood = "Blood";
	public const string LGrenade = "Grenade";

	public const string LGloves = "Gloves";
	public const string LArmor = "Armor";

	public const string LAKGold = "Glod AK";
	public const string LHK23Gold = "Glod HK23";
	public const string equip ="Equip";
	public const string equiped ="Equiped";
	/// <summary>
	/// The leading carriage return and line feed push the word onto its own line.
	/// </summary>
	public const string buy ="\r\nBuy";


	public static string QTY;

	public static string TJResult;
	public static  string TJBestResult;

	public static string unlockMapSuccess;

	public static string unlockAllMaps;

	public static string getCoins;

	public static string unlockGunSuccess;

	public static string invalidCode;

	public static string curDefense;

	public static string upgradeToDefense;

	public static string unlockSuccessGunAndEquiped;

	public static string fCoins;
	public static string fLevel;
	public static string fWin;
	public static string maxKills;
	public static string fPass;

	/// <summary>
	/// This const holds its own name as text. The other two gift messages get Chinese text in the
	/// constructor.
	/// </summary>
	public const string getGift1Success="getGift1Success";
	public static string getGift2Success;
	public static string getGift3Success;


	public static string receiveCoins;

	public static string noBullets;

	public static string noBombs;

	public static string cantBuyBullet ;

	public static string maxedLevel;
	public static string coins;
	
	public static string task1;
	public static string task2;
	public static string task3;
	
	
	public static string tjUpgradeTo;

	/// <summary>
	/// The runtime runs this once, before the first access to any static field, so callers never
	/// read an unset message.
	/// </summary>
	static GameStringR()
	{

		gCooling = "手榴弹正在冷却...";
		eCooling = "诱饵正在冷却...";
		
		// This class does no substitution on the literal $ in several messages or the c in
		// upgradeLevelNeedCoins, so display code must replace them.
		needKill = "保护 SJ,需要杀死 $ 僵尸.";

		buySuccess = "购买成功, 花费 $ 金币.";

		noCoins = "没有足够的金币.";

		upgradeLv = "升级到 $";

		upgradeSuccess = "成功升级到 $ 级.";
		
		upgradeLevelNeedCoins="升级 $ 级需要 c 金币";

		LvMax = "顶级";

		QTY = "QTY:";

		TJResult = "1";
		TJBestResult = "1:";

		unlockMapSuccess = "成功解锁 $ 地图";

		unlockAllMaps = "解锁所有地图";

		getCoins = "获取 $ 金币";

		unlockGunSuccess = "成功解锁 $ 武器";

		invalidCode = "无效的交换代码";

		curDefense = "防御等级:$";

		upgradeToDefense = "请将防御升级到 $ 级.";

		unlockSuccessGunAndEquiped = "成功解锁 $,,和 装备";
	
		fCoins = "金币";
		fLevel = "关卡";
		fWin = "胜利";
		maxKills = "杀死 Max:";
		fPass = "等级";

		getGift2Success = "成功获得超级礼物";
		getGift3Success = "成功获得豪华礼品";

		receiveCoins = "成功获取 $ 金币";

		noBullets = "没有子弹，点击红色图标购买";

		noBombs = "没有手榴弹，点击红色图标购买";

		cantBuyBullet = "尚未解锁的武器不能购买子弹";

		maxedLevel = "已经顶级";

		coins = "金币";
		
		// task1 to task3 each end with a $ token after the colon.
		task1 = "击杀僵尸:$";
		task2 = "击杀中型Boss:$";
		task3 = "击杀终极Boss:$";
		
		
		tjUpgradeTo = "请升级防御等级";

	}
}
