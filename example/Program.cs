// The start: does the engine's part. It registers both scenes, loads scene 0, runs frames and reads
// one command a line from standard input until the input ends or the game quits.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;

public static class Host
{
	/// <summary>Starts the game from scene 0, with PlayerPrefs kept in that file.</summary>
	public static void Start(string prefsPath)
	{
		Engine.Reset(prefsPath);
		Engine.RegisterScene("Loading", Scenes.BuildLoading);
		Engine.RegisterScene("GameScene", Scenes.BuildGameScene);
		Engine.LoadLevel(0);
		Frame();
	}

	public static void Frame()
	{
		if (!Engine.quitRequested) Engine.Frame();
	}

	/// <summary>Runs frames for that long; paced, each frame waits for the wall clock.</summary>
	public static void Wait(float seconds, bool paced = false)
	{
		Stopwatch clock = Stopwatch.StartNew();
		int frames = (int)Math.Round(seconds * 60);
		for (int i = 1; i <= frames && !Engine.quitRequested; i++)
		{
			Frame();
			if (paced)
			{
				int ahead = (int)(i * 1000 / 60 - clock.ElapsedMilliseconds);
				if (ahead > 0) Thread.Sleep(ahead);
			}
		}
	}

	/// <summary>The active object of that name or hierarchy path: NAME#k is the k-th of several, NAME alone the newest.</summary>
	public static GameObject Find(string name)
	{
		int k = 0;
		int hash = name.LastIndexOf('#');
		if (hash > 0)
		{
			k = int.Parse(name.Substring(hash + 1));
			name = name.Substring(0, hash);
		}
		List<GameObject> found = Active().Where(go => Matches(go, name.Split('/'))).ToList();
		if (found.Count == 0 || k > found.Count) return null;
		return k > 0 ? found[k - 1] : found[found.Count - 1];
	}

	static bool Matches(GameObject go, string[] path)
	{
		Transform t = go.transform;
		for (int i = path.Length - 1; i >= 0; i--, t = t.parent)
			if (t == null || t.name != path[i]) return false;
		return true;
	}

	static IEnumerable<GameObject> Active()
	{
		Stack<Transform> stack = new Stack<Transform>();
		foreach (GameObject root in Roots().Reverse()) stack.Push(root.transform);
		while (stack.Count > 0)
		{
			Transform t = stack.Pop();
			if (!t.gameObject.activeSelf) continue;
			yield return t.gameObject;
			for (int i = t.childCount - 1; i >= 0; i--) stack.Push(t.GetChild(i));
		}
	}

	static IEnumerable<GameObject> Roots()
	{
		return Engine.SceneRoots();
	}

	public static bool Tap(string name)
	{
		GameObject go = Find(name);
		if (go == null) return false;
		Engine.Press(go);
		Frame();
		Engine.Release();
		Frame();
		return true;
	}

	/// <summary>Presses on the object, moves the pointer dy world units up over ten frames, and releases.</summary>
	public static bool Drag(string name, float dy)
	{
		GameObject go = Find(name);
		if (go == null) return false;
		Engine.Press(go);
		Frame();
		Vector3 start = go.transform.position;
		for (int i = 1; i <= 10; i++)
		{
			Engine.MovePointer(start + new Vector3(0, dy * i / 10, 0));
			Frame();
		}
		Engine.Release();
		Frame();
		return true;
	}

	public static void Key(KeyCode key)
	{
		Engine.PressKey(key);
		Frame();
	}

	public static void Type(string text)
	{
		Engine.Type(text);
		Frame();
	}

	/// <summary>Each active object under the named one, or the whole scene, with its text and shown texture.</summary>
	public static void Show(string name, TextWriter output)
	{
		List<GameObject> roots = name == null ? Roots().ToList() : new List<GameObject> { Find(name) };
		if (roots[0] == null) { output.WriteLine("no active object named " + name); return; }
		foreach (GameObject root in roots) Show(root.transform, 0, output);
	}

	static void Show(Transform t, int depth, TextWriter output)
	{
		GameObject go = t.gameObject;
		if (!go.activeSelf) return;
		string line = new string(' ', depth * 2) + go.name;
		TextMesh mesh = go.GetComponent<TextMesh>();
		GUIText gui = go.GetComponent<GUIText>();
		string text = mesh != null ? mesh.text : gui != null ? gui.text : null;
		if (!string.IsNullOrEmpty(text)) line += "  \"" + text.Replace("\n", "\\n") + "\"";
		Renderer r = go.renderer;
		Texture texture = r != null && r.enabled ? r.material.mainTexture : go.guiTexture != null ? go.guiTexture.texture : null;
		if (texture != null) line += "  [" + texture.name + "]";
		output.WriteLine(line);
		for (int i = 0; i < t.childCount; i++) Show(t.GetChild(i), depth + 1, output);
	}

	/// <summary>One command; an unknown name or command, or a game exception, prints one line.</summary>
	public static void Run(string line, TextWriter output)
	{
		string[] parts = line.TrimStart().Split(' ', 2);
		string arg = parts.Length > 1 ? parts[1].Trim() : null;
		try
		{
			switch (parts[0])
			{
				case "": break;
				case "tap":
					if (!Tap(arg)) output.WriteLine("no active object named " + arg);
					break;
				case "drag":
					string[] drag = arg.Split(' ');
					if (!Drag(drag[0], float.Parse(drag[1], CultureInfo.InvariantCulture))) output.WriteLine("no active object named " + drag[0]);
					break;
				case "wait":
					Wait(float.Parse(arg, CultureInfo.InvariantCulture), true);
					break;
				case "key":
					KeyCode key;
					if (Enum.TryParse(arg, true, out key)) Key(key);
					else output.WriteLine("unknown key " + arg);
					break;
				case "type":
					Type(parts.Length > 1 ? parts[1] : "");
					break;
				case "show":
					Show(arg, output);
					break;
				default:
					output.WriteLine("unknown command " + parts[0] + " (tap, drag, wait, key, type, show)");
					break;
			}
		}
		catch (Exception e)
		{
			output.WriteLine("exception: " + e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n')[0].Trim());
		}
	}

	public static int Main(string[] args)
	{
		string prefs = args.Length > 0 ? args[0] : "petsalon.prefs.json";
		Start(prefs);
		string line;
		while (!Engine.quitRequested && (line = Console.ReadLine()) != null)
		{
			Console.WriteLine("> " + line);
			Run(line, Console.Out);
		}
		return 0;
	}
}
