// Stand-in for the Unity Ads video service: it reports its campaigns ready at once, and a video asked for
// plays to its end at once, reported to the listener's UnityAds* callbacks by name.
using UnityEngine;

public static class UnityAds
{
	public const string RewardItemKey = "rewardedVideo";
	static MonoBehaviour listener;

	public static void init (MonoBehaviour eventListener)
	{
		listener = eventListener;
		Send ("UnityAdsCampaignsAvailable");
	}

	public static void show ()
	{
		Send ("UnityAdsVideoStarted");
		Send ("UnityAdsVideoCompleted", RewardItemKey, false);
	}

	static void Send (string callback, params object[] args) => listener.GetType ().GetMethod (callback).Invoke (listener, args);
}
