/*
 * Handles the menu-screen buttons for play, help, sound toggle, Facebook login, shop and more
 * apps. While the shop panel is open, the play, help, Facebook, shop and more-apps buttons do
 * nothing. Update hides the Facebook button once the player is logged in and shows the shop button
 * from level 5 on.
 */
using UnityEngine;
using NeocortexData;
using Facebook.Unity;


public class UIManegerMenu : MonoBehaviour {

	public GameObject ShopScreen;
	public GameObject ShopButton;
	public GameObject BeltOption;
	public GameObject CircleAnimation;
	public GameObject FBButton; 
	public GameObject sound_On;
	public GameObject sound_of;
	public static FacebookManager FBInstance;

	void Start () {
	  }
	  	
	void Update () {
		if (FB.IsLoggedIn) {
			FBButton.SetActive(false);
		}

		if (GameManeger.Get_Level () > 4)
						ShopButton.SetActive(true);
	  }

													
	public void OnClickPlay_MenuScreen()										
		{
				Debug.Log ("OnClickPlayOnmenuScreen");

		if(ShopScreen.activeSelf==false){
			SfxPlayer.instance.playSound (SfxPlayer.instance.ButtonClick);
			// Levels 1 and 2 go through the help screen first. From level 3 on, Main loads
			// directly with isPressedHelpPlayButton set, as the help screen's Play button does.
			if (GameManeger.Get_Level () < 3) 
				Application.LoadLevel ("HelpScreen");
			else {
				Application.LoadLevel ("Main");
				UIManeger.isPressedHelpPlayButton = true;
			}
		}

		Debug.Log ("OnClickPlayOnmenuScreenAfter");
	}

    public void OnClickHelp_MenuScreen()
	 {
		if(ShopScreen.activeSelf==false){
		Debug.Log ("OnClickHelp");
		SfxPlayer.instance.playSound (SfxPlayer.instance.ButtonClick);
		Application.LoadLevel ("HelpScreen");
		}
	 }

    public void OnClickMusic_MenuScreen_SoundOn()
	  {
		Debug.Log ("OnClickSoundON");
		// The two sound buttons swap visibility, and whichever one is active decides the action.
		// The choice is stored through Prefences.p.setSound.
		if (sound_On.activeSelf) {
			Prefences.p.setSound (false);
			MusicPlayer.mp.StopMusic ();
			sound_On.SetActive (false);
			sound_of.SetActive (true);
		}
		SfxPlayer.instance.playSound (SfxPlayer.instance.ButtonClick);
		
	  }

	public void OnClickMusic_MenuScreen_SoundOFF()
	  {
		Debug.Log ("OnClickSoundOFF");
		if (sound_of.activeSelf)
		{
			sound_of.SetActive (false);		
			sound_On.SetActive (true);		
			Prefences.p.setSound (true);
			MusicPlayer.mp.Play (MusicPlayer.mp.MenuScreenSound);
		}


	 }

	
	//CallingFBScreen
	public void OnClickFBButton()
	 {
	 	Debug.Log ("OnClickFB");
		if(ShopScreen.activeSelf==false){
		SfxPlayer.instance.playSound (SfxPlayer.instance.ButtonClick);
		
		if (FB.IsLoggedIn) {
			Debug.Log ("Hide FB Texure");
		} else {

				// FBInstance is a static set by other code; if it is unset, the login is skipped.
				if (FBInstance != null) {
						FBInstance.CallFBLogin();
				}

		}
		}
		
	 }

    public void OnClickShop_MenuScreen()
	 {
		if(ShopScreen.activeSelf==false){
		SfxPlayer.instance.playSound (SfxPlayer.instance.ButtonClick);
		
		ShopScreen.SetActive (true);
		// Shop entries unlock with level: the circle animation above level 2 and the belt option
		// above level 3, matching the in-game buttons in PowerUps.
		if(GameManeger.Get_Level()>2)
			CircleAnimation.SetActive(true);
				
				if(GameManeger.Get_Level()>3)
					BeltOption.SetActive(true);
		}

		
	 }

	public void onClick_LeaderBoard()
		{
 
		}
 
	public void OnClickMoreButton ()
	{
		
		if(ShopScreen.activeSelf==false){
			Debug.Log ("showmoreapps");
			Neocortex.showMoreAppsG ();			
		}
		}





}
