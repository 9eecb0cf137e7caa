/*
 * Shows guild news fetched from the server in two labels. ShowUI sends a news request for the
 * current user. On a positive message code the answer's map is stored in dataManager and written
 * line by line into both the guild and guardian labels. Each label gets a BoxCollider sized to its
 * line count, and an empty-list message shows when the map has no entries. If the user is reported
 * as not in the guild, cached guild data is cleared and the error popup returns to the previous
 * UI.
 */
using UnityEngine;
using Data;

public class Guild_NewsUI : BaseBehaviour
{
	public GameObject	GuardianNewsText;
	public GameObject	GuildNewsText;

	private int			m_nGuildNewsCount = 0;
	private	int			m_nGuardianNewsCount = 0;

	private GameObject	LabelNoItemMsg_Guild;
	private GameObject	LabelNoItemMsg_Guardian;

	void Start()
	{
		// Looked up in Start; the setters use these, so Start must have run before an answer
		// arrives.
		LabelNoItemMsg_Guild = GetChild("guild/Label_NoItemMsg");
		LabelNoItemMsg_Guardian = GetChild("guardian/Label_NoItemMsg");
	}

	void Update()
	{

	}

	public void ShowUI()
	{
		RequestNews();
	}

	private void RequestNews()
	{
		Msg.Guild.ReqGetNewsGuild	ReqData	= new Msg.Guild.ReqGetNewsGuild(dataManager.GetUSN());
		dataManager.Request<Msg.Guild.ReqGetNewsGuild>(ReqData, OnGetNewsAns);
	}
	private void OnGetNewsAns(string serverFile, Msg.Guild.ReqGetNewsGuild requestData, string answerData, string error)
	{
		Msg.Guild.AnsGetNewsGuild AnsData = Msg.Guild.AnsGetNewsGuild.Parse(answerData);

		if (AnsData.msgCode > 0) 
		{
			dataManager.myGuildNewMap = AnsData.gnDataMap;
			SetGuildNews();
			SetGuardianNews();
		}
		else if (AnsData.msgCode == Util.GuildUtil.MSGCODE_GUILD_NOTUSER) 
		{
			// Resets myUser.gsn to 0 and clears the cached guild and member map before leaving the
			// screen.
			dataManager.myUser.gsn = 0;
			dataManager.myGuild.Clear();
			dataManager.myGuildUserMap.Clear();
			CommonOkPopup.Show(GetScript("COMMON_ERROR"), AnsData.msgStr, delegate(GameObject go) { uiManager.OpenPrevUI(); });
		}
		else
		{
			CommonOkPopup.Show(GetScript("COMMON_ERROR"), AnsData.msgStr);
		}	
	}

	private void SetGuardianNews()
	{
		string sNews = string.Empty;
		m_nGuardianNewsCount = 0;
		foreach(GuildNews gNews in dataManager.myGuildNewMap.Values)
		{
			sNews += Util.GuildUtil.GetNewsString(gNews) + "\n";
			m_nGuardianNewsCount++;
		}
		// Two units of collider height per line: 3 entries give height 6 centered at y -3, so the
		// box extends downward from the label's origin.
		m_nGuardianNewsCount *= 2;

		GuardianNewsText.GetComponent<UILabel>().text = sNews;

		BoxCollider bc = GuardianNewsText.GetComponent<BoxCollider>();
		// The collider is sized only when first added; later answers keep that size.
		if (bc == null)
		{
			bc = GuardianNewsText.AddComponent<BoxCollider>();
			bc.size = new Vector3(21.1f, (float)m_nGuardianNewsCount, 1f);
			bc.center = new Vector3(21.1f / 2f, -m_nGuardianNewsCount/2f, 0f);
		}

		// The empty-list message shows only when the map had no entries.
		LabelNoItemMsg_Guardian.SetActive(m_nGuardianNewsCount <= 0);
	}

	private void SetGuildNews()
	{
		string sNews = string.Empty;
		m_nGuildNewsCount = 0;
		foreach(GuildNews gNews in dataManager.myGuildNewMap.Values)
		{
			sNews += Util.GuildUtil.GetNewsString(gNews) + "\n";
			m_nGuildNewsCount++;
		}
		m_nGuildNewsCount *= 2;

		GuildNewsText.GetComponent<UILabel>().text = sNews;

		BoxCollider bc = GuildNewsText.GetComponent<BoxCollider>();
		if (bc == null)
		{
			bc = GuildNewsText.AddComponent<BoxCollider>();
			bc.size = new Vector3(21.1f, (float)(m_nGuildNewsCount), 1f);
			bc.center = new Vector3(21.1f / 2f, -m_nGuildNewsCount/2f, 0f);
		}

		LabelNoItemMsg_Guild.SetActive(m_nGuildNewsCount <= 0);
	}

}
