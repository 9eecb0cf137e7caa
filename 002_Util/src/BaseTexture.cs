/*
 * Builds a grid mesh on this object's MeshFilter, either as a flat quad or as a cylinder wall, and
 * keeps it in step with the serialized settings. Each property setter clamps its value where
 * needed and returns early when nothing changes. Otherwise it raises m_refreshNow, so LateUpdate
 * rebuilds at most once per frame through ResetMesh. ResetMesh first writes the pivot corners and
 * the UV rectangle into private fields, and then SetPlane or SetCylinder reads them while filling
 * the vertex, UV, colour and index lists. Per-vertex offsets in m_offsets are indexed in the same
 * order the vertices are emitted.
 */
using System.Collections.Generic;

using UnityEngine;



[ExecuteInEditMode]
public class BaseTexture : MonoBehaviour
{
	const float half = 0.5f;
	const float fullPI = 2.0f * Mathf.PI;
	const float halfPI = 0.5f * Mathf.PI;
	
	#region Enum
	/// <summary>
	/// Chooses which point of the unit quad sits at the local origin; SetPivot turns it into the
	/// m_v00 and m_v11 corners.
	/// </summary>
	public enum Pivot
	{
		/// <summary>
		/// 왼쪽 상단
		/// </summary>
		TopLeft,
		
		/// <summary>
		/// 상단
		/// </summary>
		Top,
		
		/// <summary>
		/// 오른쪽 상단
		/// </summary>
		TopRight,
		
		/// <summary>
		/// 왼쪽
		/// </summary>
		Left,
		
		/// <summary>
		/// 중심
		/// </summary>
		Center,
		
		/// <summary>
		/// 오른쪽
		/// </summary>
		Right,
		
		/// <summary>
		/// 왼쪽 하단
		/// </summary>
		BottomLeft,
		
		/// <summary>
		/// 하단
		/// </summary>
		Bottom,
		
		/// <summary>
		/// 오른쪽 하단
		/// </summary>
		BottomRight
	}

	public enum Type
	{
		Plane,
		Cylinder
	}
	#endregion	
	
	#region Inspector
	[SerializeField] Pivot m_pivot = Pivot.Center;
	public Pivot pivot { get { return m_pivot; } set { if (m_pivot == value) return; m_pivot = value; m_refreshNow = true; } }

	[SerializeField] Color m_color = Color.white;
	public Color color { get { return m_color; } set { if (m_color == value) return; m_color = value; m_refreshNow = true; } }

	[SerializeField] bool m_useInnerBlock;
	public bool useInnerBlock { get { return m_useInnerBlock; } set { if (m_useInnerBlock == value) return; m_useInnerBlock = value; m_refreshNow = true; } }

	[SerializeField] int m_innerBlockX = 1;
	/// <summary>
	/// While m_useInnerBlock is off the getter reports 1 whatever is stored, so the mesh uses one
	/// block per tile; the stored count, clamped to 1..512, comes back when the flag is switched on
	/// again. tileX and tileY behave the same way with m_useTile.
	/// </summary>
	public int innerBlockX { get { return m_useInnerBlock == false ? 1 : m_innerBlockX; } set { value = Mathf.Clamp(value, 1, 512); if (m_innerBlockX == value) return; m_innerBlockX = value; m_refreshNow = true; } }

	[SerializeField] int m_innerBlockY = 1;
	public int innerBlockY { get { return m_useInnerBlock == false ? 1 : m_innerBlockY; } set { value = Mathf.Clamp(value, 1, 512); if (m_innerBlockY == value) return; m_innerBlockY = value; m_refreshNow = true; } }

	[SerializeField] bool m_useTile;
	public bool useTile { get { return m_useTile; } set { if (m_useTile == value) return; m_useTile = value; m_refreshNow = true; } }

	[SerializeField] int m_tileX = 1;
	public int tileX { get { return m_useTile == false ? 1 : m_tileX; } set { value = Mathf.Clamp(value, 1, 512); if (m_tileX == value) return; m_tileX = value; m_refreshNow = true; } }
	
