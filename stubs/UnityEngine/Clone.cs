// Stand-in for the Unity engine (UnityEngine): plain; keeps state, draws nothing. What Object.Instantiate does: deep copy of a hierarchy with references inside it remapped.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	internal static class Cloner
	{
		static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();

		internal static Object Clone(Object original)
		{
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			var go = original as GameObject;
			var comp = original as Component;
			if ((object)go == null && (object)comp != null)
			{
				go = comp.m_GameObject;
			}
			if ((object)go == null)
			{
				var copy = CreateInstance(original.GetType());
				CopyFields(original, copy, map);
				copy.name = original.name + "(Clone)";
				return copy;
			}

			var root = Shell(go, map);
			foreach (var pair in new List<KeyValuePair<object, object>>(map))
			{
				if (pair.Key is Component)
				{
					CopyFields(pair.Key, pair.Value, map);
				}
			}
			root.name = go.name + "(Clone)";
			var srcTransform = go.m_Transform;
			if ((object)srcTransform.m_Parent != null)
			{
				root.m_Transform.localPosition = srcTransform.position;
				root.m_Transform.localRotation = srcTransform.rotation;
				root.m_Transform.localScale = srcTransform.lossyScale;
			}
			Engine.ChangeHierarchy(root, () => Engine.SetInScene(root, true));
			return (object)comp != null ? (Object)map[comp] : root;
		}

		/// <summary>The copy's objects and components, unlinked fields; parent/children links set.</summary>
		static GameObject Shell(GameObject src, Dictionary<object, object> map)
		{
			var dst = new GameObject(src.name, false);
			dst.m_Tag = src.m_Tag;
			dst.layer = src.layer;
			dst.activeSelfFlag = src.activeSelfFlag;
			map[src] = dst;
			foreach (var c in src.components)
			{
				if (c.destroyed)
				{
					continue;
				}
				if (c is Transform)
				{
					map[c] = dst.m_Transform;
					continue;
				}
				var copy = (Component)CreateInstance(c.GetType());
				copy.m_GameObject = dst;
				dst.components.Add(copy);
				map[c] = copy;
			}
			foreach (var child in src.m_Transform.m_Children)
			{
				if (child.m_GameObject.destroyed)
				{
					continue;
				}
				var childCopy = Shell(child.m_GameObject, map);
				childCopy.m_Transform.m_Parent = dst.m_Transform;
				dst.m_Transform.m_Children.Add(childCopy.m_Transform);
			}
			return dst;
		}

		static Object CreateInstance(Type type)
		{
			try
			{
				return (Object)Activator.CreateInstance(type, true);
			}
			catch (MissingMethodException)
			{
				return (Object)RuntimeHelpers.GetUninitializedObject(type);
			}
		}

		static FieldInfo[] Fields(Type type)
		{
			lock (fieldCache)
			{
				FieldInfo[] fields;
				if (fieldCache.TryGetValue(type, out fields))
				{
					return fields;
				}
				var list = new List<FieldInfo>();
				for (var t = type; t != null && t != typeof(object); t = t.BaseType)
				{
					// This stub copies every instance field, public or private, including ones
					// marked NonSerialized; it skips only NotCopied and delegate fields. Unity's
					// Instantiate carries over only serialized fields (public, or marked
					// SerializeField, and not NonSerialized), so other fields start fresh in a
					// Unity clone.
					foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (f.IsDefined(typeof(NotCopiedAttribute), false) || typeof(Delegate).IsAssignableFrom(f.FieldType))
						{
							continue;
						}
						list.Add(f);
					}
				}
				fields = list.ToArray();
				fieldCache[type] = fields;
				return fields;
			}
		}

		static void CopyFields(object src, object dst, Dictionary<object, object> map)
		{
			foreach (var f in Fields(src.GetType()))
			{
				f.SetValue(dst, CopyValue(f.GetValue(src), map));
			}
		}

		/// <summary>Unity objects inside the copied hierarchy map to their copies, others stay; arrays, lists and serializable objects are copied.</summary>
		static object CopyValue(object value, Dictionary<object, object> map)
		{
			if (value == null)
			{
				return null;
			}
			object mapped;
			if (map.TryGetValue(value, out mapped))
			{
				return mapped;
			}
			if (value is Object || value is string || value is Type || value is Delegate || value is MemberInfo)
			{
				return value;
			}
			var type = value.GetType();
			if (type.IsPrimitive || type.IsEnum)
			{
				return value;
			}
			if (type.IsValueType)
			{
				if (type.Namespace == "UnityEngine" || type.Namespace == "System")
				{
					return value;
				}
				// value is a fresh box: copy its fields in place.
				foreach (var f in Fields(type))
				{
					f.SetValue(value, CopyValue(f.GetValue(value), map));
				}
				return value;
			}
			var array = value as Array;
			if (array != null)
			{
				if (array.Rank != 1 || type.GetElementType().IsPrimitive || type.GetElementType() == typeof(string))
				{
					var plain = array.Clone();
					map[value] = plain;
					return plain;
				}
				var arrayCopy = Array.CreateInstance(type.GetElementType(), array.Length);
				map[value] = arrayCopy;
				for (int i = 0; i < array.Length; i++)
				{
					arrayCopy.SetValue(CopyValue(array.GetValue(i), map), i);
				}
				return arrayCopy;
			}
			// Here an object whose class is not marked Serializable is shared by reference between
			// original and clone. In Unity such a field is not serialized, so it is not carried
			// into the clone.
			if (!type.IsDefined(typeof(SerializableAttribute), false))
			{
				return value;
			}
			var dictionary = value as IDictionary;
			if (dictionary != null && type.GetConstructor(Type.EmptyTypes) != null)
			{
				var dictionaryCopy = (IDictionary)Activator.CreateInstance(type);
				map[value] = dictionaryCopy;
				foreach (DictionaryEntry entry in dictionary)
				{
					dictionaryCopy[CopyValue(entry.Key, map)] = CopyValue(entry.Value, map);
				}
				return dictionaryCopy;
			}
			var copy = RuntimeHelpers.GetUninitializedObject(type);
			map[value] = copy;
			CopyFields(value, copy, map);
			return copy;
		}
	}
}
