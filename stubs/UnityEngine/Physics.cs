// Stand-in for Unity's UnityEngine.Physics ray casts and RaycastHit: rays are tested for real against the
// enabled BoxColliders on active objects; there is no other physics.
using System;

namespace UnityEngine
{
	public struct RaycastHit
	{
		public Vector3 point { get; set; }
		public float distance { get; set; }
		public Collider collider { get; set; }
	}

	public static class Physics
	{
		// The nearest hit within the distance on the layers of the mask.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			bool found = false;
			foreach (Object o in SceneRegistry.FindObjectsOfType(typeof(BoxCollider), false))
			{
				BoxCollider box = (BoxCollider)o;
				if (!box.enabled || (layerMask & (1 << box.gameObject.layer)) == 0) continue;
				float t;
				if (!HitBox(ray, box, out t) || t > distance) continue;
				if (found && t >= hitInfo.distance) continue;
				hitInfo = new RaycastHit { point = ray.GetPoint(t), distance = t, collider = box };
				found = true;
			}
			return found;
		}

		// Slab test in the box's local space.
		static bool HitBox(Ray ray, BoxCollider box, out float distance)
		{
			distance = 0f;
			Transform t = box.transform;
			Vector3 o = t.InverseTransformPoint(ray.origin) - box.center;
			Vector3 d = t.InverseTransformPoint(ray.origin + ray.direction) - box.center - o;
			Vector3 e = box.size * 0.5f;
			float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1E-12f)
				{
					if (o[i] < -e[i] || o[i] > e[i]) return false;
					continue;
				}
				float t1 = (-e[i] - o[i]) / d[i], t2 = (e[i] - o[i]) / d[i];
				if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
				if (t1 > tmin) tmin = t1;
				if (t2 < tmax) tmax = t2;
				if (tmin > tmax) return false;
			}
			if (tmax < 0f) return false;
			// d is one world unit of the ray expressed locally, so the parameter is the world distance.
			distance = tmin >= 0f ? tmin : 0f;
			return true;
		}
	}
}