	[SerializeField] int m_tileY = 1;
	public int tileY { get { return m_useTile == false ? 1 : m_tileY; } set { value = Mathf.Clamp(value, 1, 512); if (m_tileY == value) return; m_tileY = value; m_refreshNow = true; } }
	
	[SerializeField] Type m_type;
	public Type type { get { return m_type; } set { if (m_type == value) return; m_type = value; m_refreshNow = true; } }
	
	[SerializeField] float m_shapeRate = 1.0f;
	/// <summary>
	/// Clamped to 0..1; only SetCylinder reads it, as the fraction of a full circle the wall
	/// sweeps.
	/// </summary>
	public float shapeRate { get { return m_shapeRate; } set { value = Mathf.Clamp01(value); if (m_shapeRate == value) return; m_shapeRate = value; m_refreshNow = true; } }
	
	[SerializeField] float m_topScale = 1.0f;
	/// <summary>
	/// The scales are not clamped. The plane multiplies x by a value lerped between them along the
	/// height, and the cylinder uses half of that value as its radius, so 0 collapses that edge to
	/// a point.
	/// </summary>
	public float topScale { get { return m_topScale; } set { if (m_topScale == value) return; m_topScale = value; m_refreshNow = true; } }
	
	[SerializeField] float m_bottomScale = 1.0f;
	public float bottomScale { get { return m_bottomScale; } set { if (m_bottomScale == value) return; m_bottomScale = value; m_refreshNow = true; } }
	
	[SerializeField] bool m_useVertexOffset;
	public bool useVertexOffset { get { return m_useVertexOffset; } set { if (m_useVertexOffset == value) return; m_useVertexOffset = value; m_refreshNow = true; } }

	/// <summary>
	/// 3차원 버텍스 오프셋 집합입니다.
	/// </summary>
	[SerializeField] Vector3[] m_offsets = new Vector3[0];

	[SerializeField] bool m_useTextureSheet;
	public bool useTextureSheet { get { return m_useTextureSheet; } set { if (m_useTextureSheet == value) return; m_useTextureSheet = value; m_refreshNow = true; } }

	[SerializeField] Vector2 m_textureSheetTiles = Vector2.one;
	public Vector2 textureSheetTiles { get { return m_textureSheetTiles; } set { value.x = Mathf.Clamp(value.x, 1.0f, 512.0f); value.y = Mathf.Clamp(value.y, 1.0f, 512.0f); if (m_textureSheetTiles == value) return; m_textureSheetTiles = value; m_refreshNow = true; } }

	[SerializeField] Vector2 m_textureSheetPosition = Vector2.zero;
	/// <summary>
	/// The position is clamped to a zero-based cell index inside the current sheet tiles.
	/// </summary>
	public Vector2 textureSheetPosition { get { return m_textureSheetPosition; } set { value.x = Mathf.Clamp(value.x, 0.0f, m_textureSheetTiles.x - 1.0f); value.y = Mathf.Clamp(value.y, 0.0f, m_textureSheetTiles.y - 1.0f); if (m_textureSheetPosition == value) return; m_textureSheetPosition = value; m_refreshNow = true; } }
	#endregion

	#region Private Values
	/// <summary>
	/// Quad corners in local space, overwritten by SetPivot on every rebuild.
	/// </summary>
	Vector3 m_v00 = new Vector3(-half,  -half,  0.0f);
	Vector3 m_v01 = new Vector3(-half,  half,   0.0f);
	Vector3 m_v10 = new Vector3(half,   -half,  0.0f);
	Vector3 m_v11 = new Vector3(half,   half,   0.0f);
	Vector2 m_uv00 = Vector2.zero;
	Vector2 m_uv11 = Vector2.one;
	#endregion
	
	/// <summary>
	/// Dirty flag raised by the setters and by OnEnable, and cleared by LateUpdate after a rebuild;
	/// callers can set it to force one.
	/// </summary>
	[SerializeField] bool m_refreshNow;
	public bool refreshNow { get { return m_refreshNow; } set { m_refreshNow = value; } }

