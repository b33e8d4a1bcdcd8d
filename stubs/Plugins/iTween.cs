// A small working replacement for iTween: MoveTo on the x axis (local or world) over a time with an easing
// curve, Hash and Stop. Defaults follow iTween's documentation: time 1 s, ease easeOutExpo.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutExpo, easeInOutBack }

	Hashtable args;
	bool isLocal;
	EaseType ease;
	float duration, elapsed, from, to;
	bool stopped;

	public static Hashtable Hash (params object[] pairs) {
		var table = new Hashtable ();
		for (int i = 0; i + 1 < pairs.Length; i += 2) table [pairs [i]] = pairs [i + 1];
		return table;
	}

	/// <summary>
	/// Only the x key is read in this stub; y, z, position, delay and callbacks such as oncomplete,
	/// which iTween's MoveTo honours, are ignored, so the other axes never move.
	/// </summary>
	public static void MoveTo (GameObject target, Hashtable args) {
		var running = target.GetComponent<iTween> ();
		if (running != null && !running.stopped) {
			if (Same (running.args, args)) return;
			running.Halt ();
		}
		var tween = target.AddComponent<iTween> ();
		tween.args = args;
		tween.isLocal = args.ContainsKey ("islocal") && (bool)args ["islocal"];
		tween.ease = args.ContainsKey ("easetype") ? (EaseType)args ["easetype"] : EaseType.easeOutExpo;
		tween.duration = args.ContainsKey ("time") ? Convert.ToSingle (args ["time"]) : 1f;
		tween.from = tween.isLocal ? target.transform.localPosition.x : target.transform.position.x;
		tween.to = args.ContainsKey ("x") ? Convert.ToSingle (args ["x"]) : tween.from;
	}

	/// <summary>Stops every tween that is running.</summary>
	public static void Stop () {
		foreach (var tween in FindObjectsOfType<iTween> ()) if (!tween.stopped) tween.Halt ();
	}

	static bool Same (Hashtable a, Hashtable b) {
		return a.Count == b.Count && a.Keys.Cast<object> ().All (k => b.ContainsKey (k) && Equals (a [k], b [k]));
	}

	void Halt () {
		stopped = true;
		enabled = false;
		Destroy (this);
	}

	void Update () {
		elapsed += Time.deltaTime;
		float t = duration > 0 ? Mathf.Min (elapsed / duration, 1f) : 1f;
		float x = t >= 1f ? to : from + (to - from) * Ease (ease, t);
		if (isLocal) {
			var p = transform.localPosition;
			transform.localPosition = new Vector3 (x, p.y, p.z);
		} else {
			var p = transform.position;
			transform.position = new Vector3 (x, p.y, p.z);
		}
		if (t >= 1f) Halt ();
	}

	static float Ease (EaseType type, float t) {
		switch (type) {
		case EaseType.easeOutExpo:
			return 1f - (float)Math.Pow (2, -10 * t);
		case EaseType.easeInOutBack:
			const float s = 1.70158f * 1.525f;
			t *= 2;
			if (t < 1) return 0.5f * (t * t * ((s + 1) * t - s));
			t -= 2;
			return 0.5f * (t * t * ((s + 1) * t + s) + 2);
		default:
			return t;
		}
	}
}
