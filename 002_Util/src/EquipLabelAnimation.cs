/*
 * Alternates a label's text between two strings at the midpoint of its TweenColor. A StartTween
 * overload fills the two strings and plays the tween. Update swaps the text once per half cycle,
 * and Stop ends the tween. The two overloads set m_equipMode differently, and that flag decides
 * whether Stop hides the object or leaves the label showing.
 */
using UnityEngine;

public class EquipLabelAnimation : BaseBehaviour {
	#region Field
	
	private string m_equipText;
	private string m_heroNameText;
	private bool m_playing;
	#endregion
	#region Attribute
	
	private bool m_equipMode = true;
	
	private Color color1 = new Color(1f, 0.81960785f, 0.03137255f, 0.7843137f);
	private Color color2 = new Color(0.09803922f, 0.70980394f, 0.6745098f, 0.7843137f);
	#endregion
	#region Main Method
	
	public void StartTween(int infoCharacterSN, GameObject syncStandard) {
		m_equipMode = true;
		gameObject.SetActive(true);
		m_equipText = infoManager.infoHeroGroupMap[Util.HeroUtil.GetIHGSN(infoCharacterSN)].title;
		m_heroNameText = infoManager.infoHeroGroupMap[Util.HeroUtil.GetIHGSN(infoCharacterSN)].title;
		gameObject.GetComponent<TweenColor>().Play(true);
		m_playing = true;
	}
	
	public void StartTween(string val, string val2, GameObject syncStandard) {
		m_equipMode = false;
		gameObject.SetActive(true);
		m_equipText = val2;
		m_heroNameText = val;
		UILabel label = gameObject.GetComponent<UILabel>();
		// Takes the RGB from the label's own color and keeps the tween's alpha values, so only the
		// opacity pulses.
		gameObject.GetComponent<TweenColor>().from = new Color(label.color.r, label.color.g, label.color.b, gameObject.GetComponent<TweenColor>().from.a);
		gameObject.GetComponent<TweenColor>().to = new Color(label.color.r, label.color.g, label.color.b, gameObject.GetComponent<TweenColor>().to.a);
		gameObject.GetComponent<TweenColor>().Play(true);
		m_playing = true;
	}
	
	public void Stop() {
		if(m_playing == false) {
			return;
		}
		gameObject.GetComponent<TweenColor>().enabled = false;
		m_playing = false;
		// In equip mode the label is hidden. Otherwise it is left at the tween's end color, so it
		// doesn't freeze at a mid-fade alpha.
		if(m_equipMode == true) {
			gameObject.SetActive(false);
		} else {
			gameObject.GetComponent<UILabel>().color = gameObject.GetComponent<TweenColor>().to;
		}
	}
	
	private void Update() {
		if(m_playing == true) {
			// Below factor 0.5 the label shows m_equipText, and from 0.5 upward it shows
			// m_heroNameText. The inequality check makes the text change only once per half, not
			// every frame.
			if(gameObject.GetComponent<TweenColor>().tweenFactor < 0.5f && gameObject.GetComponent<UILabel>().text != m_equipText) {
				gameObject.GetComponent<UILabel>().text = m_equipText;
				if(m_equipMode == true) {
					gameObject.GetComponent<UILabel>().effectColor = color2;
				}
			} else if(gameObject.GetComponent<TweenColor>().tweenFactor >= 0.5f && gameObject.GetComponent<UILabel>().text != m_heroNameText) {
				gameObject.GetComponent<UILabel>().text = m_heroNameText;
				if(m_equipMode == true) {
					gameObject.GetComponent<UILabel>().effectColor = color2;
				}
			}
		}
	}
	#endregion
}
