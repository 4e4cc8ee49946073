/*
 * Drives the shop: power-up, coin-pack and free-coin tabs, coin purchases, rewarded video ads and
 * a Facebook button. Coin-pack buttons record an amount in tempCoins and start a purchase. Update
 * polls GoogleIABEventListener.isSuccess, credits that amount and consumes the matching product.
 * Power-ups cost 100 credits for 5 uses, and a short balance opens PopUPScreen. While PopUPScreen
 * is open, the tab, back and power-up buttons are ignored.
 */
using UnityEngine;

public class ShopScreen : MonoBehaviour {

	public GameObject PowerUpsScreen;
	public GameObject BuyCreditsScreen;
	public GameObject FreeCoins;
	public GameObject CreditsText;
	public GameObject FBText;
	public GameObject PopUPScreen;
	public static FacebookManager fbInstance;
	public GameObject ShopScrenn;
	private static int tempCoins;
	private bool _campaignsAvailable = false;
	public static GameManeger GameManeger_OBj;
	void Awake()
	{
		// Hands this shop to FacebookManager through its static GameCredit field.
		FacebookManager.GameCredit =this;

		string key = "YOUR_GOOGLE_PLAY_LICENSE_KEY";
		Prime31.GoogleIAB.init(key);
		// Queries the same three coin-pack products that the pack buttons buy and Update consumes.
		string[] SKUs = new string[] {"com.nordaro.candyboutique.coin1","com.nordaro.candyboutique.coin2","com.nordaro.candyboutique.coin3"};
		Prime31.GoogleIAB.queryInventory(SKUs); 
	}
	// Use this for initialization
	void Start () {
		// Passes this object to UnityAds, whose results arrive through the UnityAds* methods
		// below.
		UnityAds.init (this);
	}


	public void UnityAdsCampaignsAvailable()
	{
		Debug.Log ("ADS: CAMPAIGNS READY!");
		// getAds shows nothing until this callback has set the flag.
		_campaignsAvailable = true;
	}
	
	public void UnityAdsCampaignsFetchFailed()
	{
		Debug.Log ("ADS: CAMPAIGNS FETCH FAILED!");
	}
	
	public void UnityAdsShow()
	{
		Debug.Log ("ADS: SHOW");
	}
	
	public void UnityAdsHide()
	{
		Debug.Log ("ADS: HIDE");
	}
	
	public void UnityAdsVideoCompleted (string rewardItemKey, bool skipped)
	{
		Debug.Log ("ADS: VIDEO COMPLETE : " + rewardItemKey + " - " + skipped);
		// Only an unskipped video earns 50 credits; a skipped one gives nothing.
		if (!skipped)
			GameCredits.setInGameCredits_Add (50);
	}
	
	public void UnityAdsVideoStarted()
	{ 
		Debug.Log ("ADS: VIDEO STARTED!");
	}

	public void getAds(){
		
		UnityEngine.Debug.Log("watch Ads1");
		if (_campaignsAvailable)
		{
			UnityEngine.Debug.Log("watch Ads11");
			UnityAds.show ();
		}
	}
	void Update () {


		// tempCoins is static and holds the last pack clicked, so a success credits whichever pack
		// button was pressed most recently.
		if (GoogleIABEventListener.isSuccess) {
		
				
			GameCredits.setInGameCredits_Add (tempCoins);
			
			// The flag is cleared right after crediting, so one success is counted once.
			GoogleIABEventListener.isSuccess = false;
			// The amount picks the product to consume: 500 → coin1, 1000 → coin2, 2500 → coin3.
			// Any other amount consumes nothing.
			if (tempCoins == 500)
			Prime31.GoogleIAB.consumeProduct("com.nordaro.candyboutique.coin1");	
			if (tempCoins == 1000)
			Prime31.GoogleIAB.consumeProduct("com.nordaro.candyboutique.coin2");
			if (tempCoins == 2500)
			Prime31.GoogleIAB.consumeProduct("com.nordaro.candyboutique.coin3");
		}

		// The login label and credit count are rewritten every frame, so they follow changes made
		// anywhere else.
		if(Facebook.Unity.FB.IsLoggedIn)
		{
			FBText.GetComponent<UILabel>().text="Invite Friends";
		}

		else
			FBText.GetComponent<UILabel>().text="FB Login";

		CreditsText.GetComponent<UILabel> ().text = GameCredits.GetInGameCredits ().ToString ();


		if (Input.GetKeyDown (KeyCode.Escape)) 
		{
			SfxPlayer.instance.playSound (SfxPlayer.instance.ButtonClick);

			// In scene index 4, closing also sets timeScale back to 1 and swaps menu music for
			// game music. With no time-freezes left, it sets isAfterActiveTimeFreeze on
			// GameManeger_OBj.
			if (Application.loadedLevel == 4)
			{
				ShopScrenn.SetActive (false);
				Time.timeScale=1 ;
				if (PowerUps.Get_No_Of_Timefreeze () == 0) 
				{
					GameManeger_OBj.isAfterActiveTimeFreeze=true;
				}

				MusicPlayer.mp.Play(MusicPlayer.mp.GameBG);
				MusicPlayer.mp.StopMusic(MusicPlayer.mp.MenuScreenSound);
			}
			// In scene index 2, Escape hides the popup along with the shop. The back button
			// instead does nothing while the popup is up.
			if (Application.loadedLevel == 2)
			{
				PopUPScreen.SetActive(false);
				ShopScrenn.SetActive(false);
			}
				  
		}
		
		
	}

