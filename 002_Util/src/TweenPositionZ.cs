/*
 * Moves an object along its local z axis only; Begin takes the current local position as from and
 * the passed vector as to, and updates read the live position so x and y are never overwritten.
 */
using UnityEngine;

/// <summary>
/// Tween the object's local position.
/// </summary>

[AddComponentMenu("NGUI/Tween/PositionX")]
public class TweenPositionZ : UITweener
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
        Vector3 v = cachedTransform.localPosition;
        // With from.z 2, to.z 6 and factor 0.75 this gives 2*0.25 + 6*0.75 = 5.
        v.z = (from.z) * (1f - factor) + (to.z) * factor;        
        cachedTransform.localPosition = v;
    }
        
    static public TweenPositionZ Begin(GameObject go, float duration, Vector3 pos)
    {
        TweenPositionZ comp = UITweener.Begin<TweenPositionZ>(go, duration);

        comp.from = comp.position;
        comp.to = pos;

        // Non-positive duration jumps to the final z and switches the component off.
        if (duration <= 0f)
        {
            comp.Sample(1f, true);
            comp.enabled = false;
        }
        return comp;
    }
}
