using UnityEngine;

/// <summary>
/// Lays out what the scenes hold: only the objects that the scripts look up by path or are wired
/// to, with blank clips and sprites. Build index 0 is the menu "UI2", 1..5 the play scenes.
/// </summary>
public static class Scenes
{
	public static readonly string[] Guns = { "ak47", "mp5", "groza", "m16", "awp", "m249", "blt", "deagle" };

	public static void Register ()
	{
		Host.SceneLoader = index => {
			if (index == 0) Menu ();
			else Play ();
		};
	}

	/// <summary>The object at a path under a parent (a root when parent is null), made where missing.</summary>
	static Transform N (Transform parent, string path)
	{
		foreach (string part in path.Split ('/')) {
			Transform child = parent == null ? null : parent.Find (part);
			if (child == null) {
				child = new GameObject (part).transform;
				child.parent = parent;
			}
			parent = child;
		}
		return parent;
	}

	static GameObject G (Transform parent, string path) { return N (parent, path).gameObject; }

	static T C<T> (Transform parent, string path) where T : Component
	{
		GameObject go = G (parent, path);
		return go.GetComponent<T> () ?? go.AddComponent<T> ();
	}

	static UILabel L (Transform parent, string path) { return C<UILabel> (parent, path); }

	static GameObject B (Transform parent, string path, MonoBehaviour target, string method = "OnClick")
	{
		UIButton button = C<UIButton> (parent, path);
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
		return AudioClip.Create (name, (int)(seconds * 44100), 1, 44100, false);
	}

	static T[] Each<T> (int count, System.Func<int, T> make)
	{
		T[] items = new T[count];
		for (int i = 0; i < count; i++) items [i] = make (i + 1);
		return items;
	}

