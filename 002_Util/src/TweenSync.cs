/*
 * Hands a tween or glow animation to uiManager.tweenSyncCtrlUI once, when it is seen playing, so
 * it can be aligned with others of the same tweenType. isPlaying latches after the hand-off and
 * clears when the tween is disabled or inactive, or the glow stops, so the next start is synced
 * again. If both are set and the tween is running, the tween is synced and the glow is not.
 */
using UnityEngine;

public class TweenSync : BaseBehaviour
{
	[SerializeField]
	TweenSyncCtrlUI.TweenType tweenType;

    [SerializeField]
    UITweener targetTween;

    [SerializeField]
    GlowAnimation glowAnimation;
	
	bool isPlaying = false;

	// Update is called once per frame
	void Update ()
	{
		// 재생전이라면
		if( !isPlaying )
		{
			// 트윈일경우
			if( targetTween != null
			    && targetTween.enabled
			    && targetTween.gameObject.activeInHierarchy )
			{
                uiManager.tweenSyncCtrlUI.SyncTween(targetTween, tweenType);
				isPlaying = true;
			}
			// 글로우 애니일경우
            else if (glowAnimation != null
			         && glowAnimation.enabled
			         && glowAnimation.isPlaying
                     && glowAnimation.gameObject.activeInHierarchy)
			{
                uiManager.tweenSyncCtrlUI.SyncGlow(glowAnimation, tweenType);
				isPlaying = true;
			}
		}
		
		// 재생이 시작된 상태라면체크
		if( isPlaying )
		{
			if( targetTween != null )
			{
				if( !targetTween.enabled
				    || !targetTween.gameObject.activeInHierarchy )
				{
					isPlaying = false;
				}
			}
            if (glowAnimation != null)
			{
				if( !glowAnimation.enabled
                    || !glowAnimation.isPlaying )
				{
					isPlaying = false;
				}
			}
		}
	}
	
	/// <summary>
	/// Raises the enable event.
	/// </summary>
	void OnEnable()
	{
		isPlaying = false;
	}

    /// <summary>
    /// 싱크 시점 손대기
    /// </summary>
    public void SetSync()
    {
        // Clears the latch so the next Update syncs again even if the animation never stopped.
        this.OnEnable();
    }
}
