// Stand-in for the game engine's physics (a plain replacement): only what a drag race needs. A
// rigidbody moves along its forward axis, pushed by the motorTorque of its wheel colliders over their
// radius and its mass; each wheel reports the rpm of that speed; an object that enters a trigger
// collider calls OnTriggerEnter on the scripts of both. Rays hit the box colliders of active objects.
// Mass is taken in grams (kilograms = mass / 1000), since the game sets a rigidbody's mass from a
// bike's weight, which CarProperties gives in grams.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Bounds
	{
		public Vector3 min, max;

		public bool Intersects(Bounds b)
		{
			return min.x <= b.max.x && max.x >= b.min.x && min.y <= b.max.y && max.y >= b.min.y && min.z <= b.max.z && max.z >= b.min.z;
		}

		/// <summary>Distance along the ray to the box, or -1 if the ray misses it.</summary>
		internal float Cast(Ray ray)
		{
			float near = 0, far = float.MaxValue;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-6f)
				{
					if (o[i] < lo[i] || o[i] > hi[i]) return -1;
					continue;
				}
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			return near <= far ? near : -1;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		public virtual Bounds bounds { get { return BoxAround(transform.position, Vector3.zero); } }

		internal static Bounds BoxAround(Vector3 center, Vector3 half)
		{
			return new Bounds { min = center - half, max = center + half };
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;

		/// <summary>The box in world space, scaled and turned with its object.</summary>
		public override Bounds bounds
		{
			get
			{
				Vector3 half = Vector3.Scale(size, transform.lossyScale) * 0.5f;
				Vector3 extent = Vector3.zero;
				Quaternion r = transform.rotation;
				foreach (Vector3 axis in new[] { new Vector3(half.x, 0, 0), new Vector3(0, half.y, 0), new Vector3(0, 0, half.z) })
				{
					Vector3 a = r * axis;
					extent += new Vector3(Math.Abs(a.x), Math.Abs(a.y), Math.Abs(a.z));
				}
				return BoxAround(transform.TransformPoint(center), extent);
			}
		}
	}

	public struct WheelFrictionCurve
	{
		public float stiffness;
	}

	public struct WheelHit
	{
		public float sidewaysSlip;
	}

	public class WheelCollider : Collider
	{
		public float radius = 0.5f;
		public float motorTorque;
		public WheelFrictionCurve forwardFriction = new WheelFrictionCurve { stiffness = 1f };

		public float rpm { get; internal set; }

		public override Bounds bounds { get { return BoxAround(transform.position, new Vector3(radius, radius, radius)); } }

		/// <summary>A drag strip is flat and straight: the wheel is on the ground and does not slide sideways.</summary>
		public bool GetGroundHit(out WheelHit hit)
		{
			hit = new WheelHit();
			return true;
		}
	}

	public class Rigidbody : Component
	{
		public float mass = 1f;
		public Vector3 velocity;
		public Vector3 centerOfMass;
		public bool isKinematic;
	}

	public static class Physics
	{
		static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit();
			float best = float.MaxValue;
			foreach (BoxCollider box in (BoxCollider[])Object.FindObjectsOfType(typeof(BoxCollider)))
			{
				if (!box.enabled) continue;
				float d = box.bounds.Cast(ray);
				if (d >= 0 && d < best)
				{
					best = d;
					hit = new RaycastHit { collider = box };
				}
			}
			return hit.collider != null;
		}

		/// <summary>One step of motion for every rigidbody, then the trigger entries it made.</summary>
		internal static void Simulate(float dt)
		{
			Collider[] colliders = (Collider[])Object.FindObjectsOfType(typeof(Collider));
			foreach (Rigidbody body in (Rigidbody[])Object.FindObjectsOfType(typeof(Rigidbody)))
			{
				if (body.isKinematic || dt <= 0) continue;
				List<WheelCollider> wheels = new List<WheelCollider>();
				foreach (Collider c in colliders)
				{
					if (c is WheelCollider && c.enabled && c.transform.IsChildOf(body.transform)) wheels.Add((WheelCollider)c);
				}
				Vector3 forward = body.transform.forward;
				float speed = Vector3.Dot(body.velocity, forward);
				foreach (WheelCollider wheel in wheels) speed += wheel.motorTorque / wheel.radius / (body.mass / 1000f) * dt;
				body.velocity = forward * speed;
				body.transform.position += body.velocity * dt;
				foreach (WheelCollider wheel in wheels) wheel.rpm = speed / (2f * Mathf.PI * wheel.radius) * 60f;
			}
			foreach (Collider trigger in colliders)
			{
				if (!trigger.enabled || !trigger.isTrigger) continue;
				foreach (Collider c in colliders)
				{
					if (c == trigger || !c.enabled || c.isTrigger || c.transform.root == trigger.transform.root) continue;
					Rigidbody body = c.transform.root.GetComponent<Rigidbody>();
					if (body == null) continue;
					bool inside = c.bounds.Intersects(trigger.bounds);
					if (!inside)
					{
						touching.Remove((c, trigger));
						continue;
					}
					if (!touching.Add((c, trigger))) continue;
					Engine.SendMessage(body.gameObject, "OnTriggerEnter", trigger);
					Engine.SendMessage(trigger.gameObject, "OnTriggerEnter", c);
				}
			}
		}
	}
}
