/*
 * Shows an ID entry popup and logs the user in through dataManager requests, ending in OnLoginOk,
 * which stores the answer, refreshes the header and chat, and destroys the popup. Submitting the
 * input and clicking the login button both go through Login(), which validates the ID and then
 * calls Login(id). When the device already has a vid, Login(id) asks for confirmation and then
 * registers the ID as a nickname. Otherwise it sends a plain login, and an answer with a
 * non-positive usn leads to a follow-up nickname registration. The login button is disabled while
 * a request is pending and re-enabled on the failure and cancel paths shown.
 */
using UnityEngine;

public class LoginPopup : PopupObject 
{
	[SerializeField]	private UIInput			m_idInput;
	[SerializeField]	private GameObject		m_resetBtn;
	[SerializeField]	private GameObject		m_loginBtn;
	[SerializeField]	private UILabel			m_errorLabel;

	[SerializeField]	private GameObject		m_loginHiveBtn;

	private void Awake ()
	{
		BaseBehaviour.AddOnSubmit	( m_idInput,	OnSubmit_id	);
		BaseBehaviour.AddOnClick	( m_resetBtn,	OnClick_resetButton );
		BaseBehaviour.AddOnClick	( m_loginBtn,	OnClick_loginButton	);
		BaseBehaviour.AddOnClick	( m_loginHiveBtn, OnClick_loginHiveButton );

		m_errorLabel.gameObject.SetActive( false );

		// Prefills the ID that OnLoginOk stored on the last successful login, so a returning user
		// can submit right away.
		m_idInput.text = Util.Auth.ID;
		if (!BaseBehaviour.dataManager.isTestServer)
		{
			// 국내서버 ID : 10글자까지만 허용한다.
			m_idInput.maxChars = 10;
		}
		else
		{
			// 테스트 서버 ID : 12글자까지 허용
			m_idInput.maxChars = 12;
		}
		
		ShowPopup();
	}

	void OnSubmit_id( GameObject go )
	{
		Login();
    }
    
	void OnClick_resetButton( GameObject go )
	{
		// Setting selected puts focus back in the emptied field so the user can retype at once.
		m_idInput.text = string.Empty;
		m_idInput.selected = true;
	}

	void OnClick_loginButton( GameObject go )
	{
		Login();
	}

	/// <summary>
	/// 하이브 ID 계정으로 로그인 버튼 클릭 시 하이브 로그인 팝업으로 이동하도록 처리
	/// </summary>
	void OnClick_loginHiveButton( GameObject go )
	{
		// The popup shown here is also recorded under "LastLoginPopup" in PlayerPrefs after this
		// popup is destroyed.
		PopupManager.Popup popup = PopupManager.Popup.StartUp_LoginSelect;
		popupManager.Show( popup );
		popupManager.DestroyPopup(this);
		PlayerPrefs.SetString( "LastLoginPopup", popup.ToString());
	}

	/// <summary>
	/// Checks run in order: length first, then symbols, and the request is sent only when both
	/// pass. For example "a" stops with the length message, while an empty field stops with no
	/// message at all. If Util.Formatter.StringInSymbol returns false, the symbol-check popup is
	/// shown.
	/// </summary>
	private void Login()
	{
		string id = m_idInput.text;
		if ( !this.ValidateID( id ) )
		{
			return ;
		}

		// 문자검사
		if ( !Util.Formatter.StringInSymbol( id ) )
		{
			CommonOkPopup.Show( GetScript("COMMON_CONFIRM"), GetScript("COMMON_CHECK_TEXT_IN_SYMBOL"), null );
			return ;
		}

		this.Login( id );
	}
	
	/// <summary>
	/// Null or empty returns false silently, a single character returns false with a popup, and two
	/// or more characters pass. Length counts UTF-16 chars.
	/// </summary>
	bool ValidateID( string id )
	{
		if ( string.IsNullOrEmpty( id ) )
		{
			return false;
		}

        // 아이디는 2자리 이상이어야 합니다.
		if ( id.Length < 2 )
		{
            CommonOkPopup.Show(GetScript("INTRO_ID_LENGTH_WRONG"));
			return false;
		}
		
		return true;
	}
	
	bool ValidatePassword( string password )
	{
		return true;
	}

