/*
 * Keeps this object on screen over a world-space target. It projects target position plus
 * targetOffset through the target's camera, clamps the point into screen bounds, and maps it back
 * through this object's own camera. Update compares cached copies of target, camera positions, own
 * position and offsets with their current values, and recomputes only when something changed or
 * m_reposition was set by Awake, Start, OnEnable or the target's enable event. Both cameras are
 * found by layer, so the target and this object may be drawn by different cameras. The screen
 * bounds are static and shared by every instance.
 */
using UnityEngine;

/// <summary>
/// 월드좌표를 스크린좌표로 변경후 스크린영역을 벗어난 경우 스크린안쪽으로 가둔다.
/// </summary>
[ExecuteInEditMode]
public class TraceScreenPosition : MonoBehaviour
{
	public Transform target;
	Transform m_target;
	[SerializeField]
	private Camera	m_targetCamera;
	[SerializeField]
	private Camera	m_camera;
	bool m_reposition;
	public Vector3 targetOffset = Vector3.zero;
	private Vector3 m_targetOffset = Vector3.zero;
	public Vector3 screenOffset = Vector3.zero;
	private Vector3 m_screenOffset = Vector3.zero;
	private Vector3 m_targetPosition = Vector3.zero;
	private Vector3 m_targetCameraPosition = Vector3.zero;
	private Vector3 m_cameraPosition = Vector3.zero;
	private Vector3 m_position = Vector3.zero;

    public static TraceScreenPosition Get(GameObject gameObject)
    {
        TraceScreenPosition tsp = gameObject.GetComponent<TraceScreenPosition>();
        if (tsp == null)
        {
            tsp = gameObject.AddComponent<TraceScreenPosition>();
        }
        return tsp;
    }

	/// <summary>
	/// Stays at the 960x640 default until some instance's Awake finds UIManager.instance; after
	/// that it is copied once for all instances.
	/// </summary>
	static Vector3 s_minScreenPoint = Vector3.zero;
	static Vector3 s_maxScreenPoint = new Vector3( 960, 640f );
	static bool s_inited = false;

	void Awake()
	{
		if ( !s_inited )
		{
			if ( UIManager.instance )
			{
				s_minScreenPoint	= UIManager.instance.minScreenPoint;
				s_maxScreenPoint	= UIManager.instance.maxScreenPoint;
				s_inited			= true;
			}
		}

		m_reposition		= true;
	}

	void Start()
	{
		m_targetCamera			= GetCamera(target);
		m_camera				= GetCamera(transform);
		m_position				= transform.position;
		m_targetOffset			= targetOffset;
		m_screenOffset			= screenOffset;
		m_reposition			= true;
	}

	void OnEnable()
	{
		m_reposition			= true;
	}

	void OnEnableTarget(GameObject go)
	{
		// Called through LifeCycleEventListener when the target GameObject is enabled again; it
		// captures its position and forces a recompute.
		m_targetPosition		= m_target.position;
		m_reposition			= true;
	}

    static Camera GetCamera(Transform transform)
    {
        if (transform == null)
        {
            return null;
        }
        return NGUITools.FindCameraForLayer(transform.gameObject.layer);
    }

	void Update()
	{
        if (target == null)
        {
            return;
        }

		// On a target change, the camera and position are re-resolved. Removing the handler before
		// adding it keeps a single subscription even if the same target is assigned again.
		if ( m_target != target )
		{
			m_target			= target;
			m_targetCamera			= GetCamera(target);
			m_targetPosition		= m_target.position;

			LifeCycleEventListener.Get(m_target.gameObject).onEnable -= OnEnableTarget;
			LifeCycleEventListener.Get(m_target.gameObject).onEnable += OnEnableTarget;
			m_reposition			= true;
		}

		// Without a camera nothing can be projected, so the method returns and tries again next
		// frame.
		if ( m_targetCamera == null )
		{
			m_targetCamera			= GetCamera(target);
			if ( m_targetCamera != null )
			{
				m_reposition		= true;
			}
			else
			{
				return;
			}
		}
		if ( m_targetCameraPosition != m_targetCamera.transform.position )
		{
			m_targetCameraPosition	= m_targetCamera.transform.position;
			m_reposition			= true;
		}


		if ( m_camera == null )
		{
			m_camera				= GetCamera(transform);
			if ( m_camera != null )
			{
				m_reposition		= true;
			}
			else
			{
				return;
			}
		}
		if ( m_cameraPosition != m_camera.transform.position )
		{
			m_cameraPosition		= m_camera.transform.position;
			m_reposition			= true;
		}

		if ( m_targetPosition != m_target.position )
		{
			m_targetPosition		= m_target.position;
			m_reposition			= true;
		}
		// m_position is where this object was last placed, so any outside move gets it pushed back
		// on the next frame.
		if ( m_position != transform.position )
		{
			m_reposition			= true;
		}
		if ( m_targetOffset != targetOffset )
		{
			m_targetOffset			= targetOffset;
			m_reposition			= true;
		}
		if ( m_screenOffset != screenOffset )
		{
			m_screenOffset			= screenOffset;
			m_reposition			= true;
		}

		if ( m_reposition )
		{
			Vector3 pos			= m_targetCamera.WorldToScreenPoint(m_targetPosition+m_targetOffset);
			BoxCollider collider = GetComponent<BoxCollider>();
			// With a BoxCollider, the range is narrowed so the whole box fits. For example, center
			// 0 and size 100 give min -50 and max 50, so x is clamped to [50, 910] within 0..960.
			if ( collider != null )
			{
				Vector3 center	= collider.center;
				Vector3 size	= collider.size * 0.5f;
				Vector3 min		= center-size;
				Vector3 max		= center+size;
				pos.x			= Mathf.Clamp( pos.x, s_minScreenPoint.x - min.x, s_maxScreenPoint.x - max.x );
				pos.y			= Mathf.Clamp( pos.y, s_minScreenPoint.y - min.y, s_maxScreenPoint.y - max.y );
			}
			else
			{
				pos.x			= Mathf.Clamp( pos.x, s_minScreenPoint.x, s_maxScreenPoint.x );
				pos.y			= Mathf.Clamp( pos.y, s_minScreenPoint.y, s_maxScreenPoint.y );
			}
			// Keeps the current z, then adds screenOffset in local space and rounds local position
			// to whole units.
			Vector3 w			= m_camera.ScreenToWorldPoint(pos);
			w.z					= transform.position.z;
			transform.position	= w;
			transform.localPosition = Util.MathUtil.RoundToInt(transform.localPosition + m_screenOffset);
			m_position			= transform.position;
			m_reposition		= false;
		}
	}
}
