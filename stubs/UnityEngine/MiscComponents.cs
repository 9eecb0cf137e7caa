// Stand-in for Unity's smaller components (CapsuleCollider, ParticleSystemRenderer, ParticleEmitter, LODGroup,
// Cloth, GUILayer): settings and enabled flags are kept; nothing is simulated or drawn.
namespace UnityEngine
{
	public class CapsuleCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		public float height = 2f;
		public int direction = 1;
	}

	public sealed class ParticleSystemRenderer : Renderer
	{
	}

	public class ParticleEmitter : Component
	{
		bool m_Enabled = true;
		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
		public bool emit { get; set; } = true;
		public void Emit() { }
		public void ClearParticles() { }
	}

	public sealed class LODGroup : Component
	{
		bool m_Enabled = true;
		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
	}

	public class Cloth : Component
	{
		bool m_Enabled = true;
		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
	}

	public sealed class GUILayer : Behaviour
	{
	}
}
