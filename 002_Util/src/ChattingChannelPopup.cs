/*
 * A popup that lets the player pick a chat channel number. ShowUI seeds the current channel and
 * the object to notify. The confirm button parses and range-checks the typed value, and a valid
 * value is reported to the parent before the popup destroys itself. ShowUI must run before confirm
 * so that m_parent is set.
 */
using UnityEngine;
using System;

public class ChattingChannelPopup : PopupObject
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
    // Close Btn
    [SerializeField] private GameObject m_closeBtn;
    // Confirm Btn
    [SerializeField] private GameObject m_confirmBtn;
    // 채널 입력창
    [SerializeField] private UIInput m_channelInput;
    #endregion

    #region public variables
    #endregion

    #region private variables
    // Parent
    private GameObject m_parent;
    // Old Select Chat Item
    private GameObject m_oldSelectObj;
    // 접속중인 채널
    private int m_nChannel;
    #endregion

    #region protected - Override & Unity API 
    void Awake()
    {
        //Event
        BaseBehaviour.AddOnClick(m_closeBtn, OnClickClose);

        BaseBehaviour.AddOnClick(m_confirmBtn, OnClick_ConfirmButton);

        ShowPopup();
    }
    #endregion

    #region public - 추가 & override
    public void ShowUI(int nChannel, GameObject parent)
    {
        // Set Channel & Parent 
        m_nChannel = nChannel;
        m_parent = parent;
        // The input's label is prefilled with the current channel, and confirm reads that same
        // label text back.
        m_channelInput.label.text = nChannel.ToString();
    }
    #endregion

    #region public - Event Handler
    /// <summary>
    /// A message is sent only when the channel changes; choosing the current channel just closes
    /// the popup.
    /// </summary>
    private void SetChannel(int nChannel)
    {
        // Send Channel
        if (m_nChannel != nChannel)
        {
            // 채팅 메시지 변경 메시지
            m_parent.SendMessage("OnSelectChannel", nChannel);
        }
        // Chattting Channel Popup Destory
        popupManager.DestroyPopup(gameObject);
    }
    #endregion

    #region protected - 추상화
    #endregion

    #region private - 초기화
    #endregion

    #region private - 외형적인 변화
    #endregion
    #region private - ETC
    // Event - 확인버튼 클릭
    void OnClick_ConfirmButton(GameObject go)
    {
        int nChannel = 0;
        if (false == Int32.TryParse(m_channelInput.label.text, out nChannel))
        {
            // An empty or unparsable entry becomes 0, which then goes through the same range check
            // as any other value.
            nChannel = 0;
        }

        if (nChannel < ChattingMainUI.MinChannel || nChannel > ChattingMainUI.MaxChannel)
        {
	        // The out-of-range message is formatted with the minimum and maximum as its two
	        // arguments, and the popup stays open for another try.
	        CommonOkPopup.Show(string.Format(BaseBehaviour.GetScript("CHAT_CHANNEL_OUT_OF_RANGE"), ChattingMainUI.MinChannel, ChattingMainUI.MaxChannel));
		}
        else
        {
            SetChannel(nChannel);
        }
    }
    #endregion
}
