// Stand-in for the Unity engine (UnityEngine): plain; keeps state, draws nothing. MonoBehaviour, coroutines, yield instructions, messages by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		[NotCopied] internal bool awoken;
		[NotCopied] internal bool started;
		[NotCopied] internal bool onEnableCalled;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Engine.StartCoroutine(this, routine, null);
		}

		public Coroutine StartCoroutine(string methodName)
		{
			return StartCoroutine(methodName, null);
		}

		public Coroutine StartCoroutine(string methodName, object value)
		{
			var args = value == null ? new object[0] : new[] { value };
			var method = Messages.Find(GetType(), methodName, args.Length);
			if (method == null && args.Length == 1)
			{
				method = Messages.Find(GetType(), methodName, 0);
				args = new object[0];
			}
			if (method == null)
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started: no such method on " + GetType().Name);
				return null;
			}
			var routine = method.Invoke(this, args) as IEnumerator;
			if (routine == null)
			{
				return null;
			}
			return Engine.StartCoroutine(this, routine, methodName);
		}

		public void StopCoroutine(IEnumerator routine)
		{
			Engine.StopCoroutines(this, c => ReferenceEquals(c.routine, routine));
		}

		public void StopCoroutine(string methodName)
		{
			Engine.StopCoroutines(this, c => c.methodName == methodName);
		}

		public void StopAllCoroutines()
		{
			Engine.StopCoroutines(this, c => true);
		}

		/// <summary>Calls the method by name after time seconds of simulated time.</summary>
		public void Invoke(string methodName, float time)
		{
			Engine.AddInvoke(this, methodName, time);
		}
	}

	public class YieldInstruction
	{
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal enum Wait { None, Frame, Seconds, EndOfFrame, Child, Async }

		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string methodName;
		internal bool done;
		internal Wait wait;
		internal int yieldFrame;
		internal float resumeAt;
		internal object asyncOp;
		internal Coroutine waitingParent;

		internal Coroutine()
		{
		}
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float m_Seconds;

		public WaitForSeconds(float seconds)
		{
			m_Seconds = seconds;
		}
	}

	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	/// <summary>Finds and calls messages (Awake, Update ...) by name on a class and its bases, any access.</summary>
	internal static class Messages
	{
		static readonly Dictionary<(Type, string, int), MethodInfo> cache = new Dictionary<(Type, string, int), MethodInfo>();

		internal static MethodInfo Find(Type type, string name, int argCount)
		{
			var key = (type, name, argCount);
			MethodInfo found;
			lock (cache)
			{
				if (cache.TryGetValue(key, out found))
				{
					return found;
				}
			}
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			for (var t = type; t != null && found == null; t = t.BaseType)
			{
				foreach (var m in t.GetMethods(flags))
				{
					if (m.Name == name && m.GetParameters().Length == argCount && !m.IsGenericMethodDefinition)
					{
						found = m;
						break;
					}
				}
			}
			lock (cache)
			{
				cache[key] = found;
			}
			return found;
		}

		internal static bool Has(object target, string name)
		{
			return Find(target.GetType(), name, 0) != null;
		}

		/// <summary>Calls the message if the class has it; exceptions are logged (as Unity does) and recorded in Engine.Exceptions.</summary>
		internal static object Send(object target, string name, params object[] args)
		{
			var method = Find(target.GetType(), name, args.Length);
			if (method == null && args.Length > 0)
			{
				method = Find(target.GetType(), name, 0);
				args = new object[0];
			}
			if (method == null)
			{
				return null;
			}
			try
			{
				return method.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Engine.ReportException(e.InnerException ?? e);
			}
			catch (ArgumentException e)
			{
				Engine.ReportException(e);
			}
			return null;
		}
	}
}
