// The start: it does the host's part that the engine and the phone play. It sets the device,
// registers the two scenes, loads "main" and runs frames, then reads one command a line.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class Program
{
	/// <summary>A 1080 x 1920 screen at density 3.0, the PlayerPrefs file, the art and the scenes.</summary>
	public static void Setup (string prefsPath)
	{
		Screen.width = 1080;
		Screen.height = 1920;
		Screen.dpi = 480;
		Engine.Density = 3f;
		Engine.PrefsPath = prefsPath;
		for (var dir = new DirectoryInfo (AppContext.BaseDirectory); dir != null; dir = dir.Parent)
			if (Directory.Exists (Path.Combine (dir.FullName, "Resources")))
				Engine.ResourcesPath = Path.Combine (dir.FullName, "Resources");
		Engine.RegisterScene ("main", Scenes.MainScene);
		Engine.RegisterScene ("ar", Scenes.ARScene);
	}

	public static void Main (string[] args)
	{
		Setup (args.Length > 0 ? args [0] : "playerprefs.txt");
		Application.LoadLevel ("main");
		Engine.Frame ();
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine ()) != null && line.Trim () != "quit") {
			Console.WriteLine ("> " + line);
			string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			switch (words.Length == 0 ? "" : words [0]) {
			case "tap":
				Engine.Tap (float.Parse (words [1], CultureInfo.InvariantCulture), float.Parse (words [2], CultureInfo.InvariantCulture));
				break;
			case "back":
				Engine.Back ();
				break;
			case "frames":
				Engine.Frames (int.Parse (words [1]));
				break;
			case "found":
			case "lost":
				Scenes.See (words [0] == "found");
				break;
			case "screen":
				Console.Write (Engine.Listing ());
				break;
			case "":
				break;
			default:
				Console.WriteLine ("commands: tap X Y, back, frames N, found, lost, screen, quit");
				break;
			}
		}
	}
}
