/*
 * Shows one battle reward slot, either a card or an item thumbnail, which starts hidden at zero
 * scale and pops in with a scale tween. SetupCard or SetupItem must run first to choose the type
 * and build the thumbnail. ShowUI or PlayAnimation then plays the tween, and a timeout as long as
 * the tween sets the finished flag. Update watches that flag and, only once, fills in the card
 * name or reveals the item count and the gold booster badge. ForceFinish jumps straight to the
 * finished state, so the same one-time reveal still happens on the next frame.
 */
using UnityEngine;

public class BattleRewardItem : BaseBehaviour {
	[SerializeField]
	private TweenScale m_cardAni = null;
	[SerializeField]
	private GameObject m_cardThumbnailPosition = null;
	[SerializeField]
	private UILabel m_cardNameLabel = null;
	[SerializeField]
	private TweenScale m_itemAni = null;
	[SerializeField]
	private GameObject m_itemThumbnailPosition = null;
	[SerializeField]
	private GameObject m_goldBoostBadge = null;

	/// <summary>
	/// Stays None until SetupCard or SetupItem runs; Update and PlayAnimation only act on Card or
	/// Item.
	/// </summary>
	private BattleRewardItem.RewardType m_type = BattleRewardItem.RewardType.None;
	private GameObject m_parent = null;
	private CardThumbnailUI m_cardThumbnail = null;
	private ItemThumbnail m_itemThumbnail = null;
	/// <summary>
	/// Blocks a second PlayAnimation while the tween runs, and tells ForceFinish whether a tween
	/// has to be cut short.
	/// </summary>
	private bool m_isPlaying = false;
	/// <summary>
	/// Set when the tween's timeout fires or by ForceFinish; once true, PlayAnimation and
	/// ForceFinish return at once.
	/// </summary>
	private bool m_finished = false;
	/// <summary>
	/// Makes the reveal in Update happen only once after m_finished becomes true.
	/// </summary>
	private bool m_isTextShown = false;

	public enum RewardType {
		None,
		Card,
		Item
	}

	private void Awake() {
		// The name stays blank until Update fills it in after the animation finishes.
		m_cardNameLabel.text = string.Empty;
	}

	private void Update() {
		// Runs on the first frame after finishing, whether the tween ended or ForceFinish was
		// called.
		if (m_finished && !m_isTextShown) {
			if (m_type == BattleRewardItem.RewardType.Card && m_cardThumbnail != null) {
				m_cardNameLabel.text = infoManager.infoCardMap[m_cardThumbnail.cardData.icsn].title;
			}
			else if (m_type == BattleRewardItem.RewardType.Item && m_itemThumbnail != null) {
				m_itemThumbnail.ShowCntObj(true);


				// The badge only plays when the reward is gold and a gold booster item is in use.
				if ( m_itemThumbnail.ii.iisn == Util.ItemShopUtil.IISN_GOLD &&
				   Util.ItemShopUtil.IsUsingItem (Enum.ItemSubType.GoldBooster)) {
					
					m_goldBoostBadge.GetComponent<TweenAlpha>().Play(true);
					m_goldBoostBadge.GetComponent<TweenScale>().Play(true);
				}
			}

			m_isTextShown = true;
		}
	}

	public bool finished {
		get {
			return m_finished;
		}
	}

	public int cardSN {
		get {
			if (m_cardThumbnail != null) {
				return m_cardThumbnail.cardData.icsn;
			}

			// Item rewards and unset slots have no card thumbnail, so they report 0.
			return 0;
		}
	}

	// 보상으로 카드 지정
	public void SetupCard(Data.Card cardData, GameObject parent) {
		m_type = RewardType.Card;
		m_parent = parent;
		
		//수호신, 조각 카드라면 숫자 표시를 숨기기 위해 복사 카드 만들어서 SetData 할때 숨김
		Data.Card cardDataNew = new Data.Card();
		// Working on a copy leaves the caller's cardData untouched while ucsn is cleared for
		// display.
		cardDataNew.CopyFrom(cardData);
		cardDataNew.ucsn = 0;
			
		// 카드 썸네일 생성
		m_cardThumbnail = PrefabManager.LoadPrefab(m_cardThumbnailPosition, PrefabManager.Prefab.Card_CardThumbnailUI).GetComponent<CardThumbnailUI>();
		// 카드 클릭 설정(길게 누르면 카드 상세 팝업, 짧게 누르면 쥬얼박스 액션)
		m_cardThumbnail.InitUI(gameObject, new UIEventListener.VoidDelegate(m_cardThumbnail.LongClickThumbnail), false, true, false, true, false);
		// 데이터 설정
		m_cardThumbnail.SetData(cardDataNew);

		// Keeps the slot invisible until PlayAnimation or ForceFinish shows it.
		HideIcon();
	}

