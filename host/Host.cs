// Plays Unity's part for the game: starts the build at scene 0, runs frames at the engine's fixed step,
// turns typed commands into touches, keys and button clicks, and prints the screen as text.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

public class Host
{
	public Host ()
	{
		Engine.Reset ();
		foreach (var field in typeof (GameManeger).Assembly.GetTypes ().SelectMany (t => t.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)))
			if (!field.IsLiteral && !field.IsInitOnly) field.SetValue (null, field.FieldType.IsValueType ? Activator.CreateInstance (field.FieldType) : null);
		Engine.SceneNames = Scenes.Names;
		Engine.BuildScene = Scenes.Build;
		Engine.LoadNow (0);
	}

	/// <summary>Runs one command; answers with what it prints, or an empty string.</summary>
	public string Run (string line)
	{
		string[] words = line.Split ('#') [0].Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return "";
		string argument = string.Join (" ", words.Skip (1));
		switch (words [0]) {
		case "wait":
			for (int frames = (int)Math.Round (Number (argument) / Engine.FrameStep); frames > 0; frames--) Engine.Step ();
			return "";
		case "click":
			var button = Shown (argument)?.GetComponent<HostButton> ();
			if (button == null) return "no shown button " + argument;
			button.onClick ();
			Engine.Step ();
			return "";
		case "touch":
		case "drag":
			var point = Point (argument);
			if (point == null) return "no shown object " + argument;
			Input.SetMouse (point.Value, true);
			Engine.Step ();
			return "";
		case "release":
			Input.SetMouse (Input.mousePosition, false);
			Engine.Step ();
			return "";
		case "key" when argument == "escape":
			Input.PressKey (KeyCode.Escape);
			Engine.Step ();
			return "";
		case "show":
			return Show ();
		}
		return "commands: wait SECONDS | click NAME | touch NAME|X Y | drag NAME|X Y | release | key escape | show | quit";
	}

	static float Number (string text) => float.Parse (text, CultureInfo.InvariantCulture);

	public static GameObject Shown (string name) => Engine.Objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy);

	/// <summary>A shown object's point on the screen, or "X Y" in pixels.</summary>
	static Vector3? Point (string argument)
	{
		string[] xy = argument.Split (' ');
		if (xy.Length == 2) return new Vector3 (Number (xy [0]), Number (xy [1]), 0);
		var target = Shown (argument);
		if (target == null) return null;
		var point = Camera.main.WorldToScreenPoint (target.transform.position);
		return new Vector3 (point.x, point.y, 0);
	}

	/// <summary>The scene, the music, then each shown object with its screen point and what it shows.</summary>
	public string Show ()
	{
		var text = new StringBuilder ();
		text.AppendFormat (CultureInfo.InvariantCulture, "== {0}  time {1:F2}s  timeScale {2}\n", Scenes.Names [Application.loadedLevel], Time.time, Time.timeScale);
		var music = MusicPlayer.mp.aS.Where (s => s.isPlaying).Select (s => s.clip.name);
		text.Append ("music: " + (music.Any () ? string.Join (", ", music) : "none") + "\n");
		foreach (var o in Engine.Objects.Where (o => o.activeInHierarchy && o.GetComponent<Plumbing> () == null)) {
			var p = Camera.main.WorldToScreenPoint (o.transform.position);
			text.AppendFormat (CultureInfo.InvariantCulture, "{0} ({1:F0}, {2:F0})", o.name, p.x, p.y);
			if (o.GetComponent<UILabel> () is UILabel label) text.Append (" \"" + label.text + "\"");
			if (o.GetComponent<HostButton> () != null) text.Append (" [button]");
			if (o.GetComponent<Animation> () is Animation a && a.isPlaying) text.Append (" playing " + a.playing);
			if (o.GetComponent<Animator> () is Animator animator) text.AppendFormat (CultureInfo.InvariantCulture, " speed {0:F1} face {1}", animator.speed, animator.GetInteger ("FaceAnim"));
			if (o.GetComponent<Renderer> () is Renderer r) text.AppendFormat (CultureInfo.InvariantCulture, " offset {0:F2}", r.sharedMaterial.GetTextureOffset ("_MainTex").y);
			if (o.transform.localScale.x != 1) text.AppendFormat (CultureInfo.InvariantCulture, " scale {0:F2}", o.transform.localScale.x);
			text.Append ('\n');
		}
		return text.ToString ().TrimEnd ();
	}
}

/// <summary>An NGUI button's part: what a click on the object calls.</summary>
public class HostButton : MonoBehaviour
{
	public Action onClick;
}

/// <summary>Marks an object that holds scripts or marks a place, and shows nothing.</summary>
public class Plumbing : Component
{
}
