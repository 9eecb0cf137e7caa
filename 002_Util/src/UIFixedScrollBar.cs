/*
 * Drives a scroll bar sprite from an NGUI draggable panel's scroll position and, the other way
 * round, scrolls the panel when the bar's background or foreground sprite is pressed or dragged.
 * Update copies each public field into its private mirror, and any change, including the panel
 * moving, sets m_isDirty so ForceUpdate recomputes the bar position from the panel's clip range
 * and content bounds. Touch handlers raycast the touch onto this object's plane, CenterOnPos turns
 * the hit into a 0 to 1 value, and UpdateForegroundPosition places the sprite and, for touches,
 * passes the value on to the panel.
 */
using UnityEngine;

/// <summary>
/// FixedScrollBar.
/// </summary>
[AddComponentMenu("NGUI/Interaction/Fixed Scroll Bar")]
[ExecuteInEditMode]
public class UIFixedScrollBar : MonoBehaviour
{
	public enum Direction
	{
		Horizontal,
		Vertical,
	}
	
	
	// Panel.
	private UIPanel				m_panel;

	// DraggablePanel.
	private UIDraggablePanel	m_draggablePanel;
	public UIDraggablePanel		draggablePanel = null;

	// Background.
	private UISprite			m_background;
	/// <summary>
	/// Bounds of the background relative to its parent, taken once when the sprite is assigned;
	/// UpdateForegroundPosition uses them as the ends of the track.
	/// </summary>
	private Bounds				m_backgroundBounds;
	public UISprite				background = null;

	// Foreground.
	private UISprite			m_foreground;
	private Bounds				m_foregroundBounds;
	public UISprite				foreground = null;

	// Panel position.
	private Vector3				m_panelPosition = Vector3.zero;

	// Direction.
	private Direction			m_direction = Direction.Vertical;
	public Direction			direction = Direction.Vertical;

	// Inverted.
	private bool				m_inverted;
	public bool					inverted = false;

	// IsDirty.
	private bool				m_isDirty = true;

	// Cached transform.
	private Transform			m_cachedTransform;
	public Transform			cachedTransform
	{
		get
		{
			if (null == m_cachedTransform)
			{
				m_cachedTransform = transform;
			}
			return m_cachedTransform;
		}
	}

	// Cached camera.
	private Camera				m_cachedCamera;
	public Camera				cachedCamera
	{
		get
		{
			if (null == m_cachedCamera)
			{
				// Found from this object's layer on first use; the touch handlers later replace it
				// with the camera that delivered the event.
				m_cachedCamera = NGUITools.FindCameraForLayer(gameObject.layer);
			}
			return m_cachedCamera;
		}
	}


	//============================================================
	// Function : override.
	//============================================================
	/// <summary>
	/// Start this instance.
	/// </summary>
	private void Start()
	{
		if(null == background)
		{
			BaseBehaviourBase.GetChild<UISprite>(gameObject, "Background", out background);
		}

		if(null == foreground)
		{
			BaseBehaviourBase.GetChild<UISprite>(gameObject, "Foreground", out foreground);
		}

		// This call does nothing until Update has picked up the panel, because m_panel is only
		// assigned in Update.
		ForceUpdate();
	}

	/// <summary>
	/// Update this instance.
	/// </summary>
	private void Update()
	{
		if (m_draggablePanel != draggablePanel)
		{
			m_draggablePanel = draggablePanel;
			m_isDirty = true;
		}

		if (null == m_panel && null != m_draggablePanel)
		{
			m_panel = m_draggablePanel.GetComponent<UIPanel>();
			m_isDirty = true;
		}

		if (null != m_panel)
		{
			Vector3 panelPosition = m_panel.cachedTransform.localPosition;

			if (m_panelPosition != panelPosition)
			{
				m_panelPosition = panelPosition;
				m_isDirty = true;
			}
		}

		if (m_background != background)
		{
			m_background = background;
			m_backgroundBounds = NGUIMath.CalculateRelativeWidgetBounds(m_background.cachedTransform.parent, m_background.cachedTransform);

			// Handlers are attached only when the sprite has a collider, so a sprite without one
			// never receives touches.
			if (null != background && null != background.collider)
			{
				UIEventListener listener = UIEventListener.Get(background.gameObject);
				listener.onPress += OnPressBackground;
				listener.onDrag += OnDragBackground;
			}

			m_isDirty = true;
		}

		if (m_foreground != foreground)
		{
			m_foreground = foreground;
			m_foregroundBounds = NGUIMath.CalculateRelativeWidgetBounds(m_foreground.cachedTransform.parent, m_foreground.cachedTransform);

			if (null != foreground && null != foreground.collider)
			{
				UIEventListener listener = UIEventListener.Get(foreground.gameObject);
				listener.onPress += OnPressForeground;
				listener.onDrag += OnDragForeground;
			}

			m_isDirty = true;
		}

		if (m_direction != direction)
		{
			m_direction = direction;
			m_isDirty = true;
		}

		if (m_inverted != inverted)
		{
			m_inverted = inverted;
			m_isDirty = true;
		}

		if (m_isDirty)
		{
			ForceUpdate();
		}
	}


