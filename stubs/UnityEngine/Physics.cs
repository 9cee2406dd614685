// A stand-in for the engine (UnityEngine), not the engine: bodies moved at the frame's physics
// step, and axis-aligned boxes that send trigger and collision messages.
using System.Collections.Generic;

namespace UnityEngine {
	public class Rigidbody : Component {
		public Vector3 velocity;
		public float mass = 1;
		public bool useGravity = true;
		public bool freezeRotation;
		bool kinematic;
		Vector3 force;

		// Not moved by physics; making a body kinematic stops it.
		public bool isKinematic {
			get { return kinematic; }
			set {
				kinematic = value;
				if(value) velocity = Vector3.zero;
			}
		}

		// Along its own axes, applied at the frame's physics step.
		public void AddRelativeForce(Vector3 relativeForce) {
			force += transform.rotation * relativeForce;
		}

		internal static void Step() {
			foreach(GameObject go in GameObject.scene.ToArray()) {
				Rigidbody body = go.GetComponent<Rigidbody>();
				if(body == null) continue;
				if(go.activeInHierarchy && !body.kinematic) {
					body.velocity += body.force * Time.deltaTime / body.mass;
					if(body.useGravity) body.velocity.y -= 9.81f * Time.deltaTime;
					go.transform.position += body.velocity * Time.deltaTime;
				}
				body.force = Vector3.zero;
			}
			Collider.Test();
		}
	}

	public class Collider : Component {
		public bool isTrigger;
		static HashSet<KeyValuePair<BoxCollider, BoxCollider>> overlaps = new HashSet<KeyValuePair<BoxCollider, BoxCollider>>();

		// Each active box whose object has a Rigidbody against every other active box: a new
		// overlap sends OnTriggerEnter, or OnCollisionEnter when neither is a trigger, to both
		// objects, and a trigger overlap that ends sends OnTriggerExit. Inactive objects take part
		// in nothing.
		internal static void Test() {
			List<BoxCollider> boxes = new List<BoxCollider>();
			foreach(GameObject go in GameObject.scene) {
				BoxCollider box = go.GetComponent<BoxCollider>();
				if(box != null) boxes.Add(box);
			}
			for(int i = 0; i < boxes.Count; i++) {
				for(int j = i + 1; j < boxes.Count; j++) {
					BoxCollider a = boxes[i], b = boxes[j];
					if(a.rigidbody == null && b.rigidbody == null) continue;
					bool active = a.gameObject.activeInHierarchy && b.gameObject.activeInHierarchy;
					bool touching = active && a.Overlaps(b);
					KeyValuePair<BoxCollider, BoxCollider> pair = new KeyValuePair<BoxCollider, BoxCollider>(a, b);
					bool trigger = a.isTrigger || b.isTrigger;
					if(touching && overlaps.Add(pair)) {
						a.gameObject.Send(trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger ? (object)b : new Collision(b.gameObject));
						b.gameObject.Send(trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger ? (object)a : new Collision(a.gameObject));
					} else if(!touching && overlaps.Remove(pair) && active && trigger) {
						a.gameObject.Send("OnTriggerExit", b);
						b.gameObject.Send("OnTriggerExit", a);
					}
				}
			}
		}
	}

	// A box of this size, centred on its object and aligned with the world axes.
	public class BoxCollider : Collider {
		public Vector3 size = Vector3.one;

		internal bool Overlaps(BoxCollider other) {
			Vector3 d = transform.position - other.transform.position;
			Vector3 reach = (size + other.size) / 2;
			return System.Math.Abs(d.x) < reach.x && System.Math.Abs(d.y) < reach.y && System.Math.Abs(d.z) < reach.z;
		}
	}

	public class Collision {
		public readonly GameObject gameObject;

		internal Collision(GameObject gameObject) {
			this.gameObject = gameObject;
		}
	}
}
