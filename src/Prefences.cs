/*
 * Stores the sound on/off switch in PlayerPrefs as 1 or 0, reads a missing key as on, and exposes
 * itself through the static p.
 */
using UnityEngine;

public class Prefences : MonoBehaviour {


	public static Prefences p;

	private bool _isSoundActive;
	private bool _isSwipeActive;
	void Awake()
	{
		p = this;

		// Writes the current value back, so on a first run the default 1 gets saved.
		setSound (IsSoundActive ());
		
	}


	public void setSound(bool val)
	{
		PlayerPrefs.SetInt ("isSoundActive", val ? 1 : 0);
	}

	public bool IsSoundActive()
	{
		return PlayerPrefs.GetInt ("isSoundActive", 1) == 1;
	}
}
