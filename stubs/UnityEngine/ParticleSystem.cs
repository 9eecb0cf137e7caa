// Stand-in for Unity's UnityEngine.ParticleSystem: play/stop state and lifetime in simulated time; no particles are drawn.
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
		float m_StopTime = float.NegativeInfinity;

		public bool isPlaying { get { return m_Playing && IsAlive(false); } }

		public void Play() { Play(true); }
		public void Play(bool withChildren)
		{
			m_Playing = true; m_StartTime = Time.time;
			if (withChildren) foreach (ParticleSystem p in Children()) p.Play(false);
		}
		public void Stop() { Stop(true); }
		public void Stop(bool withChildren)
		{
			if (m_Playing) { m_Playing = false; m_StopTime = Time.time; }
			if (withChildren) foreach (ParticleSystem p in Children()) p.Stop(false);
		}
		public void Clear(bool withChildren) { m_StopTime = float.NegativeInfinity; if (withChildren) foreach (ParticleSystem p in Children()) p.Clear(false); }

		// Alive while emitting, and afterwards for as long as the last particles live.
		public bool IsAlive(bool withChildren)
		{
			bool alive;
			if (m_Playing)
			{
				float elapsed = Time.time - m_StartTime;
				alive = loop || elapsed < startDelay + duration + startLifetime;
			}
			else alive = Time.time - m_StopTime < startLifetime;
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
