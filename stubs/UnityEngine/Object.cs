// Stand-in for the Unity engine (its old 4.x API): objects, components and the transform tree.
// No scene file is read: GameObject.Find, Transform.FindChild and GetComponent make a blank
// object or component where none exists, as missing art is a blank placeholder.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

		public static bool operator ==(Object a, Object b)
		{
			if (!a || !b) return !a && !b;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public override bool Equals(object o) { return o is Object other ? this == other : o == null && !this; }

		public override int GetHashCode() { return base.GetHashCode(); }

		public static void Destroy(Object o)
		{
			// Takes effect at once here; Unity destroys the object only at the end of the current
			// frame, so until then it still tests as alive.
			if (o is GameObject g) g.DestroyTree();
			else if (o is Component c && c) { c.destroyed = true; c.gameObject.components.Remove(c); }
			else if (o) o.destroyed = true;
		}

		public static void DestroyObject(Object o) { Destroy(o); }

		public static void DontDestroyOnLoad(Object o)
		{
			GameObject g = o as GameObject ?? (o as Component).gameObject;
			g.kept = true;
		}

		/// <summary>
		/// Only a GameObject can be copied here, since anything else fails the cast, while Unity
		/// also copies a component together with its object.
		/// </summary>
		public static Object Instantiate(Object original) { return ((GameObject)original).Clone(null); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject g = ((GameObject)original).Clone(null);
			g.transform.position = position;
			g.transform.rotation = rotation;
			return g;
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject g in Engine.objects)
				foreach (Component c in g.components)
					if (type.IsInstanceOfType(c)) return c;
			return null;
		}

		internal object ShallowCopy() { return MemberwiseClone(); }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		bool active = true;

		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }
		public int layer;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.all.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		/// <summary>
		/// Only the flag changes: Unity also calls OnEnable or OnDisable on the behaviours, which
		/// this stub does not do.
		/// </summary>
		public void SetActive(bool value) { active = value; }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (Existing(r.type) == null) AddComponent(r.type);
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour m) Engine.Added(m);
			return c;
		}

		internal Component Existing(Type type) { return components.Find(c => type.IsInstanceOfType(c)); }

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		/// <summary>
		/// Where none exists one is added, while Unity returns null.
		/// </summary>
		public Component GetComponent(Type type) { return Existing(type) ?? AddComponent(type); }
		public T[] GetComponents<T>() where T : Component { return components.OfType<T>().ToArray(); }

		public T GetComponentInChildren<T>() where T : Component { return (T)(InChildren(typeof(T)) ?? AddComponent(typeof(T))); }

		Component InChildren(Type type)
		{
			Component c = Existing(type);
			foreach (Transform child in transform)
				c = c ?? child.gameObject.InChildren(type);
			return c;
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null); }

		public void SendMessage(string methodName, object value)
		{
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour m && m) Engine.Call(m, methodName, value == null ? null : new[] { value });
		}

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		/// <summary>
		/// Finds the object of that name anywhere in the scene; where there is none a blank one is made.
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject g in Engine.objects)
				if (g.name == name) return g;
			// Unity returns null here instead of making an object.
			return new GameObject(name);
		}

		internal void DestroyTree()
		{
			if (destroyed) return;
			foreach (Transform child in transform) child.gameObject.DestroyTree();
			destroyed = true;
			foreach (Component c in components) c.destroyed = true;
			if (transform.parent != null) transform.parent.children.Remove(transform);
			Engine.all.Remove(this);
		}

		internal GameObject Clone(Transform parent)
		{
			GameObject g = new GameObject(parent == null ? name + "(Clone)" : name);
			g.layer = layer;
			g.active = active;
			g.transform.SetParent(parent, false);
			g.transform.localPosition = transform.localPosition;
			g.transform.localRotation = transform.localRotation;
			g.transform.localScale = transform.localScale;
			foreach (Component c in components)
			{
				if (c is Transform) continue;
				Component copy = (Component)c.ShallowCopy();
				copy.gameObject = g;
				g.components.Add(copy);
				if (copy is MonoBehaviour m) { m.awoken = m.started = false; Engine.Added(m); }
			}
			foreach (Transform child in transform) child.gameObject.Clone(g.transform);
			return g;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : Component { return gameObject.GetComponentInChildren<T>(); }

		public AudioSource audio { get { return gameObject.audio; } }
		public Camera camera { get { return gameObject.camera; } }
		public Collider collider { get { return gameObject.collider; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Animation animation { get { return gameObject.animation; } }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain flag: Unity calls OnEnable or OnDisable when it changes, which this stub does
		/// not do.
		/// </summary>
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }

		public static void print(object message) { Debug.Log(message); }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public readonly Type type;
		public RequireComponent(Type type) { this.type = type; }
	}

	public sealed class Transform : Component, IEnumerable
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;

		internal Transform() { }

		/// <summary>
		/// Setting the parent keeps the world position and rotation, as the engine does.
		/// </summary>
		public Transform parent { get { return parentTransform; } set { SetParent(value, true); } }

		internal void SetParent(Transform value, bool worldPositionStays)
		{
			Vector3 p = position;
			Quaternion r = rotation;
			if (parentTransform != null) parentTransform.children.Remove(this);
			parentTransform = value;
			if (value != null) value.children.Add(this);
			if (worldPositionStays) { position = p; rotation = r; }
		}

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.TransformPoint(localPosition); }
			set { localPosition = parent == null ? value : parent.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }

		public Vector3 TransformPoint(Vector3 point)
		{
			Vector3 p = localPosition + localRotation * Vector3.Scale(localScale, point);
			return parent == null ? p : parent.TransformPoint(p);
		}

		public Vector3 InverseTransformPoint(Vector3 point)
		{
			Vector3 p = Quaternion.Inverse(localRotation) * ((parent == null ? point : parent.InverseTransformPoint(point)) - localPosition);
			return new Vector3(Divide(p.x, localScale.x), Divide(p.y, localScale.y), Divide(p.z, localScale.z));
		}

		static float Divide(float a, float b) { return b == 0 ? 0 : a / b; }

		public void Rotate(Vector3 axis, float angle) { localRotation = localRotation * Quaternion.AngleAxis(angle, axis); }

		/// <summary>
		/// The direct child of that name; where there is none a blank one is made.
		/// </summary>
		public Transform FindChild(string name)
		{
			Transform found = children.Find(t => t.name == name);
			if (found != null) return found;
			GameObject g = new GameObject(name);
			g.transform.SetParent(this, false);
			// Unity returns null where no child has that name.
			return g.transform;
		}

		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
	}
}
