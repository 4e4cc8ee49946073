/*
 * Runs the first splash. Awake fetches the Neocortex instance and locks the screen to portrait.
 * Start logs an analytics event and starts a coroutine. The coroutine waits one frame plus 3 s,
 * then polls isHttpDone every half second and loads the Splash scene once it returns true.
 */
using UnityEngine;
using System.Collections;

public class StartSplash : MonoBehaviour {

	private NeocortexData.Neocortex ncObj;
	
	// Use this for initialization
	void Awake () {
		
		Debug.Log ("[MY] before calling getInstance in Awake");
		ncObj = NeocortexData.Neocortex.getInstance ();
		
		// Only portrait autorotation stays enabled, so landscape and upside-down orientations are
		// refused.
		Screen.orientation = ScreenOrientation.Portrait;
		Screen.autorotateToLandscapeLeft = false;
		Screen.autorotateToLandscapeRight = false;
		Screen.autorotateToPortrait = true;
		Screen.autorotateToPortraitUpsideDown = false;
		Debug.Log ("[MY]  Awake Ended");
	}
	
	// Use this for initialization
	void Start () {
		
		Debug.Log("in start ");
		StartCoroutine (SwitchSplashScreen ());
		
		
		FlurryAgent.Instance.logEvent("OnSplash");
		
	}
	
	public static void currentState(int i)
	{
		
	}
	
	IEnumerator SwitchSplashScreen() {
		
		Debug.Log ("[MY] Splash Ienumerator Starts");
		yield return 0;
		
		yield return new WaitForSeconds(3f);
		
		
		currentState (1);
		Debug.Log ("[MY] Unity_Android post");
		// The loop has no limit. It keeps polling every 0.5 s until isHttpDone returns true.
		while(true)
		{
			Debug.Log("[MY] while True loop");
			if (ncObj.isHttpDone()) {
				Debug.Log ("[MY] Scene Loading...");
				Application.LoadLevel("Splash");
				break;
			}
			
			yield return new WaitForSeconds(0.5f);
			Debug.Log ("[MY] Waiting request Neocortex  2");
		}
		
		Debug.Log ("[MY] Waiting request Neocortex 3");
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
