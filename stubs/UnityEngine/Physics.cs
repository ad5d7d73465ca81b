// Stand-in for the game engine: plain physics (gravity, drag, forces, landing on tops, triggers, raycasts) with axis-aligned boxes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	public class Rigidbody : Component
	{
		public float mass = 1, drag, maxAngularVelocity = 7;
		public bool useGravity = true, isKinematic, freezeRotation, detectCollisions = true;
		public Vector3 velocity, angularVelocity;

		Vector3 Change(Vector3 f, ForceMode mode) =>
			mode == ForceMode.Force ? f * (Time.deltaTime / mass) : mode == ForceMode.Acceleration ? f * Time.deltaTime : mode == ForceMode.Impulse ? f * (1 / mass) : f;

		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) => velocity += Change(force, mode);

		public void AddRelativeTorque(Vector3 torque, ForceMode mode = ForceMode.Force)
		{
			angularVelocity += transform.rotation * Change(torque, mode);
			if (angularVelocity.magnitude > maxAngularVelocity)
				angularVelocity = angularVelocity * (maxAngularVelocity / angularVelocity.magnitude);
		}
	}

	public class Collider : Behaviour
	{
		public Vector3 size = Vector3.one;
		public bool isTrigger;
		internal Vector3 half => Vector3.Scale(size, transform.localScale) * 0.5f;
	}

	public class CharacterController : Behaviour
	{
		public void SimpleMove(Vector3 speed) => transform.position += new Vector3(speed.x, 0, speed.z) * Time.deltaTime;
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Transform transform;
	}

	public static class Physics
	{
		internal static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		static List<Collider> Colliders() => Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()).Where(c => c.enabled).ToList();

		static bool Apart(float a, float b, float reach) => Math.Abs(a - b) >= reach;

		static bool Overlap(Vector3 p, Vector3 h, Collider c) =>
			!Apart(p.x, c.transform.position.x, h.x + c.half.x) && !Apart(p.y, c.transform.position.y, h.y + c.half.y) && !Apart(p.z, c.transform.position.z, h.z + c.half.z);

		internal static void Step()
		{
			var colliders = Colliders();
			foreach (var body in Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.rigidbody).Where(r => r != null && !r.isKinematic).ToList())
			{
				var t = body.transform;
				var half = body.GetComponent<Collider>()?.half ?? new Vector3();
				if (body.useGravity)
					body.velocity.y -= 9.81f * Time.deltaTime;
				body.velocity = body.velocity * Math.Max(0, 1 - body.drag * Time.deltaTime);
				if (!body.freezeRotation)
					t.rotation = Quaternion.Euler(body.angularVelocity * (Time.deltaTime * 180 / (float)Math.PI)) * t.rotation;
				float bottom = t.position.y - half.y;
				t.position += body.velocity * Time.deltaTime;
				float? top = null;
				foreach (var c in colliders.Where(c => !c.isTrigger && c.gameObject != body.gameObject))
				{
					float cTop = c.transform.position.y + c.half.y;
					if (bottom >= cTop - 0.01f && t.position.y - half.y < cTop && !Apart(t.position.x, c.transform.position.x, half.x + c.half.x)
						&& !Apart(t.position.z, c.transform.position.z, half.z + c.half.z) && (top == null || cTop > top))
						top = cTop;
				}
				if (top != null)
				{
					t.position.y = top.Value + half.y;
					body.velocity.y = Math.Max(body.velocity.y, 0);
				}
			}

			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if ((a.isTrigger || b.isTrigger) && a.gameObject != b.gameObject && Overlap(a.transform.position, a.half, b))
						now.Add((a, b));
				}
			foreach (var (a, b) in now.Except(touching).ToList())
				Touch(a, b, "OnTriggerEnter");
			foreach (var (a, b) in touching.Except(now).ToList())
				if (Engine.Live(a) && Engine.Live(b))
					Touch(a, b, "OnTriggerExit");
			touching = now;
		}

		static void Touch(Collider a, Collider b, string message)
		{
			foreach (var c in a.gameObject.components.ToList())
				Engine.Send(c, message, b);
			foreach (var c in b.gameObject.components.ToList())
				Engine.Send(c, message, a);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance = Mathf.Infinity) => Raycast(origin, direction, out _, maxDistance);

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity)
		{
			hitInfo = new RaycastHit();
			direction = direction * (1 / direction.magnitude);
			bool hit = false;
			foreach (var c in Colliders().Where(c => !c.isTrigger && !Overlap(origin, new Vector3(), c)))
			{
				Vector3 low = c.transform.position - c.half, high = c.transform.position + c.half;
				float near = 0, far = maxDistance;
				if (Slab(origin.x, direction.x, low.x, high.x, ref near, ref far) && Slab(origin.y, direction.y, low.y, high.y, ref near, ref far)
					&& Slab(origin.z, direction.z, low.z, high.z, ref near, ref far))
				{
					hit = true;
					maxDistance = near;
					hitInfo.point = origin + direction * near;
					hitInfo.transform = c.transform;
				}
			}
			return hit;
		}

		static bool Slab(float origin, float direction, float low, float high, ref float near, ref float far)
		{
			if (direction == 0)
				return origin >= low && origin <= high;
			float a = (low - origin) / direction, b = (high - origin) / direction;
			near = Math.Max(near, Math.Min(a, b));
			far = Math.Min(far, Math.Max(a, b));
			return near <= far;
		}
	}
}
