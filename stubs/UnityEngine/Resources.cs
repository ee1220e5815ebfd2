// Stand-in for the Unity engine (UnityEngine): plain; keeps state, draws nothing. Resources (host-registered assets, image files as sprite objects), AsyncOperation, WWW, WWWForm.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public sealed class Resources
	{
		static readonly string[] imageExtensions = { ".png", ".jpg", ".jpeg" };
		static readonly Dictionary<string, GameObject> fileCache = new Dictionary<string, GameObject>(StringComparer.OrdinalIgnoreCase);

		static string Folder { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

		internal static void ClearCache()
		{
			fileCache.Clear();
		}

		public static T Load<T>(string path) where T : Object
		{
			return (T)Load(path, typeof(T));
		}

		/// <summary>What the host put at path (Engine.AddResource), else an image file under Resources/; a component type is looked up on a GameObject asset. Missing: null.</summary>
		public static Object Load(string path, Type systemTypeInstance)
		{
			foreach (var pair in Engine.Resources)
			{
				if (string.Equals(pair.Key, path, StringComparison.OrdinalIgnoreCase))
				{
					var asset = As(pair.Value, systemTypeInstance);
					if ((object)asset != null)
					{
						return asset;
					}
				}
			}
			foreach (var ext in imageExtensions)
			{
				var file = Path.Combine(Folder, path.Replace('/', Path.DirectorySeparatorChar) + ext);
				if (File.Exists(file))
				{
					return As(FromFile(path, file), systemTypeInstance);
				}
			}
			return null;
		}

		public static T[] LoadAll<T>(string path) where T : Object
		{
			var all = LoadAll(path, typeof(T));
			var result = new T[all.Length];
			Array.Copy(all, result, all.Length);
			return result;
		}

		/// <summary>Every asset at or below the folder path (host-registered first, then image files), of the type.</summary>
		public static Object[] LoadAll(string path, Type systemTypeInstance)
		{
			var found = new List<Object>();
			var prefix = path.Trim('/');
			foreach (var pair in Engine.Resources)
			{
				var key = pair.Key.Trim('/');
				if (prefix.Length == 0 || string.Equals(key, prefix, StringComparison.OrdinalIgnoreCase)
					|| key.StartsWith(prefix + "/", StringComparison.OrdinalIgnoreCase))
				{
					var asset = As(pair.Value, systemTypeInstance);
					if ((object)asset != null)
					{
						found.Add(asset);
					}
				}
			}
			var dir = Path.Combine(Folder, prefix.Replace('/', Path.DirectorySeparatorChar));
			if (Directory.Exists(dir))
			{
				var files = Directory.GetFiles(dir, "*", SearchOption.AllDirectories);
				Array.Sort(files, StringComparer.Ordinal);
				foreach (var file in files)
				{
					var ext = Path.GetExtension(file).ToLowerInvariant();
					if (Array.IndexOf(imageExtensions, ext) < 0)
					{
						continue;
					}
					var relative = Path.GetRelativePath(Folder, file).Replace(Path.DirectorySeparatorChar, '/');
					relative = relative.Substring(0, relative.Length - ext.Length);
					var asset = As(FromFile(relative, file), systemTypeInstance);
					if ((object)asset != null)
					{
						found.Add(asset);
					}
				}
			}
			return found.ToArray();
		}

		public static AsyncOperation UnloadUnusedAssets()
		{
			return new AsyncOperation();
		}

		static Object As(Object asset, Type type)
		{
			if (Object.IsNull(asset))
			{
				return null;
			}
			if (type.IsInstanceOfType(asset))
			{
				return asset;
			}
			var go = asset as GameObject;
			if ((object)go != null && typeof(Component).IsAssignableFrom(type))
			{
				return go.GetComponent(type);
			}
			if ((object)go != null && (type == typeof(Sprite) || type == typeof(Texture2D) || type == typeof(Texture)))
			{
				var sr = go.GetComponent<SpriteRenderer>();
				if ((object)sr != null && (object)sr.sprite != null)
				{
					return type == typeof(Sprite) ? (Object)sr.sprite : sr.sprite.texture;
				}
			}
			return null;
		}

		/// <summary>An image file as a sprite object: a GameObject (outside the scene) named after the file with a SpriteRenderer and Sprite.</summary>
		static GameObject FromFile(string path, string file)
		{
			GameObject go;
			if (fileCache.TryGetValue(path, out go) && !Object.IsNull(go))
			{
				return go;
			}
			var name = Path.GetFileNameWithoutExtension(file);
			// Only a PNG header gives a size here, so a .jpg or .jpeg file becomes a 0×0 texture
			// and sprite with no pixels, unlike Unity, which imports and decodes the image.
			var texture = Texture2D.FromBytes(File.ReadAllBytes(file));
			texture.name = name;
			var sprite = Sprite.Create(texture, new Rect(0f, 0f, texture.width, texture.height), new Vector2(0.5f, 0.5f));
			sprite.name = name;
			go = new GameObject(name, false);
			go.AddComponent<SpriteRenderer>().sprite = sprite;
			fileCache[path] = go;
			return go;
		}
	}

	public class AsyncOperation : YieldInstruction
	{
		/// <summary>
		/// Always true at once in this stub, unlike Unity, where isDone turns true only after the
		/// operation has finished.
		/// </summary>
		public bool isDone { get { return true; } }
	}

	/// <summary>Reads local files (file:// URLs or plain paths) at once; anything else fails with an error.</summary>
	public sealed class WWW : IDisposable
	{
		readonly string m_Url;
		readonly byte[] m_Bytes;
		readonly string m_Error;
		Texture2D m_Texture;

		public WWW(string url)
		{
			m_Url = url;
			string path = url;
			if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
			{
				path = Uri.UnescapeDataString(url.Substring("file://".Length));
			}
			else if (url.Contains("://"))
			{
				m_Error = "Could not resolve host: no network in this stand-in";
				return;
			}
			else
			{
				m_Error = "Malformed URL: " + url;
				return;
			}
			try
			{
				m_Bytes = File.ReadAllBytes(path);
			}
			catch (Exception e)
			{
				m_Error = "Couldn't open file " + path + ": " + e.Message;
			}
		}
		public bool isDone { get { return true; } }
		public string error { get { return m_Error; } }
		public byte[] bytes { get { return m_Bytes ?? new byte[0]; } }

		public Texture2D texture
		{
			get
			{
				if (m_Texture == null)
				{
					m_Texture = Texture2D.FromBytes(bytes);
				}
				return m_Texture;
			}
		}

		public static string EscapeURL(string s)
		{
			return Uri.EscapeDataString(s).Replace("%20", "+");
		}

		public void Dispose()
		{
		}
	}

	public sealed class WWWForm
	{
		readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

		public void AddField(string fieldName, string value)
		{
			fields.Add(new KeyValuePair<string, string>(fieldName, value));
		}
	}
}
