// Stand-in for Unity's renderer components (Renderer, MeshRenderer, SkinnedMeshRenderer, MeshFilter) and Mesh:
// materials and mesh data are kept; nothing is drawn.

namespace UnityEngine
{
	public abstract class Renderer : Component
	{
		Material[] m_Materials = new Material[0];

		public bool enabled { get; set; } = true;

		public Material sharedMaterial
		{
			get { return m_Materials.Length > 0 ? m_Materials[0] : null; }
			set { if (m_Materials.Length == 0) m_Materials = new Material[1]; m_Materials[0] = value; }
		}
		public Material[] sharedMaterials
		{
			get { return (Material[])m_Materials.Clone(); }
			set { m_Materials = value != null ? (Material[])value.Clone() : new Material[0]; }
		}
		// Reading material/materials gives this renderer its own copies, as the engine does.
		public Material material
		{
			get { Material[] m = materials; return m.Length > 0 ? m[0] : null; }
			set { sharedMaterial = value; }
		}
		public Material[] materials
		{
			get
			{
				for (int i = 0; i < m_Materials.Length; i++)
					if (m_Materials[i] != null && !m_Materials[i].name.EndsWith(" (Instance)"))
					{
						Material copy = new Material(m_Materials[i]);
						copy.name = m_Materials[i].name + " (Instance)";
						m_Materials[i] = copy;
					}
				return (Material[])m_Materials.Clone();
			}
			set { sharedMaterials = value; }
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SkinnedMeshRenderer : Renderer
	{
	}

	public sealed class MeshFilter : Component
	{
		public Mesh sharedMesh { get; set; }
		/// <summary>
		/// Unity's getter gives the filter its own copy of the shared mesh; this stub returns the
		/// shared mesh itself.
		/// </summary>
		public Mesh mesh { get { return sharedMesh; } set { sharedMesh = value; } }
	}

	public sealed class Mesh : Object
	{
		public Vector3[] vertices { get; set; } = new Vector3[0];
		public Vector2[] uv { get; set; } = new Vector2[0];
		public Color[] colors { get; set; } = new Color[0];
		public Color32[] colors32 { get; set; } = new Color32[0];
		public int[] triangles { get; set; } = new int[0];

		public void Clear() { vertices = new Vector3[0]; uv = new Vector2[0]; colors = new Color[0]; colors32 = new Color32[0]; triangles = new int[0]; }
		/// <summary>
		/// These two do nothing here; Unity recomputes the mesh's bounds and normals.
		/// </summary>
		public void RecalculateBounds() { }
		public void RecalculateNormals() { }
	}
}
