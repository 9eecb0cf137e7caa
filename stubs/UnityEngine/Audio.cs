// Stand-in for Unity's audio types (AudioClip, AudioSource): playback state and settings are kept and the
// clip's length is honoured by isPlaying; no sound is made.
namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
		internal AudioClip() { }
		public float length { get; internal set; }
		public int samples { get { return (int)(length * frequency); } }
		public int channels { get { return 2; } }
		public int frequency { get { return 44100; } }
		public bool isReadyToPlay { get { return true; } }
	}

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool loop;
		public bool mute;
		public bool playOnAwake = true;
		public float time;
		bool m_Playing;
		float m_StartedAt;

		public bool isPlaying
		{
			get
			{
				if (!m_Playing) return false;
				if (!loop && (clip == null || Time.unscaledTime - m_StartedAt >= clip.length)) m_Playing = false;
				return m_Playing;
			}
		}

		public void Play() { m_Playing = clip != null; m_StartedAt = Time.unscaledTime; }
		public void Play(ulong delay) { Play(); }
		public void Stop() { m_Playing = false; }
		public void Pause() { m_Playing = false; }
		public void PlayOneShot(AudioClip clip) { }
		public void PlayOneShot(AudioClip clip, float volumeScale) { }
	}

	public sealed class AudioListener : Behaviour
	{
		public static float volume { get; set; } = 1f;
		public static bool pause { get; set; }
	}
}
