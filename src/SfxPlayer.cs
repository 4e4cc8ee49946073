/*
 * Plays one-shot sound effects through a persistent pool of AudioSourceCacheSize sources, reached
 * as instance. playSound rotates through the pool so overlapping effects land on different
 * sources, and does nothing while sound is off.
 */
using UnityEngine;

public class SfxPlayer : MonoBehaviour {
public static SfxPlayer instance ;
	public AudioClip CandySwipe;
	public AudioClip LaughFace;
	public AudioClip AngryFace;
	public AudioClip ButtonClick;
	public AudioClip MissionSuceess;
	public AudioClip MissionFail;
	public AudioClip BeltReturn;
	public AudioClip Blast;

	public AudioSource[] aS;
	public int AudioSourceCacheSize;
	private int size;
	private int activeIndex;
	float volume = 1f;

	// Use this for initialization
	void Awake () {

		instance = this;
		DontDestroyOnLoad(gameObject);
	}

	void Start()
	{

		// The pool is created here in Start, so playSound needs this to have run first.
		aS = new AudioSource[AudioSourceCacheSize];
		size = aS.Length;
		
		for (int i = 0; i < size; i++) 
		{
			aS[i] = gameObject.AddComponent<AudioSource>();
			aS[i].loop = false;
			aS[i].playOnAwake = false;
			aS[i].volume = 1f;
		}
	}
	public void playSound (AudioClip ac) 
	{
		if (Prefences.p.IsSoundActive ()) {
				// The index increments before use. With 3 sources the order is 1, 2, 0, 1…, so
				// source 0 plays last in the first round.
				activeIndex++;
				
				if (activeIndex > size - 1) {	
						activeIndex = 0;
				}
				
				aS [activeIndex].PlayOneShot (ac, volume);
		
	}
}

}
