/*
 * Shows one party member on the battle result screen. It poses the member's model by alive and win
 * state and animates the exp bar from the old to the new character data. It also floats a label
 * for each exp source and plays level-up effects as the bar passes each level. The finished
 * property becomes true at once when there is nothing to animate, or when the bar reports the end
 * of its animation.
 */
using UnityEngine;
using Data;
using Info;
using Util;

public class BattleRewardCharacter : BaseBehaviour
{
	[SerializeField] private ExpBarCtrl m_expSlider;
	[SerializeField] private UILabel m_expFractionLabel;
	[SerializeField] private UILabel m_levelLabel;
	[SerializeField] private GameObject m_levelUpEffectPosition;

	[SerializeField] private GameObject m_normalExpAni;
	[SerializeField] private UILabel m_normalExpLabel;

	[SerializeField] private GameObject m_questExpAni;
	[SerializeField] private UILabel m_questExpLabel;

	[SerializeField] private GameObject m_boosterExpAni;
	[SerializeField] private UILabel m_boosterExpLabel;

	[SerializeField] private GameObject m_dailyBuffExpAni;
	[SerializeField] private UILabel m_dailyBuffExpLabel;

	private ModelViewer m_modelViewer;
	private GameObject m_model;

	private Data.Character m_oldCharData;
	private Data.Character m_newCharData;
	private CharGainExp m_gainExp;

	private int m_partySize;
	private int m_position;
	private bool m_finished;

	private bool m_isAlive = true;
	private bool m_win = true;

	public bool finished { get { return m_finished; } }

	public void ShowUI(BattleResultPopup.CharacterData charData, ModelViewer modelViewer, int partySize, int position)
	{
		m_modelViewer = modelViewer;

		m_oldCharData = charData.m_oldCharacter;
		m_newCharData = charData.m_character;
		m_gainExp = charData.m_gainExp;

		m_isAlive = charData.m_isAlive;

		m_partySize = partySize;
		m_position = position;

		name = m_position.ToString("D2") + "." + infoManager.infoCharacterMap[m_newCharData.ihsn].name;

		// A character counts as lost only when it is dead and gained no exp at all, either because
		// the exp data is null or because the four parts sum to zero.
		if(m_gainExp==null || m_gainExp.d_exp + m_gainExp.d_extra_exp + m_gainExp.d_item_exp + m_gainExp.d_wbuff_exp == 0)
		{
			if(!m_isAlive)
				m_win = false;
		}

		SetModel();
		SetExp();
		SetExpAni();
	}

	private void SetModel()
	{
		string animation = string.Empty;
		// Lost characters play the death animation. Dead characters that still gained exp play the
		// stun animation instead.
		if(!m_win)
		{
			animation = "die";
		}
		else if(m_isAlive)
		{
				animation = "idle_battle";
		}
		else
		{
			animation = "stun";
		}

		m_modelViewer.SetModel(CharacterUtil.GetModelingName(m_newCharData), m_partySize, m_position, animation, m_win,

			(GameObject model) =>
			{
				m_model = model;

				m_modelViewer.SetWeaponEffect(m_model, m_newCharData);
			});
	}

	private void SetExp()
	{
		m_levelLabel.text = m_oldCharData.level.ToString();

		m_expSlider.InitCharacterExp(m_oldCharData, null, SetExpLabel, OnLevelUp, OnFinishAni);

		// No bar animation runs when exp is unchanged or the old level is already 50 or more. In
		// that case the character is finished immediately.
		if(m_oldCharData.exp==m_newCharData.exp  || m_oldCharData.level >= 50)
		{
			m_finished = true;
		}
		else
		{
			m_expSlider.PlayCharacterExpAni(m_newCharData, ExpBarCtrl.SpeedType.CONST_STEP, 1f);
		}
	}

