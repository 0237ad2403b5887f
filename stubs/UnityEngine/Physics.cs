// Stand-in for Unity's physics queries and cameras (UnityEngine). Raycasts test each enabled collider
// of an active object as a world axis-aligned box; the camera is orthographic along its own axes.
// Rigidbodies and wheels hold what scripts set: nothing falls or drives by itself.
using System;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		internal virtual Vector3 Center { get { return Vector3.zero; } }
		internal virtual Vector3 Size { get { return Vector3.one; } }
	}

	public sealed class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;
		internal override Vector3 Center { get { return center; } }
		internal override Vector3 Size { get { return size; } }
	}

	public sealed class WheelCollider : Collider
	{
		/// <summary>
		/// Here rpm is a settable field that nothing updates; in Unity it is read-only and computed
		/// by the physics.
		/// </summary>
		public float steerAngle, brakeTorque, motorTorque, rpm;
	}

	/// <summary>
	/// This stub has no fields, unlike Unity's WheelHit, which reports the contact point, normal,
	/// force and slip.
	/// </summary>
	public struct WheelHit { }

	public enum RigidbodyInterpolation
	{
		None,
		Interpolate,
		Extrapolate
	}

	public sealed class Rigidbody : Component
	{
		public bool isKinematic, useGravity = true;
		public float mass = 1;
		public Vector3 velocity, centerOfMass;
		public RigidbodyInterpolation interpolation;
	}

	public sealed class Collision
	{
		public Collider collider;
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics
	{
		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float distance = float.PositiveInfinity)
		{
			hitInfo = new RaycastHit { distance = distance };
			bool found = false;
			foreach (Collider c in Engine.objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components.OfType<Collider> ()).Where (c => c.enabled)) {
				float t;
				if (Hits (c, ray, out t) && t <= hitInfo.distance) {
					hitInfo = new RaycastHit { collider = c, distance = t };
					found = true;
				}
			}
			return found;
		}

		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			return Raycast (new Ray (origin, direction), out hitInfo, distance);
		}

		// Slab test against the collider's box; a ray that starts inside the box does not hit it.
		static bool Hits (Collider c, Ray ray, out float near)
		{
			Vector3 center = c.transform.TransformPoint (c.Center);
			Vector3 half = Vector3.Scale (c.Size, c.transform.lossyScale) * 0.5f;
			float[] o = { ray.origin.x - center.x, ray.origin.y - center.y, ray.origin.z - center.z };
			float[] d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] h = { Math.Abs (half.x), Math.Abs (half.y), Math.Abs (half.z) };
			near = float.NegativeInfinity;
			float far = float.PositiveInfinity;
			for (int i = 0; i < 3; i++) {
				if (Math.Abs (d [i]) < 1e-8f) {
					if (Math.Abs (o [i]) > h [i])
						return false;
					continue;
				}
				float t1 = (-h [i] - o [i]) / d [i], t2 = (h [i] - o [i]) / d [i];
				near = Math.Max (near, Math.Min (t1, t2));
				far = Math.Min (far, Math.Max (t1, t2));
			}
			return near <= far && near >= 0;
		}
	}

	public sealed class Camera : Behaviour
	{
		public float orthographicSize = 5, depth;
		public Rect rect = new Rect (0, 0, 1, 1);

		public static Camera main {
			get { return Engine.Cameras ().FirstOrDefault (c => c.tag == "MainCamera"); }
		}

		public Rect pixelRect {
			get { return new Rect (rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height); }
		}

		float PixelsPerUnit { get { return pixelRect.height / (2 * orthographicSize); } }

		public Vector3 ScreenToWorldPoint (Vector3 p)
		{
			Vector2 c = pixelRect.center;
			return transform.position + transform.right * ((p.x - c.x) / PixelsPerUnit) + transform.up * ((p.y - c.y) / PixelsPerUnit) + transform.forward * p.z;
		}

		public Vector3 WorldToScreenPoint (Vector3 p)
		{
			Vector3 d = p - transform.position;
			Vector2 c = pixelRect.center;
			return new Vector3 (c.x + Vector3.Dot (d, transform.right) * PixelsPerUnit, c.y + Vector3.Dot (d, transform.up) * PixelsPerUnit, Vector3.Dot (d, transform.forward));
		}

		public Ray ScreenPointToRay (Vector3 p)
		{
			return new Ray (ScreenToWorldPoint (new Vector3 (p.x, p.y, 0)), transform.forward);
		}
	}
}
