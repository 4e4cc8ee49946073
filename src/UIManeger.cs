/*
 * Handles the gameplay-scene buttons for mission start, mission complete, pause, game over and
 * sharing. Most handlers play the click sound, clear CandyEach.Score and CandyEach.isMoveUp,
 * switch music, and then either toggle panels or reload a scene. The static
 * isPressedHelpPlayButton is set by the menu and help screens before they load Main.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;


public class UIManeger : MonoBehaviour {
	
	
	public GameObject GamePlay;
	public GameObject MissionStart;
	public GameObject Missionfailed;
	public GameObject MissionComplete;
	public GameObject PauseScreen;
	public GameObject ProgressBar;
	public static bool isPressedHelpPlayButton;
	public static FacebookManager FBInstance;



	void Start () {
   
	 }
	  	
	void Update () {
	  }


    public void OnClickNext_MIssionStart(){
		
		  SfxPlayer.instance.playSound (SfxPlayer.instance.ButtonClick);
		GamePlay.SetActive (true);
		MusicPlayer.mp.StopMusic (MusicPlayer.mp.MenuScreenSound);
		MusicPlayer.mp.Play (MusicPlayer.mp.GameBG);
		Application.LoadLevel (Application.loadedLevel);
		ProgressBar.SetActive (false);
		MissionStart.SetActive (false);
		CandyEach.isMoveUp = false;
	  }


	  public void OnClickMainMenu_MIssionStart(){
		CandyEach.Score=0;
		SfxPlayer.instance.playSound (SfxPlayer.instance.ButtonClick);
		Application.LoadLevel ("MenuScreen");
		MusicPlayer.mp.StopMusic (MusicPlayer.mp.GameBG);
		MusicPlayer.mp.Play (MusicPlayer.mp.MenuScreenSound);
		ProgressBar.SetActive (false);
		CandyEach.isMoveUp = false;
	  }

	public void OnClickNext_MissionComplete(){
		CandyEach.Score=0;
		SfxPlayer.instance.playSound (SfxPlayer.instance.ButtonClick);
		MusicPlayer.mp.StopMusic (MusicPlayer.mp.GameBG);
		MissionComplete.SetActive (false);
		ProgressBar.SetActive (false);
		// This returns from the complete panel to the start panel without reloading. The gameplay
		// music is stopped and does not restart until Next is pressed on the start panel.
		MissionStart.SetActive (true);
		ProgressBar.SetActive (false);
		CandyEach.isMoveUp = false;

	  }

	public void OnClickRestart_AtPause(){
		CandyEach.Score=0;
		CandyEach.Score = 0;
		SfxPlayer.instance.playSound (SfxPlayer.instance.ButtonClick);
		// Time.timeScale is global and stays at 0 across scene loads, so the restart and main-menu
		// handlers must set it back to 1 after PauseGame has set it to 0.
		Time.timeScale = 1f;
		MusicPlayer.mp.Play (MusicPlayer.mp.GameBG);
		Application.LoadLevel (Application.loadedLevel);
		ProgressBar.SetActive (false);
		CandyEach.isMoveUp = false;
	}

	public void OnClickRestart_AtGameOver(){

		CandyEach.Score = 0;
		SfxPlayer.instance.playSound (SfxPlayer.instance.ButtonClick);
		Missionfailed.SetActive (false);
		GamePlay.SetActive (true);
		Application.LoadLevel (Application.loadedLevel);
		MusicPlayer.mp.Play (MusicPlayer.mp.GameBG);
		ProgressBar.SetActive (false);
		CandyEach.isMoveUp = false;
	}

	public void OnClickResume_AtPause(){
		SfxPlayer.instance.playSound (SfxPlayer.instance.ButtonClick);
		MusicPlayer.mp.Play(MusicPlayer.mp.GameBG);
		// This is the counterpart of PauseGame. Setting the time scale back to 1 lets PauseGame
		// accept the next pause click, because it only pauses at a time scale of exactly 1.
		Time.timeScale = 1f;
		PauseScreen.SetActive (false);
		ProgressBar.SetActive (false);


	}

	public void OnClickMainMenu_AtPause(){
		CandyEach.Score=0;
		SfxPlayer.instance.playSound (SfxPlayer.instance.ButtonClick);
		Time.timeScale = 1f;
		Application.LoadLevel ("MenuScreen");
		MusicPlayer.mp.Play (MusicPlayer.mp.MenuScreenSound);
		ProgressBar.SetActive (false);
	}

	public void OnClick_ShareButton(){
		SfxPlayer.instance.playSound (SfxPlayer.instance.ButtonClick);
		if (Facebook.Unity.FB.IsLoggedIn) {
						// The posted level is Get_Level() - 1, the level just finished. When the
						// player is not logged in, this starts a login instead and posts nothing.
						FBInstance.postOnWall ("Candy Boutique Level " + (GameManeger.Get_Level () - 1) + " Finished Successfully", "Yippeeeee!!! My RANK is " + Progress.GetRank () + " .");
				} else {
						FBInstance.CallFBLogin ();
						FBInstance.FBFirstLoginCheck ();
		}
		}



       
}
