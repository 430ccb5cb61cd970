// Replacement for the iTween tween library: each tween is a component that moves, scales, rotates or
// fades its object from the start to the target value over "time" after "delay", with linear easing.
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInSine, easeOutSine, easeInOutSine, easeInExpo, easeOutExpo, easeInOutExpo, easeOutBounce, easeOutElastic, spring, punch }
	public enum LoopType { none, loop, pingPong }

	const int Move = 0, Scale = 1, Rotate = 2, Fade = 3;
	Hashtable h;
	int kind;
	bool from, by, local, unscaled;
	float t, time;
	LoopType loop;
	Vector3 end;
	Vector3[] pts;

	public static Hashtable Hash (params object[] args)
	{
		Hashtable h = new Hashtable (StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2)
			h [args [i]] = args [i + 1];
		return h;
	}

	public static void MoveTo (GameObject go, Hashtable h) { Launch (go, h, Move, false, false); }
	public static void MoveFrom (GameObject go, Hashtable h) { Launch (go, h, Move, true, false); }
	public static void ScaleTo (GameObject go, Hashtable h) { Launch (go, h, Scale, false, false); }
	public static void ScaleFrom (GameObject go, Hashtable h) { Launch (go, h, Scale, true, false); }
	public static void RotateTo (GameObject go, Hashtable h) { Launch (go, h, Rotate, false, false); }
	public static void RotateBy (GameObject go, Hashtable h) { Launch (go, h, Rotate, false, true); }
	public static void FadeTo (GameObject go, Hashtable h) { Launch (go, h, Fade, false, false); }
	public static void FadeFrom (GameObject go, Hashtable h) { Launch (go, h, Fade, true, false); }

	public static void Stop (GameObject go)
	{
		foreach (iTween o in go.GetComponents<iTween> ())
			o.End ();
	}

	/// <summary>
	/// Callback arguments such as oncomplete or onupdate are never read here, while iTween sends
	/// them as messages.
	/// </summary>
	static void Launch (GameObject go, Hashtable h, int kind, bool from, bool by)
	{
		iTween tw = go.AddComponent<iTween> ();
		tw.h = h;
		tw.kind = kind;
		tw.from = from;
		tw.by = by;
		tw.local = true.Equals (h ["islocal"]);
		tw.unscaled = true.Equals (h ["ignoretimescale"]);
		// A speed argument is not read, so only time sets the duration, while iTween can derive
		// the duration from speed.
		tw.time = F (h ["time"], 1);
		tw.t = -F (h ["delay"], 0);
		tw.loop = h ["looptype"] is LoopType ? (LoopType)h ["looptype"] : LoopType.none;
		// A from-tween jumps to the given value now and goes back to the current one.
		if (from) {
			tw.end = tw.Get ();
			tw.Set (tw.Target (tw.end));
		}
	}

	static float F (object o, float d)
	{
		return o == null ? d : Convert.ToSingle (o);
	}

	// The nearest angle to f that points the same way as a.
	static float Near (float f, float a)
	{
		return f + ((a - f) % 360 + 540) % 360 - 180;
	}

	Vector3 Target (Vector3 v)
	{
		if (kind == Fade)
			return new Vector3 (F (h ["alpha"] ?? h ["a"], v.x), 0, 0);
		if (by)
			return v + new Vector3 (F (h ["x"], 0), F (h ["y"], 0), F (h ["z"], 0)) * 360;
		object o = h [kind == Move ? "position" : kind == Scale ? "scale" : "rotation"];
		Vector3 r = o is Vector3 ? (Vector3)o : v;
		r = new Vector3 (F (h ["x"], r.x), F (h ["y"], r.y), F (h ["z"], r.z));
		if (kind == Rotate)
			r = new Vector3 (Near (v.x, r.x), Near (v.y, r.y), Near (v.z, r.z));
		return r;
	}

	Vector3 Get ()
	{
		Transform r = transform;
		if (kind == Move)
			return local ? r.localPosition : r.position;
		if (kind == Scale)
			return r.localScale;
		if (kind == Rotate)
			return local ? r.localEulerAngles : r.eulerAngles;
		return new Vector3 (Alpha (-1), 0, 0);
	}

	void Set (Vector3 v)
	{
		Transform r = transform;
		if (kind == Move && local)
			r.localPosition = v;
		else if (kind == Move)
			r.position = v;
		else if (kind == Scale)
			r.localScale = v;
		else if (kind == Rotate && local)
			r.localEulerAngles = v;
		else if (kind == Rotate)
			r.eulerAngles = v;
		else
			Alpha (v.x);
	}

	// Reads the alpha of the object's colour, or sets it when a >= 0.
	float Alpha (float a)
	{
		GUITexture g = GetComponent<GUITexture> ();
		Graphic u = GetComponent<Graphic> ();
		SpriteRenderer s = GetComponent<SpriteRenderer> ();
		Color c = g != null ? g.color : u != null ? u.color : s != null ? s.color : Color.white;
		if (a < 0)
			return c.a;
		c.a = a;
		if (g != null) g.color = c;
		if (u != null) u.color = c;
		if (s != null) s.color = c;
		return a;
	}

	// On starting, a tween replaces the running one of its kind, or gives way to one with the same arguments.
	void Begin ()
	{
		foreach (iTween o in gameObject.GetComponents<iTween> ()) {
			if (o == this || !o.enabled || o.pts == null || o.kind != kind)
				continue;
			if (Same (o.h, h)) {
				End ();
				return;
			}
			o.End ();
		}
		Vector3 cur = Get ();
		Vector3[] path = kind == Move ? h ["path"] as Vector3[] : null;
		// Path points are joined by straight segments, each given an equal share of the time,
		// whereas iTween runs a curved spline through them.
		if (path != null) {
			pts = new Vector3[path.Length + 1];
			pts [0] = cur;
			path.CopyTo (pts, 1);
		} else
			pts = new[] { cur, from ? end : Target (cur) };
	}

	static bool Same (Hashtable a, Hashtable b)
	{
		if (a.Count != b.Count)
			return false;
		foreach (DictionaryEntry e in a)
			if (!Equals (e.Value, b [e.Key]))
				return false;
		return true;
	}

	void End ()
	{
		enabled = false;
		Destroy (this);
	}

	void Update ()
	{
		t += unscaled ? Time.unscaledDeltaTime : Time.deltaTime;
		if (t < 0)
			return;
		if (pts == null)
			Begin ();
		if (!enabled)
			return;
		float p = time > 0 ? t / time : 1;
		if (loop == LoopType.loop)
			p %= 1;
		else if (loop == LoopType.pingPong)
			p = 1 - Mathf.Abs (p % 2 - 1);
		float s = Mathf.Min (p, 1) * (pts.Length - 1);
		int i = Mathf.Min ((int)s, pts.Length - 2);
		Set (Vector3.Lerp (pts [i], pts [i + 1], s - i));
		if (loop == LoopType.none && p >= 1)
			End ();
	}
}
