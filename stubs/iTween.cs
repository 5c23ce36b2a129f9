// Stand-in for iTween, the tween plug-in: a small working replacement written from the scene scripts'
// calls. A tween waits "delay", then runs over "time", or over distance / "speed", from the value at its
// start to its target on the named axes. Every ease type runs linearly and ends exactly on its target.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, spring }
	public enum LoopType { none, pingPong }

	class Tween
	{
		public Hashtable args;
		public Vector3 from, to;
		public float wait, run = -1, time;
	}

	// One tween of each kind ("move", "rotate", "scale") at a time; a new one replaces it.
	readonly Dictionary<string, Tween> tweens = new Dictionary<string, Tween>();

	/// <summary>Keys are read case-insensitively.</summary>
	public static Hashtable Hash(params object[] args)
	{
		var hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Add(target, "move", args); }
	public static void RotateTo(GameObject target, Hashtable args) { Add(target, "rotate", args); }
	public static void ScaleTo(GameObject target, Hashtable args) { Add(target, "scale", args); }

	/// <summary>Stops every tween of the object.</summary>
	public static void Pause(GameObject target) { target.GetComponent<iTween>()?.tweens.Clear(); }

	static void Add(GameObject target, string kind, Hashtable args)
	{
		var tweener = target.GetComponent<iTween>() ?? target.AddComponent<iTween>();
		tweener.tweens[kind] = new Tween { args = args, wait = Number(args, "delay") };
	}

	static float Number(Hashtable args, string key) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : 0;

	Vector3 Value(string kind, bool local)
	{
		if (kind == "move") return local ? transform.localPosition : transform.position;
		return kind == "rotate" ? transform.localEulerAngles : transform.localScale;
	}

	void SetValue(string kind, bool local, Vector3 value)
	{
		if (kind == "scale") transform.localScale = value;
		else if (kind == "rotate") transform.localEulerAngles = value;
		else if (local) transform.localPosition = value;
		else transform.position = value;
	}

	void Update()
	{
		foreach (var kind in tweens.Keys.ToList())
		{
			if (!tweens.TryGetValue(kind, out var tween)) continue;
			var args = tween.args;
			bool local = args["islocal"] is true;
			if ((tween.wait -= Time.deltaTime) > 0) continue;
			if (tween.run < 0)
			{
				tween.from = tween.to = Value(kind, local);
				for (int i = 0; i < 3; i++)
				{
					string axis = "xyz"[i].ToString();
					if (args.ContainsKey(axis)) tween.to[i] = Number(args, axis);
				}
				tween.time = args.ContainsKey("time") ? Number(args, "time") : Vector3.Distance(tween.from, tween.to) / Number(args, "speed");
				tween.run = 0;
			}
			tween.run += Time.deltaTime;
			bool done = !(tween.run < tween.time);
			SetValue(kind, local, done ? tween.to : Vector3.Lerp(tween.from, tween.to, tween.run / tween.time));
			if (!done) continue;
			if (args["looptype"] is LoopType.pingPong)
			{
				(tween.from, tween.to) = (tween.to, tween.from);
				tween.run = 0;
				continue;
			}
			tweens.Remove(kind);
			var message = args["oncomplete"] as string;
			if (!string.IsNullOrEmpty(message)) ((args["oncompletetarget"] as GameObject) ?? gameObject).SendMessage(message);
		}
	}
}
