// Stand-in for the Unity engine (UnityEngine): plain; colliders as boxes, Physics.Raycast against their bounds, NavMeshAgent moving straight to its destination.
using System;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled { get; set; } = true;

		/// <summary>World-space box; a plain collider is a point at its position.</summary>
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
	}

	public sealed class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;

		/// <summary>center and size in local space, moved and scaled (rotation ignored) to the world.</summary>
		public override Bounds bounds
		{
			get
			{
				var scale = transform.lossyScale;
				var worldSize = Vector3.Scale(size, new Vector3(Math.Abs(scale.x), Math.Abs(scale.y), Math.Abs(scale.z)));
				return new Bounds(transform.TransformPoint(center), worldSize);
			}
		}
	}

	public struct RaycastHit
	{
		internal Vector3 m_Point;
		internal float m_Distance;
		internal Collider m_Collider;

		public Vector3 point { get { return m_Point; } }
	}

	public sealed class Physics
	{
		/// <summary>The nearest hit of the ray against the bounds of enabled colliders on active objects.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity)
		{
			hitInfo = new RaycastHit();
			var dir = direction.normalized;
			bool hit = false;
			foreach (var go in Engine.SceneSnapshot())
			{
				if (!go.IsLive)
				{
					continue;
				}
				foreach (var c in go.components)
				{
					var col = c as Collider;
					if ((object)col == null || col.destroyed || !col.enabled)
					{
						continue;
					}
					float distance;
					if (col.bounds.IntersectRay(origin, dir, out distance) && distance <= maxDistance && (!hit || distance < hitInfo.m_Distance))
					{
						hit = true;
						hitInfo.m_Distance = distance;
						hitInfo.m_Point = origin + dir * distance;
						hitInfo.m_Collider = col;
					}
				}
			}
			return hit;
		}
	}

	public enum ObstacleAvoidanceType
	{
		NoObstacleAvoidance = 0,
		HighQualityObstacleAvoidance = 4
	}

	/// <summary>Moves its transform straight toward the destination at speed units per second.</summary>
	public sealed class NavMeshAgent : Behaviour
	{
		Vector3 m_Destination;
		bool m_HasPath;
		bool m_Stopped;

		public float speed { get; set; } = 3.5f;
		public float angularSpeed { get; set; } = 120f;
		public float radius { get; set; } = 0.5f;
		public float stoppingDistance { get; set; }
		public int avoidancePriority { get; set; } = 50;
		public ObstacleAvoidanceType obstacleAvoidanceType { get; set; } = ObstacleAvoidanceType.HighQualityObstacleAvoidance;

		public float remainingDistance
		{
			get { return m_HasPath ? Vector3.Distance(transform.position, m_Destination) : 0f; }
		}

		public bool SetDestination(Vector3 target)
		{
			m_Destination = target;
			m_HasPath = true;
			return true;
		}

		public void Stop()
		{
			m_Stopped = true;
		}

		public void Resume()
		{
			m_Stopped = false;
		}

		internal override void Tick(float deltaTime)
		{
			if (!m_HasPath || m_Stopped)
			{
				return;
			}
			var next = Vector3.MoveTowards(transform.position, m_Destination, speed * deltaTime);
			if (Vector3.Distance(next, m_Destination) <= Math.Max(stoppingDistance, 1e-4f))
			{
				next = stoppingDistance > 0f ? next : m_Destination;
				m_HasPath = false;
			}
			transform.position = next;
		}
	}
}
