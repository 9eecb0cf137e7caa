/*
 * Shows one user in a friend panel, in one of three layouts: a current friend, an incoming request
 * to accept or reject, or a user to send a request to. ShowUI reads a detail object and turns a
 * Search entry into one of these layouts by checking the friend maps in dataManager. It then
 * builds the thumbnail, labels, buttons and favorite icon. Click handlers ask for confirmation
 * where needed and send a request through dataManager. On a positive msgCode they update the
 * shared maps and refresh whichever parent UI is attached. SetParent must run before ShowUI,
 * because the setup and refresh steps read components from m_parent.
 */
using UnityEngine;
using System.Collections.Generic;

public class FriendListItem : ListPanelItem
{
    /// <summary>
    /// Picks which button group is visible. Search exists only as an input; ShowUI always replaces
    /// it with List, Accept or Request before any setup runs.
    /// </summary>
    public enum FriendType
    {
        None,
        List,
        Accept,
        Request,
        Search,
    }

    [SerializeField]
    GameObject m_thumbnailPosition;

    [SerializeField]
    UILabel m_nickLabel;
    [SerializeField]
    UILabel m_loginTimeLabel;

    // like
    [SerializeField]
    GameObject m_likeObj;
    [SerializeField]
    GameObject m_likeOn;
    [SerializeField]
    GameObject m_likeTween;

    // list
    [SerializeField]
    GameObject m_listBtnGroup;
    [SerializeField]
    GameObject m_giveStaminaStoneBtn;
    [SerializeField]
    GameObject m_giveFpBtn;
    [SerializeField]
    GameObject m_deleteFriendBtn;

    // accept
    [SerializeField]
    GameObject m_acceptBtnGroup;
    [SerializeField]
    GameObject m_acceptBtn;
    [SerializeField]
    GameObject m_rejectBtn;

    // request
    [SerializeField]
    GameObject m_requestBtnGroup;
    [SerializeField]
    GameObject m_requestBtn;
    [SerializeField]
    GameObject m_cancelBtn;

    /// <summary>
    /// Panel that owns this item. Whether it has a FriendListUI, FriendSearchUI or FriendAcceptUI
    /// component decides the new badge, edit mode, favorite refresh and which list is refreshed
    /// after a server answer.
    /// </summary>
    GameObject m_parent;
    FriendType m_currType;
    /// <summary>
    /// For a search result that is already a friend, this is swapped for the cached fDataMap entry,
    /// so favorite and gift times shown are the stored ones.
    /// </summary>
    Data.FriendData m_fData;
    void Awake()
    {
        AddOnClick(m_giveStaminaStoneBtn, OnClickGiveStaminaStone);
        AddOnClick(m_giveFpBtn, OnClickGiveFp);
        AddOnClick(m_deleteFriendBtn, OnClickDeleteFriend);

        AddOnClick(m_acceptBtn, OnClickAccept);
        AddOnClick(m_rejectBtn, OnClickReject);

        AddOnClick(m_requestBtn, OnClickRequest);
        AddOnClick(m_cancelBtn, OnClickCancelRequest);

        AddOnClick(m_likeObj, OnClickLike);

        // The timer may fire before ShowUI has set m_fData, which is why SetLoginTime checks for
        // null.
        SetTimer(1, true, SetLoginTime);
    }

    public override void SetSelect(List<ListPanelItemDetail> selectedList) { }

    public override void SetParent(GameObject parent)
    {
        m_parent = parent;
    }

    public override void ShowUI(ListPanelItemDetail listPanelItemDetail)
    {
        // Assumes the detail is a FriendListItemDetail; any other type makes the cast null and the
        // field access throws.
        m_fData = (listPanelItemDetail as FriendListItemDetail).fData;
        m_currType = (listPanelItemDetail as FriendListItemDetail).type;
        // Resolution order: a user in fDataMap becomes List, with the cached friend data; one in
        // fwDataMap (pending requests to us, which accept moves into fDataMap) becomes Accept;
        // anyone else becomes Request.
        if (m_currType == FriendListItem.FriendType.Search)
        {
            if (dataManager.fDataMap.ContainsKey(m_fData.f_usn))
            {
                m_currType = FriendListItem.FriendType.List;
                m_fData = dataManager.fDataMap[m_fData.f_usn];
            }
            else if (dataManager.fwDataMap.ContainsKey(m_fData.f_usn))
            {
                m_currType = FriendListItem.FriendType.Accept;
            }
            else
            {
                m_currType = FriendListItem.FriendType.Request;
            }
        }

        SetupFriendItem();

        SetActive(gameObject, true);
    }