	MeshFilter m_meshFilter;
	MeshRenderer m_meshRenderer;
	/// <summary>
	/// The mesh this component created. ResetMesh clears and reuses the filter's mesh only when it
	/// is this instance, so a mesh assigned from elsewhere is replaced instead of being cleared.
	/// </summary>
	Mesh m_mesh;
	
	void OnEnable ()
	{
		if (CheckRequirement())
		{
			m_refreshNow = true;
		}
	}
	
	/// <summary>
	/// Finds or adds the MeshFilter and MeshRenderer and caches them; returns false if either still
	/// cannot be obtained, and then ResetMesh does nothing.
	/// </summary>
	bool CheckRequirement ()
	{
		if (!m_meshFilter)
		{
			m_meshFilter = GetComponent<MeshFilter>();
			if (!m_meshFilter)
			{
				gameObject.AddComponent<MeshFilter>();
			}
			m_meshFilter = GetComponent<MeshFilter>();
			if (!m_meshFilter)
			{
				return false;
			}
        }
		
		if (!m_meshRenderer)
		{
			m_meshRenderer = GetComponent<MeshRenderer>();
			if (!m_meshRenderer)
			{
				m_meshRenderer = gameObject.AddComponent<MeshRenderer>();
			}
			m_meshRenderer = GetComponent<MeshRenderer>();
			if (!m_meshRenderer)
			{
				return false;
			}
		}
		
		return true;
	}

	/// <summary>
	/// ExecuteInEditMode makes this run in the editor too; deferring to LateUpdate means several
	/// setter calls in one frame cost a single rebuild.
	/// </summary>
	void LateUpdate()
	{
		if (m_refreshNow)
		{
			ResetMesh();
			m_refreshNow = false;
		}
	}
	
	/// <summary>
	/// 텍스쳐 재구축
	/// </summary>
	public void ResetMesh ()
	{
		if (CheckRequirement() == false) return;

		// The sharedMesh is cleared and reused only when this component created it; otherwise a
		// new mesh is built.
		Mesh mesh = m_meshFilter.sharedMesh;
		if (mesh && mesh == m_mesh)
		{
			mesh.Clear();
		}
		else
		{
			mesh = new Mesh();
			mesh.name = "Cylinder";
			m_mesh = mesh;
		}

		SetPivot();

		if (m_useTextureSheet)
		{
			// Cell size is 1/tiles, and row 0 of the sheet is the top row because v grows upward.
			// With 4x2 tiles and position (1,0): w=0.25, h=0.5, m_uv00=(0.25,0.5),
			// m_uv11=(0.5,1.0).
			float w = 1.0f / m_textureSheetTiles.x;
			float h = 1.0f / m_textureSheetTiles.y;

			m_uv00 = new Vector2(m_textureSheetPosition.x * w, 1.0f - ((m_textureSheetPosition.y + 1.0f) * h));
			m_uv11 = new Vector2(m_uv00.x + w, m_uv00.y + h);
		}
		else
		{
			m_uv00 = Vector2.zero;
			m_uv11 = Vector2.one;
		}

		List<Vector3> vertices = new List<Vector3>();
		List<Vector2> uvs = new List<Vector2>();
		List<Color32> colors32 = new List<Color32>();
		List<int> triangles = new List<int>();

		// Each tile owns its own (innerBlockX+1)*(innerBlockY+1) vertices, so there is one offset
		// per emitted vertex. Array.Resize keeps old entries at their indices and zero-fills new
		// ones, so changing block or tile counts changes which vertex an old offset lands on.
		int count = (innerBlockX + 1) * tileX * (innerBlockY + 1) * tileY;
		System.Array.Resize(ref m_offsets, count);

		if (m_type == Type.Plane)
		{
			SetPlane(vertices, uvs, colors32, triangles);
		}
		else if (m_type == Type.Cylinder)
		{
			SetCylinder(vertices, uvs, colors32, triangles);
		}

        mesh.vertices = vertices.ToArray();
        mesh.uv = uvs.ToArray();
        mesh.colors32 = colors32.ToArray();
		mesh.triangles = triangles.ToArray();
		mesh.RecalculateBounds();
		mesh.RecalculateNormals();

		// Assigned here so that on the next rebuild sharedMesh equals m_mesh and is cleared
		// instead of being reallocated.
		m_meshFilter.mesh = mesh;
	}

