/*
 * Displays one arena battle log entry as a list row: the opponent's nickname, four character
 * thumbnails, a win or lose label, the time, and a friend-request button. Set stores the log and
 * runs Refresh, which picks which side of the log to show. If the local user is the log's usn
 * side, the enemy_* fields and the attack icon are used; otherwise the usn-side fields and the
 * defence icon are used. Initialization is guarded by m_inited, so Set or OnEnable may run Awake
 * early. A successful friend request asks the parent ArenaBattleLogPopup to refresh every row.
 */
using Log;
using Msg.Arena;
using UnityEngine;

public class ArenaBattleLogItem : BaseBehaviour
{
	[SerializeField]
	private ArenaBattleLogPopup m_arenaBattleLogPopup;
	[SerializeField]
	private UILabel m_enemyNicknameLabel;
	[SerializeField]
	private UITabButton m_requestFriendButton;
	[SerializeField]
	private UIGrid m_thumbnailGrid;
	[SerializeField]
	private GameObject m_atkIcon;
	[SerializeField]
	private GameObject m_defIcon;
	[SerializeField]
	private UILabel m_resultLabel;
	[SerializeField]
	private UILabel m_timeLabel;
	/// <summary>
	/// Unset until Set is called, and Refresh returns early while it is unset.
	/// </summary>
	private LogArenaBattle m_logArenaBattle;
	private bool m_inited;
	/// <summary>
	/// Refresh writes slots 0 to 3 by index, so this array must hold at least four thumbnails, all
	/// created in Awake.
	/// </summary>
	private CharacterThumbnail[] m_charThumbList = new CharacterThumbnail[4];

	/// <summary>
	/// The other participant's USN as seen by the local user, used by
	/// ArenaBattleLogPopup.OnRequestFriend to find matching rows.
	/// </summary>
	public int opUSN
	{
		get
		{
			if (this.m_logArenaBattle.usn == dataManager.GetUSN())
			{
				return this.m_logArenaBattle.enemy_usn;
			}
			return this.m_logArenaBattle.usn;
		}
	}

	/// <summary>
	/// Set can run this before Unity does, so the m_inited guard keeps the thumbnails from being
	/// created twice.
	/// </summary>
	private void Awake()
	{
		if (this.m_inited)
		{
			return;
		}
		BaseBehaviour.SetActive(this.m_requestFriendButton, false);
		BaseBehaviour.AddOnClick(this.m_requestFriendButton, new UIEventListener.VoidDelegate(this.OnClick_requestFriendButton));
		// Each thumbnail is parented under the grid, so the grid's layout orders the four of them.
		for (int i = 0; i < this.m_charThumbList.Length; i++)
		{
			this.m_charThumbList[i] = PrefabManager.LoadPrefab(this.m_thumbnailGrid.gameObject, PrefabManager.Prefab.Character_CharacterThumbnail).GetComponent<CharacterThumbnail>();
			this.m_charThumbList[i].InitUI(base.gameObject, 0.9f);
		}
		this.m_inited = true;
	}

	private void OnEnable()
	{
		if (!this.m_inited)
		{
			this.Awake();
		}
		// Refreshing on re-enable redraws rows the popup reactivated; with no log set yet, Refresh
		// does nothing.
		this.Refresh();
	}

	public void Set(LogArenaBattle logArenaBattle)
	{
		this.m_logArenaBattle = logArenaBattle;
		if (!this.m_inited)
		{
			this.Awake();
		}
		this.Refresh();
	}

