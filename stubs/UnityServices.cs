// Stand-in for the Unity engine's services (Time, Input, PlayerPrefs, Application, Screen, Camera, Physics2D,
// audio, Animation, Animator, Renderer, Debug, attributes). Nothing is drawn and no sound is made: what
// plays is recorded for the host to print.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime, time;
		public static float timeScale = 1;
	}

	public enum KeyCode { Escape }

	/// <summary>A press counts as "down" only in the frame it happens; the host sets the mouse and keys.</summary>
	public static class Input
	{
		static bool mouseHeld, mouseDown;
		static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode> ();
		public static Vector3 mousePosition;

		public static bool GetKeyDown (KeyCode key) => keysDown.Contains (key);
		public static bool GetMouseButtonDown (int button) => button == 0 && mouseDown;
		public static bool GetMouseButton (int button) => button == 0 && mouseHeld;

		public static void SetMouse (Vector3 position, bool held)
		{
			mouseDown = held && !mouseHeld;
			mouseHeld = held;
			mousePosition = position;
		}

		public static void PressKey (KeyCode key) => keysDown.Add (key);

		internal static void EndFrame ()
		{
			mouseDown = false;
			keysDown.Clear ();
		}
	}

	/// <summary>Integers kept in a text file, one "key=value" a line, written at each change.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, int> values;
		static string loadedFrom;
		/// <summary>The file: PLAYERPREFS_PATH, or playerprefs.txt in the working folder.</summary>
		public static string FilePath = Environment.GetEnvironmentVariable ("PLAYERPREFS_PATH") ?? "playerprefs.txt";

		static Dictionary<string, int> Values {
			get {
				if (values == null || loadedFrom != FilePath) {
					loadedFrom = FilePath;
					values = File.Exists (FilePath)
						? File.ReadAllLines (FilePath).Select (l => l.Split ('=')).ToDictionary (p => p [0], p => int.Parse (p [1]))
						: new Dictionary<string, int> ();
				}
				return values;
			}
		}

		public static int GetInt (string key, int defaultValue = 0) => Values.TryGetValue (key, out int v) ? v : defaultValue;

		public static void SetInt (string key, int value)
		{
			Values [key] = value;
			File.WriteAllLines (FilePath, values.Select (p => p.Key + "=" + p.Value));
		}
	}

	public static class Application
	{
		public static int loadedLevel;
		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadLevel (int index) => Engine.pendingLevel = index;
		public static void LoadLevel (string name) => LoadLevel (Array.IndexOf (Engine.SceneNames, name));
	}

	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight }

	public static class Screen
	{
		public static int width = 480, height = 800;
		public static ScreenOrientation orientation;
		public static bool autorotateToLandscapeLeft, autorotateToLandscapeRight, autorotateToPortrait, autorotateToPortraitUpsideDown;
	}

	public struct Ray
	{
		public Vector3 origin, direction;
	}

	/// <summary>An orthographic camera: it shows orthographicSize units above and below its position.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public Rect rect = new Rect (0, 0, 1, 1);
		public Matrix4x4 projectionMatrix;

		public static Camera main => Engine.Objects.Where (o => o.tag == "MainCamera" && o.activeInHierarchy)
			.Select (o => o.GetComponent<Camera> ()).FirstOrDefault (c => c != null);

		float HalfWidth => orthographicSize * rect.width * Screen.width / (rect.height * Screen.height);

		public Vector3 WorldToScreenPoint (Vector3 p) => new Vector3 (
			(rect.x + rect.width * ((p.x - transform.position.x) / HalfWidth + 1) / 2) * Screen.width,
			(rect.y + rect.height * ((p.y - transform.position.y) / orthographicSize + 1) / 2) * Screen.height,
			p.z - transform.position.z);

		public Ray ViewportPointToRay (Vector3 v) => new Ray {
			origin = new Vector3 (transform.position.x + (2 * v.x - 1) * HalfWidth, transform.position.y + (2 * v.y - 1) * orthographicSize, transform.position.z),
			direction = transform.forward
		};
	}

	/// <summary>A box of the given size around the object's position.</summary>
	public class Collider2D : Behaviour
	{
		public Vector2 size = new Vector2 (1, 1);
		internal bool Contains (Vector2 p) => Math.Abs (p.x - transform.position.x) <= size.x / 2 && Math.Abs (p.y - transform.position.y) <= size.y / 2;
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
	}

	public static class Physics2D
	{
		/// <summary>Looks along the camera's axis: the first active collider, in creation order, that holds the point.</summary>
		public static RaycastHit2D Raycast (Vector2 origin, Vector2 direction, float distance) => new RaycastHit2D {
			collider = Engine.Objects.Where (o => o.activeInHierarchy).Select (o => o.GetComponent<Collider2D> ()).FirstOrDefault (c => c != null && c.Contains (origin))
		};
	}

	/// <summary>A blank clip: only its name.</summary>
	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public bool playOnAwake, loop, isPlaying;
		public AudioClip clip;
		public float volume = 1;
		/// <summary>Every one-shot played, in order.</summary>
		public static readonly List<AudioClip> OneShots = new List<AudioClip> ();
		public void Play () => isPlaying = true;
		public void Stop () => isPlaying = false;
		public void PlayOneShot (AudioClip clip, float volumeScale) => OneShots.Add (clip);
	}

	public class Animation : Behaviour
	{
		public bool isPlaying;
		public string playing;
		public void Play () => Play ("default");
		public void Play (string animation) { isPlaying = true; playing = animation; }
		public void Stop () { isPlaying = false; playing = null; }
	}

	public class Animator : Behaviour
	{
		public float speed = 1;
		readonly Dictionary<string, int> integers = new Dictionary<string, int> ();
		public void SetInteger (string name, int value) => integers [name] = value;
		public int GetInteger (string name) => integers.TryGetValue (name, out int v) ? v : 0;
	}

	public class Material
	{
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2> ();
		public void SetTextureOffset (string name, Vector2 offset) => offsets [name] = offset;
		public Vector2 GetTextureOffset (string name) => offsets.TryGetValue (name, out var v) ? v : new Vector2 ();
	}

	public class Renderer : Component
	{
		public Material sharedMaterial = new Material ();
	}

	public static class Debug
	{
		/// <summary>Where messages go: standard error unless the host says otherwise.</summary>
		public static TextWriter Out = Console.Error;
		public static void Log (object message) => Out.WriteLine (message);
	}

	[AttributeUsage (AttributeTargets.All)]
	public class SerializeField : Attribute
	{
	}

	[AttributeUsage (AttributeTargets.Class)]
	public class RequireComponent : Attribute
	{
		public RequireComponent (Type type) { }
	}

	[AttributeUsage (AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute
	{
	}

	[AttributeUsage (AttributeTargets.Class)]
	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu (string menuName) { }
	}
}

namespace UnityEngine.SocialPlatforms
{
	/// <summary>Nothing of this namespace is used; UIManeger only imports it.</summary>
	internal static class Imported
	{
	}
}
