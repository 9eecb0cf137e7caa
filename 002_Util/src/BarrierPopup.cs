/*
 * Sets a barrier sprite to alpha 150/255 when shown, else zero.
 */
using UnityEngine;

public class BarrierPopup : PopupObject
{
	[SerializeField]
	private UISprite m_barrierSprite;

	public void SetBarrier(bool showBarrier)
	{
		this.m_barrierSprite.alpha = ((!showBarrier) ? 0f : 150f) / 255f;
	}
}
