// Stand-in for the part of the Unity 4 player that runs a scene: the objects of the loaded level, the frame loop and
// its messages (Awake, Start, FixedUpdate, Update, OnGUI, OnTriggerEnter, OnMouse*), coroutines on game time,
// Instantiate, Destroy and level loading. Not Unity: a host (example/) builds each scene in code and drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

namespace StandIn
{
	public static class Engine
	{
		static List<GameObject> objects = new List<GameObject> ();
		static readonly Dictionary<string, List<GameObject>> byName = new Dictionary<string, List<GameObject>> ();
		static readonly Dictionary<string, List<GameObject>> byTag = new Dictionary<string, List<GameObject>> ();
		static readonly HashSet<Component> awoken = new HashSet<Component> (), started = new HashSet<Component> ();
		static List<Coroutine> coroutines = new List<Coroutine> ();
		static readonly List<Object> toDestroy = new List<Object> ();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)> ();
		static GameObject mouseDownOn, mouseOver;
		static bool buildingAssets, loading;
		static float fixedTime;
		static object pendingLevel;

		/// <summary>Builds the scene of a level (its number, or its name when the number is -1); returns its name, or null when the host has no such scene.</summary>
		public static Func<int, string, string> SceneBuilder;
		/// <summary>Where the stand-in reports what the game does (Debug.Log, LoadLevel, Quit, OpenURL).</summary>
		public static Action<string> Output = Console.WriteLine;
		/// <summary>Whether the host can build a level.</summary>
		public static Func<int, bool> HasLevel = level => false;

		/// <summary>Objects created inside this call are prefabs: kept out of the scene until instantiated.</summary>
		public static GameObject Prefab (Func<GameObject> build)
		{
			bool was = buildingAssets;
			buildingAssets = true;
			try {
				return build ();
			} finally {
				buildingAssets = was;
			}
		}

		internal static void Register (GameObject go)
		{
			if (buildingAssets) {
				go.isAsset = true;
				return;
			}
			objects.Add (go);
			Index (go);
		}
		internal static void Index (GameObject go)
		{
			if (go.isAsset || go.destroyed)
				return;
			Add (byName, go.name, go);
			Add (byTag, go.tag, go);
		}
		internal static void Unindex (GameObject go)
		{
			List<GameObject> l;
			if (byName.TryGetValue (go.name, out l))
				l.Remove (go);
			if (byTag.TryGetValue (go.tag, out l))
				l.Remove (go);
		}
		static void Add (Dictionary<string, List<GameObject>> d, string key, GameObject go)
		{
			List<GameObject> l;
			if (!d.TryGetValue (key, out l))
				d [key] = l = new List<GameObject> ();
			l.Add (go);
		}

		internal static GameObject Find (string path)
		{
			bool rooted = path.StartsWith ("/");
			string[] parts = path.Trim ('/').Split ('/');
			List<GameObject> l;
			if (!byName.TryGetValue (parts [parts.Length - 1], out l))
				return null;
			foreach (GameObject go in l) {
				if (!go.activeInHierarchy)
					continue;
				Transform t = go.transform;
				int i = parts.Length - 2;
				for (; i >= 0; i--) {
					t = t.parent;
					if (t == null || t.gameObject.name != parts [i])
						break;
				}
				if (i < 0 && (!rooted || t.parent == null))
					return go;
			}
			return null;
		}
		internal static GameObject[] WithTag (string tag)
		{
			List<GameObject> l;
			// A tag with no objects gives an empty array in this stub, unlike Unity, which throws
			// when the tag is not defined.
			return byTag.TryGetValue (tag, out l) ? l.Where (g => g.activeInHierarchy).ToArray () : new GameObject[0];
		}

		/// <summary>Every live object of the scene, active or not.</summary>
		public static IEnumerable<GameObject> Objects { get { return objects.Where (o => !o.destroyed); } }

		public static void LoadLevel (object level) { pendingLevel = level; }

