// Stand-in for the Unity engine (not the engine): Object, GameObject, Component, Behaviour, MonoBehaviour.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string _name = "";
		internal bool destroyed;

		public string name { get { return GetName(); } set { SetName(value); } }

		internal virtual string GetName() { return _name; }
		internal virtual void SetName(string value) { _name = value; }

		internal static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

		public static implicit operator bool(Object o) { return Alive(o); }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null), bNull = ReferenceEquals(b, null);
			if (aNull && bNull) return true;
			if (bNull) return a.destroyed;
			if (aNull) return b.destroyed;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public override bool Equals(object o) { return base.Equals(o); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		public static void Destroy(Object obj) { Engine.RequestDestroy(obj, 0f); }
		public static void Destroy(Object obj, float t) { Engine.RequestDestroy(obj, t); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Cloner.Instantiate(original, position, rotation);
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool inScene;
		internal long order;
		bool _active = true;
		string _tag = "Untagged";
		Transform _transform;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			_transform = new Transform();
			_transform.gameObject = this;
			components.Add(_transform);
			Engine.Register(this);
		}

		public Transform transform { get { return _transform; } }
		public GameObject gameObject { get { return this; } }
		/// <summary>
		/// Any string is stored as the tag in this stub, while Unity throws when the tag is not
		/// defined in the project's tag list.
		/// </summary>
		public string tag { get { return _tag; } set { _tag = value; } }
		public int layer { get; set; }
		public bool activeSelf { get { return _active; } }

		public bool activeInHierarchy
		{
			get
			{
				for (Transform t = _transform; t != null; t = t.parentRaw)
					if (!t.gameObject._active)
						return false;
				return true;
			}
		}

		public void SetActive(bool value)
		{
			if (_active == value)
				return;
			bool wasActive = activeInHierarchy;
			_active = value;
			if (!wasActive && activeInHierarchy)
				Engine.Activated(this);
		}

		internal void SetActiveRaw(bool value) { _active = value; }

		public Camera camera { get { return GetComponent<Camera>(); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
				if (c is T && !c.destroyed)
					return (T)c;
			return null;
		}

		public Component GetComponent(string type)
		{
			foreach (Component c in components)
				if (!c.destroyed && c.GetType().Name == type)
					return c;
			return null;
		}

		internal Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (!c.destroyed && type.IsInstanceOfType(c))
					return c;
			return null;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type componentType)
		{
			Component c = (Component)Activator.CreateInstance(componentType, true);
			c.gameObject = this;
			components.Add(c);
			Engine.ComponentAdded(c);
			return c;
		}

		public Component AddComponent(string className)
		{
			Type t = Engine.FindType(className);
			if (t == null)
			{
				Console.Error.WriteLine("AddComponent: no class named \"" + className + "\"");
				return null;
			}
			return AddComponent(t);
		}

		/// <summary>
		/// Only whole-name matches are found in this stub, while Unity treats a name containing '/'
		/// as a path through the hierarchy.
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject g in Engine.sceneObjects)
				if (!g.destroyed && g.name == name && g.activeInHierarchy)
					return g;
			return null;
		}

		/// <summary>
		/// A tag that is not defined gives an empty array in this stub, while Unity throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> found = new List<GameObject>();
			foreach (GameObject g in Engine.sceneObjects)
				if (!g.destroyed && g.tag == tag && g.activeInHierarchy)
					found.Add(g);
			return found.ToArray();
		}
	}

	public class Component : Object
	{
		internal GameObject _gameObject;
		internal long order;
		internal bool awoken, started;

		// A component's name is its GameObject's name.
		internal override string GetName() { return _gameObject != null ? _gameObject.name : base.GetName(); }
		internal override void SetName(string value) { if (_gameObject != null) _gameObject.name = value; else base.SetName(value); }

		public GameObject gameObject { get { return _gameObject; } internal set { _gameObject = value; } }
		public Transform transform { get { return _gameObject != null ? _gameObject.transform : null; } }
		public string tag { get { return _gameObject.tag; } set { _gameObject.tag = value; } }
		public Renderer renderer { get { return _gameObject != null ? _gameObject.GetComponent<Renderer>() : null; } }
		public Rigidbody2D rigidbody2D { get { return _gameObject != null ? _gameObject.GetComponent<Rigidbody2D>() : null; } }

		public T GetComponent<T>() where T : Component { return _gameObject != null ? _gameObject.GetComponent<T>() : null; }
		public Component GetComponent(string type) { return _gameObject != null ? _gameObject.GetComponent(type) : null; }

		// Called on a fresh copy made by Instantiate, after its fields were copied.
		internal virtual void AfterClone() { }
	}

	public class Behaviour : Component
	{
		bool _enabled = true;

		public bool enabled
		{
			get { return _enabled; }
			set
			{
				if (_enabled == value)
					return;
				_enabled = value;
				if (value)
					Engine.BehaviourEnabled(this);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public MonoBehaviour() { }

		public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time, -1f); }

		public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.AddInvoke(this, methodName, time, repeatRate); }

		public void CancelInvoke(string methodName) { Engine.CancelInvoke(this, methodName); }
	}
}
