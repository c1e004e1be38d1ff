// Stand-in for the Unity engine's physics (Rigidbody, colliders, collisions): gravity, velocity and
// sphere overlaps that send OnCollisionEnter. Only what the game's scripts call.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode { Impulse }

	public class Rigidbody : Component
	{
		public float mass = 1f;
		public bool useGravity = true;
		public bool isKinematic;
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public float angularDrag = 0.05f;

		/// <summary>
		/// In this stub the force only changes velocity, and the position and mode are ignored,
		/// while a Unity force applied off the centre of mass also adds spin.
		/// </summary>
		public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode)
		{
			velocity = velocity + force / mass;
		}
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
	}

	public struct ContactPoint
	{
		public Vector3 point;
	}

	public class Collision
	{
		public Collider collider;
		public ContactPoint[] contacts;
	}

	public static class Physics
	{
		public static readonly Vector3 gravity = new Vector3(0f, -9.81f, 0f);

		internal static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		/// <summary>Moves the live bodies, then sends OnCollisionEnter to both sides of each new overlap.</summary>
		internal static void Step(float dt)
		{
			List<GameObject> live = Engine.objects.Where(g => g.activeInHierarchy).ToList();
			foreach (Rigidbody body in live.SelectMany(g => g.components.OfType<Rigidbody>())) {
				if (!body.isKinematic) {
					if (body.useGravity) {
						body.velocity = body.velocity + gravity * dt;
					}
					body.transform.position = body.transform.position + body.velocity * dt;
				}
			}
			List<Collider> colliders = live.SelectMany(g => g.components.OfType<Collider>()).ToList();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders[i], b = colliders[j];
					// Pairs involving a trigger are skipped here and get no OnTriggerEnter, unlike
					// Unity.
					if (a.isTrigger || b.isTrigger || !(Moving(a) || Moving(b))) {
						continue;
					}
					Vector3 pa = a.transform.position, pb = b.transform.position;
					if (Vector3.Distance(pa, pb) < ((SphereCollider)a).radius + ((SphereCollider)b).radius) {
						now.Add((a, b));
						if (!touching.Contains((a, b))) {
							Vector3 point = Vector3.Lerp(pa, pb, 0.5f);
							a.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = b, contacts = new[] { new ContactPoint { point = point } } });
							b.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = a, contacts = new[] { new ContactPoint { point = point } } });
						}
					}
				}
			}
			touching = now;
		}

		static bool Moving(Collider c) { return c.rigidbody != null && !c.rigidbody.isKinematic; }
	}
}