	private void SetExpAni()
	{
		if(m_oldCharData.level >= 50) {
			return;
		}
		
		if(m_gainExp == null)
			return;

		// Labels are stacked 35 units apart in the order daily buff, booster, quest, normal,
		// skipping any that are zero. With all four present they sit at 35, 70, 105 and 140. They
		// then appear in reverse order at 0, 0.2, 0.4 and 0.6 s.
		int pos = 0;

		if (m_gainExp.d_wbuff_exp > 0) {
			m_dailyBuffExpAni.GetComponent<TweenPosition>().to = new Vector3(0, ++pos * 35, 0);;
			m_dailyBuffExpLabel.text = m_gainExp.d_wbuff_exp.ToString();
		}

		if(m_gainExp.d_item_exp>0) {
			m_boosterExpAni.GetComponent<TweenPosition>().to = new Vector3(0, ++pos * 35, 0);;
			m_boosterExpLabel.text = m_gainExp.d_item_exp.ToString();
		}

		if(m_gainExp.d_extra_exp>0) { 
			m_questExpAni.GetComponent<TweenPosition>().to = new Vector3(0, ++pos * 35, 0);;
			m_questExpLabel.text = m_gainExp.d_extra_exp.ToString();
		}

		if(m_gainExp.d_exp>0) {
			m_normalExpAni.GetComponent<TweenPosition>().to = new Vector3(0, ++pos * 35, 0);;
			m_normalExpLabel.text = m_gainExp.d_exp.ToString();
		}


		float delay = 0;
		float expAniDelay = 0.2f;
		if (m_gainExp.d_exp>0) {
			SetTimeout(delay, () => {
				audioManager.PlaySE(AudioManager.SE_SOUND.sfx_exp);
				m_normalExpAni.SetActive(true);
			});
			delay += expAniDelay;
		}

		if(m_gainExp.d_extra_exp>0) {
			SetTimeout(delay, () => {
				audioManager.PlaySE(AudioManager.SE_SOUND.sfx_exp);
				m_questExpAni.SetActive(true);
			});
			delay += expAniDelay;
		}

		if(m_gainExp.d_item_exp>0) {
			SetTimeout(delay, () => {
				audioManager.PlaySE(AudioManager.SE_SOUND.sfx_exp);
				m_boosterExpAni.SetActive(true);
			});
			delay += expAniDelay;
		}

		if(m_gainExp.d_wbuff_exp>0) {
			SetTimeout(delay, () => {
				audioManager.PlaySE(AudioManager.SE_SOUND.sfx_exp);
				m_dailyBuffExpAni.SetActive(true);
			});
			delay += expAniDelay;
		}
	}

	private void SetExpLabel(int numerator, int denominator)
	{
		m_expFractionLabel.text = numerator.ToString() + "/" + denominator.ToString();
	}

	/// <summary>
	/// While the bar is animating, each level crossed adds one to the shown level. Once finished,
	/// the final level is shown directly.
	/// </summary>
	private void OnLevelUp(bool isLevelUp)
	{
		PrefabManager.LoadUIEffect(m_levelUpEffectPosition, PrefabManager.UIEffect.Battle_Result_LevelUpBarEffect);
		if(m_finished)
		{
			m_levelLabel.text = m_newCharData.level.ToString();
		}
		else
		{
			m_levelLabel.text = (int.Parse(m_levelLabel.text) + 1).ToString();
		}
		ShowLevelUpAni();

		audioManager.PlaySE(AudioManager.SE_SOUND.sfx_strengthen_1);
	}

	private void ShowLevelUpAni()
	{
		m_modelViewer.ShowLevelUp(m_model, m_isAlive);

		GameObject ani = PrefabManager.LoadUIEffect(gameObject, PrefabManager.UIEffect.Battle_Result_LevelUpEffect);
		ani.transform.localPosition = new Vector3(0, 10, -4);
		// Looks up stamina recovery for the level now shown, so this must run after OnLevelUp
		// updates the label.
		int gainStamina = infoManager.infoCharacterLevelMap[int.Parse(m_levelLabel.text)].recover_stamina;
		
		// The stat gain is the whole difference from old to new data, not a per-level amount, so
		// every level-up in one animation shows the same figure.
		int addStats = (m_newCharData.hp + m_newCharData.atk_earth+ m_newCharData.atk_fire + m_newCharData.atk_air + m_newCharData.atk_water)
			- (m_oldCharData.hp + m_oldCharData.atk_earth+ m_oldCharData.atk_fire + m_oldCharData.atk_air + m_oldCharData.atk_water);
		addStats =  CharacterUtil.GetFightPower(addStats);
		
		ani.GetComponent<LevelUpEffect>().SetLevelUpEffect(gainStamina, addStats);
	}

	private void OnFinishAni()
	{
		m_finished = true;
	}

	/// <summary>
	/// Only tells the bar to finish. m_finished is set by the OnFinishAni callback, not here.
	/// </summary>
	public void ForceFinish()
	{
		if(m_finished)
			return;
		m_expSlider.ForceFinish();
	}
}
