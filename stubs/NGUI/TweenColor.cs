// Stand-in for NGUI's TweenColor: tweens the color of the object's widget from `from` to `to`.
using UnityEngine;

public class TweenColor : UITweener
{
	public Color from = Color.white;
	public Color to = Color.white;

	UIWidget mWidget;

	/// <summary>
	/// Only a UIWidget is tweened here; NGUI's TweenColor also tweens a Light or a renderer's
	/// material.
	/// </summary>
	public Color color
	{
		get
		{
			if (mWidget == null) mWidget = GetComponent<UIWidget>();
			return (mWidget != null) ? mWidget.color : Color.black;
		}
		set
		{
			if (mWidget == null) mWidget = GetComponent<UIWidget>();
			if (mWidget != null) mWidget.color = value;
		}
	}

	override protected void OnUpdate(float factor, bool isFinished)
	{
		color = Color.Lerp(from, to, factor);
	}

	static public TweenColor Begin(GameObject go, float duration, Color color)
	{
		TweenColor comp = UITweener.Begin<TweenColor>(go, duration);
		comp.from = comp.color;
		comp.to = color;

		if (duration <= 0f)
		{
			comp.Sample(1f, true);
			comp.enabled = false;
		}
		return comp;
	}
}
