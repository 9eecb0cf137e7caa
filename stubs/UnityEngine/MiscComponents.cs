// Stand-in for Unity's smaller components (CapsuleCollider, ParticleSystemRenderer, ParticleEmitter, LODGroup,
// Cloth, GUILayer): settings and enabled flags are kept; nothing is simulated or drawn.
namespace UnityEngine
{
	public class CapsuleCollider : Collider
	{
		public float radius = 0.5f;
	}

	public sealed class ParticleSystemRenderer : Renderer
	{
	}

	public class ParticleEmitter : Component
	{
		public bool enabled { get; set; } = true;
	}

	public sealed class LODGroup : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class Cloth : Component
	{
		public bool enabled { get; set; } = true;
	}

	public sealed class GUILayer : Behaviour
	{
	}
}
