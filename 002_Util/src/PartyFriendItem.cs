/*
 * Shows one friend entry in a party list: a character thumbnail, nickname, fight power, a bonus
 * value, favorite or recommend markers and a remaining-cooldown label, and decides whether the
 * entry may be picked. ShowUI takes the friend data and click callback from its detail object and
 * runs SetupData, which fills the labels and then evaluates the cooldown and level checks into
 * m_coolTimeOk and m_levelOk. CheckSelectable combines those flags with the parent popup's
 * friendParty list, and CheckDisable greys out the entry when it is not selectable. SetParent must
 * run before ShowUI, since CheckSelectable reads m_parent.
 */
using UnityEngine;

using System.Collections.Generic;

using Info;
using Data;
using Util;

public class PartyFriendItem : ListPanelItem
{

	[SerializeField]
	private GameObject m_charThumbPosition = null;
	[SerializeField]
	private UILabel m_friendNameLabel = null;
    [SerializeField]
    private UILabel m_fightPowerLabel = null;

    [SerializeField]
    private GameObject m_fpObj = null;

    [SerializeField]
    private UILabel m_fpLabel = null;

    [SerializeField]
    private UILabel m_friendCoolTimeLabel = null;

    [SerializeField]
    private GameObject m_favoriteObj = null;

    [SerializeField]
    private GameObject m_favorite = null;

    [SerializeField]
    private GameObject m_recommend = null;

    [SerializeField]
    private UILabel m_warningLabel = null;

	[SerializeField]
	private GameObject m_selectSprite = null;

	/// <summary>
	/// Set only by ShowUI; CheckFriendCoolTime returns early while it is still null, so a timer
	/// tick before ShowUI does nothing.
	/// </summary>
	private FriendData m_fData = null;
	public FriendData fData { get { return m_fData; } }

    private int m_fightPower = 0;
    public int fightPower { get { return m_fightPower; } }

    private UIEventListener.VoidDelegate m_onClickThumb = null;

    private PartyPopup m_parent = null;

    private bool m_selectable = false;
    public bool selectable { get { return m_selectable; }
        set{ m_selectable = value; }}
    private bool m_disable = false;
    public bool disable { get { return m_disable; }
        set{ m_disable = value; }}

    private bool m_isSelected = false;

    /// <summary>
    /// Both flags start true and are combined in CheckSelectable; either one being false makes
    /// m_disable true.
    /// </summary>
    private bool m_levelOk = true;
    private bool m_coolTimeOk = true;
    void Awake()
    {
        // The warning stays hidden until a disabled entry is clicked in OnClickItem.
        m_warningLabel.gameObject.SetActive(false);
        AddOnClick(this.gameObject, OnClickItem);

        // Schedules CheckFriendCoolTime through SetTimer with a one-second value, so the cooldown
        // label and m_coolTimeOk can change after setup.
        SetTimer(1.0f, false, CheckFriendCoolTime);
    }

	/// <summary>
	/// Marks this entry selected when any detail in selectedList holds the same FriendData by ==;
	/// an empty list leaves it unselected.
	/// </summary>
	public override void SetSelect(List<ListPanelItemDetail> selectedList)
	{
		bool result = false;
		foreach(var i in selectedList)
		{
			if ((i as PartyFriendItemDetail).fData == m_fData)
			{
				result = true;
				break;
			}
		}

		this.SetSelect(result);
	}

	public override void SetParent(GameObject parent)
	{
		m_parent = parent.GetComponent<PartyPopup>();
	}

	public override void ShowUI(ListPanelItemDetail listPanelItemDetail)
	{
		m_fData = (listPanelItemDetail as PartyFriendItemDetail).fData;
		m_onClickThumb = (listPanelItemDetail as PartyFriendItemDetail).onClickItem;
		SetupData();
	}

	private void SetupData()
	{
        // Reuses a thumbnail already under m_charThumbPosition and loads the prefab only on first
        // setup, so repeated ShowUI calls on the same item don't stack thumbnails; a click on the
        // thumbnail is routed to OnClickItem.
        var characterThumbnail = m_charThumbPosition.GetComponentInChildren<CharacterThumbnail>();
        if (characterThumbnail == null)
        {
            characterThumbnail = PrefabManager.LoadPrefab(m_charThumbPosition, PrefabManager.Prefab.Character_CharacterThumbnail)
            .GetComponent<CharacterThumbnail>();
            characterThumbnail.InitUI(this.gameObject, (go) =>
            {
                OnClickItem(this.gameObject);
            });
        }

        InfoCharacter infoChar;
        infoManager.infoCharacterMap.TryGetValue(m_fData.ihsn, out infoChar);
        // Without a character info entry the method stops here, leaving the labels, fight power
        // and selectable flags from any previous data.
        if (infoChar == null)
            return;

        characterThumbnail.SetUser(m_fData.ihsn, m_fData.ihsn_level
            , m_fData.arena_iagsn, m_fData.f_usn);

        m_friendNameLabel.text = m_fData.f_nick;
        m_fightPower = CharacterUtil.GetFightPower(m_fData.stat_sum);
        m_fightPowerLabel.text = Formatter.Currency(m_fightPower);
        // Recommended friends show half of giveFP by integer division: with giveFP 5 a recommended
        // friend reads +2 and any other reads +5.
        m_fpLabel.text = "+" + ((m_fData.is_recommand == "Y") ? (infoManager.infoGame.giveFP / 2).ToString() : infoManager.infoGame.giveFP.ToString());
        // The bonus object shows once the seconds since use_fp_time reach battleFriendFPLimitTime
        // hours; with a limit of 12 that is 43200 seconds.
        m_fpObj.SetActive(TimeUtil.now - fData.use_fp_time >= infoManager.infoGame.battleFriendFPLimitTime * 60 * 60);
        // The favorite area is hidden for recommended entries, while the favorite marker inside it
        // follows is_favorite.
        m_favoriteObj.SetActive(m_fData.is_recommand != "Y");
        m_favorite.SetActive(m_fData.is_favorite == "Y");
        m_recommend.SetActive(m_fData.is_recommand == "Y");

        CheckFriendCoolTime();

        // Runs after CheckFriendCoolTime, so when both the cooldown and the level check fail, the
        // level message is the one left in m_warningLabel.
        if(!FriendUtil.CheckFriendLevel(m_fData)){
            m_levelOk = false;
            m_warningLabel.text = GetScript("PARTY_FRIEND_LEVEL_HIGH");
        }else{
            m_levelOk = true;
        }

        CheckSelectable();
	}

