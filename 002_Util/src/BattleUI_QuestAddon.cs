/*
 * Runs the mission quest panel shown during battle: trophy icons for cleared steps, reward
 * amounts, a progress counter, and success and failure animations. A checkbox opens and closes the
 * contents with a 0.3 s alpha fade, and clicking the open contents closes them again. SetQuest
 * binds a quest and fills in the fixed parts, RefeshQuest redraws the title and counter, and
 * ShowQuestSuccess or ShowQuestFail play the end-of-quest sequences. Awake does its work once,
 * guarded by m_inited, and SetQuest calls it itself if the component has not woken yet.
 */
using System.Linq;
using UnityEngine;
using System.Collections;

public class BattleUI_QuestAddon : BaseBehaviour {

	[SerializeField] private GameObject m_quest;

	[SerializeField] private UICheckbox m_questButton;
	[SerializeField] private UIWidget m_questButtonOutglow;

	[SerializeField] private UIPanel m_questContents;
	[SerializeField]
	private GameObject[] m_questTrophys = new GameObject[3];
	[SerializeField]
	private UISprite[] m_questTrophyIcons = new UISprite[3];
	[SerializeField] private UILabel m_questNameLabel;
	[SerializeField] private UILabel m_questConditionLabel;
	[SerializeField] private TweenScale m_questFail;

	[SerializeField] private UIGrid m_questReward;

	[SerializeField] private GameObject m_questRewardGold;
	private UILabel m_questRewardGoldLabel;
	[SerializeField] private GameObject m_questRewardCash;
	private UILabel m_questRewardCashLabel;
	[SerializeField] private GameObject m_questRewardExp;
	private UILabel m_questRewardExpLabel;

	[SerializeField] private GameObject m_questQuant;
	[SerializeField] private UILabel m_questQuantLabel;
	[SerializeField] private UILabel m_questQuantFailLabel;

	private BattleUI m_battleUI;
	private bool m_inited;

	// 미션 (퀘스트)
	Info.InfoMissionQuest m_infoMissionQuest;
	BattleUI battleUI
	{
		get
		{
			if (!m_battleUI) {
				m_battleUI = NGUITools.FindInParents<BattleUI>(this.gameObject);
			}
			return m_battleUI;
		}
	}
	void Awake()
	{
		if (m_inited) return;

		// Each reward label is the first UILabel under its reward object, inactive children
		// included; a missing reward object leaves its label null.
		if (m_questRewardGold) m_questRewardGoldLabel = m_questRewardGold.GetComponentsInChildren<UILabel>(true).FirstOrDefault();
		if (m_questRewardCash) m_questRewardCashLabel = m_questRewardCash.GetComponentsInChildren<UILabel>(true).FirstOrDefault();
		if (m_questRewardExp) m_questRewardExpLabel = m_questRewardExp.GetComponentsInChildren<UILabel>(true).FirstOrDefault();

		AddOnClick(m_questContents, this.OnClick_quest);

		SetChecked(m_questButton, false);		// 체크 UI 초기화
		SetActive(m_questButtonOutglow, false);
		SetActive(m_questFail, false);

		// The contents start fully transparent, so the panel stays closed until ShowQuest fades it
		// in.
		if (m_questContents) m_questContents.alpha = 0f;
		m_inited = true;
	}

	public Info.InfoMissionQuest infoMissionQuest
	{
		get {
			return m_infoMissionQuest;
		}
	}

	void OnStateChange_questButton(UICheckbox checkbox, bool state)
	{
		if (state)	ShowQuest();
		else		HideQuest();
	}

	/// <summary>
	/// Clicking the open contents closes them and unticks the checkbox to match.
	/// </summary>
	void OnClick_quest(GameObject go) {
		HideQuest();
		m_questButton.isChecked = false;
	}

