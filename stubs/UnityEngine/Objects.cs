// Stand-in for the Unity engine (UnityEngine): objects, components and assets, with the life cycle
// that the scripts rely on. It is driven by Engine; nothing here draws or renders.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public string name { get; set; } = "";

		// A destroyed object compares equal to null and converts to false, as the engine's objects do.
		public static bool operator == (Object a, Object b)
		{
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b) => !(a == b);

		public static implicit operator bool (Object o) => o != null;

		public override bool Equals (object o) => o is Object other && this == other;

		public override int GetHashCode () => base.GetHashCode ();

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy (Object o)
		{
			if (o != null)
				Engine.toDestroy.Add (o);
		}

		public static void DestroyImmediate (Object o) => Engine.DestroyNow (o);

		public static void DontDestroyOnLoad (Object o)
		{
			if (o is GameObject go)
				go.kept = true;
			else if (o is Component c)
				c.gameObject.kept = true;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool kept;
		internal bool activeSelf = true;
		public readonly Transform transform;

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add (transform);
			Engine.objects.Add (this);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public Renderer renderer => GetComponent<Renderer> ();

		/// <summary>Creates the component, non-public constructors too, and wakes it at once.</summary>
		public T AddComponent<T> () where T : Component
		{
			T component = (T)Activator.CreateInstance (typeof (T), true);
			component.gameObject = this;
			components.Add (component);
			// Awake is sent here even when the object is inactive, and OnEnable is never sent.
			// Unity defers Awake until the object becomes active and calls OnEnable after it.
			Engine.Send (component, "Awake");
			return component;
		}

		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();

		public T[] GetComponentsInChildren<T> (bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy)
				return new T[0];
			return GetComponents<T> ().Concat (transform.children.SelectMany (c => c.gameObject.GetComponentsInChildren<T> (includeInactive))).ToArray ();
		}

		public T[] GetComponents<T> () => components.OfType<T> ().ToArray ();

		/// <summary>A live, active object by name.</summary>
		public static GameObject Find (string name) => Engine.objects.FirstOrDefault (o => o.name == name && !o.destroyed && o.activeInHierarchy);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public T GetComponent<T> () => gameObject.GetComponent<T> ();

		public T[] GetComponentsInChildren<T> (bool includeInactive) => gameObject.GetComponentsInChildren<T> (includeInactive);

		/// <summary>This component's line in the screen listing, or null.</summary>
		internal virtual string Describe () => null;
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
		internal bool started;
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine (IEnumerator routine) => Engine.StartCoroutine (this, null, routine);

		public void StartCoroutine (string methodName) => StartCoroutine (methodName, null);

		public void StartCoroutine (string methodName, object value)
		{
			var method = Engine.FindMethod (GetType (), methodName);
			Engine.StartCoroutine (this, methodName, (IEnumerator)method.Invoke (this, method.GetParameters ().Length == 0 ? null : new[] { value }));
		}

		/// <summary>Stops the coroutines that this behaviour started under that name.</summary>
		public void StopCoroutine (string methodName) => Engine.coroutines.RemoveAll (c => ReferenceEquals (c.owner, this) && c.name == methodName);
	}

	public class Transform : Component
	{
		private Transform _parent;
		internal readonly List<Transform> children = new List<Transform> ();
		public Vector3 position;
		public Vector3 eulerAngles;

		public Transform parent {
			get { return _parent; }
			set {
				_parent?.children.Remove (this);
				_parent = value;
				_parent?.children.Add (this);
			}
		}

		public void Rotate (Vector3 axis, float angle)
		{
			// Each Euler angle is advanced by its axis component times the angle, modulo 360. That
			// matches Unity's Rotate only for an axis along one coordinate. Unity rotates about
			// any axis.
			eulerAngles = new Vector3 ((eulerAngles.x + axis.x * angle) % 360, (eulerAngles.y + axis.y * angle) % 360, (eulerAngles.z + axis.z * angle) % 360);
		}

		public Transform FindChild (string name) => children.FirstOrDefault (c => c.gameObject.name == name);

		internal override string Describe () => eulerAngles.magnitude == 0 ? null : "transform " + gameObject.name + " rotation " + eulerAngles;
	}

	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
		public Material[] sharedMaterials { get; set; } = { new Material () };

		public Material sharedMaterial {
			get { return sharedMaterials [0]; }
			set { sharedMaterials = new[] { value }; }
		}

		/// <summary>
		/// Returns the shared material itself. Unity's renderer.material instead gives this
		/// renderer its own copy.
		/// </summary>
		public Material material {
			get { return sharedMaterial; }
			set { sharedMaterial = value; }
		}

		/// <summary>
		/// Only the array is copied; the materials in it stay shared, whereas Unity gives copies of
		/// each.
		/// </summary>
		public Material[] materials => (Material[])sharedMaterials.Clone ();

		internal override string Describe ()
		{
			if (!enabled)
				return null;
			Color[] colors = GetComponent<MeshFilter> ()?.mesh.colors;
			return "renderer " + gameObject.name + " [" + string.Join (", ", sharedMaterials.Select (m => m?.name)) + "]"
				+ (colors == null || colors.Length == 0 ? "" : " vertex colours " + string.Join (", ", colors.Select (c => c.ToString ()).Distinct ()));
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class MeshFilter : Component
	{
		public Mesh mesh = new Mesh ();
	}

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public Color[] colors;
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class Camera : Behaviour
	{
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		public Texture2D texture;

		internal override string Describe () => "guitexture " + gameObject.name + " " + texture?.name + " inset " + pixelInset;
	}

	public class Animator : Behaviour
	{
		private readonly List<(string state, float time, string method)> events = new List<(string, float, string)> ();
		private float stateTime;

		public string currentState { get; private set; }

		/// <summary>Scene data: a method called on this object's components when the state's time passes.</summary>
		public void AddEvent (string state, float time, string method) => events.Add ((state, time, method));

		public void Play (string state)
		{
			currentState = state;
			stateTime = 0;
		}

		private void Update ()
		{
			float before = stateTime;
			stateTime += Engine.FrameTime;
			foreach (var e in events.Where (e => e.state == currentState && e.time > before && e.time <= stateTime).ToList ())
				foreach (Component c in gameObject.components.ToList ())
					Engine.Send (c, e.method);
		}

		internal override string Describe () => "animator " + gameObject.name + " state " + currentState;
	}

	public class Material : Object
	{
	}

	public class Font : Object
	{
	}

	public class GUISkin : Object
	{
	}

	public class Texture2D : Object
	{
		public readonly int width, height;
		private Color[] pixels;

		public Texture2D (int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		public Texture2D (int width, int height, TextureFormat format, bool mipmap) : this (width, height)
		{
		}

		public void SetPixels (Color[] colors) => pixels = (Color[])colors.Clone ();

		public void Apply ()
		{
		}

		/// <summary>Its name, or for a texture made in code its first pixel.</summary>
		internal string Describe () => name != "" || pixels == null ? name : pixels [0].ToString ();
	}
}