	/// <summary>
	/// Zeroes every stored offset while keeping the array length, then rebuilds at once instead of
	/// waiting for LateUpdate.
	/// </summary>
	public void ClearOffset ()
	{
		if (m_offsets == null) return;
		for (int i = 0, iCount = m_offsets.Length; i < iCount; i++)
		{
			m_offsets[i] = Vector3.zero;
		}

		ResetMesh();
	}

	/// <summary>
	/// Places the unit square so the pivot sits at the origin: BottomLeft gives (0,0) to (1,1),
	/// Center gives (-0.5,-0.5) to (0.5,0.5); the other two corners are derived afterwards.
	/// </summary>
	void SetPivot ()
	{
		switch (m_pivot)
		{
		case Pivot.Bottom:
			m_v00 = new Vector3(-half,  0.0f,   0.0f);
			m_v11 = new Vector3(half,   1.0f,   0.0f);
			break;
		case Pivot.BottomLeft:
			m_v00 = new Vector3(0.0f,   0.0f,   0.0f);
			m_v11 = new Vector3(1.0f,   1.0f,   0.0f);
			break;
		case Pivot.BottomRight:
			m_v00 = new Vector3(-1.0f,  0.0f,   0.0f);
			m_v11 = new Vector3(0.0f,   1.0f,   0.0f);
			break;
		case Pivot.Left:
			m_v00 = new Vector3(0.0f,   -half,  0.0f);
			m_v11 = new Vector3(1.0f,   half,   0.0f);
			break;
		case Pivot.Right:
			m_v00 = new Vector3(-1.0f,  -half,  0.0f);
			m_v11 = new Vector3(0.0f,   half,   0.0f);
			break;
		case Pivot.Top:
			m_v00 = new Vector3(-half,  -1.0f,  0.0f);
			m_v11 = new Vector3(half,   0.0f,   0.0f);
			break;
		case Pivot.TopLeft:
			m_v00 = new Vector3(0.0f,   -1.0f,  0.0f);
			m_v11 = new Vector3(1.0f,   0.0f,   0.0f);
			break;
		case Pivot.TopRight:
			m_v00 = new Vector3(-1.0f,  -1.0f,  0.0f);
			m_v11 = new Vector3(0.0f,   0.0f,   0.0f);
			break;
		default: // Pivot.Center
			m_v00 = new Vector3(-half,  -half,  0.0f);
			m_v11 = new Vector3(half,   half,   0.0f);
			break;
		}
		
		m_v01 = new Vector3(m_v00.x, m_v11.y, 0.0f);
		m_v10 = new Vector3(m_v11.x, m_v00.y, 0.0f);
	}

