/*
 * Static entry points that the rest of the game calls for lifecycle, platform and payment actions.
 * Lifecycle methods write a GameStateLc into GameLc.gameState, log, then run an optional callback.
 * Rate, share, download, leaderboard and achievement-screen requests here only call
 * AdsManager.SetResumeAd(false). Payments store a callback in GameInterface.payAction before
 * calling GameInterface.gameInterface.Pay.
 */
using System;
using UnityEngine;

/// 游戏管理器
/// 游戏服务与数据

public class GameManager
{
	public static bool bUnityRank = true; //启动排行榜
	/// <summary>
	/// When true, unlockAchievement skips the U3dCall call on every platform.
	/// </summary>
	public static bool bTestMode = false; //测试模式
	
	public static void SetTestMode(bool bTest)
	{
		bTestMode=bTest;
	}
	
    public static void SetbUnityRank(bool bur)
    {
        bUnityRank=bur;
    }
    
    public static void SetGameState(GameStateLc gs)
    {
        GameLc.gameState = gs;
    }
    
    public static void SetPackage(string pn)
    {
        GameLc.packageName = pn;
    }
	
    public static bool CheckPackage()
    {
		return true;
    }
    
    public static void RateGame()
    {
        // Sets the AdsManager resume-ad flag to false and does nothing else here.
        AdsManager.SetResumeAd(false);
    }
    
      public static void ShareOther()
    {
        AdsManager.SetResumeAd(false);
    }
	
	public static void OpenDownload(string pName)
	{
		AdsManager.SetResumeAd(false);
	}
	
    public static void ShowLeaderboardsRequested() 
    {
	    AdsManager.SetResumeAd(false);

	}
    
    public static void ShowAchievementsRequested() 
    {
        AdsManager.SetResumeAd(false);
    }    
	
	public static void submitScore(string lbItem,int score)
	{
		   Debug.Log("====>去掉谷歌排行");
		
       Debug.Log("submitScore:" + score);
	   
	}

	public static void unlockAchievement(string amItem)
	{
		// Forwards only when not on iPhone and not in test mode; otherwise the call does nothing.
		if (Application.platform != RuntimePlatform.IPhonePlayer&&!bTestMode)
		{
			U3dCall.unlockAchievement(amItem);
		
		}
	}

    public static void GameStart() 
    {
        SetGameState(GameStateLc.MENU);
        Debug.Log("====>GameStart");
    }
    
    /// <summary>
    /// The state is set before the callback runs, so the callback already sees GAMEPLAY; a null
    /// callback is skipped.
    /// </summary>
    public static void LoadGame(Action action) 
    {
        SetGameState(GameStateLc.GAMEPLAY);
        Debug.Log("====>LoadGame");
        if (action != null)
        {
            action();
        }
    }
    
    public static void GamePause(Action action) //暂停
    {
        SetGameState(GameStateLc.PAUSE);
        Debug.Log("====>GamePause");
        if (action != null)
        {
            action();
        }
    }
    
    public static void BackMenu(Action action)
    {
        SetGameState(GameStateLc.MENU);
        Debug.Log("====>ExitMenu");   
        if (action != null)
        {
            action();
        }

    }



    public static void ExitGame(Action action) 
    {
        SetGameState(GameStateLc.EXIT);
        Debug.Log("====>ExitGame");
        if (action != null)
        {
            action();
        }
    }
    
    public static void MoreGame(Action action) 
    {
        SetGameState(GameStateLc.MORE);
        Debug.Log("====>MoreGame");
        if (action != null)
        {
            action();
        }
    }
	

	public static void OpenPay(String payItem,Action action=null,bool bConsume=true) 
	{
	    // Assigned before Pay, so payAction holds this call's callback while Pay runs; each call
	    // replaces the previous callback, and null clears it.
	    GameInterface.payAction = action;
		Debug.Log("====>购买成功OpenPay:"+payItem);
		GameInterface.gameInterface.Pay(payItem);
		
	}
	
	/// <summary>
	/// Does the same as OpenPay, without the bConsume parameter.
	/// </summary>
	public static void OpenPaySub(String payItem,Action action=null) 
	{
		GameInterface.payAction = action;
		Debug.Log("====>购买成功OpenPay:"+payItem);
		GameInterface.gameInterface.Pay(payItem);
		
	}

    
    public static void OpenPrivateURL()
    {
        Debug.Log("====>GameManager.OpenPrivateURL");
    }

    public static void OpenTermsOfUse()
    {
        Debug.Log("====>GameManager.OpenTermsOfUse");
    }



}
