/*
 * Drives a store menu built from NGUI widgets. It has five panels (weapons, shop, settings, map
 * and level select, ranking) that share one root object. Each Show method sets GameR.gameState,
 * switches which panels are active, highlights a tab through ShowSelectedTab and refreshes labels
 * from the GameR managers and PlayerRManager.player. OnClick is the one button handler: it routes
 * on the name of UIButton.current to those Show methods, to coin purchases through Shop.Buy, to
 * reward ads or to Android calls. The fields curWp, curPage and curSelectLevel carry the chosen
 * weapon, level page and highlighted level between clicks, and the ad and pay callbacks act on
 * whatever curWp holds when they arrive.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class StoreFps1 : MonoBehaviour
{
	/// <summary>
	/// Set in Awake to the instance that woke last; the PlayBtn branch calls back through it.
	/// </summary>
	public static StoreFps1 storeScript;

	public GameObject storeFps1;

	public GameObject wpFps1;

	public GameObject shopFps1;

	public GameObject setFps1;

	public GameObject mapFps1;

	public GameObject rankFps1;

	public Transform wpBtn;

	public Transform shopBtn;

	public Transform setBtn;

	public Transform mapBtn;

	public Transform rankBtn;

	/// <summary>
	/// Tab highlights indexed by panel: ShowLevel uses 0, ShowWp 1, ShowShop 2, ShowRank 3 and
	/// ShowSetting 4.
	/// </summary>
	public Transform[] selectedTab;

	public UILabel coins;

	/// <summary>
	/// Element i is shown only when curMapIndex equals i + 1, and its parent must hold a "lock
	/// COIN" child with a "Result" label, which ShowLevel looks up.
	/// </summary>
	public Transform[] maps;

	/// <summary>
	/// Mode highlights as ShowMode picks them: 0 competitive, 1 break bomb, 2 hostage rescue.
	/// </summary>
	public Transform[] selectModes;

	public Transform[] modes;

	public UISprite mapSprite;

	public UILabel wpName;

	public UISprite weapon;

	public UILabel power;

	public UILabel frate;

	public UILabel price;

	public GameObject buyBtn;

	public GameObject watchBtn;

	public GameObject buyClipBtn;

	public UILabel clipPrice;

	public GameObject equipBtn;

	public GameObject equip;

	public UILabel clips;

	/// <summary>
	/// Each entry must have "Name", "Price" (with an inner "Price" label) and "lock" children,
	/// found by name in ShowWp.
	/// </summary>
	public Transform[] wpList;

	/// <summary>
	/// Ratio of the weapon widget's size to the atlas sprite's size, worked out once in Awake.
	/// </summary>
	private float wpScaleX;

	private float wpScaleY;

	public UISlider smoothSpeedSlider;

	public UILabel smoothSpeedLabel;

	public UISlider sensitivity;

	public UILabel sensitivityValue;

	public UILabel defense;

	public UILabel input;

	/// <summary>
	/// ShowRank writes indices 0 to 3 of these three arrays, so each needs at least four labels.
	/// </summary>
	public UILabel[] levelModes;

	public UILabel[] customModes;

	public UILabel[] hostageModes;

	public GameObject wVFreeCoinsBtn;

	public GameObject m4a1Obj;

	public GameObject m249Obj;

	public GameObject allGunsObj;

	public GameObject giftObj;

	/// <summary>
	/// Index of a weapon still locked, drawn in Start, or -1 when every weapon is owned.
	/// </summary>
	private int tryGun;

	/// <summary>
	/// Zero-based weapon index: a "WeaponW3" button sets it to 2, and ShowWp, Reward2, Pay and
	/// WatchTryReward all read it.
	/// </summary>
	private int curWp;

	public Transform level;

	public Transform lr;

	public Transform gangsterAndAiSet;

	public UILabel modeDesc;

	/// <summary>
	/// Level buttons per page, "Level1" to "Level9"; a slot shows level curPage * 9 + slot, so slot
	/// 4 on page 1 is level 13.
	/// </summary>
	private int levelCount = 9;

	/// <summary>
	/// Level drawn in orange by ShowMapsInfo; it is reset to the reached level or read back from
	/// the mode manager on each redraw.
	/// </summary>
	private int curSelectLevel = 1;

	/// <summary>
	/// PreBtn will not go below 0, while NextBtn has no upper limit here.
	/// </summary>
	private int curPage;

	/// <summary>
	/// loadScene sets this to "map" plus the current map index, so map 3 gives "map3".
	/// </summary>
	public static string LScene = "map";

	public UILabel eCount;

	public UISlider eAiSlider;

	public UISlider slider;

	/// <summary>
	/// Scratch list reused by ShowRandowGun and cleared at the start of each call.
	/// </summary>
	private ArrayList alist = new ArrayList();

	private void Awake()
	{
		// The "1AK47" atlas sprite is the reference size for both scale ratios.
		wpScaleX = weapon.localSize.x / weapon.atlas.GetSprite("1AK47").width;
		wpScaleY = weapon.localSize.y / weapon.atlas.GetSprite("1AK47").height;
		storeScript = this;
	}

	private void Start()
	{
		// The ad type comes from the stored "PHONE" value; only the second branch changes it from
		// the default, so any other value keeps the first type.
		string adType = "nativeB";
		if (PlayerPrefs.GetString("PHONE") == "OPPO")
		{
			adType = "nativeB";
		}
		else if (PlayerPrefs.GetString("PHONE") == "XIAOMI" || PlayerPrefs.GetString("PHONE") == "VIVO")
		{
			adType = "banner";
		}
		// Asks the Android-side helper to show an ad of the chosen type with slot 2.
		new AndroidJavaClass("edu.Ka").CallStatic("showKds", adType, 2);
		// Find returns null when the path is absent, and the if checks that first, so scenes
		// without Game1 skip the deactivation.
		if (base.transform.parent.Find("UI Root (2D)Menu/Camera/All2/Store/Store/Game1"))
		{
			base.transform.parent.Find("UI Root (2D)Menu/Camera/All2/Store/Store/Game1").gameObject.SetActive(false);
		}
		// Relabels the equip and buy buttons at start, so the buy button reads as a video unlock
		// and its "Sale" badge is hidden; the result of GetObjPath is not used.
		Transform parent = buyBtn.transform.parent;
		NutNGUIDebug.GetObjPath(buyBtn.gameObject);
		parent.Find("EquipBtn/Background/Label").GetComponent<UILabel>().text = "装备";
		buyBtn.transform.Find("Label").GetComponent<UILabel>().text = "视频解锁";
		buyBtn.transform.Find("Sale").gameObject.SetActive(false);
		// The gift object stays visible only while some weapon is still locked.
		tryGun = ShowRandowGun();
		if (tryGun == -1)
		{
			giftObj.SetActive(false);
		}
	}

	private void Update()
	{
	}

	public void updateStoreFps1()
	{
		// Called by Reward after a free-coin ad so the label shows the new balance.
		coins.text = string.Empty + PlayerRManager.player.coins;
	}

	/// <summary>
	/// In modes other than hostage rescue this loads the scene whose build index is curMapIndex and
	/// shows the progress slider; hostage rescue opens the level info panel instead.
	/// </summary>
	private void StartGameDeleay()
	{
		if (GameR.modeManager.curMode != GameMode.HostageRescue)
		{
			Application.LoadLevel(GameR.mapManager.curMapIndex);
			ShowProgressUI();
		}
		else
		{
			LevelInfoFps1.levelInfoFps1.ShowLevelInfo(true);
		}
	}

	public void OnClick()
	{
		// Once ShowProgressUI has set PROGRESS, every button click is dropped.
		if (GameR.gameState == GameState.PROGRESS)
		{
			return;
		}
		// Buy and equip clear this because they play their own sound.
		bool bClickSound = true;
		string name = UIButton.current.gameObject.name;
		switch (name)
		{
		case "TryGun":
			TryGunManager.tryGunScript.Show(true, (GUNS)tryGun);
			break;
		case "GetFreeCoin":
			// Both free-coin buttons pay out through Reward, which only refreshes the coin label.
			AdsManager.ShowRewardAds(Reward, -1);
			break;
		case "Game1":
			GameManager.OpenDownload("com.ixdanex.shootsniper");
			break;
		case "ACBtn":
		{
			// highest becomes the highest value seen across maps 1 to 5: 30% of CWin (100 wins
			// gives 30), or the bomb or hostage level; it is not passed on anywhere below.
			int highest = 0;
			for (int i = 0; i < 5; i++)
			{
				PlayerRManager.player.getCTJ(i + 1);
				if (highest < (int)(PlayerRManager.player.CWin * 0.3f))
				{
					highest = (int)(PlayerRManager.player.CWin * 0.3f);
				}
				int bombBreakModeLevel = GameR.modeManager.getBombBreakModeLevel(i);
				if (highest < bombBreakModeLevel)
				{
					highest = bombBreakModeLevel;
				}
				int hostageRescueModeLevel = GameR.modeManager.getHostageRescueModeLevel(i);
				if (highest < hostageRescueModeLevel)
				{
					highest = hostageRescueModeLevel;
				}
			}
			GameManager.ShowAchievementsRequested();
			break;
		}
		case "ExitBtn":
			// Native ad ids used by this handler: 11 on exit, 9 on the tab buttons and 10 on the
			// mode buttons.
			StartCoroutine(ShowNavite(11));
			HideAll();
			MenuFps1.menuScript.ShowMenu();
			break;
		case "weaponBtn":
			StartCoroutine(ShowNavite(9));
			ShowWp();
			break;
		case "ShopBtn":
			StartCoroutine(ShowNavite(9));
			ShowShop();
			break;
		case "LevelBtn":
			StartCoroutine(ShowNavite(9));
			ShowLevel(false);
			break;
		case "SettingBtn":
			StartCoroutine(ShowNavite(9));
			ShowSetting();
			break;
		case "rankBtn":
			StartCoroutine(ShowNavite(9));
			ShowRank();
			break;
		case "CoinsBtn":
			ShowShop();
			break;
		case "FreeCoinsBtn":
			AdsManager.ShowRewardAds(Reward, -1, 4);
			break;
		case "WVFreeCoinsBtn":
			// This button and "Watch" reward through Reward2, which counts a watched ad for the
			// weapon in curWp.
			AdsManager.ShowRewardAds(Reward2, -1, 4);
			break;
		case "PlayBtn":
			// A first press from any other panel opens level select; only a press while in LEVEL
			// starts the game.
			if (GameR.gameState != GameState.LEVEL)
			{
				storeScript.ShowLevel(false);
				return;
			}
			StartGameDeleay();
			break;
		case "mission01":
			// Maps 1 and 2 need no unlock check.
			GameR.mapManager.SetCurMapIndex(1);
			ShowLevel(false);
			break;
		case "mission02":
			GameR.mapManager.SetCurMapIndex(2);
			ShowLevel(false);
			break;
		case "mission03":
		{
			// GetMapByIndex is zero-based and SetCurMapIndex one-based, so mission03 checks map 2
			// and selects index 3. A locked map is unlocked and saved with setActive only when
			// Shop.Buy reports at least one bought; otherwise nothing changes.
			MapR map = GameR.mapManager.GetMapByIndex(2);
			if (map.active)
			{
				GameR.mapManager.SetCurMapIndex(3);
				ShowLevel(false);
			}
			else if (Shop.Buy(1, map.price) > 0)
			{
				GameR.mapManager.SetCurMapIndex(3);
				map.setActive(true);
				ShowLevel(false);
			}
			break;
		}
		case "mission04":
		{
			MapR map = GameR.mapManager.GetMapByIndex(3);
			if (map.active)
			{
				GameR.mapManager.SetCurMapIndex(4);
				ShowLevel(false);
			}
			else if (Shop.Buy(1, map.price) > 0)
			{
				GameR.mapManager.SetCurMapIndex(4);
				map.setActive(true);
				ShowLevel(false);
			}
			break;
		}
		case "mission05":
		{
			MapR map = GameR.mapManager.GetMapByIndex(4);
			if (map.active)
			{
				GameR.mapManager.SetCurMapIndex(5);
				ShowLevel(false);
			}
			else if (Shop.Buy(1, map.price) > 0)
			{
				GameR.mapManager.SetCurMapIndex(5);
				map.setActive(true);
				ShowLevel(false);
			}
			break;
		}
		case "PreBtn":
			// The page stays at 0 or above, so PreBtn on the first page does nothing, not even the
			// click sound.
			if (curPage <= 0)
			{
				return;
			}
			curPage--;
			ShowLevel(false);
			break;
		case "NextBtn":
			curPage++;
			ShowLevel(false);
			break;
		case "BuyBtn":
			bClickSound = false;
			GameSoundResR.gameSoundRes.PlayBuyBullet();
			// The path depends on the stored "GAMETYPE": "ONLINE" shows a toast and swallows any
			// exception, "AD" asks for a video, and any other value only plays the sound.
			if (PlayerPrefs.GetString("GAMETYPE") == "ONLINE")
			{
				try
				{
					new AndroidJavaClass("edu.Ka").CallStatic("toast", "广告暂未开启");
				}
				catch
				{
				}
			}
			else if (PlayerPrefs.GetString("GAMETYPE") == "AD")
			{
				// The third argument holds this GameObject's name and WatchTryReward, the method
				// below that takes the ad result.
				new AndroidJavaClass("edu.Ka").CallStatic("showKds", "video", 5, base.name + ",WatchTryReward,adId");
			}
			break;
		case "Watch":
			AdsManager.ShowRewardAds(Reward2, 0);
			break;
		case "BuyClipBtn":
		{
			WeaponR weapon = GameR.weaponManager.GetWeapon(curWp);
			// Clips can be bought only for an owned weapon; a locked one shows a message and skips
			// the click sound.
			if (!weapon.active)
			{
				ShowMessage.msg.showMsg(GameStringR.cantBuyBullet);
				return;
			}
			// Asks for 5 clips at the weapon's clip price and adds whatever count Shop.Buy
			// returns, so a partial or failed purchase adds fewer or none.
			int bought = Shop.Buy(5, weapon.getClipPrice());
			if (bought > 0)
			{
				weapon.setClips(weapon.clips + bought, false);
				ShowWp();
				GameR.gameSoundRes.PlayBuyBullet();
			}
			break;
		}
		case "EquipBtn":
			bClickSound = false;
			GameSoundResR.gameSoundRes.PlayEquip();
			GameR.weaponManager.EquipeGun(curWp);
			ShowWp();
			break;
		case "Upgrade":
		{
			// Text that is not an integer reads as 0 and buys nothing.
			int amount;
			int.TryParse(input.text, out amount);
			if (amount <= 0)
			{
				break;
			}
			// Buys amount units at price 1 each, and defense goes up by the count actually bought.
			int bought = Shop.Buy(amount, 1);
			if (bought > 0)
			{
				PlayerRManager.player.setDefense(PlayerRManager.player.defense + bought);
				ShowSetting();
			}
			break;
		}
		case "02BreakBombBtn":
			StartCoroutine(ShowNavite(10));
			GameR.modeManager.setCurMode(GameMode.BreakBomb);
			ShowLevel(false);
			break;
		case "03RescueHostageBtn":
			StartCoroutine(ShowNavite(10));
			GameR.modeManager.setCurMode(GameMode.HostageRescue);
			ShowLevel(false);
			break;
		case "01CompetitiveBtn":
			StartCoroutine(ShowNavite(10));
			GameR.modeManager.setCurMode(GameMode.CompetitiveMode);
			ShowLevel(false);
			break;
		case "Add":
			// No upper limit on the enemy count here.
			GangsterQModeManager.eCount++;
			eCount.text = string.Empty + GangsterQModeManager.eCount;
			break;
		case "Reduce":
			// Reduce stops at 2, so the count never drops below 2 through this button.
			if (GangsterQModeManager.eCount <= 2)
			{
				return;
			}
			GangsterQModeManager.eCount--;
			eCount.text = string.Empty + GangsterQModeManager.eCount;
			break;
		case "Map1Mode1":
			// The parent's name must be "Map" followed by an integer, since int.Parse throws
			// otherwise; "Map3" gives 3. Values outside 1 to 4 submit nothing but still open the
			// leaderboards. The score sent is the bomb level of the current map.
			switch (int.Parse(UIButton.current.transform.parent.name.Replace("Map", string.Empty)))
			{
			case 1:
				GameManager.submitScore("LEADERBOARD_ID_MODE1_MAP1", GameR.modeManager.getBombBreakModeLevel(GameR.mapManager.curMapIndex - 1));
				break;
			case 2:
				GameManager.submitScore("LEADERBOARD_ID_MODE1_MAP2", GameR.modeManager.getBombBreakModeLevel(GameR.mapManager.curMapIndex - 1));
				break;
			case 3:
				GameManager.submitScore("LEADERBOARD_ID_MODE1_MAP3", GameR.modeManager.getBombBreakModeLevel(GameR.mapManager.curMapIndex - 1));
				break;
			case 4:
				GameManager.submitScore("LEADERBOARD_ID_MODE1_MAP4", GameR.modeManager.getBombBreakModeLevel(GameR.mapManager.curMapIndex - 1));
				break;
			}
			GameManager.ShowLeaderboardsRequested();
			break;
		case "Map1Mode2":
		{
			int mapNumber = int.Parse(UIButton.current.transform.parent.name.Replace("Map", string.Empty));
			// Same routing as Map1Mode1, with getCTJ called on the parsed map number before the
			// score is sent.
			PlayerRManager.player.getCTJ(mapNumber);
			switch (mapNumber)
			{
			case 1:
				GameManager.submitScore("LEADERBOARD_ID_MODE2_MAP1", GameR.modeManager.getBombBreakModeLevel(GameR.mapManager.curMapIndex - 1));
				break;
			case 2:
				GameManager.submitScore("LEADERBOARD_ID_MODE2_MAP2", GameR.modeManager.getBombBreakModeLevel(GameR.mapManager.curMapIndex - 1));
				break;
			case 3:
				GameManager.submitScore("LEADERBOARD_ID_MODE2_MAP3", GameR.modeManager.getBombBreakModeLevel(GameR.mapManager.curMapIndex - 1));
				break;
			case 4:
				GameManager.submitScore("LEADERBOARD_ID_MODE2_MAP4", GameR.modeManager.getBombBreakModeLevel(GameR.mapManager.curMapIndex - 1));
				break;
			}
			GameManager.ShowLeaderboardsRequested();
			break;
		}
		case "Map1Mode3":
			switch (int.Parse(UIButton.current.transform.parent.name.Replace("Map", string.Empty)))
			{
			case 1:
				GameManager.submitScore("LEADERBOARD_ID_MODE3_MAP1", GameR.modeManager.getBombBreakModeLevel(GameR.mapManager.curMapIndex - 1));
				break;
			case 2:
				GameManager.submitScore("LEADERBOARD_ID_MODE3_MAP2", GameR.modeManager.getBombBreakModeLevel(GameR.mapManager.curMapIndex - 1));
				break;
			case 3:
				GameManager.submitScore("LEADERBOARD_ID_MODE3_MAP3", GameR.modeManager.getBombBreakModeLevel(GameR.mapManager.curMapIndex - 1));
				break;
			case 4:
				GameManager.submitScore("LEADERBOARD_ID_MODE3_MAP4", GameR.modeManager.getBombBreakModeLevel(GameR.mapManager.curMapIndex - 1));
				break;
			}
			GameManager.ShowLeaderboardsRequested();
			break;
		case "Task":
			break;
		case "DHModeBtn":
			break;
		default:
			if (name.StartsWith("Level"))
			{
				// "Level4" on page 1 gives 4 + 9 = 13. The level is accepted only if it is at or
				// below the level reached in the current mode; in competitive mode the reached
				// level stays 1.
				int clickedLevel = int.Parse(name.Replace("Level", string.Empty)) + levelCount * curPage;
				Debug.Log("level:" + clickedLevel);
				int reachedLevel = 1;
				switch (GameR.modeManager.curMode)
				{
				case GameMode.BreakBomb:
					reachedLevel = GameR.modeManager.getBombBreakModeLevel(GameR.mapManager.curMapIndex - 1);
					break;
				case GameMode.HostageRescue:
					reachedLevel = GameR.modeManager.getHostageRescueModeLevel(GameR.mapManager.curMapIndex - 1);
					break;
				}
				if (clickedLevel <= reachedLevel)
				{
					switch (GameR.modeManager.curMode)
					{
					case GameMode.BreakBomb:
						BreakBombModeManager.curSelectLevel = clickedLevel;
						break;
					case GameMode.HostageRescue:
						HostageRescueModeManager.curSelectLevel = clickedLevel;
						break;
					}
					// Redraws with true so ShowMapsInfo keeps the clicked level highlighted
					// instead of resetting it.
					ShowLevel(true);
				}
			}
			else if (name.StartsWith("WeaponW"))
			{
				// "WeaponW" buttons are numbered from 1 while curWp starts at 0.
				curWp = int.Parse(name.Replace("WeaponW", string.Empty)) - 1;
				ShowWp();
			}
			break;
		}
		if (bClickSound)
		{
			GameSoundResR.gameSoundRes.ButtonClick();
		}
	}

	/// <summary>
	/// Turns on exactly the highlight at tabIndex; an index outside the array hides them all.
	/// </summary>
	public void ShowSelectedTab(int tabIndex)
	{
		for (int i = 0; i < selectedTab.Length; i++)
		{
			if (i == tabIndex)
			{
				selectedTab[i].gameObject.SetActive(true);
			}
			else
			{
				selectedTab[i].gameObject.SetActive(false);
			}
		}
	}

	public void ShowWp()
	{
		// Shows the weapon panel for curWp and then refreshes every list entry, whichever weapon
		// is selected.
		GameR.gameState = GameState.WEAPON;
		storeFps1.SetActive(true);
		wpFps1.SetActive(true);
		shopFps1.SetActive(false);
		setFps1.SetActive(false);
		mapFps1.SetActive(false);
		rankFps1.SetActive(false);
		MapFps1.mapScript.HideMap();
		ShowSelectedTab(1);
		WeaponR weapon = GameR.weaponManager.GetWeapon(curWp);
		wpName.text = string.Empty + weapon.name;
		this.weapon.spriteName = weapon.spriteName;
		power.text = string.Empty + weapon.attackPower;
		frate.text = string.Empty + weapon.FRATES;
		clips.text = string.Empty + weapon.clips;
		// All eight model children are hidden first, so an index past 7 leaves none showing.
		this.weapon.transform.parent.Find("ak47").gameObject.SetActive(false);
		this.weapon.transform.parent.Find("mp5").gameObject.SetActive(false);
		this.weapon.transform.parent.Find("groza").gameObject.SetActive(false);
		this.weapon.transform.parent.Find("m16").gameObject.SetActive(false);
		this.weapon.transform.parent.Find("awp").gameObject.SetActive(false);
		this.weapon.transform.parent.Find("m249").gameObject.SetActive(false);
		this.weapon.transform.parent.Find("blt").gameObject.SetActive(false);
		this.weapon.transform.parent.Find("deagle").gameObject.SetActive(false);
		switch (curWp)
		{
		case 0:
			this.weapon.transform.parent.Find("ak47").gameObject.SetActive(true);
			break;
		case 1:
			this.weapon.transform.parent.Find("mp5").gameObject.SetActive(true);
			break;
		case 2:
			this.weapon.transform.parent.Find("groza").gameObject.SetActive(true);
			break;
		case 3:
			this.weapon.transform.parent.Find("m16").gameObject.SetActive(true);
			break;
		case 4:
			this.weapon.transform.parent.Find("awp").gameObject.SetActive(true);
			break;
		case 5:
			this.weapon.transform.parent.Find("m249").gameObject.SetActive(true);
			break;
		case 6:
			this.weapon.transform.parent.Find("blt").gameObject.SetActive(true);
			break;
		case 7:
			this.weapon.transform.parent.Find("deagle").gameObject.SetActive(true);
			break;
		}
		// For an owned weapon the buy button and price go away and the clip button shows the price
		// of five clips. The equipped one shows a label instead of the equip button.
		if (weapon.active)
		{
			buyBtn.gameObject.SetActive(false);
			price.gameObject.SetActive(false);
			buyClipBtn.SetActive(true);
			clipPrice.text = string.Empty + 5 * weapon.clipPrice;
			if (GameR.weaponManager.CheckCurGunEquiped(curWp))
			{
				equip.SetActive(true);
				equip.GetComponent<UILabel>().text = "装备";
				equipBtn.SetActive(false);
			}
			else
			{
				equip.SetActive(false);
				equipBtn.SetActive(true);
			}
			watchBtn.SetActive(false);
		}
		else
		{
			buyClipBtn.SetActive(false);
			buyBtn.SetActive(true);
			watchBtn.SetActive(false);
			// The watch label shows the ads still needed (watchAds minus WatchedAds), though the
			// button stays hidden.
			watchBtn.transform.Find("Label").GetComponent<UILabel>().text = string.Format(StringLc.WatchVideo, weapon.watchAds - weapon.WatchedAds);
			// The "Price" text depends on "IsOnline", but the object is hidden straight after in
			// every case.
			if (PlayerPrefs.GetInt("IsOnline") == 1)
			{
				buyBtn.transform.Find("Price").GetComponent<UILabel>().text = "";
			}
			if (PlayerPrefs.GetInt("IsOnline") == 2)
			{
				buyBtn.transform.Find("Price").GetComponent<UILabel>().text = string.Format(StringLc.NowPrice, weapon.payPrice);
			}
			Debug.Log("====>价格暂时隐藏");
			buyBtn.transform.Find("Price").gameObject.SetActive(false);
			equip.SetActive(false);
			equipBtn.SetActive(false);
		}
		// Price badges are shown only for locked weapons, and the "lock" child marks the entry
		// matching curWp.
		for (int i = 0; i < wpList.Length; i++)
		{
			weapon = GameR.weaponManager.GetWeapon(i);
			wpList[i].Find("Name").GetComponent<UILabel>().text = weapon.name;
			Transform priceObj = wpList[i].Find("Price");
			UILabel priceLabel = priceObj.Find("Price").GetComponent<UILabel>();
			if (weapon.active)
			{
				priceObj.gameObject.SetActive(false);
			}
			else
			{
				priceLabel.text = string.Empty + weapon.price;
				priceObj.gameObject.SetActive(true);
			}
			Transform lockObj = wpList[i].Find("lock");
			if (curWp == i)
			{
				lockObj.gameObject.SetActive(true);
			}
			else
			{
				lockObj.gameObject.SetActive(false);
			}
		}
		coins.text = string.Empty + PlayerRManager.player.coins;
	}

	public void ShowRank()
	{
		// Uses the WEAPON state, so PlayBtn pressed from ranking first opens level select.
		GameR.gameState = GameState.WEAPON;
		storeFps1.SetActive(true);
		wpFps1.SetActive(false);
		shopFps1.SetActive(false);
		setFps1.SetActive(false);
		mapFps1.SetActive(false);
		rankFps1.SetActive(true);
		MapFps1.mapScript.HideMap();
		ShowSelectedTab(3);
		// Covers four maps: bomb and hostage levels per map, and CWin read after getCTJ for that
		// map.
		for (int i = 0; i < 4; i++)
		{
			levelModes[i].text = string.Empty + GameR.modeManager.getBombBreakModeLevel(i);
			hostageModes[i].text = string.Empty + GameR.modeManager.getHostageRescueModeLevel(i);
			PlayerRManager.player.getCTJ(i + 1);
			customModes[i].text = string.Empty + PlayerRManager.player.CWin;
		}
	}

	public void ShowShop()
	{
		GameR.gameState = GameState.SHOP2;
		storeFps1.SetActive(true);
		wpFps1.SetActive(false);
		shopFps1.SetActive(true);
		setFps1.SetActive(false);
		mapFps1.SetActive(false);
		rankFps1.SetActive(false);
		MapFps1.mapScript.HideMap();
		ShowSelectedTab(2);
		coins.text = string.Empty + PlayerRManager.player.coins;
	}

	private void ShowSelectedMode(int modeIndex)
	{
		for (int i = 0; i < selectModes.Length; i++)
		{
			if (i == modeIndex)
			{
				selectModes[i].gameObject.SetActive(true);
			}
			else
			{
				selectModes[i].gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Competitive mode shows the AI setup text and highlight 0, while the two level modes share
	/// one description; other modes change nothing.
	/// </summary>
	public void ShowMode()
	{
		switch (GameR.modeManager.curMode)
		{
		case GameMode.BreakBomb:
			ShowSelectedMode(1);
			modeDesc.text = "选择关卡";
			break;
		case GameMode.CompetitiveMode:
			modeDesc.text = "设置人机";
			ShowSelectedMode(0);
			break;
		case GameMode.HostageRescue:
			modeDesc.text = "选择关卡";
			ShowSelectedMode(2);
			break;
		}
	}

	/// <summary>
	/// Opens the root with every sub-panel closed and leaves gameState and the tab highlight
	/// unchanged.
	/// </summary>
	public void ShowStoreOnly()
	{
		storeFps1.SetActive(true);
		wpFps1.SetActive(false);
		shopFps1.SetActive(false);
		setFps1.SetActive(false);
		mapFps1.SetActive(false);
		rankFps1.SetActive(false);
	}

	public void ShowLevel(bool bSelectedLevel)
	{
		// Only outside break bomb are the three reward-gun objects hidden; in break bomb they keep
		// their current state.
		if (GameR.modeManager.curMode == GameMode.BreakBomb)
		{
			GameR.modeManager.getBombBreakModeLevel(GameR.mapManager.curMapIndex - 1);
		}
		else
		{
			m4a1Obj.SetActive(false);
			m249Obj.SetActive(false);
			allGunsObj.SetActive(false);
		}
		ShowMode();
		GameR.gameState = GameState.LEVEL;
		storeFps1.SetActive(true);
		wpFps1.SetActive(false);
		shopFps1.SetActive(false);
		setFps1.SetActive(false);
		mapFps1.SetActive(true);
		rankFps1.SetActive(false);
		MapFps1.mapScript.HideMap();
		ShowSelectedTab(0);
		// Shows only the current map's entry, and adds a coin lock showing its price to each map
		// not yet owned.
		for (int i = 0; i < maps.Length; i++)
		{
			if (GameR.mapManager.curMapIndex == i + 1)
			{
				maps[i].gameObject.SetActive(true);
			}
			else
			{
				maps[i].gameObject.SetActive(false);
			}
			MapR map = GameR.mapManager.GetMapByIndex(i);
			Transform lockCoin = maps[i].parent.Find("lock COIN");
			if (map.active)
			{
				lockCoin.gameObject.SetActive(false);
				continue;
			}
			lockCoin.gameObject.SetActive(true);
			lockCoin.Find("Result").GetComponent<UILabel>().text = string.Empty + map.price;
		}
		// The level modes show the level grid and page arrows, while competitive mode shows the
		// enemy count and AI controls.
		switch (GameR.modeManager.curMode)
		{
		case GameMode.BreakBomb:
		case GameMode.HostageRescue:
			gangsterAndAiSet.gameObject.SetActive(false);
			lr.gameObject.SetActive(true);
			level.gameObject.SetActive(true);
			ShowMapsInfo(bSelectedLevel);
			break;
		case GameMode.CompetitiveMode:
			gangsterAndAiSet.gameObject.SetActive(true);
			level.gameObject.SetActive(false);
			lr.gameObject.SetActive(false);
			ShowAiAndECount();
			break;
		}
		coins.text = string.Empty + PlayerRManager.player.coins;
	}

	/// <summary>
	/// Redraws the nine level slots of the current page. Unlocked levels are green with 0 to 3
	/// stars from getStars, locked ones are grey without stars, and the selected level is drawn
	/// orange on top. With bSelectedLevel false the selection resets to the reached level and is
	/// pushed to the mode manager; with true it is read back from it.
	/// </summary>
	private void ShowMapsInfo(bool bSelectedLevel)
	{
		for (int i = 0; i < levelCount; i++)
		{
			// Page 1, slot index 2 gives 1 * 9 + 2 + 1 = 12.
			int levelNum = curPage * levelCount + i + 1;
			level.Find("Level" + (i + 1)).Find("Num1").GetComponent<UILabel>()
				.text = string.Empty + levelNum;
			UISprite background = level.Find("Level" + (i + 1)).Find("Background").GetComponent<UISprite>();
			Transform stars1 = level.Find("Level" + (i + 1)).Find("Stars1");
			Transform stars2 = level.Find("Level" + (i + 1)).Find("Stars2");
			Transform stars3 = level.Find("Level" + (i + 1)).Find("Stars3");
			int reachedLevel = 1;
			switch (GameR.modeManager.curMode)
			{
			case GameMode.BreakBomb:
				reachedLevel = GameR.modeManager.getBombBreakModeLevel(GameR.mapManager.curMapIndex - 1);
				break;
			case GameMode.HostageRescue:
				reachedLevel = GameR.modeManager.getHostageRescueModeLevel(GameR.mapManager.curMapIndex - 1);
				break;
			}
			Debug.Log("modelevelmodelevelmodelevelmodelevelmodelevel:" + reachedLevel);
			if (reachedLevel >= levelNum)
			{
				background.color = new Color(0.2196f, 1f, 0.2196f, 0.8588f);
				// Star counts other than 0 to 3 leave the stars as they were.
				switch (GameR.modeManager.getStars(GameR.modeManager.curMode, GameR.mapManager.curMapIndex - 1, levelNum))
				{
				case 0:
					stars1.gameObject.SetActive(false);
					stars2.gameObject.SetActive(false);
					stars3.gameObject.SetActive(false);
					break;
				case 1:
					stars1.gameObject.SetActive(true);
					stars2.gameObject.SetActive(false);
					stars3.gameObject.SetActive(false);
					break;
				case 2:
					stars1.gameObject.SetActive(true);
					stars2.gameObject.SetActive(true);
					stars3.gameObject.SetActive(false);
					break;
				case 3:
					stars1.gameObject.SetActive(true);
					stars2.gameObject.SetActive(true);
					stars3.gameObject.SetActive(true);
					break;
				}
			}
			else
			{
				background.color = new Color(0.2196f, 0.2196f, 0.2196f, 0.8588f);
				stars1.gameObject.SetActive(false);
				stars2.gameObject.SetActive(false);
				stars3.gameObject.SetActive(false);
				Debug.Log("LevelLock");
			}
			if (!bSelectedLevel)
			{
				curSelectLevel = reachedLevel;
				switch (GameR.modeManager.curMode)
				{
				case GameMode.BreakBomb:
					BreakBombModeManager.curSelectLevel = curSelectLevel;
					break;
				case GameMode.HostageRescue:
					HostageRescueModeManager.curSelectLevel = curSelectLevel;
					break;
				}
			}
			else
			{
				switch (GameR.modeManager.curMode)
				{
				case GameMode.BreakBomb:
					curSelectLevel = BreakBombModeManager.curSelectLevel;
					break;
				case GameMode.HostageRescue:
					curSelectLevel = HostageRescueModeManager.curSelectLevel;
					break;
				}
			}
			Debug.Log("curSelectLevelcurSelectLevelcurSelectLevelcurSelectLevel:" + curSelectLevel);
			if (curSelectLevel == levelNum)
			{
				background.color = new Color(1f, 0.7490196f, 0f, 0.8588f);
			}
		}
	}

	/// <summary>
	/// Also pushes stored sensitivity and smooth speed onto the sliders; setFps1 is turned on last,
	/// after the other panels are switched off.
	/// </summary>
	public void ShowSetting()
	{
		GameR.gameState = GameState.SETTING;
		coins.text = string.Empty + PlayerRManager.player.coins;
		storeFps1.SetActive(true);
		wpFps1.SetActive(false);
		shopFps1.SetActive(false);
		mapFps1.SetActive(false);
		rankFps1.SetActive(false);
		MapFps1.mapScript.HideMap();
		// Maps the stored value v to slider value v * 0.5 - 0.1, so 1.0 gives 0.4;
		// SensitivityChange applies the inverse.
		sensitivity.value = GameR.sensitivityValue * 0.5f - 0.1f;
		sensitivityValue.text = "灵敏度:" + GameR.sensitivityValue;
		defense.text = "防御:" + PlayerRManager.player.defense;
		smoothSpeedSlider.value = GameR.smoothSpeed * 0.5f - 0.1f;
		smoothSpeedLabel.text = "平滑速度:" + GameR.smoothSpeed;
		setFps1.SetActive(true);
		ShowSelectedTab(4);
	}

	public void SensitivityChange()
	{
		// Slider 0 gives (0 + 0.1) * 2 = 0.2 and slider 1 gives 2.2, so dragging keeps the value
		// between these.
		GameR.sensitivityValue = (sensitivity.value + 0.1f) * 2f;
		sensitivityValue.text = "灵敏度:" + GameR.sensitivityValue.ToString("0.00");
	}

	public void SmoothSpeedChange()
	{
		// Same mapping as sensitivity: slider 0.4 gives 1.0.
		GameR.smoothSpeed = (smoothSpeedSlider.value + 0.1f) * 2f;
		smoothSpeedLabel.text = "平滑速度:" + GameR.smoothSpeed.ToString("0.00");
	}

	/// <summary>
	/// Closes every panel and the map view but leaves gameState alone.
	/// </summary>
	private void HideAll()
	{
		storeFps1.SetActive(false);
		wpFps1.SetActive(false);
		shopFps1.SetActive(false);
		setFps1.SetActive(false);
		mapFps1.SetActive(false);
		rankFps1.SetActive(false);
		MapFps1.mapScript.HideMap();
	}

	/// <summary>
	/// Loads "map" plus the map index in the background but holds activation until CompleteSlider
	/// releases it.
	/// </summary>
	private IEnumerator loadScene()
	{
		LScene = "map" + GameR.mapManager.curMapIndex;
		Debug.Log(LScene);
		GameR.async = Application.LoadLevelAsync(LScene);
		GameR.async.allowSceneActivation = false;
		yield return GameR.async;
	}

	/// <summary>
	/// The AI value is kept from 0 to 100 and the slider runs 0 to 1, so 75 shows as 0.75.
	/// </summary>
	public void ShowAiAndECount()
	{
		eCount.text = string.Empty + GangsterQModeManager.eCount;
		eAiSlider.value = GangsterQModeManager.ai / 100f;
	}

	public void AiSliderChange()
	{
		// The cast truncates, so 0.759 stores 75.
		GangsterQModeManager.ai = (int)(eAiSlider.value * 100f);
	}

	private void OnGUI()
	{
	}

	/// <summary>
	/// Needs GameR.async to be set first, as loadScene does.
	/// </summary>
	public void CompleteSlider()
	{
		GameR.async.allowSceneActivation = true;
	}

	/// <summary>
	/// Saves the current settings through GameR's setters, then enters PROGRESS, which makes
	/// OnClick ignore clicks, and shows the slider.
	/// </summary>
	public void ShowProgressUI()
	{
		NutNGUIDebug.GetObjPath(slider.gameObject);
		GameR.SetSensitivityValue(GameR.sensitivityValue);
		GameR.SetSmoothSpeed(GameR.smoothSpeed);
		GameR.SetGameState(GameState.PROGRESS);
		slider.gameObject.SetActive(true);
	}

	private void Reward()
	{
		updateStoreFps1();
	}

	public void Reward2()
	{
		// Counts one watched ad for curWp. Reaching watchAds unlocks the weapon, and in the scene
		// with build index 0 it also equips and selects it. Below the target the panel just
		// redraws with the new count.
		WeaponR weapon = GameR.weaponManager.GetWeapon(curWp);
		weapon.WatchedAds++;
		if (weapon.WatchedAds >= weapon.watchAds)
		{
			weapon.setActive(true, false);
			if (SceneManager.GetActiveScene().buildIndex == 0)
			{
				GameR.weaponManager.EquipeGun(curWp);
				PlayerRManager.player.setCurSelectedGun(curWp);
			}
			ShowWp();
			ShowMessage.msg.showMsg("解锁 " + (GUNS)curWp + " 成功.");
		}
		else
		{
			ShowWp();
		}
	}

	public void Pay()
	{
		// Unlocks curWp with no coin check, after a payment succeeds; in build index 0 it also
		// equips and selects the weapon.
		GameR.weaponManager.GetWeapon(curWp).setActive(true, false);
		if (SceneManager.GetActiveScene().buildIndex == 0)
		{
			GameR.weaponManager.EquipeGun(curWp);
			PlayerRManager.player.setCurSelectedGun(curWp);
		}
		ShowWp();
		ShowMessage.msg.showMsg("解锁 " + (GUNS)curWp + " 成功.");
	}

	/// <summary>
	/// Checks weapon indices 0 to 7 and returns one locked index at random, or -1 when all are
	/// owned; the int Random.Range excludes its upper bound.
	/// </summary>
	public int ShowRandowGun()
	{
		alist.Clear();
		for (int i = 0; i < 8; i++)
		{
			if (!GameR.weaponManager.GetWeapon(i).active)
			{
				alist.Add(i);
			}
		}
		int result = -1;
		if (alist.Count > 0)
		{
			result = (int)alist[Random.Range(0, alist.Count)];
		}
		return result;
	}

	public IEnumerator ShowNavite(int adid)
	{
		float delay = 0f;
		// Waits 0.5 seconds when the Android helper's getBlack returns 2 or 3 and no time
		// otherwise, then asks for a native ad with adid.
		if (new AndroidJavaClass("com.selrobex.KdTool").CallStatic<int>("getBlack") == 2 || new AndroidJavaClass("com.selrobex.KdTool").CallStatic<int>("getBlack") == 3)
		{
			delay = 0.5f;
		}
		yield return new WaitForSeconds(delay);
		Debug.Log("====>显示原生");
		new AndroidJavaClass("com.selrobex.KdTool").CallStatic("showKds", "native", adid);
	}

	public void VideoReward(string rewardId)
	{
		// rewardId is ignored and an empty string is passed on.
		GameInterface.gameInterface.Reward(string.Empty);
	}

	public void WatchTryReward(string adId)
	{
		// An ad id containing "adfail" only shows a toast. Any other id opens payment for the
		// lower-cased GUNS name of curWp, with Pay as the success callback.
		if (adId.Contains("adfail"))
		{
			new AndroidJavaClass("edu.Ka").CallStatic("toast", "广告暂未开启");
		}
		else
		{
			GameManager.OpenPay((string.Empty + (GUNS)curWp).ToLower(), Pay, true);
		}
	}
}
