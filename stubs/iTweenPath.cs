// Stand-in for the iTweenPath add-on: a named list of points placed in the scene, read back by GetPath. Own code; not iTweenPath.
using System.Collections.Generic;
using UnityEngine;

public class iTweenPath : MonoBehaviour
{
	public string pathName = "";
	public List<Vector3> nodes = new List<Vector3> ();
	static readonly Dictionary<string, iTweenPath> paths = new Dictionary<string, iTweenPath> ();

	public void Awake () { paths [pathName] = this; }

	public static Vector3[] GetPath (string requestedName)
	{
		iTweenPath p;
		return paths.TryGetValue (requestedName, out p) && p != null ? p.nodes.ToArray () : null;
	}
}
