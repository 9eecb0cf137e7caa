/*
 * Cycles a TweenColor's target through three colors by retargeting it whenever its factor crosses
 * a third. This is shown on a UILabel and/or UISprite on the same object. StartTween plays the
 * existing tween and Update swaps its to color. Stop resets the widgets to white, and SetDisable
 * dims the cycle colors to 60% brightness.
 */
using UnityEngine;

public class TwinkleAnimation : BaseBehaviour {
	#region Field
	
	[SerializeField] public Color m_color1;
	[SerializeField] public Color m_color2;
	[SerializeField] public Color m_color3;
	private Color m_currColor = Color.white;
	private bool m_isDisable;
	private bool m_playing;
	#endregion
	#region Attribute
	
	#endregion
	#region Event Handler
	
	#endregion
	#region Main Method
	
	public void StartTween() {
		gameObject.GetComponent<TweenColor>().Play(true);
		m_playing = true;
	}
	
	public void Stop() {
		gameObject.GetComponent<TweenColor>().enabled = false;
		if(gameObject.GetComponent<UILabel>() != null) {
			gameObject.GetComponent<UILabel>().color = Color.white;
		}
		if(gameObject.GetComponent<UISprite>() != null) {
			gameObject.GetComponent<UISprite>().color = Color.white;
		}
		m_playing = false;
	}
	
	private void Update() { 
		if(m_playing == true) {
			// Factor ranges of under 0.333, 0.333 to 0.667 and 0.667 to 1 pick colors 1, 2 and 3.
			// Comparing with m_currColor sets the target only once per range.
			if(gameObject.GetComponent<TweenColor>().tweenFactor < 0.333f && m_currColor != RealColor(m_color1)) {
				m_currColor = RealColor(m_color1);
				gameObject.GetComponent<TweenColor>().to = m_currColor;
			} else if(gameObject.GetComponent<TweenColor>().tweenFactor < 0.667f && gameObject.GetComponent<TweenColor>().tweenFactor >= 0.333f && m_currColor != RealColor(m_color2)) {
				m_currColor = RealColor(m_color2);
				gameObject.GetComponent<TweenColor>().to = m_currColor;
			} else if(gameObject.GetComponent<TweenColor>().tweenFactor >= 0.667f && gameObject.GetComponent<TweenColor>().tweenFactor <= 1f && m_currColor != RealColor(m_color3)) {
				m_currColor = RealColor(m_color3);
				gameObject.GetComponent<TweenColor>().to = m_currColor;
			} 
		}
	}
	
	private Color RealColor(Color color) {
		float ratio = 1;
		if(m_isDisable == true) {
			// Dims RGB and forces alpha to 1; for example (1, 0.5, 0) disabled becomes (0.6, 0.3,
			// 0, 1).
			ratio = 0.6f;
		} 
		return new Color(color.r * ratio, color.g * ratio, color.b * ratio, 1f);
	}
	
	public void ChangeBaseColor(Color color) {
		// Sets the tween's start color and paints the widgets with it at once.
		gameObject.GetComponent<TweenColor>().from = color;
		if(gameObject.GetComponent<UILabel>() != null) {
			gameObject.GetComponent<UILabel>().color = color;
		}
		if(gameObject.GetComponent<UISprite>() != null) {
			gameObject.GetComponent<UISprite>().color = color;
		}
	}
	
	public void SetDisable(bool isDisable) {
		// Takes effect on the next retarget in Update, because RealColor then no longer matches
		// m_currColor.
		m_isDisable = isDisable;
	}
	#endregion
	#region Minor Method
	
	#endregion
}
