/*
 * Renders one row of the guild admin list for a pending join entry. The row is either a user's
 * application, showing nickname, introduction and accept/reject buttons, or an invite the guild
 * sent, showing nickname and a cancel button. The entry's is_invite flag picks the layout. ShowUI
 * must run before any button is clicked, because every handler reads the stored entry and parent.
 * Each click shows the parent Guild_AdminUI's loading indicator and sends one request keyed by the
 * user's usn. The answer handler hides the indicator; on a positive msgCode it updates
 * dataManager's cached guild data and asks the parent to drop this row, otherwise it shows an
 * error.
 */
using UnityEngine;

public class GuildJoinUserItem : BaseBehaviour
{
    /// <summary>
    /// Parent under which a single CharacterThumbnail is created the first time and reused on later
    /// ShowUI calls.
    /// </summary>
    [SerializeField] GameObject m_charThumbPosition;

    //가입신청
    [SerializeField] GameObject m_applyObj;
    [SerializeField] UILabel    m_applyNickLabel;
    [SerializeField] UILabel    m_introduceLabel;
    [SerializeField] GameObject m_rejectBtn;
    [SerializeField] GameObject m_acceptBtn;

    //길드지원, 파견
    [SerializeField] GameObject m_inviteObj;
    [SerializeField] UILabel    m_inviteNickLabel;
    [SerializeField] GameObject m_cancelBtn;
    //----------------------------------------------------
    //member
    Data.GuildJoinUser m_gju = null;
    /// <summary>
    /// Expected to carry a Guild_AdminUI; every button and answer handler calls
    /// GetComponent&lt;Guild_AdminUI&gt;() on it.
    /// </summary>
    GameObject m_parent = null;
    void Awake()
    {
        // Buttons are wired once here, but the handlers only work after ShowUI has stored an entry
        // and a parent.
        AddOnClick(m_rejectBtn, OnClickReject);
        AddOnClick(m_acceptBtn, OnClickAccept);
        AddOnClick(m_cancelBtn, OnClickCancel);
    }
    public void ShowUI(Data.GuildJoinUser gju, GameObject parent)
    {
        // A null entry returns early, so the row keeps whatever entry and parent it had before.
        if (gju == null) return;

        m_gju = gju;
        m_parent = parent;
       
        SetThumbnail();
        // Only the exact string "Y" selects the invite layout; any other value, including null,
        // shows the application layout.
        if (m_gju.is_invite == "Y") SetInvite();
        else SetApply();
    }
    void SetThumbnail()
    {
        CharacterThumbnail characterThumbnail = m_charThumbPosition.GetComponentInChildren<CharacterThumbnail>();
        if (characterThumbnail == null)
        {
            characterThumbnail = PrefabManager.LoadPrefab(m_charThumbPosition, PrefabManager.Prefab.Character_CharacterThumbnail).GetComponent<CharacterThumbnail>();
            characterThumbnail.InitUI(this.gameObject, 0.9f);
        }

        characterThumbnail.SetUser(m_gju.ihsn, m_gju.ihsn_lv, m_gju.arena_iagsn, m_gju.usn);
    }
    void SetInvite()
    {
        // Both layouts live in the same row, and each setter turns the other one off, so a reused
        // row can switch kinds safely.
        m_inviteObj.SetActive(true);
        m_applyObj.SetActive(false);

        m_inviteNickLabel.text = m_gju.nick;
    }
    void SetApply()
    {
        //가입 신청
        m_inviteObj.SetActive(false);
        m_applyObj.SetActive(true);

        m_applyNickLabel.text = m_gju.nick;
        m_introduceLabel.text = m_gju.msg;
    }
    void OnClickAccept(GameObject go)
    {
        // The indicator is cleared at the very start of OnAcceptMemberAns, so it goes away on
        // success and on every error path.
        m_parent.GetComponent<Guild_AdminUI>().ShowLoading(true);
        Msg.Guild.ReqAcceptMemberGuild req = new Msg.Guild.ReqAcceptMemberGuild(m_gju.usn);
        dataManager.Request(req, OnAcceptMemberAns);
    }
    void OnAcceptMemberAns(string serverFile, Msg.Guild.ReqAcceptMemberGuild requestData, string answerData, string error)
    {
        m_parent.GetComponent<Guild_AdminUI>().ShowLoading(false);
        Msg.Guild.AnsAcceptMemberGuild ans = Msg.Guild.AnsAcceptMemberGuild.Parse(answerData);
        // The new member is built from the answer's guData, not from m_gju, and member_cnt is
        // incremented locally instead of being fetched again.
        if (ans.msgCode > 0)
        {
            dataManager.myGuildUserMap.Add(ans.guData.usn, ans.guData);
            dataManager.myGuild.member_cnt++;

            // A chat system message carrying the new member's usn and nick is posted only when the
            // server sets is_news_notify to "Y".
            if (ans.is_news_notify == "Y")
                uiManager.headerUI.ChatObj.GetComponent<ChattingMainUI>().SubmitSystemMessage(23, true, 2, new object[] { ans.guData.usn.ToString(), ans.guData.nick });

            // The request entry is dropped from myGuildJoinUserMap before the row is removed from
            // the UI; the false flag marks it as an application rather than an invite.
            dataManager.myGuildJoinUserMap.Remove(ans.guData.usn);
            m_parent.GetComponent<Guild_AdminUI>().DeleteAndUpdateList(gameObject, false);
        }
        else if (ans.msgCode == Util.GuildUtil.MSGCODE_GUILD_NOTUSER)
        {
            // A guild-missing answer goes to GuildUtil.NoGuildError instead of the generic error
            // popup; the row and cached data stay unchanged.
            Util.GuildUtil.NoGuildError(ans.msgStr);
        }
        else
        {
            CommonOkPopup.Show(GetScript("COMMON_ERROR"), ans.msgStr, null);
        }
    }
    void OnClickReject(GameObject go)
    {
        m_parent.GetComponent<Guild_AdminUI>().ShowLoading(true);
        Msg.Guild.ReqRejectMemberGuild req = new Msg.Guild.ReqRejectMemberGuild(m_gju.usn);
        dataManager.Request(req, OnRejectJoinGuildAns);
    }
    void OnRejectJoinGuildAns(string serverFile, Msg.Guild.ReqRejectMemberGuild requestData, string answerData, string error)
    {
        m_parent.GetComponent<Guild_AdminUI>().ShowLoading(false);
        Msg.Guild.AnsRejectMemberGuild ans = Msg.Guild.AnsRejectMemberGuild.Parse(answerData);
        if (ans.msgCode > 0)
        {
            // "N" marks the removed entry as an application, matching is_invite; OnCancelInvite
            // passes "Y" for an invite.
            dataManager.myGuildJoinUserMap.Remove(requestData.usn, "N");
            // false tells the parent the deleted row was an application; OnCancelInvite passes
            // true for an invite row.
            m_parent.GetComponent<Guild_AdminUI>().DeleteAndUpdateList(gameObject, false);
        }
        else if (ans.msgCode == Util.GuildUtil.MSGCODE_GUILD_NOTUSER)
        {
            Util.GuildUtil.NoGuildError(ans.msgStr);
        }
        else
        {
            CommonOkPopup.Show(GetScript("COMMON_ERROR"), ans.msgStr, null);
        }
    }
    void OnClickCancel(GameObject go)
    {
        m_parent.GetComponent<Guild_AdminUI>().ShowLoading(true);
        Msg.Guild.ReqGuildInviteCancel req = new Msg.Guild.ReqGuildInviteCancel(m_gju.usn);
        dataManager.Request(req, OnCancelInvite);
    }
    void OnCancelInvite(string serverFile, Msg.Guild.ReqGuildInviteCancel requestData, string answerData, string error)
    {
        m_parent.GetComponent<Guild_AdminUI>().ShowLoading(false);
        Msg.Guild.AnsGuildInviteCancel ans = Msg.Guild.AnsGuildInviteCancel.Parse(answerData);
        if (ans.msgCode > 0)
        {
            // Removes the invite by the usn echoed in requestData rather than by m_gju, which can
            // differ if the row was reshown meanwhile.
            dataManager.myGuildJoinUserMap.Remove(requestData.usn, "Y");
            m_parent.GetComponent<Guild_AdminUI>().DeleteAndUpdateList(gameObject, true);
        }
        else if (ans.msgCode == Util.GuildUtil.MSGCODE_GUILD_NOTUSER)
        {
            Util.GuildUtil.NoGuildError(ans.msgStr);
        }
        else
        {
            CommonOkPopup.Show(GetScript("COMMON_ERROR"), ans.msgStr, null);
        }
    }
}
