// Stand-in for the Unity 4 engine (not Unity itself): value types and the static services that the
// scripts call (time, screen, input, raycasts, levels, PlayerPrefs, Resources, the on-screen keyboard).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y) : this(x, y, 0f) { }
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			t = Math.Clamp(t, 0f, 1f);
			return a + (b - a) * t;
		}

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 d = target - current;
			float m = d.magnitude;
			if (m <= maxDistanceDelta || m == 0f) return target;
			return current + d * (maxDistanceDelta / m);
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public struct Quaternion
	{
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b) : this(r, g, b, 1f) { }
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
		public static Color operator -(Color x, Color y) { return new Color(x.r - y.r, x.g - y.g, x.b - y.b, x.a - y.a); }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Vector3 point { get; internal set; }
	}

	public static class Physics
	{
		/// <summary>Layer 2 ("Ignore Raycast") is left out unless a mask names it.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance) { return Raycast(ray, out hitInfo, distance, ~(1 << 2)); }

		/// <summary>Hits the object that the host points at, when it is active, has an enabled collider and its layer is in the mask.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			GameObject go = Engine.pointed;
			if (!go || !go.InScene || !go.activeInHierarchy || (layerMask & (1 << go.layer)) == 0) return false;
			Collider c = go.collider;
			if (c == null || !c.enabled) return false;
			hitInfo.collider = c;
			hitInfo.point = Engine.pointer;
			return true;
		}
	}

	public static class Mathf
	{
		public const float Infinity = float.PositiveInfinity;
		public static float Abs(float f) { return Math.Abs(f); }
	}

	public static class Random
	{
		static System.Random generator = new System.Random();
		public static int seed { set { generator = new System.Random(value); } }
		/// <summary>A value in [min, max); min when the range is empty.</summary>
		public static int Range(int min, int max) { return max <= min ? min : generator.Next(min, max); }
	}

	/// <summary>Time moves in fixed steps of 1/60 s.</summary>
	public static class Time
	{
		public static float deltaTime { get { return 1f / 60f; } }
		public static float time { get; internal set; }
	}

	public static class Screen
	{
		public static int width { get; internal set; }
		public static int height { get; internal set; }
	}

	public static class Application
	{
		public static int targetFrameRate;
		public static void LoadLevel(int index) { Engine.RequestLevel(index); }
		public static AsyncOperation LoadLevelAsync(string levelName) { return Engine.RequestLevel(levelName); }
		public static void Quit() { Engine.Log("application: quit"); Engine.quitRequested = true; }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Log(message == null ? "Null" : message.ToString()); }
	}

	public static class GUI
	{
		public static int depth;
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		public static Vector3 mousePosition
		{
			get
			{
				Camera c = Camera.main;
				Vector3 p = c == null ? Vector3.zero : c.WorldToScreenPoint(Engine.pointer);
				return new Vector3(p.x, p.y, 0f);
			}
		}
		public static bool GetMouseButtonDown(int button) { return button == 0 && Engine.mouseDown; }
		public static bool GetMouseButton(int button) { return button == 0 && Engine.mouseHeld; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && Engine.mouseUp; }
		public static bool GetKeyDown(KeyCode key) { return key != KeyCode.None && Engine.key == key; }
		public static bool GetKey(KeyCode key) { return GetKeyDown(key); }
	}

	/// <summary>Kept in the JSON file that the host names, written at the end of each frame.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values = new Dictionary<string, object>();
		static string path;
		static bool dirty;

		internal static void Open(string file)
		{
			path = file;
			values = new Dictionary<string, object>();
			dirty = false;
			if (file == null || !File.Exists(file)) return;
			foreach (JsonProperty p in JsonDocument.Parse(File.ReadAllText(file)).RootElement.EnumerateObject())
			{
				string v = p.Value[1].GetString();
				switch (p.Value[0].GetString())
				{
					case "int": values[p.Name] = int.Parse(v, CultureInfo.InvariantCulture); break;
					case "float": values[p.Name] = float.Parse(v, CultureInfo.InvariantCulture); break;
					default: values[p.Name] = v; break;
				}
			}
		}

		public static void Save()
		{
			if (!dirty || path == null) return;
			Dictionary<string, string[]> file = new Dictionary<string, string[]>();
			foreach (KeyValuePair<string, object> p in values)
				file[p.Key] = new[] { p.Value is int ? "int" : p.Value is float ? "float" : "string", Convert.ToString(p.Value, CultureInfo.InvariantCulture) };
			File.WriteAllText(path, JsonSerializer.Serialize(file));
			dirty = false;
		}

		static T Get<T>(string key, T missing)
		{
			object v;
			return values.TryGetValue(key, out v) && v is T ? (T)v : missing;
		}

		static void Set(string key, object value) { values[key] = value; dirty = true; }

		public static int GetInt(string key) { return Get(key, 0); }
		public static float GetFloat(string key) { return Get(key, 0f); }
		public static string GetString(string key) { return Get(key, ""); }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value ?? ""); }
	}

	/// <summary>Reads Resources/&lt;path&gt;.txt, .png or .wav beside the build.</summary>
	public static class Resources
	{
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			Object asset;
			if (loaded.TryGetValue(path, out asset)) return asset;
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			string name = Path.GetFileName(path);
			if (File.Exists(file + ".txt"))
				asset = new TextAsset { name = name, text = File.ReadAllText(file + ".txt") };
			else if (File.Exists(file + ".png"))
			{
				byte[] b = File.ReadAllBytes(file + ".png");
				asset = new Texture2D(b[16] << 24 | b[17] << 16 | b[18] << 8 | b[19], b[20] << 24 | b[21] << 16 | b[22] << 8 | b[23]) { name = name };
			}
			else if (File.Exists(file + ".wav"))
				asset = new AudioClip { name = name };
			else
				return null;
			loaded[path] = asset;
			return asset;
		}

		public static void UnloadAsset(Object asset)
		{
			foreach (KeyValuePair<string, Object> p in loaded)
				if (ReferenceEquals(p.Value, asset)) { loaded.Remove(p.Key); return; }
		}
	}

	public enum TouchScreenKeyboardType { NamePhonePad }

	/// <summary>Holds the text that the host types, then reports done.</summary>
	public class TouchScreenKeyboard
	{
		public string text;
		public bool active;
		public bool done;

		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType)
		{
			Engine.keyboard = new TouchScreenKeyboard { text = text, active = true };
			return Engine.keyboard;
		}
	}
}
