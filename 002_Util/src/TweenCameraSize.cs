/*
 * Animates a camera's orthographic size: Begin records the camera's current size as from and the
 * requested size as to, and each update blends linearly between them by the tween factor.
 */
using UnityEngine;

public class TweenCameraSize : UITweener
{
	public float from;
	public float to;
	public Camera target;

	/// <summary>
	/// Tween's current value.
	/// </summary>

	public float orthographicSize { get { return target.orthographicSize; } set { target.orthographicSize = value; } }

	/// <summary>
	/// Tween the value.
	/// </summary>

	override protected void OnUpdate (float factor, bool isFinished) { target.orthographicSize = from * (1f - factor) + to * factor; }

	/// <summary>
	/// Start the tweening process.
	/// </summary>

	static public TweenCameraSize Begin (Camera camera, float duration, float orthographicSize)
	{
		TweenCameraSize comp = UITweener.Begin<TweenCameraSize>(camera.gameObject, duration);
		comp.target = camera;
		comp.from = comp.orthographicSize;
		comp.to = orthographicSize;

		// A duration of zero or less samples the end at once, so the camera takes the target size
		// immediately and the component is disabled.
		if (duration <= 0f)
		{
			comp.Sample(1f, true);
			comp.enabled = false;
		}
		return comp;
	}
}
