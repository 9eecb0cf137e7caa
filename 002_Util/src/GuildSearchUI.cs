/*
 * Drives a guild search panel that lists either recommended guilds or search results by name,
 * level or master in a scroll panel, and tracks the guilds the player has applied to. ShowUI sends
 * one recommendation request, and its reply fills the join map and the list. OnSearch requests
 * page 1 of a search. Update then polls the scroll position, so that reaching the end of the list
 * fetches and appends the next page while more pages remain. m_searchFinished and
 * m_addingSearchResult are shared between the replies and that poll, and they stop Update from
 * sending a page request while one is pending.
 */
using UnityEngine;
using System.Collections.Generic;

using Util;
using Data;
using Info;
using Msg.Guild;

/// <summary>
/// GuildSearch UI
/// </summary>
public class GuildSearchUI : BaseBehaviour {

	[SerializeField]
	private UIInput					m_searchInput			= null;
	[SerializeField]
	private GameObject				m_refreshBtn			= null;
	[SerializeField]
	private UILabel					m_titleLabel			= null;
	[SerializeField]
	private ScrollPanelControl 		m_searchResultPanel 	= null;
	[SerializeField]
	private GameObject				m_noResultLabel			= null;
	[SerializeField]
	private GameObject				m_moreResultLabel		= null;

	private bool					m_inited				= false;
	/// <summary>
	/// True from the moment a next-page request is sent until its reply arrives.
	/// GetMoreSearchResult returns early while it is set, so Update does not send the same page
	/// again each frame.
	/// </summary>
	private bool					m_addingSearchResult	= false;
	/// <summary>
	/// Set after the first ShowPanel call, so later lists go through RefreshCurrentPage instead of
	/// building the panel again.
	/// </summary>
	private bool					m_initList				= false;
	
	/// <summary>
	/// Stays empty until OnSelectionChange sets it. An empty mode still gets the two-character
	/// minimum in OnSearch, because only "LEVEL" skips that check.
	/// </summary>
	private string					m_searchMode			= string.Empty;

	/// <summary>
	/// Keyed by gsn. It is replaced by the reply to an is_join "Y" recommendation request and
	/// changed locally by OnRequestGuildApply and OnRequestGuildCancel.
	/// </summary>
	private GuildMap				m_joinGuildMap			= new GuildMap();
	public GuildMap		joinGuildMap		{ get { return m_joinGuildMap;		} }

	/// <summary>
	/// Starts true, so Update does no paging until a search reply reports that more pages exist
	/// (is_lastpage not "Y").
	/// </summary>
	private bool					m_searchFinished		= true;
	/// <summary>
	/// The last page loaded. Each new search resets it to 1, and only a successful next-page reply
	/// advances it.
	/// </summary>
	private int						m_page					= 1;

	private void Awake() {

		AddOnClick(m_refreshBtn, OnClickRefresh);
		m_moreResultLabel.SetActive(false);
	}

	private void Update() {
		GetMoreSearchResult();
	}

	private void OnClickRefresh(GameObject go) {
		m_searchInput.label.text = m_searchInput.defaultText;
		// Passing false sends is_join "N", so the reply leaves the join map, and the local apply
		// and cancel changes in it, as they are.
		ShowRecommandGuild(false);
	}

	/// <summary>
	/// Show UI
	/// </summary>
	public void ShowUI() {
		// Makes repeated calls do nothing, so the recommendation request is sent only once.
		if(m_inited == true) {
			return;
		}

		// check recommand UI
		m_searchResultPanel.SetParent(gameObject);	
		ShowRecommandGuild(true);		

		m_inited = true;
	}

	/// <summary>
	/// Shows the recommand guild.
	/// </summary>
	private void ShowRecommandGuild(bool getJoinGuild) {
		// Recommendation lists are not paged, so paging is switched off and the pending flag is
		// cleared before the request goes out.
		m_searchFinished = true;
		m_moreResultLabel.SetActive(false);
		m_addingSearchResult = false;

		ReqRecommandGuild reqRecommand = new ReqRecommandGuild();
		reqRecommand.is_join = getJoinGuild == true ? "Y" : "N";
		
		dataManager.Request<ReqRecommandGuild>(reqRecommand, OnRecommandAns);
	}

