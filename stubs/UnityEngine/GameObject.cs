// Stand-in for the Unity engine (UnityEngine): plain; keeps state, draws nothing. GameObject: components, tag, activation, scene search.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		[NotCopied] internal readonly List<Component> components = new List<Component>();
		[NotCopied] internal Transform m_Transform;
		[NotCopied] internal bool activeSelfFlag = true;
		[NotCopied] internal bool inScene;
		[NotCopied] internal bool keepOnLoad;
		[NotCopied] internal string m_Tag = "Untagged";

		public int layer;

		public GameObject(string name) : this(name, true)
		{
		}

		/// <summary>inScene false: a prefab (outside the scene; no lifecycle, not found by searches).</summary>
		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			// Every GameObject here gets a RectTransform. Unity gives a new GameObject a plain
			// Transform.
			m_Transform = new RectTransform();
			m_Transform.m_GameObject = this;
			components.Add(m_Transform);
			this.inScene = inScene;
			if (inScene)
			{
				Engine.Register(this);
			}
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return m_Transform; } }
		public bool activeSelf { get { return activeSelfFlag; } }

		public bool activeInHierarchy
		{
			get
			{
				var parent = m_Transform.m_Parent;
				return activeSelfFlag && ((object)parent == null || parent.m_GameObject.activeInHierarchy);
			}
		}

		/// <summary>In the scene, active in hierarchy and not destroyed: its behaviours run.</summary>
		internal bool IsLive { get { return inScene && !destroyed && activeInHierarchy; } }

		public string tag
		{
			get { return m_Tag; }
			// In this stub any tag string is accepted, and null becomes "Untagged". Unity throws
			// when a tag is not defined in the Tag Manager, and CompareTag and
			// FindGameObjectWithTag also complain about undefined tags, while here they just
			// compare strings.
			set { m_Tag = value ?? "Untagged"; }
		}

		public bool CompareTag(string tag)
		{
			return m_Tag == tag;
		}

		public void SetActive(bool value)
		{
			if (activeSelfFlag == value || destroyed)
			{
				return;
			}
			Engine.ChangeHierarchy(this, () => activeSelfFlag = value);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type componentType)
		{
			if (destroyed)
			{
				throw new InvalidOperationException("Cannot add a component to a destroyed GameObject.");
			}
			if (typeof(Transform).IsAssignableFrom(componentType))
			{
				return m_Transform;
			}
			if (componentType.IsAbstract || !typeof(Component).IsAssignableFrom(componentType))
			{
				Debug.LogError("Cannot add component of type " + componentType.Name);
				return null;
			}
			foreach (RequireComponent req in componentType.GetCustomAttributes(typeof(RequireComponent), true))
			{
				foreach (var t in req.Types())
				{
					if (GetComponent(t) == null)
					{
						AddComponent(t);
					}
				}
			}
			var c = (Component)Activator.CreateInstance(componentType, true);
			c.m_GameObject = this;
			components.Add(c);
			if (IsLive)
			{
				var mb = c as MonoBehaviour;
				if ((object)mb != null)
				{
					Engine.ActivateBehaviour(mb);
				}
			}
			return c;
		}

		public T GetComponent<T>()
		{
			return (T)(object)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			foreach (var c in components)
			{
				if (!c.destroyed && type.IsInstanceOfType(c))
				{
					return c;
				}
			}
			return null;
		}

		public T[] GetComponents<T>()
		{
			return Convert<T>(GetComponents(typeof(T)));
		}

		public Component[] GetComponents(Type type)
		{
			var list = new List<Component>();
			Collect(type, list, false, true);
			return list.ToArray();
		}

		public T GetComponentInChildren<T>()
		{
			return (T)(object)GetComponentInChildren(typeof(T));
		}

		public Component GetComponentInChildren(Type type)
		{
			var list = new List<Component>();
			CollectInChildren(type, list, false, true);
			return list.Count > 0 ? list[0] : null;
		}

		public T[] GetComponentsInChildren<T>()
		{
			return GetComponentsInChildren<T>(false);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			return Convert<T>(GetComponentsInChildren(typeof(T), includeInactive));
		}

		public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
		{
			var list = new List<Component>();
			CollectInChildren(type, list, includeInactive, false);
			return list.ToArray();
		}

		internal static T[] Convert<T>(Component[] found)
		{
			var result = new T[found.Length];
			for (int i = 0; i < found.Length; i++)
			{
				result[i] = (T)(object)found[i];
			}
			return result;
		}

		void Collect(Type type, List<Component> list, bool firstOnly, bool any)
		{
			foreach (var c in components)
			{
				if (!c.destroyed && type.IsInstanceOfType(c))
				{
					list.Add(c);
					if (firstOnly)
					{
						return;
					}
				}
			}
		}

		internal void CollectInChildren(Type type, List<Component> list, bool includeInactive, bool firstOnly)
		{
			if (destroyed || (!includeInactive && !activeInHierarchy))
			{
				return;
			}
			Collect(type, list, firstOnly, true);
			if (firstOnly && list.Count > 0)
			{
				return;
			}
			foreach (var child in m_Transform.m_Children.ToArray())
			{
				child.m_GameObject.CollectInChildren(type, list, includeInactive, firstOnly);
				if (firstOnly && list.Count > 0)
				{
					return;
				}
			}
		}

		/// <summary>An active object by name, or by path ("a/b/c"; a leading '/' means from a root).</summary>
		public static GameObject Find(string name)
		{
			return Engine.FindGameObject(name);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (var go in Engine.SceneSnapshot())
			{
				if (!go.destroyed && go.m_Tag == tag && go.activeInHierarchy)
				{
					return go;
				}
			}
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			var list = new List<GameObject>();
			foreach (var go in Engine.SceneSnapshot())
			{
				if (!go.destroyed && go.m_Tag == tag && go.activeInHierarchy)
				{
					list.Add(go);
				}
			}
			return list.ToArray();
		}
	}
}
