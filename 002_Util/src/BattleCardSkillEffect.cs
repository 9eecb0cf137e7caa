using UnityEngine;

/// <summary>
/// Splash shown in the battle UI effect panel when a card skill is used: the card and the card's
/// skill. BattleManager waits for duration before the skill runs; the splash removes itself after
/// that same time.
/// </summary>
public class BattleCardSkillEffect : BaseBehaviour {

	[SerializeField]
	private CardThumbnailUI m_cardThumbnailUI = null;
	[SerializeField]
	private BattleSkillInfo m_skillInfo = null;

	/// <summary>
	/// The longest particle, animation or tween of the splash (see PrefabManager.GetEffectDuration).
	/// </summary>
	public float duration { get { return PrefabManager.GetEffectDuration(gameObject); } }

	public void Set(Battle.BattleCardSkillData cardSkillData) {
		Destroy(gameObject, duration);

		if (!cardSkillData) return;

		if (m_cardThumbnailUI) {
			m_cardThumbnailUI.InitUI(gameObject, null, false, false, false, false, false);
			m_cardThumbnailUI.SetData(cardSkillData.card);
		}
		if (m_skillInfo) {
			m_skillInfo.Set(cardSkillData.infoSkill, cardSkillData.skillLevel);
		}
	}
}
