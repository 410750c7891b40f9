// What the Unity scenes hold, made in code: named objects with their tags, places, colliders, renderers and scripts.
using System;
using System.Collections.Generic;
using StandIn;
using UnityEngine;

public static partial class Host
{
	public static GameObject Obj (string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, string tag = null)
	{
		GameObject go = new GameObject (name);
		if (parent != null)
			go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3 (x, y, z);
		go.transform.localRotation = Quaternion.identity;
		if (tag != null)
			go.tag = tag;
		return go;
	}

	public static T Add<T> (GameObject go, Action<T> set = null) where T : Component
	{
		T c = go.AddComponent<T> ();
		if (set != null)
			set (c);
		return c;
	}

	/// <summary>Something a finger can touch: a renderer and a sphere collider.</summary>
	public static GameObject Button (string name, GameObject parent, float x, float z, float radius = 3, string tag = null, float y = 0)
	{
		GameObject go = Obj (name, parent, x, y, z, tag);
		Add<MeshRenderer> (go);
		Add<SphereCollider> (go, c => c.radius = radius);
		return go;
	}

	public static GameObject Shown (string name, GameObject parent = null, float x = 0, float z = 0, float y = 0)
	{
		GameObject go = Obj (name, parent, x, y, z);
		Add<MeshRenderer> (go);
		return go;
	}

	/// <summary>A camera looking down on the x-z plane, centred on (x, z), showing 2 x size in z.</summary>
	public static GameObject Cam (string name, float x, float z, float size, string tag = null)
	{
		GameObject go = Obj (name, null, x, 200, z, tag);
		Add<Camera> (go, c => c.orthographicSize = size);
		Add<AudioSource> (go);
		return go;
	}

	public static GameObject Path (string name, params Vector3[] nodes)
	{
		GameObject go = Obj (name);
		Add<iTweenPath> (go, p => {
			p.pathName = name;
			p.nodes = new List<Vector3> (nodes);
		});
		return go;
	}

	public static Vector3 V (float x, float y, float z) { return new Vector3 (x, y, z); }
}
