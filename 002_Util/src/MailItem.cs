/*
 * Drives one row of the mail list. ShowUI takes a mail record and its parent popup, looks up the
 * mail type's info, then fills in the button, the reward or sender thumbnail, the time labels and
 * the message text. The receive button branches on message type and reward category, checking
 * friend slots, guild membership, currency caps or card capacity before it either asks for
 * confirmation or sends an accept request; the delete button confirms and sends a delete request.
 * On success the answers update the shared data in dataManager, and the mail is removed from
 * dataManager.myMail2Map and from the parent MailPopup. A timer keeps the remaining-time labels
 * current, and links inside the content label open card, user or guild popups.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Info;
using Data;
using Msg;
using Util;

public class MailItem : BaseBehaviour
{
    /// <summary>
    /// Scene references set in the inspector. The two remain-time labels are used as a pair: at
    /// most one of them shows text at a time, and the alert label takes it when expiry is near.
    /// </summary>
    [SerializeField] private GameObject m_receiveBtn;
    [SerializeField] private UILabel m_receiveLabel;
    [SerializeField] private GameObject m_deleteBtn;
    [SerializeField] private UILabel m_receiveTimeLabel;
    [SerializeField] private UILabel m_remainTimeLabel;
    [SerializeField] private UILabel m_remainTimeAlertLabel;
    [SerializeField] private UILabel m_contentLabel;
    [SerializeField] private GameObject m_thumbnailPosition;

    /// <summary>
    /// Label chosen by SetButton, reused by OnClickReceive as the confirm button text of the final
    /// yes/no popup.
    /// </summary>
    private string m_buttonText;
    /// <summary>
    /// Mail record from ShowUI. Its msgtype selects m_mInfo, and its fields feed every label and
    /// request in this row.
    /// </summary>
    private Data.Mail2 m_umData;
    /// <summary>
    /// Type info for the mail, looked up by msgtype. Its reward_cat drives the button text,
    /// thumbnail, message count and receive checks.
    /// </summary>
    private InfoMail m_mInfo;
    /// <summary>
    /// Object passed to ShowUI. UpdateDeleteMail expects it to carry a MailPopup component.
    /// </summary>
    private GameObject m_parent;
    /// <summary>
    /// Kept across ShowUI calls, so a reused row keeps the current delete or receive mode until
    /// SetButton is called again.
    /// </summary>
    private bool m_deleteMode = false;


    private void Awake()
    {
        AddOnClick(m_receiveBtn, OnClickReceive);
        AddOnClick(m_deleteBtn, OnClickDelete);
        AddOnClick(m_contentLabel.gameObject, OnClickText);

        // RefreshTime is handed to the timer with 1f so the remaining-time text follows the server
        // clock. It does nothing until ShowUI has stored a mail.
        SetTimer(1f, false, RefreshTime);
    }

    /// <summary>
    /// Handles taps on links in the content label. The link text has the form "kind:id"; for
    /// example "card:123" splits into "card" and "123", matches the Card link type
    /// case-insensitively, and opens card info for 123.
    /// </summary>
    private void OnClickText(GameObject go)
    {
        UILabel linkLabel = go.GetComponent<UILabel>();
        string url = linkLabel.GetUrlAtPosition(UICamera.lastHit.point);

        // Links with no colon, or taps that hit no link, are ignored. The colon check also
        // guarantees linkArray has a second element below.
        if (string.IsNullOrEmpty(url) || url.Contains(":") == false) return;

        string[] linkArray = url.Split(':');

        if (linkArray[0].ToLower().Equals(System.Enum.GetName(typeof(ChattingMainUI.LinkType), ChattingMainUI.LinkType.Card).ToLower()))    // 카드
        {
            int urlValue = 0;
            if (int.TryParse(linkArray[1], out urlValue) == false) return;

            GameObject popup = popupManager.Show(PopupManager.Popup.Card_CardInfo);
            popup.GetComponent<CardInfoPopup>().ShowCardInfo(urlValue);
        }
        else if (linkArray[0].ToLower().Equals(System.Enum.GetName(typeof(ChattingMainUI.LinkType), ChattingMainUI.LinkType.User).ToLower()))    // 유저
        {
            int urlValue = 0;
            if (int.TryParse(linkArray[1], out urlValue) == false) return;
            // A link to the player's own USN is ignored, so no friend home popup opens for
            // oneself.
            if (urlValue == dataManager.GetUSN()) return;

            popupManager.ShowFriendHomePopup(urlValue);
        }
        else if (linkArray[0].ToLower().Equals(System.Enum.GetName(typeof(ChattingMainUI.LinkType), ChattingMainUI.LinkType.Guild).ToLower()))   // 길드
        {
            int urlValue = 0;
            if (int.TryParse(linkArray[1], out urlValue) == false) return;

            popupManager.ShowGuildHomePopup(urlValue, gameObject);
        }
    }


    /// <summary>
    /// Entry point for each mail shown. It stores the data first, because every Show method below
    /// reads m_umData and m_mInfo.
    /// </summary>
    public void ShowUI(Data.Mail2 umData, GameObject parent)
    {
        m_umData = umData;
        m_parent = parent;

        // When umData is null, m_mInfo keeps any value from an earlier call.
        if (m_umData != null)
            m_mInfo = infoManager.infoMailMap[m_umData.msgtype];

        // Refresh order matters: SetButton and ShowIcon both depend on m_mInfo, which is set just
        // above.
        SetButton(m_deleteMode);
        ShowIcon();
        ShowTime(m_umData.create_time);
        ShowMessage();
    }

    /// <summary>
    /// Shows exactly one of the delete and receive buttons. In receive mode it picks the label in
    /// priority order: friend-limit mails get expand, guild invites get accept, mails with no
    /// reward get confirm, the listed item ids get the gacha label, and all other rewards get
    /// receive.
    /// </summary>
    public void SetButton(bool deleteMode)
    {
        m_deleteMode = deleteMode;

        if (m_deleteMode)
        {
            m_deleteBtn.SetActive(true);
            m_receiveBtn.SetActive(false);
        }
        else
        {
            m_receiveBtn.SetActive(true);
            m_deleteBtn.SetActive(false);

            if (m_umData.msgtype == MailUtil.MSGTYPE_FRIENDMAX)
            {
                m_buttonText = GetScript("COMMON_EXPAND");
            }
            else if (m_umData.msgtype == MailUtil.MSGTYPE_GUILDINVITE)
            {
                m_buttonText = GetScript("COMMON_ACCEPT");
            }
            else if (m_mInfo.reward_cat == MailUtil.REWARDCAT_NULL)
            {
                m_buttonText = GetScript("COMMON_CONFIRM");
            }
            else
            {
                // 가챠인가?
                if (m_mInfo.reward_cat == MailUtil.REWARDCAT_ITEM)
                {
                    int iisn = m_umData.iisn;
                    // This same list of item ids is checked again in OnClickReceive and
                    // OnAcceptMail; ids in it take the gacha path in all three places.
                    if (iisn == 86 || iisn == 87 ||
                        iisn == 88 || iisn == 89 ||
                        iisn == 90 || iisn == 91 ||
                        iisn == 113 || iisn == 114)
                    {
                        m_buttonText = GetScript("MAIL_BUTTON_LABEL_GACHA");
                    }
                    else
                    {
                        m_buttonText = GetScript("MAIL_BUTTON_LABEL_RECEVIE");
                    }
                }
                else
                {
                    m_buttonText = GetScript("MAIL_BUTTON_LABEL_RECEVIE");
                }
            }

            // The label is only written in receive mode. In delete mode the hidden receive label
            // keeps its old text.
            m_receiveLabel.text = m_buttonText;
        }
    }

    /// <summary>
    /// Reuses thumbnails already parented under m_thumbnailPosition and instantiates each kind at
    /// most once. The kind that matches the reward is filled, and the other two are hidden or
    /// emptied.
    /// </summary>
    private void ShowIcon()
    {
        CardThumbnailUI cardThumbnail = m_thumbnailPosition.GetComponentInChildren<CardThumbnailUI>();
        ItemThumbnail itemThumbnail = m_thumbnailPosition.GetComponentInChildren<ItemThumbnail>();
        CharacterThumbnail charThumbnail = m_thumbnailPosition.GetComponentInChildren<CharacterThumbnail>();

        // Card rewards build a card from the mail's icsn, level, rank and skill level.
        if (m_mInfo.reward_cat == MailUtil.REWARDCAT_CARD)
        {
            if (cardThumbnail == null)
            {
                cardThumbnail = PrefabManager.LoadPrefab(m_thumbnailPosition, PrefabManager.Prefab.Card_CardThumbnailUI).GetComponent<CardThumbnailUI>();
                cardThumbnail.InitUI(gameObject, cardThumbnail.LongClickThumbnail, false, true, false, true, false);
                cardThumbnail.transform.localScale = Vector3.one * 0.75f;
            }

            cardThumbnail.SetData(CardUtil.CreateCardByInfoSN(m_umData.icsn, m_umData.icsn_lv, m_umData.icsn_rank, m_umData.icsn_skill_lv));

            // The card thumbnail is cleared with SetEmpty in the other branches, while item and
            // character thumbnails use HideUI.
            if (itemThumbnail != null) itemThumbnail.HideUI();
            if (charThumbnail != null) charThumbnail.HideUI();
        }
        else if (m_mInfo.reward_cat == MailUtil.REWARDCAT_GOLD ||
            m_mInfo.reward_cat == MailUtil.REWARDCAT_CASH ||
            m_mInfo.reward_cat == MailUtil.REWARDCAT_FP ||
            m_mInfo.reward_cat == MailUtil.REWARDCAT_ITEM)
        {
            // Gold, cash, FP and items share the item thumbnail; the three currencies map to money
            // types, and items look up infoItemMap by iisn. All four show iisn_cnt as the amount.
            if (itemThumbnail == null)
            {
                itemThumbnail = PrefabManager.LoadPrefab(m_thumbnailPosition, PrefabManager.Prefab.Common_ItemThumbnail).GetComponent<ItemThumbnail>();
                itemThumbnail.InitUI(gameObject, itemThumbnail.LongClickThumbnail);
                itemThumbnail.transform.localScale = Vector3.one * 0.75f;
            }

            if (m_mInfo.reward_cat == MailUtil.REWARDCAT_GOLD)
            {
                itemThumbnail.SetDataByType(ItemShopUtil.ItemMoneyType.Gold, m_umData.iisn_cnt);
            }
            else if (m_mInfo.reward_cat == MailUtil.REWARDCAT_CASH)
            {
                itemThumbnail.SetDataByType(ItemShopUtil.ItemMoneyType.SoulStone, m_umData.iisn_cnt);
            }
            else if (m_mInfo.reward_cat == MailUtil.REWARDCAT_FP)
            {
                itemThumbnail.SetDataByType(ItemShopUtil.ItemMoneyType.FP, m_umData.iisn_cnt);
            }
            else if (m_mInfo.reward_cat == MailUtil.REWARDCAT_ITEM)
            {
                itemThumbnail.SetData(infoManager.infoItemMap[m_umData.iisn], m_umData.iisn_cnt);
            }

            if (cardThumbnail != null) cardThumbnail.SetEmpty();
            if (charThumbnail != null) charThumbnail.HideUI();
        }
        else
        {
            // Any other reward category, including no reward, shows the sender's character instead
            // of a reward.
            if (charThumbnail == null)
            {
                charThumbnail = PrefabManager.LoadPrefab(m_thumbnailPosition, PrefabManager.Prefab.Character_CharacterThumbnail).GetComponent<CharacterThumbnail>();
                charThumbnail.InitUI(gameObject, 0.85f);
            }

            charThumbnail.SetUser(m_umData.sender_ihsn, m_umData.sender_ihsn_lv, m_umData.sender_arena_iagsn, m_umData.sender_usn);

            if (cardThumbnail != null) cardThumbnail.SetEmpty();
            if (itemThumbnail != null) itemThumbnail.HideUI();
        }
    }

    /// <summary>
    /// The receive date comes from timestamp. The remaining time is the smaller of two spans: time
    /// until limit_time, and time until receive date plus messageKeepTime days.
    /// </summary>
    private void ShowTime(int timestamp)
    {
        // 받은 날짜 표시
        DateTime receiveTime = TimeUtil.GetServerDateTime(timestamp);
        m_receiveTimeLabel.text = receiveTime.ToString("yyyy/MM/dd HH:mm");

        // 유효기간
        DateTime expireTime = TimeUtil.GetServerDateTime(m_umData.limit_time);
        TimeSpan timeToExpire = expireTime.Subtract(TimeUtil.GetServerNowDateTime());

        // 보관 기간 계산
        int keepLimitDays = BaseBehaviour.infoManager.infoGame.messageKeepTime;
        DateTime nowTime = TimeUtil.GetServerNowDateTime();
        // Example: with messageKeepTime 7 and a mail received 3 days ago, this span is 4 days. If
        // limit_time is 10 days away, the keep span wins and the label shows 4 days.
        TimeSpan timeToKeepExpire = receiveTime.AddDays(keepLimitDays).Subtract(nowTime);

        // 유효기간 과 보관 기간 중 시간이 더 작은 것을 노출
        if (timeToKeepExpire > timeToExpire) 
        {
            timeToKeepExpire = timeToExpire;
        }

        // 남은 수명 표기
        string remainTimeStr = null;
        // Uses the largest unit that is at least 1 and shows only that unit's component. For
        // example, 1 day 20 hours shows 1 day, and 5 hours 30 minutes shows 5 hours. Zero or
        // negative spans fall through to the less-than-a-minute text.
        if (timeToKeepExpire.TotalDays >= 1)
        {
            remainTimeStr = FormatScript("COMMON_DAY", timeToKeepExpire.Days.ToString());
        }
        else if (timeToKeepExpire.TotalHours >= 1)
        {
            remainTimeStr = FormatScript("COMMON_HOUR", timeToKeepExpire.Hours.ToString());
        }
        else if (timeToKeepExpire.TotalMinutes >= 1)
        {
            remainTimeStr = FormatScript("COMMON_MINUTE", timeToKeepExpire.Minutes.ToString());
        }
        else
        {
            remainTimeStr = GetScript("COMMON_LESS_THAN_MINUTE");
        }

        // The value of the NEW_ALERT script key switches between two display rules. Under the "Y"
        // rule, mails whose is_unlimit is not "Y" always show a remaining time, in the alert label
        // when under 2 days are left.
        if (GetScript("NEW_ALERT") == "Y")
        {
            if (m_umData.is_unlimit != "Y") // 무한대의 수명
            {
                if (timeToKeepExpire.TotalDays < 2) // 보관 유효기간이 마감 임박(2일 이하) ? 빨간색 : 노란색
                {
                    m_remainTimeAlertLabel.text = FormatScript("MAIL_REMAIN_TIME", remainTimeStr);
                    m_remainTimeLabel.text = string.Empty;
                }
                else
                {
                    m_remainTimeLabel.text = FormatScript("MAIL_REMAIN_TIME", remainTimeStr);
                    m_remainTimeAlertLabel.text = string.Empty;
                }
            }
            else
            {
                m_remainTimeLabel.text = string.Empty;
                m_remainTimeAlertLabel.text = string.Empty;
            }
        }
        else
        {
            // Under the other rule, the time is shown only when limit_time is positive and the
            // mail is not unlimited, and it always goes in the plain label.
            if (m_umData.limit_time > 0 && m_umData.is_unlimit != "Y") // 무한대의 수명
            {
                m_remainTimeLabel.text = FormatScript("MAIL_REMAIN_TIME", remainTimeStr);
                m_remainTimeAlertLabel.text = string.Empty;
            }
            else
            {
                m_remainTimeLabel.text = string.Empty;
                m_remainTimeAlertLabel.text = string.Empty;
            }
        }
    }

    /// <summary>
    /// Timer callback. It recomputes the remaining time against the current server time, leaving
    /// the other labels untouched.
    /// </summary>
    private void RefreshTime()
    {
        if (m_umData != null)
            ShowTime(m_umData.create_time);
    }

    /// <summary>
    /// Builds the eight arguments for m_mInfo.msg, which is used as a string.Format pattern. Index
    /// 0 is the sender usn, 1 the nick, 2 the count, 3 icsn, 4 the target name, and 5 to 7 content1
    /// to content3; placeholders the pattern doesn't use are ignored.
    /// </summary>
    private void ShowMessage()
    {
        string targetName = null;
        string content1 = null;
        string content2 = null;
        string content3 = null;

        int count = 0;

        // Card rewards count ucsn_cnt; all others count iisn_cnt.
        if (m_mInfo.reward_cat == MailUtil.REWARDCAT_CARD)
        {
            count = m_umData.ucsn_cnt;
        }
        else
        {
            count = m_umData.iisn_cnt;
        }

        // The card title is only filled when a card instance id is present, while item rewards
        // always look up the item title by iisn.
        if (m_mInfo.reward_cat == MailUtil.REWARDCAT_CARD && m_umData.ucsn > 0) // 카드일 경우 이름 변경
        {
            targetName = infoManager.infoCardMap[m_umData.icsn].title;
        }
        else if (m_mInfo.reward_cat == MailUtil.REWARDCAT_ITEM)
        {
            targetName = infoManager.infoItemMap[m_umData.iisn].title;
        }

        // For guild invites and the listed message types, rstr is passed through whole as
        // content1.
        if (m_umData.msgtype == MailUtil.MSGTYPE_GUILDINVITE || // 길드초대
            m_umData.msgtype == 50 ||
            m_umData.msgtype == 106 ||
            m_umData.msgtype == 111 ||
            m_umData.msgtype == 112)
        {
            content1 = m_umData.rstr;
        }

        switch (m_mInfo.category) // 보상메세지 겹침 정리 
        {
            // These categories expect rstr as two values joined by "|". For example, "500|3" gives
            // content2 "500" and content3 "3".
            case 9:
                {
                    // 보상2, 보상3 클래스결과배팅 아레나 보상 -> 획득 골드 displayvalue | 추가 보상 displayvalue
                    // 보상2, 보상3 클래스대표배팅 아레나 보상 -> 획득 골드 displayvalue | 트로피 수량 displayvalue
                    string[] contents = m_umData.rstr.Split('|');
                    content2 = contents[0];
                    content3 = contents[1];
                }
                break;
            case 27:
                {
                    // 보상2, 보상3 성 탈환 보상
                    // 보상1, x, x 탈환일 경우 골드
                    // x, 보상1, 보상2 횡령일 경우 검은융단 획득 |골드 획득
                    string[] contents = m_umData.rstr.Split('|');
                    content2 = contents[0];
                    content3 = contents[1];
                }
                break;
            case 28:
                {
                    string[] contents = m_umData.rstr.Split('|');
                    content2 = contents[0];
                    content3 = contents[1];
                }
                break;
            case 29:
                {
                    // 보상2, 보상3 캐슬(길드) 세팅하루보상
                    string[] contents = m_umData.rstr.Split('|');
                    content2 = contents[0];
                    content3 = contents[1];
                }
                break;
            case 37:
                {
                    // 보상2, 보상3 길드 세 포인트 획득 차감
                    string[] contents = m_umData.rstr.Split('|');
                    content2 = contents[0];
                    content3 = contents[1];
                }
                break;
            case 30:
                {
                    // 보상2, 보상3 길드전 미출전 페널 캐스페널0, 골드 페널0 미출전
                    // 보상1, 보상2, 보상3 길드전 미 동맹길드 페널 트로피 페널0, 명예 페널0, 골드 페널0 미출전
                    string[] contents = m_umData.rstr.Split('|');
                    content2 = contents[0];
                    content3 = contents[1];
                    break;
                }
            case 31:
            case 42:
                {
                    // 보상2, 보상3 길드전 공격성공 캐스0, 길드포인트 0
                    // 보상2, 보상3 길드전 방어성공 캐스0, 길드포인트 0
                    // 보상1, 보상2, 보상3 길드전 패배패널 트로피 0, 명예 0, 길드메달 0
                    string[] contents = m_umData.rstr.Split('|');
                    content2 = contents[0];
                    content3 = contents[1];
                }
                break;
            case 12:
                // Categories 12 and 39 use rstr whole as content2.
                content2 = m_umData.rstr; // 보상1 길드주간 보상 돌격대원 (1위) 메세지 | 진거 
                break;
            // Category 8 puts a fixed script text in content2 and rstr in content3.
            case 8:
                content2 = GetScript("MAIL_ACHIEVE"); // 도전과제 
                content3 = m_umData.rstr; // 보상1, 보상2 도전과제, 메세지
                break;
            case 39: // 보상1 가챠 1회 이벤트보상
                content2 = m_umData.rstr;
                break;
            case 46:
                // Category 46 takes its title from the card map by icsn, even when ucsn is not
                // positive.
                targetName = infoManager.infoCardMap[m_umData.icsn].title;
                break;

            default: break;
        }

        // N0 formats the count with group separators and no decimals, for example 1234 as "1,234"
        // in cultures that group with commas.
        m_contentLabel.text = string.Format(m_mInfo.msg, m_umData.sender_usn.ToString(), m_umData.sender_nick, count.ToString("N0"), m_umData.icsn.ToString(), targetName, content1, content2, content3);
    }

    /// <summary>
    /// Asks for confirmation before deleting. Guild invites show reject wording, and mails with a
    /// positive reward category add a warning line about the reward that remains. OnDelete runs
    /// only on yes.
    /// </summary>
    private void OnClickDelete(GameObject go)
    {
        string content = GetScript("MAIL_CONTENTS_DELETE");
        if (m_umData.msgtype == MailUtil.MSGTYPE_GUILDINVITE)
        {
            content = GetScript("MAIL_CONTENTS_GUILD_INVITE_REJECT");
        }
        else if (m_mInfo.reward_cat > 0)
        {
            content += "\n" + GetScript("MAIL_CONTENTS_WARNING_ITEM_REMAIN");
        }

        CommonYesNoPopup.Show(GetScript("MAIL_MESSAGE"), content, GetScript("COMMON_DELETE"), OnDelete, null);
    }

    /// <summary>
    /// Checks run before any request goes out. Friend-limit mails open a charge popup, mails with
    /// no reward go to the delete flow, and currency, card and non-gacha item mails request at once
    /// or show an error. Only guild invites and gacha items reach the yes/no popup at the end,
    /// along with any reward category not matched above, which has an empty body.
    /// </summary>
    private void OnClickReceive(GameObject go)
    {
        string content = string.Empty;

        if (m_umData.msgtype == MailUtil.MSGTYPE_FRIENDMAX)
        {
            // Example: with friend_maxcnt 50 and addFriendCNT 10, the popup offers 50 to 60. When
            // friend_maxcnt has already reached maxFriendCNT, only the limit message shows.
            if (dataManager.myUser.friend_maxcnt >= infoManager.infoGame.maxFriendCNT)  //최대치 확인
            {
                CommonOkPopup.Show(string.Empty, FormatScript("FRIEND_LIMIT", infoManager.infoGame.maxFriendCNT), null);
                return;
            }

            string str1 = GetScript("FRIEND_EXCEED_NUMBER1");
            string str2 = FormatScript("FRIEND_EXCEED_NUMBER2",
                                dataManager.myUser.friend_maxcnt.ToString(),
                                (dataManager.myUser.friend_maxcnt + infoManager.infoGame.addFriendCNT).ToString(),
                                infoManager.infoGame.maxFriendCNT);

            CommonChargePopup.Show(str1, str2, 0, infoManager.infoGame.addFriendCash, GetScript("COMMON_EXPAND"), OnReceive, null);
            return;
        }
        else if (m_umData.msgtype == MailUtil.MSGTYPE_GUILDINVITE) // 길드 초대
        {
            // A positive gsn means the player is already in a guild, so the invite cannot be
            // accepted.
            if (dataManager.myUser.gsn > 0)
            {
                CommonOkPopup.Show(GetScript("MAIL_ERROR"), GetScript("MAIL_GUILD_EXIST_ERROR"), null);
                return;
            }

            content = FormatScript("MAIL_CONTENTS_GUILD_INVITE", m_umData.rstr);
        }
        else if (m_mInfo.reward_cat == MailUtil.REWARDCAT_NULL)   // 수령할 보상이 없는 경우
        {
            OnClickDelete(go);
            return;
        }
        else if (m_mInfo.reward_cat == MailUtil.REWARDCAT_ITEM)
        {
            int iisn = m_umData.iisn;

            if (iisn == 86 || iisn == 87 ||
                iisn == 88 || iisn == 89 ||
                iisn == 90 || iisn == 91 ||
                iisn == 113 || iisn == 114)
            {
                // Card-producing rewards are blocked while the card collection is over capacity,
                // and the exceed-card popup is shown instead.
                if (CardUtil.IsExceedCard())
                {
                    GameObject popup = popupManager.Show(PopupManager.Popup.Card_ExceedCard);
                    return;
                }
                else
                {
                    content = FormatScript("MAIL_CONTENTS_GACHA", infoManager.infoItemMap[m_umData.iisn].title);
                }
            }
            else
            {
                OnReceive();
                return;
            }
        }
        else if (m_mInfo.reward_cat == MailUtil.REWARDCAT_FP)
        {
            // Example: with fp 90, a mail of 20 and have_maxamt 100, 110 is over the cap, so the
            // error shows and nothing is requested. Gold and cash below use the same rule.
            if (dataManager.myUser.fp + m_umData.iisn_cnt > infoManager.infoMoneyMap[MailUtil.REWARDCAT_FP].have_maxamt)
            {
                CommonOkPopup.Show(Localization.instance.Get("COMMON_ERROR"), Localization.instance.Get("MAIL_FP_FULL_ERROR"), null);
                return;
            }
            else
            {
                OnReceive();
                return;
            }
        }
        else if (m_mInfo.reward_cat == MailUtil.REWARDCAT_GOLD)
        {
            if (dataManager.myUser.gold + m_umData.iisn_cnt > infoManager.infoMoneyMap[MailUtil.REWARDCAT_GOLD].have_maxamt)
            {
                CommonOkPopup.Show(Localization.instance.Get("COMMON_ERROR"), Localization.instance.Get("MAIL_GOLD_FULL_ERROR"), null);
                return;
            }
            else
            {
                OnReceive();
                return;
            }
        }
        else if (m_mInfo.reward_cat == MailUtil.REWARDCAT_CASH)
        {
            if (dataManager.myUser.cash + m_umData.iisn_cnt > infoManager.infoMoneyMap[MailUtil.REWARDCAT_CASH].have_maxamt)
            {
                CommonOkPopup.Show(Localization.instance.Get("COMMON_ERROR"), Localization.instance.Get("MAIL_CASH_FULL_ERROR"), null);
                return;
            }
            else
            {
                OnReceive();
                return;
            }
        }
        else if (m_mInfo.reward_cat == MailUtil.REWARDCAT_CARD)
        {
            if (CardUtil.IsExceedCard())
            {
                GameObject popup = popupManager.Show(PopupManager.Popup.Card_ExceedCard);
                return;
            }
            else
            {
                OnReceive();
                return;
            }
        }

        // Yes runs OnReceive, which sends the accept request.
        CommonYesNoPopup.Show(GetScript("MAIL_MESSAGE"), content, m_buttonText, OnReceive, null);
    }

    private void OnDelete()
    {
        // Sends the delete request keyed by the mail's msn. OnDeleteMail handles the answer.
        Msg.Mail.ReqDeleteMail newPacket = new Msg.Mail.ReqDeleteMail(m_umData.msn);
        dataManager.Request<Msg.Mail.ReqDeleteMail>(newPacket, OnDeleteMail);
    }

    /// <summary>
    /// A positive msgCode means success: the mail is removed locally. Any other code shows the
    /// server's msgStr.
    /// </summary>
    private void OnDeleteMail(string serverFile, Msg.Mail.ReqDeleteMail reqDeleteMail, string answerData, string error)
    {
        Msg.Mail.AnsDeleteMail packet = new Msg.Mail.AnsDeleteMail();
        packet.Load(answerData);

        if (packet.msgCode > 0)
        {
            UpdateDeleteMail(reqDeleteMail.msn);
        }
        else
        {
            CommonOkPopup.Show(GetScript("COMMON_ERROR"), packet.msgStr, null);
        }
    }

    /// <summary>
    /// Callback from the not-enough-cash popup. It opens the shop on the cash charge category.
    /// </summary>
    private void OnNotEnoughCash(GameObject go)
    {
        popupManager.Show(PopupManager.Popup.Shop_ShopMain);
        ShopMainPopup.Show(Enum.ShopCategory.ChargeCash);
    }

    private void OnReceive()
    {
        // Friend-limit mails cost addFriendCash. If cash is short, the error popup leads to the
        // shop instead of sending the request.
        if (m_umData.msgtype == MailUtil.MSGTYPE_FRIENDMAX && dataManager.myUser.cash < infoManager.infoGame.addFriendCash) // 캐쉬부족
        {
            CommonOkPopup.Show(GetScript("MAIL_ERROR"), GetScript("MAIL_NOT_ENOUGH_CASH_ERROR"), OnNotEnoughCash);
            return;
        }

        Msg.Mail.ReqAcceptMail newPacket = new Msg.Mail.ReqAcceptMail(m_umData.msn);
        dataManager.Request<Msg.Mail.ReqAcceptMail>(newPacket, OnAcceptMail);
    }

    /// <summary>
    /// On success it applies each currency whose delta is positive by setting the current value
    /// from the answer, then guild join data, new cards and items, and new mail. It then removes
    /// this mail and refreshes the header, and finally processes achievement data. Code -8207 opens
    /// the exceed-card popup; other failures show msgStr.
    /// </summary>
    private void OnAcceptMail(string serverFile, Msg.Mail.ReqAcceptMail reqAcceptMail, string answerData, string error)
    {
        Msg.Mail.AnsAcceptMail packet = new Msg.Mail.AnsAcceptMail();
        packet.Load(answerData);

        if (packet.msgCode > 0)
        {
            if (packet.d_cash > 0)
                UserUtil.updateCash(packet.c_cash);
            if (packet.d_gold > 0)
                UserUtil.updateGold(packet.c_gold);
            if (packet.d_fp > 0)
                dataManager.myUser.fp = packet.c_fp;
            if (packet.d_dkey > 0)
            {
                dataManager.myUser.dkey = packet.c_dkey;
                // The dkey refill time is reset to now whenever dkey changes.
                dataManager.myUser.last_dkey_time = TimeUtil.now;
            }
            // Joining a guild copies the guild data, stores gsn on the user, adds the guild member
            // entry and reconnects guild chat.
            if (packet.gData != null && packet.gData.gsn > 0)
            {
                dataManager.myGuild.CopyFrom(packet.gData);
                dataManager.myUser.gsn = packet.gData.gsn;

                if (packet.guData != null)
                    dataManager.myGuildUserMap.Add(packet.guData.usn, packet.guData);

                uiManager.headerUI.ChatObj.GetComponent<ChattingMainUI>().ReconnectGuild(0);
            }
            if (packet.cDataMap != null)
            {
                foreach (Data.Card card in packet.cDataMap.Values)
                {
                    // Cards flagged new are registered in the collection before they are added to
                    // myCardMap.
                    if (card.is_new == "Y")
                        CardUtil.AddCardCollection(card.icsn);
                    dataManager.myCardMap.Add(card.ucsn, card);
                }
            }
            if (packet.iData != null)
            {
                ItemShopUtil.UpdateItem(packet.iData);
            }

            MailUtil.OnAddMailData(packet.mDataMap);
            if (m_mInfo.reward_cat == MailUtil.REWARDCAT_ITEM)  // 카드팩  메일삭제 및 카드 뽑기 결과창 출력
            {
                int iisn = m_umData.iisn;
                // For the listed item ids, the result popup is shown with the first card in
                // cDataMap. Mail removal and the header refresh happen inside the popup's callback
                // instead of right away.
                if (iisn == 86 || iisn == 87 ||
                   iisn == 88 || iisn == 89 ||
                   iisn == 90 || iisn == 91 ||
                   iisn == 113 || iisn == 114)
                {
                    // 뽑기할때 그동안 올라온 도전과제 배너 다 지워줌
                    uiManager.achievementUI.StopShowingBanner();

                    Data.Card cardData = null;
                    if (packet.cDataMap != null)
                    {
                        foreach (Data.Card card in packet.cDataMap.Values)
                        {
                            cardData = card;
                            break;
                        }
                    }

                    GameObject popup = popupManager.Show
                    (
                        PopupManager.Popup.Card_CardResult,
                        delegate (PopupManager.Popup po, GameObject popupObject)
                        {
                            popupObject.GetComponent<CardResultPopup>().ShowResult();
                            if (reqAcceptMail.msn > 0)
                            {
                                UpdateDeleteMail(reqAcceptMail.msn);
                            }

                            // cardData is captured by the callback and stays null when the answer
                            // has no cards.
                            InfoCard infoCard = infoManager.infoCardMap[cardData.icsn];

                            // Cards with rarity 5 or higher send a broadcast system message with
                            // the player's usn, nick, icsn and the card's rarity and title.
                            if (infoCard.rarity >= 5)
                            {
                                string cardName = string.Format("{0} {1}", infoCard.rarity.ToString(), infoCard.title);

                                uiManager.headerUI.ChatObj.GetComponent<ChattingMainUI>().SubmitSystemMessage
                                (
                                    sysMsgType: 6,
                                    doBroadcast: true,
                                    channelType: 1,  //최상위 카드
                                    args: new object[]
                                    {
                                        dataManager.myUser.usn.ToString(),
                                        dataManager.myUser.nick,
                                        infoCard.icsn.ToString(),
                                        cardName
                                    }
                                );
                            }

                            uiManager.headerUI.Refresh();
                        }
                    );

                    popup.GetComponent<CardResultPopup>().SetTicketGachaResult(cardData);  //소대장 뽑기권 보상
                }
                else
                {
                    // Non-gacha items, like all other rewards below, drop the mail at once when
                    // the request carried a positive msn.
                    if (reqAcceptMail.msn > 0)
                    {
                        UpdateDeleteMail(reqAcceptMail.msn);
                    }
                    uiManager.headerUI.Refresh();
                }
            }
            else
            {
                if (reqAcceptMail.msn > 0)
                {
                    UpdateDeleteMail(reqAcceptMail.msn);
                }
                uiManager.headerUI.Refresh();
            }


            //도전과제
            AchievementUtil.OnProcessAchieve(packet.aDataMap);
        }
        else
        {
            if (packet.msgCode == -8207)
            {
                GameObject popupObject = popupManager.Show(PopupManager.Popup.Card_ExceedCard);
            }
            else
            {
                CommonOkPopup.Show(GetScript("COMMON_ERROR"), packet.msgStr, null);
            }
        }
    }

    /// <summary>
    /// Keeps both copies in step: the mail is removed from the shared map, then the parent
    /// MailPopup is told to update its list.
    /// </summary>
    private void UpdateDeleteMail(int msn)
    {
        dataManager.myMail2Map.Remove(msn);
        MailPopup mailPopup = m_parent.GetComponent<MailPopup>();
        mailPopup.UpdateDeleteMail(msn);
    }
}
