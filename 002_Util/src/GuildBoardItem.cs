/*
 * Shows one guild board post with the author's thumbnail, name, post time and text, and decides
 * whether the delete button is shown. The thumbnail under m_charThumbPosition is reused when
 * present, so filling the item again does not add a second one. Delete asks for confirmation, then
 * passes the post id to the Guild_BoardUI on the parent given to ShowUI.
 */
using UnityEngine;
using Data;
using Info;
using Enum;

public class GuildBoardItem : BaseBehaviour {
	[SerializeField]
	UILabel m_nameLabel;
	[SerializeField]
	UILabel m_postTimeLabel;
	[SerializeField]
	UILabel m_postTextLabel;
	[SerializeField]
	GameObject m_charThumbPosition;
	[SerializeField]
	GameObject m_deleteBtn;

	GameObject m_parent;
	int m_usn;
	int m_ihsn;
	int m_gpsn;

	void Awake() {
		AddOnClick(m_deleteBtn, OnClickDelete);
	}

	public void ShowUI(GuildPost post, GameObject parent) {
		m_parent = parent;
		// The post id comes from gbsn and is kept as m_gpsn for the delete call.
		m_gpsn = post.gbsn;
		m_usn = post.usn;
		m_ihsn = post.ihsn;

		CharacterThumbnail characterThumbnail = m_charThumbPosition.GetComponentInChildren<CharacterThumbnail>();
		if(characterThumbnail == null) {
			characterThumbnail = PrefabManager.LoadPrefab(m_charThumbPosition, PrefabManager.Prefab.Character_CharacterThumbnail).GetComponent<CharacterThumbnail>();
			characterThumbnail.InitUI(gameObject, 0.8f);
		}

		characterThumbnail.SetUser(post.ihsn, post.ihsn_lv, post.arena_iagsn, post.usn);
		GuildUser guildUser = dataManager.myGuildUserMap[m_usn];
		// When the author's guild user lookup gives null, role 0 is shown.
		characterThumbnail.SetGuildRole(guildUser == null ? 0 : guildUser.role);

		m_nameLabel.text = post.nick;
		m_postTimeLabel.text = Util.Formatter.YMDHMS(post.create_time);
		m_postTextLabel.text = post.msg;

		SetMyPost();
		SetDeleteBtn();
	}

	void SetMyPost() {
	}

	/// <summary>
	/// The post's author can always delete it; otherwise the viewer's own guild role decides. A
	/// submaster treats an author without a guild entry as an ordinary member. A viewer with no
	/// guild entry who is not the author sees no button.
	/// </summary>
	void SetDeleteBtn() {
		GuildUser myGuildUser = dataManager.myGuildUser;
		GuildUser guildUser = dataManager.myGuildUserMap[m_usn];

		bool isActive = false;
		if(dataManager.GetUSN() == m_usn) {
			isActive = true;
		}
		else if(myGuildUser != null) {
			if(myGuildUser.role == Util.GuildUtil.ROLE_MASTER) {	// 길드장은 무조건 활성화
				isActive = true;
			}
			else if(myGuildUser.role == Util.GuildUtil.ROLE_SUBMASTER) {	// 부길드장은 길드장 메시지 제외
				if(guildUser == null || (guildUser.role != Util.GuildUtil.ROLE_MASTER && guildUser.role != Util.GuildUtil.ROLE_SUBMASTER)) {
					isActive = true;
				}
			}
		}

		m_deleteBtn.SetActive(isActive);
	}

	void OnClickDelete(GameObject go) {
		CommonYesNoPopup.Show(string.Empty, GetScript("GUILD_BOARD_DELETE_MSG"), GetScript("COMMON_DELETE"), delegate() {
			m_parent.GetComponent<Guild_BoardUI>().DeletePost(m_gpsn);
		}, null);
	}
}