    public void HideUI()
    {
        SetActive(gameObject, false);
    }

    /// <summary>
    /// SetupLike runs after SetupButtons because, for a favorite, it disables the delete button
    /// that the list setup has just shown.
    /// </summary>
    void SetupFriendItem()
    {
        SetupThumbnail();
        SetupLabels();
        SetupButtons();
        SetupLike(false);
    }

    void SetupThumbnail()
    {
        // 썸네일 설정
        CharacterThumbnail thumbnail = m_thumbnailPosition.GetComponentInChildren<CharacterThumbnail>();
        // The thumbnail prefab is loaded only on the first ShowUI and reused afterwards, so
        // re-showing a recycled item does not stack thumbnails.
        if (thumbnail == null)
        {
            thumbnail = PrefabManager.LoadPrefab(m_thumbnailPosition, PrefabManager.Prefab.Character_CharacterThumbnail).GetComponent<CharacterThumbnail>();
            thumbnail.InitUI(gameObject);
        }
        thumbnail.SetUser(m_fData.ihsn, m_fData.ihsn_level, m_fData.arena_iagsn, m_fData.f_usn);

        // 뉴 뱃지 -> 친구 리스트일 경우에만
        FriendListUI friendListUI = m_parent.GetComponent<FriendListUI>();
        // The new badge is set only when the parent is a friend list; in search or accept panels
        // it keeps its previous state.
        if (friendListUI != null)
        {
            thumbnail.SetNewBadge(Util.FriendUtil.IsNewFriend(m_fData.f_usn));
        }
    }

    void SetupLabels()
    {
        // 닉네임, 접속시간 설정
        m_nickLabel.text = m_fData.f_nick;
        m_loginTimeLabel.text = Util.Formatter.PrevConnectTime(m_fData.last_login_time);
    }

    void SetLoginTime()
    {
        if (m_fData != null)
        {
            m_loginTimeLabel.text = Util.Formatter.PrevConnectTime(m_fData.last_login_time);
        }
    }

    void SetupButtons()
    {
        // Exactly one group is active for List, Accept or Request. The accept group needs no
        // per-entry setup, so SetAcceptButtons is empty.
        m_listBtnGroup.SetActive(m_currType == FriendType.List);
        m_acceptBtnGroup.SetActive(m_currType == FriendType.Accept);
        m_requestBtnGroup.SetActive(m_currType == FriendType.Request);

        if (m_currType == FriendType.List)
            SetListButtons();
        else if (m_currType == FriendType.Accept)
            SetAcceptButtons();
        else if (m_currType == FriendType.Request)
            SetRequestButtons();
    }

    void SetListButtons()
    {
        // Edit mode exists only under FriendListUI: gift buttons are shown normally and the delete
        // button only while editing.
        if (m_parent.GetComponent<FriendListUI>() != null)
        {
            var isEdit = m_parent.GetComponent<FriendListUI>().isEditMode;

            m_giveStaminaStoneBtn.SetActive(!isEdit);
            m_giveFpBtn.SetActive(!isEdit);
            m_deleteFriendBtn.SetActive(isEdit);
        }

        // A gift is allowed again once the last gift time is before the reset time. For example, a
        // gift sent before the latest reset enables the button, and one sent after it keeps the
        // button disabled.
        m_giveFpBtn.GetComponent<UIImageButton>().isEnabled = m_fData.fp_gift_time < Util.TimeUtil.GetResetTime();
        m_giveStaminaStoneBtn.GetComponent<UIImageButton>().isEnabled = m_fData.es_gift_time < Util.TimeUtil.GetResetTime();
    }

