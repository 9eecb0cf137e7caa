/*
 * Shows the stamina and fight power gained at a level-up as "+N" labels, e.g. 5 becomes "+5".
 */
using UnityEngine;

public class LevelUpEffect : BaseBehaviour {
	[SerializeField]
	private UILabel m_addStaminaLabel = null;
	[SerializeField]
	private UILabel m_addFightPower = null;

	public void SetLevelUpEffect(int addStamina, int addFightPower ) {
		m_addStaminaLabel.text = "+" + addStamina.ToString();		
		m_addFightPower.text = "+" + addFightPower.ToString();		
	}
}
