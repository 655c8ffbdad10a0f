using System;
using System.IO;
using UnityEngine;
using Xunit;

// The tests share the engine stand-in's static state, so they run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test starts the game afresh through the example's start and plays it with the example's commands.
public abstract class Play
{
	protected const string Menu = "wait 3.1";
	StringWriter output = new StringWriter ();

	protected Play ()
	{
		Console.SetOut (output);
		Commands.Boot ();
	}

	// Runs the commands and gives what the game printed meanwhile.
	protected string Run (params string[] lines)
	{
		int from = output.GetStringBuilder ().Length;
		foreach (string line in lines) Commands.Run (line);
		return output.ToString ().Substring (from);
	}

	protected void Level (int n) { Run (Menu, "LevelManager ReportLevelStart " + n, "LevelManager SelectLevel " + n); }
	protected void Mission (int n) { Level (n); Run ("go MissionStart", "wait 1", "GuiManager OnResume"); }
	protected void Complete (int n) { Level (n); Run ("go Bag", "go LevelComplete"); }

	protected static bool On (string name) { return Host.Find (name).activeSelf; }
	protected static T Get<T> (string name) { return Host.Find (name).GetComponent<T> (); }
	protected static string Text (string name) { return Get<UnityEngine.UI.Text> (name).text; }
	protected static int Pref (string key) { return PlayerPrefs.GetInt (key); }
	protected static string Forward (string name) { return Host.Find (name).transform.forward.ToString (); }
}
