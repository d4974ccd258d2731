// Stand-in for the Unity engine's physics and cameras: axis-aligned boxes, raycasts, rigidbodies and the character controller.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger;
	}

	/// <summary>
	/// An axis-aligned box around the object's position; rotation and scale are ignored.
	/// </summary>
	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal Vector3 Min
		{
			get { return transform.position + center - size / 2; }
		}

		internal Vector3 Max
		{
			get { return transform.position + center + size / 2; }
		}

		internal bool Overlaps(BoxCollider other)
		{
			Vector3 min = Min, max = Max, otherMin = other.Min, otherMax = other.Max;
			return min.x < otherMax.x && otherMin.x < max.x && min.y < otherMax.y && otherMin.y < max.y && min.z < otherMax.z && otherMin.z < max.z;
		}

		internal bool Contains(Vector3 point)
		{
			Vector3 min = Min, max = Max;
			return min.x < point.x && point.x < max.x && min.y < point.y && point.y < max.y && min.z < point.z && point.z < max.z;
		}

		/// <summary>
		/// Distance along a unit direction to where the ray enters the box, or -1 when it misses.
		/// </summary>
		internal float Entry(Vector3 origin, Vector3 direction)
		{
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			Vector3 min = Min, max = Max;
			for (int axis = 0; axis < 3; axis++)
			{
				float o = origin[axis], d = direction[axis];
				if (Math.Abs(d) < 1e-9f)
				{
					if (o < min[axis] || o > max[axis])
					{
						return -1;
					}
					continue;
				}
				float t1 = (min[axis] - o) / d, t2 = (max[axis] - o) / d;
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			return near <= far && near >= 0 ? near : -1;
		}
	}

	public class Collision
	{
		internal Collision(Collider other)
		{
			collider = other;
		}

		public Collider collider { get; private set; }

		public GameObject gameObject
		{
			get { return collider.gameObject; }
		}

		public Transform transform
		{
			get { return collider.transform; }
		}
	}

	/// <summary>
	/// No physics simulation: forces move nothing.
	/// </summary>
	public class Rigidbody : Component
	{
		public Vector3 centerOfMass;
		public bool isKinematic;

		public void AddForce(Vector3 force)
		{
		}
	}

	public class CharacterController : Collider
	{
		/// <summary>Whether the last Move landed on a box below.</summary>
		public bool isGrounded { get; private set; }

		public void SimpleMove(Vector3 speed)
		{
			transform.position = transform.position + new Vector3(speed.x, 0, speed.z) * Time.deltaTime;
		}

		/// <summary>
		/// Moves by motion, but not down through a solid box below: it lands on the box's top.
		/// </summary>
		public void Move(Vector3 motion)
		{
			Vector3 from = transform.position;
			Vector3 to = from + motion;
			isGrounded = false;
			foreach (BoxCollider box in Physics.ActiveBoxes())
			{
				Vector3 min = box.Min, max = box.Max;
				if (!box.isTrigger && box.gameObject != gameObject && min.x <= to.x && to.x <= max.x && min.z <= to.z && to.z <= max.z && from.y >= max.y && to.y < max.y)
				{
					to.y = max.y;
					isGrounded = true;
				}
			}
			transform.position = to;
		}
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction.magnitude > 0 ? direction / direction.magnitude : direction;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;

		public Transform transform
		{
			get { return collider != null ? collider.transform : null; }
		}
	}

	public static class Physics
	{
		internal static List<BoxCollider> ActiveBoxes()
		{
			List<BoxCollider> boxes = new List<BoxCollider>();
			foreach (GameObject go in Engine.Objects)
			{
				if (go.activeInHierarchy)
				{
					foreach (Component c in go.components)
					{
						if (c is BoxCollider box && box.enabled)
						{
							boxes.Add(box);
						}
					}
				}
			}
			return boxes;
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			return Raycast(ray.origin, ray.direction, out hitInfo, float.PositiveInfinity);
		}

		/// <summary>
		/// The nearest enabled box of an active object along the ray; a box that holds the origin is
		/// not hit, and a zero direction hits nothing.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			if (direction.magnitude == 0)
			{
				return false;
			}
			Vector3 unit = direction / direction.magnitude;
			float best = maxDistance;
			foreach (BoxCollider box in ActiveBoxes())
			{
				float distance = box.Contains(origin) ? -1 : box.Entry(origin, unit);
				if (distance >= 0 && distance <= best)
				{
					best = distance;
					hitInfo = new RaycastHit { collider = box, distance = distance, point = origin + unit * distance };
				}
			}
			return hitInfo.collider != null;
		}
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// The first active, enabled camera tagged MainCamera.
		/// </summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.Objects)
				{
					Camera camera = go.GetComponent<Camera>();
					if (camera != null && camera.enabled && go.activeInHierarchy && go.CompareTag("MainCamera"))
					{
						return camera;
					}
				}
				return null;
			}
		}

		/// <summary>
		/// Screen and world share x and y: the ray starts at the camera's z and runs along +z.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(new Vector3(position.x, position.y, transform.position.z), Vector3.forward);
		}
	}
}
