// Stand-in for Unity 4's built-in components (colliders, rigidbody, camera, renderers, materials, meshes, text,
// particles, light, audio): only the members the game calls, kept as plain state; not Unity and no rendering.
using System;
using StandIn;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Rigidbody attachedRigidbody {
			get {
				for (Transform t = transform; t != null; t = t.parent)
					if (t.gameObject.rigidbody != null)
						return t.gameObject.rigidbody;
				return null;
			}
		}
		/// <summary>
		/// Any collider other than a SphereCollider has no volume here, so a ray or an overlap only
		/// meets it at its object's position. Unity gives box and mesh colliders their real shape.
		/// </summary>
		internal virtual float WorldRadius { get { return 0; } }
		internal virtual Vector3 WorldCenter { get { return transform.position; } }
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
		public Vector3 center;
		internal override float WorldRadius {
			get {
				Vector3 s = transform.lossyScale;
				return radius * Math.Max (Math.Abs (s.x), Math.Max (Math.Abs (s.y), Math.Abs (s.z)));
			}
		}
		internal override Vector3 WorldCenter { get { return transform.position + transform.rotation * Vector3.Scale (transform.lossyScale, center); } }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	// A camera looking straight down on the x-z plane: the screen's x runs along world x, its y along world z.
	public class Camera : Behaviour
	{
		public float orthographicSize = 100;
		public static Camera main {
			get {
				foreach (GameObject go in GameObject.FindGameObjectsWithTag ("MainCamera"))
					if (go.camera != null && go.camera.enabled)
						return go.camera;
				return null;
			}
		}
		public float pixelWidth { get { return Screen.width; } }
		public float pixelHeight { get { return Screen.height; } }
		float Scale { get { return 2 * orthographicSize / pixelHeight; } }

		/// <summary>
		/// Ignores the camera's rotation and projection settings, which Unity works through.
		/// </summary>
		public Vector3 ScreenToWorldPoint (Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3 (c.x + (p.x - pixelWidth / 2) * Scale, c.y - p.z, c.z + (p.y - pixelHeight / 2) * Scale);
		}
		public Vector3 WorldToScreenPoint (Vector3 w)
		{
			Vector3 c = transform.position;
			return new Vector3 ((w.x - c.x) / Scale + pixelWidth / 2, (w.z - c.z) / Scale + pixelHeight / 2, c.y - w.y);
		}
		public Ray ScreenPointToRay (Vector3 p)
		{
			Vector3 o = ScreenToWorldPoint (new Vector3 (p.x, p.y, 0));
			return new Ray (o, new Vector3 (0, -1, 0));
		}
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
		public readonly int width, height;
		readonly Color[] pixels;
		public Texture2D (int width, int height)
		{
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
		}
		public void SetPixel (int x, int y, Color color) { pixels [y * width + x] = color; }
		/// <summary>
		/// Does nothing here; Unity uploads the set pixels to the graphics card.
		/// </summary>
		public void Apply () { }
	}

	public class Font : Object
	{
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public Material () { }
		public Material (Material source)
		{
			name = source.name;
			color = source.color;
			mainTexture = source.mainTexture;
		}
		/// <summary>
		/// Keeps only _MainTex and drops any other property name, which Unity would store.
		/// </summary>
		public void SetTexture (string propertyName, Texture texture)
		{
			if (propertyName == "_MainTex")
				mainTexture = texture;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		/// <summary>
		/// A plain field here, so all readers share one material; Unity's getter first gives the
		/// renderer its own copy.
		/// </summary>
		public Material material = new Material ();
	}

	public class MeshRenderer : Renderer
	{
	}

	public class LineRenderer : Renderer
	{
		public Vector3[] positions = new Vector3[2];
		public void SetPosition (int index, Vector3 position) { positions [index] = position; }
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public Vector3[] normals = new Vector3[0];
		public Vector2[] uv = new Vector2[0];
		public int[] triangles = new int[0];
		internal Mesh Copy ()
		{
			return new Mesh { vertices = (Vector3[])vertices.Clone (), normals = (Vector3[])normals.Clone (), uv = (Vector2[])uv.Clone (), triangles = (int[])triangles.Clone () };
		}
	}

	public class MeshFilter : Component
	{
		public Mesh mesh = new Mesh ();
	}

	// Plays for `duration` seconds of game time, from each time its object is activated when playOnAwake.
	public class ParticleSystem : Component
	{
		public float duration = 1;
		public bool playOnAwake = true;
		float startedAt = float.NegativeInfinity;
		public bool isPlaying { get { return Time.time - startedAt < duration; } }
		public void Play () { startedAt = Time.time; }
		public void Stop () { startedAt = float.NegativeInfinity; }
		public bool IsAlive () { return isPlaying; }
	}

	public class Light : Behaviour
	{
		public float range = 10;
	}

	public class AudioSource : Behaviour
	{
		public int timesPlayed;
		public void Play () { timesPlayed++; }
	}

	public static class AudioListener
	{
		public static bool pause;
		public static float volume = 1;
	}
}
