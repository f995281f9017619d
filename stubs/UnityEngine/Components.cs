// Stand-in for the Unity 4 engine (not Unity itself): the built-in components and assets that the
// scripts use. Nothing is drawn; each keeps the state that the scripts and the example read.
using System;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class AudioClip : Object { }

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public class Material : Object
	{
		public Texture mainTexture;
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		Material m_material = new Material();
		public bool enabled = true;

		/// <summary>Each renderer keeps its own material, as Unity's instanced material does.</summary>
		public Material material
		{
			get { return m_material; }
			set { m_material = new Material { mainTexture = value.mainTexture, color = value.color }; }
		}

		internal override void CopyFrom(Component src, Func<object, object> remap)
		{
			Renderer r = (Renderer)src;
			material = r.material;
			enabled = r.enabled;
		}
	}

	public class MeshRenderer : Renderer { }

	public class Collider : Component
	{
		public bool enabled = true;
		internal override void CopyFrom(Component src, Func<object, object> remap) { enabled = ((Collider)src).enabled; }
	}

	public class MeshCollider : Collider { }

	public class TextMesh : Component
	{
		public string text = "";
		internal override void CopyFrom(Component src, Func<object, object> remap) { text = ((TextMesh)src).text; }
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Color color = Color.white;
		public Rect pixelInset;

		internal override void CopyFrom(Component src, Func<object, object> remap)
		{
			GUITexture g = (GUITexture)src;
			texture = g.texture; color = g.color; pixelInset = g.pixelInset; enabled = g.enabled;
		}
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		internal override void CopyFrom(Component src, Func<object, object> remap) { text = ((GUIText)src).text; enabled = ((GUIText)src).enabled; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;

		public void Play() { Engine.Log("sound: play " + (clip == null ? "nothing" : clip.name)); }
		public void Stop() { Engine.Log("sound: stop " + (clip == null ? "nothing" : clip.name)); }
	}

	/// <summary>Orthographic: the screen's height spans twice orthographicSize world units.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;

		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.objects)
				{
					Camera c = go.camera;
					if (c != null && c.enabled && go.tag == "MainCamera" && go.InScene && go.activeInHierarchy) return c;
				}
				return null;
			}
		}

		public float aspect { get { return (float)Screen.width / Screen.height; } }

		float UnitsPerPixel { get { return orthographicSize * 2f / Screen.height; } }

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) * UnitsPerPixel, c.y + (p.y - Screen.height / 2f) * UnitsPerPixel, c.z + p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) / UnitsPerPixel + Screen.width / 2f, (p.y - c.y) / UnitsPerPixel + Screen.height / 2f, p.z - c.z);
		}

		public Ray ScreenPointToRay(Vector3 p) { return new Ray(ScreenToWorldPoint(p), new Vector3(0, 0, 1)); }

		internal override void CopyFrom(Component src, Func<object, object> remap)
		{
			orthographicSize = ((Camera)src).orthographicSize;
			enabled = ((Camera)src).enabled;
		}
	}
}
