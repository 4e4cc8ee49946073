// The tests' harness: each test is a fresh start of the host with its own saved-state file, driven by
// the host's typed commands; a script fault during the test fails it.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public abstract class Play : IDisposable
{
	readonly string prefs = Path.Combine (Path.GetTempPath (), "candy-" + Guid.NewGuid () + ".txt");
	Host host;

	protected Play ()
	{
		Debug.Out = TextWriter.Null;
		PlayerPrefs.FilePath = prefs;
		host = new Host ();
	}

	public void Dispose ()
	{
		File.Delete (prefs);
		Assert.Empty (Engine.Errors);
	}

	/// <summary>Starts the program again, at the level given (if any) and with these values saved first.</summary>
	protected void Start (int level = 0, params (string key, int value)[] saved)
	{
		if (level > 0) saved = saved.Append (("SetLevelFirstTime", 1)).Append (("Current_Level", level)).ToArray ();
		foreach (var (key, value) in saved) PlayerPrefs.SetInt (key, value);
		host = new Host ();
	}

	/// <summary>Runs the commands; answers with what the last one printed.</summary>
	protected string Run (params string[] commands)
	{
		string answer = "";
		foreach (string command in commands) answer = host.Run (command);
		return answer;
	}

	protected static GameObject Shown (string name) => Host.Shown (name);
	protected static string Text (string name) => Shown (name).GetComponent<UILabel> ().text;
	protected static int Saved (string key) => PlayerPrefs.GetInt (key);
	protected static string Scene => Scenes.Names [Application.loadedLevel];
	protected static string Music => string.Join (",", MusicPlayer.mp.aS.Where (s => s.isPlaying).Select (s => s.clip.name));
	protected static GameManeger Manager => Shown ("Game").GetComponent<GameManeger> ();

	/// <summary>Runs frames until the condition holds, for at most the seconds given.</summary>
	protected static void Until (Func<bool> done, float seconds = 10)
	{
		for (int frame = 0; frame < seconds * 60 && !done (); frame++) Engine.Step ();
		Assert.True (done ());
	}

	protected void ToMenu ()
	{
		Until (() => Scene == "MenuScreen");
		Run ("wait 1.5");
	}

	/// <summary>From the menu to the round's mission start screen (through help below level 3).</summary>
	protected void ToMissionStart ()
	{
		ToMenu ();
		Run ("click Play");
		if (Scene == "HelpScreen") Run ("click Play");
		Run ("wait 1");
	}

	protected void ToRound ()
	{
		ToMissionStart ();
		Run ("click StartNext", "wait 0.1");
	}

	/// <summary>Lets the round run out with the score and combos given (as if sorted during the round).</summary>
	protected static void TimeUp (int score, int combos = 0) => Until (() => {
		CandyEach.Score = score;
		CandyEach.Combos = combos;
		return Manager.GameOverTimer == 0;
	}, 100);

	/// <summary>Waits for a candy on the belt level with a box of its type, and swipes it there.</summary>
	protected bool Swipe ()
	{
		for (int frame = 0; frame < 900; frame++, Engine.Step ()) {
			var shown = Engine.Objects.Where (o => o.activeInHierarchy).ToList ();
			foreach (var candy in shown.Where (o => o.tag == "Candy" && Math.Abs (o.transform.position.x) < 0.5f)) {
				var box = shown.FirstOrDefault (b => b.tag == "CandyBoxes" && b.transform.parent.tag == candy.transform.parent.tag
					&& candy.transform.position.y - b.transform.position.y is > 0 and < 0.3f);
				if (box == null) continue;
				Run ("touch " + candy.name, "drag " + box.name, "release");
				return true;
			}
		}
		return false;
	}
}
