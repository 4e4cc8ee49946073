// The shop in the menu and in the round, buying power-ups, coin packs and the ad video.
using Prime31;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test drives the game through Run with "click", "key" and "wait" steps, then checks shown
/// objects, saved values, scene, time scale and music.
/// </summary>
public class ShopTests : Play
{
	/// <summary>
	/// Saved values passed to Start so a test begins with 300 credits, enough for exactly three
	/// power-ups at 100 each.
	/// </summary>
	static readonly (string, int) [] Credits300 = { ("FirstTimeCreditsCheck", 2), ("InGameCredits", 300) };

	[Fact]
	public void MenuShopShowsItsTabsAndCreditsBlocksTheMenuAndClosesWithBackOrEscape ()
	{
		Start (4);
		ToMenu ();
		Run ("click Shop", "wait 0.1");
		Assert.Equal ("50", Text ("Credits"));
		Assert.NotNull (Shown ("BuySweep"));
		Assert.NotNull (Shown ("BuyBeltStop"));
		Run ("click BuyCreditsTab");
		Assert.NotNull (Shown ("Coinpack500"));
		Assert.Null (Shown ("BuyTimeFreeze"));
		Run ("click FreeCoinsTab");
		Assert.NotNull (Shown ("WatchAd"));
		Assert.Null (Shown ("Coinpack500"));
		// While the shop is open, these menu clicks must not leave MenuScreen or send the
		// more-apps request, which shows that the shop blocks the menu behind it.
		Run ("click Play", "click Help", "click More");
		Assert.Equal ("MenuScreen", Scene);
		Assert.DoesNotContain ("showMoreAppsG", NeocortexData.Neocortex.Requests);
		Run ("key escape");
		Assert.Null (Shown ("ShopScreen"));
		Run ("click Shop", "click Back");
		Assert.Null (Shown ("ShopScreen"));
	}

	[Fact]
	public void MenuShopListsSweepAboveLevelTwoAndBeltStopAboveLevelThree ()
	{
		Start (3);
		ToMenu ();
		Run ("click Shop");
		Assert.NotNull (Shown ("BuySweep"));
		Assert.Null (Shown ("BuyBeltStop"));
	}

	[Fact]
	public void EachPowerUpCostsAHundredAndAddsAsTheCodeAdds ()
	{
		Start (4, Credits300);
		ToMenu ();
		// A successful purchase closes the shop, so each following buy reopens it first.
		Run ("click Shop", "click BuyTimeFreeze");
		Assert.Null (Shown ("ShopScreen"));
		Run ("click Shop", "click BuySweep", "click Shop", "click BuyBeltStop");
		// 300 credits minus three buys of 100 leaves 0.
		Assert.Equal (0, Saved ("InGameCredits"));
		Assert.Equal (5, Saved ("NumberOfTimeFreeze"));
		Assert.Equal (5, Saved ("NumberOfCandyAnimation"));
		Assert.Equal (10, Saved ("BeltOption_number"));
	}

	[Theory]
	[InlineData ("PopupCross")]
	[InlineData ("PopupBuy")]
	public void TooFewCreditsOpenTheCoinPopupWhoseButtonsGoToBuyCredits (string button)
	{
		Start (2);
		ToMenu ();
		Run ("click Shop", "click BuyTimeFreeze");
		Assert.NotNull (Shown ("CoinPopup"));
		// Opening the coin popup charges nothing, so the starting 50 credits remain.
		Assert.Equal (50, Saved ("InGameCredits"));
		Run ("click FreeCoinsTab");
		// While the popup is up, the tab buttons do not respond.
		Assert.Null (Shown ("FreeCoinsPanel"));
		Run ("click " + button);
		Assert.Null (Shown ("CoinPopup"));
		Assert.NotNull (Shown ("Coinpack500"));
		Assert.Null (Shown ("PowerUpsPanel"));
	}

	[Fact]
	public void CoinPackIsUnpaidUntilTheListenerReportsSuccessThenPaysAndIsConsumed ()
	{
		Start (2);
		ToMenu ();
		Run ("click Shop", "click BuyCreditsTab", "click Coinpack1000", "wait 1");
		Assert.Contains (GoogleIAB.Calls, call => call.StartsWith ("purchase ") && call.EndsWith (".coin2"));
		// Starting the purchase alone pays nothing.
		Assert.Equal (50, Saved ("InGameCredits"));
		// Setting the listener's static flag stands in for the billing listener's success report.
		GoogleIABEventListener.isSuccess = true;
		Run ("wait 0.1");
		// 50 starting credits plus 1000 from the pack gives 1050.
		Assert.Equal (1050, Saved ("InGameCredits"));
		Assert.Equal ("1050", Text ("Credits"));
		Assert.StartsWith ("consume ", GoogleIAB.Calls [^1]);
		Assert.EndsWith (".coin2", GoogleIAB.Calls [^1]);
		// The flag is cleared once the pack is paid, so a single success report pays only once.
		Assert.False (GoogleIABEventListener.isSuccess);
	}

	[Fact]
	public void WatchAdInTheMenuShopAddsFiftyCredits ()
	{
		Start (2);
		ToMenu ();
		Run ("click Shop", "click FreeCoinsTab", "click WatchAd", "wait 0.1");
		// One ad adds 50 to the starting 50, giving 100.
		Assert.Equal (100, Saved ("InGameCredits"));
		Assert.Equal ("100", Text ("Credits"));
	}

	[Fact]
	public void RoundShopOpensWhenAPowerUpIsUsedUpStopsTimeAndBackResumesWithTheNextFailFinal ()
	{
		Start (4, ("BeltOptionCheck", 2), ("TimeFreezeCheck", 2));
		ToRound ();
		Run ("click BeltStop");
		Assert.NotNull (Shown ("ShopScreen"));
		// Inside a round the shop pauses the game clock and stops the music.
		Assert.Equal (0, Time.timeScale);
		Assert.Equal ("", Music);
		Run ("click FreeCoinsTab", "click WatchAd", "wait 0.1");
		Assert.Equal ("100", Text ("Credits"));
		Run ("click Back");
		Assert.Null (Shown ("ShopScreen"));
		Assert.Equal (1, Time.timeScale);
		Assert.Equal ("GameBG", Music);
		// Closing the round shop with Back sets the manager's after-time-freeze flag as well as
		// restoring time and music.
		Assert.True (Manager.isAfterActiveTimeFreeze);
	}
}
