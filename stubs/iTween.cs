// Replacement for iTween, the tweening library, written from this project's calls: Hash, MoveTo,
// ScaleTo and FadeTo with the keys time, delay and easetype ("easeOutQuint", else linear).
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	Hashtable args;
	string[] keys;
	Func<float[]> read;
	Action<float[]> write;
	float[] from, to;
	float elapsed;

	public static Hashtable Hash(params object[] args) {
		Hashtable table = new Hashtable();
		for(int i = 0; i + 1 < args.Length; i += 2){
			table[args[i]] = args[i + 1];
		}
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) {
		Transform t = target.transform;
		Launch(target, args, new[]{"x", "y"}, () => new[]{t.position.x, t.position.y}, v => t.position = new Vector3(v[0], v[1], t.position.z));
	}

	public static void ScaleTo(GameObject target, Hashtable args) {
		Transform t = target.transform;
		Launch(target, args, new[]{"x", "y"}, () => new[]{t.localScale.x, t.localScale.y}, v => t.localScale = new Vector3(v[0], v[1], t.localScale.z));
	}

	public static void FadeTo(GameObject target, Hashtable args) {
		GUITexture g = target.guiTexture;
		Launch(target, args, new[]{"alpha"}, () => new[]{g.color.a}, v => g.color = new Color(g.color.r, g.color.g, g.color.b, v[0]));
	}

	static void Launch(GameObject target, Hashtable args, string[] keys, Func<float[]> read, Action<float[]> write) {
		iTween tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.keys = keys;
		tween.read = read;
		tween.write = write;
	}

	float Get(string key, float otherwise) {
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	// The start values are read when the delay is over; the last frame sets the target values exactly.
	void Update () {
		elapsed += Time.deltaTime;
		float delay = Get("delay", 0);
		if(elapsed < delay) return;
		if(from == null){
			from = read();
			to = new float[keys.Length];
			for(int i = 0; i < keys.Length; i++) to[i] = Get(keys[i], from[i]);
		}
		float t = Math.Min(1, (elapsed - delay) / Get("time", 1));
		float eased = "easeOutQuint".Equals(args["easetype"]) ? 1 - (float)Math.Pow(1 - t, 5) : t;
		float[] now = new float[keys.Length];
		for(int i = 0; i < keys.Length; i++) now[i] = t >= 1 ? to[i] : from[i] + (to[i] - from[i]) * eased;
		write(now);
		if(t >= 1) Destroy(this);
	}
}
