/*
 * Fills one row of a ranking list from a ranking entry. When the entry tests false, the row is
 * hidden. Otherwise the row uses the mine or other background by comparing user numbers, then
 * fills the nickname, rank and score and loads a character thumbnail.
 */
using UnityEngine;

public class IDungeonRankItem : BaseBehaviour
{
	[SerializeField] GameObject 	m_bgMine;
	[SerializeField] GameObject		m_bgOther;
	[SerializeField] GameObject 	m_charThumbPosition;
	[SerializeField] UILabel 		m_nickLabel;
	[SerializeField] UILabel 		m_rankingLabel;
	[SerializeField] UILabel		m_scoreLabel;

	#region Private prop
	// Data
	Data.Dungeon.DungeonRanking 	m_dr;
	#endregion // Private prop

	private void Awake()
	{
	}

	public void Set(Data.Dungeon.DungeonRanking dr)
	{
		m_dr = dr;

		if( m_dr )
		{
			bool isMine = (m_dr.usn == dataManager.GetUSN());
			SetActive(m_bgMine, isMine);
			SetActive(m_bgOther, !isMine);

			// 닉네임
			SetLabelText(m_nickLabel, m_dr.nick);
			// 랭킹
			SetLabelText(m_rankingLabel, FormatScript(Script.ARENA_RANKING, m_dr.rank));
			// 스코어
			SetLabelText(m_scoreLabel, m_dr.score.ToString("N0"));

			// 썸네일
			CharacterThumbnail ct = PrefabManager.LoadPrefab(m_charThumbPosition, PrefabManager.Prefab.Character_CharacterThumbnail).GetComponent<CharacterThumbnail>();
			ct.InitUI(gameObject);

			// The player's own row builds the thumbnail from the local main character and the
			// player's own arena value, not from the entry's copy of them.
			if(isMine)
			{
				ct.SetUser(Util.CharacterUtil.GetMainCharacter().ihsn, Util.CharacterUtil.GetMainCharacter().level, dataManager.myUser.arena_iagsn, m_dr.usn);
			}
			else
			{
				ct.SetUser(m_dr.ihsn, m_dr.level, m_dr.arena_iagsn, m_dr.usn);
			}

			gameObject.SetActive(true);
		}
		else
		{
			gameObject.SetActive(false);
		}
	}
}
