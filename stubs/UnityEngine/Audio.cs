// Stand-in for the Unity engine (UnityEngine): plain; AudioSource keeps its state (playing, volume, mute, clip), nothing is heard.
namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
		int m_Samples;
		int m_Frequency = 44100;

		AudioClip()
		{
		}

		/// <summary>Length in seconds; 0 means unknown (Play then lasts until Stop).</summary>
		public float length { get { return m_Frequency <= 0 ? 0f : (float)m_Samples / m_Frequency; } }

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, m_Samples = lengthSamples, m_Frequency = frequency };
		}
	}

	public sealed class AudioSource : Behaviour
	{
		bool m_Playing;
		float m_PlayingLeft;

		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public bool mute { get; set; }
		public bool loop { get; set; }

		/// <summary>True from Play (or PlayOneShot) until Stop or the clip's length has passed (never ends for a loop or a clip of unknown length).</summary>
		public bool isPlaying { get { return m_Playing; } }

		public void Play()
		{
			if ((object)clip == null)
			{
				return;
			}
			m_Playing = true;
			m_PlayingLeft = loop || clip.length <= 0f ? float.PositiveInfinity : clip.length;
		}

		public void PlayOneShot(AudioClip clip, float volumeScale = 1f)
		{
			if ((object)clip == null)
			{
				return;
			}
			if (clip.length > 0f && (!m_Playing || m_PlayingLeft < clip.length))
			{
				m_Playing = true;
				m_PlayingLeft = clip.length;
			}
		}

		public void Stop()
		{
			m_Playing = false;
		}

		internal override void Tick(float deltaTime)
		{
			if (!m_Playing)
			{
				return;
			}
			m_PlayingLeft -= deltaTime;
			if (m_PlayingLeft <= 0f)
			{
				m_Playing = false;
			}
		}
	}
}
