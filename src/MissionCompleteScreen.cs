/*
 * Slides the mission-complete screen's elements in from offsets and keeps the share button in step
 * with the Facebook login state. Start stops the gameplay music, records the resting positions and
 * then displaces the elements. The mission banner, pipes and candy top go up 1 unit, the character
 * face and Continue go right 1 unit, and MainMenu goes left 1 unit. Update moves each one back at
 * a fixed rate until it passes its recorded position.
 */
using UnityEngine;

public class MissionCompleteScreen : MonoBehaviour {

 public GameObject	Mission;
 public GameObject CandyTop;
 public GameObject	Pipes;
 public GameObject CharacterFace;
 public GameObject Continue;
 public GameObject	MainMenu;
 Vector3 Mission_pos;

 Vector3 Pipes_pos;
 Vector3 CandyTop_pos;
 Vector3 CharacterFace_pos;
 Vector3 Continue_pos;
 Vector3 MainMenu_pos;

	public GameObject ShareButton;
	float speed=2f;
	void Start () {
		MusicPlayer.mp.StopMusic (MusicPlayer.mp.GameBG);

		Mission_pos = Mission.transform.position;
		Pipes_pos = Pipes.transform.position;
		CandyTop_pos = CandyTop.transform.position;
		MainMenu_pos = MainMenu.transform.position;
		Continue_pos = Continue.transform.position;
		CharacterFace_pos = CharacterFace.transform.position;
		
		Mission.transform.position = new Vector3 (Mission.transform.position.x, Mission.transform.position.y + 1 , Mission.transform.position.z );

		Pipes.transform.position = new Vector3 (Pipes.transform.position.x, Pipes.transform.position.y + 1 , Pipes.transform.position.z );

		CandyTop.transform.position = new Vector3 (CandyTop.transform.position.x, CandyTop.transform.position.y + 1, CandyTop.transform.position.z);
	  
		CharacterFace.transform.position = new Vector3 (CharacterFace.transform.position.x+1, CharacterFace.transform.position.y , CharacterFace.transform.position.z );
		
		MainMenu.transform.position = new Vector3 (MainMenu.transform.position.x-1, MainMenu.transform.position.y, MainMenu.transform.position.z);
		
		Continue.transform.position = new Vector3 (Continue.transform.position.x+1, Continue.transform.position.y , Continue.transform.position.z );

	  }
	  	
	/// <summary>
	/// This is checked every frame, so the share button appears as soon as a login completes while
	/// the screen is open.
	/// </summary>
	void Update () {
		if (Facebook.Unity.FB.IsLoggedIn) {
						ShareButton.SetActive (true);
				} else {

			ShareButton.SetActive(false);

				}
		// There is no snap back here, because movement simply stops once the position is passed.
		// An element can therefore end up to one frame's step beyond its target; at 2 units/s and
		// 30 fps that is at most about 0.067 units.
		if(Mission.transform.position.y>Mission_pos.y)
			Mission.transform.Translate(Vector3.down * Time.deltaTime * speed);
		if(Pipes.transform.position.y>Pipes_pos.y)
			Pipes.transform.Translate(Vector3.down * Time.deltaTime * speed);

		if(CandyTop.transform.position.y>CandyTop_pos.y)
			CandyTop.transform.Translate(Vector3.down * Time.deltaTime * speed/2);

		if(CharacterFace.transform.position.x>CharacterFace_pos.x)
			CharacterFace.transform.Translate(Vector3.left * Time.deltaTime * speed);

		if(Continue.transform.position.x>Continue_pos.x)
			Continue.transform.Translate(Vector3.left * Time.deltaTime * speed);

		if(MainMenu.transform.position.x<MainMenu_pos.x)
			MainMenu.transform.Translate(Vector3.right * Time.deltaTime * speed);

	  }

		
											
}
