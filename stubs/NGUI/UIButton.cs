// Stand-in for NGUI's UIButton: a clickable object that can be enabled or disabled (its collider's state);
// the target widget shows its first color when enabled and disabledColor when disabled.
using UnityEngine;

public class UIButton : MonoBehaviour
{
	public GameObject tweenTarget;
	public Color disabledColor = Color.grey;

	bool mInitDone = false;
	Color mDefaultColor = Color.white;

	/// <summary>
	/// The button is enabled while its collider is (a touch reaches only an enabled collider), however the
	/// collider was turned on or off.
	/// </summary>
	public bool isEnabled
	{
		get
		{
			Collider col = GetComponent<Collider>();
			return col != null && col.enabled;
		}
		set
		{
			Collider col = GetComponent<Collider>();
			if (col == null) return;
			if (col.enabled != value)
			{
				col.enabled = value;
				UpdateColor(value, false);
			}
		}
	}

	/// <summary>
	/// Sets the target widget's color for the state, at once or with a short color tween.
	/// </summary>
	public void UpdateColor(bool shouldBeEnabled, bool immediate)
	{
		GameObject target = (tweenTarget != null) ? tweenTarget : gameObject;
		UIWidget widget = target.GetComponent<UIWidget>();
		if (widget == null) return;

		if (!mInitDone)
		{
			mInitDone = true;
			mDefaultColor = widget.color;
		}
		Color c = shouldBeEnabled ? mDefaultColor : disabledColor;
		if (immediate)
		{
			widget.color = c;
			TweenColor tc = target.GetComponent<TweenColor>();
			if (tc != null) tc.enabled = false;
		}
		else TweenColor.Begin(target, 0.15f, c);
	}
}
