// Stand-in for the Facebook sign-in service: a login succeeds at once as a local user, and invites and
// posts are recorded instead of sent.
using System.Collections.Generic;

namespace Facebook.Unity
{
	public static class FB
	{
		public static bool IsLoggedIn { get; internal set; }
		public static readonly List<string> Invites = new List<string> ();
		public static readonly List<string> Posts = new List<string> ();
		public static void LogIn () => IsLoggedIn = true;
		public static void Invite (string message) => Invites.Add (message);
		public static void Post (string caption, string text) => Posts.Add (caption + " | " + text);
	}
}
