/*
 * Static entry point for ad requests: interstitial calls only run their callback, and reward
 * requests store a callback and index on GameInterface before handing off. The PlayerPrefs
 * "GAMETYPE" value chooses between showing a toast through the Android class edu.Ka ("ONLINE") and
 * requesting a reward video ("AD"); any other value does nothing.
 */
using UnityEngine;
using System;

/**
	广告的统一管理类
*/
public class AdsManager {
	/// <summary>
	/// Runs the callback at once without showing an ad; a null callback is skipped.
	/// </summary>
	public static void ShowFullAds(Action action, bool bNoAdlc = true) {
		if (action != null) {
			action ();
		}
	}

	public static void ShowFullAdsNoAdLc(Action action) {
		Debug.Log ("====>显示插屏");
		if (action != null) {
			action ();
		}
	}
	
	public static void HideBanner() {
	}
	
	public static void ShowBanner() {
	}

	public static bool HasRewardAds() {
		// Availability is reported as true in the Windows editor or in test mode, so the native ad
		// layer is never queried there.
		if (Application.platform == RuntimePlatform.WindowsEditor || GameManager.bTestMode) {
			return true;
		}
		return Ads.ads.hasRewardAds ();
	}
	
	public static bool HasInterstitialAds() {
		if (Application.platform == RuntimePlatform.WindowsEditor || GameManager.bTestMode) {
			return true;
		}		
		return Ads.ads.hasInterstitialAds ();
	}

	public static bool bFirstFullAds = true;

	public static void SetResumeAd(bool b) {
		AdsFromResume.bShowAdsFromResume = b;
	}

	public static void ShowRewardAds() {
		GameInterface.fr = -1;
		Debug.Log ("====>显示视频");
		GameInterface.gameInterface.Reward ("");
	}

	public static void ShowRewardAds(int i) {
		GameInterface.fr = i;
		Debug.Log ("====>GetFreeCoint");
		Debug.Log ("====>显示视频");
		GameInterface.gameInterface.Reward ("");
	}
		
	public static void ShowRewardAds(Action action, int i = -1) {
		// The callback and index are stored before the mode check, so they are set even when only
		// the toast is shown.
		GameInterface.rewardAction = action;
		GameInterface.fr = i;
		Debug.Log ("====>GetFreeCoint");
		if (PlayerPrefs.GetString ("GAMETYPE") == "ONLINE") {
			try {
				AndroidJavaClass javaClass = new AndroidJavaClass ("edu.Ka");
				javaClass.CallStatic ("toast", "广告暂未开启");
			} catch {
			}
		} else if (PlayerPrefs.GetString ("GAMETYPE") == "AD") {
			GameInterface.gameInterface.Reward ("");
		}
	}
	
	
	public static void ShowRewardAds(Action action, int i = -1, int adId = 0) {
		if (PlayerPrefs.GetString ("GAMETYPE") == "ONLINE") {
			try {
				AndroidJavaClass javaClass = new AndroidJavaClass ("edu.Ka");
				javaClass.CallStatic ("toast", "广告暂未开启");
			} catch {
			}
		}
		else if (PlayerPrefs.GetString ("GAMETYPE") == "AD") 
		{
			// Unlike the overload above, this one stores state only in AD mode.
			GameInterface.rewardAction = action;
			GameInterface.fr = i;
			Debug.Log ("====>AdsManager.ShowRewardAds");
			AndroidJavaClass javaClass = new AndroidJavaClass ("edu.Ka");
			javaClass.CallStatic ("showKds","video",adId,"UICode,VideoReward,adId");
		}
	}
		
	public static void SetRemoveAds(bool b) {
		Ads.ads.setbRemoveAds (b);
	}
	
	public static void ShowAdsLc() {
        SetResumeAd (false);
       Debug.Log ("====>显示banner");
    }	
	
	public static void ShowAdsExitLc() {
        SetResumeAd (false);
		// The native exit ad is requested only on device builds outside test mode.
		if (Application.platform != RuntimePlatform.WindowsEditor && !GameManager.bTestMode) {
            Ads.ads.ShowAdsExitLc ();
		}
	}
}
