// Stands in for the Unity engine, which is not rebuilt here: bodies, box colliders, their messages and raycasts.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	[Flags]
	public enum RigidbodyConstraints {
		FreezePositionX = 2,
		FreezePositionY = 4,
		FreezePositionZ = 8,
		FreezeRotation = 112
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
		public RigidbodyConstraints constraints;
		public bool useGravity = true;
	}

	public abstract class Collider : Component {
		public bool isTrigger;

		internal Rigidbody attachedRigidbody {
			get { return GetComponentInParent<Rigidbody>(); }
		}

		internal abstract Vector3 Offset();

		internal abstract Vector3 Extents();

		internal Vector3 min;
		internal Vector3 max;
		internal Rigidbody body;

		internal Collider Measure() {
			Quaternion rotation = transform.rotation;
			Vector3 middle = transform.position + Quaternion.Rotate(rotation, Offset());
			Vector3 e = Quaternion.Rotate(rotation, Extents());
			Vector3 half = new Vector3(Math.Abs(e.x), Math.Abs(e.y), Math.Abs(e.z));
			min = middle - half;
			max = middle + half;
			body = attachedRigidbody;
			return this;
		}
	}

	public class BoxCollider : Collider {
		public Vector3 size = Vector3.one;

		internal override Vector3 Offset() {
			return Vector3.zero;
		}

		internal override Vector3 Extents() {
			return .5f * size;
		}
	}

	public class CapsuleCollider : Collider {
		public Vector3 center;
		public float height = 2;
		public float radius = .5f;

		internal override Vector3 Offset() {
			return center;
		}

		internal override Vector3 Extents() {
			return new Vector3(radius, height / 2, radius);
		}
	}

	public class Collision {
	}

	public struct RaycastHit {
		public Collider collider;
		internal float distance;
	}

	public static class LayerMask {
		static List<string> layers = new List<string> { "Default" };

		public static int NameToLayer(string layerName) {
			if (!layers.Contains(layerName)) {
				layers.Add(layerName);
			}
			return layers.IndexOf(layerName);
		}

		public static int GetMask(params string[] layerNames) {
			int mask = 0;
			foreach (string layerName in layerNames) {
				mask |= 1 << NameToLayer(layerName);
			}
			return mask;
		}
	}

	public static class Physics {
		const float gravity = -9.81f;
		const float skin = .0001f;
		static HashSet<(Collider, Collider)> triggers = new HashSet<(Collider, Collider)>();
		static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask) {
			RaycastHit hit;
			return Cast(origin, direction, out hit, maxDistance, layerMask);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance) {
			return Cast(origin, direction, out hit, maxDistance, -1);
		}

		static bool Cast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance, int layerMask) {
			hit = new RaycastHit();
			float length = (float)Math.Sqrt(direction.x * direction.x + direction.y * direction.y + direction.z * direction.z);
			foreach (Collider c in Colliders()) {
				if ((layerMask & (1 << c.gameObject.layer)) == 0 || Inside(origin, c)) {
					continue;
				}
				float near = 0;
				float far = maxDistance;
				for (int axis = 0; axis < 3; axis++) {
					float d = direction[axis] / length;
					if (Math.Abs(d) < 1e-6f) {
						if (origin[axis] < c.min[axis] || origin[axis] > c.max[axis]) {
							far = -1;
						}
						continue;
					}
					float t1 = (c.min[axis] - origin[axis]) / d;
					float t2 = (c.max[axis] - origin[axis]) / d;
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near <= far && (hit.collider == null || near < hit.distance)) {
					hit.collider = c;
					hit.distance = near;
				}
			}
			return hit.collider != null;
		}

		static bool Inside(Vector3 point, Collider c) {
			for (int axis = 0; axis < 3; axis++) {
				if (point[axis] <= c.min[axis] + skin || point[axis] >= c.max[axis] - skin) {
					return false;
				}
			}
			return true;
		}

		static List<Collider> Colliders() {
			List<Collider> found = new List<Collider>();
			foreach (GameObject go in Engine.ActiveObjects()) {
				foreach (Component c in go.components) {
					if (c is Collider collider && c.alive) {
						found.Add(collider.Measure());
					}
				}
			}
			return found;
		}

		static bool Overlap(Collider a, Collider b, int skipAxis) {
			for (int axis = 0; axis < 3; axis++) {
				if (axis != skipAxis && (a.min[axis] >= b.max[axis] - skin || b.min[axis] >= a.max[axis] - skin)) {
					return false;
				}
			}
			return true;
		}

		internal static void Reset() {
			triggers.Clear();
			contacts.Clear();
		}

		internal static void Simulate(float deltaTime) {
			List<Collider> colliders = Colliders();
			HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
			foreach (GameObject go in Engine.ActiveObjects()) {
				Rigidbody body = go.GetComponent<Rigidbody>();
				if (body != null) {
					Move(body, colliders, touching, deltaTime);
				}
			}
			colliders.ForEach(c => c.Measure());
			HashSet<(Collider, Collider)> overlapping = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders[i];
					Collider b = colliders[j];
					if (a.gameObject != b.gameObject && (a.body == null || a.body != b.body) && Overlap(a, b, -1)) {
						overlapping.Add((a, b));
					}
				}
			}
			HashSet<(Collider, Collider)> wasTriggering = triggers;
			triggers = new HashSet<(Collider, Collider)>();
			foreach ((Collider a, Collider b) in wasTriggering) {
				if (!overlapping.Contains((a, b)) && a.alive && b.alive) {
					Both(a, b, "OnTriggerExit", false);
				}
			}
			foreach ((Collider a, Collider b) in overlapping) {
				if (a.isTrigger || b.isTrigger) {
					triggers.Add((a, b));
					if (!wasTriggering.Contains((a, b))) {
						Both(a, b, "OnTriggerEnter", false);
					}
					Both(a, b, "OnTriggerStay", false);
				} else {
					touching.Add((a, b));
				}
			}
			foreach ((Collider a, Collider b) in touching) {
				if (!contacts.Contains((a, b))) {
					Both(a, b, "OnCollisionEnter", true);
				}
			}
			contacts = touching;
		}

		static void Move(Rigidbody body, List<Collider> colliders, HashSet<(Collider, Collider)> touching, float deltaTime) {
			if (body.useGravity) {
				body.velocity.y += gravity * deltaTime;
			}
			List<Collider> own = colliders.FindAll(c => !c.isTrigger && c.body == body);
			List<Collider> walls = colliders.FindAll(c => !c.isTrigger && c.body == null);
			for (int axis = 0; axis < 3; axis++) {
				if ((body.constraints & (RigidbodyConstraints)(2 << axis)) != 0) {
					continue;
				}
				float step = body.velocity[axis] * deltaTime;
				(Collider, Collider) blocked = (null, null);
				foreach (Collider a in own) {
					foreach (Collider w in walls) {
						if (!Overlap(a, w, axis)) {
							continue;
						}
						float gap = step > 0 ? w.min[axis] - a.max[axis] : w.max[axis] - a.min[axis];
						if (step > 0 && gap >= -skin && gap < step) {
							step = Math.Max(gap, 0);
							blocked = Order(a, w, colliders);
						} else if (step < 0 && gap <= skin && gap > step) {
							step = Math.Min(gap, 0);
							blocked = Order(a, w, colliders);
						}
					}
				}
				Vector3 position = body.transform.position;
				position[axis] += step;
				body.transform.position = position;
				own.ForEach(c => c.Measure());
				if (blocked.Item1 != null) {
					Vector3 velocity = body.velocity;
					velocity[axis] = 0;
					body.velocity = velocity;
					touching.Add(blocked);
				}
			}
		}

		static (Collider, Collider) Order(Collider a, Collider b, List<Collider> colliders) {
			return colliders.IndexOf(a) < colliders.IndexOf(b) ? (a, b) : (b, a);
		}

		static void Both(Collider a, Collider b, string message, bool collision) {
			To(a, b, message, collision);
			To(b, a, message, collision);
		}

		static void To(Collider self, Collider other, string message, bool collision) {
			object arg = other;
			if (collision) {
				arg = new Collision();
			}
			Engine.SendMessage(self.gameObject, message, arg);
			Rigidbody body = self.body;
			if (body != null && body.gameObject != self.gameObject) {
				Engine.SendMessage(body.gameObject, message, arg);
			}
		}
	}
}
