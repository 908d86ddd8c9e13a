// Stand-in for iTween, the tweening script (a Unity script on no registry): only Hash, ScaleTo with
// "x", "y", "time" and "easetype", and the elastic ease out. The scale eases in scaled time.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeOutElastic }

	Vector3 from, to;
	float duration, elapsed;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	/// A new ScaleTo on an object replaces the one running.
	public static void ScaleTo(GameObject target, Hashtable args)
	{
		iTween tween = target.GetComponent<iTween>() ?? target.AddComponent<iTween>();
		Vector3 scale = target.transform.localScale;
		tween.from = scale;
		tween.to = new Vector3(Get(args, "x", scale.x), Get(args, "y", scale.y), Get(args, "z", scale.z));
		tween.duration = Get(args, "time", 1);
		tween.elapsed = 0;
		tween.enabled = true;
	}

	static float Get(Hashtable args, string key, float otherwise) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;

	void Update()
	{
		elapsed += Time.deltaTime;
		float t = Mathf.Clamp01(elapsed / duration);
		// Elastic ease out: overshoots, then settles on the end value.
		float eased = t >= 1 ? 1 : 1 + (float)(Math.Pow(2, -10 * t) * Math.Sin((t - 0.075) * 2 * Math.PI / 0.3));
		transform.localScale = from + (to - from) * eased;
		if (t >= 1) enabled = false;
	}
}
