// Stand-in for the Unity engine (UnityEngine): time, screen, input, application, prefs, resources,
// logging and the bridge to the phone's Java activity, all answered from Engine's settings and state.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeSinceLevelLoad => (Engine.FrameCount - Engine.levelFrame) * Engine.FrameTime;
	}

	/// <summary>The device's screen; the start sets it.</summary>
	public static class Screen
	{
		public static int width { get; set; }
		public static int height { get; set; }
		public static float dpi { get; set; }
	}

	public static class Input
	{
		public static int touchCount => Engine.touches.Length;
		public static Touch[] touches => Engine.touches;

		public static bool GetKeyDown (KeyCode key) => key == KeyCode.Escape && Engine.backDown;
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		public static int targetFrameRate { get; set; } = -1;

		/// <summary>Switches at the start of the next frame; names match without regard to case.</summary>
		public static void LoadLevel (string name) => Engine.LoadLevel (name);

		public static void LoadLevelAsync (string name) => Engine.LoadLevel (name);

		public static void Quit ()
		{
			Engine.Print ("Application.Quit");
			Engine.Quit ();
		}

		/// <summary>Prints the URL that the phone would open.</summary>
		public static void OpenURL (string url) => Engine.Print ("OpenURL " + url);
	}

	/// <summary>Strings and ints kept in the file at Engine.PrefsPath, one "type:key TAB value" a line.</summary>
	public static class PlayerPrefs
	{
		internal static Dictionary<string, string> values;

		private static Dictionary<string, string> Values {
			get {
				if (values == null)
					values = File.Exists (Engine.PrefsPath) ? File.ReadAllLines (Engine.PrefsPath).Select (l => l.Split ('\t')).ToDictionary (p => p [0], p => p [1]) : new Dictionary<string, string> ();
				return values;
			}
		}

		public static string GetString (string key) => Values.TryGetValue ("s:" + key, out string v) ? v : "";

		public static int GetInt (string key) => Values.TryGetValue ("i:" + key, out string v) ? int.Parse (v) : 0;

		public static void SetString (string key, string value) => Set ("s:" + key, value);

		public static void SetInt (string key, int value) => Set ("i:" + key, value.ToString ());

		private static void Set (string key, string value)
		{
			Values [key] = value;
			File.WriteAllLines (Engine.PrefsPath, values.Select (p => p.Key + "\t" + p.Value));
		}
	}

	/// <summary>Textures from PNG files under Engine.ResourcesPath, sized from the file's header.</summary>
	public static class Resources
	{
		public static Object Load (string path)
		{
			string file = Path.Combine (Engine.ResourcesPath, path + ".png");
			if (!File.Exists (file))
				return null;
			byte[] header = new byte[24];
			using (FileStream stream = File.OpenRead (file))
				stream.ReadExactly (header);
			int Int (int at) => header [at] << 24 | header [at + 1] << 16 | header [at + 2] << 8 | header [at + 3];
			return new Texture2D (Int (16), Int (20)) { name = Path.GetFileNameWithoutExtension (file) };
		}
	}

	public static class Debug
	{
		public static void Log (object message) => Engine.Print (message?.ToString ());
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds) => this.seconds = seconds;
	}

	public class WaitForEndOfFrame
	{
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public RequireComponent (Type type)
		{
		}
	}

	/// <summary>
	/// The phone's Java side. UnityPlayer's currentActivity is the app's activity, here a stand-in
	/// that answers getDensity from Engine.Density and prints the mail and the share it would open.
	/// </summary>
	public class AndroidJavaObject
	{
		private static readonly Dictionary<string, int> activityMethods = new Dictionary<string, int> { { "getDensity", 0 }, { "sendEmail", 2 }, { "shareLink", 3 } };

		internal AndroidJavaObject ()
		{
		}

		public T Call<T> (string methodName, params object[] args)
		{
			Check (methodName == "getDensity", methodName, args);
			return (T)(object)Engine.Density;
		}

		public void Call (string methodName, params object[] args)
		{
			Check (methodName != "getDensity", methodName, args);
			Engine.Print ("activity " + methodName + ": " + string.Join (" | ", args));
		}

		private static void Check (bool rightReturn, string methodName, object[] args)
		{
			if (!rightReturn || !activityMethods.TryGetValue (methodName, out int count) || count != args.Length)
				throw new Exception ("java.lang.NoSuchMethodError: no method " + methodName + " with " + args.Length + " arguments");
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		private readonly string className;

		public AndroidJavaClass (string className) => this.className = className;

		public T GetStatic<T> (string fieldName)
		{
			if (className != "com.unity3d.player.UnityPlayer" || fieldName != "currentActivity")
				throw new Exception ("java.lang.NoSuchFieldError: " + className + "." + fieldName);
			return (T)(object)new AndroidJavaObject ();
		}
	}
}