    void SetAcceptButtons()
    {
    }

    void SetRequestButtons()
    {
        // 버튼 설정
        m_cancelBtn.SetActive(dataManager.frDataMap.ContainsKey(m_fData.f_usn));
        m_requestBtn.SetActive(!dataManager.frDataMap.ContainsKey(m_fData.f_usn));
    }

    void SetupLike(bool showAni)
    {
        // The favorite toggle is shown only for real friends; for other types the rest of this
        // method is skipped.
        m_likeObj.SetActive(m_currType == FriendType.List);

        if (m_currType == FriendType.List)
        {
            // The favorite flag is the string "Y"; any other value counts as not a favorite.
            if (m_fData.is_favorite == "Y")
            {
                m_likeOn.SetActive(true);
                if (showAni)
                {
                    // Reset before Play restarts the fade from the start, even if a previous fade
                    // has not finished.
                    m_likeOn.GetComponent<TweenAlpha>().Reset();
                    m_likeOn.GetComponent<TweenAlpha>().Play(true);
                    m_likeTween.SetActive(true);
                    m_likeTween.GetComponent<TweenAlpha>().Reset();
                    m_likeTween.GetComponent<TweenAlpha>().Play(true);
                }
                else
                {
                    m_likeTween.SetActive(false);
                }

                // 관심친구일 경우 친구 삭제불가
                m_deleteFriendBtn.GetComponent<UIImageButton>().isEnabled = false;
            }
            else
            {
                m_likeOn.SetActive(false);
                m_likeTween.SetActive(false);

                m_deleteFriendBtn.GetComponent<UIImageButton>().isEnabled = true;
            }
        }
    }

    #region on click
    void OnClickGiveStaminaStone(GameObject go)
    {
        // Checks the daily gift cap before any request is sent. For example, with a maximum of 10
        // and 10 already given today, only the limit popup is shown.
        if (infoManager.infoMoneyMap[(int)Enum.MoneyType.StaminaStone].today_friendgift_maxcnt <= Util.FriendUtil.GetGiveStaminaStoneCnt())
        {
            CommonOkPopup.Show(FormatScript("FRIEND_LIMIT_STAMINA_STONE", infoManager.infoMoneyMap[(int)Enum.MoneyType.StaminaStone].today_friendgift_maxcnt.ToString()));
            return;
        }

        Msg.Friend.ReqGiveStaminaStone req = new Msg.Friend.ReqGiveStaminaStone(m_fData.f_usn);
        dataManager.Request(req, OnAnsGiveStaminaStone);
    }

    void OnAnsGiveStaminaStone(string serverFile, Msg.Friend.ReqGiveStaminaStone reqData, string answerData, string error)
    {
        // A msgCode above zero means success; otherwise the server's message is shown.
        var ans = Msg.Friend.AnsGiveStaminaStone.Parse(answerData);
        if (ans.msgCode > 0)
        {
            dataManager.myUser.today_es_cnt = ans.cnt;
            dataManager.myUser.es_gift_time = Util.TimeUtil.now;
            // Writes into the cached fDataMap entry, which must exist; this holds because the
            // button appears only for List items.
            dataManager.fDataMap[m_fData.f_usn].es_gift_time = Util.TimeUtil.now;

            // 체력 선물 GPS
            CHPlugin.GetInstance().SaveGPSData(ans.AchievementType, ans.AchievementID, ans.AchievementVal);

            UpdateParent();
        }
        else
        {
            CommonOkPopup.Show(GetScript("COMMON_ERROR"), ans.msgStr);
        }
    }

    /// <summary>
    /// Unlike stamina stones, no local cap check is made here; the server's answer decides.
    /// </summary>
    void OnClickGiveFp(GameObject go)
    {
        Msg.Friend.ReqGiveFP req = new Msg.Friend.ReqGiveFP(m_fData.f_usn);
        dataManager.Request(req, OnGiveFP);
    }

