/*
 * Runs an in-game chat panel with two connections, a numbered public channel and a guild channel,
 * each driven by its own ChatServerHandler. Init captures the channel map and calls Connect.
 * FixedUpdate then polls each handler: received text goes to ParseMessage, and connection changes
 * go to OnConnect or OnGuildConnect, which join, retry and update the controls. Outgoing text
 * flows from Send through Chat or GuildChat, which filter and throttle it and build
 * comma-separated "usn,TYPE,payload" lines with MakeMessage. Incoming lines become colored NGUI
 * markup; SYS lines pass through makeSysMsg, which also updates guild, friend and mail data, and
 * AppendTextChattingUI stores at most MaxLine lines per list and refreshes the scroll panels.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Data;
using Info;
using UnityEngine;
using Util;

public partial class ChattingMainUI : BaseBehaviour
{
    /// <summary>
    /// Measured against Time.realtimeSinceStartup, so the health check keeps its 5-second
    /// wall-clock rhythm even when Time.timeScale changes.
    /// </summary>
    private const float ConnectionCheckPeriod = 5f;

    [SerializeField]
    private GameObject m_main;
    [SerializeField]
    private GameObject m_channelButton;
    [SerializeField]
    private UILabel m_channelButtonLabel;
    [SerializeField]
    private GameObject m_sendButton;
    [SerializeField]
    private UIInput m_chatInput;
    [SerializeField]
    private GameObject m_tabChannelButton;
    [SerializeField]
    private GameObject m_tabGuildButton;
    [SerializeField]
    private GameObject m_closeBtn;
    [SerializeField]
    private GameObject m_channelChatObj;
    [SerializeField]
    private ScrollPanelControl m_channelScrollPanel;
    [SerializeField]
    private UIScrollBar m_channelScrollBar;
    [SerializeField]
    private GameObject m_guildChatObj;
    [SerializeField]
    private ScrollPanelControl m_guildScrollPanel;
    [SerializeField]
    private UIScrollBar m_guildScrollBar;
    [SerializeField]
    private GameObject m_chattingItem;
    [SerializeField]
    private GameObject m_guildChattingItem;
    
    /// <summary>
    /// Set by OnConnect and the reconnect coroutine. Together with m_isGuildConnected it decides,
    /// in the parameterless SetInputActive, which tabs, input and buttons are usable.
    /// </summary>
    private bool m_isChannelConnected = false;
    private bool m_isGuildConnected   = false;

    /// <summary>
    /// Taken from infoManager on the first Init and reused by every connect, by GetServerSN and by
    /// the retry arithmetic in ParseMessage. Later Init calls keep the existing map.
    /// </summary>
    private InfoChatChannelMap m_infoChannelMap;
    /// <summary>
    /// Handler for the numbered public channel. It is replaced on every connect or reconnect and
    /// set to null by Dispose, so each use checks for null first.
    /// </summary>
    private ChatServerHandler m_handler;
    /// <summary>
    /// Server SN the channel handler is on. It starts at default_iccsn and is updated in OnConnect
    /// from the joined channel's range, which lets OnSelectChannel tell whether a new channel needs
    /// a different server.
    /// </summary>
    private int m_infoServerSN;
    /// <summary>
    /// Failed channel attempts since the last success, shared by OnConnect and the invalid-channel
    /// branch of ParseMessage. It resets to 0 on a successful connect, and no retry is scheduled
    /// once it reaches MaxRetryCount.
    /// </summary>
    private int m_retryCount;
    /// <summary>
    /// Handler for guild chat. It is created only while the user has a guild number (gsn &gt; 0)
    /// and is dropped by closeGuildChat.
    /// </summary>
    private ChatServerHandler m_guildHandler;
    private int m_infoGuildServerSN;
    private int m_guildretryCount;
    /// <summary>
    /// Count of identical consecutive sends. It shares last_send_msg and send_restrict_time with
    /// both Chat and GuildChat, so repeating a line across the two tabs adds to one count.
    /// </summary>
    private int last_send_msgcnt;
    /// <summary>
    /// Realtime timestamp until which every send is blocked. It starts at zero, so the first send
    /// is never blocked.
    /// </summary>
    private float send_restrict_time;
    /// <summary>
    /// Marks lines that arrived while the channel list was off screen. SetChannelTab clears it and
    /// jumps to the bottom when the tab is shown.
    /// </summary>
    private bool m_channelChatWhileAFK;
    private bool m_guildChatWhileAFK;
    /// <summary>
    /// Lets SetChannelTab build the channel scroll panel only the first time the tab becomes
    /// visible.
    /// </summary>
    private bool m_channelChatInited;
    private bool m_guildChatInited;
    private float m_lastCheckTime;
    private float m_lastCheckTime_guild;
    /// <summary>
    /// Mirrors the last OnApplicationPause state. While true, FixedUpdate skips polling because the
    /// handlers have been disposed.
    /// </summary>
    private bool m_isPaused;
    
    /// <summary>
    /// Server SN the channel connection uses after Init. GetServerSN also falls back to 1 when no
    /// range matches.
    /// </summary>
    private int default_iccsn = 1;
    /// <summary>
    /// Server SN for the guild connection after Init, and the fallback ReconnectGuild uses when
    /// given a non-positive SN.
    /// </summary>
    private int default_guild_iccsn = 10001;
    private string last_send_msg = string.Empty;
    /// <summary>
    /// Lines shown on the channel tab. AppendTextChattingUI adds every incoming line here, guild
    /// lines included, and drops the oldest once the count passes MaxLine.
    /// </summary>
    private List<ListPanelItemDetail> m_channelChatTextList = new List<ListPanelItemDetail>();
    private List<ListPanelItemDetail> m_guildChatTextList = new List<ListPanelItemDetail>();

    /// <summary>
    /// Inclusive channel range. OnSelectChannel clamps to it, and a JOIN reply outside it is
    /// treated as a failed join.
    /// </summary>
    public static readonly int MaxChannel = 9999;
    public static readonly int MinChannel = 1;
    public static readonly int MaxRetryCount = 5;
    /// <summary>
    /// Delay before each automatic retry. With MaxRetryCount of 5, a server that never answers gets
    /// at most five further attempts, about a minute apart.
    /// </summary>
    public static readonly float RetrySeconds = 60f;
    /// <summary>
    /// Colors are written into NGUI markup as two uppercase hex digits per channel, with alpha
    /// dropped; 154, 232, 46 becomes the tag [9AE82E].
    /// </summary>
    public static readonly Color32 FontColorMine = new Color32(154, 232, 46, 255);
    public static readonly Color32 FontColorTheirs = new Color32(255, 209, 8, 255);
    public static readonly Color32 FontColorGuild = new Color32(107, 249, 255, 255);
    /// <summary>
    /// Used for system, join and notice lines; 249, 255, 84 gives the tag [F9FF54].
    /// </summary>
    public static readonly Color32 FontColorDefault = new Color32(249, 255, 84, 255);
    /// <summary>
    /// Cap on stored lines per list. When the 201st line arrives, the oldest one is removed.
    /// </summary>
    public static readonly int MaxLine = 200;

    public bool IsExtend { get; set; }

    /// <summary>
    /// Zero means no channel has been joined. Init sets it to 0, and ParseMessage sets it from an
    /// accepted JOIN reply or back to 0 on a rejected one.
    /// </summary>
    public int CurrentChannel { get; set; }

    /// <summary>
    /// The auto-property starts at 0, which matches neither Channel nor Guild, so the first
    /// OnClick_TabChannel from Init gets past its early return.
    /// </summary>
    public Tab TabValue { get; set; }
 
    /// <summary>
    /// Hides both item templates so only panel clones are shown, wires the clicks, and starts
    /// collapsed with every control disabled until connections report in.
    /// </summary>
    private void Awake()
    {
        m_chattingItem.SetActive(false);
        m_guildChattingItem.SetActive(false);
        
        BaseBehaviour.AddOnClick(m_sendButton, OnClick_SendButton);
        BaseBehaviour.AddOnClick(m_channelButton, OnClick_ChannelButton);
        BaseBehaviour.AddOnClick(m_tabChannelButton, OnClick_TabChannel);
        BaseBehaviour.AddOnClick(m_tabGuildButton, OnClick_TabGuild);
        BaseBehaviour.AddOnClick(m_closeBtn, OnClickClose);
        
        SetChatMode(false);
        SetInputActive(false);
    }
    
    /// <summary>
    /// The server's max_chat replaces the inspector value only when positive. Either way the
    /// resulting maxChars is shown in the placeholder through the CHAT_MAX_INPUT format.
    /// </summary>
    private void SetChatInput()
    {
        int max = infoManager.infoGame.max_chat;
        if (max > 0)
        {
            m_chatInput.maxChars = max;
        }

        m_chatInput.defaultText = FormatScript("CHAT_MAX_INPUT", m_chatInput.maxChars);
        m_chatInput.onSubmit = OnSubmit_chatInput;
    }

    void OnClickClose(GameObject go)
    {
        if (uiManager.headerUI != null)
        {
            uiManager.headerUI.HideChattingUI();
        }
    }
    
    /// <summary>
    /// Does nothing until chat channel data is loaded. Pausing drops both connections through
    /// Dispose; resuming rebuilds them with Connect and restarts the channel check timer, so a
    /// health check doesn't fire at once.
    /// </summary>
    void OnApplicationPause(bool pauseStatus)
    {
        if( infoManager.infoChatChannelMap == null
        || infoManager.infoChatChannelMap.Count == 0 )
        {
            return;
        }
        
        m_isPaused = pauseStatus;
        
        if( m_isPaused )
        {
            Dispose();
        }
        else
        {
            Connect();
            m_lastCheckTime = Time.realtimeSinceStartup;
        }
        
        Debug.LogWarning(string.Format("OnApplicationPause({0})", pauseStatus));
    }
    
    /// <summary>
    /// On each physics step, polls both handlers: a health check every ConnectionCheckPeriod
    /// seconds, one GetMessage call per connected handler, and a connection change reported through
    /// the IsChanged flag.
    /// </summary>
    void FixedUpdate()
    {
        if(m_isPaused)
        {
            return;
        }
        
        float now = Time.realtimeSinceStartup;
        
        if( m_handler != null )
        {
            float elapsed = now - m_lastCheckTime;
            if( elapsed > ConnectionCheckPeriod )
            {
                m_handler.CheckConnection();
                m_lastCheckTime = now;
            }

            if( m_handler.IsConnected )
            {
                string msg = m_handler.GetMessage();
                if( !string.IsNullOrEmpty(msg) )
                {
                    // Channel type 1 marks lines from the public channel. ParseMessage and
                    // AppendTextChattingUI route by this number.
                    ParseMessage(msg, 1);
                }
            }

            if( m_handler.IsChanged )
            {
                // The flag is cleared before the callback, so each change is handled once even
                // when OnConnect schedules a reconnect.
                m_handler.IsChanged = false;
                // Passes the channel number, not a server SN; OnConnect maps it to a server with
                // GetServerSN.
                OnConnect(m_handler.IsConnected, this.CurrentChannel);
            }
        }

        if( m_guildHandler != null )
        {
            float elapsed = now - m_lastCheckTime_guild;
            if( elapsed > ConnectionCheckPeriod )
            {
                m_lastCheckTime_guild = now;
				m_guildHandler.CheckConnection();
            }

            if( m_guildHandler.IsConnected )
            {
                string msg = m_guildHandler.GetMessage();
                if( !string.IsNullOrEmpty(msg) )
                {
                    // Channel type 2 makes AppendTextChattingUI also copy the line into the guild
                    // list.
                    ParseMessage(msg, 2);
                }
            }

			if(m_guildHandler != null)
			{
	            if( m_guildHandler.IsChanged )
	            {
	                m_guildHandler.IsChanged = false;
	                // The guild callback gets the stored guild server SN, which OnGuildConnect
	                // keeps and reuses for retries.
	                OnGuildConnect(m_guildHandler.IsConnected, m_infoGuildServerSN);
	            }	
			}
        }        
    }
    
    /// <summary>
    /// Releases both connections when the panel is destroyed.
    /// </summary>
    void OnDestroy()
    {
        Dispose();
    }
    
    /// <summary>
    /// StopAllCoroutines also halts pending connect and reconnect coroutines started on this
    /// behaviour, so none of their later steps run after the handlers are disposed. Both handler
    /// fields end up null.
    /// </summary>
    public void Dispose()
    {
        StopAllCoroutines();
        
        if( m_handler != null )
        {
            m_handler.Dispose();
            m_handler = null;
        }
        
        if(m_guildHandler != null){
            m_guildHandler.Dispose();
            m_guildHandler = null;
        }
    }
    
    /// <summary>
    /// Resets to channel 0 on the channel tab with empty lists and a "-" label, applies the input
    /// limits, and connects to the default channel and guild servers.
    /// </summary>
    public void Init()
    {
        this.CurrentChannel = 0;
        OnClick_TabChannel(m_tabChannelButton);
        SetChannelBtnText("-");
        
        m_channelChatTextList.Clear();
        m_guildChatTextList.Clear();
        
        SetChatInput();
        
        if(m_infoChannelMap == null)
        {
            m_infoChannelMap = infoManager.infoChatChannelMap;
        }

        m_infoServerSN = default_iccsn;
        m_infoGuildServerSN = default_guild_iccsn;
        Connect();
    }
    
    /// <summary>
    /// Disposing first keeps at most one handler per connection type. The guild handler is created
    /// only for users with a guild, and both use the currently stored server SNs.
    /// </summary>
    private void Connect()
    {
        Dispose();
        
        m_handler = new ChatServerHandler();
        StartCoroutine(m_handler.Connect(m_infoChannelMap, m_infoServerSN));

        if (dataManager.myUser.gsn > 0)
        {
            m_guildHandler = new ChatServerHandler();
            StartCoroutine(m_guildHandler.Connect(m_infoChannelMap, m_infoGuildServerSN));
        }
    }

    /// <summary>
    /// Runs as a coroutine so the old channel handler is dropped a frame before the new one is
    /// created.
    /// </summary>
    public void Reconnect(int iccsn)
    {
        StartCoroutine(ReconnectCoroutine(iccsn));
    }
    

    /// <summary>
    /// Uses Disconnect rather than Dispose and leaves other coroutines running, so only the channel
    /// connection is replaced. Controls are disabled before the one-frame wait; the new
    /// connection's result arrives later through IsChanged in FixedUpdate.
    /// </summary>
    private IEnumerator ReconnectCoroutine(int iccsn)
    {
        if( m_handler != null)
        {
            m_handler.Disconnect();
            m_handler = null;
        }
        
        m_isChannelConnected = false;
        SetInputActive();
        
        yield return ConstWaitForEndOfFrame;
        
        m_handler = new ChatServerHandler();
        StartCoroutine(m_handler.Connect(m_infoChannelMap, iccsn));
    }

    // Guild Chatting
    public void ReconnectGuild(int iccsn)
    {
        StartCoroutine(ReconnectGuildCoroutine(iccsn));
    }
    
    /// <summary>
    /// Mirrors ReconnectCoroutine for the guild handler. The guild flag is cleared and controls are
    /// updated before the one-frame wait.
    /// </summary>
    private IEnumerator ReconnectGuildCoroutine(int iccsn)
    {
        if( m_guildHandler != null)
        {
            m_guildHandler.Disconnect();
            m_guildHandler = null;
        }
        m_isGuildConnected = false;
        SetInputActive();

        yield return ConstWaitForEndOfFrame;
        
        // A non-positive SN falls back to the default guild server, but only for users with a
        // guild; otherwise the value is passed on unchanged.
        if( dataManager.myUser.gsn > 0 && iccsn <= 0)
        {
            iccsn = default_guild_iccsn;
        }

        m_guildHandler = new ChatServerHandler();
        StartCoroutine(m_guildHandler.Connect(m_infoChannelMap, iccsn));
    }

    // Guild Chatting
    public void closeGuildChat(){
        // Drops the guild connection without touching m_isGuildConnected. The expel case in
        // makeSysMsg sets gsn to 0 first, so the following CheckGuildTab treats the guild tab as
        // unusable.
        if( m_guildHandler != null)
        {
            m_guildHandler.Dispose();
            m_guildHandler = null;
        }
    }
    
    // Input Chat event
    void OnSubmit_chatInput(string text)
    {
        Send();
    }
    
    private void OnClick_SendButton(GameObject go)
    {
        Send();
    }

    /// <summary>
    /// Empty input is ignored. Otherwise the text is routed by the active tab, and the field is
    /// cleared whether or not the throttle let it through.
    /// </summary>
    void Send()
    {
        if( m_chatInput.text.Length == 0 )
        {
            return;
        }
        
        if( TabValue == Tab.Channel )
        {
            Chat(m_chatInput.text);
        }
        else
        {
            GuildChat(m_chatInput.text);
        }
                        
        m_chatInput.text = string.Empty;
    }
    
    /// <summary>
    /// The channel picker only applies to the public channel, so it does nothing on the guild tab.
    /// </summary>
    void OnClick_ChannelButton(GameObject go)
    {
        if( TabValue == Tab.Guild)
        {
            return;
        }
        
        GameObject popup = popupManager.Show(PopupManager.Popup.Chatting_ChattingChannel);
        ChattingChannelPopup channelPopup = popup.GetComponent<ChattingChannelPopup>();       
        // Gives the popup the current channel and this panel's object.
        channelPopup.ShowUI(this.CurrentChannel, this.gameObject);
    }
    
    /// <summary>
    /// Does nothing when the tab is already active, so repeated clicks rebuild nothing.
    /// SetChannelTab runs after the list object is activated because it returns early while that
    /// object is inactive.
    /// </summary>
    void OnClick_TabChannel(GameObject go)
    {
        if( TabValue == Tab.Channel )
        {
            return;
        }
        
        TabValue = Tab.Channel;
        m_tabChannelButton.GetComponent<UITabButton>().isSelected = true;
        m_tabGuildButton.GetComponent<UITabButton>().isSelected = false;
        m_channelChatObj.SetActive(true);
        m_guildChatObj.SetActive(false);
        
        SetChannelTab();
        
        SetButtonEnabled(m_sendButton, true );
        SetButtonEnabled(m_channelButton, true );
    }
    
    void OnClick_TabGuild(GameObject go)
    {
        if( TabValue == Tab.Guild )
        {
            return;
        }
        
        TabValue = Tab.Guild;
        m_tabChannelButton.GetComponent<UITabButton>().isSelected = false;
        m_tabGuildButton.GetComponent<UITabButton>().isSelected = true;
        m_channelChatObj.SetActive(false);
        m_guildChatObj.SetActive(true);
        
        SetGuildTab();
        
        // Users without a guild can view the guild tab but cannot send. The channel picker is
        // always disabled here.
        if (dataManager.myUser.gsn > 0)
        {
            SetButtonEnabled(m_sendButton, true);
        }
        else
        {
            SetButtonEnabled(m_sendButton, false);
        }
        SetButtonEnabled(m_channelButton, false);
    }

    /// <summary>
    /// Forces every control on or off, except that the guild tab stays disabled for users without a
    /// guild.
    /// </summary>
    void SetInputActive(bool bActive)
    {
        m_chatInput.enabled = bActive;
        
        SetButtonEnabled(m_sendButton, bActive);
        SetButtonEnabled(m_channelButton, bActive);
        
        m_tabChannelButton.GetComponent<UITabButton>().isEnabled = bActive;
        m_tabGuildButton.GetComponent<UITabButton>().isEnabled = bActive && dataManager.myUser.gsn > 0;
    }
    
    /// <summary>
    /// Derives the controls from connection state. Input and send work if either connection is
    /// usable; the channel picker needs the channel connection; the guild tab needs both a guild
    /// and a live guild connection.
    /// </summary>
    void SetInputActive()
    {
        bool guildActive = m_isGuildConnected && dataManager.myUser.gsn > 0;
        m_tabChannelButton.GetComponent<UITabButton>().isEnabled = m_isChannelConnected;
        m_tabGuildButton.GetComponent<UITabButton>().isEnabled = guildActive;
        
        m_chatInput.enabled = m_isChannelConnected || guildActive;
        SetButtonEnabled(m_sendButton, m_isChannelConnected || guildActive);
        SetButtonEnabled(m_channelButton, m_isChannelConnected);
    }
    
    /// <summary>
    /// Called when guild access may have been lost, as after an expel. It moves the user off the
    /// guild tab and refreshes the controls, and does nothing while guild chat is still usable.
    /// </summary>
    public void CheckGuildTab()
    {
        bool guildActive = m_isGuildConnected && dataManager.myUser.gsn > 0;
        if(guildActive == false)
        {
            if( TabValue == Tab.Guild)
            {
                OnClick_TabChannel(m_tabChannelButton);
            }
        
            SetInputActive();
        }
    }
    
    /// <summary>
    /// Works only while the expanded panel and the channel list are both active, because the scroll
    /// panel is built on first display. Lines received while hidden are brought in by one refresh
    /// that jumps to the bottom.
    /// </summary>
    void SetChannelTab()
    {
        if (m_main.activeSelf == false ||
            m_channelChatObj.activeSelf == false)
        {
            return;
        }
        
        if( TabValue == Tab.Channel )
        {
            if( !m_channelChatInited )
            {
                m_channelScrollPanel.SetParent(this.gameObject);
                m_channelScrollPanel.ShowPanel(m_chattingItem, m_channelChatTextList, 13, new List<ListPanelItemDetail>(), 0f, 0f, ScrollPanelControl.ScrollBarPosition.Top);
                m_channelChatInited = true;
            }
            
            if( m_channelChatWhileAFK )
            {
                if( m_channelScrollPanel.isListReady )
                {
                    // The flag is cleared even when the panel isn't ready for a refresh.
                    m_channelScrollPanel.RefreshCurrentPage(m_channelChatTextList, ScrollPanelControl.ScrollBarPosition.Bottom);
                }
                
                m_channelChatWhileAFK = false;
            }
        }
    }

    /// <summary>
    /// Guild counterpart of SetChannelTab, with the same visibility checks, one-time build and
    /// single catch-up refresh.
    /// </summary>
    void SetGuildTab()
    {
        if (m_main.activeSelf == false ||
            m_guildChatObj.activeSelf == false)
        {
            return;
        }
        
        if( TabValue == Tab.Guild )
        {
            if( !m_guildChatInited )
            {
                m_guildScrollPanel.SetParent(this.gameObject);
                m_guildScrollPanel.ShowPanel(m_guildChattingItem, m_guildChatTextList, 13, new List<ListPanelItemDetail>(), 0f, 0f, ScrollPanelControl.ScrollBarPosition.Top);
                m_guildChatInited = true;
            }
            
            if( m_guildChatWhileAFK )
            {
                if( m_guildScrollPanel.isListReady )
                {
                    m_guildScrollPanel.RefreshCurrentPage(m_guildChatTextList, ScrollPanelControl.ScrollBarPosition.Bottom);
                }
                
                m_guildChatWhileAFK = false;
            }
        }
    }

    /// <param name="bExtend">Is Extend.</param>
    public void SetChatMode(bool bExtend)
    {
        // SetChannelTab and SetGuildTab must run after m_main is activated, since each returns
        // early while it is inactive. Each also checks its own tab, so only the visible tab does
        // work.
        IsExtend = bExtend;
        
        m_main.SetActive(IsExtend);
        
        if(bExtend)
        {
            SetChannelTab();
            SetGuildTab();
            
            this.gameObject.transform.localPosition = new Vector3(this.gameObject.transform.localPosition.x, this.gameObject.transform.localPosition.y, -910f);
            this.gameObject.collider.enabled = true;
        }
        else
        {
			this.gameObject.transform.localPosition = new Vector3(this.gameObject.transform.localPosition.x, this.gameObject.transform.localPosition.y, 0f);
			this.gameObject.collider.enabled = false;
			if (uiManager.headerUI != null)
			{
				uiManager.headerUI.StartLineChatTween();
			}
        }
    }

    public void ChangeChatMode()
    {
        // Flips between the collapsed and expanded states.
        SetChatMode(!IsExtend);
    }

    /// <summary>
    /// The CHAT_CHANNEL script is a format string with one slot. Init passes "-" before any channel
    /// has been joined.
    /// </summary>
    public void SetChannelBtnText(string text)
    {
        string btnText = GetScript("CHAT_CHANNEL");
        btnText = string.Format(btnText, text);
        m_channelButtonLabel.text = btnText;
    }

    /// <summary>
    /// Clamps first, so 0 becomes 1 and 12000 becomes 9999. A channel on another server is stored
    /// in CurrentChannel and joined by OnConnect after the reconnect. A channel on the same server
    /// is joined at once, and CurrentChannel then changes when the JOIN reply reaches ParseMessage.
    /// </summary>
    private void OnSelectChannel(int channel)
    {
        channel = Mathf.Clamp(channel, ChattingMainUI.MinChannel, ChattingMainUI.MaxChannel);
        
        int iccsn = GetServerSN(channel);
        if(iccsn != m_infoServerSN)
        {
            CurrentChannel = channel;
            Reconnect(iccsn);
        }
        else
        {
            Join(channel);
        }
    }

    /// <summary>
    /// Handles each connection change of the channel handler. On success it records the channel's
    /// server, resets retries and joins. On failure it shows system message 13 locally and, while
    /// retries remain, reconnects to the same server after RetrySeconds. Either way the controls
    /// follow the new state.
    /// </summary>
    private void OnConnect(bool isConnected, int channelNum)
    {
        if( isConnected )
        {
            var newIccsn = GetServerSN(channelNum);
            
            m_infoServerSN = newIccsn;
            m_retryCount = 0;
            
            Join(channelNum);
        }
        else
        {
            // doBroadcast is false, so the notice stays local while the connection is down.
            SubmitSystemMessage(13, false, 1);             // #13 "서버에 연결할 수 없습니다."
            
            if (m_retryCount < MaxRetryCount)
            {
                m_retryCount += 1;
                Debug.Log("Retry server connection after 60 seconds");
                SetTimeout(RetrySeconds, delegate
                {
                    Reconnect(m_infoServerSN);
                });
            }
        }
        
        m_isChannelConnected = isConnected;
        SetInputActive();
    }

    // Guild Chatting
    private void OnGuildConnect(bool isConnected, int iccsn)
    {
        // Guild counterpart of OnConnect. On success it joins, then sends system message 33 with
        // this user's usn and nick to the guild server instead of showing it locally. On failure,
        // retries target the SN passed in, up to MaxRetryCount.
        if( isConnected )
        {
            m_infoGuildServerSN = iccsn;
            m_guildretryCount = 0;

            GuildJoin(iccsn);            
            SubmitSystemMessage(33, true, 2, new object[] {dataManager.myUser.usn.ToString(), dataManager.myUser.nick});   // #33 "%s 길드원님이 접속하였습니다."
        }
        else
        {
            SubmitSystemMessage(20, false, 2);             // #20 "길드 서버에 연결할 수 없습니다."
            
            // 길드 채팅은 예외처리
            if (m_guildretryCount < MaxRetryCount)
            {
                m_guildretryCount += 1;
                Debug.Log("Retry server connection after 60 seconds");
                SetTimeout(RetrySeconds, delegate
                {
                    ReconnectGuild(iccsn);
                });
            }
        }
        
        m_isGuildConnected = isConnected;
        SetInputActive();
    }
    
    /// <summary>
    /// Splits text into display lines while keeping NGUI color tags balanced across breaks: tags
    /// still open at the end of a line are prepended to the next one. For "[FF0000]ab\ncd[-]" the
    /// second line becomes "[FF0000]cd[-]". The text first passes through the template item's
    /// GetMText.
    /// </summary>
    private string[] SplitMsg(string msg)
    {
        string[] msgArr = m_chattingItem.GetComponent<ChattingItem>().GetMText(msg).Split('\n');
        Stack<string> stc = new Stack<string>();
        
        for (int i = 0; i < msgArr.Length; i++)
        {
            while (stc.Count > 0)
            {
                // Pop yields the innermost tag first, and each popped tag is prepended, so the
                // outermost tag ends up first and the original nesting is restored.
                msgArr[i] = stc.Pop() + msgArr[i];
            }
            stc = GetColorCode(msgArr[i]);
        }
        
        return msgArr;
    }
    
    /// <summary>
    /// Returns the color tags left open in a line, innermost on top. A tag counts only as eight
    /// characters "[RRGGBB]" whose six digits match, in upper case, the ParseColor then EncodeColor
    /// round trip. Each "[-]" closes the latest open tag and is ignored when none is open.
    /// </summary>
    private Stack<string> GetColorCode(string text)
    {
        Stack<string> stcArr = new Stack<string>();
        
        for (int i = 0; i < text.Length; i++)
        {
            if (text[i] == '[')
            {
                if (i + 7 < text.Length && text[i + 7] == ']')
                {
                    Color color = NGUITools.ParseColor(text, i + 1);
                    if (NGUITools.EncodeColor(color) == text.Substring(i + 1, 6).ToUpper())
                    {
                        stcArr.Push(text.Substring(i, 8));
                    }
                }

                if (i + 2 < text.Length && text[i + 1] == '-' && text[i + 2] == ']' && stcArr.Count > 0)
                {
                    stcArr.Pop();
                }
            }
        }
        
        return stcArr;
    }
    
    public enum LinkType
    {
        None = 0,
        Card = 1,
		User = 2,
		Guild = 3
    }

    /// <summary>
    /// The names are the wire tokens: MakeMessage upper-cases them to JOIN, CHAT and SYS, which
    /// ParseMessage compares exactly. Dummy marks a line of unknown type.
    /// </summary>
    public enum MsgType
    {
        Dummy = 0,
        Join = 1,
        Chat = 2,
        Sys = 3,
        Guild = 4
    }

    /// <summary>
    /// Values start at 1, so an unset TabValue of 0 matches neither tab.
    /// </summary>
    public enum Tab
    {
        Channel = 1,
        Guild = 2
    }

    /// <summary>
    /// Adds every line to the channel list and copies guild lines (channel type 2) to the guild
    /// list, keeping at most MaxLine entries in each. The unsplit text also goes to the header
    /// ticker when it belongs to the tab being viewed.
    /// </summary>
    private void AppendTextChattingUI(MsgType type, string text, int channelType)
    {
        bool isGuildMsg = (channelType == 2);

        string[] splitMsg = SplitMsg(text);
        foreach (string msg in splitMsg)
        {
            ChattingItemDetail item = new ChattingItemDetail(msg);
            m_channelChatTextList.Add(item);
            if( m_channelChatTextList.Count > MaxLine )
            {
                m_channelChatTextList.RemoveAt(0);
            }
        }
        
        if( m_channelScrollPanel.isListReady )
        {
            // When the user has scrolled above the 0.95 mark and the list is longer than one page,
            // the view stays put; otherwise it follows to the newest line.
            if( (m_channelScrollBar.scrollValue < 0.95f) && m_channelScrollPanel.itemList.Count > m_channelScrollPanel.itemsInPage )
            {
                m_channelScrollPanel.RefreshCurrentPage(m_channelChatTextList, ScrollPanelControl.ScrollBarPosition.Stay);
            }
            else
            {
                m_channelScrollPanel.RefreshCurrentPage(m_channelChatTextList, ScrollPanelControl.ScrollBarPosition.Bottom);
            }
        }
        
        // Flags lines the user hasn't seen because the panel is collapsed or another tab is
        // showing.
        if( IsExtend == false || TabValue != Tab.Channel )
        {
            m_channelChatWhileAFK = true;
        }

        if( isGuildMsg )
        {
            foreach (string msg in splitMsg)
            {
                ChattingItemDetail item = new ChattingItemDetail(msg);
                m_guildChatTextList.Add(item);
                if( m_guildChatTextList.Count > MaxLine )
                {
                    m_guildChatTextList.RemoveAt(0);
                }
            }
            
            if( m_guildScrollPanel.isListReady )
            {
                if( (m_guildScrollBar.scrollValue < 0.95f) && m_guildScrollPanel.itemList.Count > m_guildScrollPanel.itemsInPage )
                {
                    m_guildScrollPanel.RefreshCurrentPage(m_guildChatTextList, ScrollPanelControl.ScrollBarPosition.Stay);
                }
                else
                {
                    m_guildScrollPanel.RefreshCurrentPage(m_guildChatTextList, ScrollPanelControl.ScrollBarPosition.Bottom);
                }
            }
            

            if( IsExtend == false || TabValue != Tab.Guild )
            {
                m_guildChatWhileAFK = true;
            }
        }

        if( TabValue == Tab.Channel
        || (TabValue == Tab.Guild && isGuildMsg))
        {
            if (uiManager.headerUI != null)
            {
                uiManager.headerUI.ReceiveMsg(text);
            }
        }
    }

    /// <summary>
    /// Removes the oldest entry only when the list already holds more than MaxLine, and then adds.
    /// The list therefore grows to MaxLine + 1 entries and stays there. Returns true when an entry
    /// was dropped.
    /// </summary>
    private bool SaveTextData(List<string> storage, string text)
    {
        bool result = false;
        if (storage.Count > MaxLine)
        {
            storage.RemoveAt(0);
            result = true;
        }
        
        storage.Add(text);
        
        return result;
    }

    /// <summary>
    /// Trims the text and removes NGUI markup with NGUITools.StripSymbols, so typed text can't
    /// bring in its own color or link tags.
    /// </summary>
    public string EraseReservedWord(string text)
    {
        string resultStr = text.Trim();
        resultStr = NGUITools.StripSymbols(resultStr);
        
        return resultStr;
    }

    /// <summary>
    /// Uses each key of the NG word map as a case-insensitive regular expression and replaces every
    /// match with "***". Keys containing regex metacharacters act as patterns, not as literal text.
    /// </summary>
    public string EraseNGWord(string text)
    {
        var ngWords = infoManager.infoChatNGWordMap;
        foreach (var ngWord in ngWords.Keys)
        {
            text = System.Text.RegularExpressions.Regex.Replace(text, ngWord, "***", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        }
        return text;
    }
    
    // 네트워크 처리부분 ===================================================================

    private int GetServerSN(int channel)
    {
        // Only entries with channeltype 1 count. The first entry, in the map's enumeration order,
        // whose inclusive channel_min..channel_max range holds the channel wins. With no match,
        // the result is 1.
        int serverSN = 1;
        foreach (InfoChatChannel channelInfo in m_infoChannelMap.Values)
        {
            if(channelInfo.channeltype == 1)
            {
                if (channel >= channelInfo.channel_min && channel <= channelInfo.channel_max)
                {
                    serverSN = channelInfo.iccsn;
                    break;
                }
            }
        }
        return serverSN;
    }
    
    /// <summary>
    /// Builds the wire line "usn,TYPE,payload"; usn 123 with Chat and "nick,hi" gives
    /// "123,CHAT,nick,hi". Commas inside the payload become separate fields when ParseMessage
    /// splits the line.
    /// </summary>
    private string MakeMessage(MsgType type, string msg)
    {
        return string.Format("{0},{1},{2}", dataManager.GetUSN(), type.ToString().ToUpper(), msg);
    }

    /// <summary>
    /// Filters the text, then applies the shared throttle. The tenth identical consecutive send
    /// goes out as nothing; instead it starts a 30-second block and shows a local notice. Any send
    /// during the block shows another notice and resets the repeat count. Sends that pass go out as
    /// CHAT with the nick and the filtered text.
    /// </summary>
    private void Chat(string msg)
    {
        if(m_handler == null)
        {
            return;
        }
        
        string resultStr = EraseReservedWord(msg);
        resultStr = EraseNGWord(resultStr);
        
        float now = Time.realtimeSinceStartup;
        
        if (now > send_restrict_time)
        {
            bool bSendRestrictedMsg = false;

            // Compares the raw input, not the filtered result, so two inputs that filter to the
            // same text count as different.
            if (msg != last_send_msg)
            {
                last_send_msg = msg;
                last_send_msgcnt = 1;
            }
            else
            {
                last_send_msgcnt++;
            }

            // The count is 1 on the first send, so "hi" entered ten times is sent nine times and
            // the tenth starts the block.
            if(last_send_msgcnt >= 10)
            {
                float periodMin = 30f;
                
                send_restrict_time = Time.realtimeSinceStartup + periodMin;
                // The notice replaces the outgoing text and is shown locally on channel type 1.
                resultStr = string.Format(GetScript("CHAT_RESTRICT_NITCEMSG"), periodMin);
                bSendRestrictedMsg = true;
            }
            
            if (bSendRestrictedMsg)
            {
                string format = "[" + FontColorDefault.r.ToString("X2") + FontColorDefault.g.ToString("X2") + FontColorDefault.b.ToString("X2") + "]" + "{0}[-]";
                resultStr = string.Format(format, resultStr);
                AppendTextChattingUI(MsgType.Sys, resultStr, 1);
            }
            else
            {
                m_handler.Send(MakeMessage(MsgType.Chat, dataManager.myUser.nick + "," + resultStr));
            }
        }
        else
        {
            // Clearing the last message means the first send after the block starts a fresh count
            // of 1.
            last_send_msg = string.Empty;
            last_send_msgcnt = 1;
            
            resultStr = "[" + FontColorDefault.r.ToString("X2") + FontColorDefault.g.ToString("X2") + FontColorDefault.b.ToString("X2") + "]" + "{0}[-]";
            resultStr = string.Format(resultStr, GetScript("CHAT_RESTRICT_MSG"));
            AppendTextChattingUI(MsgType.Sys, resultStr, 1);
        }
    }

    // Guild Chatring
    private void GuildChat(string msg)
    {
        // Applies the same filtering and shared throttle as Chat, but only for users with a guild
        // and a guild handler. Every guild line here, notices and outgoing text alike, is wrapped
        // in the fixed tag [00bff3].
        if(m_guildHandler == null || dataManager.myUser.gsn <= 0)
        {
            return;
        }

        string resultStr = EraseReservedWord(msg);
        resultStr = EraseNGWord(resultStr);
        
        float now = Time.realtimeSinceStartup;
        
        if (now > send_restrict_time)
        {
            bool bSendRestrictedMsg = false;

            if (msg != last_send_msg)
            {
                last_send_msg = msg;
                last_send_msgcnt = 1;
            }
            else
            {
                last_send_msgcnt++;
            }

            if(last_send_msgcnt >= 10)
            {
                float periodMin = 30f;

                send_restrict_time = Time.realtimeSinceStartup + periodMin;
                resultStr = string.Format(GetScript("CHAT_RESTRICT_NITCEMSG"), periodMin);
                bSendRestrictedMsg = true;
            }
            
            if (bSendRestrictedMsg)
            {
                resultStr = "[00bff3]" + resultStr + "[-]";
                AppendTextChattingUI(MsgType.Sys, resultStr, 2);
            }
            else
            {
                // The tag is added after EraseReservedWord, so it survives the stripping applied
                // to user input and travels to the server inside the text.
                resultStr = "[00bff3]" + resultStr + "[-]";
                m_guildHandler.Send(MakeMessage(MsgType.Chat, dataManager.myUser.nick + "," + resultStr));
            }
        }
        else
        {
            last_send_msg = string.Empty;
            last_send_msgcnt = 1;
            
            resultStr = "[00bff3]" + GetScript("CHAT_RESTRICT_MSG") + "[-]";
            AppendTextChattingUI(MsgType.Sys, resultStr, 2);
        }
    }
   
    // 채널 Join
    private void Join(int channel)
    {
        // Sends "usn,JOIN,nick,channel", the layout ParseMessage reads for JOIN: the name at index
        // 2 and the channel at index 3.
        if(m_handler == null)
        {
            return;
        }
        
        m_handler.Send(MakeMessage(MsgType.Join, dataManager.myUser.nick + "," + channel.ToString()));
    }

    // 길드채널 Join
    private void GuildJoin(int channel)
    {
        // The payload's channel field is the user's gsn.
        if(m_guildHandler == null || dataManager.myUser.gsn <= 0)
        {
            return;
        }
        
        m_guildHandler.Send(MakeMessage(MsgType.Join, dataManager.myUser.nick + "," + dataManager.myUser.gsn.ToString()));
    }
    
    // 시스템 메시지는 서버를 통하거나 서버에서 오지않은 응답으로 처리한다
    // 채팅서버에 공지 보내서 brotocast 처리할때와 로컬에서 뿌려주는 처리로 메시지를 전달할수 있지만 Recive시에 operator 처리 불가능
    // 그러므로 로컬에서 처리한 시스템메시지 1 에 해당하는 내용을 서버로 보내어도 Recive 시에 operator처리 불가능!!
    // 그래서 로컬 시스템 메시지도 서버에 보내어 Recive에서 operator 처리가 가능하도록! 
    public void SubmitSystemMessage(int sysMsgType, bool doBroadcast, int channelType, params object[] args)
    {
        // With doBroadcast and a connected handler for the chosen channel type, the message is
        // sent as "usn,SYS,type,args" and not shown here; in every other case makeSysMsg renders
        // it locally. The system chat sound plays whenever the lookup is not null.
        InfoChatMsg sysMsg = infoManager.infoChatMsgMap[sysMsgType];
        if(sysMsg == null)
        {
            return;
        }

        audioManager.PlaySE(AudioManager.SE_SOUND.sfx_system_chat);

        // Arguments are converted to strings in order. They become the fields after the type
        // number, which ParseMessage's SYS branch hands back to makeSysMsg as msgArr.
        string[] msgArr = new string[args.Length];
        for(int i = 0; i < args.Length; i++)
        {
            msgArr[i] = args[i].ToString();
        }
        
        if(channelType == 1 && doBroadcast && m_handler != null && m_handler.IsConnected)
        {
            m_handler.Send(MakeMessage(MsgType.Sys, sysMsgType.ToString() + "," + string.Join(",", msgArr)));
        }
        
        else if (channelType == 2 && doBroadcast && m_guildHandler != null && m_guildHandler.IsConnected)
        {
            m_guildHandler.Send(MakeMessage(MsgType.Sys, sysMsgType.ToString() + "," + string.Join(",", msgArr)));
        }
        else
        {        
            string chatMsg = makeSysMsg(sysMsgType, msgArr);
            if(chatMsg != string.Empty)
            {
                string format = "[" + FontColorDefault.r.ToString("X2") + FontColorDefault.g.ToString("X2") + FontColorDefault.b.ToString("X2") + "]" + "{0}[-]";
                chatMsg = string.Format(format, chatMsg);
                AppendTextChattingUI(MsgType.Sys, chatMsg, channelType);
            }
        }
    }
    
    // 서버에서 브로드캐스팅으로 전달받은 메시지에 대해 시스템메시지를 처리 
    // 이리 복잡하게 만든 이유 = 서버에서 아무것도 처리할수 없다! 그냥 내용을 주고 받을 뿐...
    // 게임 로그인 중 서버로부터 전달받은 메시지도 이걸 타고 날라간다!
    private string makeSysMsg(int msgtype, string[] msgArr)
    {
        // Turns a system message number and its fields into a default-colored chat line, and for
        // many numbers also updates local guild, friend or mail data. Numbers that only change
        // state, or whose field count doesn't match, return an empty string, which callers skip.
        // Many guild cases treat msgArr[0] as the sender's usn and update data only when the
        // sender isn't this user.
        string rtnMsg = string.Empty;
        
        var chatMsg = infoManager.infoChatMsgMap[msgtype];
        if (chatMsg == null)
        {
            return string.Empty;
        }
        
        switch (msgtype)
        {
            // Shows a single non-empty field as a notice on the cover UI and adds no chat line.
            case 54:
                {
                    if ((msgArr.Length == 1) && (msgArr[0] != string.Empty))
                    {
                        uiManager.coverUI.ShowNotice(msgArr[0]);
                    }
                    break;
                }
            // Shows an error popup whose confirm button logs out of the platform and then the
            // game. The same text is also returned as a chat line.
            case 36:                // #36 "다른 단말에 접속되어 연결을 종료합니다."
                {
                    rtnMsg = chatMsg.msg;
                    CommonOkPopup.Show(GetScript("COMMON_ERROR"), rtnMsg, delegate(GameObject go)      // "오류"
                        {
                            CHPlugin.GetInstance().Sns_Logout();   // 플랫폼 로그아웃
                            gameManager.Logout();
                        } 
                    );
                    break;
                }
            // Only refreshes mail data; no chat line.
            case 37:                // #37 "누군가 당신에게 선물을 보냈습니다!"
                {
                    Util.MailUtil.OnUpdateMailData();
                    break;
                }            
            case 1:                 // #1  "{0} > {1} > 님이 12성급 몬스터를 최초로 모집하였습니다! "
                {
                    if (msgArr.Length == 2)
                    {
                        rtnMsg = string.Format(chatMsg.msg, msgArr[0], msgArr[1]);
                    }
                    break;
                }
            // Besides the line, cases 11 and 12 set the log badge on the PvP arena tab if it is in
            // the UI panel.
            case 11:
            case 12:
                if (msgArr.Length == 2)
                {
                    rtnMsg = string.Format(chatMsg.msg, msgArr[0], msgArr[1]);
                    
                    var pvpPanel = uiManager.uiPanel.GetComponentInChildren<PvPMainUIArenaTab>();
                    if (pvpPanel != null)
                    {
                        pvpPanel.ForceLogBadge(true);
                    }
                }
                break;
            // Four fields fill the template's four slots.
            case 4:                 // #4 스킬      ({0} > {1} > 님이 "{2}"의 {0} {1} 스킬을 연마하였습니다!)
            case 5:                 // #5 진화스킬 
            case 6:                 // #6 리더스킬 
                {
                    if (msgArr.Length == 4)
                    {
                        // skill :  n성직업 m명이상 x스킬 :
                        rtnMsg = string.Format(chatMsg.msg, msgArr[0], msgArr[1], msgArr[2], msgArr[3]);
                    }
                    break;
                }
            case 9:                 // #9 "{0} : {1}님이 {2}만원 성금 이벤트에 응모하였습니다!"
            case 49:                // #49 "{0} : {1}님이 {2}위 결속자 이벤트에 응모하였습니다!"
            case 48:                // #48 "{0} : {1}님이 {2}일 출석 이벤트에 응모하였습니다!"
                {
                    if (msgArr.Length == 3)
                    {
                        rtnMsg = string.Format(chatMsg.msg, msgArr[0], msgArr[1], msgArr[2]);
                        Util.MailUtil.OnUpdateMailData();
                    }
                    break;
                }
            case 10:                // #10 "{0} > {1} > 님이 {2}의 숨겨진 업적을 발견하였습니다."
                {
                    if (msgArr.Length == 3)
                    {
                        rtnMsg = string.Format(chatMsg.msg, msgArr[0], msgArr[1], msgArr[2]);
                    }
                    break;
                }
            // Only msgArr[1] is used, and it fills the template's first slot.
            case 2:                 // #2 "{0} 님이 {1} 계열 업적의 숨겨진 이벤트를 모두 발견하였습니다."
                {
                    if (msgArr.Length == 2)
                    {
                        rtnMsg = string.Format(chatMsg.msg, msgArr[1]);
                    }
                    break;
                }
            // These take no fields and use the template text as is.
            case 3:                 // #3 "축하드립니다!! Tstore 번호 회수 이벤트 중 하나가 당첨 되었습니다!"            
            case 13:                // #13 "서버에 연결할 수 없습니다."
            case 16:                // #16 "해당 계정은 길드가 없어서 길드 채팅서버에 접속하지 못합니다."
            case 20:                // #20 "길드 서버에 연결할 수 없습니다."
                {
                    rtnMsg = chatMsg.msg;
                    break;
                }
            // Receives usn and nick from OnGuildConnect's broadcast. Only the nick, msgArr[1],
            // fills the template.
            case 33:                // #33 "%s 길드원님이 접속하였습니다."
                {
                    if (msgArr.Length == 2)
                    {
                        rtnMsg = string.Format(chatMsg.msg, msgArr[1]);
                    }
                    break;
                }
            // Cases 38, 39 and 41 produce no chat line and act only for other senders: 38
            // refreshes member data, 39 sets the force-refresh flag, and 41 runs the battle
            // notification.
            case 38:                // #38 "%s 길드원님이 길드 가입 신청 하였습니다."
                {
                    // 내가 아닐경우 갱신만
                    if (System.Convert.ToInt32(msgArr[0]) != dataManager.GetUSN())
                    {
                        Util.GuildUtil.OnUpdateGuildMemberData();
                    }
                    break;
                }
            case 39:                // #39 "%s 길드원님이 길드 탈퇴 신청 하였습니다."
                {
                    // 내가 아닐경우 갱신만
                    if (System.Convert.ToInt32(msgArr[0]) != dataManager.GetUSN())
                    {
                        Util.GuildUtil.m_isForceRefresh = true;
                    }
                    break;
                }
            case 41:                // #41 "[12A08E]{0} > {1} > [-]님이 길드전에 참가 하였습니다."
                {
                    // 내가 아닐경우 갱신만
                    if (System.Convert.ToInt32(msgArr[0]) != dataManager.GetUSN())
                    {
                        Util.GuildUtil.OnEndGuildBattleNtf();
                    }
                    break;
                }
            case 42:                // #42 "길드전 매칭 상대가 결정되었습니다."
                {
                    Util.GuildUtil.LoadLoginGuildData();
                    break;
                }
            // Needs four fields. With any other count, the battle usn string is reset to empty and
            // the total is left alone, since only a positive count is applied.
            case 40:                // #40 "%s 외 %s 길드원님이 길드전에 참가 신청 하였습니다."
                {
                    string battleUsnStr = string.Empty;
                    int totalCnt = 0;
                    // 마지막 USER USN 갱신 & 메시지 처리
                    if (msgArr.Length == 4)
                    {
                        battleUsnStr = msgArr[2];
                        totalCnt = System.Convert.ToInt32(msgArr[3]);
                    }
                    
                    Util.GuildUtil.OnUpdateBattleUsnStr(battleUsnStr);
                    
					if(totalCnt > 0)
					{
	                    Util.GuildUtil.OnUpdateBattleTotalCnt(totalCnt);
					}
                    
                    break;
                }
            // Fields 0 and 1 fill the template. The member data refresh is skipped when the sender
            // is this user.
            case 23:                // #23 "{0} > {1} > 님이 마스터 정원석을 선택하였습니다!
                {
                    // 내가 아닐경우 갱신만
                    if (System.Convert.ToInt32(msgArr[0]) != dataManager.GetUSN())
                    {
                        Util.GuildUtil.OnUpdateGuildMemberData();
                    }
                    rtnMsg = string.Format(chatMsg.msg, msgArr[0], msgArr[1]);  // 하이퍼 링크 걸때 [url=user:]+ usn + [/url] 
                    break;
                }
            // With eight fields, indexes 2 to 7 carry six guild values that are copied into
            // myGuild for other senders. The template text is shown whatever the count.
            case 43:                // #43 "{0} > {1} > 님이 진화 마스터 정원석을 선택하였습니다!"
                {
                    if (msgArr.Length == 8)
                    {
                        // 내가 아닐경우 데이타 갱신
                        if (System.Convert.ToInt32(msgArr[0]) != dataManager.GetUSN())
                        {
                            dataManager.myGuild.igefsn = System.Convert.ToInt32(msgArr[2]);
                            dataManager.myGuild.igefcsn = System.Convert.ToInt32(msgArr[3]);
                            dataManager.myGuild.igebsn = System.Convert.ToInt32(msgArr[4]);
                            dataManager.myGuild.igebcsn = System.Convert.ToInt32(msgArr[5]);
                            dataManager.myGuild.igessn = System.Convert.ToInt32(msgArr[6]);
                            dataManager.myGuild.igescsn = System.Convert.ToInt32(msgArr[7]);     
                        }
                    }
                    
                    rtnMsg = chatMsg.msg; 
                    break;
                }
            // For other senders, field 2 becomes the guild's guardian title. The line is the
            // unformatted template.
            case 44:                // #44 "{0} > {1} > 님이 \"{2}\" 호칭으로 변경 되었습니다."
                {
                    if (msgArr.Length == 3)
                    {
                        // 내가 아닐경우 갱신만
                        if (System.Convert.ToInt32(msgArr[0]) != dataManager.GetUSN())
                        {
                            dataManager.myGuild.guardian_title = msgArr[2];
                        }

                        rtnMsg = chatMsg.msg;
                    }
                    break;
                }
            // For another member's donation, field 2 is added to that member's spirit total with a
            // fresh timestamp, and guild data is refreshed.
            case 45:                // #45 "%s > %s > 님이 수호정령 기부금 %s 개를 기부 했습니다!"
                {
                    if (msgArr.Length == 3)
                    {
                        // 내가 아닐경우
                        int guildDonateUsn = System.Convert.ToInt32(msgArr[0]);
                        if (guildDonateUsn != dataManager.GetUSN())
                        {
                            GuildUser guildDonateUser = dataManager.myGuildUserMap[guildDonateUsn];
                            if (guildDonateUser != null)
                            {
                                guildDonateUser.donate_spirit += System.Convert.ToInt32(msgArr[2]);
                                guildDonateUser.last_spirit_time = TimeUtil.now;
                            }
                            
                            Util.GuildUtil.OnUpdateGuildData();
                        }

                        rtnMsg = string.Format(chatMsg.msg, msgArr[0], msgArr[1]);
                    }
                    break;
                }
            // For other senders, field 2 replaces the guild's guardian evolution time.
            case 47:                // #47 "%s > %s > 님이 수호정령 진화 시간 감소 했습니다!"
                {
                    if (msgArr.Length == 3)
                    {
                        // 내가 아닐경우 갱신만
                        if (System.Convert.ToInt32(msgArr[0]) != dataManager.GetUSN())
                        {
                            dataManager.myGuild.guardian_evol_time = System.Convert.ToInt32(msgArr[2]);
                        }

                        rtnMsg = string.Format(chatMsg.msg, msgArr[0], msgArr[1]);
                    }
                    break;
                }
            // For another member's donation, field 3 is added to that member's gold total, and
            // field 2 replaces the guild's gold outright.
            case 27:                // #27 "%s > %s > 님이 수호정령 bp %s를 기부 했습니다!"
                {
                    if (msgArr.Length == 4)
                    {
                        // 내가 아닐경우
                        int donateUsn = System.Convert.ToInt32(msgArr[0]);
                        if (donateUsn != dataManager.GetUSN())
                        {
                            GuildUser donateUser = dataManager.myGuildUserMap[donateUsn];
                            if (donateUser != null)
                            {
                                donateUser.donate_gold += System.Convert.ToInt32(msgArr[3]);
                                donateUser.last_gold_time = TimeUtil.now;
                            }
                            
                            dataManager.myGuild.gold = System.Convert.ToInt32(msgArr[2]);
                        }

                        rtnMsg = string.Format(chatMsg.msg, msgArr[0], msgArr[1]);
                    }
                    break;
                }
            // When another member is removed, they are dropped from the member map and member_cnt
            // falls by one. The line is shown either way.
            case 24:                // #24 "{0}님이 길드 {1}에서 강제탈퇴 되었습니다."
                {
                    Int32 leave_usn = System.Convert.ToInt32(msgArr[0]);
                    if( dataManager.GetUSN() != leave_usn ) // 다른길드원이면
                    {
                        dataManager.myGuildUserMap.Remove(leave_usn);    
                        dataManager.myGuild.member_cnt -= 1;
                    }

                    rtnMsg = string.Format(chatMsg.msg, msgArr[0], msgArr[1]);
                    break;
                }  
            // Field 2 is the approved member and field 3 fills the second slot. When someone else
            // sent it, that member becomes a normal member, and mail is refreshed if that member
            // is this user.
            case 46:                // #46 {0} 이 {1} 으로 길드가입 승인
                {
                    if(msgArr.Length == 4)
                    {
                        if (System.Convert.ToInt32(msgArr[0]) != dataManager.GetUSN())
                        {
                            Int32 usn2 = System.Convert.ToInt32(msgArr[2]);
                            GuildUser guser = dataManager.myGuildUserMap[usn2];
                            if( guser != null)
                            {   
                                guser.role = Util.GuildUtil.ROLE_NORMAL;
                            }
                            if( dataManager.GetUSN() == usn2 )     // 승인된 나였으면 
                            {
                                Util.MailUtil.OnUpdateMailData();
                            }
                        }
                        rtnMsg = string.Format(chatMsg.msg, msgArr[2], msgArr[3]);
                    }
                    break;
                }
            // Same layout as case 46, but the named member becomes submaster.
            case 25:                // #25 "{0} 님을 길드장으로 임명 합니다."
                {
                    if(msgArr.Length == 4)
                    {
                        if (System.Convert.ToInt32(msgArr[0]) != dataManager.GetUSN())
                        {
                            Int32 usn2 = System.Convert.ToInt32(msgArr[2]);
                            GuildUser guser = dataManager.myGuildUserMap[usn2];
                            if( guser != null)
                            {   
                                guser.role = Util.GuildUtil.ROLE_SUBMASTER;
                            }
                            if( dataManager.GetUSN() == usn2 )    // 부길드장이 된 나였으면
                            {
                                Util.MailUtil.OnUpdateMailData();       // 부길마 승인메시지 보냄 ( 서버 조건문체크... )
                            }
                        }
                        rtnMsg = string.Format(chatMsg.msg, msgArr[2], msgArr[3]);
                    }
                    break;
                }   
            // Fields 2 and 3 are the new master's usn and nick, and the sender in field 0 becomes
            // a normal member. All of this is skipped when this user sent it.
            case 26:                // #26 "{0} 에게 길드장을 승계하였습니다."
                {
                    if(msgArr.Length == 4)
                    {
                        if (System.Convert.ToInt32(msgArr[0]) != dataManager.GetUSN())  // 내가 아니면
                        {
                            dataManager.myGuild.master_usn = System.Convert.ToInt32(msgArr[2]);
                            dataManager.myGuild.master_nick = msgArr[3];

                            GuildUser guser1 = dataManager.myGuildUserMap[dataManager.myGuild.master_usn];
                            if( guser1 != null)
                            {   
                                guser1.role = Util.GuildUtil.ROLE_MASTER;
                            }

                            Int32 usn2 = System.Convert.ToInt32(msgArr[0]);
                            GuildUser guser2 = dataManager.myGuildUserMap[usn2];                            
                            if( guser2 != null)
                            {   
                                guser2.role = Util.GuildUtil.ROLE_NORMAL;
                            }
                        }
                        rtnMsg = string.Format(chatMsg.msg, msgArr[2], msgArr[3]);
                    }
                    break;
                }                                                                                                                                                                                                                                        
            // Field 2 is the expelled member. If it is this user, gsn is cleared, guild chat
            // closes and the guild tab is left; if the guild screen is open, a notice is shown and
            // then the main UI opens, and no chat line is added. For another member, the line uses
            // their nick before they are removed and the count is lowered.
            case 28:                // #28 "{0} 님이 길드에서 추방 당했습니다."
                {
                    if( msgArr.Length == 3 )
                    {
                        Int32 usn = System.Convert.ToInt32(msgArr[2]);
                        if (dataManager.GetUSN() == usn)         // 내가 추방원이면
                        {
                            dataManager.myUser.gsn = 0;
                            // 내길드보기 닫히고, 길드없음으로 등록탭으로 이동처리
                            closeGuildChat();
                            CheckGuildTab();
                            if(uiManager.currentState == UIManager.State.Guild)
                            {
                                CommonOkPopup.Show(GetScript("COMMON_NOTICE"), string.Format(GetScript("GUILD_EXPELNOTICE_MSG"), dataManager.myGuild.title),
                                    delegate(GameObject go) {
                                        uiManager.OpenUI(UIManager.State.Main, UIManager.Effect.AnimateEach);
                                    });
                            }                               
                        }
                        else
                        {   // 다른길드원이면
                            GuildUser guser = dataManager.myGuildUserMap[usn];
                            if(guser)
                            {
                                rtnMsg = string.Format(chatMsg.msg, msgArr[2], guser.nick);
                            }
                            dataManager.myGuildUserMap.Remove(usn);    
                            dataManager.myGuild.member_cnt -= 1;
                        }
                    }
                    break;
                }
            // The entry for field 0 moves from frDataMap to fDataMap as a new FriendData loaded
            // from the stored string, keyed by GetPK1. An open friend popup is then refreshed.
            case 14:                // #14 "{0} 님이 친구 신청을 거절하였습니다."
                {
                    if (msgArr.Length == 1)
                    {
                        int usn = System.Convert.ToInt32(msgArr[0]);
                        if (dataManager.frDataMap.ContainsKey(usn))
                        {
                            FriendData data = dataManager.frDataMap[usn];
                            rtnMsg = string.Format(chatMsg.msg, msgArr[0], data.f_nick);

                            string storeString = data.Store();
                            FriendData dataTemp = new FriendData();
                            dataTemp.Load(storeString);

                            dataManager.frDataMap.Remove(usn);
                            dataManager.fDataMap[dataTemp.GetPK1()] = dataTemp;

                            FriendPopup popup = popupManager.popupPanel.GetComponentInChildren<FriendPopup>();
                            if (popup != null)
                            {
                                popup.RefreshList();
                            }
                        }
                    }
                    break;
                }

            //#15 "{0} 님이 친구 신청을 하였습니다."
            case 15:
                {
                    // Builds a FriendData from four fields: usn, two Int16 values for ihsn and
                    // ihsn_level, and nick, with zeroed gift and pvp times. It is stored in
                    // fwDataMap, then the friend popup and the main UI friend check are refreshed.
                    if (msgArr.Length == 4)
                    {
                        rtnMsg = string.Format(chatMsg.msg, msgArr[0], msgArr[3]);

                        FriendData data = new FriendData();
                        data.f_usn = System.Convert.ToInt32(msgArr[0]);
                        data.f_nick = msgArr[3];
                        data.is_favorite = "N";
                        data.es_gift_time = 0;
                        data.fp_gift_time = 0;
                        data.last_pvp_time = 0;
                        data.use_time = 0;
                        data.create_time = TimeUtil.now;
                        data.last_login_time = TimeUtil.now;
                        data.ihsn = System.Convert.ToInt16(msgArr[1]);
                        data.ihsn_level = System.Convert.ToInt16(msgArr[2]);
                        data.is_recommand = "N";

                        dataManager.fwDataMap[data.GetPK1()] = data;

                        FriendPopup popup = popupManager.popupPanel.GetComponentInChildren<FriendPopup>();
                        if (popup != null)
                        {
                            popup.RefreshList();
                        }

                        MainUI mainUI = uiManager.uiPanel.GetComponentInChildren<MainUI>();
                        if (mainUI != null)
                        {
                            mainUI.CheckFriend();
                        }

                    }
                    break;
                }

            //" #18 "
            case 18:
                {
                    // Uses the entry's nick in the line, then removes the usn from fDataMap.
                    if (msgArr.Length == 1)
                    {
                        int usn = System.Convert.ToInt32(msgArr[0]);
                        if (dataManager.fDataMap.ContainsKey(usn))
                        {
                            FriendData data = dataManager.fDataMap[usn];
                            if (data != null)
                            {
                                rtnMsg = string.Format(chatMsg.msg, msgArr[0], data.f_nick);
                                dataManager.fDataMap.Remove(usn);
                            }
                        }
                    }
                    break;
                }

            //#52 "{0} 님이 친구 신청을 취소하였습니다."
            case 52:
                {
                    // Uses the entry's nick in the line, then removes the usn from frDataMap.
                    if (msgArr.Length == 1)
                    {
                        int usn = System.Convert.ToInt32(msgArr[0]);
                        if (dataManager.frDataMap.ContainsKey(usn))
                        {
                            FriendData data = dataManager.frDataMap[usn];
                            if (data != null)
                            {
                                rtnMsg = string.Format(chatMsg.msg, msgArr[0], data.f_nick);
                                dataManager.frDataMap.Remove(usn);
                            }
                        }
                    }
                    break;
                }

            //#53 "{0} 님이 친구 대기를 취소하였습니다."
            case 53:
                {
                    // Uses the entry's nick in the line, then removes the usn from fwDataMap.
                    if (msgArr.Length == 1)
                    {
                        int usn = System.Convert.ToInt32(msgArr[0]);
                        if (dataManager.fwDataMap.ContainsKey(usn))
                        {
                            FriendData data = dataManager.fwDataMap[usn];
                            if (data != null)
                            {
                                rtnMsg = string.Format(chatMsg.msg, msgArr[0], data.f_nick);
                                dataManager.fwDataMap.Remove(usn);
                            }
                        }
                    }
                    break;
                }

            //#51 "{0}님이 로그인으로 온라인이 되었습니다."
            case 51:
                {
                    // Only stamps last_login_time on the friend entry; no chat line.
                    if (msgArr.Length == 1)
                    {
                        FriendData data = dataManager.fDataMap[System.Convert.ToInt32(msgArr[0])];

                        if (data != null)
                        {
                            data.last_login_time = TimeUtil.now;
                        }
                    }
                    break;
                }

        }
        
        // Only non-empty results get the default color tag, so an empty string still means there
        // is nothing to show.
        if(rtnMsg != string.Empty)
        {
            string format = "[" + FontColorDefault.r.ToString("X2") + FontColorDefault.g.ToString("X2") + FontColorDefault.b.ToString("X2") + "]" + "{0}[-]";
            rtnMsg = string.Format(format, rtnMsg);
        }
        
        return rtnMsg;
    }
    
    /// <summary>
    /// Decodes one received line "usn,TYPE,fields..." from the channel (1) or guild (2) connection.
    /// Lines with fewer than two fields, a non-numeric usn or usn 0 are dropped. CHAT becomes a
    /// colored name and text, JOIN updates channel state or announces guild arrivals, SYS goes
    /// through makeSysMsg, and any other type shows nothing.
    /// </summary>
    private void ParseMessage(string rawMsg, int channelType)
    {
        if (string.IsNullOrEmpty(rawMsg))
        {
            return;
        }

        // 메시지 형식
        // usn,type,msgtype,msg...
        // msgtype : chat, user, guild, sys
        string[] array = rawMsg.Split(new char[] { ',' });
        if (array.Length < 2)
        {
            return;
        }

        // USN 파싱
        int usn = 0;
        if (int.TryParse(array[0], out usn) == false || usn == 0)
        {
            return;
        }

        MsgType msgType = MsgType.Dummy;
        string msg = string.Empty;
        bool isOwnJoinGuild = false;

        // Msg Type 별 처리
        if (array[1].Equals("CHAT"))
        {
            msgType = MsgType.Chat;

            string name = string.Empty;
            string txt = string.Empty;

            if (usn == dataManager.GetUSN())
            {
                // 나의 채팅
                name = array[2];
                // The text after the name is rejoined with commas, since the split cuts it apart.
                // "7,CHAT,Ann,a,b" gives name "Ann" and text "a,b".
                for (int i = 3; i < array.Length; i++)
                {
                    txt += (i > 3 ? "," : "") + array[i];
                }

                msg = "[" + FontColorMine.r.ToString("X2") + FontColorMine.g.ToString("X2") + FontColorMine.b.ToString("X2") + "]" + "{0}[-] : {1}";
                msg = string.Format(msg, name, txt);
            }
            else
            {
                // 남의 채팅
                name = array[2];
                for (int i = 3; i < array.Length; i++)
                {
                    txt += (i > 3 ? "," : "") + array[i];
                }

                // Other users' names are wrapped in an NGUI url link to "user:" plus their usn,
                // for example [url=user:7].
                msg = "[url=user:{2}][" + FontColorTheirs.r.ToString("X2") + FontColorTheirs.g.ToString("X2") + FontColorTheirs.b.ToString("X2") + "]" + "{0}[-][/url] : {1}";
                msg = string.Format(msg, name, txt, usn);
            }
        }
        /////////////////////////////
        else if (array[1].Equals("JOIN"))
        {
            // 채널 접속            
            msgType = MsgType.Join;
            // On the channel connection only this user's own JOIN produces a line. Other users'
            // joins leave msg empty and nothing is appended.
            if(channelType == 1)
            {
                if (usn == dataManager.GetUSN())   // 내가 채널에 접속했을 때
                {
                    int newChannel = 0;
                    if (!int.TryParse(array[3], out newChannel))
                    {
                        newChannel = 0;
                    }
                    
                    // A channel inside 1..9999 is accepted and becomes CurrentChannel and the
                    // button label. Anything else, including an unparsable field, counts as a
                    // failed join.
                    if(newChannel >= MinChannel && newChannel <= MaxChannel)
                    {
                        InfoChatMsg sysMsg = infoManager.infoChatMsgMap[2];
                        msg = string.Format(sysMsg.msg, array[3]);
                        CurrentChannel = newChannel;
                        SetChannelBtnText(newChannel.ToString());
                    }
                    else
                    {
                        InfoChatMsg sysMsg = infoManager.infoChatMsgMap[3];
                        msg = sysMsg.msg;
                        CurrentChannel = 0;
                        
                        // Connect failed
                        SubmitSystemMessage(13, false, 1);             // #13 "서버에 연결할 수 없습니다."
                        if (m_retryCount < MaxRetryCount)
                        {
                            m_retryCount += 1;
                            Debug.Log("Retry server connection after 60 seconds");
                            SetTimeout(RetrySeconds, delegate
                            {
                                // Retries on the next server SN, wrapping by the map's size: with
                                // 3 entries, SN 1 gives 2 and SN 3 gives 1. The count includes
                                // every entry in the map, whatever its channeltype.
                                Reconnect( m_infoServerSN % m_infoChannelMap.Count + 1);
                            });
                        }
                    }
                }
            }
            else
            {
                // 길드 채널에서만 처리
                if (usn == dataManager.GetUSN())    // 내가 접속했을 때
                {                
                    InfoChatMsg sysMsg = infoManager.infoChatMsgMap[21];
                    msg = string.Format(sysMsg.msg, array[3]);
                    // 접속 후 길드 공지를 보여주도록 Flag설정
                    isOwnJoinGuild = true;
                }
                else
                {
                    // 다른 사람이 접속했을 때
                    InfoChatMsg sysMsg = infoManager.infoChatMsgMap[22];
                    msg = string.Format(sysMsg.msg, usn.ToString(), array[2], array[3]);
                }
            }

            if(msg != string.Empty)
            {
                string format = "[" + FontColorDefault.r.ToString("X2") + FontColorDefault.g.ToString("X2") + FontColorDefault.b.ToString("X2") + "]" + "{0}[-]";
                msg = string.Format(format, msg);
            }
        }
        else if (array[1].Equals("SYS"))
        {
            // 채팅서버나 다른 사용자에게 받은 시스템 메시지
            msgType = MsgType.Sys;

            // The fields after the type number become msgArr, and the type itself is parsed as a
            // 16-bit number.
            string[] msgArr = new string[array.Length - 3];
            for (int i = 3; i < array.Length; i++)
            {
                msgArr[i - 3] = array[i];
            }
            
            msg = makeSysMsg(System.Convert.ToInt16(array[2]), msgArr); 
        }
        
        if (msgType != MsgType.Dummy)
        {
            if (msg.Length > 0)
            {
                AppendTextChattingUI(msgType, msg, channelType);
            }
        }

        // After this user's own guild JOIN line, a non-empty guild notice from myGuild is appended
        // as a separate default-colored line.
        if (isOwnJoinGuild && dataManager.myGuild.notice != string.Empty)
        {
            msg = string.Format(GetScript("GUILD_NOTICE"), dataManager.myGuild.notice);
            string noticeFormat = "[" + FontColorDefault.r.ToString("X2") + FontColorDefault.g.ToString("X2") + FontColorDefault.b.ToString("X2") + "]" + "{0}[-]";
            msg = string.Format(noticeFormat, msg);
            AppendTextChattingUI(msgType, msg, channelType);
        }
    }
   
 } // end ChattingMainUI
