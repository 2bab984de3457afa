/*
 * Main menu controller. Start writes fixed PlayerPrefs settings, resets the player's blood to 100
 * and registers the static menuScript. Because bStarted is static, it survives scene reloads: the
 * first entry shows the menu and later entries skip it. OnClick switches on the clicked button's
 * name to open store screens, ads, sharing or rating. Escape opens the exit ad.
 */
using System;
using UnityEngine;

// 菜单
public class MenuFps1 : MonoBehaviour
{
	public static MenuFps1 menuScript;

	public GameObject menuFps1;

	public GameObject exit;

	public static bool bStarted;
	public static float Timer;
	public static bool isInterstitial;

	private void Start()
	{
		PlayerPrefs.SetString("GAMETYPE", "AD");
		PlayerPrefs.SetString("PHONE", "VIVO");
		PlayerPrefs.SetInt("IsOnline", 2);
		// -1 keeps the screen from dimming while the game runs.
		Screen.sleepTimeout = -1;
		PlayerRManager.player.blood = 100f;
		menuScript = this;
		if (!bStarted)
		{
			ShowMenu();
		}
		else if (UnityEngine.Random.Range(0, 2) == 0)
		{
			StoreFps1.storeScript.ShowWp();
			menuFps1.SetActive(false);
		}
		else
		{
			StoreFps1.storeScript.ShowLevel(false);
			menuFps1.SetActive(false);
		}
		// The first Find only tests that the button exists, so the second call has an object to
		// hide.
		if (PlayerPrefs.GetString("PHONE") != "OPPO" && GameObject.Find("0CFGame").transform.Find("UI2/UI Root (2D)Menu/Camera/All2/Menu/Menu/bottom/MoreBtn"))
		{
			GameObject.Find("0CFGame").transform.Find("UI2/UI Root (2D)Menu/Camera/All2/Menu/Menu/bottom/MoreBtn").gameObject.SetActive(false);
		}
		bStarted = true;
	}

	private void Update()
	{
		// Once something sets isInterstitial, the flag clears after 60 seconds of accumulated
		// frame time and Timer resets to 0.
		if (isInterstitial)
		{
			Timer += Time.deltaTime;
			if (Timer >= 60)
			{
				Timer = 0;
				isInterstitial = false;
			}
		}
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			this.ShowExitDeleay();
		}
	}

	private void ShowStore()
	{
		StoreFps1.storeScript.ShowLevel(false);
		this.menuFps1.SetActive(false);
	}

	public void OnClick()
	{
		string name = UIButton.current.gameObject.name;
		Debug.Log(name);
		switch (name)
		{
			case "GetFreeCoin":
				AdsManager.ShowRewardAds();
				break;
			case "PlayBtn":
				// The full-screen ad is shown at most once while bShowedFirstAd stays true, and
				// only after a game has started. ShowStore is passed as the callback, so the store
				// opens after the ad. Otherwise the store opens at once.
				if (!GameR.bShowedFirstAd && GameR.gameManager.bStartedGame)
				{
					GameR.bShowedFirstAd = true;
					AdsManager.ShowFullAds(ShowStore, true);
				}
				else
				{
					ShowStore();
				}
				break;
			case "ShopBtn":
				StoreFps1.storeScript.ShowShop();
				menuFps1.SetActive(false);
				break;
			case "SettingBtn":
				StoreFps1.storeScript.ShowSetting();
				menuFps1.SetActive(false);
				break;
			case "MoreBtn":
				AdsManager.ShowFullAds(ShowMore, true);
				break;
			case "ExitBtn":
				this.ShowExitDeleay();
				break;
			case "ShareBtn":
				GameManager.ShareOther();
				break;
			case "RateBtn":
				GameManager.RateGame();
				break;
			case "Game1":
				GameManager.OpenDownload("com.ixdanex.shootsniper");
				break;
			case "PrivateBtn":
				GameManager.OpenPrivateURL();
				break;
		}
		GameSoundResR.gameSoundRes.ButtonClick();
	}

	private void ShowExitDeleay()
	{
		// The exit object is hidden before the ad is requested.
		exit.SetActive(false);
		ShowExitDeleayAd();
	}

	private void ShowExitDeleayAd()
	{
		AdsManager.ShowAdsExitLc();
	}

	private void ShowMore()
	{
		// The catch swallows any failure of the Java call, such as running off Android, and only
		// logs it.
		try
		{
			Debug.Log("====> MenuFps1.ShowMore===找到JumpLeisureSubject");
			new AndroidJavaClass("com.ralvelio.MotoHillBikeRacing.AddMoreGame").CallStatic("JumpLeisureSubject");
		}
		catch
		{
			Debug.Log("====> MenuFps1.ShowMore===没找到JumpLeisureSubject");
		}
	}

	public void ShowMenu()
	{
		GameR.gameState = GameState.MENU;
		this.menuFps1.SetActive(true);
	}
}
