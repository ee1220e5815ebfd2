// Stand-in for the Unity engine (UnityEngine): plain; keeps state, draws nothing. Transform hierarchy, RectTransform, RectTransformUtility.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		[NotCopied] internal Transform m_Parent;
		[NotCopied] internal readonly List<Transform> m_Children = new List<Transform>();
		Vector3 m_LocalPosition;
		Quaternion m_LocalRotation = Quaternion.identity;
		Vector3 m_LocalScale = Vector3.one;

		internal Transform()
		{
		}

		public Transform parent
		{
			get { return m_Parent; }
			set { SetParent(value, true); }
		}

		public Transform root
		{
			get
			{
				var t = this;
				while ((object)t.m_Parent != null)
				{
					t = t.m_Parent;
				}
				return t;
			}
		}

		public int childCount { get { return m_Children.Count; } }

		public Vector3 localPosition { get { return m_LocalPosition; } set { m_LocalPosition = value; } }
		public Quaternion localRotation { get { return m_LocalRotation; } set { m_LocalRotation = value; } }
		public Vector3 localScale { get { return m_LocalScale; } set { m_LocalScale = value; } }

		public Vector3 position
		{
			get { return (object)m_Parent == null ? m_LocalPosition : m_Parent.localToWorldMatrix.MultiplyPoint(m_LocalPosition); }
			set { m_LocalPosition = (object)m_Parent == null ? value : m_Parent.worldToLocalMatrix.MultiplyPoint(value); }
		}

		public Quaternion rotation
		{
			get { return (object)m_Parent == null ? m_LocalRotation : m_Parent.rotation * m_LocalRotation; }
			set { m_LocalRotation = (object)m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value; }
		}

		public Vector3 lossyScale
		{
			// Multiplies the scales per axis and ignores rotation, unlike Unity: for a child
			// turned 90° under a parent scaled (2,1,1), Unity's lossyScale is about (1,2,1), while
			// this gives (2,1,1).
			get { return (object)m_Parent == null ? m_LocalScale : Vector3.Scale(m_Parent.lossyScale, m_LocalScale); }
		}

		public Matrix4x4 localToWorldMatrix
		{
			get
			{
				var local = Matrix4x4.TRS(m_LocalPosition, m_LocalRotation, m_LocalScale);
				return (object)m_Parent == null ? local : m_Parent.localToWorldMatrix * local;
			}
		}

		public Matrix4x4 worldToLocalMatrix
		{
			get
			{
				var local = Matrix4x4.InverseTRS(m_LocalPosition, m_LocalRotation, m_LocalScale);
				return (object)m_Parent == null ? local : local * m_Parent.worldToLocalMatrix;
			}
		}

		public Vector3 TransformPoint(Vector3 position)
		{
			return localToWorldMatrix.MultiplyPoint(position);
		}

		public Vector3 InverseTransformPoint(Vector3 position)
		{
			return worldToLocalMatrix.MultiplyPoint(position);
		}

		public void SetParent(Transform parent)
		{
			SetParent(parent, true);
		}

		public void SetParent(Transform parent, bool worldPositionStays)
		{
			if (ReferenceEquals(parent, m_Parent))
			{
				return;
			}
			for (var t = parent; (object)t != null; t = t.m_Parent)
			{
				if (ReferenceEquals(t, this))
				{
					Debug.LogError("Cannot make a transform a child of itself or of its children.");
					return;
				}
			}
			var worldPos = position;
			var worldRot = rotation;
			var worldScale = lossyScale;
			Engine.ChangeHierarchy(m_GameObject, () =>
			{
				if ((object)m_Parent != null)
				{
					m_Parent.m_Children.Remove(this);
				}
				m_Parent = parent;
				if ((object)parent != null)
				{
					parent.m_Children.Add(this);
					Engine.SetInScene(m_GameObject, parent.m_GameObject.inScene);
				}
			});
			if (worldPositionStays)
			{
				position = worldPos;
				rotation = worldRot;
				var ps = (object)parent == null ? Vector3.one : parent.lossyScale;
				m_LocalScale = new Vector3(
					ps.x == 0f ? worldScale.x : worldScale.x / ps.x,
					ps.y == 0f ? worldScale.y : worldScale.y / ps.y,
					ps.z == 0f ? worldScale.z : worldScale.z / ps.z);
			}
		}

		public Transform GetChild(int index)
		{
			return m_Children[index];
		}

		public void SetSiblingIndex(int index)
		{
			// A root transform keeps its place here, unlike Unity, where SetSiblingIndex also
			// reorders root objects in the scene.
			if ((object)m_Parent == null)
			{
				return;
			}
			var list = m_Parent.m_Children;
			list.Remove(this);
			list.Insert(Math.Max(0, Math.Min(index, list.Count)), this);
		}

		/// <summary>A child by name, or by path "a/b" below this transform (inactive children included).</summary>
		public Transform Find(string name)
		{
			var t = this;
			foreach (var part in name.Split('/'))
			{
				if (part.Length == 0)
				{
					continue;
				}
				Transform next = null;
				foreach (var child in t.m_Children)
				{
					if (!child.destroyed && child.name == part)
					{
						next = child;
						break;
					}
				}
				if ((object)next == null)
				{
					return null;
				}
				t = next;
			}
			return t;
		}

		public IEnumerator GetEnumerator()
		{
			return m_Children.ToArray().GetEnumerator();
		}
	}

	/// <summary>Every GameObject's transform is a RectTransform here; anchoredPosition is localPosition's x and y measured from the point the anchors give in the parent's rect (its centre with the default anchors and pivot).</summary>
	public sealed class RectTransform : Transform
	{
		Vector2 m_SizeDelta = new Vector2(100f, 100f);
		Vector2 m_Pivot = new Vector2(0.5f, 0.5f);
		Vector2 m_AnchorMin = new Vector2(0.5f, 0.5f);
		Vector2 m_AnchorMax = new Vector2(0.5f, 0.5f);

		internal RectTransform()
		{
		}

		Vector3 AnchorPoint
		{
			get
			{
				var p = parent as RectTransform;
				if ((object)p == null)
				{
					return Vector3.zero;
				}
				var r = p.rect;
				var ax = m_AnchorMin.x + (m_AnchorMax.x - m_AnchorMin.x) * m_Pivot.x;
				var ay = m_AnchorMin.y + (m_AnchorMax.y - m_AnchorMin.y) * m_Pivot.y;
				return new Vector3(r.x + ax * r.width, r.y + ay * r.height, 0f);
			}
		}

		public Vector2 anchoredPosition
		{
			get { return anchoredPosition3D; }
			set { anchoredPosition3D = new Vector3(value.x, value.y, anchoredPosition3D.z); }
		}

		public Vector3 anchoredPosition3D
		{
			get { return localPosition - AnchorPoint; }
			set { localPosition = value + AnchorPoint; }
		}

		public Vector2 sizeDelta { get { return m_SizeDelta; } set { m_SizeDelta = value; } }
		public Vector2 anchorMin { get { return m_AnchorMin; } set { m_AnchorMin = value; } }
		public Vector2 anchorMax { get { return m_AnchorMax; } set { m_AnchorMax = value; } }

		public Rect rect
		{
			// The size is always sizeDelta, unlike Unity, where stretched anchors add (anchorMax -
			// anchorMin) times the parent's size.
			get { return new Rect(-m_Pivot.x * m_SizeDelta.x, -m_Pivot.y * m_SizeDelta.y, m_SizeDelta.x, m_SizeDelta.y); }
		}
	}

	public sealed class RectTransformUtility
	{
		/// <summary>Screen point to the rectangle's local space: with no camera the screen is the world plane, else the camera's orthographic view.</summary>
		public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
		{
			Vector3 world = Object.IsNull(cam) ? new Vector3(screenPoint.x, screenPoint.y, rect.position.z) : cam.ScreenToWorld(screenPoint);
			localPoint = rect.InverseTransformPoint(world);
			// Always true in this stub, unlike Unity, which returns false when the screen ray
			// misses the rectangle's plane.
			return true;
		}
	}
}