	/// <summary>
	/// On Recommand Answer.
	/// </summary>
	private void OnRecommandAns(string serverFile, ReqRecommandGuild requestData, string answerData, string error) {
		AnsRecommandGuild ansRecommand = AnsRecommandGuild.Parse(answerData);

		if(ansRecommand.msgCode > 0) {
			if(requestData.is_join == "Y") {
				// Only the initial (is_join "Y") reply replaces the join map.
				m_joinGuildMap = ansRecommand.gjDataMap;
			}

			// Applied guilds come first, followed by recommended guilds not already in the join
			// map, so no gsn appears twice.
			ShowGuildList(ansRecommand.gDataMap, showJoinGuild:true, isSearch:false);

			// title
			m_titleLabel.text = GetScript("GUILD_SEARCH_RECOMMAND");

		} else {
			// show error message
			CommonOkPopup.Show(GetScript("COMMON_ERROR"), ansRecommand.msgStr);
		}
	}

	/// <summary>
	/// Shows the guild list.
	/// </summary>
	/// <param name="guildMap">Guild map.</param>
	private void ShowGuildList(GuildMap guildMap, bool showJoinGuild, bool isSearch) {
		List<Guild> newGuildList = new List<Guild>();

		// check join guild
		if(showJoinGuild) {
			foreach(Guild gdata in m_joinGuildMap.Values) {
				newGuildList.Add(gdata);
			}
		}

		foreach(Guild gdata in guildMap.Values) {
			// Search results are shown as returned, even when already applied. Recommended guilds
			// whose gsn is in the join map are skipped because the join-map loop above has already
			// added them.
			if(isSearch || !m_joinGuildMap.ContainsKey(gdata.gsn)) {
				newGuildList.Add(gdata);
			}
		}

		List<ListPanelItemDetail> guildSearchItemDetailList = new List<ListPanelItemDetail>();
		foreach(Guild gdata in newGuildList) {
			guildSearchItemDetailList.Add(new GuildSearchItemDetail(gdata));
		}

		if(!m_initList) {
			m_searchResultPanel.ShowPanel(PrefabManager.Prefab.Guild_GuildSearchItem, guildSearchItemDetailList, 4, new List<ListPanelItemDetail>() {}, 0, 0, ScrollPanelControl.ScrollBarPosition.Top);
			m_initList = true;

		} else {
			m_searchResultPanel.RefreshCurrentPage(guildSearchItemDetailList, ScrollPanelControl.ScrollBarPosition.Top);
		}

		m_noResultLabel.SetActive(newGuildList.Count <= 0);
	}

	/// <summary>
	/// Raises the request guild apply event.
	/// </summary>
	public void OnRequestGuildApply(Guild gdata) {
		// A gsn already in the map is ignored, so the first Guild object stored for it is kept.
		if(m_joinGuildMap.ContainsKey(gdata.gsn) == true) {
			return;
		}

		m_joinGuildMap.Add(gdata.gsn, gdata);
	}

	/// <summary>
	/// Raises the request guild cancel event.
	/// </summary>
	public void OnRequestGuildCancel(int gsn) {
		m_joinGuildMap.Remove(gsn);
	}

	/// <summary>
	/// Raises the selection change event.
	/// </summary>
	/// <param name="val">Value.</param>
	private void OnSelectionChange(string val) {
		if(val == "GUILD_SEARCH_LEVEL") {
			m_searchMode = "LEVEL";

		} else if(val == "GUILD_SEARCH_NAME") {
			m_searchMode = "NAME";

		} else if(val == "GUILD_SEARCH_MASTER") {
			m_searchMode = "MASTER";

		}
	}

	/// <summary>
	/// Raises the search event.
	/// </summary>
	/// <param name="search">Search.</param>
	private void OnSearch(string search) {
		// Level searches accept a term of any length. Other modes reject a term shorter than two
		// characters (for example "a"), show a popup, and reset the input label to its default
		// text one frame later.
		if(m_searchMode != "LEVEL" && search.Length < 2) {
			CommonOkPopup.Show(GetScript("COMMON_CONFIRM"), GetScript("GUILD_SEARCH_ERROR_LENGTH"));
			SetTimeoutFrame(1, delegate() {
				var defaultText = m_searchInput.defaultText;
				m_searchInput.label.text = defaultText;
				return defaultText;
			});
			
		} else {
			// A new search restarts paging at page 1.
			m_page = 1;
			ReqSearchGuild reqSearch = new ReqSearchGuild(m_searchMode, search, m_page);
			dataManager.Request<ReqSearchGuild>(reqSearch, OnSearchAns);
		}
	}

