/*
 * Acts as the game's ad front end and keeps static flags that other code can read. The
 * interstitial calls mark an ad as showing and then run the callback right away. Both availability
 * checks return false. The remove-ads choice is saved in PlayerPrefs and read back in Start. A
 * coroutine runs the pending static action if a show is still flagged after two seconds.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;

public class Ads : AdsFromResume
{
    public static bool bFirst = true;//第一次进
    public static bool HasPlayedGame = false; //游戏中
    public static bool LoadingAdsShowed = false; //出现过广告

    public static Ads ads;
    public static bool bRemoveAds = false;
    public static bool bShowAdmobIng = false;//显示admob广告中
    public static Action action;
    public static bool bAdShowing = false; 

    public static bool bShowLcAd = true;
    public static string adsManagerClass = "lc.lcsdk.AdsManager";
    public static AndroidJavaClass AndroidClass;

    public static int showAdsCount = 0; //连续显示广告的次数，如果进游戏的话需要替0

    private string strRemoveAds = "bRemoveAdsStrSDK";

    void Start()
    {
        // Ads.ads stays null until this Start runs.
        ads = this;

        // Any stored value other than exactly "false" counts as removed. A missing key falls back
        // to "false", so ads stay on.
        bRemoveAds = !"false".Equals(PlayerPrefs.GetString(strRemoveAds, "false"));

    }

    //是否有奖励视频
    public bool hasRewardAds()
    {
        return false;
    }


    //没有的话，走别的逻辑
    public bool hasInterstitialAds()
    {
        return false;

    }


    public void showRewardedVideoAd()
    {

    }
    



    //别的逻辑可能是插屏或者游戏里结束的时候的banner或者连续播放的视频
    public void showInterstitialAd(Action act)
    {
        // The callback runs synchronously, and nothing in this class clears bAdShowing again.
        bAdShowing = true;
        if (act != null)
        {
            act();
        }
    }

    public void showInterstitialAdNoAdLc(Action act)
    {
        bAdShowing = true;
        if (act != null)
        {
            act();
        }
    }


    //调用banner
    private static int show3Ads = -1;
    public void displayBanner()
    {
    }

    public void hideBanner()
    {
    }

    public void setbRemoveAds(bool b)
    {
        if (b)
        {
            // The banner is hidden only when removal is turned on. Turning it off does not show
            // the banner again.
            AdsManager.HideBanner();
        }
        bRemoveAds = b;
        PlayerPrefs.SetString(strRemoveAds, b ? "true" : "false");
        PlayerPrefs.Save();
    }

    protected IEnumerator CheckTimeOutAdmobShow()
    {
        // The loop polls at each end of frame. If bShowAdmobIng is still true once 2 real-time
        // seconds have passed, it clears the flag and runs action once. If the flag is cleared
        // earlier, the loop ends without calling action.
        float t0 = Time.realtimeSinceStartup;
        bShowAdmobIng = true;
        while (bShowAdmobIng)
        {
            if (Time.realtimeSinceStartup - t0 < 2)
            {
                yield return new WaitForEndOfFrame();
            }
            else
            {
                if (bShowAdmobIng) //如果还是在显示视频广告
                {
                    bShowAdmobIng = false;
                    if (action != null)
                    {
                        action();
                    }
                    // Clearing action stops a later timeout from running the same callback a
                    // second time.
                    action = null;

                }
                break;
            }
        }
    }


    public void ShowAdsLc()
    {
        // preTime belongs to the base class and gets the current real-time stamp here.
        preTime = Time.realtimeSinceStartup;
        bAdShowing = true;
    }



    public void ShowAdsExitLc()
    {
        // AndroidJavaClass only works on an Android device.
        AndroidJavaClass jc = new AndroidJavaClass("edu.Ka");
        jc.CallStatic("exit");
    }


}
