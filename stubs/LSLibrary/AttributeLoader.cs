// LSLibrary AttributeLoader: working replacement; fills the fields marked with its attributes by
// reflection, for every MonoBehaviour right before its Awake (Engine.BeforeAwake) and on explicit Load.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;

namespace LSLibrary.AttributeLoader {
	// The tagged object itself (empty name) or the object of that name in its hierarchy (inactive ones included).
	[AttributeUsage(AttributeTargets.Field)]
	public class TagComponent : Attribute {
		public readonly string tag, name;
		public TagComponent(string tag, string name = "") { this.tag = tag; this.name = name; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class TagComponents : TagComponent {
		public TagComponents(string tag, string name) : base(tag, name) { }
	}

	// This object and its descendants (without a name), or the descendant of that name.
	[AttributeUsage(AttributeTargets.Field)]
	public class ChildComponent : Attribute {
		public readonly string name;
		public readonly bool includeInactive;
		public ChildComponent(bool includeInactive) : this("", includeInactive) { }
		public ChildComponent(string name, bool includeInactive) { this.name = name; this.includeInactive = includeInactive; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class ChildComponents : ChildComponent {
		public ChildComponents(bool includeInactive) : base(includeInactive) { }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class CurrentComponent : Attribute { }

	// FindObjectOfType of the named type; an empty name means the field's type.
	[AttributeUsage(AttributeTargets.Field)]
	public class TypeComponent : Attribute {
		public readonly string typeName;
		public TypeComponent(string typeName) { this.typeName = typeName; }
	}

	// The GameObject at that Resources path, or its component of the field's type.
	[AttributeUsage(AttributeTargets.Field)]
	public class ResourcesObject : Attribute {
		public readonly string path;
		public ResourcesObject(string path) { this.path = path; }
	}

	public class AttributeLoaderBaseBehaviour : MonoBehaviour {
		protected virtual void Awake() {
			AttributeLoader.Load(this);
		}
	}

	public static class AttributeLoader {
		static readonly Dictionary<Type, KeyValuePair<FieldInfo, Attribute>[]> marked = new Dictionary<Type, KeyValuePair<FieldInfo, Attribute>[]>();

#pragma warning disable CA2255 // deliberate: the loader hooks itself into the engine when the assembly loads
		[ModuleInitializer]
		internal static void Register() {
			Engine.BeforeAwake += m => Load(m);
		}
#pragma warning restore CA2255

		// reload false: fields that already hold a live object are kept; true: every marked field is looked up again.
		// A field whose object is not found keeps its value.
		public static void Load(MonoBehaviour target, bool reload = false) {
			foreach (var entry in Marked(target.GetType())) {
				var field = entry.Key;
				if (!reload && IsSet(field.GetValue(target))) continue;
				var value = Find(target, entry.Value, field.FieldType);
				if (value != null) {
					field.SetValue(target, value);
				} else {
					Debug.LogWarning("AttributeLoader: nothing found for " + target.GetType().Name + "." + field.Name);
				}
			}
		}

		public static void LoadMultiple(MonoBehaviour target) {
			Load(target);
		}

		static KeyValuePair<FieldInfo, Attribute>[] Marked(Type type) {
			KeyValuePair<FieldInfo, Attribute>[] fields;
			lock (marked) {
				if (marked.TryGetValue(type, out fields)) return fields;
			}
			var list = new List<KeyValuePair<FieldInfo, Attribute>>();
			for (var t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType) {
				foreach (var field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					var attribute = field.GetCustomAttributes(false).OfType<Attribute>().FirstOrDefault(a =>
						a is TagComponent || a is ChildComponent || a is CurrentComponent || a is TypeComponent || a is ResourcesObject);
					if (attribute != null) list.Add(new KeyValuePair<FieldInfo, Attribute>(field, attribute));
				}
			}
			lock (marked) {
				return marked[type] = list.ToArray();
			}
		}

		static bool IsSet(object value) {
			if (value is UnityEngine.Object o) return o != null;
			if (value is ICollection c) return c.Count > 0;
			return value != null;
		}

		static object Find(MonoBehaviour target, Attribute attribute, Type fieldType) {
			bool many = fieldType.IsArray || fieldType.IsGenericType && fieldType.GetGenericTypeDefinition() == typeof(List<>);
			var type = fieldType.IsArray ? fieldType.GetElementType() : many ? fieldType.GetGenericArguments()[0] : fieldType;
			var found = Candidates(target, attribute, type).Select(go => Pick(go, type)).Where(x => x != null);
			if (!many) return found.FirstOrDefault();
			var all = found.ToList();
			if (all.Count == 0) return null;
			var list = (IList)(fieldType.IsArray ? Array.CreateInstance(type, all.Count) : Activator.CreateInstance(fieldType));
			for (int i = 0; i < all.Count; i++) {
				if (fieldType.IsArray) list[i] = all[i]; else list.Add(all[i]);
			}
			return list;
		}

		static IEnumerable<GameObject> Candidates(MonoBehaviour target, Attribute attribute, Type type) {
			if (attribute is TagComponent tag) {
				var tagged = GameObject.FindGameObjectsWithTag(tag.tag) ?? new GameObject[0];
				if (string.IsNullOrEmpty(tag.name)) return tagged;
				return tagged.SelectMany(go => Hierarchy(go.transform, true, true)).Where(go => go.name == tag.name);
			}
			if (attribute is ChildComponent child) {
				if (string.IsNullOrEmpty(child.name)) return Hierarchy(target.transform, true, child.includeInactive);
				return Hierarchy(target.transform, false, child.includeInactive).Where(go => go.name == child.name);
			}
			if (attribute is CurrentComponent) return new[] { target.gameObject };
			if (attribute is TypeComponent typeComponent) {
				var named = string.IsNullOrEmpty(typeComponent.typeName) ? type : FindType(typeComponent.typeName);
				var found = named == null ? null : UnityEngine.Object.FindObjectOfType(named);
				if (found is GameObject go) return new[] { go };
				if (found is Component component) return new[] { component.gameObject };
				return new GameObject[0];
			}
			var resource = Resources.Load<GameObject>(((ResourcesObject)attribute).path);
			return resource == null ? new GameObject[0] : new[] { resource };
		}

		static IEnumerable<GameObject> Hierarchy(Transform root, bool self, bool includeInactive) {
			if (self) yield return root.gameObject;
			for (int i = 0; i < root.childCount; i++) {
				var child = root.GetChild(i);
				if (!includeInactive && !child.gameObject.activeSelf) continue;
				foreach (var go in Hierarchy(child, true, includeInactive)) yield return go;
			}
		}

		static object Pick(GameObject go, Type type) {
			if (type == typeof(GameObject)) return go;
			if (type == typeof(Transform)) return go.transform;
			var component = go.GetComponent(type);
			return component == null ? null : component;
		}

		static Type FindType(string name) {
			return Type.GetType(name) ?? AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(name)).FirstOrDefault(t => t != null);
		}
	}
}