	public void OnClick_PowerUp_Tab()
	{
		// Each tab shows exactly one of the three panels.
		if (!PopUPScreen.activeSelf) 
		{
		SfxPlayer.instance.playSound (SfxPlayer.instance.ButtonClick);

		Debug.Log ("OnClickpoweruptab");
				PowerUpsScreen.SetActive (true);
				BuyCreditsScreen.SetActive (false);
			FreeCoins.SetActive(false);
		}
	}

	public void OnClick_BuyCredit_Tab()
	{
		if (!PopUPScreen.activeSelf) 
		{		
		SfxPlayer.instance.playSound (SfxPlayer.instance.ButtonClick);
				PowerUpsScreen.SetActive (false);
				BuyCreditsScreen.SetActive (true);
			FreeCoins.SetActive(false);
		}
	}

	public void OnClick_FreeCredit_Tab()
	{
		if (!PopUPScreen.activeSelf) 
		{
		SfxPlayer.instance.playSound (SfxPlayer.instance.ButtonClick);
				PowerUpsScreen.SetActive (false);
				BuyCreditsScreen.SetActive (false);
			FreeCoins.SetActive(true);
		}
	}
	public void OnClick_BackButton()
	{
		if (!PopUPScreen.activeSelf) 
		{

		SfxPlayer.instance.playSound (SfxPlayer.instance.ButtonClick);
			if (Application.loadedLevel == 4)
			{
				ShopScrenn.SetActive (false);
				Time.timeScale=1 ;
				if (PowerUps.Get_No_Of_Timefreeze () == 0) 
				{
					GameManeger_OBj.isAfterActiveTimeFreeze=true;
				}
				MusicPlayer.mp.Play(MusicPlayer.mp.GameBG);
				MusicPlayer.mp.StopMusic(MusicPlayer.mp.MenuScreenSound);
			}
			if (Application.loadedLevel == 2)
			{
				ShopScrenn.SetActive(false);
			}
	}
	}


	public void OnClick_TimeFreeze_Buy()
	{

   	if (!PopUPScreen.activeSelf) {
			SfxPlayer.instance.playSound (SfxPlayer.instance.ButtonClick);
			
			// The balance must be at least 100. For example, 150 credits leaves 50 and adds 5
			// time-freezes, while 99 opens the popup and deducts nothing.
			if (GameCredits.GetInGameCredits () >= 100) {
				
				GameCredits.setInGameCredits_Deduct (100);
				PowerUps.set_TimeFreezeNumber_Add (5);
				// Unlike the back button, buying here never sets isAfterActiveTimeFreeze.
				if (Application.loadedLevel == 2) {
					ShopScrenn.SetActive (false);
				} else if (Application.loadedLevel == 4) {
					ShopScrenn.SetActive (false);
					Time.timeScale = 1;
					MusicPlayer.mp.Play (MusicPlayer.mp.GameBG);
					MusicPlayer.mp.StopMusic (MusicPlayer.mp.MenuScreenSound);
				}
								
			} else {
				
				
				PopUPScreen.SetActive(true);
				
				Debug.Log ("You Dont Have Sufficient Coins");
			}
					}
	}