	/// <summary>The message line and the trial-gun offer, in both scenes.</summary>
	static void Common (Transform all)
	{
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
		StoreFps1 store = code.AddComponent<StoreFps1> ();
		MenuFps1 menu = code.AddComponent<MenuFps1> ();
		MapFps1 map = code.AddComponent<MapFps1> ();
		ExitFps1 exit = code.AddComponent<ExitFps1> ();
		LevelInfoFps1 info = code.AddComponent<LevelInfoFps1> ();
		Transform all = N (ui2, "UI Root (2D)Menu/Camera/All2");

		Transform m = N (all, "Menu/Menu");
		menu.menuFps1 = m.gameObject;
		menu.exit = G (all, "Menu/ExitTip");
		foreach (string b in new[] { "PlayBtn", "ShopBtn", "SettingBtn", "ExitBtn", "ShareBtn", "RateBtn", "Game1", "PrivateBtn", "GetFreeCoin", "bottom/MoreBtn" })
			B (m, b, menu);

		Transform s = N (all, "Store/Store");
		store.storeFps1 = s.gameObject;
		G (s, "Game1");
		foreach (string b in new[] { "weaponBtn", "ShopBtn", "LevelBtn", "SettingBtn", "rankBtn", "ExitBtn", "CoinsBtn" })
			B (s, "Top/" + b, store);
		B (s, "Top/MapBtn", map, "ShowMap");
		store.coins = L (s, "Top/Coins");
		store.selectedTab = Each (5, i => N (s, "Top/Selected" + i));
		store.giftObj = G (s, "Top/Gift");
		B (s, "Top/Gift/TryGun", store);
		store.slider = C<UISlider> (s, "Progress");

		Transform w = N (s, "Wp");
		store.wpFps1 = w.gameObject;
		store.wpName = L (w, "Name");
		store.power = L (w, "Power");
		store.frate = L (w, "FRate");
		store.price = L (w, "Price");
		store.clips = L (w, "Clips");
		UIAtlas atlas = C<UIAtlas> (all, "Atlas");
		foreach (string gun in new[] { "AK47", "MP5", "Groza", "M4A1", "AWP", "M249", "BLT", "Deagle" })
			atlas.spriteList.Add (new UISpriteData { name = "1" + gun, width = 256, height = 128 });
		store.weapon = C<UISprite> (w, "Model/Weapon");
		store.weapon.atlas = atlas;
		store.weapon.width = 128;
		store.weapon.height = 64;
		foreach (string gun in Guns) {
			Animation animation = C<Animation> (w, "Model/" + gun);
			animation.AddClip (new AnimationClip { name = "idle1", length = 1 }, "idle1");
			C<AutoRotateObject> (w, "Model/" + gun).gameObject.SetActive (false);
		}
		store.buyBtn = B (w, "Btns/BuyBtn", store);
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
		store.wpList = Each (8, i => {
			Transform entry = B (w, "List/WeaponW" + i, store).transform;
			L (entry, "Name");
			L (entry, "Price/Price");
			C<UISprite> (entry, "Sprite");
			G (entry, "lock");
			return entry;
		});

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
		store.maps = Each (5, i => {
			B (lv, "Maps/mission0" + i, store);
			L (lv, "Maps/mission0" + i + "/lock COIN/Result");
			return N (lv, "Maps/mission0" + i + "/Selected");
		});
		store.selectModes = Each (3, i => N (lv, "Modes/Selected" + i));
		foreach (string b in new[] { "01CompetitiveBtn", "02BreakBombBtn", "03RescueHostageBtn" })
			B (lv, "Modes/" + b, store);
		store.modeDesc = L (lv, "Modes/Desc");
		store.level = N (lv, "Levels");
		for (int i = 1; i <= 9; i++) {
			Transform slot = B (store.level, "Level" + i, store).transform;
			L (slot, "Num1");
			C<UISprite> (slot, "Background");
			for (int j = 1; j <= 3; j++) G (slot, "Stars" + j);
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
		store.levelModes = Each (4, i => L (rank, "Map" + i + "/LevelMode"));
		store.customModes = Each (4, i => L (rank, "Map" + i + "/CustomMode"));
		store.hostageModes = Each (4, i => L (rank, "Map" + i + "/HostageMode"));
		for (int i = 1; i <= 4; i++)
			for (int j = 1; j <= 3; j++) B (rank, "Map" + i + "/Map1Mode" + j, store);
		B (rank, "ACBtn", store);
		s.gameObject.SetActive (false);

		Transform mapPanel = N (all, "Map");
		map.mapFps1 = mapPanel.gameObject;
		for (int i = 1; i <= 4; i++) B (mapPanel, "Map" + i, map);

		Transform ex = N (all, "Exit");
		exit.exitFps1 = ex.gameObject;
		exit.ts = C<TweenScale> (ex, "Frame");
		exit.ts.from = Vector3.one * 0.1f;
		exit.ts.duration = 0.3f;
		exit.exit = B (ex, "Frame/Exit", exit);
		exit.rate = B (ex, "Frame/Rate", exit);
		foreach (string b in new[] { "Close", "Game1", "Game2" }) B (ex, "Frame/" + b, exit);

		Transform li = N (all, "LevelInfo");
		info.levelInfo = li.gameObject;
		info.task = L (li, "Task");
		info.task2 = L (li, "Task2");
		B (li, "PlayBtn", info);
		B (li, "CloseBtn", info);
		info.slider = C<UISlider> (all, "LevelInfoProgress");

		Common (all);
		GameObject games = G (null, "Games");
		games.tag = "Games";
		GameSoundResR sounds = games.AddComponent<GameSoundResR> ();
		sounds.menuSound = Clip ("menu", 30);
		sounds.buttonClick = Clip ("click", 0.2f);
		sounds.buyBullet = Clip ("buy", 0.5f);
		sounds.equip = Clip ("equip", 0.5f);
		games.AddComponent<GameSoundManager> ();
		G (null, "Ads").AddComponent<Ads> ();
	}

	static void Play ()
	{
		Transform root = N (null, "Scene");
		Transform all = N (root, "GUI/UI Root (2D)Play/Camera/All");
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
		over.stars = Each (3, i => G (q, "center/UI_frame00/Star/Star" + i));
		over.btns = G (q, "bottom");
		foreach (string b in new[] { "RestartBtn", "MenuBtn", "WatchVideoNext", "NextLevelBtn", "RateBtn", "ShareBtn", "RankBtn", "Game1", "GetFreeCoin" }) {
			C<BtnClick> (q, "bottom/" + b);
			B (q, "bottom/" + b, over, "ResponseQOverBtn");
		}
		over.nextLevelBtn = G (q, "bottom/NextLevelBtn");
		over.slider = C<UISlider> (all, "Progress");

		ResultDisplay result = C<ResultDisplay> (all, "ResultDisplay");
		result.resultPanel = G (all, "ResultDisplay/Panel");
		result.resultLabel = L (all, "ResultDisplay/Panel/Label");

		GameSoundResPlayR sounds = C<GameSoundResPlayR> (root, "Sound");
		sounds.surroundings2 = Each (3, i => Clip ("surroundings" + i, 5));
		sounds.win = Clip ("win", 2);
		sounds.lose = Clip ("lose", 2);
		C<GameSoundManagerPlay> (root, "Sound");
		Common (all);
	}
}