    void OnGiveFP(string serverFile, Msg.Friend.ReqGiveFP reqSendMail, string answerData, string error)
    {
        var ans = Msg.Friend.AnsGiveFP.Parse(answerData);
        if (ans.msgCode > 0)
        {
            Util.DailyMissionUtil.UpdateDailyMission(ans.dmDataMap);
            Util.AchievementUtil.OnProcessAchieve(ans.aDataMap);
            Util.MailUtil.OnAddMailData(ans.mDataMap);

            dataManager.fDataMap[m_fData.f_usn].fp_gift_time = Util.TimeUtil.now;
            dataManager.myUser.fp = ans.c_fp;
            CommonOkPopup.Show(FormatScript("FRIEND_GIVEFP_RESULT", m_fData.f_nick, ans.d_fp.ToString()));
            UpdateParent();
        }
        else
        {
            CommonOkPopup.Show(GetScript("COMMON_ERROR"), ans.msgStr);
        }
    }

    void OnClickDeleteFriend(GameObject go)
    {
        // The delete request is sent only from the confirm callback.
        CommonYesNoPopup.Show(GetScript("COMMON_CONFIRM"), FormatScript("FRIEND_DELETE_CONFIRM", m_fData.f_nick), GetScript("COMMON_DELETE"),
            () =>
            {
                Msg.Friend.ReqDeleteFriend req = new Msg.Friend.ReqDeleteFriend(m_fData.f_usn);
                dataManager.Request(req, OnAnsDeleteFriend);
            });
    }

    void OnAnsDeleteFriend(string serverFile, Msg.Friend.ReqDeleteFriend requestData, string answerData, string error)
    {
        var ans = Msg.Friend.AnsDeleteFriend.Parse(answerData);
        if (ans.msgCode > 0)
        {
            // The map entry is removed first, then FriendUtil, the parent list and the friend
            // count on the FriendPopup ancestor are updated.
            dataManager.fDataMap.Remove(ans.f_usn);
            Util.FriendUtil.DeleteFriend(ans.f_usn);
            UpdateParent();
            NGUITools.FindInParents<FriendPopup>(m_parent).SetFriendCnt();
        }
        else
        {
            CommonOkPopup.Show(GetScript("COMMON_ERROR"), ans.msgStr);
        }
    }

    void OnClickLike(GameObject go)
    {
        // Sends the opposite of the current flag: "Y" becomes "N", and anything else becomes "Y".
        string isFavorite = m_fData.is_favorite == "Y" ? "N" : "Y";

        Msg.Friend.ReqSetFavoriteFriend request = new Msg.Friend.ReqSetFavoriteFriend(m_fData.f_usn, isFavorite);
        dataManager.Request(request, OnAnsFavoriteFriend);
    }

    void OnAnsFavoriteFriend(string serverFile, Msg.Friend.ReqSetFavoriteFriend requestData, string answerData, string error)
    {
        var ans = Msg.Friend.AnsSetFavoriteFriend.Parse(answerData);
        if (ans.msgCode > 0)
        {
            // Stores the value that was sent, taken from the request object. A failed answer
            // changes nothing and shows no popup.
            dataManager.fDataMap[m_fData.f_usn].is_favorite = requestData.isFavorite;

            // A friend list reloads its favorite data; other parents get the general refresh. The
            // icon is then redrawn with its animation.
            FriendListUI favoriteParent = m_parent.GetComponent<FriendListUI>();
            if (favoriteParent != null)
            {
                favoriteParent.RefreshFavoriteData();
            }
            else
            {
                UpdateParent();
            }
            SetupLike(true);
            return;
        }
    }