	/// <summary>
	/// Raises the search answer event.
	/// </summary>
	/// <param name="answerData">Answer data.</param>
	private void OnSearchAns(string serverFile, ReqSearchGuild requestData, string answerData, string error) {
		AnsSearchGuild ansSearch = AnsSearchGuild.Parse(answerData);

		if(ansSearch.msgCode > 0) {
			ShowGuildList(ansSearch.gDataMap, showJoinGuild:false, isSearch:true);

			m_searchFinished = (ansSearch.is_lastpage == "Y");
			SetMoreResultLabel();

			// title
			m_titleLabel.text = GetScript("GUILD_SEARCH_SEARCH");

		} else {
			CommonOkPopup.Show(GetScript("COMMON_ERROR"), ansSearch.msgStr);
			m_searchFinished = true;
			m_moreResultLabel.SetActive(false);
		}

		// Cleared on both success and failure, so Update can page again.
		m_addingSearchResult = false;
	}

	/// <summary>
	/// Determines if is applied guild the specified gsn.
	/// </summary>
	/// <returns><c>true</c> if is applied guild the specified gsn; otherwise, <c>false</c>.</returns>
	/// <param name="gsn">Gsn.</param>
	public bool IsAppliedGuild(int gsn) {
		return m_joinGuildMap.ContainsKey(gsn);
	}

	/// <summary>
	/// Gets the more search result.
	/// </summary>
	private void GetMoreSearchResult() {
		if(m_searchFinished) {
			return;
		}

		if(m_addingSearchResult) {
			return;
		}

		// Fires only when the scroll bar is exactly at 1 and the panel object has an enabled
		// SpringPanel.
		if(m_searchResultPanel.scrollBar.scrollValue == 1f && m_searchResultPanel.GetComponent<SpringPanel>() != null && m_searchResultPanel.GetComponent<SpringPanel>().enabled) {
			m_addingSearchResult = true;

			// The next page queries the input's current label text, so editing the field after a
			// search changes what later pages search for.
			ReqSearchGuild reqSearch = new ReqSearchGuild(m_searchMode, m_searchInput.label.text, m_page + 1);
			dataManager.Request<ReqSearchGuild>(reqSearch, OnAdditionalSearchAns);
		}
	}

	/// <summary>
	/// On the additional search result.
	/// </summary>
	private void OnAdditionalSearchAns(string serverFile, ReqSearchGuild requestData, string answerData, string error) {
		AnsSearchGuild ansSearch = AnsSearchGuild.Parse(answerData);

		if(ansSearch.msgCode > 0) {
			// Takes the page number from the request this reply answers, so m_page moves forward
			// only on success.
			m_page = requestData.page;

			AddSearchResult(ansSearch.gDataMap);

			m_searchFinished = (ansSearch.is_lastpage == "Y");
			SetMoreResultLabel();

			// bound
			m_searchResultPanel.GetComponent<SpringPanel>().enabled = false;

		} else {
			CommonOkPopup.Show(GetScript("COMMON_ERROR"), ansSearch.msgStr);
			// A failed page ends paging for this search. Only a later OnSearch reply can turn
			// paging back on.
			m_searchFinished = true;
			m_moreResultLabel.SetActive(false);
		}

		m_addingSearchResult = false;
	}

	/// <summary>
	/// Adds the search result.
	/// </summary>
	private void AddSearchResult(GuildMap guildMap) {
		List<ListPanelItemDetail> guildSearchItemDetailList = new List<ListPanelItemDetail>();
		foreach(Guild gdata in guildMap.Values) {
			guildSearchItemDetailList.Add(new GuildSearchItemDetail(gdata));
		}

		// Appends the new items to the current list instead of replacing it.
		m_searchResultPanel.AddItem(guildSearchItemDetailList);
	}

	/// <summary>
	/// Sets the more result label.
	/// </summary>
	private void SetMoreResultLabel() {
		if(m_searchFinished) {
			m_moreResultLabel.SetActive(false);
			return;
		}
		m_moreResultLabel.SetActive(true);
		// Places the "more" label 50 units below the panel's bottomRight marker. The next line
		// then moves the marker down by 100, so each call made while more pages remain lowers it
		// by another 100 (two such pages lower it by 200).
		m_moreResultLabel.transform.localPosition = new Vector3(m_moreResultLabel.transform.localPosition.x, m_searchResultPanel.bottomRight.transform.localPosition.y - 50f, m_moreResultLabel.transform.localPosition.z);
		m_searchResultPanel.bottomRight.transform.localPosition = new Vector3(m_searchResultPanel.bottomRight.transform.localPosition.x, m_searchResultPanel.bottomRight.transform.localPosition.y - 100f, m_searchResultPanel.bottomRight.transform.localPosition.z);
	}
}