		/// <summary>Clears the scene and builds the level now, as the player does between two frames.</summary>
		public static bool Load (object level)
		{
			pendingLevel = null;
			int index = level is int ? (int)level : -1;
			string name = level as string;
			foreach (GameObject go in objects)
				go.destroyed = true;
			objects = new List<GameObject> ();
			byName.Clear ();
			byTag.Clear ();
			awoken.Clear ();
			started.Clear ();
			coroutines = new List<Coroutine> ();
			toDestroy.Clear ();
			touching.Clear ();
			mouseDownOn = mouseOver = null;
			Input.Reset ();
			loading = true;
			string built;
			try {
				built = SceneBuilder == null ? null : SceneBuilder (index, name);
			} finally {
				loading = false;
			}
			if (built == null) {
				Output ("Scene " + level + " is not built by this host.");
				return false;
			}
			// A level loaded by name leaves loadedLevel at -1 in this stub, where Unity reports
			// the scene's build index.
			Application.loadedLevel = index;
			Application.loadedLevelName = built;
			foreach (GameObject go in objects.ToArray ())
				if (go.transform.parent == null && go.activeSelf)
					AwakeUnder (go);
			return true;
		}

		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();
		static MethodInfo Method (Type t, string name)
		{
			MethodInfo m;
			if (!methods.TryGetValue ((t, name), out m)) {
				for (Type s = t; s != null && m == null && s != typeof(MonoBehaviour); s = s.BaseType)
					m = s.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault (x => x.Name == name && x.GetParameters ().Length <= 1);
				methods [(t, name)] = m;
			}
			return m;
		}
		static void Call (Component c, string message, object arg = null)
		{
			MethodInfo m = Method (c.GetType (), message);
			if (m == null || c.destroyed)
				return;
			object r = m.Invoke (c, m.GetParameters ().Length == 1 ? new[] { arg } : null);
			if (r is IEnumerator)
				StartCoroutine ((MonoBehaviour)c, (IEnumerator)r, null);
		}
		/// <summary>Sends a message to every script of an object, as the player does.</summary>
		public static void Send (GameObject go, string message, object arg = null)
		{
			foreach (Component c in go.components.ToArray ())
				if (c is MonoBehaviour)
					Call (c, message, arg);
		}

		internal static void Added (Component c)
		{
			if (c is MonoBehaviour && !loading && c.gameObject.activeInHierarchy && !c.gameObject.isAsset && awoken.Add (c))
				Call (c, "Awake");
		}

		internal static void AwakeUnder (GameObject go)
		{
			if (go.isAsset || go.destroyed || loading)
				return;
			foreach (Component c in go.components.ToArray ())
				if (c is MonoBehaviour && awoken.Add (c))
					Call (c, "Awake");
				else if (c is ParticleSystem && ((ParticleSystem)c).playOnAwake)
					((ParticleSystem)c).Play ();
			foreach (Transform t in go.transform.children.ToArray ())
				if (t.gameObject.activeSelf)
					AwakeUnder (t.gameObject);
		}

		internal static void StopCoroutinesUnder (GameObject go)
		{
			foreach (Coroutine c in coroutines)
				for (Transform t = c.owner.transform; t != null; t = t.parent)
					if (t.gameObject == go)
						c.done = true;
		}