	// 보상으로 아이템 지정
	public void SetupItem(int iisn, int amount, GameObject parent) {
		m_type = RewardType.Item;
		m_parent = parent;

		// 아이템 썸네일 생성
		m_itemThumbnail = PrefabManager.LoadPrefab(m_itemThumbnailPosition, PrefabManager.Prefab.Common_ItemThumbnail).GetComponent<ItemThumbnail>();
		// 아이템 클릭 설정(길게 누르면 아이템 상세 팝업, 짧게 누르면 아이템 상점 오픈)
		m_itemThumbnail.InitUI(gameObject, new UIEventListener.VoidDelegate(m_itemThumbnail.LongClickThumbnail), true, true);
		// 데이터 설정
		m_itemThumbnail.SetData( infoManager.infoItemMap[iisn], amount);
		// The count stays hidden until Update reveals it after the pop-in ends.
		m_itemThumbnail.ShowCntObj(false);

		HideIcon();
	}
	
	private void HideIcon() {
		// Zero x and y scale hides the slot while z stays 1.
		gameObject.transform.localScale = new Vector3( 0, 0, 1 );
	}

	private void ShowIcon() {
		gameObject.transform.localScale = new Vector3( 1, 1, 1 );
	}

	public void ShowUI(float delay) {
		// Defers the pop-in through the base class timer; if ForceFinish runs first, the deferred
		// PlayAnimation sees m_finished and does nothing.
		SetTimeout(delay, () => {
			PlayAnimation();
		});
	}

	// 이미 연출이 종료된 상태라면 연출 진행하지 않음
	public void PlayAnimation() {
		if (m_finished) {
			return;
		}

		if (m_isPlaying) {
			return;
		}
		// Set before the tween starts, so calls made while it runs return early.
		m_isPlaying = true;

		ShowIcon();

		if (m_type == BattleRewardItem.RewardType.Card) {
			m_cardAni.Play(true);
			// 카드 연출 시 땅에서 시작되는 베이스 이펙트 재생
			PrefabManager.LoadUIEffect(gameObject, PrefabManager.UIEffect.Battle_Result_BattleRewardEffect);
			// The timeout equals the tween's duration, so m_finished turns true as the scale tween
			// ends, which triggers the reveal in Update.
			SetTimeout(m_cardAni.duration, () => {
				m_finished = true;
				m_isPlaying = false;
			});
		}
		else if (m_type == BattleRewardItem.RewardType.Item) {
			m_itemAni.Play(true);
			SetTimeout(m_itemAni.duration, () => {
				m_finished = true;
				m_isPlaying = false;
			});

			audioManager.PlaySE(AudioManager.SE_SOUND.sfx_winiconpopup);
		}
	}

	// 연출 강제 종료(이미 연출되었다면 그대로, 연출 중이라면 강제 종료, 연출 준비라면 강제 연출 종료)
	public void ForceFinish() {
		if (m_finished) {
			return;
		}

		else {
			if (m_isPlaying) {
				if (m_type == BattleRewardItem.RewardType.Card) {
					m_cardAni.enabled = false;
					// Stops the tween and snaps straight to its end scale.
					m_cardAni.transform.localScale = m_cardAni.to;
				}
				else if (m_type == BattleRewardItem.RewardType.Item) {
					m_itemAni.enabled = false;
					m_itemAni.transform.localScale = m_itemAni.to;
				}

				m_isPlaying = false;
			}
			else {
				// Not started yet, for example still waiting out ShowUI's delay: show the slot at
				// full scale without tweening.
				ShowIcon();
			}
		}

		// Lets Update reveal the name or count next frame and makes later PlayAnimation calls
		// no-ops.
		m_finished = true;
	}
}
