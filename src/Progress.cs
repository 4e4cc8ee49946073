/*
 * Drives the experience bar's x scale from the stored experience and shows the static Rank in a
 * label. Start loads rank and experience, and both default to 1 on a first run.
 */
using UnityEngine;

public class Progress : MonoBehaviour {


	Vector3 v;

	public static int Experiance;
	public static int Rank;
	float increment=1f;
	public GameObject RankText;
	bool isBarFill;


	void Start()
	{
		set_Initial_Rank ();
		set_Initial_Exp ();
		isBarFill = false;
	}



	
	void set_Initial_Rank()
	{

		if (PlayerPrefs.GetInt ("FirstTymRank") == 0 && GetRank () == 0) {
			PlayerPrefs.SetInt ("FirstTymRank", 1);
			Rank = 1;
		} else {
			Rank = PlayerPrefs.GetInt ("Rank");
		}

		PlayerPrefs.SetInt ("Rank", Rank);

	}

	void set_Initial_Exp()
	{
		if (PlayerPrefs.GetInt ("FirstTymExp") == 0 && GetExperiance () == 0) {
			PlayerPrefs.SetInt ("FirstTymExp", 1);
			Experiance = 1;
		} else {
			Experiance = PlayerPrefs.GetInt ("Exp");
		} 
		PlayerPrefs.SetInt ("Exp", Experiance);

	}
	
	public static void SetRank(int rank)
	{
		PlayerPrefs.SetInt ("Rank",rank);
	}

	public static int GetRank()
	{
		return PlayerPrefs.GetInt ("Rank");
	}
	
	public static void SetExp(int exp)
	{
		PlayerPrefs.SetInt ("Exp",exp);
	}

	public static int GetExperiance()
	{
		return PlayerPrefs.GetInt ("Exp");
	}
	
	void Update () {

		RankText.GetComponent<UILabel> ().text = Rank.ToString();

		// The bar grows by 1% per frame. Above 100 experience it first fills to 100, restarts at
		// 1, fills to the remainder and then stores that remainder. For example, 130 fills to 1.0,
		// restarts, stops at 0.3 and saves 30. Rank is not changed here.
		if (GetExperiance () > 100) {
			int Exp=GetExperiance()-100;
			if(increment<100.0f && !isBarFill)
				increment=increment+1;
			else if(!isBarFill)
				{
				isBarFill=true;
				increment=1f;
				}

			if(increment<Exp && isBarFill)
				increment=increment+1;
			else if(isBarFill)
				{
					isBarFill=false;
					SetExp(Exp);
				}

		} else {
			if(increment<GetExperiance())
				increment=increment+1;
		}
		transform.localScale = new Vector3 (increment/100, 1,0);
						
	}
}
