// Stand-in for Unity's collider types (Collider, BoxCollider, Collision): shapes are kept (Physics ray casts test
// BoxColliders); there is no physics simulation.
namespace UnityEngine
{
	public abstract class Collider : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
	}

	// There are no collisions here, so none is ever reported.
	public class Collision
	{
		public GameObject gameObject { get { return null; } }
	}
}