    void OnClickAccept(GameObject go)
    {
        // Two limits apply. The game-wide cap blocks acceptance outright, while the user's own
        // friend_maxcnt below it offers a paid expansion. For example, with a cap of 100, a limit
        // of 50 and 50 friends, the popup offers raising the limit to 50 + addFriendCNT.
        if (dataManager.fDataMap.Count >= infoManager.infoGame.maxFriendCNT)
        {
            CommonOkPopup.Show(string.Empty, FormatScript("FRIEND_LIMIT", infoManager.infoGame.maxFriendCNT));
            return;
        }

        if (dataManager.fDataMap.Count >= dataManager.myUser.friend_maxcnt)
        {
            var msg1 = GetScript("FRIEND_EXCEED_NUMBER1");
            var msg2 = FormatScript("FRIEND_EXCEED_NUMBER2", dataManager.myUser.friend_maxcnt.ToString(), (dataManager.myUser.friend_maxcnt + infoManager.infoGame.addFriendCNT).ToString(), infoManager.infoGame.maxFriendCNT);
            CommonChargePopup.Show(msg1, msg2, 0, infoManager.infoGame.addFriendCash,
                GetScript("COMMON_EXPAND"), () =>
            {
                // Cash is checked before the expansion request; if it is short, the user is
                // offered the cash shop instead.
                if (dataManager.myUser.cash < infoManager.infoGame.addFriendCash)
                {
                    CommonYesNoPopup.Show(string.Empty, GetScript("COMMON_CASH_NOT_ENOUGH"), GetScript("COMMON_MOVETO"),
                            () => ShopMainPopup.Show(Enum.ShopCategory.ChargeCash));
                    return;
                }

                Msg.Friend.ReqIncreaseFriend request = new Msg.Friend.ReqIncreaseFriend(dataManager.myUser.friend_maxcnt);
                dataManager.Request(request, OnIncreaseFriend);
            });
            return;
        }
        // Reached only when both limits leave room for another friend.
        var msg = GetScript("FRIEND_REQUEST_ACCEPT");
        msg = string.Format(msg, m_fData.f_nick);
        CommonYesNoPopup.Show(GetScript("COMMON_CONFIRM"), msg, GetScript("COMMON_ACCEPT"), () =>
        {
            Msg.Friend.ReqRequestAcceptFriend request = new Msg.Friend.ReqRequestAcceptFriend(m_fData.f_usn);
            dataManager.Request(request, OnRequestAcceptFriend);
        });
    }

    void OnIncreaseFriend(string serverFile, Msg.Friend.ReqIncreaseFriend requestData, string answerData, string error)
    {
        var ans = Msg.Friend.AnsIncreaseFriend.Parse(answerData);
        if (ans.msgCode > 0)
        {
            // The cash display is updated only when the answer reports cash was spent.
            if (ans.d_cash > 0)
                Util.UserUtil.updateCash(ans.c_cash);

            dataManager.myUser.friend_maxcnt = ans.friend_maxcnt;
            uiManager.headerUI.Refresh();
            NGUITools.FindInParents<FriendPopup>(m_parent).SetFriendCnt();
        }
        else
        {
            CommonOkPopup.Show(GetScript("COMMON_ERROR"), ans.msgStr);
        }
    }

    void OnRequestAcceptFriend(string serverFile, Msg.Friend.ReqRequestAcceptFriend requestData, string answerData, string error)
    {
        var ans = Msg.Friend.AnsRequestAcceptFriend.Parse(answerData);
        if (ans.msgCode > 0)
        {
            // The pending entry is copied through Store/Load into a new FriendData, then moved
            // from fwDataMap to fDataMap. Add throws if the user is already in fDataMap.
            var dataStr = dataManager.fwDataMap[ans.f_usn].Store();
            Data.FriendData data = new Data.FriendData();
            data.Load(dataStr);
            dataManager.fwDataMap.Remove(ans.f_usn);
            dataManager.fDataMap.Add(ans.f_usn, data);

            Util.MailUtil.OnAddMailData(ans.mDataMap);
            Util.AchievementUtil.OnProcessAchieve(ans.aDataMap);
            UpdateParent();
            NGUITools.FindInParents<FriendPopup>(m_parent).SetFriendCnt();
            NGUITools.FindInParents<FriendPopup>(m_parent).RefreshBadge();
        }
        else
        {
            CommonOkPopup.Show(GetScript("COMMON_ERROR"), ans.msgStr);
        }
    }

