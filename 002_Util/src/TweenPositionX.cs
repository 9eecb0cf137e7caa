/*
 * Slides an object's local x coordinate while keeping y and z: Begin captures the whole current
 * local position as from, and each update rewrites only x by linear blending.
 */
using UnityEngine;

/// <summary>
/// Tween the object's local position.
/// </summary>

[AddComponentMenu("NGUI/Tween/PositionX")]
public class TweenPositionX : UITweener
{
	public Vector3 from;
	public Vector3 to;

    Transform mTrans;

    public Transform cachedTransform { get { if (mTrans == null) mTrans = transform; return mTrans; } }

    public Vector3 position
    {
        get
        {
            return cachedTransform.localPosition;
        }
        set
        {
            cachedTransform.localPosition = value;
        }
    }
    
	/// <summary>
	/// Tween the value.
	/// </summary>

	override protected void OnUpdate (float factor, bool isFinished) { 
        // Reading the current position on every step keeps whatever y and z other code has set
        // meanwhile.
        Vector3 v = cachedTransform.localPosition;
        // With from.x 0, to.x 100 and factor 0.25 this gives 0*0.75 + 100*0.25 = 25.
        v.x = (from.x) * (1f - factor) + (to.x) * factor;        
        cachedTransform.localPosition = v;
    }

	/// <summary>
	/// Start the tweening operation.
	/// </summary>

    static public TweenPositionX Begin(GameObject go, float duration, float posX)
	{
        Vector3 pos = go.transform.localPosition;
        // Copies the current local position and replaces only x, so the y and z of to match the
        // start.
        pos.x = (posX);       

        return Begin(go, duration, pos);
    }

    static public TweenPositionX Begin(GameObject go, float duration, Vector3 pos)
    {
        TweenPositionX comp = UITweener.Begin<TweenPositionX>(go, duration);

        comp.from = comp.position;
		comp.to = pos;

		// Zero or negative duration applies the end value at once and disables the component.
		if (duration <= 0f)
		{
			comp.Sample(1f, true);
			comp.enabled = false;
		}
		return comp;
	}
}
