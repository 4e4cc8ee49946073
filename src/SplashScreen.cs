/*
 * Shows a loading counter that rises from 0 by one every 0.03 s. Once the counter passes 100, it
 * loads MenuScreen and plays the menu music.
 */
using UnityEngine;

public class SplashScreen : MonoBehaviour {


	public int LoadingTime;
	public UILabel LoadingText;
	float counter;
	void Start () {
	
		LoadingTime = 0;		
		counter = 0.03f;
	}
	
	// Update is called once per frame
	void Update () {
		LoadingText.text = LoadingTime.ToString ();
		counter -= Time.deltaTime;
				// The cap at 101 stops the count there. Reaching 101 steps at 0.03 s each takes
				// about 3 s plus frame rounding.
				if (counter <= 0 && LoadingTime < 101) {
						LoadingTime++;
						counter = 0.03f;
				}

		if (LoadingTime > 100) {
			Application.LoadLevel("MenuScreen");
			MusicPlayer.mp.Play(MusicPlayer.mp.MenuScreenSound);
				}

	}

	public void TimeCounter()
	{

	}
}
