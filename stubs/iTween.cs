// Replacement for the iTween plugin (not the original): real scale tweens, run by the engine's
// frames, written from the game's calls: Hash, ScaleFrom with "x", "y", "time", "delay" and
// easeOutBack, ScaleBy with loopType pingPong, and Stop().
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutBack }
	public enum LoopType { none, pingPong }

	static readonly List<iTween> tweens = new List<iTween>();

	Vector3 from, to;
	float time = 1f, delay, elapsed;
	EaseType easeType = EaseType.linear;
	LoopType loopType = LoopType.none;

	/// <summary>Pairs of key and value; keys are read without regard to case.</summary>
	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) hash[((string)args[i]).ToLowerInvariant()] = args[i + 1];
		return hash;
	}

	/// <summary>Sets the scale to the given values at once, then tweens back to the scale it had.</summary>
	public static void ScaleFrom(GameObject target, Hashtable args)
	{
		Vector3 to = target.transform.localScale;
		Launch(target, new Vector3(Read(args, "x", to.x), Read(args, "y", to.y), Read(args, "z", to.z)), to, args);
	}

	/// <summary>Tweens the scale to the current scale multiplied by the given amounts.</summary>
	public static void ScaleBy(GameObject target, Hashtable args)
	{
		Vector3 from = target.transform.localScale;
		Launch(target, from, Vector3.Scale(from, new Vector3(Read(args, "x", 1f), Read(args, "y", 1f), Read(args, "z", 1f))), args);
	}

	/// <summary>Stops every tween in the scene where it stands.</summary>
	public static void Stop()
	{
		foreach (iTween tween in tweens.ToArray()) tween.Finish();
	}

	static float Read(Hashtable args, string key, float missing)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : missing;
	}

	static void Launch(GameObject target, Vector3 from, Vector3 to, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.from = from;
		tween.to = to;
		tween.time = Read(args, "time", 1f);
		tween.delay = Read(args, "delay", 0f);
		if (args.ContainsKey("easetype")) tween.easeType = (EaseType)args["easetype"];
		if (args.ContainsKey("looptype")) tween.loopType = (LoopType)args["looptype"];
		target.transform.localScale = from;
		tweens.Add(tween);
	}

	void Update()
	{
		if (delay > 0f)
		{
			delay -= Time.deltaTime;
			return;
		}
		elapsed += Time.deltaTime;
		float t = time <= 0f ? 1f : Math.Min(elapsed / time, 1f);
		float eased = t;
		if (easeType == EaseType.easeOutBack)
		{
			const float s = 1.70158f;
			float u = t - 1f;
			eased = u * u * ((s + 1f) * u + s) + 1f;
		}
		transform.localScale = from + (to - from) * eased;
		if (t < 1f) return;
		if (loopType == LoopType.pingPong)
		{
			Vector3 turn = from;
			from = to;
			to = turn;
			elapsed = 0f;
		}
		else
			Finish();
	}

	void Finish()
	{
		tweens.Remove(this);
		Destroy(this);
	}
}
