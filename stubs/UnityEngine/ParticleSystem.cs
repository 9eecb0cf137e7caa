// Stand-in for Unity's UnityEngine.ParticleSystem: play state and lifetime in simulated time; no particles are drawn.
namespace UnityEngine
{
	public sealed class ParticleSystem : Component
	{
		public float duration = 5f;
		public bool loop = true;
		public float startDelay;
		public float startLifetime = 5f;
		public float startSpeed = 5f;
		public float startSize = 1f;
		public float startRotation;
		public Color startColor = Color.white;
		public bool enableEmission = true;
		bool m_Playing;
		float m_StartTime;

		public bool isPlaying { get { return IsAlive(false); } }

		public void Play() { Play(true); }
		public void Play(bool withChildren)
		{
			m_Playing = true; m_StartTime = Time.time;
			if (withChildren) foreach (ParticleSystem p in Children()) p.Play(false);
		}

		// Alive from Play for as long as it emits and its last particles live (for ever when it loops).
		public bool IsAlive(bool withChildren)
		{
			bool alive = m_Playing && (loop || Time.time - m_StartTime < startDelay + duration + startLifetime);
			if (!alive && withChildren)
				foreach (ParticleSystem p in Children()) if (p.IsAlive(false)) return true;
			return alive;
		}

		ParticleSystem[] Children()
		{
			ParticleSystem[] all = GetComponentsInChildren<ParticleSystem>(true);
			return System.Array.FindAll(all, p => (object)p != (object)this);
		}
	}
}
