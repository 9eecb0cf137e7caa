/*
 * Sets the name of one serialized UISprite through SetAttr.
 */
using UnityEngine;

public class GachaAttrEffect : BaseBehaviour {

	[SerializeField]	private UISprite	m_attrSprite;

	public void SetAttr(string spriteName) {
		m_attrSprite.spriteName = spriteName;
	}
}