		internal static Coroutine StartCoroutine (MonoBehaviour owner, IEnumerator routine, string name)
		{
			if (!owner.gameObject.activeInHierarchy) {
				Output ("Error: Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine { owner = owner, methodName = name };
			co.stack.Push (routine);
			Advance (co);
			if (!co.done)
				coroutines.Add (co);
			return co;
		}
		internal static void StopCoroutine (MonoBehaviour owner, string name)
		{
			foreach (Coroutine c in coroutines)
				if (c.owner == owner && c.methodName == name)
					c.done = true;
		}
		static void Advance (Coroutine co)
		{
			co.waitingFor = null;
			co.resumeAt = 0;
			while (co.stack.Count > 0) {
				IEnumerator top = co.stack.Peek ();
				if (!top.MoveNext ()) {
					co.stack.Pop ();
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator) {
					co.stack.Push ((IEnumerator)y);
					continue;
				}
				if (y is WaitForSeconds)
					co.resumeAt = Time.time + ((WaitForSeconds)y).seconds;
				else if (y is Coroutine)
					co.waitingFor = (Coroutine)y;
				return;
			}
			co.done = true;
		}
		static bool Ready (Coroutine c)
		{
			return (c.waitingFor == null || c.waitingFor.done) && Time.time >= c.resumeAt;
		}

		internal static void MarkDestroyed (Object obj)
		{
			if (obj != null)
				toDestroy.Add (obj);
		}
		static void DestroyNow (Object obj)
		{
			GameObject go = obj as GameObject;
			if ((object)go == null) {
				Component c = (Component)obj;
				c.destroyed = true;
				c.gameObject.components.Remove (c);
				return;
			}
			if (go.destroyed)
				return;
			foreach (Transform t in go.transform.children.ToArray ())
				DestroyNow (t.gameObject);
			StopCoroutinesUnder (go);
			Unindex (go);
			if (go.transform.parent != null)
				go.transform.parent.children.Remove (go.transform);
			go.destroyed = true;
			foreach (Component c in go.components)
				c.destroyed = true;
		}

		static List<MonoBehaviour> ActiveScripts ()
		{
			var list = new List<MonoBehaviour> ();
			foreach (GameObject go in objects)
				if (!go.destroyed && go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is MonoBehaviour && ((MonoBehaviour)c).enabled)
							list.Add ((MonoBehaviour)c);
			return list;
		}
		// Start comes before a script's first FixedUpdate, Update or OnGUI, even for one made during the frame.
		static void Broadcast (List<MonoBehaviour> scripts, string message)
		{
			foreach (MonoBehaviour m in scripts)
				if (!m.destroyed && m.enabled && m.gameObject.activeInHierarchy) {
					if (awoken.Contains (m) && started.Add (m))
						Call (m, "Start");
					if (message != "Start")
						Call (m, message);
				}
		}

		/// <summary>Runs one frame of <paramref name="seconds"/> real time.</summary>
		public static void Step (float seconds = 0.02f)
		{
			if (objects.Count > 0 && objects.Any (o => o.destroyed))
				objects = objects.Where (o => !o.destroyed).ToList ();
			Broadcast (ActiveScripts (), "Start");
			Time.deltaTime = seconds * Time.timeScale;
			fixedTime += Time.deltaTime;
			while (fixedTime >= Time.fixedDeltaTime - 1e-5f && Time.timeScale > 0) {
				fixedTime -= Time.fixedDeltaTime;
				float dt = Time.deltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				Broadcast (ActiveScripts (), "FixedUpdate");
				Physics.Step (Time.fixedDeltaTime, ref touching);
				Time.deltaTime = dt;
			}
			Time.time += Time.deltaTime;
			MouseEvents ();
			Broadcast (ActiveScripts (), "Update");
			foreach (Coroutine c in coroutines.ToArray ())
				if (!c.done && (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy))
					c.done = true;
				else if (!c.done && Ready (c))
					Advance (c);
			coroutines.RemoveAll (c => c.done);
			GUI.BeginPass ();
			Broadcast (ActiveScripts (), "OnGUI");
			foreach (Object o in toDestroy.ToArray ())
				DestroyNow (o);
			toDestroy.Clear ();
			Input.NextFrame ();
			if (pendingLevel != null)
				Load (pendingLevel);
		}

		internal static void TriggerEnter (Collider a, Collider b)
		{
			Send (a.gameObject, "OnTriggerEnter", b);
			Send (b.gameObject, "OnTriggerEnter", a);
		}

		static void MouseEvents ()
		{
			Camera cam = Camera.main;
			GameObject hit = null;
			RaycastHit h;
			if (cam != null && Physics.Raycast (cam.ScreenPointToRay (Input.mousePosition), out h))
				hit = h.collider.gameObject;
			if (mouseOver != hit) {
				if (mouseOver != null)
					Send (mouseOver, "OnMouseExit");
				if (hit != null)
					Send (hit, "OnMouseEnter");
				mouseOver = hit;
			}
			if (hit != null)
				Send (hit, "OnMouseOver");
			if (Input.GetMouseButtonDown (0) && hit != null) {
				mouseDownOn = hit;
				Send (hit, "OnMouseDown");
			}
			if (mouseDownOn != null && Input.GetMouseButton (0))
				Send (mouseDownOn, "OnMouseDrag");
			if (mouseDownOn != null && Input.GetMouseButtonUp (0)) {
				GameObject down = mouseDownOn;
				mouseDownOn = null;
				Send (down, "OnMouseUp");
				if (down == hit)
					Send (down, "OnMouseUpAsButton");
			}
		}
	}

	// Instantiate's copy: the object with its children and components; public fields copied (as Unity serialises them),
	// references into the original's hierarchy pointing into the clone.
	static class Cloner
	{
		static readonly Dictionary<Type, FieldInfo[]> fields = new Dictionary<Type, FieldInfo[]> ();

		internal static GameObject Clone (GameObject source, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object> ();
			GameObject clone = Copy (source, null, map);
			foreach (var pair in map)
				if (pair.Key is Component && !(pair.Key is Transform))
					CopyFields ((Component)pair.Key, (Component)pair.Value, map);
			clone.name = source.name + "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			if (clone.activeSelf)
				Engine.AwakeUnder (clone);
			return clone;
		}

		static GameObject Copy (GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject (src.name);
			map [src] = go;
			go.tag = src.tag;
			go.transform.parentT = parent;
			if (parent != null)
				parent.children.Add (go.transform);
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localRotation = src.transform.localRotation;
			go.transform.localScale = src.transform.localScale;
			map [src.transform] = go.transform;
			foreach (Component c in src.components)
				if (!(c is Transform))
					go.Attach ((Component)(map [c] = (Component)Activator.CreateInstance (c.GetType ())));
			foreach (Transform t in src.transform.children)
				Copy (t.gameObject, go.transform, map);
			if (!src.activeSelf)
				go.SetActive (false);
			return go;
		}

		static FieldInfo[] Fields (Type t)
		{
			FieldInfo[] f;
			if (!fields.TryGetValue (t, out f)) {
				var list = new List<FieldInfo> ();
				bool script = typeof(MonoBehaviour).IsAssignableFrom (t);
				for (Type s = t; s != typeof(Component); s = s.BaseType)
					foreach (FieldInfo fi in s.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (!script || s == typeof(Behaviour) || (fi.IsPublic && (fi.Attributes & FieldAttributes.NotSerialized) == 0))
							list.Add (fi);
				fields [t] = f = list.ToArray ();
			}
			return f;
		}

		static void CopyFields (Component from, Component to, Dictionary<Object, Object> map)
		{
			foreach (FieldInfo f in Fields (from.GetType ()))
				f.SetValue (to, Remap (f.GetValue (from), map));
		}

		static object Remap (object v, Dictionary<Object, Object> map)
		{
			// Each clone gets its own copy of any Material or Mesh field in this stub, unlike
			// Unity's Instantiate, which keeps references to the same material and mesh assets.
			if (v is Material)
				return new Material ((Material)v);
			if (v is Mesh)
				return ((Mesh)v).Copy ();
			Object o = v as Object, mapped;
			if (o != null)
				return map.TryGetValue (o, out mapped) ? mapped : o;
			Array a = v as Array;
			if (a != null) {
				a = (Array)a.Clone ();
				for (int i = 0; i < a.Length; i++)
					if (a.GetValue (i) is Object)
						a.SetValue (Remap (a.GetValue (i), map), i);
				return a;
			}
			return v;
		}
	}
}
