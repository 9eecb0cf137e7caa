/*
 * On Awake, unless UI quality is Low, loads the looping hex button effect under this object, tints
 * it with m_buttonColor and stretches it horizontally by m_scaleX.
 */
using UnityEngine;

public class HexButtonEffectLoader : BaseBehaviour
{
	public enum ButtonColor { Red, Pink }
	[SerializeField]
	private ButtonColor m_buttonColor;

	[SerializeField]
	private float m_scaleX = 1f;

	void Awake()
	{
		if( gameManager.gq_ui == GameManager.GQ_UI.Low )
		{
			return;
		}

		GameObject hexEffect = null;
		hexEffect = PrefabManager.LoadUIEffectLoop( gameObject, PrefabManager.UIEffect.Common_HexButtonEffect );
		hexEffect.GetComponent<HexButtonEffect>().SetColor(m_buttonColor);
		hexEffect.transform.localScale = new Vector3( m_scaleX, 1f, 1f );
	}
}
