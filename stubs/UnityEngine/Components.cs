// Stand-in for the Unity engine, not Unity's own code: the built-in components and assets the game
// scripts use. Colliders are boxes centred on their object, without rotation; a CharacterController
// lands on the top of a solid box; rays find the nearest collider.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		public Material[] materials = { new Material () };
		public Material material { get { return materials [0]; } set { materials [0] = value; } }
	}

	public class SkinnedMeshRenderer : Renderer
	{
	}

	public class Animator : Component
	{
		Dictionary<string, bool> bools = new Dictionary<string, bool> ();

		public void SetBool (string name, bool value)
		{
			bools [name] = value;
		}
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class GUISkin : Object
	{
	}

	public class Collider : Component
	{
		public bool isTrigger;
		public Vector3 size = Vector3.one;

		internal Vector3 min { get { return transform.position - size / 2; } }
		internal Vector3 max { get { return transform.position + size / 2; } }

		internal bool Holds (Vector3 p)
		{
			return p.x > min.x && p.x < max.x && p.y > min.y && p.y < max.y && p.z > min.z && p.z < max.z;
		}

		internal bool Overlaps (Collider other)
		{
			return min.x < other.max.x && other.min.x < max.x && min.y < other.max.y && other.min.y < max.y
				&& min.z < other.max.z && other.min.z < max.z;
		}
	}

	public class CharacterController : Collider
	{
		public bool isGrounded { get; private set; }

		public void Move (Vector3 motion)
		{
			Vector3 next = transform.position + motion;
			float foot = transform.position.y - size.y / 2;
			isGrounded = false;
			if (motion.y <= 0)
				foreach (Collider c in GameObject.Active<Collider> ())
					if (!c.isTrigger && !(c is CharacterController) && next.x > c.min.x && next.x < c.max.x
					    && next.z > c.min.z && next.z < c.max.z && foot >= c.max.y - 0.01f && next.y - size.y / 2 <= c.max.y) {
						next.y = c.max.y + size.y / 2;
						isGrounded = true;
					}
			transform.position = next;
		}
	}

	public struct RaycastHit
	{
		public Transform transform;
		public Vector3 point;
	}

	public static class Physics
	{
		// The nearest active collider along the ray, triggers included; those that hold the origin are skipped.
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit ();
			float best = float.MaxValue;
			foreach (Collider c in GameObject.Active<Collider> ()) {
				if (c.Holds (origin))
					continue;
				float near = 0, far = float.MaxValue;
				for (int i = 0; i < 3 && near <= far; i++) {
					if (System.Math.Abs (direction [i]) < 1e-6f) {
						if (origin [i] < c.min [i] || origin [i] > c.max [i])
							near = float.MaxValue;
						continue;
					}
					float t1 = (c.min [i] - origin [i]) / direction [i], t2 = (c.max [i] - origin [i]) / direction [i];
					near = System.Math.Max (near, System.Math.Min (t1, t2));
					far = System.Math.Min (far, System.Math.Max (t1, t2));
				}
				if (near <= far && near < best) {
					best = near;
					hitInfo.transform = c.transform;
					hitInfo.point = origin + direction * near;
				}
			}
			return hitInfo.transform != null;
		}
	}
}
