// Stand-in for iTween and its iTweenPath add-on (third-party tweening library): MoveTo along a path of
// points over a time with an ease, and named paths looked up by GetPath.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The mover added to an object by MoveTo: each frame it places the object (world position) along the
/// path's straight segments, by distance, at the eased share of the time passed. A new MoveTo replaces it.
/// </summary>
public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInOutSine }

	Vector3[] path;
	float time, elapsed;
	EaseType ease;

	/// <summary>Pairs of name and value; names are kept lower-case, so "easeType" and "easetype" are the same.</summary>
	public static Hashtable Hash(params object[] args)
	{
		var table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i].ToString().ToLowerInvariant()] = args[i + 1];
		return table;
	}

	/// <summary>Arguments used: "path" (Vector3[]), "time" (seconds, 1 if missing), "easetype" (EaseType, linear if missing).</summary>
	public static void MoveTo(GameObject target, Hashtable args)
	{
		iTween mover = target.GetComponent<iTween>();
		if (mover == null) mover = target.AddComponent<iTween>();
		mover.path = (Vector3[])args["path"];
		mover.time = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1f;
		mover.ease = args.ContainsKey("easetype") ? (EaseType)args["easetype"] : EaseType.linear;
		mover.elapsed = 0f;
		mover.enabled = true;
	}

	void Update()
	{
		if (path == null || path.Length == 0) { enabled = false; return; }
		elapsed += Time.deltaTime;
		float t = time > 0f ? Mathf.Clamp01(elapsed / time) : 1f;
		transform.position = PointAt(Ease(t));
		if (t >= 1f) enabled = false;
	}

	float Ease(float t)
	{
		switch (ease)
		{
		case EaseType.easeInOutSine: return 0.5f * (1f - Mathf.Cos(Mathf.PI * t));
		default: return t;
		}
	}

	Vector3 PointAt(float share)
	{
		float length = 0f;
		for (int i = 1; i < path.Length; i++) length += Vector3.Distance(path[i - 1], path[i]);
		float left = share * length;
		for (int i = 1; i < path.Length; i++)
		{
			float segment = Vector3.Distance(path[i - 1], path[i]);
			if (left <= segment && segment > 0f) return Vector3.Lerp(path[i - 1], path[i], left / segment);
			left -= segment;
		}
		return path[path.Length - 1];
	}
}

/// <summary>A named list of points that a scene sets (pathName, nodes); GetPath finds it while its object is active.</summary>
public class iTweenPath : MonoBehaviour
{
	public string pathName = "";
	public List<Vector3> nodes = new List<Vector3>();

	static readonly List<iTweenPath> active = new List<iTweenPath>();

	void OnEnable() { active.Add(this); }
	void OnDisable() { active.Remove(this); }

	/// <summary>The nodes of the active path called name, or null if there is none.</summary>
	public static Vector3[] GetPath(string name)
	{
		active.RemoveAll(p => p == null);
		foreach (iTweenPath p in active)
			if (p.pathName == name) return p.nodes.ToArray();
		Debug.LogWarning("iTweenPath: no path named " + name);
		return null;
	}
}
