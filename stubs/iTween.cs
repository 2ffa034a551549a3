// Stand-in for the iTween tweening plugin: a small replacement that does the real work. ScaleTo
// and MoveTo put a tween on the object, which after "delay" moves localScale ("scale") or
// position.x ("x") to its target over "time", or at "speed" units a second where that is given,
// frame by frame, linearly; Stop cancels the object's tweens.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		spring
	}

	Hashtable args;
	bool scale;
	bool begun;
	float start;
	float duration;
	Vector3 from;
	Vector3 to;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Add(target, args, true);
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Add(target, args, false);
	}

	public static void Stop(GameObject target)
	{
		foreach (Component c in target.components.ToArray())
			if (c is iTween)
				Engine.Remove(c);
	}

	static void Add(GameObject target, Hashtable args, bool scale)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.scale = scale;
		tween.start = Time.time + Number(args, "delay");
	}

	static float Number(Hashtable args, string key)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : 0;
	}

	void Update()
	{
		if (Time.time < start)
			return;
		if (!begun)
		{
			begun = true;
			from = scale ? transform.localScale : transform.position;
			to = scale ? (Vector3)args["scale"] : new Vector3(Number(args, "x"), from.y, from.z);
			float speed = Number(args, "speed");
			duration = speed > 0 ? Vector3.Distance(from, to) / speed : Number(args, "time");
		}
		float done = duration > 0 ? Math.Min(1, (Time.time - start) / duration) : 1;
		Vector3 now = from + (to - from) * done;
		if (scale)
			transform.localScale = now;
		else
			transform.position = now;
		if (done >= 1)
			Engine.Remove(this);
	}
}