	// 미션 (퀘스트)
	public void SetQuest(Info.InfoMissionDetail imd)
	{
		var infoMissionQuest = Util.QuestUtil.GetInfoMissionQuest(imd);
		SetQuest(infoMissionQuest);
	}
	public void SetQuest(Info.InfoMissionQuest infoMissionQuest) {
		if (!m_inited) Awake();

		m_infoMissionQuest = infoMissionQuest;
		// Story replay clears the quest before the null check below, so replays hide the quest
		// object just as a missing quest would.
		if(     Util.StoryUtil.currStoryMode == Util.StoryUtil.StoryMode.Replay ) // 스토리 리플레이 는 퀘스트를 표시하지 않는다
			m_infoMissionQuest = null;
		

		if (!m_infoMissionQuest) {
			SetActive(m_quest,false);
			return;
		}

		// Steps count from 1, so clearStep is the number of finished steps. Example: step 3 gives
		// clearStep 2, which lights icons 0 and 1 and leaves icon 2 off. The loop indexes the icon
		// array directly and needs at least three entries.
		var clearStep = m_infoMissionQuest.step-1 ;

		for( int stepIdx = 0 ; stepIdx < 3 ; stepIdx++ ) {
			bool stepCompleted = stepIdx < clearStep ;
			m_questTrophyIcons[ stepIdx ].enabled = stepCompleted;
		}

		bool hasRewardGold	= m_infoMissionQuest.d_gold > 0;
		bool hasRewardCash	= m_infoMissionQuest.d_cash > 0;
		bool hasRewardExp	= m_infoMissionQuest.d_exp  > 0;

		// Amounts use the N0 format, so 1500 prints as +1,500 with the current culture's group
		// separator. Labels of zero rewards are left untouched because their objects are hidden.
		if (hasRewardGold)	{ SetLabelText(m_questRewardGoldLabel, string.Format("+{0:N0}", m_infoMissionQuest.d_gold)); }
		SetActive(m_questRewardGold, hasRewardGold);
		if (hasRewardCash)	{ SetLabelText(m_questRewardCashLabel, string.Format("+{0:N0}", m_infoMissionQuest.d_cash)); }
		SetActive(m_questRewardCash, hasRewardCash);
		if (hasRewardExp)	{ SetLabelText(m_questRewardExpLabel, string.Format("+{0:N0}", m_infoMissionQuest.d_exp)); }

		AlignQuestReward(hasRewardGold, hasRewardCash, hasRewardExp);

		SetActive(m_questRewardExp, hasRewardExp);

		SetActive(m_questButtonOutglow, true);

		RefeshQuest();

		// 미션(퀘스트) 클릭 이벤트
		AddOnStateChange(m_questButton, this.OnStateChange_questButton);
	}

	/// <summary>
	/// Activates only the rewards that are present and asks the grid to reposition its children.
	/// </summary>
	void AlignQuestReward(bool hasRewardGold, bool hasRewardCash, bool hasRewardExp)
	{
		SetActive(m_questRewardCash, hasRewardCash);
		SetActive(m_questRewardGold, hasRewardGold);
		SetActive(m_questRewardExp, hasRewardExp);
		m_questReward.repositionNow = true;
	}

	/// <summary>
	/// 체크되었으면 비활성화 할 수 없도록 함(몇 초 후 미션 창 닫힘 예방)
	/// </summary>
	void DelayedInactivateQuest() {
		if (m_questButton.isChecked) return;
		HideQuest();
	}