    private void CheckSelectable(){
        
        // m_disable reflects only the level and cooldown checks; m_selectable also requires the
        // friend's f_usn to be absent from the parent's friendParty, so an entry already in the
        // party is greyed but not disabled.
        m_disable = !(m_levelOk && m_coolTimeOk);
        m_selectable = m_parent.friendParty.IndexOf(m_fData.f_usn) < 0 && !m_disable;

        CheckDisable();
    }

    private void CheckFriendCoolTime(){
        if(m_fData == null){
            return;
        }
        
        // Remaining cooldown in seconds: use_time plus battle_friend_cooldown hours minus now.
        // With 5400 seconds left, hour is 1 and min is 30, giving 1:30; minutes are padded with
        // D2, so 3665 seconds gives 1:01.
        int time = m_fData.use_time + infoManager.infoGame.battle_friend_cooldown * 60 * 60 - TimeUtil.now;
        if(time > 0)
        {
            SetActive(m_friendCoolTimeLabel, true);
            var hour = time / (60 * 60);
            var min = (time % (60 * 60)) / 60;
            var min2 = min.ToString("D2");
            var remainTimes = hour + ":" + min2;
            m_friendCoolTimeLabel.text = FormatScript("COMMON_REMAIN_POST", remainTimes);

            // The warning text is set here but shown only on click; CheckSelectable is not run on
            // this branch, so SetupData calls it afterward.
            m_coolTimeOk = false;
            m_warningLabel.text = FormatScript("PARTY_FRIEND_COOLDOWN", remainTimes);
        }
        else
        {
            SetActive(m_friendCoolTimeLabel, false);
            m_coolTimeOk = true;
            // Once the cooldown has run out, this re-evaluates selectability so the entry is
            // un-greyed without a new ShowUI.
            CheckSelectable();
        }

    }

	private void OnClickItem(GameObject go)
	{
        // A disabled entry replays the warning fade from the start, but the click callback below
        // still runs in either case.
        if(m_disable){
            m_warningLabel.gameObject.SetActive(true);
            m_warningLabel.GetComponent<TweenAlpha>().Reset();
            m_warningLabel.GetComponent<TweenAlpha>().Play(true);
        }

		if (m_onClickThumb != null)
			m_onClickThumb.Invoke(go);
	}

    public void CheckDisable(){
        // Passing true includes inactive children, so hidden labels and sprites are tinted too and
        // look right when they are shown later.
        var sprites = this.gameObject.GetComponentsInChildren<UISprite>(true);
        var labels = this.gameObject.GetComponentsInChildren<UILabel>(true);
        var textures = this.gameObject.GetComponentsInChildren<UITexture>(true);
        
        // Unselectable entries get a grey of 150/255 on sprites and an alpha of 153/255 (0.6) on
        // labels and textures; the selection sprite and the warning label keep their own look.
        Color c = m_selectable ? Color.white : new Color(150f / 255f, 150f / 255f, 150f / 255f);
        float a = m_selectable ? 255f/255f : 153f/255f;

        foreach(UISprite s in sprites){
            if(s == m_selectSprite.GetComponent<UISprite>()){
                continue;
            }
            s.color = c;
        }
        foreach(UILabel l in labels){
            if(l == m_warningLabel){
                continue;
            }
            l.alpha = a;
        }
        foreach(UITexture t in textures){
            t.alpha = a;
        }
    }

	/// <summary>
	/// Only toggles the selection highlight; it does not check selectable or disable.
	/// </summary>
	public void SetSelect(bool isSelected)
	{
		m_isSelected = isSelected;
		SetActive(m_selectSprite, m_isSelected);
	}

    /// <summary>
    /// Runs the same warning and callback path as a user click on the whole item.
    /// </summary>
    private void TutorialAddFriend(){
        OnClickItem(this.gameObject);
    }
}