	//============================================================
	// Function : property.
	//============================================================
	/// <summary>
	/// Gets a value indicating whether this instance should move panel.
	/// </summary>
	/// <value><c>true</c> if this instance should move panel; otherwise, <c>false</c>.</value>
	private bool shouldMovePanel
	{
		// False when there is no draggable panel or when the panel says its content need not move
		// on this bar's axis; both position updates stop there.
		get
		{
			bool result = false;
			if (null != m_draggablePanel)
			{
				if (m_direction == Direction.Horizontal)
				{
					result = m_draggablePanel.shouldMoveHorizontally;
				}
				else if (m_direction == Direction.Vertical)
				{
					result = m_draggablePanel.shouldMoveVertically;
				}
			}

			return result;
		}
	}


	//============================================================
	// Function.
	//============================================================
	/// <summary>
	/// Forces the update.
	/// </summary>
	private void ForceUpdate()
	{
		if (null == m_panel)
		{
			return;
		}

		// Bounds of all widgets under the panel in the panel's own space; with soft clipping the
		// range used for the total size is widened by the softness on each side.
		Bounds clipBounds = NGUIMath.CalculateRelativeWidgetBounds(m_panel.cachedTransform, m_panel.cachedTransform);
		Vector2 bgMinPos = clipBounds.min;
		Vector2 bgMaxPos = clipBounds.max;

		if (m_panel.clipping == UIDrawCall.Clipping.SoftClip)
		{
			Vector2 softness = m_panel.clipSoftness;
			bgMinPos -= softness;
			bgMaxPos += softness;
		}

		if (m_direction == Direction.Horizontal)
		{
			if (bgMaxPos.x > bgMinPos.x)
			{
				Vector4 clipRange = m_panel.clipRange;
				float half = clipRange.z * 0.5f;
				// minX is how much content lies left of the visible window and maxX how much lies
				// right, both as fractions of the total width. Example: content from -500 to 500
				// with the window centered at 0 and 400 wide gives 0.3 and 0.3, so the value is
				// 0.5.
				float minX = clipRange.x - half - clipBounds.min.x;
				float maxX = clipBounds.max.x - half - clipRange.x;
				float bgSize = bgMaxPos.x - bgMinPos.x;

				minX = Mathf.Clamp01(minX / bgSize);
				maxX = Mathf.Clamp01(maxX / bgSize);

				float scrollBarSize = minX + maxX;
				// If the content fits, both fractions clamp to 0 and the value falls back to 0
				// instead of dividing by nearly zero.
				float scrollBarValue = (scrollBarSize > 0.001f) ? minX / scrollBarSize : 0f;
				UpdateForegroundPosition(scrollBarValue, false);
			}
		}
		else if (m_direction == Direction.Vertical)
		{
			if (bgMaxPos.y > bgMinPos.y)
			{
				Vector4 clipRange = m_panel.clipRange;
				float half = clipRange.w * 0.5f;
				float minY = clipRange.y - half - bgMinPos.y;
				float maxY = bgMaxPos.y - half - clipRange.y;
				float bgSize = bgMaxPos.y - bgMinPos.y;

				minY = Mathf.Clamp01(minY / bgSize);
				maxY = Mathf.Clamp01(maxY / bgSize);

				float scrollBarSize = minY + maxY;
				// Vertical values are flipped so 0 means the top. Example without soft clipping:
				// content from -500 to 500, window centered at y 300 and 400 tall gives minY 0.6
				// and maxY 0, so the value is 0.
				float scrollBarValue = (scrollBarSize > 0.001f) ? 1f - minY / scrollBarSize : 0f;
				UpdateForegroundPosition(scrollBarValue, false);
			}
		}
		m_isDirty = false;
	}

	/// <summary>
	/// Updates the foreground position.
	/// </summary>
	/// <param name="value">Value.</param>
	/// <param name="updatePanel">If set to <c>true</c> update panel.</param>
	private void UpdateForegroundPosition(float value, bool updatePanel)
	{
		if(null == m_background)
		{
			return;
		}

		if(null == m_foreground)
		{
			return;
		}

		if (false == shouldMovePanel)
		{
			return;
		}

		value = Mathf.Clamp01(value);

		float fromX = 0f;
		float toX = 1f;
		Vector3 scrollBarPosition = m_foreground.cachedTransform.localPosition;

		if (m_direction == Direction.Horizontal)
		{
			// fromX aligns the two left edges and toX the two right edges, so value 0 puts the
			// foreground at the left end of the background and 1 at the right end; inverted swaps
			// the ends.
			fromX = m_backgroundBounds.min.x - m_foregroundBounds.min.x;
			toX = m_backgroundBounds.max.x - m_foregroundBounds.max.x;
			scrollBarPosition.x = Mathf.Lerp(fromX, toX, (m_inverted ? 1f - value : value));
		}
		else if (m_direction == Direction.Vertical)
		{
			// Vertically 0 aligns the tops and 1 the bottoms, matching the top-is-0 value from
			// ForceUpdate.
			fromX = m_backgroundBounds.max.y - m_foregroundBounds.max.y;
			toX = m_backgroundBounds.min.y - m_foregroundBounds.min.y;
			scrollBarPosition.y = Mathf.Lerp(fromX, toX, (m_inverted ? 1f - value : value));
		}

		m_foreground.cachedTransform.localPosition = scrollBarPosition;

		if (updatePanel)
		{
			UpdatePanelPosition(value);
		}
	}

