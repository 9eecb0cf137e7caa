/*
 * Shows one mission area marker on the world map for a chosen difficulty, in a locked, opened or
 * cleared look, with a finished/total quest count and flag sprites named for the difficulty.
 * InitMissionArea must run first: it stores the area data and the parent object that the click
 * handler and the mission-list popup rely on. The Show methods then set which state objects are
 * visible and add or remove the click handler. MissionWorldItem calls the Start…Ani methods in
 * timed order to play unlock and clear sequences. Clicking a playable area hides the world map
 * arrow and opens the mission-list popup for this area and difficulty.
 */
using UnityEngine;

public class MissionAreaItem : BaseBehaviour {

	[SerializeField] private UILabel m_stageNameLabel;
	[SerializeField] private UnityEngine.GameObject m_clearObj;
	[SerializeField] private UnityEngine.GameObject m_openObj;
	[SerializeField] private UnityEngine.GameObject m_lmEffPosition;
	[SerializeField] private UnityEngine.GameObject m_lockObj;
	[SerializeField] private GameObject m_openObjAni;
	[SerializeField] private GameObject m_openEffPosition;
	[SerializeField] private GameObject m_lmEffPositionOnAni;
	[SerializeField] private GameObject m_clearObjAni;
	[SerializeField] private GameObject m_clearEffPosition;
	[SerializeField] private GameObject m_flagIcon;
	[SerializeField] private GameObject m_clearSwardObj;
	
	[SerializeField] private UISprite[] m_flagSprite = new UISprite[2];

	[SerializeField] private GameObject m_questObj;
	[SerializeField] private UILabel	m_questLabel;

	private Info.InfoMissionArea2 m_ima;
	public Info.InfoMissionArea2 ima { get { return m_ima; } }

	private UnityEngine.GameObject m_parent;
	private Util.MissionUtil.Difficulty m_difficulty = Util.MissionUtil.Difficulty.Easy;

	/// <summary>
	/// Every state object starts hidden, so nothing shows until a Show method picks a look.
	/// </summary>
	void Awake () {
		m_lockObj.SetActive (false);
		m_clearObj.SetActive (false);
		m_openObj.SetActive (false);

		m_clearObjAni.SetActive (false);
		m_openObjAni.SetActive (false);

		m_questObj.SetActive(false);
	}

	/// <summary>
	/// On null data the item keeps its prefab name, position and label. Otherwise, with imwsn 3 and
	/// title "Forest", the object is named "MissionAreaItem.03.Forest".
	/// </summary>
	public void InitMissionArea(Info.InfoMissionArea2 ima, UnityEngine.GameObject parent) {
		m_ima = ima;
		m_parent = parent;

		if (m_ima == null)
		{
			return;
		}
		name = "MissionAreaItem." + m_ima.imwsn.ToString ("D2") + "." + m_ima.title;
		transform.localPosition = new Vector3(m_ima.pos_x, m_ima.pos_y, 0);
		m_stageNameLabel.text = m_ima.title;
	}

	/// <summary>
	/// Playable areas get the cleared or opened look, a click handler and the quest counter.
	/// Unplayable areas lose the click. They show the lock only when their world is playable at
	/// this difficulty and the world is not running its open-world animation. In every other case
	/// no state object shows.
	/// </summary>
	public void ShowMissionArea(Util.MissionUtil.Difficulty difficulty, MissionWorldItem.AniType aniType) {
		m_difficulty = difficulty;

		SetIcon ();

		SetQuest ();

		bool isLockPrevMai = false;

		bool isOpened = false;
		bool isCleared = false;

		bool isShowQuest = false;

		// 해당 난이도 플레이가 가능한 경우(열려있는 경우)
		if (Util.MissionUtil.CanPlay (m_ima, m_difficulty)) {
			// 클리어한 경우
			if (Util.MissionUtil.IsCleared (m_ima, m_difficulty)) {
				isCleared = true;
			} else {
				// 클리어 하지 않은 경우
				isOpened = true;
			}
			AddOnClick(gameObject, OnClickMissionArea);
			isShowQuest = true;

		} else {
			// The world is looked up by this area's imwsn, so the lock depends on whether the
			// whole world is open and not on this one area.
			if (Util.MissionUtil.CanPlay (infoManager.infoMissionWorldMap [m_ima.imwsn], m_difficulty)) {
				if (aniType == MissionWorldItem.AniType.OpenMissionWorld) {
					isLockPrevMai = false;
				} else {
					isLockPrevMai = true;
				}
			} else {
				isLockPrevMai = false;
			}
			isShowQuest = false;

			RemoveOnClick(gameObject, OnClickMissionArea);
		}
		
		m_lockObj.SetActive(isLockPrevMai);
		m_questObj.SetActive(isShowQuest);
		
		m_openObj.SetActive(isOpened);
		m_clearObj.SetActive(isCleared);

		// Only the opened area that MissionUtil reports as the last playable one gets the looping
		// last-mission effect.
		if(isOpened && Util.MissionUtil.IsLastPlayableMissionArea(m_ima, m_difficulty) ) {
			PrefabManager.LoadUIEffectLoop(m_lmEffPosition, PrefabManager.UIEffect.WorldMap_LastMissionEffect);
		}

		m_openObjAni.SetActive(false);
		m_clearObjAni.SetActive(false);
	}

