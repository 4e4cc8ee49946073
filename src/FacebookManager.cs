using UnityEngine;
using Facebook.Unity;

public class FacebookManager : MonoBehaviour {

	public static ShopScreen GameCredit;

	/// <summary>
	/// Kept across scenes like the music player; hands itself to the screens that log in, invite and share.
	/// </summary>
	void Awake () {
		DontDestroyOnLoad(gameObject);
		ShopScreen.fbInstance = this;
		UIManeger.FBInstance = this;
		UIManegerMenu.FBInstance = this;
	}

	public void CallFBLogin()
	{
		Debug.Log ("FB login");
		FB.LogIn ();
	}

	public void invite()
	{
		FB.Invite ("Come and sort candies with me!");
	}

	public void postOnWall(string caption, string text)
	{
		FB.Post (caption, text);
	}

	/// <summary>
	/// The first login pays 50 credits once; the check key keeps later logins from paying again.
	/// </summary>
	public void FBFirstLoginCheck()
	{
		if (FB.IsLoggedIn && PlayerPrefs.GetInt ("FBFirstLoginCheck") == 0)
		{
			GameCredits.setInGameCredits_Add (50);
			PlayerPrefs.SetInt ("FBFirstLoginCheck", 2);
		}
	}
}
