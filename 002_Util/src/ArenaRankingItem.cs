/*
 * Fills one arena ranking row: background, nickname, rank marker, score and character thumbnail. A
 * null ranking hides the row.
 */
using UnityEngine;
using Data.Arena;
using Enum;
using Info;
using Util;

public class ArenaRankingItem : BaseBehaviour
{
    #region Member Variables

    [SerializeField] private GameObject m_bgMine;
    [SerializeField] private GameObject m_bgOther;
    [SerializeField] private GameObject m_charThumbPosition;
    [SerializeField] private UILabel m_nickLabel;
    [SerializeField] private UILabel m_rankingLabel;
    [SerializeField] private GameObject m_rank1;
    [SerializeField] private GameObject m_rank2;
    [SerializeField] private GameObject m_rank3;
    [SerializeField] private UILabel m_scoreLabel;

    private ArenaRanking m_arankData;
    private CharacterThumbnail m_characterThumb;

    #endregion Member Variables

    #region System Method

    void Awake()
    {
    }

    #endregion System Method

    #region Public Method

    /// <summary>
    /// Every rank marker is switched off before the matching one is turned on, so a reused row
    /// never shows two markers.
    /// </summary>
    public void Set( ArenaRanking arankData )
    {
        m_arankData = arankData;

        if( m_arankData )
        {
            // The row counts as the local player's when its usn matches the data manager's usn,
            // and the mine or other background is chosen from that.
            bool isMine = m_arankData.usn == dataManager.usn;

            string nick = m_arankData.nick;

            SetActive( m_bgMine, isMine );
            SetActive( m_bgOther, !isMine );

            SetLabelText( m_nickLabel, nick );

            m_rankingLabel.gameObject.SetActive( false );

            m_rank1.SetActive( false );
            m_rank2.SetActive( false );
            m_rank3.SetActive( false );

            // Ranks 1 to 3 get their own marker objects; any other rank, including 0 or negative
            // values, goes through the ARENA_RANKING text label.
            if( m_arankData.rank == 1 )
            {
                m_rank1.SetActive( true );
            }
            else if( m_arankData.rank == 2 )
            {
                m_rank2.SetActive( true );
            }
            else if( m_arankData.rank == 3 )
            {
                m_rank3.SetActive( true );
            }
            else
            {
                m_rankingLabel.gameObject.SetActive( true );
                SetLabelText( m_rankingLabel, FormatScript( Script.ARENA_RANKING, m_arankData.rank ) );
            }

            // "N0" adds group separators and drops decimals, so 12345 shows as "12,345" under an
            // English culture.
            SetLabelText( m_scoreLabel, m_arankData.score.ToString( "N0" ) );

            // The thumbnail prefab is loaded under the anchor once and reused on later calls.
            if( m_characterThumb == null )
            {
                m_characterThumb = PrefabManager.LoadPrefab( m_charThumbPosition, PrefabManager.Prefab.Character_CharacterThumbnail ).GetComponent<CharacterThumbnail>();
                m_characterThumb.InitUI( gameObject );
            }
            m_characterThumb.SetUser( m_arankData.ihsn, m_arankData.level, m_arankData.arena_iagsn, m_arankData.usn );

            gameObject.SetActive( true );
        }
        else
        {
            gameObject.SetActive( false );
        }
    }

    #endregion Public Method
}
