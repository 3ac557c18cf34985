// A small working replacement for iTween: MoveTo puts an object at its target and FadeTo sets its alpha
// at once, instead of over the time given; each prints one line when the value really changes. Not iTween's code.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class iTween
{
	static Dictionary<GameObject, float> alphas = new Dictionary<GameObject, float> ();

	public static void Init (GameObject target) { }

	public static Hashtable Hash (params object[] args)
	{
		var hash = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash [args [i]] = args [i + 1];
		return hash;
	}

	/// <summary>
	/// Only "position" is read; iTween also honours time, easing and other keys.
	/// </summary>
	public static void MoveTo (GameObject target, Hashtable args) { MoveTo (target, (Vector3)args ["position"], 0); }

	public static void MoveTo (GameObject target, Vector3 position, float time)
	{
		if (!position.Equals (target.transform.position))
			Console.WriteLine (target.name + " moves to " + position);
		target.transform.position = position;
	}

	public static void FadeTo (GameObject target, float alpha, float time)
	{
		float was;
		if (!alphas.TryGetValue (target, out was))
			was = 1;
		if (was != alpha)
			Console.WriteLine (target.name + " fades to " + alpha);
		alphas [target] = alpha;
	}
}
