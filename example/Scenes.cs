/*
 * Builds each scene's objects by hand when the host loads it: Register hands Load to Host, and
 * Load builds the menu for index 0 and the play scene for any other index. Every object comes from
 * N, which walks a slash-separated path and creates only the parts that are missing. Because of
 * that, G, C, L, B and S can name a path that is already in use and get the existing object, or
 * its existing component, rather than a copy. B and S also wire a button or slider to a method on
 * a script, and the fields of the menu and play scripts are filled with the objects built here.
 */
using UnityEngine;

/// <summary>
/// Lays out what the scenes hold: only the objects that the scripts look up by path or are wired
/// to, with blank clips and sprites. Build index 0 is the menu "UI2", 1..5 the play scenes.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Menu makes one model per entry under Wp/Model, each with an idle animation and an
	/// AutoRotateObject.
	/// </summary>
	public static readonly string[] Guns = {
		"ak47", "mp5", "groza", "m16", "awp", "m249", "blt", "deagle"
	};

	public static void Register ()
	{
		// Program.Start calls this before Host.LoadScene (0), so the very first menu load already
		// goes through Load.
		Host.SceneLoader = Load;
	}

	static void Load (int index)
	{
		// Index 0 builds the menu; every other index gets the same play layout.
		if (index == 0) {
			Menu ();
		} else {
			Play ();
		}
	}

	/// <summary>
	/// The object at a path under a parent (a root when parent is null), made where missing.
	/// </summary>
	static Transform N (Transform parent, string path)
	{
		// Each part is a single object name, looked up only among the direct children of the
		// current parent. For example, "Top/Coins" under Store finds or makes Top, then finds or
		// makes Coins under Top.
		foreach (string part in path.Split ('/')) {
			// With no parent there is nothing to search, so the first part of a root path is
			// always made new: calling N (null, "Games") twice gives two roots with that name.
			Transform child = parent == null ? null : parent.Find (part);
			if (child == null) {
				child = new GameObject (part).transform;
				child.parent = parent;
			}
			parent = child;
		}
		return parent;
	}

	static GameObject G (Transform parent, string path)
	{
		return N (parent, path).gameObject;
	}

	static T C<T> (Transform parent, string path) where T : Component
	{
		GameObject go = G (parent, path);
		// Get-or-add keeps one component of each type on an object, so a later L or B on a path
		// that is already in use returns the same UILabel or UIButton. Play relies on this to put
		// GameSoundResPlayR and GameSoundManagerPlay on the one Sound object.
		T component = go.GetComponent<T> ();
		if (component == null) {
			component = go.AddComponent<T> ();
		}
		return component;
	}

	static UILabel L (Transform parent, string path)
	{
		return C<UILabel> (parent, path);
	}

	static GameObject B (Transform parent, string path, MonoBehaviour target, string method = "OnClick")
	{
		UIButton button = C<UIButton> (parent, path);
		// Each call appends a delegate, so a second B on the same path would wire a second call.
		// The method is named on target and defaults to OnClick.
		button.onClick.Add (new EventDelegate (target, method));
		return button.gameObject;
	}

	static UISlider S (Transform parent, string path, MonoBehaviour target, string method)
	{
		UISlider slider = C<UISlider> (parent, path);
		slider.onChange.Add (new EventDelegate (target, method));
		return slider;
	}

	static AudioClip Clip (string name, float seconds)
	{
		// Mono, 44100 Hz and not streamed, with seconds × 44100 samples truncated to an int. For
		// example, 0.2 s gives 8820 samples and 30 s gives 1323000.
		return AudioClip.Create (name, (int)(seconds * 44100), 1, 44100, false);
	}

	/// <summary>
	/// The objects at prefix + 1 .. count + suffix under a parent.
	/// </summary>
	static Transform[] Each (Transform parent, string prefix, int count, string suffix)
	{
		Transform[] items = new Transform[count];
		for (int i = 0; i < count; i++) {
			// Numbering starts at 1 and sits between prefix and suffix: Each (lv, "Maps/mission0",
			// 5, "/Selected") yields Maps/mission01/Selected through Maps/mission05/Selected.
			items [i] = N (parent, prefix + (i + 1) + suffix);
		}
		return items;
	}

	/// <summary>
	/// The labels at prefix + 1 .. count + suffix under a parent.
	/// </summary>
	static UILabel[] Labels (Transform parent, string prefix, int count, string suffix)
	{
		UILabel[] labels = new UILabel[count];
		for (int i = 0; i < count; i++) {
			// Labels (rank, "Map", 4, "/LevelMode") gives Map1/LevelMode through Map4/LevelMode,
			// each made if missing.
			labels [i] = L (parent, prefix + (i + 1) + suffix);
		}
		return labels;
	}

	/// <summary>
	/// A progress bar, hidden until a load starts.
	/// </summary>
	static UISlider Progress (Transform parent, string path)
	{
		UISlider slider = C<UISlider> (parent, path);
		// The bar is only deactivated, not removed: Program.Find still returns it when no active
		// object matches the path.
		slider.gameObject.SetActive (false);
		return slider;
	}

	/// <summary>
	/// The message line and the trial-gun offer, in both scenes.
	/// </summary>
	static void Common (Transform all)
	{
		// Both Menu and Play call this with their own All transform, so each scene gets its own
		// Message and TryGun objects.
		C<ShowMessage> (all, "Message").label = L (all, "Message/Label");
		TryGunManager tryGun = C<TryGunManager> (all, "TryGun");
		tryGun.tryGunPanel = G (all, "TryGun/Panel");
		tryGun.gunName = L (all, "TryGun/Panel/Name");
		B (all, "TryGun/Panel/TryBtn", tryGun);
		B (all, "TryGun/Panel/CloseBtn", tryGun);
	}

	static void Menu ()
	{
		Transform ui2 = N (null, "0CFGame/UI2");
		GameObject code = G (ui2, "UICode");
		// The five menu scripts share the one UICode object. They are added directly rather than
		// through C, and each is then given the objects built below.
		StoreFps1 store = code.AddComponent<StoreFps1> ();
		MenuFps1 menu = code.AddComponent<MenuFps1> ();
		MapFps1 map = code.AddComponent<MapFps1> ();
		ExitFps1 exit = code.AddComponent<ExitFps1> ();
		LevelInfoFps1 info = code.AddComponent<LevelInfoFps1> ();
		Transform all = N (ui2, "UI Root (2D)Menu/Camera/All2");

		Transform m = N (all, "Menu/Menu");
		menu.menuFps1 = m.gameObject;
		menu.exit = G (all, "Menu/ExitTip");
		string[] menuButtons = {
			"PlayBtn", "ShopBtn", "SettingBtn", "ExitBtn", "ShareBtn", "RateBtn", "Game1", "PrivateBtn",
			"GetFreeCoin", "bottom/MoreBtn"
		};
		// Every entry goes to MenuFps1's OnClick; the "bottom/MoreBtn" entry also creates the
		// bottom group.
		foreach (string b in menuButtons) {
			B (m, b, menu);
		}

		Transform s = N (all, "Store/Store");
		store.storeFps1 = s.gameObject;
		G (s, "Game1");
		string[] tabs = {
			"weaponBtn", "ShopBtn", "LevelBtn", "SettingBtn", "rankBtn", "ExitBtn", "CoinsBtn"
		};
		foreach (string b in tabs) {
			B (s, "Top/" + b, store);
		}
		// MapBtn is the one tab that goes to MapFps1.ShowMap instead of StoreFps1's OnClick.
		B (s, "Top/MapBtn", map, "ShowMap");
		store.coins = L (s, "Top/Coins");
		store.selectedTab = Each (s, "Top/Selected", 5, "");
		store.giftObj = G (s, "Top/Gift");
		B (s, "Top/Gift/TryGun", store);
		store.slider = Progress (s, "Progress");

		Transform w = N (s, "Wp");
		store.wpFps1 = w.gameObject;
		store.wpName = L (w, "Name");
		store.power = L (w, "Power");
		store.frate = L (w, "FRate");
		store.price = L (w, "Price");
		store.clips = L (w, "Clips");
		// The atlas sits under All, outside the Store panel that is hidden further down.
		UIAtlas atlas = C<UIAtlas> (all, "Atlas");
		string[] sprites = { "AK47", "MP5", "Groza", "M4A1", "AWP", "M249", "BLT", "Deagle" };
		foreach (string gun in sprites) {
			// One 256 by 128 entry per name, such as "1AK47", in the same order as Guns.
			atlas.spriteList.Add (new UISpriteData { name = "1" + gun, width = 256, height = 128 });
		}
		store.weapon = C<UISprite> (w, "Model/Weapon");
		store.weapon.atlas = atlas;
		store.weapon.width = 128;
		store.weapon.height = 64;
		// Each model gets a one-second idle1 clip and an AutoRotateObject, and starts hidden.
		foreach (string gun in Guns) {
			Animation animation = C<Animation> (w, "Model/" + gun);
			animation.AddClip (new AnimationClip { name = "idle1", length = 1 }, "idle1");
			C<AutoRotateObject> (w, "Model/" + gun).gameObject.SetActive (false);
		}
		store.buyBtn = B (w, "Btns/BuyBtn", store);
		// These children go into no field; they exist so that lookups by path find them.
		L (w, "Btns/BuyBtn/Label");
		G (w, "Btns/BuyBtn/Sale");
		L (w, "Btns/BuyBtn/Price");
		store.watchBtn = B (w, "Btns/Watch", store);
		L (w, "Btns/Watch/Label");
		store.buyClipBtn = B (w, "Btns/BuyClipBtn", store);
		store.clipPrice = L (w, "Btns/BuyClipBtn/Price");
		store.equipBtn = B (w, "Btns/EquipBtn", store);
		L (w, "Btns/EquipBtn/Background/Label");
		store.equip = L (w, "Btns/Equip").gameObject;
		B (w, "Btns/WVFreeCoinsBtn", store);
		// B makes the eight list buttons and their children first; Each then walks the same paths
		// and returns those transforms without creating new ones.
		for (int i = 1; i <= 8; i++) {
			Transform entry = B (w, "List/WeaponW" + i, store).transform;
			L (entry, "Name");
			L (entry, "Price/Price");
			C<UISprite> (entry, "Sprite");
			G (entry, "lock");
		}
		store.wpList = Each (w, "List/WeaponW", 8, "");

		Transform shop = N (s, "Shop");
		store.shopFps1 = shop.gameObject;
		B (shop, "FreeCoinsBtn", store);
		B (shop, "GetFreeCoin", store);
		B (shop, "Game1", store);

		Transform set = N (s, "Setting");
		store.setFps1 = set.gameObject;
		store.sensitivity = S (set, "Sensitivity", store, "SensitivityChange");
		store.sensitivityValue = L (set, "Sensitivity/Label");
		store.smoothSpeedSlider = S (set, "SmoothSpeed", store, "SmoothSpeedChange");
		store.smoothSpeedLabel = L (set, "SmoothSpeed/Label");
		store.defense = L (set, "Defense");
		store.input = L (set, "Input/Label");
		B (set, "Upgrade", store);

		Transform lv = N (s, "Level");
		store.mapFps1 = lv.gameObject;
		// Because i runs 1..5, the names are mission01 to mission05. Each one gets a Result label
		// under a child named "lock COIN".
		for (int i = 1; i <= 5; i++) {
			B (lv, "Maps/mission0" + i, store);
			L (lv, "Maps/mission0" + i + "/lock COIN/Result");
		}
		// This adds a Selected child under each of the five mission buttons.
		store.maps = Each (lv, "Maps/mission0", 5, "/Selected");
		store.selectModes = Each (lv, "Modes/Selected", 3, "");
		string[] modes = { "01CompetitiveBtn", "02BreakBombBtn", "03RescueHostageBtn" };
		foreach (string b in modes) {
			B (lv, "Modes/" + b, store);
		}
		store.modeDesc = L (lv, "Modes/Desc");
		store.level = N (lv, "Levels");
		// Nine level slots, each with a Num1 label, a Background sprite and the star objects
		// Stars1 to Stars3.
		for (int i = 1; i <= 9; i++) {
			Transform slot = B (store.level, "Level" + i, store).transform;
			L (slot, "Num1");
			C<UISprite> (slot, "Background");
			for (int j = 1; j <= 3; j++) {
				G (slot, "Stars" + j);
			}
		}
		store.lr = N (lv, "LR");
		B (store.lr, "PreBtn", store);
		B (store.lr, "NextBtn", store);
		store.gangsterAndAiSet = N (lv, "AISet");
		B (store.gangsterAndAiSet, "Add", store);
		B (store.gangsterAndAiSet, "Reduce", store);
		store.eCount = L (store.gangsterAndAiSet, "ECount");
		store.eAiSlider = S (store.gangsterAndAiSet, "AiSlider", store, "AiSliderChange");
		store.m4a1Obj = G (lv, "M4A1");
		store.m249Obj = G (lv, "M249");
		store.allGunsObj = G (lv, "AllGuns");
		B (lv, "PlayBtn", store);

		Transform rank = N (s, "Rank");
		store.rankFps1 = rank.gameObject;
		store.levelModes = Labels (rank, "Map", 4, "/LevelMode");
		store.customModes = Labels (rank, "Map", 4, "/CustomMode");
		store.hostageModes = Labels (rank, "Map", 4, "/HostageMode");
		for (int i = 1; i <= 4; i++) {
			for (int j = 1; j <= 3; j++) {
				// The child name is always Map1Mode plus j, whatever i is, so Map3 holds Map1Mode1
				// to Map1Mode3.
				B (rank, "Map" + i + "/Map1Mode" + j, store);
			}
		}
		B (rank, "ACBtn", store);
		// The whole store is built hidden. Program.Click on anything inside it fails until
		// something activates it, while the panels outside it, such as Menu and Map, stay active.
		s.gameObject.SetActive (false);

		Transform mapPanel = N (all, "Map");
		map.mapFps1 = mapPanel.gameObject;
		for (int i = 1; i <= 4; i++) {
			B (mapPanel, "Map" + i, map);
		}

		Transform ex = N (all, "Exit");
		exit.exitFps1 = ex.gameObject;
		exit.ts = C<TweenScale> (ex, "Frame");
		// The frame scales up from a tenth of its size over 0.3 seconds.
		exit.ts.from = Vector3.one * 0.1f;
		exit.ts.duration = 0.3f;
		exit.exit = B (ex, "Frame/Exit", exit);
		exit.rate = B (ex, "Frame/Rate", exit);
		foreach (string b in new string[] { "Close", "Game1", "Game2" }) {
			B (ex, "Frame/" + b, exit);
		}

		Transform li = N (all, "LevelInfo");
		info.levelInfo = li.gameObject;
		info.task = L (li, "Task");
		info.task2 = L (li, "Task2");
		B (li, "PlayBtn", info);
		B (li, "CloseBtn", info);
		info.slider = Progress (all, "LevelInfoProgress");

		Common (all);
		GameObject games = G (null, "Games");
		games.tag = "Games";
		GameSoundResR sounds = games.AddComponent<GameSoundResR> ();
		// Clip lengths: 30 seconds for the menu music, 0.2 seconds for the click, and 0.5 seconds
		// each for buy and equip.
		sounds.menuSound = Clip ("menu", 30);
		sounds.buttonClick = Clip ("click", 0.2f);
		sounds.buyBullet = Clip ("buy", 0.5f);
		sounds.equip = Clip ("equip", 0.5f);
		games.AddComponent<GameSoundManager> ();
		G (null, "Ads").AddComponent<Ads> ();
	}

	static void Play ()
	{
		// PlayUI, OverUI and Sound sit directly under this root, while the widgets they point at
		// live under GUI/UI Root (2D)Play/Camera/All.
		Transform root = N (null, "Scene");
		Transform all = N (root, "GUI/UI Root (2D)Play/Camera/All");
		// Made but left out of every field; only a lookup by path reaches them.
		L (all, "Play/yd/Label7");
		L (all, "Play/yd/Label8");
		PlayUI playUI = C<PlayUI> (root, "PlayUI");
		playUI.play = G (all, "Play");
		playUI.rader = G (all, "Play/Rader");

		Transform q = N (all, "QOver");
		OverUI over = C<OverUI> (root, "OverUI");
		over.qOver = q.gameObject;
		L (q, "center/GameObject/HeadShot/HeadShot");
		L (q, "center/UI_frame00/Reward/Label");
		L (q, "center/UI_frame00/Star/Label");
		over.result = L (q, "Result");
		over.kills = L (q, "center/Kills");
		over.headShots = L (q, "center/GameObject/HeadShot/Count");
		over.time = L (q, "center/Time");
		over.reward = L (q, "center/UI_frame00/Reward/Coins");
		over.levelObj = G (q, "center/Level");
		over.level = L (q, "center/Level/Label");
		over.starBg = G (q, "center/UI_frame00/Star/Bg");
		// Star1 to Star3 go into array positions 0 to 2.
		over.stars = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			over.stars [i] = G (q, "center/UI_frame00/Star/Star" + (i + 1));
		}
		over.btns = G (q, "bottom");
		string[] overButtons = {
			"RestartBtn", "MenuBtn", "WatchVideoNext", "NextLevelBtn", "RateBtn", "ShareBtn", "RankBtn",
			"Game1", "GetFreeCoin"
		};
		foreach (string b in overButtons) {
			// BtnClick is added before the UIButton, so it is the earlier of the two components on
			// each results button. B then wires the button to OverUI.ResponseQOverBtn.
			C<BtnClick> (q, "bottom/" + b);
			B (q, "bottom/" + b, over, "ResponseQOverBtn");
		}
		// NextLevelBtn was already made in the loop above; G only returns that object.
		over.nextLevelBtn = G (q, "bottom/NextLevelBtn");
		// This bar hangs under the play scene's All and is separate from the menu's bars.
		over.slider = Progress (all, "Progress");

		ResultDisplay result = C<ResultDisplay> (all, "ResultDisplay");
		result.resultPanel = G (all, "ResultDisplay/Panel");
		result.resultLabel = L (all, "ResultDisplay/Panel/Label");

		GameSoundResPlayR sounds = C<GameSoundResPlayR> (root, "Sound");
		sounds.surroundings2 = new AudioClip[3];
		for (int i = 0; i < 3; i++) {
			// Three five-second ambient clips, named surroundings1 to surroundings3.
			sounds.surroundings2 [i] = Clip ("surroundings" + (i + 1), 5);
		}
		sounds.win = Clip ("win", 2);
		sounds.lose = Clip ("lose", 2);
		C<GameSoundManagerPlay> (root, "Sound");
		Common (all);
	}
}
