using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Sets the device as the start does, with a PlayerPrefs file of the test's own.</summary>
public abstract class AppTest : IDisposable
{
	private readonly string prefs = Path.Combine (Path.GetTempPath (), Guid.NewGuid () + ".prefs");

	protected AppTest ()
	{
		Engine.Reset ();
		Program.Setup (prefs);
		QCARRuntimeUtilities.Enabled = true;
	}

	public void Dispose ()
	{
		Engine.Reset ();
		File.Delete (prefs);
	}

	/// <summary>Starts the app on "main"; a start after the first shows no download popup.</summary>
	protected static void Start (bool firstStart = true)
	{
		Engine.Reset ();
		if (!firstStart)
			PlayerPrefs.SetInt ("startnumber", 1);
		Application.LoadLevel ("main");
		Engine.Frame ();
	}

	/// <summary>From the main screen, on the second variant, through "Show AR".</summary>
	protected static void StartAR ()
	{
		Start (false);
		Engine.Tap (1000, 700);
		Engine.Tap (150, 1300);
		Engine.Frames (9);
	}

	protected static string Listing => Engine.Listing ();

	protected static string Last => Engine.Printed.Last ();

	protected static T Find<T> (string name) => GameObject.Find (name).GetComponent<T> ();
}
