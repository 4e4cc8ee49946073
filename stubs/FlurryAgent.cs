// Stand-in for the Flurry analytics service: each event is recorded instead of sent.
using System.Collections.Generic;

public class FlurryAgent
{
	static FlurryAgent instance;
	public static FlurryAgent Instance => instance ??= new FlurryAgent ();
	public static readonly List<string> Events = new List<string> ();
	public void logEvent (string eventName) => Events.Add (eventName);
}
