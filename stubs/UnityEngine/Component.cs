// Stand-in for the Unity engine (UnityEngine): plain; keeps state, draws nothing. Component and Behaviour.
using System;

namespace UnityEngine
{
	public class Component : Object
	{
		[NotCopied] internal GameObject m_GameObject;

		public GameObject gameObject { get { return m_GameObject; } }
		public Transform transform { get { return (object)m_GameObject == null ? null : m_GameObject.m_Transform; } }

		public string tag
		{
			get { return m_GameObject.tag; }
			set { m_GameObject.tag = value; }
		}

		internal override string GetName()
		{
			return (object)m_GameObject == null ? base.GetName() : m_GameObject.name;
		}

		internal override void SetName(string value)
		{
			if ((object)m_GameObject == null)
			{
				base.SetName(value);
			}
			else
			{
				m_GameObject.name = value;
			}
		}

		/// <summary>Called by the engine once per frame while the component's object is live (engine components only).</summary>
		internal virtual void Tick(float deltaTime)
		{
		}

		public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return m_GameObject.GetComponent(type); }
		public T[] GetComponents<T>() { return m_GameObject.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return m_GameObject.GetComponentInChildren<T>(); }
		public Component GetComponentInChildren(Type type) { return m_GameObject.GetComponentInChildren(type); }
		public T[] GetComponentsInChildren<T>() { return m_GameObject.GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return m_GameObject.GetComponentsInChildren<T>(includeInactive); }
	}

	public class Behaviour : Component
	{
		bool m_Enabled = true;

		public bool enabled
		{
			get { return m_Enabled; }
			set
			{
				if (m_Enabled == value)
				{
					return;
				}
				m_Enabled = value;
				var mb = this as MonoBehaviour;
				if ((object)mb != null)
				{
					Engine.EnabledChanged(mb);
				}
			}
		}

		public bool isActiveAndEnabled
		{
			get { return m_Enabled && (object)m_GameObject != null && m_GameObject.activeInHierarchy; }
		}
	}
}
