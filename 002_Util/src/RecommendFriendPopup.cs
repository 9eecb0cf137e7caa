/*
 * Presents recommended friends one at a time, each taken from FriendUtil.partyRFList and removed
 * from that shared list. Cancel or a finished request moves on to the next entry, and the popup
 * destroys itself once the list is empty.
 */
using UnityEngine;
using System.Collections.Generic;
using Data;
using Msg.Friend;
using Util;
using ClientEnum = global::Enum;

public class RecommendFriendPopup : PopupObject
{
    [SerializeField]
    GameObject m_charThumbPosition;
    [SerializeField]
    UILabel m_nameLabel;
    [SerializeField]
    UILabel m_loginTimeLabel;
    [SerializeField]
    GameObject m_cancelBtn;
    [SerializeField]
    GameObject m_requestBtn;

    FriendData m_fd;
    CharacterThumbnail m_ct;

    void Awake()
    {
        AddOnClick(m_cancelBtn, OnClickCancel);
        AddOnClick(m_requestBtn, OnClickRequest);

        RefreshFriend();

        ShowPopup();
    }

    private void RefreshFriend()
    {
        if (FriendUtil.partyRFList.Count > 0)
        {
            m_fd = FriendUtil.partyRFList[0];
            FriendUtil.partyRFList.Remove(m_fd);

            SetupFriendData();
        }
        else
        {
            popupManager.DestroyPopup(gameObject);
        }
    }

    private void SetupFriendData()
    {
        // The thumbnail is created on first use and reused for later entries.
        if (m_ct == null)
        {
            m_ct = PrefabManager.LoadPrefab(m_charThumbPosition, PrefabManager.Prefab.Character_CharacterThumbnail).GetComponent<CharacterThumbnail>();
            m_ct.InitUI(gameObject, m_ct.LongClickThumbnail, false, 1f);
        }

        m_ct.SetUser(m_fd.ihsn, m_fd.ihsn_level, m_fd.arena_iagsn, m_fd.f_usn);
        SetLabelText(m_nameLabel, m_fd.f_nick);
        FormatLabel(m_loginTimeLabel, "PARTY_LOGIN_TIME_POST", TimeUtil.GetPostTimeText(m_fd.last_login_time));
    }

    void OnClickCancel(GameObject go)
    {
        RefreshFriend();
    }

    void OnClickRequest(GameObject go)
    {
        OnRequestFriend(m_fd.f_usn);
    }

    /// <summary>
    /// 추천 친구 요청
    /// </summary>
    /// <param name="fusn"></param>
    private void OnRequestFriend(int fusn)
    {
        // When frDataMap already holds maxFriendRequestCnt or more entries, the notice's OK closes
        // the whole popup instead of moving to the next entry.
        if (dataManager.frDataMap.Count >= infoManager.infoGame.maxFriendRequestCnt)
        {
            string str = GetScript("FRIEND_REQUEST_MAX");
            str = string.Format(str, infoManager.infoGame.maxFriendRequestCnt);
            CommonOkPopup.Show(string.Empty, str, (go) => { popupManager.DestroyPopup(gameObject); });
            return;
        }

        dataManager.RequestFriend(fusn, OnAnsReqFriend);
    }

    private void OnAnsReqFriend(int fusn, int msgCode)
    {
        // Moves on whether or not the request succeeded; msgCode is not checked.
        RefreshFriend();
    }

    /// <summary>
    /// The shortcut key acts like cancel and skips to the next recommendation.
    /// </summary>
    public override void CloseByShortcutKey()
    {
        OnClickCancel(m_cancelBtn);
    }
}
