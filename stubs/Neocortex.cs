// Stand-in for the Neocortex ad service: its request is always done, and each placement asked for is
// recorded instead of shown.
using System.Collections.Generic;

namespace NeocortexData
{
	public class Neocortex
	{
		public enum AdPlacement { Interstitial, Neocortex_Bottom }

		static Neocortex instance;
		/// <summary>Each ask, as "method placement".</summary>
		public static readonly List<string> Requests = new List<string> ();

		public static Neocortex getInstance () => instance ??= new Neocortex ();
		public bool isHttpDone () => true;
		public static void onPlayingG (AdPlacement placement) => Requests.Add ("onPlayingG " + placement);
		public static void onGameoverG (AdPlacement placement) => Requests.Add ("onGameoverG " + placement);
		public static void onMainMenuG (AdPlacement placement) => Requests.Add ("onMainMenuG " + placement);
		public static void onPauseMenuG (AdPlacement placement) => Requests.Add ("onPauseMenuG " + placement);
		public static void showMoreAppsG () => Requests.Add ("showMoreAppsG");
	}
}
