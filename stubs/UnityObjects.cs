// Stand-in for the Unity engine's object model and player loop (Object, GameObject, Component, Transform,
// MonoBehaviour, coroutines, invokes, scene loading). Engine is not Unity's: it is what the host program
// calls to load the build's scenes and run frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		/// <summary>Keeps the object's root, with all below it, when another scene loads.</summary>
		public static void DontDestroyOnLoad (Object target)
		{
			Transform t = (target as GameObject)?.transform ?? (target as Component)?.transform;
			while (t.parent != null) t = t.parent;
			t.gameObject.keptOnLoad = true;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool keptOnLoad, destroyed;
		bool active = true;
		public string tag = "Untagged";
		public Transform transform { get; }

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform ();
			transform.gameObject = this;
			Engine.objects.Add (this);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		/// <summary>Showing wakes the scripts below that never ran Awake; hiding ends their coroutines.</summary>
		public void SetActive (bool value)
		{
			// Unlike Unity, which calls OnEnable and OnDisable on these changes, this stub calls
			// neither: showing only runs a pending Awake, and hiding only drops the coroutines of
			// scripts that are no longer active.
			if (active == value) return;
			active = value;
			foreach (var behaviour in Engine.BehavioursBelow (this).ToList ())
				if (value) Engine.Awaken (behaviour);
				else if (!behaviour.gameObject.activeInHierarchy) Engine.coroutines.RemoveAll (c => c.owner == behaviour);
		}

		/// <summary>
		/// Transform is not in the component list here, so GetComponent&lt;Transform&gt; () gives
		/// null, unlike Unity, which returns the transform.
		/// </summary>
		public T GetComponent<T> () where T : class => components.OfType<T> ().FirstOrDefault ();

		public T AddComponent<T> () where T : Component, new()
		{
			var component = new T ();
			component.gameObject = this;
			components.Add (component);
			if (component is MonoBehaviour behaviour) {
				Engine.behaviours.Add (behaviour);
				Engine.Awaken (behaviour);
			}
			return component;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public virtual Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public T GetComponent<T> () where T : class => gameObject.GetComponent<T> ();
	}

	public class Behaviour : Component
	{
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();
		/// <summary>
		/// A plain world position: moving a parent does not move its children here, unlike Unity,
		/// where children follow their parent.
		/// </summary>
		public Vector3 position;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		public Quaternion rotation;
		public override Transform transform => this;
		/// <summary>
		/// Always world forward whatever the rotation, unlike Unity, which turns it with the
		/// rotation.
		/// </summary>
		public Vector3 forward => Vector3.forward;

		public Transform parent {
			get => parentTransform;
			set {
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
			}
		}

		public int GetSiblingIndex () => parentTransform == null ? 0 : parentTransform.children.IndexOf (this);
		public void Translate (Vector3 translation) => position = position + translation;
	}

	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal string methodName;
		internal IEnumerator routine;
		internal double resumeAt;
		internal long resumeFrame;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine (string methodName)
		{
			var method = Engine.FindMethod (GetType (), methodName);
			return StartRoutine ((IEnumerator)method.Invoke (this, null), methodName);
		}

		public Coroutine StartCoroutine (IEnumerator routine) => StartRoutine (routine, null);

		/// <summary>Runs to the first yield at once, as the engine does; an inactive object starts none.</summary>
		Coroutine StartRoutine (IEnumerator routine, string methodName)
		{
			if (!gameObject.activeInHierarchy) {
				Debug.Log ("Coroutine couldn't be started because " + gameObject.name + " is inactive");
				return null;
			}
			var coroutine = new Coroutine { owner = this, methodName = methodName, routine = routine };
			Engine.coroutines.Add (coroutine);
			Engine.Resume (coroutine);
			return coroutine;
		}

		public void StopCoroutine (string methodName) => Engine.coroutines.RemoveAll (c => c.owner == this && c.methodName == methodName);

		public void InvokeRepeating (string methodName, float time, float repeatRate) =>
			Engine.invokes.Add (new Engine.Invoke { owner = this, method = Engine.FindMethod (GetType (), methodName), next = Engine.time + time, rate = repeatRate });
	}

	/// <summary>
	/// The player loop. A frame: Start for scripts not started yet, Update, coroutines, invokes, LateUpdate,
	/// then a scene load asked for during the frame. Time runs at FrameStep per frame times Time.timeScale.
	/// </summary>
	public static class Engine
	{
		internal class Invoke { public MonoBehaviour owner; public MethodInfo method; public double next; public float rate; }

		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour> ();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine> ();
		internal static readonly List<Invoke> invokes = new List<Invoke> ();
		internal static double time;
		internal static long frame;
		internal static int? pendingLevel;
		static bool loading;

		public const float FrameStep = 1f / 60f;
		/// <summary>Scene names in build order, and what builds a scene's objects from its index.</summary>
		public static string[] SceneNames;
		public static Action<int> BuildScene;

		/// <summary>A fresh start: no objects, clocks at zero, no input, and the services' records cleared.</summary>
		public static void Reset ()
		{
			objects.Clear ();
			behaviours.Clear ();
			coroutines.Clear ();
			invokes.Clear ();
			Errors.Clear ();
			time = frame = 0;
			pendingLevel = null;
			Time.timeScale = 1;
			Input.SetMouse (new Vector3 (), false);
			Input.EndFrame ();
			Application.loadedLevel = 0;
			Screen.orientation = ScreenOrientation.Unknown;
			AudioSource.OneShots.Clear ();
			Facebook.Unity.FB.IsLoggedIn = false;
			Facebook.Unity.FB.Invites.Clear ();
			Facebook.Unity.FB.Posts.Clear ();
			Prime31.GoogleIAB.Calls.Clear ();
			GoogleIABEventListener.isSuccess = false;
			NeocortexData.Neocortex.Requests.Clear ();
			FlurryAgent.Events.Clear ();
		}

		public static IEnumerable<GameObject> Objects => objects;

		public static void LoadNow (int level)
		{
			foreach (var o in objects.Where (o => !Kept (o)).ToList ()) o.destroyed = true;
			objects.RemoveAll (o => o.destroyed);
			behaviours.RemoveAll (b => b.gameObject.destroyed);
			coroutines.RemoveAll (c => c.owner.gameObject.destroyed);
			invokes.RemoveAll (i => i.owner.gameObject.destroyed);
			Application.loadedLevel = level;
			loading = true;
			try { BuildScene (level); } finally { loading = false; }
			foreach (var b in behaviours.ToList ()) Awaken (b);
		}

		static bool Kept (GameObject o) => o.keptOnLoad || (o.transform.parent != null && Kept (o.transform.parent.gameObject));

		public static void Step ()
		{
			frame++;
			Time.deltaTime = FrameStep * Time.timeScale;
			time += Time.deltaTime;
			Time.time = (float)time;
			foreach (var b in Running ().Where (b => !b.started)) {
				b.started = true;
				Call (b, "Start");
			}
			foreach (var b in Running ().Where (b => b.started)) Call (b, "Update");
			foreach (var c in coroutines.ToList ())
				if (coroutines.Contains (c) && frame >= c.resumeFrame && time >= c.resumeAt) Resume (c);
			foreach (var i in invokes.ToList ())
				while (invokes.Contains (i) && time >= i.next) {
					i.next += i.rate;
					Call (i.owner, i.method);
				}
			foreach (var b in Running ().Where (b => b.started)) Call (b, "LateUpdate");
			Input.EndFrame ();
			if (pendingLevel is int level) {
				pendingLevel = null;
				LoadNow (level);
			}
		}

		/// <summary>A snapshot of the live scripts in creation order, each checked again when its turn comes.</summary>
		static IEnumerable<MonoBehaviour> Running ()
		{
			foreach (var b in behaviours.ToList ())
				if (b.gameObject.activeInHierarchy) yield return b;
		}

		internal static IEnumerable<MonoBehaviour> BehavioursBelow (GameObject root) =>
			root.components.OfType<MonoBehaviour> ().Concat (root.transform.children.SelectMany (c => BehavioursBelow (c.gameObject)));

		internal static void Awaken (MonoBehaviour b)
		{
			if (loading || b.awoken || !b.gameObject.activeInHierarchy) return;
			b.awoken = true;
			Call (b, "Awake");
		}

		internal static void Resume (Coroutine c)
		{
			bool more = false;
			try {
				more = c.routine.MoveNext ();
			} catch (Exception e) {
				Fault (e);
			}
			if (!more) {
				coroutines.Remove (c);
				return;
			}
			c.resumeFrame = frame + 1;
			// Only WaitForSeconds delays here; a yielded Coroutine resumes the caller on the next
			// frame without waiting for it to end, unlike Unity.
			c.resumeAt = c.routine.Current is WaitForSeconds wait ? time + wait.seconds : 0;
		}

		internal static MethodInfo FindMethod (Type type, string methodName)
		{
			for (; type != null; type = type.BaseType) {
				var method = type.GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (method != null) return method;
			}
			return null;
		}

		/// <summary>Script faults, each logged and kept; as in the engine, a fault ends only the call it is in.</summary>
		public static readonly List<Exception> Errors = new List<Exception> ();

		static void Fault (Exception e)
		{
			Errors.Add (e);
			Debug.Log (e);
		}

		static void Call (object target, MethodInfo method)
		{
			try {
				method?.Invoke (target, null);
			} catch (TargetInvocationException e) {
				Fault (e.InnerException);
			}
		}

		static void Call (MonoBehaviour b, string message) => Call (b, FindMethod (b.GetType (), message));
	}
}