	/// <summary>
	/// This is the starting frame for unlock animations; it leaves the click handler as it was.
	/// </summary>
	public void ShowMissionAreaAsLocked(Util.MissionUtil.Difficulty difficulty) {
		m_difficulty = difficulty;

		SetIcon ();

		SetQuest ();

		m_lockObj.SetActive(true);
		m_questObj.SetActive(false);
		
		m_openObj.SetActive(false);
		m_clearObj.SetActive(false);
		
		m_openObjAni.SetActive(false);
		m_clearObjAni.SetActive(false);
	}

	/// <summary>
	/// Unlike ShowMissionArea, this shows the clear animation object instead of the static cleared
	/// or opened objects.
	/// </summary>
	public void ShowMissionAreaAsOpened(Util.MissionUtil.Difficulty difficulty) {
		m_difficulty = difficulty;

		SetIcon ();

		SetQuest ();

		AddOnClick (gameObject, OnClickMissionArea);

		m_lockObj.SetActive(false);
		m_questObj.SetActive(true);
		
		m_openObj.SetActive(false);
		m_clearObj.SetActive(false);
		
		m_openObjAni.SetActive(false);
		m_clearObjAni.SetActive(true);
	}
	
	/// <summary>
	/// Easy, Normal and Hard map to "ico_flag_e", "ico_flag_n" and "ico_flag_h". Any other value
	/// leaves the suffix empty.
	/// </summary>
	void SetIcon()
	{
		string difficulty = string.Empty;
		if (m_difficulty == Util.MissionUtil.Difficulty.Easy) {
			difficulty = "e";
		}
		else if (m_difficulty == Util.MissionUtil.Difficulty.Normal) {
			difficulty = "n";
		}
		else if (m_difficulty == Util.MissionUtil.Difficulty.Hard) {
			difficulty = "h";
		}

		foreach(UISprite sprite in m_flagSprite)
		{
			sprite.spriteName = "ico_flag_" + difficulty;
		}
	}

	/// <summary>
	/// Counts are keyed by imasn and difficulty. For example, 2 finished out of 5 gives "2/5".
	/// </summary>
	void SetQuest()
	{
		m_questLabel.text = Util.MissionUtil.GetFinishedQuestCnt (m_ima.imasn, m_difficulty).ToString() + "/" +
			Util.MissionUtil.GetTotalQuestCnt (m_ima.imasn, m_difficulty).ToString ();
	}

	void OnClickMissionArea(GameObject go) {
		ShowMissionList (false, 0, false);
	}

	/// <summary>
	/// m_parent must carry a WorldMapUI. The sort, openFast and showParty values pass straight
	/// through to the popup.
	/// </summary>
	public void ShowMissionList(bool openFast, int sort, bool showParty) {

		m_parent.GetComponent<WorldMapUI>().HideArrow(true);
		GameObject popup = popupManager.Show(PopupManager.Popup.Mission_MissionList);
		popup.GetComponent<MissionListPopup>().ShowUI(m_ima, m_difficulty, sort, openFast, showParty, m_parent);
	}

	public void StartLockAni() {
		m_lockObj.SetActive(true);
		m_lockObj.GetComponent<TweenScale>().Play(true);
	}

	/// <summary>
	/// The click is enabled at once, while the lock fades and moves away. After 0.8 seconds the
	/// loop effect starts at the animation's position, the tutorial resumes, and the quest counter
	/// fades in.
	/// </summary>
	public void StartMissionAreaOpenAni() {
		m_lockObj.GetComponent<TweenAlpha>().Play(true);
		m_lockObj.GetComponent<TweenPosition>().Play(true);

		m_openObjAni.SetActive(true);
		PrefabManager.LoadUIEffect (m_openEffPosition, PrefabManager.UIEffect.WorldMap_MissionOpenEffect);

		AddOnClick (gameObject, OnClickMissionArea);

		SetTimeout(0.8f, () => {
			PrefabManager.LoadUIEffectLoop(m_lmEffPositionOnAni, PrefabManager.UIEffect.WorldMap_LastMissionEffect);
			tutorialManager.TutorialEndPause(TutorialManager.State.Step0_1, TutorialManager.State.Step2);

			m_questObj.SetActive(true);
			m_questObj.GetComponent<TweenAlpha>().Play(true);
		});
	}

	/// <summary>
	/// Plays the one-shot clear effect, shows the flag and fades in every TweenAlpha under the
	/// sword object.
	/// </summary>
	public void StartMissionAreaClearAni() {
		PrefabManager.LoadUIEffect (m_clearEffPosition, PrefabManager.UIEffect.WorldMap_MissionClearEffect);

		m_flagIcon.SetActive(true);

		foreach(TweenAlpha ac in m_clearSwardObj.GetComponentsInChildren<TweenAlpha>()) {
			ac.Play(true);
		}
	}

	private void TutorialShowList()
	{
		tutorialManager.ClearScreen ();
		tutorialManager.TutorialStartPause ();
		ShowMissionList (false, 0, false);
	}
}
