// Stand-in for the Unity engine (UnityEngine): plain; Animator (state = last trigger, follow-up states from Engine.AddAnimatorTransition) and legacy Animation (clip states whose time runs).
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Animator : Behaviour
	{
		string m_State;
		float m_StateTime;

		public float speed { get; set; } = 1f;

		/// <summary>
		/// The trigger's name becomes the current state at once, unlike Unity, where a trigger only
		/// sets a parameter that the controller's transitions consume.
		/// </summary>
		public void SetTrigger(string name)
		{
			m_State = name;
			m_StateTime = 0f;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			return new AnimatorStateInfo(m_State);
		}

		internal override void Tick(float deltaTime)
		{
			m_StateTime += deltaTime * speed;
			var next = Engine.NextAnimatorState(m_State, m_StateTime);
			if (next != null)
			{
				m_State = next;
				m_StateTime = 0f;
			}
		}
	}

	public struct AnimatorStateInfo
	{
		readonly string m_Name;

		internal AnimatorStateInfo(string name)
		{
			m_Name = name;
		}

		public bool IsName(string name)
		{
			return m_Name != null && m_Name == name;
		}
	}

	public enum WrapMode
	{
		Once = 1,
		Loop = 2,
		PingPong = 4,
		ClampForever = 8
	}

	public sealed class AnimationClip : Object
	{
		public float length { get; set; }
		public WrapMode wrapMode { get; set; }
	}

	[System.Serializable]
	public sealed class AnimationState
	{
		internal AnimationState(AnimationClip clip, string name)
		{
			this.clip = clip;
			this.name = name;
		}

		public AnimationClip clip { get; private set; }
		public string name { get; set; }
		public bool enabled { get; set; }
		public float time { get; set; }
		public float speed { get; set; } = 1f;
		public WrapMode wrapMode { get; set; }
		public float length { get { return (object)clip == null ? 0f : clip.length; } }
	}

	/// <summary>Legacy animation: playing states advance their time each frame; a non-looping one stops at its end.</summary>
	public sealed class Animation : Behaviour
	{
		readonly List<AnimationState> m_States = new List<AnimationState>();

		public AnimationState this[string name]
		{
			get
			{
				foreach (var s in m_States)
				{
					if (s.name == name)
					{
						return s;
					}
				}
				return null;
			}
		}

		public void AddClip(AnimationClip clip, string newName)
		{
			var existing = this[newName];
			if (existing != null)
			{
				m_States.Remove(existing);
			}
			m_States.Add(new AnimationState(clip, newName) { wrapMode = clip.wrapMode });
		}

		public bool Play(string animation)
		{
			var state = this[animation];
			if (state == null)
			{
				return false;
			}
			foreach (var s in m_States)
			{
				s.enabled = false;
			}
			state.enabled = true;
			// Always rewinds, unlike Unity, which does not rewind a clip that is already playing.
			state.time = 0f;
			return true;
		}

		public bool IsPlaying(string name)
		{
			var state = this[name];
			return state != null && state.enabled;
		}

		public void Stop()
		{
			foreach (var s in m_States)
			{
				s.enabled = false;
				s.time = 0f;
			}
		}

		internal override void Tick(float deltaTime)
		{
			foreach (var s in m_States)
			{
				if (!s.enabled)
				{
					continue;
				}
				s.time += deltaTime * s.speed;
				if (s.time >= s.length && s.wrapMode != WrapMode.Loop && s.wrapMode != WrapMode.PingPong && s.wrapMode != WrapMode.ClampForever)
				{
					// Unity's Once resets the time to the clip's start when it stops; here it
					// stays at the end.
					s.time = s.length;
					s.enabled = false;
				}
			}
		}
	}
}