    void OnClickReject(GameObject go)
    {
        var msg = GetScript("FRIEND_REQUEST_REJECT");
        msg = string.Format(msg, m_fData.f_nick);
        CommonYesNoPopup.Show(GetScript("COMMON_CONFIRM"), msg, GetScript("COMMON_REJECT"), () =>
        {
            Msg.Friend.ReqRequestDeclineFriend request = new Msg.Friend.ReqRequestDeclineFriend(m_fData.f_usn);
            dataManager.Request(request, OnRequestRejectFriend);
        });
    }

    void OnRequestRejectFriend(string serverFile, Msg.Friend.ReqRequestDeclineFriend requestData, string answerData, string error)
    {
        var ans = Msg.Friend.AnsRequestDeclineFriend.Parse(answerData);
        if (ans.msgCode > 0)
        {
            var msg = GetScript("FRIEND_REJECT_CONFIRM");
            // The nickname is read from fwDataMap before the entry is removed; swapping these
            // steps would make the lookup throw.
            msg = string.Format(msg, dataManager.fwDataMap[ans.f_usn].f_nick);
            CommonOkPopup.Show(msg);
            dataManager.fwDataMap.Remove(ans.f_usn);
            UpdateParent();
            NGUITools.FindInParents<FriendPopup>(m_parent).RefreshBadge();
        }
        else
        {
            CommonOkPopup.Show(GetScript("COMMON_ERROR"), ans.msgStr);
        }
    }

    void OnClickRequest(GameObject go)
    {
        // Caps the number of outgoing requests, counted from frDataMap.
        if (dataManager.frDataMap.Count >= infoManager.infoGame.maxFriendRequestCnt)
        {
            var msg = GetScript("FRIEND_REQUEST_MAX");
            msg = string.Format(msg, infoManager.infoGame.maxFriendRequestCnt);
            CommonOkPopup.Show(msg);
            return;
        }
        // dataManager.RequestFriend sends the request and reports the result as a msgCode through
        // OnAnsReqFriend.
        dataManager.RequestFriend(m_fData.f_usn, OnAnsReqFriend);
    }

    void OnAnsReqFriend(int fusn, int msgCode)
    {
        // Only success is handled here; a failed answer only skips the refresh.
        if (msgCode > 0)
        {
            UpdateParent();
        }
    }

    void OnClickCancelRequest(GameObject go)
    {
        CommonYesNoPopup.Show(GetScript("COMMON_CONFIRM"), GetScript("FRIEND_REQUEST_CANCEL"), () =>
        {
            Msg.Friend.ReqRequestCancelFriend request = new Msg.Friend.ReqRequestCancelFriend(m_fData.f_usn);
            dataManager.Request(request, OnRequestCancelFriend);
        });
    }

    void OnRequestCancelFriend(string serverFile, Msg.Friend.ReqRequestCancelFriend requestData, string answerData, string error)
    {
        var ans = Msg.Friend.AnsRequestCancelFriend.Parse(answerData);
        if (ans.msgCode > 0)
        {
            if (dataManager.frDataMap.ContainsKey(ans.f_usn))
            {
                dataManager.frDataMap.Remove(ans.f_usn);
            }

            UpdateParent();
        }
        else
        {
            CommonOkPopup.Show(GetScript("COMMON_ERROR"), ans.msgStr);
        }
    }
    #endregion

    /// <summary>
    /// Each parent type is checked on its own, so a parent carrying several of these components has
    /// each of them refreshed.
    /// </summary>
    void UpdateParent()
    {
        FriendSearchUI searchUI = m_parent.GetComponent<FriendSearchUI>();
        if (searchUI != null)
        {
            searchUI.RefreshList(false);
        }

        FriendAcceptUI acceptUI = m_parent.GetComponent<FriendAcceptUI>();
        if (acceptUI != null)
        {
            acceptUI.RefreshList();
        }

        FriendListUI friendUI = m_parent.GetComponent<FriendListUI>();
        if (friendUI != null)
        {
            friendUI.RefreshUI();
        }
    }
}
