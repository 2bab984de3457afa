/*
 * Drives game components through the stub engine with xUnit. Each test first calls H.Menu, then
 * builds objects or uses static game state. It advances time with Host.RunFrame or RunFrames and
 * asserts on results or on the text H.Log returns. Tests change shared statics such as the
 * selected gun, Screen size, platform, PlayerPrefs and weapon activity, and set most of them back
 * before ending.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Receives what a weapon model sends up to its holder.</summary>
public class WeaponHolder : MonoBehaviour
{
	public int shootAllowed;
	public int shellsInserted;

	void setShoot (bool b)
	{
		shootAllowed++;
	}

	void InsertshellSound ()
	{
		shellsInserted++;
	}
}

public class ComponentTests
{
	/// <summary>
	/// Adds an Animation with one 0.5-second clip per name, registered under that name. The tests'
	/// time steps are chosen against that length.
	/// </summary>
	static Animation Clips (GameObject go, params string[] names)
	{
		Animation animation = go.AddComponent<Animation> ();
		foreach (string name in names) animation.AddClip (new AnimationClip { name = name, length = 0.5f }, name);
		return animation;
	}

	[Fact]
	public void WeaponAnimations_PlayAndReportWhenFiringMayResume ()
	{
		H.Menu ();
		WeaponHolder holder = new GameObject ("holder").AddComponent<WeaponHolder> ();
		GameObject model = new GameObject ("model");
		model.transform.parent = holder.transform;
		Animation animation = Clips (model, "idle", "draw", "reload", "shoot1", "shootfast", "pullpin", "throw", "deploy");
		WeaponAnimR anim = model.AddComponent<WeaponAnimR> ();
		// The test switches curSelectedGun to 0, 4 and 8 to choose which weapon path the animation
		// calls take. It puts the saved value back at the end.
		int gun = H.Player.curSelectedGun;
		H.Player.curSelectedGun = 0;
		anim.draw ();
		Assert.Equal (0.11f, GameR.weaponManager.GetWeapon (0).shootingInterval, 4);
		Assert.True (animation.IsPlaying ("draw"));
		Host.RunFrame ();
		// Each clip lasts 0.5 s. One frame after draw starts, no setShoot has arrived; after a
		// further 0.6 s, exactly one has.
		Assert.Equal (0, holder.shootAllowed);
		Host.RunFrames (0.6f);
		Assert.Equal (1, holder.shootAllowed);
		anim.shootFast ();
		Host.RunFrames (1);
		Assert.True (animation.IsPlaying ("shootfast"));
		Assert.Equal (2.5f, animation ["shootfast"].speed);
		anim.shoot1 ();
		Assert.True (animation.IsPlaying ("shoot1"));
		H.Player.curSelectedGun = 4;
		// For gun 4, two seconds after reload the holder is expected to have two shell-insert
		// messages and one more setShoot.
		anim.reload ();
		Host.RunFrames (2);
		Assert.Equal (2, holder.shellsInserted);
		Assert.Equal (2, holder.shootAllowed);
		H.Player.curSelectedGun = 8;
		// For gun 8, shoot1 is expected to start a chain: pullpin first, then throw once 0.7 s has
		// passed the 0.5 s clip, then deploy 0.5 s later.
		anim.shoot1 ();
		Assert.True (animation.IsPlaying ("pullpin"));
		Host.RunFrames (0.7f);
		Assert.True (animation.IsPlaying ("throw"));
		Host.RunFrames (0.5f);
		Assert.True (animation.IsPlaying ("deploy"));
		H.Player.curSelectedGun = gun;
	}

	[Fact]
	public void SceneHelpers_ComputeAsWritten ()
	{
		H.Menu ();
		Move move = new GameObject ("move").AddComponent<Move> ();
		// A 90° turn about y maps forward (0, 0, 1) to (1, 0, 0), so the test reads the move on x.
		move.transform.rotation = Quaternion.Euler (0, 90, 0);
		Host.RunFrame (0.5f);
		Assert.Equal (5f, move.transform.position.x, 3);

		GameObject spinner = new GameObject ("spinner");
		Clips (spinner, "idle1");
		AutoRotateObject rotate = spinner.AddComponent<AutoRotateObject> ();
		GameObject other = new GameObject ("other");
		Clips (other, "idle1");
		other.AddComponent<AutoRotateObject> ();
		Host.RunFrame (1);
		Assert.Equal (WrapMode.Loop, spinner.GetComponent<Animation> ().GetClip ("idle1").wrapMode);
		// Taking asin of the rotated forward's x gives the yaw in degrees when there is no pitch.
		// After one second it should lie between 40 and 60, and the second spinner must end on a
		// different rotation.
		Assert.InRange (Math.Asin ((spinner.transform.rotation * Vector3.forward).x) * 180 / Math.PI, 40, 60);
		Assert.NotEqual (other.transform.rotation, spinner.transform.rotation);
		// The first OnMouseDown is expected to stop the spin, checked across a one-second frame.
		// The second is expected to leave dir at -1.
		spinner.SendMessage ("OnMouseDown");
		Quaternion stopped = spinner.transform.rotation;
		Host.RunFrame (1);
		Assert.Equal (stopped, spinner.transform.rotation);
		spinner.SendMessage ("OnMouseDown");
		Assert.Equal (-1, rotate.dir);

		Camera camera = new GameObject ("MainCamera").AddComponent<Camera> ();
		camera.gameObject.tag = "MainCamera";
		camera.transform.position = new Vector3 (3, 4, -10);
		BBFull board = new GameObject ("board").AddComponent<BBFull> ();
		board.transform.position = new Vector3 (3, 4, 0);
		board._RotSpeed = 90;
		Host.RunFrame (1);
		Assert.Equal (camera, board._Camera);
		// After one second the board's forward should point along -z, toward the camera 10 units
		// back. Its up should point along +x, which is world up turned 90°, in line with _RotSpeed
		// 90.
		Assert.Equal (-1f, (board.transform.rotation * Vector3.forward).z, 3);
		Assert.Equal (1f, (board.transform.rotation * Vector3.up).x, 3);
		// On the stub's 800×480 screen, (400, 240) is the centre.
		Assert.Equal (new Vector3 (3, 4, 0), SampleBase.GetWorldPos (new Vector2 (400, 240)));
		SampleBase sample = new GameObject ("sample").AddComponent<SampleBase> ();
		sample.UI.helpText = "old";
		Host.RunFrame ();
		Assert.Equal ("", sample.UI.helpText);

		int w = Screen.width, h = Screen.height;
		Screen.width = 1000;
		Screen.height = 500;
		GameObject map = new GameObject ("minimap");
		// The map is inactive when AdjustMinMap is added and rect assigned, so AddComponent skips
		// awakening it. SetActive(true) then awakens the tree with rect already set, at the
		// 1000×500 screen.
		map.SetActive (false);
		AdjustMinMap adjust = map.AddComponent<AdjustMinMap> ();
		adjust.rect = new GameObject ("rect").AddComponent<Text> ().GetComponent<RectTransform> ();
		map.SetActive (true);
		Assert.Equal (156.25f, adjust.rect.sizeDelta.x, 3);
		Assert.Equal (-26.0417f, adjust.rect.anchoredPosition.y, 3);

		Camera source = new GameObject ("source").AddComponent<Camera> ();
		UIViewport viewport = new GameObject ("viewport").AddComponent<UIViewport> ();
		// The viewport camera's rect and orthographic size are expected to follow the corner
		// transforms. Screen is restored only after the last check that uses it.
		viewport.sourceCamera = source;
		viewport.topLeft = new GameObject ("tl").transform;
		viewport.topLeft.position = new Vector3 (-8, 3, 0);
		viewport.bottomRight = new GameObject ("br").transform;
		viewport.bottomRight.position = new Vector3 (2, -3, 0);
		Host.RunFrame ();
		Assert.True (new Rect (0.1f, 0.2f, 0.5f, 0.6f) == viewport.GetComponent<Camera> ().rect);
		Assert.Equal (0.6f, viewport.GetComponent<Camera> ().orthographicSize, 4);
		Screen.width = w;
		Screen.height = h;

		// The expected 5 is the x–z distance √(3² + 4²). Counting the y gap of 5 as well would
		// give √50, about 7.07.
		Assert.Equal (5f, ToolsR.Distance2Pos (new Vector3 (0, 5, 0), new Vector3 (3, 0, 4)));
	}

	[Fact]
	public void Ads_RemoveAdsKeptCallbacksRunAndResumeAdSkipped ()
	{
		H.Menu ();
		Ads.ads.setbRemoveAds (true);
		// The remove-ads choice should persist as the string "true" and be read back by the next
		// H.Menu after the static flag is cleared.
		Assert.Equal ("true", PlayerPrefs.GetString ("bRemoveAdsStrSDK"));
		Ads.bRemoveAds = false;
		H.Menu ();
		Assert.True (Ads.bRemoveAds);
		AdsManager.SetRemoveAds (false);
		Assert.False (Ads.bRemoveAds);

		int runs = 0;
		// Interstitial and full-screen ads are expected to run their callbacks at once, so runs
		// reaches 2.
		Ads.ads.showInterstitialAd (() => runs++);
		AdsManager.ShowFullAds (() => runs++);
		Assert.Equal (2, runs);
		PlayerPrefs.SetString ("GAMETYPE", "ONLINE");
		// With GAMETYPE ONLINE, both reward calls should log a toast through the Java stub without
		// running the callback. NONE should also skip it, leaving runs at 2, and AD should run it.
		Assert.Contains ("edu.Ka.toast(广告暂未开启)", H.Log (() => AdsManager.ShowRewardAds (() => runs++, 0)));
		Assert.Contains ("edu.Ka.toast", H.Log (() => AdsManager.ShowRewardAds (() => runs++, 0, 3)));
		PlayerPrefs.SetString ("GAMETYPE", "NONE");
		AdsManager.ShowRewardAds (() => runs++, 0);
		Assert.Equal (2, runs);
		PlayerPrefs.SetString ("GAMETYPE", "AD");
		AdsManager.ShowRewardAds (() => runs++, 0);
		Assert.Equal (3, runs);

		// After RateGame, the first resume should show no banner but set bShowAdsFromResume, and
		// the next resume should show it.
		GameManager.RateGame ();
		Assert.DoesNotContain ("显示banner", H.Log (() => H.Send ("Ads", "OnApplicationPause", "false")));
		Assert.True (AdsFromResume.bShowAdsFromResume);
		Assert.Contains ("显示banner", H.Log (() => H.Send ("Ads", "OnApplicationPause", "false")));
	}

	[Fact]
	public void StoreBridge_PayRewardAndOwedByItem ()
	{
		H.Menu ();
		GameImp imp = (GameImp)GameInterface.gameInterface;
		int paid = 0;
		GameInterface.payAction = () => paid++;
		// Pay is expected to call payAction only for an item first marked with Payed. An unmarked
		// name and null call nothing.
		imp.Pay ("sword");
		imp.Pay (null);
		Assert.Equal (0, paid);
		imp.Payed ("groza");
		imp.Pay ("groza");
		Assert.Equal (1, paid);

		int coins = H.Player.coins;
		int rewarded = 0;
		// fr picks the reward kind: 4 should call rewardAction without coins, and 7 should add
		// 2000 coins without calling it.
		GameInterface.fr = 4;
		GameInterface.rewardAction = () => rewarded++;
		imp.Reward ("");
		Assert.Equal (1, rewarded);
		Assert.Equal (coins, H.Player.coins);
		GameInterface.fr = 7;
		imp.Reward ("");
		Assert.Equal (coins + 2000, H.Player.coins);
		Assert.Equal (1, rewarded);

		WeaponR m4a1 = GameR.weaponManager.GetWeapon (3), awp = GameR.weaponManager.GetWeapon (4);
		// Both weapons start inactive, so Owed can be seen to activate only the one it names. The
		// end leaves them inactive again on the static weapon manager.
		m4a1.setActive (false, false);
		awp.setActive (false, false);
		imp.Owed ("awp");
		Assert.True (awp.active);
		Assert.False (m4a1.active);
		imp.Owed ("m4a1");
		Assert.True (m4a1.active);
		m4a1.setActive (false, false);
		awp.setActive (false, false);
	}

	[Fact]
	public void ChannelApi_StatesPayAndAchievements ()
	{
		H.Menu ();
		// GameStart should set MENU, LoadGame should set GAMEPLAY before its callback runs, and
		// ExitGame should set EXIT.
		GameManager.GameStart ();
		Assert.Equal (GameStateLc.MENU, GameLc.gameState);
		bool ran = false;
		GameManager.LoadGame (() => ran = GameLc.gameState == GameStateLc.GAMEPLAY);
		Assert.True (ran);
		GameManager.ExitGame (null);
		Assert.Equal (GameStateLc.EXIT, GameLc.gameState);
		GameManager.SetPackage ("com.example");
		Assert.Equal ("com.example", GameLc.packageName);
		int paid = 0;
		// Of the two pay calls, exactly one is expected to run its callback.
		GameManager.OpenPay ("mp5", () => paid++);
		GameManager.OpenPaySub ("gold", () => paid++);
		Assert.Equal (1, paid);
		Assert.Contains ("unlockAchievement " + GPGSIds.achievement_primary_strike_war_shooter, H.Log (() => GameManager.unlockAchievement (GPGSIds.achievement_primary_strike_war_shooter)));
		// Achievement unlocks should be logged only outside test mode and off the iPhone platform.
		// The platform is set back to Linux afterwards.
		GameManager.SetTestMode (true);
		Assert.DoesNotContain ("unlockAchievement", H.Log (() => GameManager.unlockAchievement ("x")));
		GameManager.SetTestMode (false);
		Application.platform = RuntimePlatform.IPhonePlayer;
		Assert.DoesNotContain ("unlockAchievement", H.Log (() => GameManager.unlockAchievement ("x")));
		Application.platform = RuntimePlatform.LinuxPlayer;
	}

	[Fact]
	public void DebugTools_PathsNamesKeysButtonsScriptsTextsImageAndPhone ()
	{
		H.Menu ();
		GameObject button = Program.Find ("Btns/EquipBtn");
		Assert.Equal ("0CFGame/UI2/UI Root (2D)Menu/Camera/All2/Store/Store/Wp/Btns/EquipBtn", NutNGUIDebug.GetObjPath (button));
		Assert.Contains ("0==UICode (StoreFps1)==OnClick", H.Log (() => NutNGUIDebug.ShowBtnInfo (button)));
		Assert.Contains ("UIButton", H.Log (() => NutNGUIDebug.GetObjScript (button)));

		GameObject panel = new GameObject ("panel");
		new GameObject ("caption").AddComponent<Text> ().transform.parent = panel.transform;
		panel.transform.Find ("caption").GetComponent<Text> ().text = "hello";
		Assert.Contains ("Text:hello", H.Log (() => NutNGUIDebug.GetTextFromChild (panel)));
		Assert.Contains ("Can't Find Text", H.Log (() => NutNGUIDebug.GetTextFromChild (button)));
		Assert.Contains ("|caption", H.Log (NutNGUIDebug.ShowAllName));
		// ShowAllName is expected to add a Text child named new=caption under caption, showing
		// ====>caption.
		Assert.Equal ("====>caption", panel.transform.Find ("caption/new=caption").GetComponent<Text> ().text);
		Assert.Contains ("NutDebug_ShowAllPath====>0CFGame/UI2/UICode", H.Log (NutNGUIDebug.ShowAllPath));

		// Each of 40 passes presses S and runs a frame. The marker should appear once in all that
		// output, so Split gives two pieces.
		string keys = H.Log (() => {
			for (int i = 0; i < 40; i++) {
				Input.PressKey (KeyCode.S);
				NutNGUIDebug.Keydown (null);
				Host.RunFrame ();
			}
		});
		Assert.Equal (2, keys.Split ("NutDebug_ShowCurSencen").Length);

		Directory.CreateDirectory (Application.persistentDataPath);
		string png = Path.Combine (Application.persistentDataPath, "image.png");
		// In PNG the width is the big-endian four bytes at offsets 16–19 and the height is at
		// 20–23. Setting bytes 19 and 23 therefore describes a 64×32 image, which the texture and
		// RectTransform size should match.
		byte[] header = new byte[24];
		new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }.CopyTo (header, 0);
		header [19] = 64;
		header [23] = 32;
		File.WriteAllBytes (png, header);
		NutNGUIDebug debug = new GameObject ("debug").AddComponent<NutNGUIDebug> ();
		GameObject image = debug.Create ("image", panel.transform, Vector3.zero, png);
		Host.RunFrame ();
		Assert.Equal (64, image.GetComponent<RawImage> ().texture.width);
		Assert.Equal (new Vector2 (64, 32), image.GetComponent<RectTransform> ().sizeDelta);

		// Because the stub names each returned Java object after its call, the log shows the whole
		// call chain. A null message is expected to produce u3dToJava_exit().
		string phone = H.Log (() => {
			NutNGUIDebug.NutDBG_SendMessageToJava ("hi", "UICode", "VideoReward");
			NutNGUIDebug.NutDBG_SendMessageToJava (null, "UICode", "VideoReward");
		});
		Assert.Contains ("com.unity3d.player.UnityPlayer.currentActivity.u3dToJava_msg(hi)", phone);
		Assert.Contains ("u3dToJava_exit()", phone);
	}
}
