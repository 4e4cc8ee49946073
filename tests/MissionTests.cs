// The end of a round, the share button on the complete screen, the progress bar and what is kept
// between starts.
using System.Linq;
using Facebook.Unity;
using NeocortexData;
using UnityEngine;
using Xunit;

/// <summary>
/// Each round is ended through TimeUp, which fixes the score and combos every frame until the timer
/// reaches zero.
/// </summary>
public class MissionTests : Play
{
	[Fact]
	public void WinningLevelOneAdvancesShowsTheRewardThenTheCompleteScreenWhoseNextShowsTheMissionStart ()
	{
		ToRound ();
		TimeUp (GameManeger.TargetScore);
		Run ("wait 0.1");
		// On a win at level 1 the verdict shows within a tenth of a second. Four seconds later the
		// level, round length, experience and the Time Freeze reward are saved and shown.
		Assert.Equal ("MISSION COMPLETED !!", Text ("MissionText"));
		Run ("wait 4");
		Assert.Equal (2, GameManeger.Get_Level ());
		Assert.Equal (70, Saved ("gameTime"));
		Assert.Equal (30, Saved ("Exp"));
		Assert.Equal ("Time Freeze", Text ("RewardMessage"));
		Assert.NotNull (Shown ("RewardTimeFreeze"));
		Run ("wait 3");
		// The predicate form of Single requires exactly one success sound over the whole test, not
		// just one since the last wait.
		Assert.Single (AudioSource.OneShots, clip => clip.name == "MissionSuceess");
		Assert.Null (Shown ("RewardScreen"));
		Assert.NotNull (Shown ("ProgressBar"));
		// The complete title starts above its place and settles at 1.5 (checked to one decimal) a
		// second later. Share stays hidden because nobody is logged in here.
		Assert.True (Shown ("CompleteTitle").transform.position.y > 1.5f);
		Assert.Null (Shown ("Share"));
		Run ("wait 1");
		Assert.Equal (1.5f, Shown ("CompleteTitle").transform.position.y, 1);
		// Next on the complete screen leads to the mission start, whose label already reads the
		// new level.
		Run ("click CompleteNext", "wait 1");
		Assert.Null (Shown ("MissionComplete"));
		Assert.Equal ("2", Text ("Level"));
	}

	[Theory]
	[InlineData (2, "Sweep", "RewardSweep")]
	[InlineData (3, "Cease", "RewardCease")]
	public void LevelsTwoAndThreeRewardTheirPowerUp (int level, string message, string reward)
	{
		Start (level);
		ToRound ();
		TimeUp (GameManeger.TargetScore);
		Run ("wait 4.1");
		Assert.Equal (message, Text ("RewardMessage"));
		Assert.NotNull (Shown (reward));
	}

	[Fact]
	public void RoundLengthWrapsFromNinetyAndRankRisesOncePastAHundredExperience ()
	{
		// Round length 90 wraps to 60 instead of growing. Experience 90 plus the win passes a
		// hundred, so rank goes from 1 to 2. Level 5 gives no reward screen, only the complete
		// screen.
		Start (5, ("gameTime", 90), ("Exp", 90), ("Rank", 1));
		ToRound ();
		TimeUp (GameManeger.TargetScore);
		Run ("wait 4.1");
		Assert.Null (Shown ("RewardScreen"));
		Assert.NotNull (Shown ("MissionComplete"));
		Assert.Equal (60, Saved ("gameTime"));
		Assert.Equal (2, Saved ("Rank"));
		Assert.Equal (6, GameManeger.Get_Level ());
		Run ("wait 0.6", "click CompleteNext", "wait 1", "click StartNext", "wait 0.1");
		TimeUp (GameManeger.TargetScore);
		Run ("wait 4.1");
		// The second win leaves 165 experience with rank still 2, so rank rose once.
		Assert.Equal (165, Saved ("Exp"));
		Assert.Equal (2, Saved ("Rank"));
	}

	[Theory]
	[InlineData (4, true)]
	[InlineData (3, false)]
	public void ABonusLevelNeedsItsCombosAndPaysCreditsForThem (int combos, bool won)
	{
		Start (4);
		ToRound ();
		// Level 4 is a bonus level whose target is four combos. With three it falls back to the
		// time freeze offer. With four it wins, the bonus label shows 20, and saved credits read
		// 70 instead of 50.
		TimeUp (GameManeger.TargetScore, combos);
		Run ("wait 0.1");
		Assert.Equal (won, Shown ("MissionText") != null);
		Assert.Equal (!won, Shown ("TimeFreezeScreen") != null);
		if (won) Assert.Equal ("20", Text ("BonusPointText"));
		Assert.Equal (won ? 70 : 50, Saved ("InGameCredits"));
	}

	[Fact]
	public void FailingLevelOneShowsFailedAddsHalfTheSortedCandiesAndRestartReplays ()
	{
		ToRound ();
		// Each candy scores ten, so a score of 100 is ten candies. Half of that gives the 5
		// experience checked below. Level 1 has no time freeze offer and goes straight to failed.
		TimeUp (100);
		Run ("wait 0.1");
		Assert.Equal ("MISSION FAILED !!", Text ("MissionText"));
		Run ("wait 3");
		Assert.Equal (5, Saved ("Exp"));
		Assert.NotNull (Shown ("MissionFailed"));
		Assert.NotNull (Shown ("ProgressBar"));
		Assert.Equal ("onGameoverG Interstitial", Neocortex.Requests.Last ());
		// Restart replays level 1 from a full 60-second clock.
		Run ("click FailedRestart", "wait 0.1");
		Assert.Null (Shown ("MissionFailed"));
		Assert.Equal (1, GameManeger.Get_Level ());
		Assert.Equal ("60", Text ("Time"));
	}

