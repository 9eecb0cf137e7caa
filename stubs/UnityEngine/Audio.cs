// Stand-in for Unity's audio types (AudioClip, AudioSource, AudioListener): playback state and settings are
// kept and a clip plays for its length (at the source's pitch) in simulated time; no sound is made.
namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
		internal AudioClip() { }

		// Sound files are not decoded here, so a clip has no length.
		public float length { get { return 0f; } }
	}

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool loop;
		bool m_Playing;
		float m_StartedAt;

		public bool isPlaying
		{
			get
			{
				if (m_Playing && !loop && (clip == null || (Time.realtimeSinceStartup - m_StartedAt) * Mathf.Abs(pitch) >= clip.length)) m_Playing = false;
				return m_Playing;
			}
		}

		public void Play() { m_Playing = clip != null; m_StartedAt = Time.realtimeSinceStartup; }
		public void Stop() { m_Playing = false; }
	}

	public sealed class AudioListener : Behaviour
	{
	}
}
