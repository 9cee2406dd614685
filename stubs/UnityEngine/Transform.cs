// A stand-in for the engine (UnityEngine), not the engine: the transform hierarchy. Children keep
// their local pose; setting a parent keeps the world pose. Scale is not modelled.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Transform : Component, IEnumerable {
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;

		internal Transform() {
		}

		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				if(parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if(value != null) value.children.Add(this);
				position = p;
				rotation = r;
				GameObject.Refresh(gameObject);
			}
		}

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		/// <summary>
		/// Read-only in this stub, while Unity's Transform.eulerAngles can also be set.
		/// </summary>
		public Vector3 eulerAngles {
			get { return Angles(rotation); }
		}

		public Vector3 localEulerAngles {
			get { return Angles(localRotation); }
			set { localRotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		// Along its own axes.
		public void Translate(Vector3 translation) {
			position += rotation * translation;
		}

		public void Translate(float x, float y, float z) {
			Translate(new Vector3(x, y, z));
		}

		// Turns forward toward the point, with no roll.
		public void LookAt(Vector3 worldPosition) {
			Vector3 d = worldPosition - position;
			if(d == Vector3.zero) return;
			rotation = Quaternion.Euler(Degrees(Math.Atan2(-d.y, Math.Sqrt(d.x * d.x + d.z * d.z))), Degrees(Math.Atan2(d.x, d.z)), 0);
		}

		/// <summary>
		/// Only direct children with exactly this name are found here; Unity's FindChild also
		/// follows a path such as "Arm/Hand" down through descendants.
		/// </summary>
		public Transform FindChild(string name) {
			return children.Find(t => t.name == name);
		}

		public IEnumerator GetEnumerator() {
			return children.ToArray().GetEnumerator();
		}

		// The angles, 0 to 360, that Quaternion.Euler turns back into this rotation: z, then x,
		// then y.
		static Vector3 Angles(Quaternion q) {
			double m12 = 2 * (q.y * q.z - q.w * q.x);
			double m02 = 2 * (q.x * q.z + q.w * q.y), m22 = 1 - 2 * (q.x * q.x + q.y * q.y);
			double m10 = 2 * (q.x * q.y + q.w * q.z), m11 = 1 - 2 * (q.x * q.x + q.z * q.z);
			return new Vector3(Degrees(Math.Asin(Math.Max(-1, Math.Min(1, -m12)))), Degrees(Math.Atan2(m02, m22)), Degrees(Math.Atan2(m10, m11)));
		}

		static float Degrees(double radians) {
			double d = radians * 180 / Math.PI % 360;
			return (float)(d < 0 ? d + 360 : d) + 0f;
		}
	}
}
