/*
 * Pulses the colorPower of the first of UISprite, UITexture or UILabel found on this object
 * between m_lowerLimit and m_upperLimit. The pulse is driven by a ping-pong alpha tweener that
 * Awake adds, and Update reads that tweener's factor each frame to set the colorPower. If none of
 * the three widgets is present, or both tween types are already attached, m_play stays false and
 * Update does nothing.
 */
using UnityEngine;

public class GlowAnimation : BaseBehaviour {
	#region Variables
	
	/// <summary>
	/// Also updates the duration of the running tween, so a change takes effect without a restart.
	/// </summary>
	public float interval {
		set {
			m_interval = value;
			if(m_refTween != null) {
				m_refTween.duration = value;
			}
		}
	}
	
	public bool isPlaying {
		get {
			return m_play;
		}
	}
	#endregion
	#region Field
	
	[SerializeField] private float m_interval;
	[SerializeField] private float m_upperLimit;
	[SerializeField] private float m_lowerLimit;
	private UISprite m_sprite;
	private UITexture m_texture;
	private UILabel m_label;
	private UITweener m_refTween;
	private float m_delta;
	private float m_currColorPower;
	private bool m_forward = true;
	private bool m_play = true;
	#endregion
	#region Attribute
	
	#endregion
	#region Event Handler
	
	private void Awake() {
		m_sprite = gameObject.GetComponent<UISprite>();
		m_texture = gameObject.GetComponent<UITexture>();
		m_label = gameObject.GetComponent<UILabel>();
		
		if(m_sprite != null) {
			m_sprite.colorPower = m_lowerLimit;
			m_currColorPower = m_lowerLimit;
		} else if(m_texture != null) {
			m_texture.colorPower = m_lowerLimit;
			m_currColorPower = m_lowerLimit;
		} else if(m_label != null) {
			m_label.colorPower = m_lowerLimit;
			m_currColorPower = m_lowerLimit;
		} else {
			m_play = false;
		}
		
		if(m_play == true && m_refTween == null) {
			if(m_sprite != null || m_texture != null || m_label != null) {
				// Adds a TweenMatAlpha if none exists, otherwise a TweenAlpha. If both are already
				// there, the glow is turned off and no tween is adopted.
				if(GetComponent<TweenMatAlpha>() == null) {
					m_refTween = gameObject.AddComponent<TweenMatAlpha>();
				} else if(GetComponent<TweenAlpha>() == null) {
					m_refTween = gameObject.AddComponent<TweenAlpha>();
				} else {
					m_play = false;
					return;
				}
				m_refTween.duration = m_interval;
				m_refTween.style = UITweener.Style.PingPong;
				// ignoreTimeScale keeps the glow moving while the game time scale is zero.
				m_refTween.ignoreTimeScale = true;
				m_refTween.Play(true);
			}
		}
	}
	
	private void OnEnable() {
		// Restarts the ping-pong whenever the object is re-enabled.
		if(m_play == true && m_refTween != null) {
			m_refTween.duration = m_interval;
			m_refTween.style = UITweener.Style.PingPong;
			m_refTween.ignoreTimeScale = true;
			m_refTween.Play(true);
		}
	}
	
	private void Update() {
		if(m_play == true) {
			// Linear map of the tween factor, for example lower 1, upper 2 and factor 0.25 give a
			// colorPower of 1.25.
			m_currColorPower = m_lowerLimit + (m_upperLimit - m_lowerLimit) * m_refTween.tweenFactor;
			if(m_sprite != null) {
				m_sprite.colorPower = m_currColorPower;
			} else if(m_texture != null) {
				m_texture.colorPower = m_currColorPower;
			} else if(m_label != null) {
				m_label.colorPower = m_currColorPower;
			}
		}
	}
	#endregion
	#region Main Method
	
	/// <summary>
	/// Jumps the tween to a given factor and direction, for example to sync several glows. It needs
	/// Awake to have created m_refTween.
	/// </summary>
	public void SetValue(float tweenFactor, AnimationOrTween.Direction direction) {
		m_refTween.direction = direction;
		m_refTween.tweenFactor = tweenFactor;
	}
	#endregion
	#region Minor Method

	#endregion
}
