// Stand-in for NGUI's UIEventListener: turns the touch messages an object receives into delegate calls.
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);
	public delegate void BoolDelegate(GameObject go, bool state);
	public delegate void VectorDelegate(GameObject go, Vector2 delta);
	public delegate void InputDelegate(UIInput input);

	public VoidDelegate onClick;
	public VoidDelegate onSubmit;
	public BoolDelegate onHover;
	public BoolDelegate onPress;
	public VectorDelegate onDrag;
	public InputDelegate onInputChanged;

	void OnClick() { if (onClick != null) onClick(gameObject); }
	void OnSubmit() { if (onSubmit != null) onSubmit(gameObject); }
	void OnHover(bool isOver) { if (onHover != null) onHover(gameObject, isOver); }
	void OnPress(bool isPressed) { if (onPress != null) onPress(gameObject, isPressed); }
	void OnDrag(Vector2 delta) { if (onDrag != null) onDrag(gameObject, delta); }
	void OnInputChanged(UIInput input) { if (onInputChanged != null) onInputChanged(input); }

	/// <summary>
	/// Returns the object's listener, adding one when it has none.
	/// </summary>
	static public UIEventListener Get(GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		if (listener == null) listener = go.AddComponent<UIEventListener>();
		return listener;
	}
}
