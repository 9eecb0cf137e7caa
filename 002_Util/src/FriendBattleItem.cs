/*
 * Renders one row of the friend battle list. ShowUI takes the row's arena party, looks up the
 * matching friend record by the party's usn, then fills the nickname and last-login labels, the
 * favorite mark, four character thumbnails and the battle-state labels. SetParent has to run
 * before any click, because a click on the row or on any of its thumbnails is forwarded to the
 * parent tab's OnSelectItem with this row. The tab's selection comes back through SetSelect.
 */
using System.Collections.Generic;

using UnityEngine;

public class FriendBattleItem : ListPanelItem
{
	[SerializeField]
	private UILabel m_nicknameLabel;
	[SerializeField]
	private UILabel m_lastLoginTimeLabel;
	[SerializeField]
	private GameObject m_oldLoginLabel;
	[SerializeField]
	private GameObject m_alreadyBattleLabel;
	[SerializeField]
	private GameObject m_favoriteImg;
	[SerializeField]
	private UIGrid m_charGrid;
	[SerializeField]
	private GameObject m_selectedImage;
	[SerializeField]
	private GameObject m_disabledImage;

	private PvPMainUIFriendTab m_friendTab;
	private Data.Arena.ArenaParty m_ap;
	private Data.FriendData m_fData;
	private CharacterThumbnail[] m_charThumb = new CharacterThumbnail[4];

	public Data.Arena.ArenaParty ap	{ get { return this.m_ap; } }
	public Data.FriendData fData { get { return this.m_fData; } }

	private void Awake()
	{
		var deligate = new UIEventListener.VoidDelegate(this.OnClickItem);
		AddOnClick(this.gameObject, deligate);
	}

	public override void SetParent(GameObject parent)
	{
		this.m_friendTab = parent.GetComponent<PvPMainUIFriendTab>();
	}

	/// <summary>
	/// Returns early and leaves the previous contents shown when the detail carries no party or the
	/// friend lookup yields null.
	/// </summary>
	public override void ShowUI(ListPanelItemDetail listPanelItemDetail)
	{
		this.m_ap = (listPanelItemDetail as FriendBattleListItemDetail).arenaParty;
		if(this.m_ap == null)
			return;
		
		this.m_fData = dataManager.fDataMap[this.m_ap.usn];
		if(this.m_fData == null)
			return;

		this.SetLabels();
		this.SetFavorite();
		this.SetPartyThumb();
		this.SetBattleState();
	}

	/// <summary>
	/// Selection is matched by reference on arenaParty, so a detail holding an equal but separate
	/// party object does not mark this row.
	/// </summary>
	public override void SetSelect(List<ListPanelItemDetail> selectedList)
	{
		foreach(var elem in selectedList)
		{
			if((elem as FriendBattleListItemDetail).arenaParty == this.m_ap)
			{
				this.SetSelected(true);
				return;
			}
		}

		this.SetSelected(false);
	}
	
	private void SetLabels()
	{
		SetLabelText(m_nicknameLabel, this.m_fData.f_nick);
		SetLabelText(m_lastLoginTimeLabel, Util.TimeUtil.GetLastLoginTimeString(this.m_fData.last_login_time));
	}
	
	private void SetFavorite()
	{
		// Only the exact string "Y" shows the favorite image; any other value hides it.
		this.m_favoriteImg.SetActive(this.m_fData.is_favorite == "Y");
	}
	
	private void SetPartyThumb()
	{
		// The four thumbnails are built once, on first use, and reused on later ShowUI calls. Slot
		// 1 shows ihsn1 at uhsn_lv1, slot 2 shows ihsn2 at uhsn_lv2, and so on.
		if(this.m_charThumb[0] == null)
			this.InitCharThumb();

		this.m_charThumb[0].SetUser(this.m_ap.ihsn1, this.m_ap.uhsn_lv1, this.m_fData.arena_iagsn, this.m_fData.f_usn);
		this.m_charThumb[1].SetUser(this.m_ap.ihsn2, this.m_ap.uhsn_lv2, this.m_fData.arena_iagsn, this.m_fData.f_usn);
		this.m_charThumb[2].SetUser(this.m_ap.ihsn3, this.m_ap.uhsn_lv3, this.m_fData.arena_iagsn, this.m_fData.f_usn);
		this.m_charThumb[3].SetUser(this.m_ap.ihsn4, this.m_ap.uhsn_lv4, this.m_fData.arena_iagsn, this.m_fData.f_usn);

		this.m_charGrid.repositionNow = true;
	}
	
	private void InitCharThumb()
	{
		for(int i = 0; i < this.m_charThumb.Length; i++)
		{
			this.m_charThumb[i] = PrefabManager.LoadPrefab(this.m_charGrid.gameObject, PrefabManager.Prefab.Character_CharacterThumbnail).GetComponent<CharacterThumbnail>();
			// Each thumbnail is drawn at 0.9 scale, and its click selects the whole row, so
			// tapping a character acts the same as tapping the row.
			this.m_charThumb[i].InitUI(this.gameObject, (_) => { this.OnClickItem(this.gameObject); }, true, 0.9f);
		}
	}
	
	private void SetBattleState()
	{
		// CanBattle shows the last-login time, while NotLoginToday and AlreadyBattleToday each
		// show their own label instead. Every state other than CanBattle also shows the disabled
		// overlay and dims all child labels to 0.75 alpha.
		var state = Util.FriendUtil.CheckBattle(this.m_fData);

		var canBattle = state == Util.FriendUtil.FriendBattleState.CanBattle;

		SetActive(this.m_lastLoginTimeLabel, canBattle);
		SetActive(this.m_oldLoginLabel, state == Util.FriendUtil.FriendBattleState.NotLoginToday);
		SetActive(this.m_alreadyBattleLabel, state == Util.FriendUtil.FriendBattleState.AlreadyBattleToday);

		SetActive(this.m_disabledImage, !canBattle);
		var labels = this.GetComponentsInChildren<UILabel>();
		foreach(var elem in labels)
			elem.alpha = canBattle ? 1.0f : 0.75f;
	}
	
	public void SetSelected(bool isSelected)
	{
		this.m_selectedImage.SetActive(isSelected);
	}
	
	private void OnClickItem(GameObject go)
	{
		this.m_friendTab.OnSelectItem(this);
	}
}
