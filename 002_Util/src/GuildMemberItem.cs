/*
 * Shows one row of a member list owned by Guild_InfoUI, laid out according to that panel's mode.
 * In Member mode the row shows nickname, last login and attendance count, and clicks are forwarded
 * to Guild_InfoUI. In the gold or spirit rank modes it shows the rank, the donated amount and the
 * reward ticket count for that rank. The parent given through SetParent supplies the mode and the
 * rank and is read on every ShowUI and click, so SetParent must come first. SetSelect highlights
 * the row when its member's usn appears in the selected list.
 */
using UnityEngine;
using System.Collections.Generic;

public class GuildMemberItem : ListPanelItem
{
    [SerializeField] GameObject m_charThumbPosition;
    [SerializeField] GameObject m_selectSprite;

    //길드 랭킹 (서버 기여도, 명예의 전당 기여도
    [SerializeField] GameObject m_rankObj;
    [SerializeField] UILabel m_rankLabel;
    [SerializeField] UISprite m_rankIcon;
    [SerializeField] UILabel m_rankNameLabel;
    [SerializeField] GameObject m_goldSprite;
    [SerializeField] GameObject m_spiritSprite;
    [SerializeField] UILabel m_valueLabel;
    [SerializeField] GameObject m_rewardObj;
    [SerializeField] UILabel m_rewardCntLabel;
    //길드원 정보 
    [SerializeField] GameObject m_infoObj;
    [SerializeField] UILabel m_infoNameLabel;
    [SerializeField] UILabel m_lastLoginTimeLabel;
    [SerializeField] UILabel m_attendCntLabel;


    Data.GuildUser m_guildUser = null;

    public Data.GuildUser guildUser { get { return m_guildUser; } }

    GameObject m_parent = null;

    //----------------------------------------------------
    void Awake()
    {
        AddOnClick(gameObject, OnClickItem);
    }
    public override void SetParent(GameObject parent)
    {
        m_parent = parent;
    }
    public override void ShowUI(ListPanelItemDetail listPanelItemDetail)
    {
        // The detail is expected to be a GuildUserItemDetail.
        m_guildUser = (listPanelItemDetail as GuildUserItemDetail).guildUser;
        SetThumbnail();
        if (m_parent.GetComponent<Guild_InfoUI>().mode == Guild_InfoUI.GI_MODE.Member)
            SetMemberInfo();
        else
            SetRank();
    }
    void SetThumbnail()
    {
        CharacterThumbnail characterThumbnail = m_charThumbPosition.GetComponentInChildren<CharacterThumbnail>();
        if (characterThumbnail == null)
        {
            characterThumbnail = PrefabManager.LoadPrefab(m_charThumbPosition, PrefabManager.Prefab.Character_CharacterThumbnail).GetComponent<CharacterThumbnail>();
            // The thumbnail's click handler calls OnClickItem, so tapping the picture acts like
            // tapping the row.
            characterThumbnail.InitUI(this.gameObject, delegate (GameObject go) { OnClickItem(gameObject); },true );
        }

        characterThumbnail.SetUser(m_guildUser.ihsn, m_guildUser.ihsn_lv, m_guildUser.arena_iagsn, m_guildUser.usn);
        characterThumbnail.SetGuildRole(m_guildUser.role);
    }
    void SetMemberInfo()
    {
        m_infoObj.SetActive(true);
        m_rankObj.SetActive(false);

        SetLabelText(m_infoNameLabel, m_guildUser.nick);
        FormatLabel(m_lastLoginTimeLabel, "PARTY_LOGIN_TIME_POST", Util.TimeUtil.GetPostTimeText(m_guildUser.last_login_time));
        // "N0" groups thousands and drops decimals, e.g. 12345 shows as "12,345" in a culture that
        // uses commas.
        FormatLabel(m_attendCntLabel, "GUILD_INFO_ATTEND_CNT", m_guildUser.glogin_cnt.ToString("N0"));
    }
    void OnClickItem(GameObject go)
    {
        // Clicks are ignored in the rank modes; only Member mode forwards them.
        if (m_parent.GetComponent<Guild_InfoUI>().mode == Guild_InfoUI.GI_MODE.Member )
        {
            m_parent.GetComponent<Guild_InfoUI>().OnClickItem(gameObject);
        }
    }
    void SetRank()
    {
        m_infoObj.SetActive(false);
        m_rankObj.SetActive(true);

        m_rankNameLabel.text = m_guildUser.nick;
        int rank = m_parent.GetComponent<Guild_InfoUI>().GetRank(m_guildUser);
        // Rank 0 means unranked and shows "-"; ranks above 3 use localized text; the rest use a
        // sprite, so rank 2 becomes "ico_rank_2".
        if (rank == 0)
        {
            m_rankLabel.gameObject.SetActive(true);
            m_rankIcon.gameObject.SetActive(false);
            m_rankLabel.text = "-";
        }
        else if( rank > 3)
        {
            m_rankLabel.gameObject.SetActive(true);
            m_rankIcon.gameObject.SetActive(false);
            m_rankLabel.text = FormatScript("COMMON_UNIT_RANK", rank.ToString());
        }
        else
        {
            m_rankLabel.gameObject.SetActive(false);
            m_rankIcon.gameObject.SetActive(true);
            m_rankIcon.spriteName = "ico_rank_" + rank.ToString();
        }

        if (m_parent.GetComponent<Guild_InfoUI>().mode == Guild_InfoUI.GI_MODE.GoldRank)
        {
            m_goldSprite.SetActive(true);
            m_spiritSprite.SetActive(false);
            m_valueLabel.text = m_guildUser.donate_gold.ToString("N0");

            // The reward row is hidden when GetInfoGuildGoldDonate finds no entry for this rank;
            // otherwise it shows the ticket count, e.g. "x5".
            Info.InfoGuildGoldDonate igd = Util.GuildUtil.GetInfoGuildGoldDonate(rank);
            if (igd == null)
            {
                m_rewardObj.SetActive(false);
            }
            else
            {
                m_rewardObj.SetActive(true);
                m_rewardCntLabel.text = "x" + igd.reward_gticket.ToString();
            }
        }
        else if(m_parent.GetComponent<Guild_InfoUI>().mode == Guild_InfoUI.GI_MODE.SpiritRank)
        {
            m_goldSprite.SetActive(false);
            m_spiritSprite.SetActive(true);
            m_valueLabel.text = m_guildUser.donate_spirit.ToString("N0");

            Info.InfoGuildSpiritDonate igd = Util.GuildUtil.GetInfoGuildSpiritDonate(rank);
            if (igd == null)
            {
                m_rewardObj.SetActive(false);
            }
            else
            {
                m_rewardObj.SetActive(true);
                m_rewardCntLabel.text = "x" + igd.reward_gticket.ToString();
            }

        }

    }

    public override void SetSelect(List<ListPanelItemDetail> selectedList)
    {
        // A row that has no member yet is always drawn unselected.
        if (m_guildUser == null)
        {
            SetSelected(false);
            return;
        }

        bool selected = false;

        // Matches on usn and stops at the first hit; an empty list leaves the row unselected.
        foreach (ListPanelItemDetail item in selectedList)
        {
            if (m_guildUser.usn == (item as GuildUserItemDetail).guildUser.usn)
            {
                selected = true;
                break;
            }
        }

        SetSelected(selected);
    }

    public void SetSelected(bool isSelected)
    {
        m_selectSprite.SetActive(isSelected);
    }
}
