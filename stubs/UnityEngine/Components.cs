// Stand-in for the Unity engine, not Unity's own code: the built-in components and assets. Colliders
// are boxes centred on their object, without rotation.
using System;

namespace UnityEngine
{
	public class Material : Object
	{
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		public Material[] materials = { new Material () };
		public Material material => materials [0];
	}

	public class SkinnedMeshRenderer : Renderer { }
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class GUISkin : Object { }

	// Nothing is animated.
	public class Animator : Component
	{
		public void SetBool (string name, bool value) { }
	}

	public class Collider : Component
	{
		public bool isTrigger;
		public Vector3 size;

		internal Vector3 min => transform.position - size / 2;
		internal Vector3 max => transform.position + size / 2;

		internal bool Holds (Vector3 p) => Within (p - transform.position, size / 2);
		internal bool Overlaps (Collider other) => Within (other.transform.position - transform.position, (size + other.size) / 2);
		static bool Within (Vector3 d, Vector3 half) => Math.Abs (d.x) < half.x && Math.Abs (d.y) < half.y && Math.Abs (d.z) < half.z;
	}

	public class CharacterController : Collider
	{
		public bool isGrounded { get; private set; }

		/// <summary>
		/// Move here only lands the controller on the top face of a solid box when not moving up;
		/// sideways and upward motion pass through every collider, while Unity's
		/// CharacterController is blocked and slides in all directions.
		/// </summary>
		public void Move (Vector3 motion)
		{
			Vector3 next = transform.position + motion;
			float foot = transform.position.y - size.y / 2;
			isGrounded = false;
			if (motion.y <= 0)
				foreach (Collider c in GameObject.Active<Collider> ()) {
					Vector3 low = c.min, high = c.max;
					if (!c.isTrigger && !(c is CharacterController) && next.x > low.x && next.x < high.x
					    && next.z > low.z && next.z < high.z && foot >= high.y - 0.01f && next.y - size.y / 2 <= high.y) {
						next.y = high.y + size.y / 2;
						isGrounded = true;
					}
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
		// The nearest active collider along the ray, triggers included, but none that holds the origin.
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			hitInfo = default;
			float best = float.MaxValue;
			foreach (Collider c in GameObject.Active<Collider> ()) {
				if (c.Holds (origin))
					continue;
				Vector3 low = c.min, high = c.max;
				float near = 0, far = float.MaxValue;
				for (int i = 0; i < 3; i++) {
					float t1 = (low [i] - origin [i]) / direction [i], t2 = (high [i] - origin [i]) / direction [i];
					near = Math.Max (near, Math.Min (t1, t2));
					far = Math.Min (far, Math.Max (t1, t2));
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
