/*
 * Polls every frame for a click on the object tagged PauseButton. When it finds one while the game
 * runs at a time scale of exactly 1, it pauses the game: time scale goes to 0, the pause screen is
 * shown, the gameplay music stops and Neocortex.onPauseMenuG is called.
 */
using UnityEngine;
using NeocortexData;

public class PauseGame : MonoBehaviour {
	public GameObject PauseScreen;


	void Start () {
	
	  }
	  
	void Update () {
		if (Time.timeScale == 1.0f) {
		}
		OnClickPauseButton_GamePlay ();
	  }

	public void OnClickPauseButton_GamePlay()
	{
		// SetCameraSize's LateUpdate runs first. The mouse position is then normalized to 0..1,
		// mapped through the inverse of SetCameraSize's matrix and scaled by touchPointMultiplier
		// around originDelta. The result is cast as a 2D ray along the camera's forward axis for
		// up to 100 units.
		SetCameraSize.scs.LateUpdate ();
		Vector3 touchpoint = Input.mousePosition;
		touchpoint.x /= Screen.width;
		touchpoint.y /= Screen.height;
		touchpoint = SetCameraSize.scs.m.inverse.MultiplyPoint (touchpoint);
		touchpoint.x -= SetCameraSize.scs.originDelta.x;
		touchpoint.y -= SetCameraSize.scs.originDelta.y;
		touchpoint.x *= SetCameraSize.scs.touchPointMultiplier.x;
		touchpoint.y *= SetCameraSize.scs.touchPointMultiplier.y;
		touchpoint.x += SetCameraSize.scs.originDelta.x;
		touchpoint.y += SetCameraSize.scs.originDelta.y;
		Vector3 screenpoint = Camera.main.ViewportPointToRay (touchpoint).origin;
		Vector2 screenRayPoint = new Vector2 (touchpoint.x, touchpoint.y);
		RaycastHit2D check_Obj_Hit = Physics2D.Raycast (screenRayPoint, Camera.main.transform.forward, 100);

		if (Input.GetMouseButtonDown (0) && check_Obj_Hit.collider!=null) 
		{
			if(check_Obj_Hit.collider.gameObject.tag=="PauseButton")
			if (Time.timeScale == 1.0f) {
			          Time.timeScale = 0;
				      PauseScreen.SetActive (true);
				      MusicPlayer.mp.StopMusic (MusicPlayer.mp.GameBG);
				      Neocortex.onPauseMenuG (Neocortex.AdPlacement.Neocortex_Bottom);
			            }
		  } 

	}
												

																											
}