	private void Refresh()
	{
		if (!this.m_inited)
		{
			return;
		}
		// Found lazily because OnAns_RequestFriend needs the popup to re-bind all rows after a
		// request succeeds.
		if (!this.m_arenaBattleLogPopup)
		{
			this.m_arenaBattleLogPopup = NGUITools.FindInParents<ArenaBattleLogPopup>(base.gameObject);
		}
		if (!this.m_logArenaBattle)
		{
			return;
		}
		// True when the local user is the log's usn side; the row then describes the enemy side
		// and shows the attack icon.
		bool flag = this.m_logArenaBattle.usn == dataManager.GetUSN();
		BaseBehaviour.SetActive(this.m_atkIcon, flag);
		BaseBehaviour.SetActive(this.m_defIcon, !flag);
		int usn;
		string nick;
		int ihsn;
		int ihsn2;
		int ihsn3;
		int ihsn4;
		int lv;
		int lv2;
		int lv3;
		int lv4;
		bool flag2;
		int arena_score;
		int arena_iagsn;
		// Example: usn 5000, enemy_usn 7000, d_score 12. If the local USN is 5000, user 7000 is
		// shown, the result is a win, and the label ends in "(+12)". If the local USN is 7000,
		// user 5000 is shown, the result is a loss, and no score suffix is added.
		if (flag)
		{
			usn = this.m_logArenaBattle.enemy_usn;
			nick = this.m_logArenaBattle.enemy_nick;
			ihsn = this.m_logArenaBattle.enemy_ihsn1;
			ihsn2 = this.m_logArenaBattle.enemy_ihsn2;
			ihsn3 = this.m_logArenaBattle.enemy_ihsn3;
			ihsn4 = this.m_logArenaBattle.enemy_ihsn4;
			lv = this.m_logArenaBattle.enemy_lv1;
			lv2 = this.m_logArenaBattle.enemy_lv2;
			lv3 = this.m_logArenaBattle.enemy_lv3;
			lv4 = this.m_logArenaBattle.enemy_lv4;
			int d_score = this.m_logArenaBattle.d_score;
			// A d_score of zero counts as a loss here.
			flag2 = (d_score > 0);
			arena_score = d_score;
			arena_iagsn = this.m_logArenaBattle.enemy_arena_iagsn;
		}
		else
		{
			usn = this.m_logArenaBattle.usn;
			nick = this.m_logArenaBattle.nick;
			ihsn = this.m_logArenaBattle.ihsn1;
			ihsn2 = this.m_logArenaBattle.ihsn2;
			ihsn3 = this.m_logArenaBattle.ihsn3;
			ihsn4 = this.m_logArenaBattle.ihsn4;
			lv = this.m_logArenaBattle.lv1;
			lv2 = this.m_logArenaBattle.lv2;
			lv3 = this.m_logArenaBattle.lv3;
			lv4 = this.m_logArenaBattle.lv4;
			// From this side a negative d_score is a win. arena_score stays 0 because the suffix
			// is added only when flag is true.
			flag2 = (this.m_logArenaBattle.d_score < 0);
			arena_score = 0;
			arena_iagsn = this.m_logArenaBattle.arena_iagsn;
		}
		BaseBehaviour.SetLabelText(this.m_enemyNicknameLabel, nick, new object[0]);
		this.m_charThumbList[0].SetUser(ihsn, lv, arena_iagsn, usn);
		this.m_charThumbList[1].SetUser(ihsn2, lv2, arena_iagsn, usn);
		this.m_charThumbList[2].SetUser(ihsn3, lv3, arena_iagsn, usn);
		this.m_charThumbList[3].SetUser(ihsn4, lv4, arena_iagsn, usn);
		// Asks the grid to lay out its children again after the thumbnails change.
		this.m_thumbnailGrid.repositionNow = true;
		string text = string.Empty;
		if (flag2)
		{
			text = BaseBehaviour.GetScript("ARENA_LOG_WIN");
		}
		else
		{
			text = BaseBehaviour.GetScript("ARENA_LOG_LOSE");
		}
		if (flag)
		{
			// The sign comes from ToString for negatives, so 0 shows "(+0)" and -5 shows "(-5)".
			if (arena_score >= 0)
			{
				text = text + "(+" + arena_score.ToString() + ")";
			}
			else
			{
				text = text + "(" + arena_score.ToString() + ")";
			}
		}
		this.m_resultLabel.text = text;
		BaseBehaviour.SetLabelText(this.m_timeLabel, Util.TimeUtil.To_MMddHHmm((long)this.m_logArenaBattle.create_time), new object[0]);
		this.RefreshRequestFriendButton(usn);
	}

	/// <summary>
	/// Public entry used after a friend-list update; it works out the opponent USN from the stored
	/// log the same way Refresh does.
	/// </summary>
	public void RefreshRequestFriendButton()
	{
		if (!this.m_logArenaBattle)
		{
			return;
		}
		bool flag = this.m_logArenaBattle.usn == dataManager.GetUSN();
		int enemyUserSN = flag ? this.m_logArenaBattle.enemy_usn : this.m_logArenaBattle.usn;
		this.RefreshRequestFriendButton(enemyUserSN);
	}

	private void RefreshRequestFriendButton(int enemyUserSN)
	{
		// The button is hidden when the opponent USN is below 1000 or already in fDataMap. It
		// stays visible but disabled while the USN is in frDataMap.
		bool flag = enemyUserSN < 1000;
		bool flag2 = dataManager.fDataMap.ContainsKey(enemyUserSN);
		bool flag3 = dataManager.frDataMap.ContainsKey(enemyUserSN);
		BaseBehaviour.SetActive(this.m_requestFriendButton, !flag && !flag2);
		this.m_requestFriendButton.isEnabled = !flag3;
	}

	private void OnClick_requestFriendButton(GameObject go)
	{
		// Disabled at once so repeated clicks send no further requests before the answer arrives.
		this.m_requestFriendButton.isEnabled = false;
		bool flag = this.m_logArenaBattle.usn == dataManager.GetUSN();
		int enemyUserSN = flag ? this.m_logArenaBattle.enemy_usn : this.m_logArenaBattle.usn;
		dataManager.RequestFriend(enemyUserSN, new DataManager.OnAnsRequestFriend(this.OnAns_RequestFriend));
	}

	private void OnAns_RequestFriend(int fusn, int msgCode)
	{
		// A positive msgCode lets the popup re-bind every row, which rechecks the friend maps.
		// Otherwise the button is enabled again so the user can retry.
		if (msgCode > 0)
		{
			this.m_arenaBattleLogPopup.Refresh();
		}
		else
		{
			this.m_requestFriendButton.isEnabled = true;
		}
	}

	/// <summary>
	/// Called by the popup for each row whose opUSN matches, so every row for the same opponent
	/// changes together.
	/// </summary>
	public void SetRequestBtn(bool requested)
	{
		this.m_requestFriendButton.isEnabled = !requested;
	}
}
