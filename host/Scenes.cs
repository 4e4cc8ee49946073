// The build's five scenes, made from code as the editor's scene files would hold them: objects, their
// scripts and components, the scripts' public fields wired, and each object shown or hidden at load.
// Positions are world units; the main camera shows 2.5 units above and below the centre.
using System;
using System.Linq;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// The index of each name is its scene number: Host.Show looks the current name up by
	/// Application.loadedLevel, and Build's builders array must keep this same order, so a scene
	/// added here needs its builder at the same position.
	/// </summary>
	public static readonly string[] Names = { "StartSplash", "Splash", "MenuScreen", "HelpScreen", "Main" };

	public static void Build (int index)
	{
		// Engine.LoadNow calls Build while its loading flag is set, so no Awake runs inside a
		// builder; the active scripts are woken after the builder returns. Fields wired after
		// AddComponent are therefore in place before Awake reads them. An index outside 0 to 4
		// throws IndexOutOfRangeException.
		Action[] builders = { FirstSplash, LoadingSplash, Menu, Help, Round };
		builders [index] ();
	}

	/// <summary>
	/// The position is set as a world point after the parent is attached, so a child's x and y are
	/// world units from the screen centre, not offsets from its parent. SetActive runs last, so an
	/// object made with shown false is hidden with its tag and parent already set.
	/// </summary>
	static GameObject Make (string name, GameObject parent = null, float x = 0, float y = 0, bool shown = true, string tag = null)
	{
		var o = new GameObject (name);
		o.transform.parent = parent?.transform;
		o.transform.position = new Vector3 (x, y, 0);
		if (tag != null) o.tag = tag;
		o.SetActive (shown);
		return o;
	}

	/// <summary>
	/// Always made shown, so its scripts wake at load; the Plumbing marker keeps it out of
	/// Host.Show's list.
	/// </summary>
	static GameObject Plumb (string name, GameObject parent = null, float x = 0, float y = 0, string tag = null)
	{
		var o = Make (name, parent, x, y, true, tag);
		o.AddComponent<Plumbing> ();
		return o;
	}

	static GameObject Label (string name, GameObject parent, float x, float y, bool shown = true)
	{
		var o = Make (name, parent, x, y, shown);
		o.AddComponent<UILabel> ();
		return o;
	}

	/// <summary>
	/// Host's click command finds the object by name while it is shown and calls this onClick
	/// directly.
	/// </summary>
	static GameObject Button (string name, GameObject parent, float x, float y, Action onClick, bool shown = true)
	{
		var o = Make (name, parent, x, y, shown);
		o.AddComponent<HostButton> ().onClick = onClick;
		return o;
	}

	/// <summary>
	/// Returns the object rather than the component, so calls nest: With&lt;Background&gt;
	/// (With&lt;Renderer&gt; (o)) puts both components on o and still yields o.
	/// </summary>
	static GameObject With<T> (GameObject o) where T : Component, new()
	{
		o.AddComponent<T> ();
		return o;
	}

	/// <summary>Blank clips, one for each AudioClip field of the player, named as the field.</summary>
	static void Clips (object player)
	{
		// Each public field typed AudioClip gets its own blank clip named after the field;
		// Host.Show prints these names for the music sources that are playing.
		foreach (var field in player.GetType ().GetFields ().Where (f => f.FieldType == typeof (AudioClip)))
			field.SetValue (player, new AudioClip { name = field.Name });
	}

	static Camera MainCamera ()
	{
		var o = Plumb ("MainCamera", null, 0, 0, "MainCamera");
		// Plumb places the object at z 0; the position is set again to put the camera at z -10,
		// with x and y still 0.
		o.transform.position = new Vector3 (0, 0, -10);
		var camera = o.AddComponent<Camera> ();
		camera.orthographicSize = 2.5f;
		return camera;
	}

	/// <summary>Scene 0: the first splash, and what is made once per start and kept.</summary>
	static void FirstSplash ()
	{
		// Host's constructor loads this scene once; an object made here outlives later loads only
		// if a script marks it with DontDestroyOnLoad, as FacebookManager's Awake does.
		MainCamera ();
		Make ("SplashLogo");
		Plumb ("Prefences").AddComponent<Prefences> ();
		var music = Plumb ("MusicPlayer").AddComponent<MusicPlayer> ();
		Clips (music);
		var sfx = Plumb ("SfxPlayer").AddComponent<SfxPlayer> ();
		// Set after AddComponent, yet still before the player's Awake, which waits until the load
		// has finished.
		sfx.AudioSourceCacheSize = 4;
		Clips (sfx);
		Plumb ("GameCredits").AddComponent<GameCredits> ();
		Plumb ("FacebookManager").AddComponent<FacebookManager> ();
		Plumb ("StartSplash").AddComponent<StartSplash> ();
	}

	static void LoadingSplash ()
	{
		MainCamera ();
		// The label is a root object at y -1.5, handed straight to SplashScreen's LoadingText
		// field.
		Plumb ("SplashScreen").AddComponent<SplashScreen> ().LoadingText = Label ("Loading", null, 0, -1.5f).GetComponent<UILabel> ();
	}

	static void Menu ()
	{
		MainCamera ();
		// Both menu scripts sit on one object: MenuScreenTranslations gets the pieces it moves and
		// UIManegerMenu the ones it toggles, and several buttons are stored in both.
		var menu = Plumb ("Menu");
		var moves = menu.AddComponent<MenuScreenTranslations> ();
		var ui = menu.AddComponent<UIManegerMenu> ();
		moves.Logo_Name = Make ("Logo", null, 0, 1.9f);
		moves.Pipes = Make ("Pipes", null, 0, 1.3f);
		moves.CandyTop = Make ("CandyTop", null, 0, 0.8f);
		moves.Play = Button ("Play", null, 0, -0.4f, ui.OnClickPlay_MenuScreen);
		moves.SoundON = ui.sound_On = Button ("SoundOn", null, 1.1f, -1.4f, ui.OnClickMusic_MenuScreen_SoundOn);
		// SoundOff shares SoundOn's spot and starts hidden, so only SoundOn shows at load.
		moves.SoundOff = ui.sound_of = Button ("SoundOff", null, 1.1f, -1.4f, ui.OnClickMusic_MenuScreen_SoundOFF, false);
		moves.HelpButton = Button ("Help", null, 1.1f, -1.9f, ui.OnClickHelp_MenuScreen);
		moves.ShopButton = ui.ShopButton = Button ("Shop", null, -1.1f, -1.9f, ui.OnClickShop_MenuScreen, false);
		moves.ButtonBase = Make ("Base", null, 0, -2.3f);
		ui.FBButton = Button ("FB", null, -1.1f, -1.4f, ui.OnClickFBButton);
		Button ("More", null, -0.5f, -2.3f, ui.OnClickMoreButton);
		Button ("LeaderBoard", null, 0.5f, -2.3f, ui.onClick_LeaderBoard);
		// Shop's out parameters write the sweep and belt-stop items straight into UIManegerMenu's
		// fields; ShopScrenn is the shop's root object.
		ui.ShopScreen = Shop (out ui.CircleAnimation, out ui.BeltOption).ShopScrenn;
	}

	/// <summary>The shop with its three tabs, and the coin popup beside it; both hidden.</summary>
	static ShopScreen Shop (out GameObject sweepItem, out GameObject beltItem)
	{
		// The root starts hidden, so the ShopScreen and Popup_Coin scripts are not woken at load;
		// their Awake runs only when the object is first shown.
		var o = Make ("ShopScreen", null, 0, 0, false);
		var shop = o.AddComponent<ShopScreen> ();
		var popupObject = Make ("CoinPopup", null, 0, 0, false);
		var popup = popupObject.AddComponent<Popup_Coin> ();
		// Both scripts hold the same shop root and the same popup root.
		shop.ShopScrenn = popup.ShopScreen = o;
		shop.PopUPScreen = popup.Popup_BuyCoinsScreen = popupObject;
		shop.CreditsText = Label ("Credits", o, 0.9f, 2.2f);
		Button ("Back", o, -1.1f, 2.2f, shop.OnClick_BackButton);
		Button ("PowerUpsTab", o, -1, 1.7f, shop.OnClick_PowerUp_Tab);
		Button ("BuyCreditsTab", o, 0, 1.7f, shop.OnClick_BuyCredit_Tab);
		Button ("FreeCoinsTab", o, 1, 1.7f, shop.OnClick_FreeCredit_Tab);
		shop.FBText = Label ("FBText", Button ("ShopFB", o, 0, -2.1f, shop.OnClick_FB), 0, -2.3f);
		// Of the three panels only PowerUpsPanel is made shown, so it is the visible one when the
		// hidden root is first shown.
		shop.PowerUpsScreen = popup.PowerUpsScreen = Make ("PowerUpsPanel", o);
		Button ("BuyTimeFreeze", shop.PowerUpsScreen, 0, 1, shop.OnClick_TimeFreeze_Buy);
		// The sweep and belt-stop items start hidden and are handed out through the out
		// parameters.
		sweepItem = Button ("BuySweep", shop.PowerUpsScreen, 0, 0, shop.OnClick_CircleAnimation_Buy, false);
		beltItem = Button ("BuyBeltStop", shop.PowerUpsScreen, 0, -1, shop.OnClick_StopBelt_Buy, false);
		shop.BuyCreditsScreen = popup.BuyCoinsScreen = Make ("BuyCreditsPanel", o, 0, 0, false);
		Button ("Coinpack500", shop.BuyCreditsScreen, 0, 1, shop.OnClick_Coinpack_1);
		Button ("Coinpack1000", shop.BuyCreditsScreen, 0, 0, shop.OnClick_Coinpack_2);
		Button ("Coinpack2500", shop.BuyCreditsScreen, 0, -1, shop.OnClick_Coinpack_3);
		shop.FreeCoins = popup.FreeCoinsScreen = Make ("FreeCoinsPanel", o, 0, 0, false);
		Button ("WatchAd", shop.FreeCoins, 0, 0, shop.OnClick_WatchAd);
		Button ("PopupCross", popupObject, 1, 0.8f, popup.Onclick_Cross);
		// Casting the first method group to Action lets + combine the two into one delegate; a
		// click calls popup.Onclick_Buy first, then shop.ONClick_BuyOnPopup.
		Button ("PopupBuy", popupObject, 0, -0.5f, (Action)popup.Onclick_Buy + shop.ONClick_BuyOnPopup);
		return shop;
	}

	static void Help ()
	{
		MainCamera ();
		var help = Plumb ("Help").AddComponent<HelpScreen> ();
		Make ("HowToPlay", null, 0, 0.5f);
		Button ("Play", null, 0.7f, -2, help.OnClickPlay_HelpScreen);
		Button ("Back", null, -0.7f, -2, help.OnClickBack_HelpScreen);
	}

	/// <summary>The round. The belt runs down the middle (x from -0.5 to 0.5) and the six box slots stand beside it.</summary>
	static void Round ()
	{
		var camera = MainCamera ();
		// SetCameraSize's matrix, inverted, must carry a viewport point (0 to 1) to the world point the camera shows there:
		// x = k ((right + left) + v (right - left)), with k = far / (far + near); the same for y with top and bottom.
		var size = camera.gameObject.AddComponent<SetCameraSize> ();
		size.near = 0.3f;
		size.far = 1000;
		size.touchPointMultiplier = new Vector2 (1, 1);
		// k is just below 1 (1000 / 1000.3, about 0.9997). halfWidth follows the screen's aspect:
		// on a 480 by 800 screen it is 2.5 × 480 / 800 = 1.5.
		float k = size.far / (size.far + size.near), halfWidth = camera.orthographicSize * Screen.width / Screen.height;
		float xMin = camera.transform.position.x - halfWidth, yMin = camera.transform.position.y - camera.orthographicSize;
		// With halfWidth 1.5 and the camera at x 0, xMin is -1.5, so right is 0.75 / k and left is
		// -2.25 / k; the formula then gives x = -1.5 at v 0, 0 at v 0.5 and 1.5 at v 1, the view's
		// left edge, centre and right edge.
		size.right = (xMin + 2 * halfWidth) / (2 * k);
		size.left = (xMin - 2 * halfWidth) / (2 * k);
		size.top = (yMin + 2 * camera.orthographicSize) / (2 * k);
		size.bottom = (yMin - 2 * camera.orthographicSize) / (2 * k);
		// UICamera carries its own Camera and a UIViewport; the two corner marks span the full
		// view width and the strip from the top edge at 2.5 down to 1.9.
		var viewport = With<Camera> (Plumb ("UICamera")).AddComponent<UIViewport> ();
		viewport.topLeft = Plumb ("ViewTopLeft", null, -halfWidth, 2.5f).transform;
		viewport.bottomRight = Plumb ("ViewBottomRight", null, halfWidth, 1.9f).transform;

		var game = Plumb ("Game");
		var manager = game.AddComponent<GameManeger> ();
		var candies = game.AddComponent<CandyManeger> ();
		var boxes = game.AddComponent<BoxesManeger> ();
		var powers = game.AddComponent<PowerUps> ();
		var ui = game.AddComponent<UIManeger> ();
		var freeze = game.AddComponent<TimeFreezeManeger> ();
		var pause = game.AddComponent<PauseGame> ();

		// One GamePlay object is shared by five scripts; everything made with play as parent is
		// hidden whenever GamePlay is hidden.
		var play = manager.GamePlay = candies.GamePlay = boxes.Gameplay = powers.GamePlay = ui.GamePlay = Plumb ("GamePlay");
		With<Background> (With<Renderer> (Make ("Belt", play)));
		With<ANimationHandler> (With<Animator> (Make ("Machine", play, 0, 2.3f, true, "CandyMachineAnimation")));
		With<ANimationHandler> (With<Animator> (Make ("Face", play, 0.9f, 2.0f, true, "Face")));
		// The pause button gets a 0.4 by 0.4 collider and no HostButton, so the click command
		// cannot reach it; it answers to a touch at its screen point.
		Make ("PauseButton", play, 1.2f, 2.3f, true, "PauseButton").AddComponent<Collider2D> ().size = new Vector2 (0.4f, 0.4f);
		var beltStart = Plumb ("BeltStart", play, -0.5f, 0);
		var beltEnd = Plumb ("BeltEnd", play, 0.5f, 0);
		boxes.g = Plumb ("SlotSwap", play);
		// Rows of (x, y) pairs: Slot1 and Slot2 at y 1.2, Slot3 and Slot4 at 0, Slot5 and Slot6 at
		// -1.2; odd slots stand left at x -1, even slots right at x 1, with the belt between.
		float[,] slots = { { -1, 1.2f }, { 1, 1.2f }, { -1, 0 }, { 1, 0 }, { -1, -1.2f }, { 1, -1.2f } };
		boxes.EmptyGameObjects = Enumerable.Range (0, 6).Select (i => Plumb ("Slot" + (i + 1), play, slots [i, 0], slots [i, 1])).ToArray ();
		var swipe = Make ("SwipeAnimation", play, 0, 0, false);
		var blast = Make ("BombBlast", play, 0, 0, false);
		var dull = manager.DullScreen = Make ("DullScreen", null, 0, 0, false);

		// Pools: a box pool and the candy pool of the same type share a tag; boxes come first, so a touch
		// on a box finds the box before a sorted candy left on it.
		var caches = Plumb ("Caches", play).AddComponent<ObjectCachesManager> ();
		ObjCache Pool (string name, string poolTag, string itemName, string itemTag, int count, float itemSize)
		{
			var pool = Plumb (name, play, 0, 0, poolTag).AddComponent<ObjCache> ();
			// The pool's position field is y 3.5, above the view's top edge at 2.5, while its
			// items are made at world 0, 0.
			pool.position = new Vector3 (0, 3.5f, 0);
			// Items are numbered from 1: the third item of candy pool 4 is named Candy4-3.
			pool.objs = Enumerable.Range (1, count).Select (i => Make (itemName + i, pool.gameObject, 0, 0, true, itemTag)).ToArray ();
			foreach (var item in pool.objs) {
				// Boxes get a 0.7 square collider and nothing more; candies and bombs get 0.5,
				// plus an Animation and a CandyEach wired to the shared belt ends, dull screen,
				// swipe and blast objects.
				item.AddComponent<Collider2D> ().size = new Vector2 (itemSize, itemSize);
				if (itemTag == "CandyBoxes") continue;
				item.AddComponent<Animation> ();
				var each = item.AddComponent<CandyEach> ();
				each.Dullscreen = dull;
				each.startingPoint = beltStart;
				each.EndPoint = beltEnd;
				each.SwipeAnimation = swipe;
				each.BombBlast = blast;
			}
			return pool;
		}
		// The cache fields are found by name, BoxType1Cache to BoxType6Cache; a name that is
		// missing or not public makes GetField return null and SetValue throw. Each box pool holds
		// 6 boxes.
		for (int type = 1; type <= 6; type++)
			typeof (ObjectCachesManager).GetField ("BoxType" + type + "Cache").SetValue (caches, Pool ("BoxPool" + type, "Type" + type, "Box" + type + "-", "CandyBoxes", 6, 0.7f));
		// Candy pools hold 3 candies each and reuse the Type1 to Type6 tags of the matching box
		// pools.
		for (int type = 1; type <= 6; type++)
			typeof (ObjectCachesManager).GetField ("CandyType" + type + "Cache").SetValue (caches, Pool ("CandyPool" + type, "Type" + type, "Candy" + type + "-", "Candy", 3, 0.5f));
		// The bomb pool has its own Bombs tag and 3 bombs, each wired like a candy.
		caches.BombType = Pool ("BombPool", "Bombs", "Bomb-", "Bomb", 3, 0.5f);

		powers.CircleAnimation = Button ("Sweep", play, -1.1f, -2.2f, powers.OnClickCandyAnimation, false);
		// Each count label is a child of its hidden power-up button, so it shows only with that
		// button.
		powers.CandyAnimationText = Label ("SweepCount", powers.CircleAnimation, -1.1f, -2.4f);
		powers.BeltStopAnimation = Button ("BeltStop", play, 1.1f, -2.2f, powers.OnClickBeltOption, false);
		powers.BeltOptionText = Label ("BeltStopCount", powers.BeltStopAnimation, 1.1f, -2.4f);
		// With returns the GameObject, so the field receives the object carrying the Animation,
		// not the Animation itself.
		manager.cirleCandyAnimation = With<Animation> (Make ("SweepAnimation", play, 0, 0, false));
		manager.GiftScore = Label ("GiftScore", play, 0, 0, false);

		manager.Score_Gobj = Label ("Score", null, -1, 2.35f);
		manager.TimeGameOBJ = With<Animation> (Label ("Time", null, 0.2f, 2.35f));
		manager.Clock = With<Animation> (Make ("Clock", null, 0.5f, 2.35f));
		manager.MissionText = Label ("MissionText", null, 0, 0.5f, false);
		manager.BonusPoints = Make ("BonusPoints", null, 0, 0, false);
		manager.BonusPointtext = Label ("BonusPointText", manager.BonusPoints, 0, -0.3f);
		var reward = manager.RewardScreen = Make ("RewardScreen", null, 0, 0, false);
		manager.RewardMessage = Label ("RewardMessage", reward, 0, 0.5f);
		manager.TimeFreeze = Make ("RewardTimeFreeze", reward, 0, -0.3f);
		// The three reward icons share one point under the hidden RewardScreen; all are made
		// shown, so all three appear together with RewardScreen unless a script hides some.
		manager.Circleanimation = Make ("RewardSweep", reward, 0, -0.3f);
		manager.BeltSlowMotion = Make ("RewardCease", reward, 0, -0.3f);
		var freezeScreen = manager.TimeFreezeScreen = freeze.TimeFreezeScreen = Make ("TimeFreezeScreen", null, 0, 0, false);
		manager.TimeAtTimeFreeze = Label ("FreezeCountdown", freezeScreen, 0, 0.8f);
		Button ("UseTimeFreeze", freezeScreen, 0, 0, freeze.OnClickFreezeButton);
		freeze.No_OfTimeFreeze = Label ("TimeFreezeCount", freezeScreen, 0, -0.4f);

		var missionStart = ui.MissionStart = manager.MissionStart = Make ("MissionStart", null, 0, 0, false);
		var start = missionStart.AddComponent<MissionStartManeger> ();
		start.Mission = Make ("MissionTitle", missionStart, 0, 1.5f);
		start.BonusLevel = Make ("BonusLevelTitle", missionStart, 0, 1.5f);
		// Level, Target and TargetCombos are hidden by their own flag, so showing MissionStart
		// alone does not show them; the two title pairs each overlap at one point.
		start.Levell = Label ("Level", missionStart, 0.8f, 1.5f, false);
		start.TargetScore = Make ("TargetScoreTitle", missionStart, 0, 0.7f);
		start.TargetCombos = Make ("TargetCombosTitle", missionStart, 0, 0.7f);
		start.Targetscor = Label ("Target", missionStart, 0.8f, 0.7f, false);
		start.TargetCombos_Text = Label ("TargetCombos", missionStart, 0.8f, 0.3f, false);
		start.CandyTop = Make ("StartCandyTop", missionStart, 0, 2.2f);
		start.candyBottum = Make ("StartCandyBottom", missionStart, 0, -2.2f);
		start.Character = Make ("StartCharacter", missionStart, -0.8f, -0.5f);
		start.Continue = Button ("StartNext", missionStart, 0.7f, -1.5f, ui.OnClickNext_MIssionStart);
		start.MainMenu = Button ("StartMenu", missionStart, -0.7f, -1.5f, ui.OnClickMainMenu_MIssionStart);

		var complete = ui.MissionComplete = manager.MissionComplete = Make ("MissionComplete", null, 0, 0, false);
		var completeScreen = complete.AddComponent<MissionCompleteScreen> ();
		completeScreen.Mission = Make ("CompleteTitle", complete, 0, 1.5f);
		completeScreen.CandyTop = Make ("CompleteCandyTop", complete, 0, 2.2f);
		completeScreen.Pipes = Make ("CompletePipes", complete, 0, 1.9f);
		completeScreen.CharacterFace = Make ("CompleteFace", complete, -0.8f, 0.3f);
		completeScreen.Continue = Button ("CompleteNext", complete, 0.7f, -1.5f, ui.OnClickNext_MissionComplete);
		// CompleteMenu and FailedMenu reuse the mission-start menu handler.
		completeScreen.MainMenu = Button ("CompleteMenu", complete, -0.7f, -1.5f, ui.OnClickMainMenu_MIssionStart);
		completeScreen.ShareButton = Button ("Share", complete, 0, -2.1f, ui.OnClick_ShareButton, false);

		var failed = ui.Missionfailed = manager.MissionFailed = Make ("MissionFailed", null, 0, 0, false);
		Make ("FailedTitle", failed, 0, 1.5f);
		Button ("FailedRestart", failed, 0.7f, -1.5f, ui.OnClickRestart_AtGameOver);
		Button ("FailedMenu", failed, -0.7f, -1.5f, ui.OnClickMainMenu_MIssionStart);

		var bar = manager.ProgressBar = ui.ProgressBar = Make ("ProgressBar", null, 0, -0.6f, false);
		// Progress sits on the hidden bar, so its Awake waits until the bar is first shown; the
		// Rank label is a child and shows with the bar.
		bar.AddComponent<Progress> ().RankText = Label ("Rank", bar, -1.1f, -0.6f);

		var pauseScreen = ui.PauseScreen = pause.PauseScreen = Make ("PauseScreen", null, 0, 0, false);
		Button ("Resume", pauseScreen, 0, 0.5f, ui.OnClickResume_AtPause);
		Button ("PauseRestart", pauseScreen, 0, 0, ui.OnClickRestart_AtPause);
		Button ("PauseMenu", pauseScreen, 0, -0.5f, ui.OnClickMainMenu_AtPause);

		// Round builds its own copy of the shop; its sweep and belt-stop items go to PowerUps, and
		// its root is shared with PowerUps and TimeFreezeManeger.
		var shop = Shop (out powers.CircleAnim_SHopscreen, out powers.BeltOption_ShopScreen);
		powers.Shop_Screen = freeze.ShopScreen = shop.ShopScrenn;
	}
}
