/*
 * Keeps credits in a static field mirrored to PlayerPrefs; the first run seeds 50 and sets a flag
 * so later runs reload the saved total.
 */
using UnityEngine;

public class GameCredits : MonoBehaviour {
	public static int InGameCredit;
	void Start () 
	{
		SetCredits_Initial();
	}

	void SetCredits_Initial()
	{
		if(PlayerPrefs.GetInt("FirstTimeCreditsCheck")==0)
		{
			InGameCredit=50;
			PlayerPrefs.SetInt("FirstTimeCreditsCheck",2);
		}else{
			int savedCredits=PlayerPrefs.GetInt("InGameCredits");
			InGameCredit=savedCredits;
		}
		PlayerPrefs.SetInt("InGameCredits",InGameCredit);
	}
	
	// Get credits
	public static int GetInGameCredits()
	{
		// Reads PlayerPrefs rather than the field, which matches once Start has saved.
		int savedCredits=PlayerPrefs.GetInt("InGameCredits");
		return savedCredits;
	}
	// ADD and DEDUCT credits 
	public static void setInGameCredits_Add(int credits)
	{
		InGameCredit = InGameCredit + credits;
		PlayerPrefs.SetInt("InGameCredits",InGameCredit);
	}
	
	 public static void setInGameCredits_Deduct(int credits){
		 // No lower bound, so the balance can go negative.
		 InGameCredit = InGameCredit-credits;
		 PlayerPrefs.SetInt("InGameCredits",InGameCredit);
	 }
	 
	
	
	
	
	void Update () 
	{
		
	}
}
