/*
 * A chat list row that displays one message and turns taps on link text into popups. Links have
 * the form type:id. The type is matched case-insensitively against the Card, User and Guild names
 * of ChattingMainUI.LinkType, and the id must parse as an int before the matching popup opens.
 * GetMText also lets callers run a raw string through the label and read back its processed text.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class ChattingItem : ListPanelItem
{
    #region static
    #endregion

    #region const
    #endregion

    #region enum
    #endregion

    #region delegate
    #endregion

    #region inspector public
    #endregion

    #region inspector private
    // ---------- TEXT ------------
    // 텍스트
    [SerializeField] private UILabel m_text;
    #endregion

    #region public variables
    #endregion

    #region private variables
    #endregion

    #region protected - Override & Unity API 
    void Awake()
    {
        // Event
        BaseBehaviour.AddOnClick(m_text, OnClickChatText);
    }
    #endregion

    #region public - 추가 & override
    public override void SetSelect(List<ListPanelItemDetail> selectedList)
    {
    }
    public override void SetParent(GameObject parent)
    {
    }
    public override void ShowUI(ListPanelItemDetail listPanelItemDetail)
    {
        // The detail must be a ChattingItemDetail; any other type makes the as-cast return null,
        // and this line then throws.
        m_text.text = (listPanelItemDetail as ChattingItemDetail).text;
    }
    #endregion

    #region public - Event Handler
    // Event - 클릭 이벤트
    void OnClickChatText(GameObject go)
    {
        // 링크 텍스트 
        string url = m_text.GetUrlAtPosition(UICamera.lastHit.point);
        // 존재를 하고 :을 포함중이면
        if (false == string.IsNullOrEmpty(url) && true == url.Contains(":"))
        {
            // :기준으로 분철
            var urlArray = url.Split(':');

            // type이 Card일 경우
            if (urlArray[0].ToLower().Equals(System.Enum.GetName(typeof(ChattingMainUI.LinkType), ChattingMainUI.LinkType.Card).ToLower()))
            {
                // int형으로 변환
                int result = 0;
                // 변환 실패시 return
                if (false == Int32.TryParse(urlArray[1], out result))
                {
                    // Contains(":") guarantees urlArray[1] exists. For example, card:1023 splits
                    // into card and 1023 and opens card info 1023, while card:abc stops here with
                    // no popup.
                    return;
                }

                // Card Info Popup 생성
                var cardInfoPopup = popupManager.Show(PopupManager.Popup.Card_CardInfo).GetComponent<CardInfoPopup>();
                // Card Info Popup Data Set
                cardInfoPopup.ShowCardInfo(result);
            }
            else if (urlArray[0].ToLower().Equals(System.Enum.GetName(typeof(ChattingMainUI.LinkType), ChattingMainUI.LinkType.User).ToLower()))
            {
                // int형으로 변환
                int result = 0;
                // 변환 실패시 return
                if (false == Int32.TryParse(urlArray[1], out result))
                {
                    return;
                }

                // 내 usn이랑 같으면 return
                if (result == dataManager.GetUSN())
                {
                    // Tapping a link that carries the player's own USN opens nothing.
                    return;
                }

                // 유저정보
                popupManager.ShowFriendHomePopup(result, 0, null, null);
            }
            else if (urlArray[0].ToLower().Equals(System.Enum.GetName(typeof(ChattingMainUI.LinkType), ChattingMainUI.LinkType.Guild).ToLower()))
            {
                // int형으로 변환
                int result = 0;
                // 변환 실패시 return
                if (false == Int32.TryParse(urlArray[1], out result))
                {
                    // A non-numeric guild id also exits silently; a valid one opens the guild home
                    // popup with this row's GameObject as the second argument.
                    return;
                }

                // 길드정보
                popupManager.ShowGuildHomePopup(result, this.gameObject, null, null);
            }
        }
    }
    #endregion

    #region protected - 추상화
    #endregion

    #region private - 초기화
    #endregion

    #region private - 외형적인 변화
    #endregion

    #region public - XML Url 붙여서 텍스트 변환하는 함수
    // 텍스트 변경 
    public string GetMText(string originalText)
    {
        // Assigning to the label replaces whatever this row was showing, and the returned
        // processedText is what the label produced from originalText.
        m_text.text = originalText;

        return m_text.processedText;
    }
    #endregion
}
