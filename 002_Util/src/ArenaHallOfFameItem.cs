/*
 * Displays one hall-of-fame entry: a character thumbnail, nickname, rank indicator and win/lose
 * record. Set with a null entry hides the row. Otherwise it creates the thumbnail if needed, since
 * Set may run before Awake. Ranks 1 to 3 turn on a matching indicator object, and any other rank
 * shows a formatted label.
 */
using Data.Arena;
using UnityEngine;

public class ArenaHallOfFameItem : BaseBehaviour
{
	[SerializeField]
	private GameObject m_charThumbPosition;
	[SerializeField]
	private GameObject m_ranking1;
	[SerializeField]
	private GameObject m_ranking2;
	[SerializeField]
	private GameObject m_ranking3;
	[SerializeField]
	private UILabel m_rankingLabel;
	[SerializeField]
	private UILabel m_nickLabel;
	[SerializeField]
	private UILabel m_recordLabel;
	private CharacterThumbnail m_charThumb;

	private void Awake()
	{
		this.InitCharThumbnail();
	}

	/// <summary>
	/// The null check lets both Awake and Set call this while creating the thumbnail only once.
	/// </summary>
	private void InitCharThumbnail()
	{
		if (this.m_charThumb == null)
		{
			this.m_charThumb = PrefabManager.LoadPrefab(this.m_charThumbPosition, PrefabManager.Prefab.Character_CharacterThumbnail).GetComponent<CharacterThumbnail>();
			this.m_charThumb.InitUI(base.gameObject);
		}
	}

	public void Set(ArenaHonor arenaHonor)
	{
		if (arenaHonor)
		{
			this.InitCharThumbnail();
			this.m_charThumb.SetUser(arenaHonor.ihsn, arenaHonor.ihsn_lv, arenaHonor.arena_iagsn, arenaHonor.usn);
			BaseBehaviour.SetLabelText(this.m_nickLabel, arenaHonor.nick, new object[0]);
			// Exactly one of the three rank objects or the rank label is active after each branch.
			if (arenaHonor.rank == 1)
			{
				BaseBehaviour.SetActive(this.m_ranking1, true);
				BaseBehaviour.SetActive(this.m_ranking2, false);
				BaseBehaviour.SetActive(this.m_ranking3, false);
				BaseBehaviour.SetActive(this.m_rankingLabel, false);
			}
			else if (arenaHonor.rank == 2)
			{
				BaseBehaviour.SetActive(this.m_ranking1, false);
				BaseBehaviour.SetActive(this.m_ranking2, true);
				BaseBehaviour.SetActive(this.m_ranking3, false);
				BaseBehaviour.SetActive(this.m_rankingLabel, false);
			}
			else if (arenaHonor.rank == 3)
			{
				BaseBehaviour.SetActive(this.m_ranking1, false);
				BaseBehaviour.SetActive(this.m_ranking2, false);
				BaseBehaviour.SetActive(this.m_ranking3, true);
				BaseBehaviour.SetActive(this.m_rankingLabel, false);
			}
			else
			{
				// "N0" formats the rank with group separators for the current culture and no
				// decimals.
				BaseBehaviour.SetLabelText(this.m_rankingLabel, BaseBehaviour.FormatScript("COMMON_UNIT_RANK", new object[]
				{
					arenaHonor.rank.ToString("N0")
				}), new object[0]);
				BaseBehaviour.SetActive(this.m_ranking1, false);
				BaseBehaviour.SetActive(this.m_ranking2, false);
				BaseBehaviour.SetActive(this.m_ranking3, false);
				BaseBehaviour.SetActive(this.m_rankingLabel, true);
			}
			// The win rate is a ratio, not a percentage: 3 wins and 1 loss give 0.75. With 0 wins
			// and 0 losses the division gives NaN, which is reset to 0.
			float num = (float)arenaHonor.win / (float)(arenaHonor.win + arenaHonor.lose);
			if (float.IsNaN(num) || float.IsInfinity(num))
			{
				num = 0f;
			}
			BaseBehaviour.SetLabelText(this.m_recordLabel, BaseBehaviour.FormatScript("ARENA_WIN_LOSE_RATE", new object[]
			{
				arenaHonor.win,
				arenaHonor.lose,
				num
			}), new object[0]);
			base.SetActive(true);
		}
		else
		{
			base.SetActive(false);
		}
	}
}
