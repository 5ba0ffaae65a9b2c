// Stand-in for the Unity engine: GameObject (components, activation, tag, messages).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		[NotCopied] internal List<Component> components = new List<Component>();
		[NotCopied] internal Transform transformRef;
		[NotCopied] internal bool active = true;
		[NotCopied] internal bool asset;            // a prefab/resource: never in the scene, never updated
		[NotCopied] internal bool wasActiveInHierarchy;
		[NotCopied] internal bool dontDestroyOnLoad;
		[NotCopied] internal string tagName = "Untagged";

		public GameObject() : this("New Game Object") { }

		public GameObject(string name) : this(name, null, false) { }

		internal GameObject(string name, Transform parent, bool asset)
		{
			MainThread.Check("GameObject");
			this.name = name;
			this.asset = asset;
			transformRef = new Transform();
			transformRef.gameObjectRef = this;
			components.Add(transformRef);
			if ((object)parent != null)
			{
				transformRef.parentRef = parent;
				parent.children.Add(transformRef);
			}
			else if (!asset)
			{
				Engine.roots.Add(this);
			}
			Engine.Refresh(this);
		}

		public Transform transform { get { return transformRef; } }
		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get
			{
				if (!active || destroyed) return false;
				Transform p = transformRef.parentRef;
				if ((object)p == null) return !asset;
				return p.gameObjectRef.activeInHierarchy;
			}
		}

		public string tag
		{
			get { return tagName; }
			// Any string is accepted as a tag in this stub, while Unity throws when the tag is not
			// defined in the project's tag list.
			set { tagName = value; }
		}

		public void SetActive(bool value)
		{
			if (active == value) return;
			active = value;
			Engine.Refresh(this);
		}

		/// <summary>First component that is a T (a subclass counts).</summary>
		public T GetComponent<T>()
		{
			foreach (Component c in components)
			{
				if (c is T && !c.destroyed) return (T)(object)c;
			}
			return default(T);
		}

		/// <summary>First T on this object or, going up, on a parent.</summary>
		public T GetComponentInParent<T>()
		{
			// This stub walks every parent whether it is active or not. Unity's
			// GetComponentInParent without includeInactive skips components on inactive objects.
			for (Transform t = transformRef; t != null; t = t.parent)
			{
				T found = t.gameObject.GetComponent<T>();
				if (found != null) return found;
			}
			return default(T);
		}

		public T[] GetComponents<T>()
		{
			List<T> found = new List<T>();
			foreach (Component c in components)
			{
				if (c is T && !c.destroyed) found.Add((T)(object)c);
			}
			return found.ToArray();
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		/// <summary>Adds a component; Awake/OnEnable run now when the object is active.
		/// Adding a RectTransform replaces the Transform, as the engine does.</summary>
		public Component AddComponent(Type type)
		{
			if (type == typeof(Transform)) return transformRef;
			if (type == typeof(RectTransform))
			{
				if (transformRef is RectTransform) return transformRef;
				RectTransform rt = new RectTransform();
				rt.gameObjectRef = this;
				transformRef.MoveTreeTo(rt);
				components[components.IndexOf(transformRef)] = rt;
				transformRef = rt;
				return rt;
			}
			Component c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			if (c is MonoBehaviour) Engine.UpdateLife((MonoBehaviour)c);
			return c;
		}

		internal void Attach(Component c)
		{
			c.gameObjectRef = this;
			components.Add(c);
			if (c is MonoBehaviour) Engine.behaviours.Add((MonoBehaviour)c);
			c.OnAttached();
		}

		public void SendMessage(string methodName)
		{
			Engine.SendMessage(this, methodName, null, false, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, object value)
		{
			Engine.SendMessage(this, methodName, value, true, SendMessageOptions.RequireReceiver);
		}
	}

	public enum SendMessageOptions
	{
		RequireReceiver = 0,
		DontRequireReceiver = 1
	}
}