	public void OnClick_CircleAnimation_Buy()
	{
		if (!PopUPScreen.activeSelf) 
		{
			Debug.Log("ONCLICK CircleAnimation1");
			SfxPlayer.instance.playSound (SfxPlayer.instance.ButtonClick);

			if (GameCredits.GetInGameCredits () >= 100) 
			{

				GameCredits.setInGameCredits_Deduct (100);
				PowerUps.set_CandyAnimationNumber_Add (5);
				// Here scene 2 also resets timeScale to 1, which the time-freeze purchase does not
				// do.
				if( Application.loadedLevel==2)
				{
			Time.timeScale=1;
				ShopScrenn.SetActive(false);
				}
				else if(Application.loadedLevel==4)
				{
					MusicPlayer.mp.Play(MusicPlayer.mp.GameBG);
					MusicPlayer.mp.StopMusic(MusicPlayer.mp.MenuScreenSound);
					ShopScrenn.SetActive(false);
					Time.timeScale=1;
				}

			} 
			else
			{
				Debug.Log ("You Dont Have Sufficient Coins");


				PopUPScreen.SetActive(true);
			}
		}
	}


	public void OnClick_StopBelt_Buy()
	{
		if (!PopUPScreen.activeSelf) 
		{
			
			Debug.Log("ONCLICK StopBelt");
					SfxPlayer.instance.playSound(SfxPlayer.instance.ButtonClick);
			if (GameCredits.GetInGameCredits () >= 100) 
			{

				GameCredits.setInGameCredits_Deduct (100);
				PowerUps.No_Of_BeltOption+=5;

				PowerUps.set_No_OfBeltOptions_Add(5);
				if( Application.loadedLevel==2)
				{
				ShopScrenn.SetActive(false);
				Time.timeScale=1;
				}
				else if(Application.loadedLevel==4)
				{
					MusicPlayer.mp.Play(MusicPlayer.mp.GameBG);
					MusicPlayer.mp.StopMusic(MusicPlayer.mp.MenuScreenSound);
					ShopScrenn.SetActive(false);
					Time.timeScale=1;
				}
			
		
			} 
			else 
			{
				
				PopUPScreen.SetActive(true);
				Debug.Log ("You Dont Have Sufficient Coins");
			}
		}
	}



	public void OnClick_Coinpack_1()
	{
		
		Debug.Log("ONCLICK coinpack 1");
				SfxPlayer.instance.playSound(SfxPlayer.instance.ButtonClick);
		// The amount is set before the purchase starts, so Update credits it once the listener
		// reports success.
		tempCoins = 500;
		Prime31.GoogleIAB.purchaseProduct("com.nordaro.candyboutique.coin1");

	}
	
	public void OnClick_Coinpack_2()
	{
		
		Debug.Log("ONCLICK coinpack 2");
				SfxPlayer.instance.playSound(SfxPlayer.instance.ButtonClick);
		tempCoins = 1000;
		Prime31.GoogleIAB.purchaseProduct("com.nordaro.candyboutique.coin2");
		
	}
	
	public void OnClick_Coinpack_3()
	{
		
		Debug.Log("ONCLICK coinpack 3");
				SfxPlayer.instance.playSound(SfxPlayer.instance.ButtonClick);
		tempCoins = 2500;
		Prime31.GoogleIAB.purchaseProduct("com.nordaro.candyboutique.coin3");


		
	}
	
	
	
	public void OnClick_FB()
	{
		SfxPlayer.instance.playSound (SfxPlayer.instance.ButtonClick);

	// When logged in, this sends an invite; otherwise it starts a login through fbInstance if one
	// is set.
	if (Facebook.Unity.FB.IsLoggedIn)
	{
		fbInstance.invite();
	}
	else
		if (fbInstance != null)
		fbInstance.CallFBLogin();
	}


	public void OnClick_WatchAd()
	{

		SfxPlayer.instance.playSound (SfxPlayer.instance.ButtonClick);
		Debug.Log ("ONCLICK Watch Ads");
		// Nothing plays unless UnityAds has already reported campaigns available.
		getAds ();

	}

	public void ONClick_BuyOnPopup()
	{
	}

}