	[Theory]
	[InlineData (true)]
	[InlineData (false)]
	public void ATimeFreezeRunsTheBeltFiveSecondsMoreThenTheRoundIsJudgedAgain (bool targetReached)
	{
		Start (2);
		ToRound ();
		// From level 2 a lost round first offers a time freeze with the belt stopped.
		TimeUp (0);
		Run ("wait 0.1");
		Assert.NotNull (Shown ("TimeFreezeScreen"));
		Assert.Equal (0, GameManeger.Speed);
		Run ("click UseTimeFreeze", "wait 0.1");
		Assert.Null (Shown ("TimeFreezeScreen"));
		// Using it drops the saved stock from 1 to 0 and restarts the belt at the level-2 speed.
		Assert.Equal (0, Saved ("NumberOfTimeFreeze"));
		Assert.Equal (0.17f, GameManeger.Speed, 3);
		Run ("wait 4.5");
		Assert.Null (Shown ("MissionText"));
		// The score is changed only after 4.6 seconds of the extra time. The verdict at 5.2
		// seconds therefore depends on it, not on the score at the first time-up.
		CandyEach.Score = targetReached ? GameManeger.TargetScore : 0;
		Run ("wait 0.6");
		Assert.Equal (targetReached ? "MISSION COMPLETED !!" : "MISSION FAILED !!", Text ("MissionText"));
	}

	[Fact]
	public void AnOfferNotTakenInFiveSecondsEndsInTheFailedScreen ()
	{
		Start (2);
		ToRound ();
		TimeUp (0);
		// Nine seconds covers the five-second offer plus the failed screen's arrival.
		Run ("wait 9");
		Assert.NotNull (Shown ("MissionFailed"));
	}

	[Fact]
	public void WithNoTimeFreezeLeftTheOfferOpensTheShopAndStopsTime ()
	{
		// TimeFreezeCheck is saved as 2 before the start; with it the test expects no stock, so
		// the button opens the shop and freezes time instead.
		Start (2, ("TimeFreezeCheck", 2));
		ToRound ();
		TimeUp (0);
		Run ("wait 0.1", "click UseTimeFreeze");
		Assert.NotNull (Shown ("ShopScreen"));
		Assert.Equal (0, Time.timeScale);
	}

	[Fact]
	public void ProgressBarFillsPastAHundredThenStartsAgainAndSavesTheRemainder ()
	{
		Start (1, ("Exp", 95), ("Rank", 3));
		ToRound ();
		// Score 200 is twenty candies, half of which is ten experience: 95 + 10 = 105. Rank rises
		// from 3 to 4 as soon as the bar appears. The bar fills to 1, then restarts at the
		// remainder 5, shown as 0.05.
		TimeUp (200);
		Until (() => Shown ("ProgressBar") != null);
		Assert.Equal (4, Saved ("Rank"));
		Until (() => Shown ("ProgressBar").transform.localScale.x == 1);
		Until (() => Saved ("Exp") == 5);
		Assert.Equal (0.05f, Shown ("ProgressBar").transform.localScale.x, 2);
		Assert.Equal ("4", Text ("Rank"));
	}

	[Fact]
	public void ShareShowsWhenLoggedInAndPostsTheFinishedLevelWithTheRank ()
	{
		ToRound ();
		TimeUp (GameManeger.TargetScore);
		Run ("wait 7.1");
		// The share handler is called directly to log in, which takes credits from 50 to 100.
		// Nothing is posted until the Share button, shown a frame later, is clicked.
		var ui = Shown ("Game").GetComponent<UIManeger> ();
		ui.OnClick_ShareButton ();
		Assert.True (FB.IsLoggedIn);
		Assert.Equal (100, Saved ("InGameCredits"));
		Assert.Empty (FB.Posts);
		Run ("wait 0.1", "click Share");
		Assert.EndsWith (" Level 1 Finished Successfully | Yippeeeee!!! My RANK is 1 .", FB.Posts.Single ());
		// A second first-login check leaves credits at 100, so the login bonus is paid once.
		UIManeger.FBInstance.FBFirstLoginCheck ();
		Assert.Equal (100, Saved ("InGameCredits"));
	}

	[Fact]
	public void LevelRoundLengthCreditsPowerUpsRankAndExperienceAreKeptBetweenStarts ()
	{
		// A bonus win at level 4 with one belt stop used and four combos must survive a restart.
		// The result is level 5 of type 1, a 70-second round, a 400 target, 120 + 20 credits, an
		// empty belt-stop count and 30 experience at rank 1.
		Start (4, ("FirstTimeCreditsCheck", 2), ("InGameCredits", 120));
		ToRound ();
		Run ("click BeltStop");
		TimeUp (GameManeger.TargetScore, 4);
		Run ("wait 5");
		Start ();
		ToRound ();
		Assert.Equal (5, GameManeger.Get_Level ());
		Assert.Equal (1, GameManeger.Get_Level_Type ());
		Assert.Equal ("70", Text ("Time"));
		Assert.Equal (400, GameManeger.TargetScore);
		Assert.Equal (140, GameCredits.GetInGameCredits ());
		Assert.Equal ("X0", Text ("BeltStopCount"));
		Assert.Equal ("1X", Text ("SweepCount"));
		Assert.Equal (30, Saved ("Exp"));
		Assert.Equal (1, Saved ("Rank"));
	}
}
