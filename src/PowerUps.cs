/*
 * Keeps the player's counts of three power-ups (candy animation, belt option and time freeze) in
 * static fields mirrored into PlayerPrefs. It shows the in-game power-up buttons by level and, on
 * click, spends a power-up or opens the shop when none are left. Start loads each count and grants
 * one of each on a first run. The static add and deduct methods change a field and write it back
 * to its key at once, so other classes such as TimeFreezeManeger can spend counts without touching
 * the keys.
 */
using UnityEngine;

public class PowerUps : MonoBehaviour {

	public GameObject GamePlay;
	public GameObject CircleAnimation;
	public GameObject BeltStopAnimation;
	public GameObject Shop_Screen;

	public GameObject CircleAnim_SHopscreen;
	public GameObject BeltOption_ShopScreen;
	public static int No_Of_TimeFreeze;
	public static int No_Of_CandyANimation;
	public GameObject BeltOptionText;
	public GameObject CandyAnimationText;
	public static int No_Of_BeltOption=0;
	public static bool isCandyAnimationPressed;
	public static bool isBeltOptionPressed;

	public static GameManeger GameMnger;
	void Start () {
	isCandyAnimationPressed=false;
		GetBeltOptions ();
		Get_TimeFreezeNumber ();
		Get_CandyAnimationNumber ();
	  }


	void GetBeltOptions()
	{ 
	
		// PlayerPrefs.GetInt returns 0 for a missing key, so a check flag of 0 means a first run.
		// In that case the count starts at 1 and the flag becomes 2, so later runs load the stored
		// count instead. The write below stores the count in both cases.
		if(PlayerPrefs.GetInt("BeltOptionCheck")==0)
		{
		    No_Of_BeltOption=1;
		    PlayerPrefs.SetInt("BeltOptionCheck",2);
		}
		else
		{
	     No_Of_BeltOption=PlayerPrefs.GetInt("BeltOption_number");
		} 
		PlayerPrefs.SetInt("BeltOption_number",No_Of_BeltOption);
	
	}
 

	 public static void set_No_OfBeltOptions_Deduct(int number)
	  {
		No_Of_BeltOption=No_Of_BeltOption-number;
	    PlayerPrefs.SetInt("BeltOption_number",No_Of_BeltOption);
	   }
	 public static void set_No_OfBeltOptions_Add(int number)
	  {
		No_Of_BeltOption=No_Of_BeltOption+number;
		PlayerPrefs.SetInt("BeltOption_number",No_Of_BeltOption);
	  }


	void Get_TimeFreezeNumber()
	{

		if(PlayerPrefs.GetInt("TimeFreezeCheck")==0)
		{
			No_Of_TimeFreeze=1;
			PlayerPrefs.SetInt("TimeFreezeCheck",2);
		}
		else 
		{
			No_Of_TimeFreeze=PlayerPrefs.GetInt("NumberOfTimeFreeze");
		} 
		PlayerPrefs.SetInt("NumberOfTimeFreeze", No_Of_TimeFreeze);

	}
 
	
     public static int Get_No_Of_Timefreeze()
	 {
		return PlayerPrefs.GetInt("NumberOfTimeFreeze");
	 }

	
	public static void set_TimeFreezeNumber_deduct(int number)
	 {
		No_Of_TimeFreeze=No_Of_TimeFreeze-number;
		PlayerPrefs.SetInt("NumberOfTimeFreeze",No_Of_TimeFreeze);
	  }

	public static void set_TimeFreezeNumber_Add(int number)
	{
		No_Of_TimeFreeze=No_Of_TimeFreeze+number;
		PlayerPrefs.SetInt("NumberOfTimeFreeze",No_Of_TimeFreeze);
	}


	void Get_CandyAnimationNumber()
	{
		if(PlayerPrefs.GetInt("CandyAnimationCheck")==0)
		{
			No_Of_CandyANimation=1;
			PlayerPrefs.SetInt("CandyAnimationCheck",2);
		}
		else 
		{
			No_Of_CandyANimation=PlayerPrefs.GetInt("NumberOfCandyAnimation");
		} 
		PlayerPrefs.SetInt("NumberOfCandyAnimation",No_Of_CandyANimation);

	}