	/// <summary>
	/// Updates the panel position.
	/// </summary>
	/// <param name="value">Value.</param>
	private void UpdatePanelPosition(float value)
	{
		if (false == shouldMovePanel)
		{
			return;
		}

		if (m_direction == Direction.Horizontal)
		{
			m_draggablePanel.SetDragAmount(value, 0f, false);
		}
		else if (m_direction == Direction.Vertical)
		{
			m_draggablePanel.SetDragAmount(0f, value, false);
		}
	}

	/// <summary>
	/// Centers the on position.
	/// </summary>
	/// <param name="localPos">Local position.</param>
	private void CenterOnPos(Vector2 localPos)
	{
		if(null == m_background || null == m_foreground)
		{
			return;
		}

		// The track length is the background size minus the foreground size, starting half a track
		// before the background center. Example: background 300 wide, foreground 100, centered at
		// 0 gives a 200 track from -100, so a touch at x 50 yields 0.75.
		Bounds fromBounds = NGUIMath.CalculateRelativeInnerBounds(cachedTransform, m_background);
		Bounds toBounds = NGUIMath.CalculateRelativeInnerBounds(cachedTransform, m_foreground);

		if (m_direction == Direction.Horizontal)
		{
			float fromX = fromBounds.size.x - toBounds.size.x;
			float halfX = fromX * 0.5f;
			float fromMinX = fromBounds.center.x - halfX;
			float toValue = (fromX > 0) ? (localPos.x - fromMinX) / fromX : 0f;
			// The value is flipped here and flipped again inside UpdateForegroundPosition, so with
			// inverted set the sprite still lands under the touch while the panel receives the
			// inverted amount.
			float value = m_inverted ? 1f - toValue : toValue;
			UpdateForegroundPosition(value, true);
		}
		else
		{
			float fromY = fromBounds.size.y - toBounds.size.y;
			float halfY = fromY * 0.5f;
			float fromMinY = fromBounds.center.y - halfY;
			// Vertically the value is measured from the top, so a touch near the top of the track
			// gives 0.
			float toValue = (fromY > 0) ? 1f - (localPos.y - fromMinY) / fromY : 0f;
			float value = m_inverted ? 1f - toValue : toValue;
			UpdateForegroundPosition(value, true);
		}
	}

	/// <summary>
	/// Reposition the specified screenPos.
	/// </summary>
	/// <param name="screenPos">Screen position.</param>
	private void Reposition(Vector2 screenPos)
	{
		Transform trans = cachedTransform;
		// The plane passes through this object and faces along its back direction, so the touch
		// ray is hit on the bar's own surface and then converted into its local space.
		Plane m_plane = new Plane(trans.rotation * Vector3.back, trans.position);

		Ray ray = cachedCamera.ScreenPointToRay(screenPos);

		float distance;

		// A ray parallel to the plane or pointing away from it gives no hit, and the touch is
		// ignored.
		if (false == m_plane.Raycast(ray, out distance))
		{
			return;
		}

		CenterOnPos(trans.InverseTransformPoint(ray.GetPoint(distance)));
	}

	//============================================================
	// Function : event.
	//============================================================
	/// <summary>
	/// Raises the press background event.
	/// </summary>
	/// <param name="go">Go.</param>
	/// <param name="isPressed">If set to <c>true</c> is pressed.</param>
	private void OnPressBackground(GameObject go, bool isPressed)
	{
		// Each handler switches to the camera that sent the event before raycasting; pressing and
		// releasing both reposition the bar, since isPressed is not checked.
		m_cachedCamera = UICamera.currentCamera;
		Reposition(UICamera.lastTouchPosition);
	}

	/// <summary>
	/// Raises the drag background event.
	/// </summary>
	/// <param name="go">Go.</param>
	/// <param name="delta">Delta.</param>
	private void OnDragBackground(GameObject go, Vector2 delta)
	{
		m_cachedCamera = UICamera.currentCamera;
		Reposition(UICamera.lastTouchPosition);
	}

	/// <summary>
	/// Raises the press foreground event.
	/// </summary>
	/// <param name="go">Go.</param>
	/// <param name="isPressed">If set to <c>true</c> is pressed.</param>
	private void OnPressForeground(GameObject go, bool isPressed)
	{
		m_cachedCamera = UICamera.currentCamera;
		Reposition(UICamera.lastTouchPosition);
	}

	/// <summary>
	/// Raises the drag foreground event.
	/// </summary>
	/// <param name="go">Go.</param>
	/// <param name="delta">Delta.</param>
	private void OnDragForeground(GameObject go, Vector2 delta)
	{
		m_cachedCamera = UICamera.currentCamera;
		Reposition(UICamera.lastTouchPosition);
	}
}