	/// <summary>
	/// Returns early when there is no quest. Otherwise the description is used as a format string
	/// whose {0} receives category_val, the same value the counter shows as its target.
	/// </summary>
	public void RefeshQuest()
	{
		if (!m_infoMissionQuest) {
			return;
		}

		// 타이틀
		SetLabelText(m_questNameLabel, string.Format(m_infoMissionQuest.description, m_infoMissionQuest.category_val));
		// 진행도
		if( m_infoMissionQuest.is_counter_show ) {
			// Progress reads as (current/target), for example (2/5).
			string progress = string.Format( "({0}/{1})"
										   , Util.QuestUtil.GetQuestValue(m_infoMissionQuest)
										   , m_infoMissionQuest.category_val
										   );
			SetLabelText(m_questConditionLabel, progress);
			// Whether the fail tween is active decides which label gets the text, so after
			// ShowQuestFail later updates keep going to the fail label.
			bool isFail  = m_questFail.gameObject.activeSelf ;
			if( isFail ) SetLabelText(m_questQuantFailLabel, progress); 
			else         SetLabelText(m_questQuantLabel, progress); 
			SetActive(m_questQuantLabel,!isFail);
			SetActive(m_questQuantFailLabel,isFail);
		}
		// 배지(라벨) 미션 일때 라벨 표시
		SetActive(m_questConditionLabel, m_infoMissionQuest.is_counter_show);
		// 퀘스트 진행도
		SetActive(m_questQuant, m_infoMissionQuest.is_counter_show);
	}

	public void ToggleQuest() {
		if (m_questButton.isChecked) HideQuest();
		else ShowQuest();
	}

	public void ShowQuest() {
		// ShowQuest and HideQuest keep the checkbox in step with the fade, and ToggleQuest reads
		// the checkbox to choose the direction.
		var duration = 0.3f;
		TweenAlpha.Begin(m_questContents.gameObject, duration, 1f);
		m_questButton.isChecked = true;
	}

	public void HideQuest() {
		var duration = 0.3f;
		TweenAlpha.Begin(m_questContents.gameObject, duration, 0f);
		m_questButton.isChecked = false;
	}

	public float ShowQuestSuccess() {
		StartCoroutine(this.ShowQuestSuccessCoroutine());
		audioManager.PlaySE(AudioManager.SE_SOUND.sfx_mission_quest);
		// Returns a fixed 2 seconds, whatever the coroutine's actual one frame plus 0.5 s wait.
		return 2f;
	}

	/// <summary>
	/// Opens the panel, waits one frame, then slides the contents toward this object's world
	/// position over 0.5 s while keeping their own z.
	/// </summary>
	IEnumerator ShowQuestSuccessCoroutine() {
		if (!m_infoMissionQuest) {
			yield break;
		}
		ShowQuest();
		yield return ConstWaitForEndOfFrame;

		var toPosition = this.transform.position;
		toPosition.z = m_questContents.transform.position.z;
		var tweener = BaseBehaviour.TweenWorldPositionBegin(m_questContents.gameObject, 0.5f, toPosition);
		tweener.method = UITweener.Method.EaseInOut;
		yield return new WaitForSeconds(0.5f);

		// The trophy for the current step is at index step-1, the first one SetQuest left off:
		// with step 2, SetQuest lit icon 0 and this lights icon 1. ElementAtOrDefault gives null
		// when the index is outside the arrays, which skips the icon branch.
		var orderIndex = m_infoMissionQuest.step - 1;
		var trophy = m_questTrophys.ElementAtOrDefault(orderIndex);
		var trophyIcon = m_questTrophyIcons.ElementAtOrDefault(orderIndex);
		if (trophyIcon) {
			trophyIcon.enabled = true;
			foreach (var tween in trophyIcon.GetComponents<UITweener>()) {
				tween.Play(true);
			}
		}

		PrefabManager.LoadUIEffect(trophy, PrefabManager.UIEffect.Battle_UI_QuestCompleteEffect);
	}

	public void ShowQuestFail()
	{
		if (!m_infoMissionQuest) {
			return;
		}
		// Resetting the scale to the tween's start value makes the fail mark grow in from the same
		// start on every call.
		m_questFail.cachedTransform.localScale = m_questFail.from;
		SetActive(m_questFail, true);
		SetActive(m_questButtonOutglow, false);
		m_questFail.Play(true);

		// The current progress text moves to the fail label and the panel opens, then closes
		// itself 3 seconds later.
		SetLabelText(m_questQuantFailLabel, m_questQuantLabel.text);
		SetActive(m_questQuantLabel, false);
		SetActive(m_questQuantFailLabel, true);

		ShowQuest();

		SetTimeout(3f, this.HideQuest);
	}

}
