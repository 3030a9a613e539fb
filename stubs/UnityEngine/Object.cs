// Stand-in for the Unity engine, not Unity's own code: the scene objects and transforms.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum Space { World, Self }

#pragma warning disable 660, 661
	public class Object
	{
		internal bool destroyed;
		internal float destroyAt = float.MaxValue;

		public virtual string name { get; set; }

		/// <summary>
		/// The one-argument Instantiate here accepts only a GameObject and throws
		/// InvalidCastException for a component, while Unity's also clones components and other
		/// objects.
		/// </summary>
		public static Object Instantiate (Object original) => Instantiate (original, ((GameObject)original).transform.position, ((GameObject)original).transform.rotation);

		// Clones get the public fields, references into the hierarchy pointing at their clones; private
		// fields keep their initialisers.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<object, object> ();
			GameObject clone = Copy ((GameObject)original, map);
			foreach (var pair in map)
				if (pair.Key is Component)
					foreach (FieldInfo f in pair.Key.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance))
						f.SetValue (pair.Value, Remap (f.GetValue (pair.Key), map));
			clone.name = original.name + "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}

		static GameObject Copy (GameObject original, Dictionary<object, object> map)
		{
			GameObject clone = new GameObject (original.name) { tag = original.tag };
			clone.SetActive (original.activeSelf);
			map [original] = clone;
			map [original.transform] = clone.transform;
			foreach (Component c in original.components)
				if (!(c is Transform))
					map [c] = clone.Attach ((Component)Activator.CreateInstance (c.GetType ()));
			foreach (Transform child in original.transform.children)
				Copy (child.gameObject, map).transform.parent = clone.transform;
			return clone;
		}

		static object Remap (object value, Dictionary<object, object> map)
		{
			object clone;
			if (value != null && map.TryGetValue (value, out clone))
				return clone;
			if (value is Material)
				return new Material { color = ((Material)value).color };
			Array array = value as Array;
			if (array == null)
				return value;
			array = (Array)array.Clone ();
			for (int i = 0; i < array.Length; i++)
				array.SetValue (Remap (array.GetValue (i), map), i);
			return array;
		}

		public static void Destroy (Object obj, float t = 0)
		{
			// On a component this only sets a time that the sweep never reads, since the sweep
			// removes whole GameObjects, so the component stays; Unity removes the component from
			// its object.
			if (obj != null)
				obj.destroyAt = Math.Min (obj.destroyAt, Time.time + t);
		}

		// Unity's null rule: a destroyed object compares equal to null.
		public static bool operator == (Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b) => !(a == b);
	}

	public class GameObject : Object
	{
		internal static List<GameObject> all = new ();
		internal List<Component> components = new ();
		public string tag = "Untagged";
		public readonly Transform transform = new ();

		public GameObject (string name)
		{
			this.name = name;
			Attach (transform);
			all.Add (this);
		}

		public GameObject gameObject => this;
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public bool active => activeInHierarchy;
		/// <summary>
		/// No OnEnable or OnDisable is sent here, unlike Unity; switching an object only changes
		/// which scripts the frame loop calls.
		/// </summary>
		public void SetActive (bool value) => activeSelf = value;
		public T AddComponent<T> () where T : Component, new () => (T)Attach (new T ());
		public T GetComponent<T> () where T : Component => (T)components.Find (c => c is T);

		internal Component Attach (Component c)
		{
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		// A name or an "A/B/C" path, which may begin below a root.
		internal bool Matches (string path)
		{
			Transform t = transform;
			string[] parts = path.Split ('/');
			for (int i = parts.Length - 1; i >= 0; i--, t = t.parent)
				if (t == null || t.name != parts [i])
					return false;
			return true;
		}

		internal static List<T> Active<T> () => all.Where (go => go.activeInHierarchy).SelectMany (go => go.components.OfType<T> ()).ToList ();

		public static GameObject Find (string name) => all.Find (go => go.activeInHierarchy && go.Matches (name));

		internal void DestroyNow ()
		{
			foreach (Transform child in transform.children.ToArray ())
				child.gameObject.DestroyNow ();
			destroyed = true;
			components.ForEach (c => c.destroyed = true);
			transform.parent?.children.Remove (transform);
			all.Remove (this);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public Renderer renderer => GetComponent<Renderer> ();
		public Collider collider => GetComponent<Collider> ();
		public T GetComponent<T> () where T : Component => gameObject.GetComponent<T> ();
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public static void print (object message) => Console.WriteLine (message);
	}

	// Position and rotation through the parent chain; there is no scale.
	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		Transform parentTransform;
		internal List<Transform> children = new ();

		public Transform parent {
			get => parentTransform;
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 position {
			get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
			set => localPosition = parent == null ? value : Quaternion.Inverse (parent.rotation) * (value - parent.position);
		}

		public Quaternion rotation {
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : Quaternion.Inverse (parent.rotation) * value;
		}

		public Vector3 localEulerAngles {
			get => localRotation.eulerAngles;
			set => localRotation = Quaternion.Euler (value.x, value.y, value.z);
		}

		public Vector3 forward => rotation * Vector3.forward;
		public Vector3 right => rotation * Vector3.right;
		public void Translate (Vector3 translation, Space relativeTo = Space.Self) => position += relativeTo == Space.Self ? rotation * translation : translation;
		public void Rotate (Vector3 angles) => localRotation *= Quaternion.Euler (angles.x, angles.y, angles.z);

		public void LookAt (Vector3 worldPosition)
		{
			Vector3 d = worldPosition - position;
			if (d.magnitude > 0)
				rotation = Quaternion.Euler ((float)-Math.Asin (d.y / d.magnitude) / Quaternion.Radians, Mathf.Atan2 (d.x, d.z) / Quaternion.Radians, 0);
		}

		public Transform Find (string name)
		{
			Transform t = this;
			foreach (string part in name.Split ('/'))
				t = t?.children.Find (c => c.name == part);
			return t;
		}
	}
}
