using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// The stand-in holds one global scene, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the example's game on a fresh PlayerPrefs file and drives it as a player would.</summary>
static class Play
{
	public static readonly List<string> Log = new List<string>();
	static readonly string prefs = Path.Combine(Path.GetTempPath(), "petsalon-test-" + Environment.ProcessId + ".json");

	/// <summary>A first launch: the loading bar done, the language popup open.</summary>
	public static void FirstLaunch()
	{
		File.Delete(prefs);
		Engine.log = Log.Add;
		Log.Clear();
		Host.Start(prefs);
		Host.Wait(3);
	}

	/// <summary>A later launch, past the tutorial, with the setup's PlayerPrefs saved first.</summary>
	public static void Menu(Action setup = null)
	{
		FirstLaunch();
		PlayerPrefs.SetInt("TutorialActive", 0);
		if (setup != null) setup();
		Restart();
	}

	public static void Restart()
	{
		PlayerPrefs.Save();
		Log.Clear();
		Host.Start(prefs);
		Host.Wait(3);
	}

	public static void Tap(string name, float wait = 0.5f)
	{
		Assert.True(Host.Tap(name), "no active " + name);
		Host.Wait(wait);
	}

	public static GameObject Find(string name) { return Host.Find(name); }

	public static string Text(string name)
	{
		GameObject go = Find(name);
		return go.GetComponent<TextMesh>() != null ? go.GetComponent<TextMesh>().text : go.GetComponent<GUIText>().text;
	}

	public static string Texture(string name)
	{
		Renderer r = Find(name).GetComponent<Renderer>();
		return r.enabled && r.material.mainTexture != null ? r.material.mainTexture.name : null;
	}

	/// <summary>Six stored orders, which the order screen then shows as they are.</summary>
	public static void Orders(params string[] orders)
	{
		PlayerPrefs.SetInt("isLevelCompleted", 0);
		for (int i = 0; i < 6; i++)
		{
			PlayerPrefs.SetString("DataOfOrder" + (i + 1), orders[i]);
			PlayerPrefs.SetInt("CoinOfOrder" + (i + 1), 10 + i);
		}
	}

	/// <summary>From the menu into the game with that order.</summary>
	public static void PlayOrder(int id)
	{
		Tap("PlayBtn", 1);
		Tap("OrderObj" + id);
		Tap("PlayBtn", 1);
	}

	public static bool Logged(string line) { return Log.Contains(line); }
}
