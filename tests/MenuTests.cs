// The splashes, the menu, help, sound, Facebook and more apps.
using System.Linq;
using Facebook.Unity;
using NeocortexData;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test gets a fresh host and its own saved-state file, so a test opens with nothing saved;
/// Start restarts the host on that same file, so values saved earlier carry over.
/// </summary>
public class MenuTests : Play
{
	[Fact]
	public void FirstSplashSetsPortraitLogsTheEventThenPollsTheAdServiceAndLoadsTheSplash ()
	{
		// A tenth of a second is enough for the first splash to set portrait and log its one
		// event. The array comparison fails if the event were logged twice.
		Run ("wait 0.1");
		Assert.Equal (ScreenOrientation.Portrait, Screen.orientation);
		Assert.Equal (new[] { "OnSplash" }, FlurryAgent.Events);
		// The two waits bracket the scene change: still StartSplash at 2.9 seconds, Splash by 3.2.
		Run ("wait 2.8");
		Assert.Equal ("StartSplash", Scene);
		Run ("wait 0.3");
		Assert.Equal ("Splash", Scene);
	}

	[Fact]
	public void LoadingSplashCountsToAHundredThenOpensTheMenuWithItsMusic ()
	{
		// Until steps frame by frame, so the timings below count from the first frame the Splash
		// scene is current.
		Until (() => Scene == "Splash");
		Run ("wait 1.5");
		// The label counts up over time, so 1.5 seconds in the test accepts any value from 40 to
		// 55 rather than one number.
		Assert.InRange (int.Parse (Text ("Loading")), 40, 55);
		// Music joins the names of the music player's playing sources, so an empty string means no
		// music yet.
		Assert.Equal ("", Music);
		Run ("wait 2");
		Assert.Equal ("MenuScreen", Scene);
		Assert.Equal ("MenuScreenSound", Music);
	}

	[Fact]
	public void MenuItemsSlideIntoPlaceTheBannerIsAskedForAndTheShopButtonShowsAboveLevelOne ()
	{
		Until (() => Scene == "MenuScreen");
		// At 0.1 seconds the logo is still above its resting height and Play still left of centre;
		// after 1.5 seconds both sit exactly in place.
		Run ("wait 0.1");
		Assert.True (Shown ("Logo").transform.position.y > 1.9f);
		Assert.True (Shown ("Play").transform.position.x < 0);
		Run ("wait 1.5");
		Assert.Equal (1.9f, Shown ("Logo").transform.position.y);
		Assert.Equal (0, Shown ("Play").transform.position.x);
		Assert.Equal (-2.3f, Shown ("Base").transform.position.y);
		// Contains rather than Last, since other requests may follow the banner request.
		Assert.Contains ("onMainMenuG Neocortex_Bottom", Neocortex.Requests);
		Assert.Null (Shown ("Shop"));
		// The Shop button is missing at the first start. Restarting at level 2 on the same file
		// shows it once ToMenu has let the slide finish.
		Start (2);
		ToMenu ();
		Assert.Equal (-1.1f, Shown ("Shop").transform.position.x);
	}

	[Theory]
	[InlineData (2, "HelpScreen")]
	[InlineData (3, "Main")]
	public void PlayOpensHelpBelowLevelThreeAndTheMissionStartFromIt (int level, string scene)
	{
		Start (level);
		ToMenu ();
		Run ("click Play", "wait 0.1");
		Assert.Equal (scene, Scene);
		// Only the level-3 case opens the mission start; level 2 stops on help.
		Assert.Equal (level >= 3, Shown ("MissionStart") != null);
	}

	[Fact]
	public void HelpOpensFromTheMenuAndItsPlayOpensTheMissionStartAndBackTheMenu ()
	{
		ToMenu ();
		Run ("click Help");
		Assert.Equal ("HelpScreen", Scene);
		Run ("click Back");
		Assert.Equal ("MenuScreen", Scene);
		Run ("click Help", "click Play", "wait 0.1");
		Assert.Equal ("Main", Scene);
		Assert.NotNull (Shown ("MissionStart"));
		// The round has not begun here: no time label and no music under the mission start.
		Assert.Null (Shown ("Time"));
		Assert.Equal ("", Music);
	}

	[Fact]
	public void SoundButtonsSwapStopAndRestartMusicAndSilenceTheRoundAndLaterStartsWhenOff ()
	{
		ToMenu ();
		// SoundOn is the button shown while sound is on. Clicking it stops the music, hides itself
		// and saves 0.
		Run ("click SoundOn");
		Assert.Equal ("", Music);
		Assert.Null (Shown ("SoundOn"));
		Assert.Equal (0, Saved ("isSoundActive"));
		Run ("click SoundOff");
		Assert.Equal ("MenuScreenSound", Music);
		Assert.NotNull (Shown ("SoundOn"));
		Assert.Equal (1, Saved ("isSoundActive"));
		Run ("click SoundOn");
		// With sound off again, the one-shot count is taken before a full round runs for five
		// seconds. An unchanged count means nothing was played.
		int sounds = AudioSource.OneShots.Count;
		Run ("click Help", "click Play", "wait 1", "click StartNext", "wait 5");
		Assert.Equal ("", Music);
		Assert.Equal (sounds, AudioSource.OneShots.Count);
		// The saved 0 survives the restart, so the menu stays silent.
		Start ();
		ToMenu ();
		Assert.Equal ("", Music);
	}

	[Fact]
	public void MenuFacebookButtonLogsInAndHides ()
	{
		ToMenu ();
		Run ("click FB", "wait 0.1");
		Assert.True (FB.IsLoggedIn);
		Assert.Null (Shown ("FB"));
	}

	[Fact]
	public void ShopFacebookButtonLogsInThenInvites ()
	{
		Start (2);
		ToMenu ();
		Run ("click Shop", "wait 0.1");
		Assert.Equal ("FB Login", Text ("FBText"));
		// The first click only logs in. A frame later the label reads Invite Friends, and the
		// second click sends exactly one invite.
		Run ("click ShopFB");
		Assert.True (FB.IsLoggedIn);
		Assert.Empty (FB.Invites);
		Run ("wait 0.1");
		Assert.Equal ("Invite Friends", Text ("FBText"));
		Run ("click ShopFB");
		Assert.Single (FB.Invites);
	}

	[Fact]
	public void MoreAsksTheAdServiceForMoreApps ()
	{
		ToMenu ();
		Run ("click More");
		Assert.Equal ("showMoreAppsG", Neocortex.Requests.Last ());
	}
}