	/// <summary>
	/// Emits tile rows from bottom to top. Each tile is a separate vertex grid that maps the whole
	/// UV rectangle, so the texture repeats once per tile and tile edges carry duplicate vertices.
	/// </summary>
	void SetPlane (List<Vector3> vertices, List<Vector2> uvs, List<Color32> colors32, List<int> triangles)
	{
		int i_idx = 0;
		int[] index = new int[6];
		for (int tile_y = 0, tile_yCount = tileY; tile_y < tile_yCount; tile_y++)
		{
			float rateInTileY = (float)tile_y / tile_yCount;
			// The scale is lerped over the full height, so the taper runs continuously from one
			// row of tiles to the next.
			float scaleY0 = Mathf.Lerp(m_bottomScale, m_topScale, rateInTileY);
			float scaleY1 = Mathf.Lerp(m_bottomScale, m_topScale, (float)(tile_y + 1) / tile_yCount);

			for (int tile_x = 0, tile_xCount = tileX; tile_x < tile_xCount; tile_x++)
			{
				float rateInTileX = (float)tile_x / tile_xCount;
				
				for (int inner_y = 0, inner_yCount = innerBlockY; inner_y <= inner_yCount; inner_y++)
				{
					float rateInInnerY = (float)inner_y / inner_yCount;
					float tiledRateInY = (rateInInnerY / tile_yCount);
					
					float scaleBase = Mathf.Lerp(scaleY0, scaleY1, rateInInnerY);

					for (int inner_x = 0, inner_xCount = innerBlockX; inner_x <= inner_xCount; inner_x++)
					{
						Vector3 offset;
						if (m_useVertexOffset && (m_offsets != null) && (i_idx < m_offsets.Length))
						{
							offset = m_offsets[i_idx];
						}
						else
						{
							offset = Vector3.zero;
						}

						float rateInInnerX = (float)inner_x / inner_xCount;
						float tiledRateInX = (rateInInnerX / tile_xCount);

						// Lerping across 1/tileX of the width and adding the tile's start fraction
						// lays the tiles side by side. For example, with a Center pivot, tileX=2
						// and innerBlockX=1, tile 0 gives x=-0.5 and 0, and tile 1 gives x=0 and
						// 0.5.
						float x = Mathf.Lerp(m_v00.x, m_v11.x, tiledRateInX) + rateInTileX;
						// Width scaling is applied about local x=0, not about the middle of the
						// quad.
						x *= scaleBase;

						float y = Mathf.Lerp(m_v00.y, m_v11.y, tiledRateInY) + rateInTileY;

						Vector3 v = new Vector3(x, y, 0.0f) + offset;
						Vector2 uv = new Vector2(Mathf.Lerp(m_uv00.x, m_uv11.x, rateInInnerX),
						                         Mathf.Lerp(m_uv00.y, m_uv11.y, rateInInnerY));

                        vertices.Add(v);
                        uvs.Add(uv);
                        colors32.Add((Color32)m_color);

						// Each vertex not in the last column or row of its tile starts a quad.
						// With stride = inner_xCount+1, the two triangles are (i, i+stride,
						// i+stride+1) and (i+stride+1, i+1, i).
						if (inner_x < inner_xCount && inner_y < inner_yCount)
						{
							index[0] = i_idx;
							index[1] = i_idx + 1 + inner_xCount;
							index[2] = i_idx + 2 + inner_xCount;
							index[3] = i_idx + 2 + inner_xCount;
							index[4] = i_idx + 1;
							index[5] = i_idx;
							triangles.AddRange(index);
						}
						
						i_idx++;
					}
				}
			}
		}
	}

