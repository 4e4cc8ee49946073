/*
 * Shows the time-freeze count and handles its button. With stock left and no freeze running, a
 * click sets the static isActiveTimeFreeze, which PowerUps reads to allow power-ups, and spends
 * one freeze. At zero it stops the music, hides the freeze screen, pauses and opens the shop.
 */
using UnityEngine;

public class TimeFreezeManeger : MonoBehaviour {

	public GameObject TimeFreezeScreen;
	public GameObject No_OfTimeFreeze;
	public GameObject ShopScreen;
	public static bool isActiveTimeFreeze;
	public static GameManeger Game_Obj=null;



	void Start () {
		isActiveTimeFreeze = false;
	  }
	
	void Update () {
		No_OfTimeFreeze.GetComponent<UILabel> ().text = "X "+PowerUps.No_Of_TimeFreeze.ToString();
	  }

	
   public void OnClickFreezeButton()

	{
		if (PowerUps.No_Of_TimeFreeze > 0 && ! isActiveTimeFreeze) {
			isActiveTimeFreeze = true;
			PowerUps.set_TimeFreezeNumber_deduct (1);


			Debug.Log ("in time freeze ");
		} else if(PowerUps.No_Of_TimeFreeze==0) {
			
		 MusicPlayer.mp.StopMusic(MusicPlayer.mp.GameBG);
			Game_Obj.TimeFreezeScreen.SetActive(false);
			Time.timeScale=0;
			ShopScreen.SetActive (true);
			
			}
				
	}

  
}
