/*
 * Shows the level briefing panel. ShowLevelInfo enters LEVELINFO and fills two labels with the
 * current mode's goals for the selected level, OnClick starts or closes the level, and
 * ShowProgressUI enters PROGRESS and shows the slider. loadScene prepares an async load that stays
 * inactive until CompleteSlider allows activation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LevelInfoFps1 : MonoBehaviour 
{
	public static LevelInfoFps1 levelInfoFps1;
	public GameObject levelInfo;
	public UILabel task;
	public UILabel task2;
	/// <summary>
	/// loadScene recomputes this as "map" plus the current map index, so index 3 gives "map3".
	/// </summary>
	public static string LScene = "map";
	public UISlider slider;
	// Use this for initialization
	void Start () 
	{
		levelInfoFps1 = this;
		levelInfo.SetActive(false);
		
	}
	
	// Update is called once per frame
	void Update ()
	{		
	}
	
	public void ShowLevelInfo(bool bShow)
	{
		if(bShow)
		{
			slider.gameObject.SetActive(false);
			GameR.SetGameState(GameState.LEVELINFO);										
			levelInfo.SetActive(true);
			
			// Modes other than BreakBomb and HostageRescue leave both labels unchanged.
			switch (GameR.modeManager.curMode) 
			{
			
			case GameMode.BreakBomb:
				task.text = "拆除炸弹:"
				+ NumericalBreakBombModeManager.getNeedBreakBombCount (BreakBombModeManager.curSelectLevel);
				task2.text = "击杀黑帮:"
				+ NumericalBreakBombModeManager.getGangstersCount (BreakBombModeManager.curSelectLevel);
				break;
			case GameMode.HostageRescue:
				task.text = "营救人质:"
				+ NumericalHostageRescueModeManager.getNeedRescueHostageCount (HostageRescueModeManager.curSelectLevel);
				task2.text = "击杀黑帮:"
				+ NumericalHostageRescueModeManager.getGangstersCount (HostageRescueModeManager.curSelectLevel);
				break;

			}
		}
		else
		{
			levelInfo.SetActive(false);
		}
		
	}
	
	IEnumerator loadScene() {
		        
		LScene = "map" + GameR.mapManager.curMapIndex;
		Debug.Log(LScene);
		GameR.async =Application.LoadLevelAsync(LScene);
		// Keeps the loaded scene inactive until CompleteSlider sets this back to true, so
		// CompleteSlider needs GameR.async to be assigned first.
		GameR.async.allowSceneActivation =false;
		yield return GameR.async;
	}
	
	public void OnClick()
	{
		
		// Ignores clicks while a load is in progress, which is the state ShowProgressUI sets.
		if(GameR.gameState == GameState.PROGRESS)
			return;
		string clickedButtonName = UIButton.current.gameObject.name;
		
		Debug.Log(clickedButtonName);
		
		switch (clickedButtonName)
		{
		case "PlayBtn":
			GameR.SetSensitivityValue(GameR.sensitivityValue);
			GameR.SetSmoothSpeed(GameR.smoothSpeed);
			// Loads the map by build index synchronously, then shows the progress UI.
			Application.LoadLevel(GameR.mapManager.curMapIndex);
			ShowProgressUI();
			break;
		case "CloseBtn":
			ShowLevelInfo(false);
			StoreFps1.storeScript.ShowLevel(true);
			break;
		}
		
		GameSoundResR.gameSoundRes.ButtonClick();
	}
	
	void OnGUI()
	{

	}
	public void CompleteSlider(){
		GameR.async.allowSceneActivation =true;
	}
	public void ShowProgressUI()
	{
		NutNGUIDebug.GetObjPath(slider.gameObject);
		GameR.SetGameState(GameState.PROGRESS);
		slider.gameObject.SetActive(true);
	}
}
