// Stand-in for the Unity engine (UnityEngine): plain; keeps state, draws nothing. Object (destroyed objects compare equal to null), ScriptableObject and the inspector attributes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>Marks engine bookkeeping fields that Instantiate must not copy.</summary>
	[AttributeUsage(AttributeTargets.Field)]
	internal sealed class NotCopiedAttribute : Attribute
	{
	}

	public class Object
	{
		static int nextInstanceId;

		[NotCopied] internal bool destroyed;
		[NotCopied] int instanceId = ++nextInstanceId;
		[NotCopied] string objectName = "";

		public string name
		{
			get { return GetName(); }
			set { SetName(value); }
		}

		internal virtual string GetName() { return objectName; }
		internal virtual void SetName(string value) { objectName = value; }

		internal static bool IsNull(Object o)
		{
			return (object)o == null || o.destroyed;
		}

		public static bool operator ==(Object x, Object y)
		{
			bool xNull = IsNull(x);
			bool yNull = IsNull(y);
			if (xNull || yNull)
			{
				return xNull && yNull;
			}
			return ReferenceEquals(x, y);
		}

		public static bool operator !=(Object x, Object y)
		{
			return !(x == y);
		}

		public static implicit operator bool(Object exists)
		{
			return !IsNull(exists);
		}

		public override bool Equals(object other)
		{
			var o = other as Object;
			if (other != null && (object)o == null)
			{
				return false;
			}
			return this == o;
		}

		public override int GetHashCode()
		{
			return instanceId;
		}

		public override string ToString()
		{
			return name + " (" + GetType().FullName + ")";
		}

		/// <summary>Takes effect at the end of the frame (or after t seconds of simulated time).</summary>
		public static void Destroy(Object obj, float t = 0f)
		{
			if (IsNull(obj))
			{
				return;
			}
			Engine.RequestDestroy(obj, t);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			if ((object)go == null && target is Component)
			{
				go = ((Component)target).gameObject;
			}
			if ((object)go != null)
			{
				// For a child object the whole root hierarchy is kept here; Unity only accepts a
				// root GameObject or a component on one, and logs a warning otherwise.
				go.transform.root.gameObject.keepOnLoad = true;
			}
		}

		/// <summary>Copies the object; for a GameObject or Component, the whole hierarchy below it.</summary>
		public static T Instantiate<T>(T original) where T : Object
		{
			if (IsNull(original))
			{
				throw new ArgumentException("The Object you want to instantiate is null.");
			}
			return (T)Cloner.Clone(original);
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return (T)FindObjectOfType(typeof(T));
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			var found = FindObjectsOfType(typeof(T));
			var result = new T[found.Length];
			Array.Copy(found, result, found.Length);
			return result;
		}

		public static Object FindObjectOfType(Type type)
		{
			var all = Engine.FindObjects(type, true);
			return all.Count > 0 ? all[0] : null;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			return Engine.FindObjects(type, false).ToArray();
		}
	}

	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject
		{
			return (T)CreateInstance(typeof(T));
		}

		public static ScriptableObject CreateInstance(Type type)
		{
			var so = (ScriptableObject)Activator.CreateInstance(type, true);
			Messages.Send(so, "Awake");
			Messages.Send(so, "OnEnable");
			return so;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public abstract class PropertyAttribute : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public class HeaderAttribute : PropertyAttribute
	{
		public readonly string header;

		public HeaderAttribute(string header)
		{
			this.header = header;
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0;
		public Type m_Type1;
		public Type m_Type2;

		public RequireComponent(Type requiredComponent)
		{
			m_Type0 = requiredComponent;
		}

		internal IEnumerable<Type> Types()
		{
			if (m_Type0 != null) yield return m_Type0;
			if (m_Type1 != null) yield return m_Type1;
			if (m_Type2 != null) yield return m_Type2;
		}
	}
}
