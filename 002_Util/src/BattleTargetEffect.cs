/*
 * Keeps an effect's scale equal to its parent's x scale times its grandparent's, and rescales
 * through EffectUtil only when that product changes.
 */
using UnityEngine;

public class BattleTargetEffect : BaseBehaviour {
	[SerializeField]
	private float m_sizeFactor = 1f;


	private void Update () {
		var scale = GetSizeFactor();
		if (m_sizeFactor != scale) {
			Util.EffectUtil.SetEffectScale(scale, gameObject);
			m_sizeFactor = scale;
		}
	}

	private float GetSizeFactor() {
		var effectParentScale = transform.parent.localScale.x;
		var bodyParentScale = transform.parent.parent.localScale.x;
		return effectParentScale * bodyParentScale;
	}
}
