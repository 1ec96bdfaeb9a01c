// Stand-in for the Unity engine (UnityEngine): objects, components and their hierarchy, as the
// game's scripts use them. Unity itself can't be had here; this keeps only the members called.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		[NonSerialized] internal bool destroyed;
		[NonSerialized] string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.destroyed, bNull = ReferenceEquals(b, null) || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object other ? this == other : o == null && destroyed; }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static T Instantiate<T>(T original) where T : Object { return (T)Engine.Clone(original); }
		public static Object Instantiate(Object original) { return Engine.Clone(original); }
		public static void Destroy(Object obj, float t = 0f) { Engine.Destroy(obj, t); }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.keep = true;
		}

		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }

		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in Engine.Live())
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (type.IsInstanceOfType(c)) return c;
			return null;
		}
	}

	public class GameObject : Object
	{
		[NonSerialized] internal List<Component> components = new List<Component>();
		[NonSerialized] internal bool keep, asset, activeSelfFlag = true;
		[NonSerialized] Transform ownTransform;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			ownTransform = new Transform { gameObject = this };
			components.Add(ownTransform);
			Engine.Add(this);
		}

		public Transform transform { get { return ownTransform; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeSelfFlag; } }
		public bool activeInHierarchy { get { return activeSelfFlag && (ownTransform.parent == null || ownTransform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			activeSelfFlag = value;
			if (value) Engine.Wake(this);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			if (typeof(Transform).IsAssignableFrom(type))
			{
				// A RectTransform takes the place of the plain Transform, keeping its place in the tree.
				Transform old = ownTransform;
				ownTransform = (Transform)Activator.CreateInstance(type);
				ownTransform.gameObject = this;
				components[components.IndexOf(old)] = ownTransform;
				ownTransform.SetParent(old.parent);
				foreach (Transform child in old.children.ToList()) child.SetParent(ownTransform);
				old.SetParent(null);
				return ownTransform;
			}
			foreach (RequireComponent need in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(need.type) == null) AddComponent(need.type);
			return Attach(type);
		}

		internal Component Attach(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			Engine.Awake(c);
			return c;
		}

		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
		public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }

		public T[] GetComponentsInChildren<T>()
		{
			List<T> found = new List<T>();
			Collect(this, found);
			return found.ToArray();
		}

		/// <summary>
		/// Only activeSelf is checked, on the root too, so a root under an inactive parent is still
		/// searched; Unity goes by activeInHierarchy and leaves such objects out unless
		/// includeInactive is passed.
		/// </summary>
		static void Collect<T>(GameObject go, List<T> found)
		{
			if (!go.activeSelf) return;
			found.AddRange(go.components.OfType<T>());
			foreach (Transform child in go.transform.children) Collect(child.gameObject, found);
		}

		public void SendMessage(string methodName, object value = null)
		{
			foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().ToList())
				Engine.Call(mb, methodName, value == null ? new object[0] : new[] { value });
		}
	}

	public class Component : Object
	{
		[NonSerialized] internal GameObject owner;

		public GameObject gameObject { get { return owner; } internal set { owner = value; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public T GetComponent<T>() { return owner.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return owner.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() { return owner.GetComponentsInChildren<T>(); }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// This stub makes enabled a plain field, so switching it runs no OnEnable or OnDisable; in
		/// Unity, enabled is a property whose change calls them.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool awoken, started;

		public Coroutine StartCoroutine(System.Collections.IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
	}

	public class Transform : Component
	{
		[NonSerialized] internal Transform parentTransform;
		[NonSerialized] internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;

		public Transform parent { get { return parentTransform; } set { SetParent(value); } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		/// <summary>
		/// Relinks parent and child lists only and leaves localPosition as it was; Unity's
		/// SetParent by default keeps the world position by changing the local one.
		/// </summary>
		public void SetParent(Transform p)
		{
			if (parentTransform != null) parentTransform.children.Remove(this);
			parentTransform = p;
			if (p != null) p.children.Add(this);
		}

		// A path of child names joined by '/', inactive children included.
		public Transform FindChild(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				t = t.children.FirstOrDefault(c => c.name == part);
				if (t == null) return null;
			}
			return t;
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;
		public Vector2 anchoredPosition;
		public Vector2 offsetMin;
		public Vector2 offsetMax;
		public override string ToString() { return sizeDelta.x == 0f && sizeDelta.y == 0f ? "" : "at " + anchoredPosition + " size " + sizeDelta; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type type;
		public RequireComponent(Type type) { this.type = type; }
	}
}
