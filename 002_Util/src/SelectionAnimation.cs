/*
 * Fades this object's UISprite in when selected and out when deselected, then deactivates the
 * object after fading out. It uses one TweenAlpha, made here if none is assigned. The tween's
 * finish callback hides the object only after a deselect.
 */
using UnityEngine;

public class SelectionAnimation : BaseBehaviour {
	#region Field
	[SerializeField] private TweenAlpha m_tweenAlpha;
	#endregion
	#region Field
	private float DURATION = 0.1f;
	#endregion	
	#region Event Handler
	
	private void Awake() {
		if(m_tweenAlpha == null) {
			InitTween();
		}
	}
	#endregion
	#region Main Method
	
	public void SelectItem(bool isSelected, bool isInstant) {
		if(m_tweenAlpha == null) {
			InitTween();
		}
		if(isInstant == true) {
			// A 0.01 s duration makes the change practically immediate while still running the
			// same tween and finish callback.
			m_tweenAlpha.duration = 0.01f;
		} else {
			m_tweenAlpha.duration = DURATION;
		}
		if(isSelected == true) {
			SelectOn();
		} else {
			SelectOff();
		}
	}
	#endregion
	#region Minor Method
	
	private void SelectOn() {
		gameObject.SetActive(true);
		m_tweenAlpha.Play(true);
		// Clearing the callback keeps a completed fade-in from calling HideObject that was set by
		// an earlier deselect.
		m_tweenAlpha.callWhenFinished = string.Empty;
	}
	
	private void SelectOff() {
		m_tweenAlpha.Play(false);
		// Because eventReceiver is this object, the reversed tween calls HideObject here when it
		// reaches alpha 0.
		m_tweenAlpha.callWhenFinished = "HideObject";
	}
	
	private void InitTween() {
		m_tweenAlpha = gameObject.AddComponent<TweenAlpha>();
		m_tweenAlpha.method = UITweener.Method.Linear;
		m_tweenAlpha.style = UITweener.Style.Once;
		m_tweenAlpha.duration = DURATION;
		m_tweenAlpha.eventReceiver = gameObject;
		m_tweenAlpha.ignoreTimeScale = true;
		m_tweenAlpha.from = 0;
		m_tweenAlpha.to = 1f;
		// Requires a UISprite. It starts fully transparent with the tween idle until SelectItem
		// plays it.
		gameObject.GetComponent<UISprite>().alpha = 0;
		m_tweenAlpha.enabled = false;
	}
	
	private void HideObject() {
		gameObject.SetActive(false);
	}
	#endregion
}
