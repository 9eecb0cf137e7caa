using UnityEngine;

/// <summary>
/// Long press of a collider: onLongClick fires once when the object stays pressed for interval
/// seconds. Releasing or dragging before that cancels it.
/// </summary>
public class LongClickEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);

	public VoidDelegate onLongClick;
	public float interval = 0.5f;

	private bool m_isPressed = false;
	private float m_pressTime = 0f;

	void OnPress(bool isPressed)
	{
		m_isPressed = isPressed;
		m_pressTime = Time.realtimeSinceStartup;
	}

	void OnDrag(Vector2 delta)
	{
		m_isPressed = false;
	}

	void OnDisable()
	{
		m_isPressed = false;
	}

	void Update()
	{
		if (!m_isPressed) return;
		if (Time.realtimeSinceStartup - m_pressTime < interval) return;

		m_isPressed = false;
		if (onLongClick != null) onLongClick(gameObject);
	}

	/// <summary>
	/// Returns the object's listener, adding one when it has none.
	/// </summary>
	static public LongClickEventListener Get(GameObject go)
	{
		return BaseBehaviourBase.GetOrAddComponent<LongClickEventListener>(go);
	}
}
