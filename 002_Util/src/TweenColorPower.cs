using UnityEngine;

/// <summary>
/// Tween the widget's color power.
/// </summary>

[AddComponentMenu("NGUI/Tween/ColorPower")]
public class TweenColorPower : UITweener
{
	/// <summary>
	///  TweenColorPower from
	/// </summary>
	public float from = 1.0f;

	/// <summary>
	///  TweenColorPower to
	/// </summary>
	public float to = 1.0f;

	Transform mTrans;
	UIWidget mWidget;

	/// <summary>
	///  TweenColorPower target
	/// </summary>
	public float colorPower
	{
		get
		{
			// A missing widget reads as 0, so Begin would then tween from 0.
			return mWidget != null ? mWidget.colorPower : 0.0f;
		}
		set
		{
			if (mWidget != null) 
			{
				mWidget.colorPower = value;
				// The widget must be marked as changed so that NGUI redraws it with the new value.
				mWidget.MarkAsChanged ();
			}
		}
	}

	/// <summary>
	/// The widget may sit on a child; if none is found, colorPower reads 0 and writes are ignored.
	/// </summary>
	void Awake() { mWidget = GetComponentInChildren<UIWidget>(); }

	/// <summary>
	/// Tween the value.
	/// </summary>

	override protected void OnUpdate (float factor, bool isFinished) { colorPower = Mathf.Lerp(from, to, factor); }

	/// <summary>
	/// Start the tweening operation.
	/// </summary>

	static public TweenColorPower Begin (GameObject go, float duration, float colorPower)
	{
		TweenColorPower comp = UITweener.Begin<TweenColorPower>(go, duration);
		// Starts from the widget's current value. Awake has already run for a newly added
		// component, so mWidget is set by this point.
		comp.from = comp.colorPower;
		comp.to = colorPower;

		// A non-positive duration jumps straight to the target and stops the tween.
		if (duration <= 0f)
		{
			comp.Sample(1f, true);
			comp.enabled = false;
		}
		return comp;
	}
}
