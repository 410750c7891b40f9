// Stand-in for Unity 4's UnityEngine object model (Object, GameObject, Component, Transform, MonoBehaviour and
// coroutines): only the members the game calls, written from its callers; not Unity. The frame loop is in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using StandIn;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName = "";
		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static bool operator == (Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals (a, b);
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public static implicit operator bool (Object o) { return o != null; }
		public override bool Equals (object o) { return o is Object ? this == (Object)o : o == null && destroyed; }
		public override int GetHashCode () { return base.GetHashCode (); }
		public override string ToString () { return name + " (" + GetType ().Name + ")"; }

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			if (original == null)
				throw new ArgumentException ("The object you want to instantiate is null.");
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject clone = Cloner.Clone (source, position, rotation);
			if (original is GameObject)
				return clone;
			return clone.GetComponent (original.GetType ());
		}

		public static void Destroy (Object obj) { Engine.MarkDestroyed (obj); }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool isAsset;
		bool active = true;
		string goTag = "Untagged";
		public readonly Transform transform;

		public GameObject () : this ("New Game Object") { }
		public GameObject (string name)
		{
			base.name = name;
			transform = new Transform ();
			Attach (transform);
			Engine.Register (this);
		}

		public override string name { get { return base.name; } set { Engine.Unindex (this); base.name = value; Engine.Index (this); } }
		public string tag { get { return goTag; } set { Engine.Unindex (this); goTag = value; Engine.Index (this); } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value)
		{
			if (value == active)
				return;
			active = value;
			if (!value)
				Engine.StopCoroutinesUnder (this);
			else if (!isAsset)
				Engine.AwakeUnder (this);
		}

		internal void Attach (Component c) { c.go = this; components.Add (c); }

		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof(T)); }
		public Component AddComponent (Type type)
		{
			Component c = (Component)Activator.CreateInstance (type);
			Attach (c);
			Engine.Added (c);
			return c;
		}

		public Component GetComponent (Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType (c) && !c.destroyed)
					return c;
			return null;
		}
		public T GetComponent<T> () where T : Component { return (T)GetComponent (typeof(T)); }
		public Component GetComponent (string type)
		{
			foreach (Component c in components)
				if (c.GetType ().Name == type && !c.destroyed)
					return c;
			return null;
		}
		public Component GetComponentInChildren (Type type)
		{
			if (!activeInHierarchy)
				return null;
			Component c = GetComponent (type);
			if (c != null)
				return c;
			foreach (Transform child in transform.children) {
				c = child.gameObject.GetComponentInChildren (type);
				if (c != null)
					return c;
			}
			return null;
		}

		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public Collider collider { get { return GetComponent<Collider> (); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public Camera camera { get { return GetComponent<Camera> (); } }
		public Light light { get { return GetComponent<Light> (); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem> (); } }

		public static GameObject Find (string name) { return Engine.Find (name); }
		public static GameObject FindWithTag (string tag)
		{
			GameObject[] all = Engine.WithTag (tag);
			return all.Length > 0 ? all [0] : null;
		}
		public static GameObject[] FindGameObjectsWithTag (string tag) { return Engine.WithTag (tag); }
	}

	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public override string name { get { return go.name; } set { go.name = value; } }

		public Component GetComponent (Type type) { return go.GetComponent (type); }
		public T GetComponent<T> () where T : Component { return go.GetComponent<T> (); }
		public Component GetComponent (string type) { return go.GetComponent (type); }

		public Renderer renderer { get { return go.renderer; } }
		public Collider collider { get { return go.collider; } }
		public Rigidbody rigidbody { get { return go.rigidbody; } }
		public AudioSource audio { get { return go.audio; } }
		public Camera camera { get { return go.camera; } }
		public Light light { get { return go.light; } }
		public ParticleSystem particleSystem { get { return go.particleSystem; } }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field here: setting it calls no OnEnable or OnDisable, as Unity would.
		/// </summary>
		public bool enabled = true;
	}

	public enum Space { World, Self }

	public class Transform : Component
	{
		internal Transform parentT;
		internal readonly List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent {
			get { return parentT; }
			// Keeps world position and rotation but leaves localScale as it is, so world scale
			// changes under a scaled parent; Unity keeps world scale too.
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentT != null)
					parentT.children.Remove (this);
				parentT = value;
				if (value != null)
					value.children.Add (this);
				position = p;
				rotation = r;
			}
		}
		/// <summary>
		/// Multiplies scales axis by axis and ignores rotation, so under a rotated, unevenly scaled
		/// parent it can differ from Unity's lossyScale.
		/// </summary>
		public Vector3 lossyScale { get { return parentT == null ? localScale : Vector3.Scale (parentT.lossyScale, localScale); } }
		public Vector3 position {
			get { return parentT == null ? localPosition : parentT.position + parentT.rotation * Vector3.Scale (parentT.lossyScale, localPosition); }
			set {
				if (parentT == null) {
					localPosition = value;
					return;
				}
				Vector3 d = Quaternion.Inverse (parentT.rotation) * (value - parentT.position), s = parentT.lossyScale;
				localPosition = new Vector3 (d.x / s.x, d.y / s.y, d.z / s.z);
			}
		}
		public Quaternion rotation {
			get { return parentT == null ? localRotation : parentT.rotation * localRotation; }
			set { localRotation = parentT == null ? value : Quaternion.Inverse (parentT.rotation) * value; }
		}
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public void Translate (Vector3 translation) { Translate (translation, Space.Self); }
		public void Translate (Vector3 translation, Space relativeTo)
		{
			position = position + (relativeTo == Space.Self ? rotation * translation : translation);
		}
		public void Rotate (float x, float y, float z) { Rotate (new Vector3 (x, y, z), Space.Self); }
		public void Rotate (Vector3 eulers) { Rotate (eulers, Space.Self); }
		public void Rotate (Vector3 eulers, Space relativeTo)
		{
			Quaternion q = Quaternion.Euler (eulers);
			if (relativeTo == Space.Self)
				localRotation = localRotation * q;
			else
				rotation = q * rotation;
		}
		public void LookAt (Transform target)
		{
			Vector3 d = target.position - position;
			if (d.magnitude > 1e-6f)
				rotation = Quaternion.LookRotation (d);
		}
	}

	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator> ();
		internal MonoBehaviour owner;
		internal string methodName;
		internal float resumeAt;
		internal Coroutine waitingFor;
		internal bool done;
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine (IEnumerator routine) { return Engine.StartCoroutine (this, routine, null); }
		public Coroutine StartCoroutine_Auto (IEnumerator routine) { return StartCoroutine (routine); }
		/// <summary>
		/// Finds only a parameterless method of this name. An unknown name throws a
		/// NullReferenceException here, where Unity logs an error instead.
		/// </summary>
		public Coroutine StartCoroutine (string methodName)
		{
			var m = GetType ().GetMethod (methodName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			return Engine.StartCoroutine (this, (IEnumerator)m.Invoke (this, null), methodName);
		}
		// As Unity 4: only coroutines started by this name stop.
		public void StopCoroutine (string methodName) { Engine.StopCoroutine (this, methodName); }
		public static void print (object message) { Debug.Log (message); }
	}

	[AttributeUsage (AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute
	{
	}
}
