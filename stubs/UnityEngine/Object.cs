// A stand-in for the engine (UnityEngine), not the engine: objects, components and the lifecycle
// of scripts, with only the members that the game's scripts and the example host call.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		string objectName = "";

		public string name {
			get { Component c = this as Component; return c != null ? c.gameObject.name : objectName; }
			set { Component c = this as Component; if(c != null) c.gameObject.name = value; else objectName = value; }
		}

		// A copy of the original's object with its components and children, as a root object.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			Component c = original as Component;
			GameObject source = c != null ? c.gameObject : (GameObject)original;
			GameObject copy = source.Copy();
			copy.transform.localPosition = position;
			copy.transform.localRotation = rotation;
			GameObject.Refresh(copy);
			return c != null ? copy.components[source.components.IndexOf(c)] : (Object)copy;
		}

		// Takes effect at the end of the frame.
		public static void Destroy(Object obj) {
			Application.destroyed.Add((GameObject)obj);
		}

		// The components of that type on the objects that are active in the hierarchy.
		public static Object[] FindObjectsOfType(Type type) {
			List<Object> found = new List<Object>();
			foreach(GameObject go in GameObject.scene)
				if(go.activeInHierarchy) found.AddRange(go.components.FindAll(type.IsInstanceOfType));
			return found.ToArray();
		}
	}

	public class Component : Object {
		internal GameObject owner;
		internal bool awoken, enabledNow, started;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public string tag { get { return owner.tag; } }

		public T GetComponent<T>() where T : Component {
			return owner.GetComponent<T>();
		}

		internal Component Clone() {
			return (Component)MemberwiseClone();
		}

		// Calls the message method of that name, private ones too, when the script has one.
		internal void Send(string message, params object[] args) {
			MethodInfo m = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if(m != null && m.GetParameters().Length == args.Length)
				m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}

	public class MonoBehaviour : Component {
	}

	public sealed class GameObject : Object {
		internal static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		internal bool activeSelf = true;
		readonly Transform ownTransform;

		public string tag = "Untagged";
		public Transform transform { get { return ownTransform; } }

		public GameObject() : this("New Game Object") {
		}

		public GameObject(string name) {
			this.name = name;
			ownTransform = new Transform();
			ownTransform.owner = this;
			components.Add(ownTransform);
			scene.Add(this);
		}

		internal bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public static GameObject Find(string name) {
			return scene.Find(go => go.name == name && go.activeInHierarchy);
		}

		public void SetActive(bool value) {
			activeSelf = value;
			Refresh(this);
		}

		public T GetComponent<T>() where T : Component {
			return (T)components.Find(c => c is T);
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.owner = this;
			components.Add(c);
			Refresh(this);
			return c;
		}

		// Awake the first time a script is active in the hierarchy, OnEnable each time it becomes
		// so and OnDisable each time it stops, for this object and its children. While a scene is
		// built, they wait until the builder returns.
		internal static void Refresh(GameObject go) {
			if(Application.loading) return;
			bool active = go.activeInHierarchy;
			foreach(Component c in go.components.ToArray()) {
				if(!(c is MonoBehaviour) || c.enabledNow == active) continue;
				c.enabledNow = active;
				if(active && !c.awoken) {
					c.awoken = true;
					c.Send("Awake");
				}
				c.Send(active ? "OnEnable" : "OnDisable");
			}
			foreach(Transform child in go.transform.children.ToArray()) Refresh(child.gameObject);
		}

		internal void Send(string message, params object[] args) {
			foreach(Component c in components.ToArray())
				if(c is MonoBehaviour) c.Send(message, args);
		}

		internal GameObject Copy() {
			GameObject copy = new GameObject(name);
			copy.tag = tag;
			copy.activeSelf = activeSelf;
			foreach(Component c in components) {
				if(c is Transform) continue;
				Component clone = c.Clone();
				clone.owner = copy;
				clone.awoken = clone.enabledNow = clone.started = false;
				copy.components.Add(clone);
			}
			foreach(Transform child in transform.children) {
				Transform childCopy = child.gameObject.Copy().transform;
				childCopy.parent = copy.transform;
				childCopy.localPosition = child.localPosition;
				childCopy.localRotation = child.localRotation;
			}
			return copy;
		}

		// Disables the scripts of this object and its children and takes them out of the scene.
		internal void Remove() {
			activeSelf = false;
			foreach(Transform child in transform.children.ToArray()) child.gameObject.Remove();
			foreach(Component c in components) {
				if(!c.enabledNow) continue;
				c.enabledNow = false;
				c.Send("OnDisable");
			}
			transform.parent = null;
			scene.Remove(this);
		}
	}
}