	/// <summary>
	/// Wraps the same per-tile grid around the Y axis: columns become angles swept from -π, rows
	/// keep the plane's heights, and the radius tapers from half of bottomScale to half of
	/// topScale.
	/// </summary>
	void SetCylinder (List<Vector3> vertices, List<Vector2> uvs, List<Color32> colors32, List<int> triangles)
	{
		int innerCount = (innerBlockX + 1) * tileX;
		// With fewer than 5 vertex columns in total nothing is emitted, and ResetMesh assigns an
		// empty mesh; tileX=1 with innerBlockX=3 gives 4 columns and stops here.
		if (innerCount < 5) return;

		float bottomAngle = -Mathf.PI;
		// A shapeRate of 1 sweeps from -π to π, a full ring; 0.5 sweeps from -π to 0, half a ring.
		float topAngle = Mathf.Lerp(-Mathf.PI, Mathf.PI, m_shapeRate);

		int i_idx = 0;
		int[] index = new int[6];
		
		for (int tile_y = 0, tile_yCount = tileY; tile_y < tile_yCount; tile_y++)
		{
			/* y 조각 비율 (Top -> Bottom) */
			float rateInTileY = (float)tile_y / tile_yCount;
			float radius00 = Mathf.Lerp(m_bottomScale, m_topScale, rateInTileY) * half;
			float radius01 = Mathf.Lerp(m_bottomScale, m_topScale, (float)(tile_y + 1) / tile_yCount) * half;
			
			for (int tile_x = 0, tile_xCount = tileX; tile_x < tile_xCount; tile_x++)
			{
				/* 한 조각에 대한 각도 */
				float tileAngle0 = Mathf.Lerp(bottomAngle, topAngle, (float)tile_x / tile_xCount);
				float tileAngle1 = Mathf.Lerp(bottomAngle, topAngle, (float)(tile_x + 1) / tile_xCount);
				
				for (int inner_y = 0, inner_yCount = innerBlockY; inner_y <= inner_yCount; inner_y++)
				{
					/* y 보간 비율 (Top -> Bottom) */
					float rateInInnerY = (float)inner_y / inner_yCount;
					float tiledRateInY = (rateInInnerY / tile_yCount);

					float radius = Mathf.Lerp(radius00, radius01, rateInInnerY);
					
					for (int inner_x = 0, inner_xCount = innerBlockX; inner_x <= inner_xCount; inner_x++)
					{
						Vector3 offset;
						if (m_useVertexOffset && (m_offsets != null) && (i_idx < m_offsets.Length))
						{
							offset = m_offsets[i_idx];
						}
						else
						{
							offset = Vector3.zero;
						}
						
						/* x 보간 비율 (CCW) */
						float rateInInnerX = (float)inner_x / inner_xCount;
						
						/* 지정한 x 보간 비율에 따른 각도 */
						float angle = Mathf.Lerp(tileAngle0, tileAngle1, rateInInnerX);
						
						/* 원 반지름과 x 보간 비율에 따른 현재 각도에 점을 배치한 x, z 값 */
						float x = Mathf.Cos(angle) * radius;
						float y = Mathf.Lerp(m_v00.y, m_v11.y, tiledRateInY) + rateInTileY;
						// At angle -π the point is at x=-radius, z=0, and the sweep then passes
						// through negative z first.
						float z = Mathf.Sin(angle) * radius;
						
						Vector3 v = new Vector3(x, y, z) + offset;
						Vector2 uv = new Vector2(Mathf.Lerp(m_uv00.x, m_uv11.x, rateInInnerX), Mathf.Lerp(m_uv00.y, m_uv11.y, rateInInnerY));
						
						vertices.Add(v);
						uvs.Add(uv);
						colors32.Add((Color32)m_color);
						
						if (inner_x < inner_xCount && inner_y < inner_yCount)
						{
							index[0] = i_idx;
							index[1] = i_idx + 1 + inner_xCount;
							index[2] = i_idx + 2 + inner_xCount;
							index[3] = i_idx + 2 + inner_xCount;
							index[4] = i_idx + 1;
							index[5] = i_idx;
							triangles.AddRange(index);
						}
						
						i_idx++;
					}
				}
			}
		}
	}

	/// <summary>
	/// Draws a small red sphere on one vertex. Vertex order matches m_offsets, so it marks the
	/// vertex whose offset is stored at m_gizmosIndex; the clamp below writes the clamped index
	/// back.
	/// </summary>
	void OnDrawGizmos ()
	{
		if (m_meshFilter == null) return;
		if (m_meshFilter.sharedMesh == null) return;
		if (m_meshFilter.sharedMesh.vertices == null) return;
		if (m_meshFilter.sharedMesh.vertices.Length < 1) return;

		// 매트릭스 재설정
		Gizmos.matrix = transform.localToWorldMatrix;

		Gizmos.color = Color.red;

		m_gizmosIndex = Mathf.Clamp(m_gizmosIndex, 0, m_meshFilter.sharedMesh.vertices.Length - 1);

		if (m_gizmosIndex < 0) return;
		
		Gizmos.DrawSphere(transform.localPosition + m_meshFilter.sharedMesh.vertices[m_gizmosIndex], 0.02f);
	}

	[SerializeField] int m_gizmosIndex;
}
