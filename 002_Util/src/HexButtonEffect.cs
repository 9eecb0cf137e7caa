/*
 * Shows m_onEffect only while the button on the parent object is enabled, using a UIImageButton if
 * present and a UIButton otherwise. Update keeps searching for that button each frame until one is
 * found. After that it polls isEnabled and toggles the effect only when the state changes.
 * SetColor tints the effect texture red or pink, keeping its current alpha.
 */
using UnityEngine;

public class HexButtonEffect : BaseBehaviour 
{
	[SerializeField]
	GameObject m_onEffect;

	UIImageButton m_imgButton;
	UIButton m_button;

	bool m_isEnable = false;

	void SetButton()
	{
		if (gameObject.transform.parent != null)
		{
			m_imgButton = gameObject.transform.parent.GetComponent<UIImageButton>();
			if (m_imgButton != null)
			{
				m_isEnable = m_imgButton.isEnabled;
			}
			else
			{
				m_button = gameObject.transform.parent.GetComponent<UIButton>();
				if (m_button != null)
				{
					m_isEnable = m_button.isEnabled;
				}
			}

			SetEffect();
		}
	}

	void SetEffect()
	{
		m_onEffect.SetActive(m_isEnable);
	}
	
	public void SetColor( HexButtonEffectLoader.ButtonColor bc )
	{
		if( bc == HexButtonEffectLoader.ButtonColor.Red )
		{
			m_onEffect.GetComponentInChildren<BaseTexture>().color = new Color( 1, 0, 0, m_onEffect.GetComponentInChildren<BaseTexture>().color.a );
		}
		else if( bc == HexButtonEffectLoader.ButtonColor.Pink )
		{
			m_onEffect.GetComponentInChildren<BaseTexture>().color = new Color( 1, 0, 1, m_onEffect.GetComponentInChildren<BaseTexture>().color.a );
		}
	}

	void Update()
	{
		// Nothing found yet, which includes having no parent, so retry on the next frame.
		if (m_imgButton == null && m_button == null)
		{
			SetButton();
			return;
		}

		bool isEnable = false;
		if (m_imgButton != null)
		{
			isEnable = m_imgButton.isEnabled;
		}
		else if (m_button != null)
		{
			isEnable = m_button.isEnabled;
		}

		if (isEnable != m_isEnable)
		{
			m_isEnable = isEnable;
			SetEffect();
		}
	}
	
}