	public static void set_CandyAnimationNumber_deduct(int number)
	{
		No_Of_CandyANimation=No_Of_CandyANimation-number;
		PlayerPrefs.SetInt("NumberOfCandyAnimation",No_Of_CandyANimation);
	}

	public static void set_CandyAnimationNumber_Add(int number)
	{
		No_Of_CandyANimation=No_Of_CandyANimation+number;
		PlayerPrefs.SetInt("NumberOfCandyAnimation",No_Of_CandyANimation);
	}
	

	void Update () {
		AnimationActivation ();
	}

	void AnimationActivation()
	{
		// This is evaluated every frame. The candy button shows from level 3 and the belt button
		// from level 4, but only while gameplay is visible and GameManeger.Speed is non-zero. For
		// a count of 3 the labels read "3X" and "X3".
		if (GamePlay.activeSelf && GameManeger.Get_Level() >2 && GameManeger.Speed!=0.0f) {
			CircleAnimation.SetActive (true);
			CandyAnimationText.GetComponent<UILabel> ().text = No_Of_CandyANimation.ToString()+"X";


		} else {
			CircleAnimation.SetActive (false);
		}

		if (GamePlay.activeSelf && GameManeger.Get_Level() >3 && GameManeger.Speed!=0.0f) {

			BeltStopAnimation.SetActive (true);
			BeltOptionText.GetComponent<UILabel> ().text ="X"+No_Of_BeltOption.ToString();
		} else {
			BeltStopAnimation.SetActive (false);
		}
	}

	public void OnClickCandyAnimation()
	{
		// The candy animation is usable only while the game-over timer is still running or a time
		// freeze is active, and not while CandyEach.isMoveUp is set. A positive count is spent at
		// most once until isCandyAnimationPressed is cleared. With a count of 0 the game pauses
		// and the shop opens with the entries unlocked at the current level.
		if (GameMnger.GameOverTimer > 0 || TimeFreezeManeger.isActiveTimeFreeze) {
			if (!CandyEach.isMoveUp) {
				if (No_Of_CandyANimation > 0 && !isCandyAnimationPressed) {
					isCandyAnimationPressed = true;
					set_CandyAnimationNumber_deduct (1);
					GameMnger.Ienum_Start_candy = true;
				} else if (No_Of_CandyANimation == 0) {
					Time.timeScale = 0;
					Shop_Screen.SetActive (true);
					if (GameManeger.Get_Level () > 2)
						CircleAnim_SHopscreen.SetActive (true);
				
						if (GameManeger.Get_Level () > 3)
							BeltOption_ShopScreen.SetActive (true);
				
				}
			}
		}
	}
   public void OnClickBeltOption()
   {

		SfxPlayer.instance.playSound (SfxPlayer.instance.ButtonClick);
		// The gating matches the candy animation. Here, spending only sets isBeltOptionPressed,
		// and running out also stops the gameplay music before the shop opens.
		if (GameMnger.GameOverTimer > 0 || TimeFreezeManeger.isActiveTimeFreeze) {
			if (!CandyEach.isMoveUp) {
				if (No_Of_BeltOption > 0 && !isBeltOptionPressed) {
					isBeltOptionPressed = true;
					set_No_OfBeltOptions_Deduct (1);
				} else if (No_Of_BeltOption == 0) {
					MusicPlayer.mp.StopMusic(MusicPlayer.mp.GameBG);
					Time.timeScale = 0;
					Shop_Screen.SetActive (true);
					if (GameManeger.Get_Level () > 2)
						CircleAnim_SHopscreen.SetActive (true);
				
						if (GameManeger.Get_Level () > 3)
							BeltOption_ShopScreen.SetActive (true);
					
				}
			}
		}

	}
								 

	
}
