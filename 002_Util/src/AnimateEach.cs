/*
 * Slides or fades groups of UI objects in and out together. PlayAll records the direction, starts
 * the Right, Left, Bottom and Alpha groups, and returns true if any of them tweened something.
 * Each Play method handles only non-null objects that are active in the hierarchy. Slides cover
 * the full window width or height, taken from uiManager's topRight and bottomLeft anchors. Forward
 * enters from offscreen to the current position, and backward leaves from it. Init snaps objects
 * back to their tweeners' from values unless the last PlayAll went forward.
 */
using UnityEngine;

public class AnimateEach : BaseBehaviour {

	public	GameObject[]	Alpha;
	public	GameObject[]	Left;
	public	GameObject[]	Right;
	public	GameObject[]	Bottom;
	
	/// <summary>
	/// Direction of the last PlayAll. It is false until PlayAll is first called, and after a
	/// forward play Init does nothing.
	/// </summary>
	private bool	m_lastDirection;
	public	bool	PlayAll(float duration, bool forward)
	{
		m_lastDirection	= forward;
		bool	result1	= PlayRight(duration,forward);
		bool	result2	= PlayLeft(duration,forward);
		bool	result3	= PlayBottom(duration,forward);
		bool	result4	= PlayAlpha(duration,forward);

		// Results are collected before combining, so every group plays; the short-circuit in the
		// return cannot skip one.
		return	result1 || result2 || result3 || result4;
	}

	public	bool	PlayRight(float duration, bool forward)
	{
		bool	played	= false;

		// Horizontal distance between the window's corner anchors; moving by it takes an object a
		// full screen width away.
		float	windowWidth	= uiManager.topRight.localPosition.x - uiManager.bottomLeft.localPosition.x;
		foreach(GameObject obj in Right)
		{
			if(obj != null && obj.activeInHierarchy)
			{
				UITweener	tweener	= null;
				
				Vector3		from	= Vector3.zero;
				Vector3		to		= Vector3.zero;

				// Example: x 100 and width 1280. Forward tweens from 1380 to 100, and backward
				// tweens from 100 to 1380.
				if(forward)
				{
					to		= obj.transform.localPosition;
					from	= to + new Vector3(windowWidth, 0f, 0f);
				}
				else
				{
					from	= obj.transform.localPosition;
					to		= from + new Vector3(windowWidth, 0f, 0f);
				}

				// TweenPosition.Begin starts from the current position, so the object is moved to
				// the start point first.
				obj.transform.localPosition = from;
				tweener	= TweenPosition.Begin(obj, duration, to);
				tweener.method	=	UITweener.Method.EaseInOut;
				
				played	= true;
			}
		}
		
		return	played;
	}

	public	bool	PlayLeft(float duration, bool forward)
	{
		bool	played	= false;

		float	windowWidth	= uiManager.topRight.localPosition.x - uiManager.bottomLeft.localPosition.x;
		// Mirror of PlayRight: objects come in from the left and leave toward it.
		foreach(GameObject obj in Left)
		{
			if(obj != null && obj.activeInHierarchy)
			{
				UITweener	tweener	= null;
				
				Vector3		from	= Vector3.zero;
				Vector3		to		= Vector3.zero;

				if(forward)
				{
					to		= obj.transform.localPosition;
					from	= to - new Vector3(windowWidth, 0f, 0f);
				}
				else
				{
					from	= obj.transform.localPosition;
					to		= from - new Vector3(windowWidth, 0f, 0f);
				}
				
				obj.transform.localPosition = from;
				tweener	= TweenPosition.Begin(obj, duration, to);
				tweener.method	=	UITweener.Method.EaseInOut;
				
				played	= true;
			}
		}
		
		return	played;
	}

	public	bool	PlayBottom(float duration, bool forward)
	{
		bool	played	= false;

		float	windowHeight	= uiManager.topRight.localPosition.y - uiManager.bottomLeft.localPosition.y;
		// Vertical counterpart: objects come in from below and leave downward by one window
		// height.
		foreach(GameObject obj in Bottom)
		{
			if(obj != null && obj.activeInHierarchy)
			{
				UITweener	tweener	= null;
				
				Vector3		from	= Vector3.zero;
				Vector3		to		= Vector3.zero;

				if(forward)
				{
					to		= obj.transform.localPosition;
					from	= to - new Vector3(0f, windowHeight, 0f);
				}
				else
				{
					from	= obj.transform.localPosition;
					to		= from - new Vector3(0f, windowHeight, 0f);
				}
				
				obj.transform.localPosition = from;
				tweener	= TweenPosition.Begin(obj, duration, to);
				tweener.method	=	UITweener.Method.EaseInOut;
				
				played	= true;
			}
		}
		
		return	played;
	}

	public	bool	PlayAlpha(float duration, bool forward)
	{
		bool	played	= false;
		foreach(GameObject obj in Alpha)
		{
			if(obj != null && obj.activeInHierarchy)
			{
				UITweener tweener = null;

				// Forward uses the From helper with alpha 0, and backward uses the To helper with
				// alpha 0, applied to the object's children.
				if(forward)
					tweener	= TweenAlphaChildrenFrom(obj, duration, 0f, UITweener.Method.Linear, true);
				else
					tweener	= TweenAlphaChildren(obj, duration, 0f, UITweener.Method.Linear, true, true);
				
				played	= true;
			}
		}
		
		return	played;
	}

	public	void	Init()
	{
		if(m_lastDirection == true)
			return;

		InitRight();
		InitLeft();
		InitBottom();
		InitAlpha();
	}

	private	void	InitRight()
	{
		foreach(GameObject obj in Right)
		{
			if(obj != null && obj.GetComponent<TweenPosition>() != null)
			{
				// After a backward slide the tween's from is the position the object slid out
				// from, so this returns it there.
				obj.transform.localPosition	= obj.GetComponent<TweenPosition>().from;
			}
		}
	}

	private	void	InitLeft()
	{
		foreach(GameObject obj in Left)
		{
			if(obj != null && obj.GetComponent<TweenPosition>() != null)
			{
				obj.transform.localPosition	= obj.GetComponent<TweenPosition>().from;
			}
		}
	}

	private	void	InitBottom()
	{
		foreach(GameObject obj in Bottom)
		{
			if(obj != null && obj.GetComponent<TweenPosition>() != null)
			{
				obj.transform.localPosition	= obj.GetComponent<TweenPosition>().from;
			}
		}
	}

	private	void	InitAlpha()
	{
		foreach(GameObject obj in Alpha)
		{
			if(obj != null)
			{
				// Covers the object's own widget and those of its active children.
				UIWidget[]	uiWidgetList	= obj.GetComponentsInChildren<UIWidget>();
				foreach(UIWidget uiWidget in uiWidgetList)
				{
					if(uiWidget.GetComponent<TweenAlpha>() != null)
					{
						// Keeps RGB and sets only alpha, taken from the widget's TweenAlpha.
						uiWidget.color	= new Color(uiWidget.color.r, uiWidget.color.g, uiWidget.color.b,uiWidget.GetComponent<TweenAlpha>().from);
					}
				}
			}
		}
	}
}
