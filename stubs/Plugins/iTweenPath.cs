// Replacement for the iTween path component: a named list of points that iTween reads by name.
using System;
using System.Collections.Generic;
using UnityEngine;

public class iTweenPath : MonoBehaviour
{
	public string pathName = "";
	public List<Vector3> nodes = new List<Vector3> ();
	static Dictionary<string, iTweenPath> paths = new Dictionary<string, iTweenPath> (StringComparer.OrdinalIgnoreCase);

	void OnEnable ()
	{
		paths [pathName] = this;
	}

	public static Vector3[] GetPath (string name)
	{
		iTweenPath p;
		return paths.TryGetValue (name, out p) && p != null ? p.nodes.ToArray () : null;
	}
}
