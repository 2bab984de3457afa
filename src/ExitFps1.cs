/*
 * Drives an exit/rate popup. ShowExit records the current GameR state, switches to EXIT, replays
 * the scale tween and shows or hides the exit and rate buttons. OnClick dispatches on the clicked
 * button's object name, and Close restores the recorded state.
 */
using UnityEngine;

public class ExitFps1 : MonoBehaviour 
{
	public static ExitFps1 exitScript;
	public GameObject exitFps1;
	/// <summary>
	/// Set only by ShowExit and read back by Close, so a Close before any ShowExit restores the
	/// enum's default value.
	/// </summary>
	GameState preState;
	public GameObject exit;
	public GameObject rate;
	public TweenScale ts;
	// Use this for initialization
	void Start () 
	{
		exitScript = this;
		exitFps1.SetActive(false);
	}
	
	// Update is called once per frame
	void Update ()
	{		
	}
	
	public void OnClick()
	{
		
		string clickedButtonName = UIButton.current.gameObject.name;
		
		Debug.Log(clickedButtonName);
		
		switch (clickedButtonName)
		{
		case "Exit":
			AndroidJavaClass ajc = new AndroidJavaClass("edu.Ka");
			ajc.CallStatic("exit");
			break;
		case "Rate" :
			GameManager.RateGame();
			break;
		case "Close":
			exitFps1.SetActive(false);
			GameR.SetGameState(preState);
			break;
		case "Game1":
			GameManager.OpenDownload("com.ixdanex.shootsniper");
			break;
		case "Game2":
			GameManager.OpenDownload("com.ixdanex.shootsniper");
			break;
		}
		
		GameSoundResR.gameSoundRes.ButtonClick();
		
	}
	
	public void ShowExit(bool bExit)
	{
		// Returning while already in EXIT keeps preState from being overwritten with EXIT itself.
		if(GameR.gameState == GameState.EXIT)
			return;
		ts.ResetToBeginning();
		ts.PlayForward();
		preState = GameR.gameState;
		GameR.gameState = GameState.EXIT;
		exitFps1.SetActive(true);
		if(bExit)
		{
			rate.SetActive(true);
			exit.SetActive(true);
		}
		else
		{
			rate.SetActive(false);
			exit.SetActive(false);
		}
	}
}