	void Login( string id )
	{
		
		// Disabled before either branch, so a second click cannot send another request while this
		// one is pending.
		SetButtonEnabled(m_loginBtn, false);
		m_errorLabel.gameObject.SetActive( false );

        // 1계정 생성 후 ID 저장할 때 확인 메시지 추가 CR제안
        if (dataManager.myUserDevice.vid != null && dataManager.myUserDevice.vid != string.Empty)
        {
            CommonYesNoPopup.Show(
                string.Empty,
                FormatScript("INTRO_ID_CONFIRM", id),
                delegate()
                {
                    Msg.ReqRegNick r = new Msg.ReqRegNick();
                    r.pid = "H";
                    r.user_id = dataManager.myUserDevice.vid;
                    r.nick = id;
                    r.rstr = string.Empty;
                    r.sessionToken = dataManager.myUserDevice.sessionToken;
                    r.vs = GameManager.version;

                    dataManager.Request<Msg.ReqRegNick>(r, OnRegNick, true, true);
                },
                delegate()
                {
                    SetButtonEnabled(m_loginBtn, true);
                }
                );
        }
        else
        {
            // Plain login: the typed ID is sent as user_id with pid "D", the app version and the
            // device model.
            Msg.ReqLogin r = new Msg.ReqLogin();
            r.pid = "D";
            r.user_id = id;
            r.rstr = string.Empty;
            r.vs = GameManager.version;
            r.dm = GameManager.appInfoBridge.getDeviceModel();

            dataManager.Request<Msg.ReqLogin>(r, OnLogin, true, true);
		}
	}
	
	/// <summary>
	/// The reply is parsed as AnsLogin, and a positive msgCode counts as success. On failure the
	/// server's msgStr goes to the inline error label.
	/// </summary>
	void OnRegNick( string serverFile, Msg.ReqRegNick requestData, string answerData, string error )
	{
		Msg.AnsLogin data = new Msg.AnsLogin();
		data.Load( answerData );

		if ( data.msgCode > 0 )
		{
			OnLoginOk( data );
		}
		else
		{
			SetButtonEnabled(m_loginBtn, true);
			m_errorLabel.text = data.msgStr;
			m_errorLabel.gameObject.SetActive( true );
		}
	}

	/// <summary>
	/// Same success test as OnRegNick. A failed login shows a modal error popup instead of the
	/// inline label.
	/// </summary>
	void OnLogin( string serverFile, Msg.ReqLogin requestData, string answerData, string error )
	{
		Msg.AnsLogin data = new Msg.AnsLogin();
		data.Load( answerData );

		if ( data.msgCode > 0 )
		{
			// 계정을 세팅
			// 계정이 없다면 닉네임을 설정하러 간다.
            if (data.usn <= 0)
			{
                Msg.ReqRegNick cmd = new Msg.ReqRegNick();
				if ( dataManager.myUserDevice.vid != null && dataManager.myUserDevice.vid != string.Empty )
				{
				}
				else
				{
					cmd.pid = "D";
					cmd.user_id = requestData.user_id;
					cmd.nick = requestData.user_id;
					cmd.rstr = string.Empty;
					cmd.sessionToken = string.Empty;
					cmd.vs = GameManager.version;
					
					dataManager.Request<Msg.ReqRegNick>( cmd, OnRegNick, true, true );
				}
			}
			else
			{
				OnLoginOk(data);
			}
		}
		else
		{
			SetButtonEnabled(m_loginBtn, true);
			CommonOkPopup.Show( GetScript("COMMON_ERROR"), data.msgStr, null );
		}
	}

	void OnLoginOk( Msg.AnsLogin ansLogin )
	{
		// Must run first, because the lines after it read dataManager.myUser.nick. Auth.ID keeps
		// the nickname, not the typed text, for the next prefill.
		dataManager.InsertLoginData( ansLogin );
		Util.Auth.ID = dataManager.myUser.nick;
        FpsInfo.user = dataManager.myUser.nick;

        gameManager.SetShowCoupon(ansLogin.is_coupon);
        gameManager.useServerSelect = ansLogin.use_select_server;   // 서버 선택 사용 여부
        gameManager.useLogFile      = ansLogin.use_log_file;
		
		// 헤더 업데이트
		uiManager.headerUI.Refresh();

		// 채팅을 일으킴
		uiManager.headerUI.ChatObj.GetComponent<ChattingMainUI>().Init();

		Util.UserUtil.CheckStartup();

		popupManager.DestroyPopup(this.gameObject);
	}

	public override void CloseByShortcutKey()
	{
		// A shortcut close shows the app-wide close confirmation instead of just closing this
		// popup.
		gameManager.ShowClosePopup();
	}
}
