/*
 * Handles the help screen's two buttons, each of which plays the click sound first. Play stops the
 * menu music, loads the Main scene and sets UIManeger.isPressedHelpPlayButton, and Back returns to
 * MenuScreen.
 */
using UnityEngine;

public class HelpScreen : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		Debug.Log ("In helpScreen Start");


	  }
	  

	 

	void Update () {

	  }


	public void OnClickPlay_HelpScreen()
		{

		Debug.Log ("OnClickPlayAtHelpscreen");
		SfxPlayer.instance.playSound (SfxPlayer.instance.ButtonClick);
		MusicPlayer.mp.StopMusic(MusicPlayer.mp.MenuScreenSound);
		Application.LoadLevel ("Main");
		UIManeger.isPressedHelpPlayButton = true;
		}

	public void OnClickBack_HelpScreen()
	{
		Debug.Log ("OnClickBack");
		SfxPlayer.instance.playSound (SfxPlayer.instance.ButtonClick);
		Application.LoadLevel ("MenuScreen");


	}



}
