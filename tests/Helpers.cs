using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in is global state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test gets fresh prefs in a file of its own and the example's scene builder.</summary>
public abstract class GameTest : IDisposable
{
	protected readonly string prefsFile = Path.GetTempFileName();

	protected GameTest()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", prefsFile);
		Time.timeScale = 1;
		Engine.sceneBuilder = Scene.Build;
	}

	public void Dispose()
	{
		File.Delete(prefsFile);
		File.Delete(Environment.GetEnvironmentVariable("PLAYERPREFS_PATH"));
	}

	protected static UIControl UI
	{
		get { return Get<UIControl>("GameController"); }
	}

	/// <summary>
	/// The game quits (saving the prefs, as the engine does, unless it is cut off) and starts again
	/// from the saved file.
	/// </summary>
	protected static void Relaunch(bool quitCleanly = true)
	{
		if (quitCleanly)
			PlayerPrefs.Save();
		string copy = Path.GetTempFileName();
		File.Copy(Environment.GetEnvironmentVariable("PLAYERPREFS_PATH"), copy, true);
		File.Delete(Environment.GetEnvironmentVariable("PLAYERPREFS_PATH"));
		Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", copy);
		Load();
	}

	/// <summary>Loads the scene and runs its first frame, as the example does.</summary>
	protected static void Load()
	{
		SceneManager.LoadScene("HookRunner");
		Engine.Frame();
	}

	protected static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
			Engine.Frame();
	}

	protected static T Get<T>(string tag)
	{
		return GameObject.FindGameObjectWithTag(tag).GetComponent<T>();
	}

	protected static GameObject Named(string name)
	{
		return Engine.objects.Find(o => o.name == name);
	}

	/// <summary>Active objects of the tag, by x.</summary>
	protected static GameObject[] Tagged(string tag)
	{
		return GameObject.FindGameObjectsWithTag(tag).OrderBy(o => o.transform.position.x).ToArray();
	}
}
