// Stand-in for NGUI's UIWidget: base of the drawable UI elements. Keeps color, alpha, depth and pivot;
// its size is its transform's scale times relativeSize. Nothing is drawn, so mChanged (which tells the
// renderer to rebuild a widget) is only set, by MarkAsChanged and the project's widgets, never read.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public enum Pivot
	{
		TopLeft,
		Top,
		TopRight,
		Left,
		Center,
		Right,
		BottomLeft,
		Bottom,
		BottomRight,
	}

	[HideInInspector, SerializeField] protected Color mColor = Color.white;
	[HideInInspector, SerializeField] protected Pivot mPivot = Pivot.Center;
	[HideInInspector, SerializeField] protected int mDepth = 0;
	[HideInInspector, SerializeField] protected float mColorPower = 1f;

	protected bool mChanged = true;
	protected UIPanel mPanel;

	Transform mTrans;
	GameObject mGo;

	public Color color
	{
		get { return mColor; }
		set { mColor = value; }
	}

	public float alpha
	{
		get { return mColor.a; }
		set { mColor.a = value; }
	}

	/// <summary>
	/// Brightness factor applied to the color.
	/// </summary>
	public float colorPower
	{
		get { return mColorPower; }
		set { mColorPower = value; }
	}

	public int depth
	{
		get { return mDepth; }
		set { mDepth = value; }
	}

	public Pivot pivot
	{
		get { return mPivot; }
		set { mPivot = value; }
	}

	/// <summary>
	/// Where the widget's rectangle starts relative to its position, in widget sizes: x from 0 (left pivots)
	/// to -1 (right pivots), y from 0 (top pivots) to 1 (bottom pivots).
	/// </summary>
	public Vector2 pivotOffset
	{
		get
		{
			Vector2 v = Vector2.zero;
			if (mPivot == Pivot.Top || mPivot == Pivot.Center || mPivot == Pivot.Bottom) v.x = -0.5f;
			else if (mPivot == Pivot.TopRight || mPivot == Pivot.Right || mPivot == Pivot.BottomRight) v.x = -1f;
			if (mPivot == Pivot.Left || mPivot == Pivot.Center || mPivot == Pivot.Right) v.y = 0.5f;
			else if (mPivot == Pivot.BottomLeft || mPivot == Pivot.Bottom || mPivot == Pivot.BottomRight) v.y = 1f;
			return v;
		}
	}

	public GameObject cachedGameObject { get { if (mGo == null) mGo = gameObject; return mGo; } }
	public Transform cachedTransform { get { if (mTrans == null) mTrans = transform; return mTrans; } }

	public virtual Material material { get { return null; } }

	/// <summary>
	/// Size of the widget in local units before the transform's scale.
	/// </summary>
	public virtual Vector2 relativeSize { get { return Vector2.one; } }

	public virtual void MarkAsChanged()
	{
		mChanged = true;
	}

	/// <summary>
	/// Snaps the position and scale to whole pixels.
	/// </summary>
	public virtual void MakePixelPerfect()
	{
		Vector3 pos = cachedTransform.localPosition;
		pos.x = Mathf.RoundToInt(pos.x);
		pos.y = Mathf.RoundToInt(pos.y);
		pos.z = Mathf.RoundToInt(pos.z);
		cachedTransform.localPosition = pos;

		Vector3 scale = cachedTransform.localScale;
		scale.x = Mathf.RoundToInt(scale.x);
		scale.y = Mathf.RoundToInt(scale.y);
		scale.z = 1f;
		cachedTransform.localScale = scale;
	}

	/// <summary>
	/// Geometry of the widget for the renderer, which is not rebuilt here.
	/// </summary>
	public virtual void OnFill(BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols) { }

	protected void RemoveFromPanel()
	{
		mPanel = null;
		mChanged = true;
	}

	protected virtual void OnEnable()
	{
		// The panel the widget belongs to: the nearest UIPanel at or above it.
		mPanel = NGUITools.FindInParents<UIPanel>(cachedGameObject);
		mChanged = true;
	}

	protected virtual void OnDisable()
	{
		RemoveFromPanel();
	}

	void Start()
	{
		OnStart();
	}

	protected virtual void OnStart() { }
}
