// Stand-in for the Unity engine's player: the host side that the start drives. It keeps the scenes,
// the objects and the coroutines, runs the frame loop at a fixed step, feeds touches and the back key,
// records what the GUI draws and prints what the phone would show or open. It renders nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameTime = 1f / 60f;

		/// <summary>Device settings: the Android density and where PlayerPrefs and Resources live.</summary>
		public static float Density = 1f;
		public static string PrefsPath = "playerprefs.txt";
		public static string ResourcesPath = "Resources";

		/// <summary>Everything printed so far: logs, URLs opened, the activity's mail and share.</summary>
		public static readonly List<string> Printed = new List<string> ();
		public static bool QuitRequested { get; private set; }
		public static int FrameCount { get; private set; }

		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Object> toDestroy = new List<Object> ();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine> ();
		internal static List<string> drawing = new List<string> ();
		internal static Touch[] touches = new Touch[0];
		internal static bool backDown;
		internal static int levelFrame;

		private static readonly Dictionary<string, (string name, Action build)> scenes = new Dictionary<string, (string, Action)> (StringComparer.OrdinalIgnoreCase);
		private static readonly Queue<(Touch[] touches, bool back)> input = new Queue<(Touch[], bool)> ();
		private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();
		private static List<string> drawn = new List<string> ();
		private static string pendingLevel;
		private static bool endOfFrameDone;

		internal static float time => FrameCount * FrameTime;

		/// <summary>Registers a scene by name with the code that creates its objects.</summary>
		public static void RegisterScene (string name, Action build) => scenes [name] = (name, build);

		internal static void LoadLevel (string name) => pendingLevel = name;

		public static void Print (string line)
		{
			Printed.Add (line);
			Console.WriteLine (line);
		}

		/// <summary>Ends the run: destroys every object, kept ones too, and forgets input, time and prefs.</summary>
		public static void Reset ()
		{
			foreach (GameObject o in objects.ToList ())
				DestroyNow (o);
			coroutines.Clear ();
			toDestroy.Clear ();
			input.Clear ();
			Printed.Clear ();
			drawn.Clear ();
			pendingLevel = null;
			QuitRequested = false;
			FrameCount = levelFrame = 0;
			Application.targetFrameRate = -1;
			PlayerPrefs.values = null;
		}

		/// <summary>One frame with a touch at a screen point, origin top-left as the listing prints rects.</summary>
		public static void Touch (TouchPhase phase, float x, float y)
		{
			input.Enqueue ((new[] { new Touch { position = new Vector2 (x, Screen.height - y), phase = phase } }, false));
			Frame ();
		}

		/// <summary>A tap: the touch begins on one frame and ends on the next.</summary>
		public static void Tap (float x, float y)
		{
			Touch (TouchPhase.Began, x, y);
			Touch (TouchPhase.Ended, x, y);
		}

		/// <summary>The phone's back key, seen as Escape on one frame.</summary>
		public static void Back ()
		{
			input.Enqueue ((new Touch[0], true));
			Frame ();
		}

		public static void Frames (int count)
		{
			for (int i = 0; i < count && !QuitRequested; i++)
				Frame ();
		}

		internal static void Quit () => QuitRequested = true;

		public static void Frame ()
		{
			if (pendingLevel != null)
				LoadNow ();
			FrameCount++;
			endOfFrameDone = false;
			(touches, backDown) = input.Count > 0 ? input.Dequeue () : (new Touch[0], false);

			var behaviours = objects.ToList ().SelectMany (o => o.components.OfType<Behaviour> ()).ToList ();
			foreach (Behaviour b in behaviours.Where (b => !b.started && Running (b))) {
				b.started = true;
				Send (b, "Start");
			}
			foreach (Behaviour b in behaviours.Where (Running))
				Send (b, "Update");
			foreach (Coroutine c in coroutines.ToList ().Where (c => !c.endOfFrame && c.frame <= FrameCount && time >= c.wakeTime - 1e-4f))
				Resume (c);
			drawing = new List<string> ();
			foreach (Behaviour b in behaviours.Where (Running))
				Send (b, "OnGUI");
			drawn = drawing;
			endOfFrameDone = true;
			foreach (Coroutine c in coroutines.ToList ().Where (c => c.endOfFrame && c.frame <= FrameCount))
				Resume (c);
			foreach (Object o in toDestroy.ToList ())
				DestroyNow (o);
			toDestroy.Clear ();
		}

		private static bool Running (Behaviour b) => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;

		private static void LoadNow ()
		{
			string name = pendingLevel;
			pendingLevel = null;
			if (!scenes.TryGetValue (name, out var scene)) {
				Print ("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			foreach (GameObject o in objects.Where (o => o.transform.parent == null && !o.kept).ToList ())
				DestroyNow (o);
			levelFrame = FrameCount;
			Application.loadedLevelName = scene.name;
			scene.build ();
		}

		internal static void DestroyNow (Object o)
		{
			if (o == null)
				return;
			if (o is GameObject go) {
				foreach (Transform child in go.transform.children.ToList ())
					DestroyNow (child.gameObject);
				foreach (Component c in go.components.ToList ())
					DestroyNow (c);
				go.transform.parent = null;
				objects.Remove (go);
			} else if (o is Component c) {
				Send (c, "OnDestroy");
				c.gameObject.components.Remove (c);
			}
			o.destroyed = true;
		}

		/// <summary>Finds a message method by name, whatever its access, also in a base class.</summary>
		internal static MethodInfo FindMethod (Type type, string name)
		{
			if (!methods.TryGetValue ((type, name), out MethodInfo method)) {
				for (Type t = type; t != null && method == null; t = t.BaseType)
					method = t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault (m => m.Name == name);
				methods [(type, name)] = method;
			}
			return method;
		}

		/// <summary>Calls a message method if the component has one; an exception is logged, as the engine does.</summary>
		internal static void Send (Component c, string name)
		{
			MethodInfo method = c is Behaviour ? FindMethod (c.GetType (), name) : null;
			if (method == null || method.GetParameters ().Length > 0)
				return;
			try {
				method.Invoke (c, null);
			} catch (TargetInvocationException e) {
				Print (e.InnerException.GetType ().Name + " in " + c.GetType ().Name + "." + name + ": " + e.InnerException.Message);
			}
		}

		internal static void StartCoroutine (MonoBehaviour owner, string name, IEnumerator routine)
		{
			var c = new Coroutine { owner = owner, name = name, routine = routine };
			coroutines.Add (c);
			Resume (c);
		}

		/// <summary>Runs the coroutine to its next yield and sets when it resumes.</summary>
		private static void Resume (Coroutine c)
		{
			if (!coroutines.Contains (c))
				return;
			if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) {
				coroutines.Remove (c);
				return;
			}
			bool more;
			try {
				more = c.routine.MoveNext ();
			} catch (Exception e) {
				Print (e.GetType ().Name + " in coroutine " + c.name + ": " + e.Message);
				more = false;
			}
			if (!more) {
				coroutines.Remove (c);
				return;
			}
			c.endOfFrame = c.routine.Current is WaitForEndOfFrame;
			c.frame = c.endOfFrame && !endOfFrameDone ? FrameCount : FrameCount + 1;
			c.wakeTime = c.routine.Current is WaitForSeconds w ? time + w.seconds : 0;
		}

		/// <summary>The last frame's picture as text, then what its GUI drew, in order.</summary>
		public static string Listing ()
		{
			var text = new StringBuilder ();
			text.AppendLine ("frame " + FrameCount + ", scene " + Application.loadedLevelName + ", target frame rate " + Application.targetFrameRate);
			foreach (GameObject o in objects.Where (o => o.activeInHierarchy))
				foreach (string line in o.components.Select (c => c.Describe ()).Where (l => l != null))
					text.AppendLine ("  " + line);
			foreach (string line in drawn)
				text.AppendLine ("  " + line);
			return text.ToString ();
		}
	}

	internal class Coroutine
	{
		internal MonoBehaviour owner;
		internal string name;
		internal IEnumerator routine;
		internal bool endOfFrame;
		internal int frame;
		internal float wakeTime;
	}
}
