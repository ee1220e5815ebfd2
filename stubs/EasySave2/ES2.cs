// Easy Save 2 (ES2): working replacement; real files under persistentDataPath, one text file per
// file name with one line per tag ("tag value..."), values as space-separated tokens.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public class ES2 {
	// identifier: "file?tag=name"
	public static void Save<T>(T param, string identifier) {
		string file, tag;
		Parse(identifier, out file, out tag);
		var writer = new ES2Writer();
		writer.Write(param);
		var tags = ReadTags(file);
		tags[tag ?? ""] = writer.ToString();
		var path = FilePath(file);
		Directory.CreateDirectory(Path.GetDirectoryName(path));
		// Easy Save 2 keeps its own binary format, whereas this stub writes text lines, so neither
		// can read the other's files.
		File.WriteAllLines(path, tags.Select(t => ES2Writer.Token(t.Key) + " " + t.Value));
	}

	public static T Load<T>(string identifier) {
		string file, tag, data;
		Parse(identifier, out file, out tag);
		if (!ReadTags(file).TryGetValue(tag ?? "", out data)) throw new IOException("ES2: no tag '" + tag + "' in file '" + file + "'");
		return new ES2Reader(data).Read<T>();
	}

	public static List<T> LoadList<T>(string identifier) {
		return Load<List<T>>(identifier);
	}

	public static Dictionary<TKey, TValue> LoadDictionary<TKey, TValue>(string identifier) {
		return Load<Dictionary<TKey, TValue>>(identifier);
	}

	public static bool Exists(string identifier) {
		string file, tag;
		Parse(identifier, out file, out tag);
		return File.Exists(FilePath(file)) && (tag == null || ReadTags(file).ContainsKey(tag));
	}

	static void Parse(string identifier, out string file, out string tag) {
		int q = identifier.IndexOf('?');
		file = q < 0 ? identifier : identifier.Substring(0, q);
		tag = null;
		if (q < 0) return;
		// Only tag= is read here. Other identifier settings that Easy Save 2 accepts, such as
		// encryption options, are ignored by this stub.
		foreach (var part in identifier.Substring(q + 1).Split('&')) {
			if (part.StartsWith("tag=")) tag = part.Substring(4);
		}
	}

	static string FilePath(string file) {
		return Path.Combine(Application.persistentDataPath, file);
	}

	static Dictionary<string, string> ReadTags(string file) {
		var tags = new Dictionary<string, string>();
		var path = FilePath(file);
		if (!File.Exists(path)) return tags;
		foreach (var line in File.ReadAllLines(path)) {
			int space = line.IndexOf(' ');
			if (space > 0) tags[ES2Reader.Unescape(line.Substring(0, space))] = line.Substring(space + 1);
		}
		return tags;
	}
}

// Writes bool, numbers, string, enums, List<T>, Dictionary<K,V> and classes with Save(ES2Writer).
public class ES2Writer {
	readonly List<string> tokens = new List<string>();

	public void Write<T>(T param) {
		Write(typeof(T), param);
	}

	void Write(Type type, object value) {
		if (!type.IsValueType && value == null) {
			tokens.Add("~");
		} else if (type == typeof(string)) {
			tokens.Add(Token((string)value));
		} else if (type == typeof(bool)) {
			tokens.Add((bool)value ? "1" : "0");
		} else if (type.IsEnum) {
			tokens.Add(Convert.ToInt64(value).ToString(CultureInfo.InvariantCulture));
		} else if (type.IsPrimitive) {
			tokens.Add(Convert.ToString(value, CultureInfo.InvariantCulture));
		} else if (ES2Reader.IsGeneric(type, typeof(List<>))) {
			var list = (IList)value;
			tokens.Add(list.Count.ToString(CultureInfo.InvariantCulture));
			foreach (var item in list) Write(type.GetGenericArguments()[0], item);
		} else if (ES2Reader.IsGeneric(type, typeof(Dictionary<,>))) {
			var dictionary = (IDictionary)value;
			var args = type.GetGenericArguments();
			tokens.Add(dictionary.Count.ToString(CultureInfo.InvariantCulture));
			foreach (DictionaryEntry entry in dictionary) {
				Write(args[0], entry.Key);
				Write(args[1], entry.Value);
			}
		} else {
			// Easy Save 2 handles Unity types such as Vector3 and Color by itself. In this stub,
			// any type not covered above that lacks a public Save(ES2Writer) throws
			// NotSupportedException.
			var save = value.GetType().GetMethod("Save", new[] { typeof(ES2Writer) });
			if (save == null) throw new NotSupportedException("ES2: cannot write " + type);
			tokens.Add("{");
			save.Invoke(value, new object[] { this });
		}
	}

	internal static string Token(string s) {
		return "'" + Uri.EscapeDataString(s);
	}

	public override string ToString() {
		return string.Join(" ", tokens);
	}
}

// Reads what ES2Writer wrote, in the same order; classes are made through their parameterless constructor and Load(ES2Reader).
public class ES2Reader {
	readonly string[] tokens;
	int position;

	internal ES2Reader(string data) {
		tokens = data.Split(' ');
	}

	public T Read<T>() {
		return (T)Read(typeof(T));
	}

	object Read(Type type) {
		var token = tokens[position++];
		if (!type.IsValueType && token == "~") return null;
		if (type == typeof(string)) return Unescape(token);
		if (type == typeof(bool)) return token == "1";
		if (type.IsEnum) return Enum.ToObject(type, long.Parse(token, CultureInfo.InvariantCulture));
		if (type.IsPrimitive) return Convert.ChangeType(token, type, CultureInfo.InvariantCulture);
		if (IsGeneric(type, typeof(List<>))) {
			var list = (IList)Activator.CreateInstance(type);
			int count = int.Parse(token, CultureInfo.InvariantCulture);
			for (int i = 0; i < count; i++) list.Add(Read(type.GetGenericArguments()[0]));
			return list;
		}
		if (IsGeneric(type, typeof(Dictionary<,>))) {
			var dictionary = (IDictionary)Activator.CreateInstance(type);
			var args = type.GetGenericArguments();
			int count = int.Parse(token, CultureInfo.InvariantCulture);
			for (int i = 0; i < count; i++) {
				var key = Read(args[0]);
				dictionary[key] = Read(args[1]);
			}
			return dictionary;
		}
		var load = type.GetMethod("Load", new[] { typeof(ES2Reader) });
		if (load == null) throw new NotSupportedException("ES2: cannot read " + type);
		var obj = Activator.CreateInstance(type, true);
		load.Invoke(obj, new object[] { this });
		return obj;
	}

	internal static string Unescape(string token) {
		return Uri.UnescapeDataString(token.Substring(1));
	}

	internal static bool IsGeneric(Type type, Type definition) {
		return type.IsGenericType && type.GetGenericTypeDefinition() == definition;
	}
}
