// Stand-in for the Unity engine (UnityEngine): plain; keeps state, draws nothing. Camera, Canvas, CanvasGroup, renderers, sprites, textures, meshes.
using System;

namespace UnityEngine
{
	public sealed class Camera : Behaviour
	{
		public float orthographicSize { get; set; } = 5f;
		float m_Aspect = -1f;

		/// <summary>Screen.width / Screen.height unless set.</summary>
		public float aspect
		{
			get { return m_Aspect > 0f ? m_Aspect : (float)Screen.width / Screen.height; }
			set { m_Aspect = value; }
		}

		/// <summary>The first active camera tagged MainCamera, else the first active camera.</summary>
		public static Camera main
		{
			get
			{
				Camera any = null;
				foreach (var go in Engine.SceneSnapshot())
				{
					if (go.destroyed || !go.activeInHierarchy)
					{
						continue;
					}
					var cam = go.GetComponent<Camera>();
					if ((object)cam == null || !cam.enabled)
					{
						continue;
					}
					if (go.CompareTag("MainCamera"))
					{
						return cam;
					}
					if ((object)any == null)
					{
						any = cam;
					}
				}
				return any;
			}
		}

		/// <summary>Orthographic projection of the camera's position, rotation, orthographicSize and aspect; z is the depth.</summary>
		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			var local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			return new Vector3(
				0.5f + local.x / (2f * orthographicSize * aspect),
				0.5f + local.y / (2f * orthographicSize),
				local.z);
		}

		internal Vector3 ScreenToWorld(Vector2 screen)
		{
			var local = new Vector3(
				(screen.x / Screen.width - 0.5f) * 2f * orthographicSize * aspect,
				(screen.y / Screen.height - 0.5f) * 2f * orthographicSize,
				0f);
			return transform.position + transform.rotation * local;
		}
	}

	public sealed class Canvas : Behaviour
	{
		public Camera worldCamera { get; set; }
		public bool overrideSorting { get; set; }
		public string sortingLayerName { get; set; } = "Default";
	}

	public sealed class CanvasGroup : Component
	{
		public bool blocksRaycasts { get; set; } = true;
	}

	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;

		/// <summary>World-space box; a plain renderer is a point at its position.</summary>
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
	}

	public sealed class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }

		/// <summary>The sprite's rect in units (pixelsPerUnit), scaled, centred on the position.</summary>
		public override Bounds bounds
		{
			get
			{
				if ((object)sprite == null)
				{
					return base.bounds;
				}
				var size = sprite.rect.size / sprite.pixelsPerUnit;
				return new Bounds(transform.position, Vector3.Scale(new Vector3(size.x, size.y, 0f), transform.lossyScale));
			}
		}
	}

	public sealed class Sprite : Object
	{
		Texture2D m_Texture;
		Rect m_Rect;
		Vector2 m_Pivot;
		float m_PixelsPerUnit = 100f;

		Sprite()
		{
		}

		public Texture2D texture { get { return m_Texture; } }
		public Rect rect { get { return m_Rect; } }
		public float pixelsPerUnit { get { return m_PixelsPerUnit; } }

		/// <summary>Null (with an error logged) when the rect lies outside a texture whose size is known, as Unity refuses it.</summary>
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100f)
		{
			if ((object)texture != null && texture.width > 0 && texture.height > 0
				&& (rect.x < 0f || rect.y < 0f || rect.xMax > texture.width || rect.yMax > texture.height))
			{
				Debug.LogError("Could not create sprite: the rect is outside the texture.");
				return null;
			}
			return new Sprite
			{
				m_Texture = texture,
				m_Rect = rect,
				m_Pivot = pivot,
				m_PixelsPerUnit = pixelsPerUnit,
				name = (object)texture != null ? texture.name : ""
			};
		}
	}

	public enum TextureFormat
	{
		RGB24 = 3,
		RGBA32 = 4
	}

	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
	}

	public sealed class Texture2D : Texture
	{
		Color[] m_Pixels;

		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true)
		{
		}

		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			this.width = width;
			this.height = height;
		}

		/// <summary>PNG size read from the header; other formats keep size 0 (unknown).</summary>
		internal static Texture2D FromBytes(byte[] data)
		{
			int w = 0, h = 0;
			if (data != null && data.Length >= 24 && data[0] == 0x89 && data[1] == (byte)'P' && data[2] == (byte)'N' && data[3] == (byte)'G')
			{
				w = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
				h = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
			}
			return new Texture2D(w, h);
		}

		/// <summary>What SetPixel stored there; clear otherwise (nothing is decoded or drawn).</summary>
		public Color GetPixel(int x, int y)
		{
			if (m_Pixels == null || width <= 0 || height <= 0)
			{
				return Color.clear;
			}
			x = Math.Max(0, Math.Min(width - 1, x));
			y = Math.Max(0, Math.Min(height - 1, y));
			return m_Pixels[y * width + x];
		}

		public void SetPixel(int x, int y, Color color)
		{
			if (x < 0 || y < 0 || x >= width || y >= height)
			{
				return;
			}
			if (m_Pixels == null)
			{
				m_Pixels = new Color[width * height];
			}
			m_Pixels[y * width + x] = color;
		}

		/// <summary>The screen holds nothing: the area reads as black.</summary>
		public void ReadPixels(Rect source, int destX, int destY)
		{
			for (int y = 0; y < (int)source.height; y++)
			{
				for (int x = 0; x < (int)source.width; x++)
				{
					SetPixel(destX + x, destY + y, Color.black);
				}
			}
		}

		public void Apply()
		{
		}
	}

	public sealed class Mesh : Object
	{
		public Vector3[] vertices { get; set; } = new Vector3[0];
	}

	public sealed class MeshFilter : Component
	{
		public Mesh sharedMesh { get; set; }

		public Mesh mesh
		{
			get
			{
				if ((object)sharedMesh == null)
				{
					sharedMesh = new Mesh();
				}
				return sharedMesh;
			}
			set { sharedMesh = value; }
		}
	}
}
