// Stand-in for the Unity engine, not Unity's own code: the scene objects (Object, GameObject, Component,
// MonoBehaviour, Transform) with just the members the game scripts and the example host call.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		internal float destroyAt = float.MaxValue;
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static Object Instantiate (Object original)
		{
			Transform t = ((GameObject)original).transform;
			return Instantiate (original, t.position, t.rotation);
		}

		// Clones the whole hierarchy: every component is a new instance whose public fields are copied,
		// references into the hierarchy pointing at their clones; private fields keep their initialisers.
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
			GameObject clone = new GameObject (original.name);
			clone.tag = original.tag;
			clone.SetActive (original.activeSelf);
			foreach (Component c in original.components) {
				if (c is Transform) {
					map [c] = clone.transform;
					continue;
				}
				Component copy = (Component)Activator.CreateInstance (c.GetType ());
				clone.Attach (copy);
				map [c] = copy;
			}
			map [original] = clone;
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
			if (obj != null)
				obj.destroyAt = Math.Min (obj.destroyAt, Time.time + t);
		}

		// Unity's null rule: a destroyed object compares equal to null.
		public static bool operator == (Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals (object other)
		{
			return ReferenceEquals (this, other);
		}

		public override int GetHashCode ()
		{
			return base.GetHashCode ();
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> all = new List<GameObject> ();
		internal List<Component> components = new List<Component> ();
		bool self = true;
		public string tag = "Untagged";
		public readonly Transform transform;

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform ();
			Attach (transform);
			all.Add (this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return self; } }
		public bool activeInHierarchy { get { return self && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public bool active { get { return activeInHierarchy; } set { SetActive (value); } }

		public void SetActive (bool value)
		{
			self = value;
		}

		internal void Attach (Component c)
		{
			c.owner = this;
			components.Add (c);
		}

		public T AddComponent<T> () where T : Component, new ()
		{
			T c = new T ();
			Attach (c);
			return c;
		}

		public T GetComponent<T> () where T : Component
		{
			foreach (Component c in components)
				if (c is T)
					return (T)c;
			return null;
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

		// The components of type T on the objects active in the hierarchy.
		internal static List<T> Active<T> () where T : Component
		{
			var list = new List<T> ();
			foreach (GameObject go in all)
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is T)
							list.Add ((T)c);
			return list;
		}

		public static GameObject Find (string name)
		{
			return all.Find (go => go.activeInHierarchy && go.Matches (name));
		}

		internal void DestroyNow ()
		{
			foreach (Transform child in transform.children.ToArray ())
				child.gameObject.DestroyNow ();
			destroyed = true;
			foreach (Component c in components)
				c.destroyed = true;
			if ((object)transform.parent != null)
				transform.parent.children.Remove (transform);
			all.Remove (this);
		}
	}

	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public Collider collider { get { return GetComponent<Collider> (); } }

		public T GetComponent<T> () where T : Component
		{
			return owner.GetComponent<T> ();
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public static void print (object message)
		{
			Console.WriteLine (message);
		}
	}

	// Position and rotation through the parent chain; there is no scale.
	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform> ();

		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentTransform != null)
					parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null)
					value.children.Add (this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse (parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse (parent.rotation) * value; }
		}

		public Vector3 localEulerAngles {
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler (value); }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }

		public void Translate (Vector3 translation)
		{
			position += rotation * translation;
		}

		public void Rotate (Vector3 eulerAngles)
		{
			localRotation = localRotation * Quaternion.Euler (eulerAngles);
		}

		public void LookAt (Vector3 worldPosition)
		{
			Vector3 d = worldPosition - position;
			if (d.magnitude > 0)
				rotation = Quaternion.Euler ((float)(-Math.Asin (d.y / d.magnitude) * 180 / Math.PI), Mathf.Atan2 (d.x, d.z) * 180 / (float)Math.PI, 0);
		}

		// Finds inactive children too.
		public Transform Find (string name)
		{
			Transform t = this;
			foreach (string part in name.Split ('/')) {
				t = t.children.Find (c => c.name == part);
				if (t == null)
					return null;
			}
			return t;
		}
	}
}
