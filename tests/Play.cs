using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The stand-in engine is one global scene, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test is a fresh run of the example, as the README starts it: PlayerPrefs and the
/// scripts' statics reset, scene 0 started. Then it plays by the example's typed commands.
/// </summary>
public abstract class Play
{
	protected Play()
	{
		Engine.prefs.Clear();
		Engine.printed.Clear();
		Engine.quit = false;
		Program.Start();
	}

	protected static void Do(params string[] lines)
	{
		foreach (string line in lines)
			Program.Run(line);
	}

	protected static string Scene
	{
		get { return Application.loadedLevelName; }
	}

	protected static bool Shows(string name)
	{
		return GameObject.Find(name) != null;
	}

	protected static T Shown<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	protected static bool Locked(string name)
	{
		return !Shown<Button>(name).interactable;
	}

	protected static int Pref(string key)
	{
		return PlayerPrefs.GetInt(key);
	}

	protected static int Printed(string line)
	{
		return Engine.printed.Count(l => l == line);
	}
}
