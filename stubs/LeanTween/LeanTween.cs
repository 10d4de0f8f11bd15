// Stand-in for LeanTween: only the tweens the game's scripts call. Each tween waits its delay,
// then takes its start value from the object and moves it over scaled time (Time.deltaTime)
// along its ease, ending exactly on its target.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum LeanTweenType { linear, easeInOutSine, easeInSine, easeOutSine, easeInQuad }

public class LTDescr {
	internal GameObject obj;
	internal Func<Transform, Vector3> get;
	internal Action<Transform, Vector3> set;
	internal int axis;          // 0, 1, 2 move only x, y or z; -1 moves all three
	internal Vector3 from, to;
	internal float time, delay, clock;
	internal bool started, done;
	internal LeanTweenType ease = LeanTweenType.linear;

	public LTDescr setEase(LeanTweenType ease) {
		this.ease = ease;
		return this;
	}

	public LTDescr setDelay(float delay) {
		this.delay = delay;
		return this;
	}
}

public static class LeanTween {
	static readonly List<LTDescr> tweens = new List<LTDescr>();
	static LeanTweenRunner runner;

	public static LTDescr move(GameObject gameObject, Vector3 to, float time) {
		return Add(gameObject, -1, to, time, t => t.position, (t, v) => t.position = v);
	}

	public static LTDescr moveX(GameObject gameObject, float to, float time) {
		return Add(gameObject, 0, new Vector3(to, 0, 0), time, t => t.position, (t, v) => t.position = v);
	}

	public static LTDescr moveY(GameObject gameObject, float to, float time) {
		return Add(gameObject, 1, new Vector3(0, to, 0), time, t => t.position, (t, v) => t.position = v);
	}

	public static LTDescr moveZ(GameObject gameObject, float to, float time) {
		return Add(gameObject, 2, new Vector3(0, 0, to), time, t => t.position, (t, v) => t.position = v);
	}

	public static LTDescr moveLocalX(GameObject gameObject, float to, float time) {
		return Add(gameObject, 0, new Vector3(to, 0, 0), time, t => t.localPosition, (t, v) => t.localPosition = v);
	}

	public static LTDescr moveLocalY(GameObject gameObject, float to, float time) {
		return Add(gameObject, 1, new Vector3(0, to, 0), time, t => t.localPosition, (t, v) => t.localPosition = v);
	}

	public static LTDescr moveLocalZ(GameObject gameObject, float to, float time) {
		return Add(gameObject, 2, new Vector3(0, 0, to), time, t => t.localPosition, (t, v) => t.localPosition = v);
	}

	public static LTDescr scale(GameObject gameObject, Vector3 to, float time) {
		return Add(gameObject, -1, to, time, t => t.localScale, (t, v) => t.localScale = v);
	}

	// The euler angles go numerically from the start angles to the target, not by the shortest way.
	public static LTDescr rotateLocal(GameObject gameObject, Vector3 to, float time) {
		return Add(gameObject, -1, to, time, t => t.localEulerAngles, (t, v) => t.localEulerAngles = v);
	}

	public static void cancel(GameObject gameObject) {
		tweens.RemoveAll(d => ReferenceEquals(d.obj, gameObject));
	}

	public static bool isTweening(GameObject gameObject) {
		return tweens.Exists(d => ReferenceEquals(d.obj, gameObject) && !d.done);
	}

	static LTDescr Add(GameObject obj, int axis, Vector3 to, float time, Func<Transform, Vector3> get, Action<Transform, Vector3> set) {
		if (runner == null) {
			var go = new GameObject("~LeanTween");
			runner = go.AddComponent<LeanTweenRunner>();
			UnityEngine.Object.DontDestroyOnLoad(go);
		}
		var d = new LTDescr { obj = obj, axis = axis, to = to, time = time, get = get, set = set };
		tweens.Add(d);
		return d;
	}

	// Tweens run in the order they were made, so a tween delayed by another's duration starts,
	// in the frame that one ends, from its exact target.
	internal static void Advance(float dt) {
		for (int i = 0; i < tweens.Count; i++) {
			LTDescr d = tweens[i];
			if (d.obj == null) {
				d.done = true;
				continue;
			}
			d.clock += dt;
			if (d.clock < d.delay)
				continue;
			Transform tr = d.obj.transform;
			if (!d.started) {
				d.from = d.get(tr);
				d.started = true;
			}
			float p = d.time > 0 ? (d.clock - d.delay) / d.time : 1f;
			Vector3 v;
			if (p >= 1f) {
				v = d.to;
				d.done = true;
			} else {
				v = d.from + (d.to - d.from) * Ease(d.ease, p);
			}
			if (d.axis >= 0) {
				Vector3 cur = d.get(tr);
				if (d.axis == 0) cur.x = v.x;
				else if (d.axis == 1) cur.y = v.y;
				else cur.z = v.z;
				v = cur;
			}
			d.set(tr, v);
		}
		tweens.RemoveAll(d => d.done);
	}

	static float Ease(LeanTweenType ease, float t) {
		switch (ease) {
		case LeanTweenType.easeInOutSine: return -((float)Math.Cos(Math.PI * t) - 1f) / 2f;
		case LeanTweenType.easeInSine: return 1f - (float)Math.Cos(Math.PI * t / 2);
		case LeanTweenType.easeOutSine: return (float)Math.Sin(Math.PI * t / 2);
		case LeanTweenType.easeInQuad: return t * t;
		default: return t;
		}
	}
}

// The hidden object that drives every tween once a frame.
class LeanTweenRunner : MonoBehaviour {
	void Update() {
		LeanTween.Advance(Time.deltaTime);
	}
}
