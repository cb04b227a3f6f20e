// Stands in for the Unity engine, which is not rebuilt here: objects, components, transforms and behaviours.
using System;
using System.Collections.Generic;

#pragma warning disable 660, 661
namespace UnityEngine {
	public class Object {
		string _name;
		internal bool destroyed;

		public virtual string name { get { return _name; } set { _name = value; } }

		internal virtual bool alive { get { return !destroyed; } }

		public static bool operator ==(Object a, Object b) {
			bool aNull = (object)a == null || !a.alive;
			bool bNull = (object)b == null || !b.alive;
			if (aNull || bNull) {
				return aNull && bNull;
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) {
			return !(a == b);
		}

		public static void Destroy(Object o) {
			Engine.Destroy(o);
		}

		public static GameObject Instantiate(GameObject original) {
			return Engine.Clone(original);
		}

		public static T FindObjectOfType<T>() where T : Object {
			T[] found = FindObjectsOfType<T>();
			return found.Length > 0 ? found[0] : null;
		}

		public static T[] FindObjectsOfType<T>() where T : Object {
			List<T> found = new List<T>();
			foreach (GameObject go in Engine.ActiveObjects()) {
				foreach (Component c in go.components) {
					if (c is T t && c.alive) {
						found.Add(t);
					}
				}
			}
			return found.ToArray();
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public int layer;
		public bool isPrefab;
		public bool activeSelf = true;
		public readonly Transform transform;
		internal List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.objects.Add(this);
		}

		internal bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		internal bool inScene {
			get { return !isPrefab && (transform.parent == null || transform.parent.gameObject.inScene); }
		}

		public void SetActive(bool value) {
			if (activeSelf == value) {
				return;
			}
			List<MonoBehaviour> disabled = activeInHierarchy ? Engine.Behaviours(this) : new List<MonoBehaviour>();
			activeSelf = value;
			foreach (MonoBehaviour b in disabled) {
				Engine.Send(b, "OnDisable", null);
			}
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : class {
			foreach (Component c in components) {
				if (c is T t && c.alive) {
					return t;
				}
			}
			return null;
		}

		public T GetComponentInParent<T>() where T : class {
			for (Transform t = transform; t != null; t = t.parent) {
				T found = t.gameObject.GetComponent<T>();
				if (found != null) {
					return found;
				}
			}
			return null;
		}

		internal T GetComponentInChildren<T>() where T : class {
			T found = GetComponent<T>();
			foreach (Transform child in transform.children) {
				if (found == null) {
					found = child.gameObject.GetComponentInChildren<T>();
				}
			}
			return found;
		}

		public static GameObject Find(string name) {
			foreach (GameObject go in Engine.ActiveObjects()) {
				if (go.name == name) {
					return go;
				}
			}
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return Engine.ActiveObjects().FindAll(go => go.tag == tag).ToArray();
		}
	}

	public class Component : Object {
		internal bool awoken;
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		internal override bool alive { get { return !destroyed && gameObject.alive; } }

		public T GetComponent<T>() where T : class {
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInParent<T>() where T : class {
			return gameObject.GetComponentInParent<T>();
		}

		public T GetComponentInChildren<T>() where T : class {
			return gameObject.GetComponentInChildren<T>();
		}

		internal Component CopyTo(GameObject go) {
			Component c = (Component)MemberwiseClone();
			c.gameObject = go;
			go.components.Add(c);
			return c;
		}
	}

	public class Transform : Component {
		Transform _parent;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		internal Quaternion localRotation = Quaternion.identity;

		public Transform parent {
			get { return _parent; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				if (_parent != null) {
					_parent.children.Remove(this);
				}
				_parent = value;
				if (value != null) {
					value.children.Add(this);
				}
				position = p;
				rotation = r;
			}
		}

		public Vector3 position {
			get { return _parent == null ? localPosition : _parent.position + Quaternion.Rotate(_parent.rotation, localPosition); }
			set { localPosition = _parent == null ? value : Quaternion.Rotate(Quaternion.Inverse(_parent.rotation), value - _parent.position); }
		}

		public Quaternion rotation {
			get { return _parent == null ? localRotation : Quaternion.Multiply(_parent.rotation, localRotation); }
			set { localRotation = _parent == null ? value : Quaternion.Multiply(Quaternion.Inverse(_parent.rotation), value); }
		}

		public Vector3 TransformDirection(Vector3 direction) {
			return Quaternion.Rotate(rotation, direction);
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;

		public static void print(object message) {
			Console.WriteLine(message);
		}
	}
}
