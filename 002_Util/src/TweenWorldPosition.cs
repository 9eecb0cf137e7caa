/*
 * Moves an object in world space from its position at Begin to a target by linear blending each
 * update; the longer Begin overload also sets ignoreTimeScale and the easing method after the
 * tween has started.
 */
using UnityEngine;

/// <summary>
/// Tween the object's world position.
/// </summary>

[AddComponentMenu("NGUI/Tween/World Position")]
public class TweenWorldPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	Transform mTrans;

	public Transform cachedTransform
	{
		get
		{
			if (mTrans == null) mTrans = transform;
			return mTrans;
		}
	}

	public Vector3 position
	{
		get
		{
			return cachedTransform.position;
		}
		set
		{
			cachedTransform.position = value;
		}
	}

	/// <summary>
	/// Tween the value.
	/// </summary>

	override protected void OnUpdate (float factor, bool isFinished)
	{
		// With from (0,0,0), to (10,0,4) and factor 0.5 the object sits at (5,0,2).
		cachedTransform.position = from * (1f - factor) + to * factor;
	}

	/// <summary>
	/// Start the tweening operation.
	/// </summary>

	static public TweenWorldPosition Begin (GameObject go, float duration, Vector3 pos)
	{
		TweenWorldPosition comp = UITweener.Begin<TweenWorldPosition>(go, duration);

		comp.from = comp.position;
		comp.to = pos;
		// Zero or negative duration snaps to the target and disables the component.
		if (duration <= 0f)
		{
			comp.Sample(1f, true);
			comp.enabled = false;
		}
		return comp;
	}

	static public TweenWorldPosition Begin (GameObject go, float duration, Vector3 pos, bool ignoreTimeScale, Method method)
	{
		TweenWorldPosition comp = Begin(go, duration, pos);
		// These are set after Begin, so with zero duration the snap has already happened before
		// they apply.
		comp.ignoreTimeScale = ignoreTimeScale;
		comp.method = method;
		return comp;
	}
}
