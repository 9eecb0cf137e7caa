/*
 * Keeps one reference TweenColor for each TweenType and copies its current progress and direction
 * onto other tweens, so separately created effects animate in step. SyncTween supports every type
 * but None. SyncGlow supports only the three pingpong types and leaves the glow untouched for any
 * other type.
 */
using UnityEngine;

/// <summary>
///  Sync activationTime contorls for easier management
/// </summary>
public class TweenSyncCtrlUI : BaseBehaviour
{
    public enum TweenType
    {
        None,
        loop_1p2sec,
        loop_1p5sec,
        loop_2sec,
        pingpong_0p7sec,
        pingpong_0p9sec,
        pingpong_1sec,
        loop_1sec_timescale,
    }

    [SerializeField] TweenColor loop_1p2sec;
    [SerializeField] TweenColor loop_1p5sec;
    [SerializeField] TweenColor loop_2sec;
    [SerializeField] TweenColor pingpong_0p7sec;
    [SerializeField] TweenColor pingpong_0p9sec;
    [SerializeField] TweenColor pingpong_1sec;
    [SerializeField] TweenColor loop_1sec_timescale;

    public void SyncTween(UITweener targetTweener, TweenType tweenType)
    {
        if (tweenType == TweenType.None)
            return;

        UITweener sourceTweener = null;
        // Maps the enum value to the serialized reference tween of the same name.
        if (tweenType == TweenType.loop_1sec_timescale)
            sourceTweener = loop_1sec_timescale;
        else if (tweenType == TweenType.loop_1p2sec)
            sourceTweener = loop_1p2sec;
        else if (tweenType == TweenType.loop_1p5sec)
            sourceTweener = loop_1p5sec;
        else if (tweenType == TweenType.loop_2sec)
            sourceTweener = loop_2sec;
        else if (tweenType == TweenType.pingpong_0p7sec)
            sourceTweener = pingpong_0p7sec;
        else if (tweenType == TweenType.pingpong_0p9sec)
            sourceTweener = pingpong_0p9sec;
        else if (tweenType == TweenType.pingpong_1sec)
            sourceTweener = pingpong_1sec;

        // A reference left unassigned in the inspector also ends here, leaving the target
        // unchanged.
        if (sourceTweener == null)
            return;

        // Copying both the factor and the direction puts the target at the same point and heading
        // of its cycle.
        targetTweener.tweenFactor = sourceTweener.tweenFactor;
        targetTweener.direction = sourceTweener.direction;
    }

    public void SyncGlow(GlowAnimation targetGlow, TweenType tweenType)
    {
        if (tweenType == TweenType.None)
            return;

        UITweener sourceTweener = null;
        if (tweenType == TweenType.pingpong_0p7sec)
            sourceTweener = pingpong_0p7sec;
        else if (tweenType == TweenType.pingpong_0p9sec)
            sourceTweener = pingpong_0p9sec;
        else if (tweenType == TweenType.pingpong_1sec)
            sourceTweener = pingpong_1sec;

        if (sourceTweener == null)
            return;

        // The glow gets the same factor and direction through its own SetValue instead of a
        // tweener.
        targetGlow.SetValue(sourceTweener.tweenFactor, sourceTweener.direction);
    }
}
