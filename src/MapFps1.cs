/*
 * Map selection panel. Awake registers the static mapScript for other scripts and hides the panel,
 * and ShowMap brings up the store view with tab 0, sets the MAP state and shows the panel. OnClick
 * switches on the clicked button's name.
 */
using UnityEngine;

public class MapFps1 : MonoBehaviour
{
	public static MapFps1 mapScript;

	public GameObject mapFps1;

	private void Awake()
	{
		mapScript = this;
		mapFps1.SetActive(false);
	}

	public void OnClick()
	{
		string name = UIButton.current.gameObject.name;
		switch (name)
		{
			// Map1 to Map4 map directly to indices 1 to 4, then open the level view and close this
			// panel.
			case "Map1":
				GameR.mapManager.SetCurMapIndex(1);
				StoreFps1.storeScript.ShowLevel(false);
				this.mapFps1.SetActive(false);
				break;
			case "Map2":
				GameR.mapManager.SetCurMapIndex(2);
				StoreFps1.storeScript.ShowLevel(false);
				this.mapFps1.SetActive(false);
				break;
			case "Map3":
				GameR.mapManager.SetCurMapIndex(3);
				StoreFps1.storeScript.ShowLevel(false);
				this.mapFps1.SetActive(false);
				break;
			case "Map4":
				GameR.mapManager.SetCurMapIndex(4);
				StoreFps1.storeScript.ShowLevel(false);
				this.mapFps1.SetActive(false);
				break;
		}
		// The click sound plays for every button, including names that match no case.
		GameSoundResR.gameSoundRes.ButtonClick();
	}

	public void ShowMap()
	{
		StoreFps1.storeScript.ShowStoreOnly();
		StoreFps1.storeScript.ShowSelectedTab(0);
		GameR.gameState = GameState.MAP;
		this.mapFps1.SetActive(true);
	}

	public void HideMap()
	{
		this.mapFps1.SetActive(false);
	}
}
