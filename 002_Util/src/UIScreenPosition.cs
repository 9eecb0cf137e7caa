/*
 * Converts between NGUI local positions and a screen position with a top-left origin and y growing
 * downward, stored in m_screenPosition. The conversion allows for the parent UIAnchor side and a
 * scaled pixel offset. UpdateScreenPosition reads the transform into the stored values,
 * UpdatePosition and UpdateScale write them back, and each setter changes a field and then writes.
 * Every instance method runs Setup first if it has not run, and the reference screen size is kept
 * in PlayerPrefs and shared by all instances.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Helper/Screen Position")]
[ExecuteInEditMode]
public class UIScreenPosition : MonoBehaviour
{
    /// <summary>
    /// PlayerPrefs keys for the shared reference size, which defaults to 960x640 when unset.
    /// </summary>
    private const string ScreenWidth  = "UIScreenPosition_screenWidth";
    private const string ScreenHeight = "UIScreenPosition_screenHeight";

	private UIRoot		m_root;
	private UICamera	m_uiCamera;
	private UIAnchor	m_anchor;
	private bool		m_isWidget;
	private UILabel		m_lLabel;
	private bool		m_isLabel;

	private bool		m_setuped = false;

	[SerializeField]
	private Vector2		m_offset = Vector2.zero;			// 픽셀 단위의 오프셋
	[SerializeField]
	private Vector2		m_offsetRatio = Vector2.one;	// 픽셀 단위의 오프셋에 대한 배율
    /// <summary>
    /// Screen-pixel position, top-left origin and y down, kept in step with the transform by
    /// UpdateScreenPosition and UpdatePosition.
    /// </summary>
    [SerializeField]
	private Vector2		m_screenPosition = new Vector3();
    [SerializeField]
	private Vector2		m_scale = Vector2.one;
    [SerializeField]
	private bool		m_destroyOnPlay = true;

    public static int screenWidth
    {
        set
        {
            // Saved at once so the size persists. Existing objects are not moved until their next
            // conversion.
            PlayerPrefs.SetInt(ScreenWidth, value);
            PlayerPrefs.Save();
        }
        get
        {
            return PlayerPrefs.GetInt(ScreenWidth, 960);
        }
    }

    public static int screenHeight
    {
        set
        {
            PlayerPrefs.SetInt(ScreenHeight, value);
            PlayerPrefs.Save();
        }
        get
        {
            return PlayerPrefs.GetInt(ScreenHeight, 640);
        }
    }

    public static IntVector2 screenSize
    {
        set
        {
            // Writes width and height separately, each followed by its own save.
            screenWidth = value.x;
            screenHeight = value.y;
        }
        get
        {
            return new IntVector2(screenWidth, screenHeight);
        }
    }

    public Vector2 offset
    {
        get { return m_offset; }
    }

    public Vector2 offsetRatio
    {
        get { return m_offsetRatio; }
    }

    public Vector2 screenPosition
    {
        get { return m_screenPosition; }
    }

    public Vector2 scale
    {
        get { return m_scale; }
    }

    public bool destroyOnPlay
    {
        get { return m_destroyOnPlay; }
    }

    public bool isWidget
    {
        get { return m_isWidget; }
    }

    public bool isLabel
    {
        get { return m_isLabel; }
    }

	public static UIScreenPosition Find(GameObject gameObject)
	{
		return gameObject.GetComponent<UIScreenPosition>();
	}

	public static UIScreenPosition Find(Component component)
    {
        return UIScreenPosition.Find(component.gameObject);
    }

    public static UIScreenPosition Get(GameObject gameObject)
    {
        UIScreenPosition    sp = gameObject.GetComponent<UIScreenPosition>();
        // Only a newly added component is set up here; an existing one is returned as is and set
        // up lazily.
        if (sp == null)
        {
            sp = gameObject.AddComponent<UIScreenPosition>();
			sp.Setup();
        }
        return sp;
    }

    public static UIScreenPosition Get(Component component)
    {
        return UIScreenPosition.Get(component.gameObject);
    }
	
	void Start()
	{
		// With m_destroyOnPlay true, which is the default, the component removes itself in Start.
		if ( m_destroyOnPlay )
		{
	        Destroy(this);
	        return ;
		}
		
		this.Setup();
	}
	
	public void Setup()
	{
        if (m_root == null)
        {
            m_root = NGUITools.FindInParents<UIRoot>(gameObject);
        }

        if (m_uiCamera == null)
        {
            m_uiCamera = NGUITools.FindInParents<UICamera>(gameObject);
        }

        if (m_anchor == null)
        {
            m_anchor = NGUITools.FindInParents<UIAnchor>(gameObject);
        }

        if (m_lLabel == null)
        {
            m_lLabel = GetComponent<UILabel>();
        }
        m_isLabel = m_lLabel != null;

		m_setuped = true;

		// Overwrites m_screenPosition and m_scale from the current transform, replacing any
		// serialized values.
		UpdateScreenPosition();
	}
	
	public void UpdateScreenPosition()
	{
		if ( !m_setuped )
		{
			Setup();
		}
		Vector2 side = GetAnchorSideOffset();
		Vector3 pos = transform.localPosition;
		// Example with a Center anchor, a 960x640 screen and zero offset: side is (-480, 320), so
		// a local position of (100, 50) gives a screen position of (580, 270).
		m_screenPosition.x = pos.x - side.x - m_offset.x * m_offsetRatio.x;
		m_screenPosition.y = -pos.y + side.y - m_offset.y * m_offsetRatio.y;

		Vector3 scale	= transform.localScale;
		m_scale.x		= scale.x;
		m_scale.y		= scale.y;
	}

	public void UpdatePosition()
	{
		if ( !m_setuped )
		{
			Setup();
		}
		Vector2 side = GetAnchorSideOffset();
		Vector3 pos = transform.localPosition;
		// Inverse of UpdateScreenPosition. An offset of (10, 10) at ratio 1 moves local x by +10
		// and y by -10, that is right and down on screen.
		pos.x = m_screenPosition.x + side.x + m_offset.x * m_offsetRatio.x;
		pos.y = -m_screenPosition.y + side.y - m_offset.y * m_offsetRatio.y;
		transform.localPosition = pos;
	}

	public void UpdateScale()
	{
		if ( !m_setuped )
		{
			Setup();
		}
		Vector3 scale = transform.localScale;
		scale.x = m_scale.x;
		scale.y = m_scale.y;
		transform.localScale = scale;
	}

	public void SetOffset(float x, float y)
	{
		if ( !m_setuped )
		{
			Setup();
		}
		m_offset.x = x;
		m_offset.y = y;
		this.UpdatePosition();
	}

	public void SetOffsetRatio( float x, float y )
	{
		if ( !m_setuped )
		{
			Setup();
		}
		m_offsetRatio.x = x;
		m_offsetRatio.y = y;
		this.UpdatePosition();
	}
	
	public void SetPositionX(float x)
	{
		if ( !m_setuped )
		{
			Setup();
		}
		m_screenPosition.x = x;
		this.UpdatePosition();
	}

	public void SetPositionY(float y)
	{
		if ( !m_setuped )
		{
			Setup();
		}
		m_screenPosition.y = y;
		this.UpdatePosition();
	}

	public void SetPositionZ(float z)
	{
		if ( !m_setuped )
		{
			Setup();
		}
		// z is not part of the stored screen values and is written straight to the transform.
		Vector3 positon = transform.localPosition;
		positon.z		= z;
		transform.localPosition	= positon;
	}

	public void SetPosition(float x, float y)
	{
		if ( !m_setuped )
		{
			Setup();
		}
		m_screenPosition.x = x;
		m_screenPosition.y = y;
		this.UpdatePosition();
	}

	public void SetPosition(float x, float y, float z)
	{
		if ( !m_setuped )
		{
			Setup();
		}
		m_screenPosition.x = x;
		m_screenPosition.y = y;
		// z is set first so UpdatePosition, which reads localPosition, keeps it.
		SetPositionZ( z );
		this.UpdatePosition();
	}

	public void SetScale(float x, float y)
	{
		if ( !m_setuped )
		{
			Setup();
		}
		
		m_scale.x = x;
		m_scale.y = y;

		this.UpdateScale();
    }
    
	/// <summary>
	/// Returns the local coordinate of the reference screen's top-left corner relative to the
	/// anchor point. For example a Center anchor on 960x640 gives (-480, 320), and TopLeft gives
	/// (0, 0). No anchor, or a side not listed, also gives zero.
	/// </summary>
	private Vector2 GetAnchorSideOffset()
	{
		if ( m_anchor == null )
		{
			return Vector2.zero;
		}
		
		Vector2 sideOffset = Vector2.zero;
		if ( m_anchor.side == UIAnchor.Side.Bottom )
        {
            sideOffset.x = -UIScreenPosition.screenWidth * 0.5f;
            sideOffset.y = UIScreenPosition.screenHeight;
        }
        else if ( m_anchor.side == UIAnchor.Side.BottomLeft )
        {
            sideOffset.y = UIScreenPosition.screenHeight;
        }
        else if ( m_anchor.side == UIAnchor.Side.BottomRight )
        {
            sideOffset.x = -UIScreenPosition.screenWidth;
            sideOffset.y = UIScreenPosition.screenHeight;
        }
        else if ( m_anchor.side == UIAnchor.Side.Center )
        {
            sideOffset.x = -UIScreenPosition.screenWidth * 0.5f;
            sideOffset.y = UIScreenPosition.screenHeight * 0.5f;
        }
        else if ( m_anchor.side == UIAnchor.Side.Left )
        {
            sideOffset.y = UIScreenPosition.screenHeight * 0.5f;
		}
        else if ( m_anchor.side == UIAnchor.Side.Right )
        {
            sideOffset.x = -UIScreenPosition.screenWidth;
            sideOffset.y = UIScreenPosition.screenHeight * 0.5f;
		}
        else if ( m_anchor.side == UIAnchor.Side.Top )
        {
            sideOffset.x = -UIScreenPosition.screenWidth * 0.5f;
		}
        else if ( m_anchor.side == UIAnchor.Side.TopLeft )
        {
		}
        else if ( m_anchor.side == UIAnchor.Side.TopRight )
        {
            sideOffset.x = -UIScreenPosition.screenWidth;
		}
        return sideOffset;
	}

	/// <summary>
	/// The same table with an explicit side and size, so it needs no UIAnchor.
	/// </summary>
	public static Vector2 GetAnchorSideOffset(UIAnchor.Side side, float screenWidth, float screenHeight)
	{
		Vector2 sideOffset = Vector2.zero;
		if ( side == UIAnchor.Side.Bottom )
        {
            sideOffset.x = -screenWidth * 0.5f;
            sideOffset.y = screenHeight;
        }
        else if ( side == UIAnchor.Side.BottomLeft )
        {
            sideOffset.y = screenHeight;
        }
        else if ( side == UIAnchor.Side.BottomRight )
        {
            sideOffset.x = -screenWidth;
            sideOffset.y = screenHeight;
        }
        else if ( side == UIAnchor.Side.Center )
        {
            sideOffset.x = -screenWidth * 0.5f;
            sideOffset.y = screenHeight * 0.5f;
        }
        else if ( side == UIAnchor.Side.Left )
        {
            sideOffset.y = screenHeight * 0.5f;
		}
        else if ( side == UIAnchor.Side.Right )
        {
            sideOffset.x = -screenWidth;
            sideOffset.y = screenHeight * 0.5f;
		}
        else if ( side == UIAnchor.Side.Top )
        {
            sideOffset.x = -screenWidth * 0.5f;
		}
        else if ( side == UIAnchor.Side.TopLeft )
        {
		}
        else if ( side == UIAnchor.Side.TopRight )
        {
            sideOffset.x = -screenWidth;
		}
        return sideOffset;
	}
	
	public static Vector2 GetLocalPosition( GameObject gameObject, float x, float y )
	{
		// Treats (x, y) as a screen position under a centre anchor; with the defaults, (0, 0) maps
		// to (-480, 320).
		Vector2 offset = UIScreenPosition.GetAnchorSideOffset( UIAnchor.Side.Center, UIScreenPosition.screenWidth, UIScreenPosition.screenHeight );
		Vector2 rv = Vector2.zero;
		rv.x = x + offset.x;
		rv.y = -y + offset.y;
		return rv;	
	}
}
