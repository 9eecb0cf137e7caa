// Stand-in for NGUI's UIScrollBar: keeps a scroll position from 0 to 1 and calls onChange when it changes;
// a draggable panel that owns the bar follows it.
using UnityEngine;

public class UIScrollBar : MonoBehaviour
{
	public delegate void OnScrollBarChange(UIScrollBar sb);
	public delegate void OnDragFinished();

	[HideInInspector, SerializeField] UISprite mFG;
	[HideInInspector, SerializeField] float mScroll = 0f;

	public OnScrollBarChange onChange;
	public OnDragFinished onDragFinished;

	public UISprite foreground
	{
		get { return mFG; }
		set { mFG = value; }
	}

	public float scrollValue
	{
		get { return mScroll; }
		set
		{
			float val = Mathf.Clamp01(value);
			if (mScroll != val)
			{
				mScroll = val;
				if (onChange != null) onChange(this);
			}
		}
	}
}
