/*
 * Fills the quest panel of the party popup for a mission battle. SetupQuest reads the player's
 * reached step for the mission and difficulty (0 when no record exists) and lights one trophy icon
 * per finished step. It then shows either a finished text or the next quest's description and its
 * gold, cash and exp rewards. It returns false for non-mission battles, story mode, or when no
 * next quest exists below step 3.
 */
using UnityEngine;

public class PartyPopup_Quest : BaseBehaviour
{
	#region SerializeField variables

	[SerializeField] private UILabel	      m_questLabel = null;
    [SerializeField] private UIGrid           m_rewardGrid = null;
    [SerializeField] private GameObject       m_goldObj = null;
    [SerializeField] private UILabel          m_goldLabel = null;
    [SerializeField] private GameObject       m_expObj = null;
    [SerializeField] private UILabel          m_expLabel = null;
    [SerializeField] private GameObject       m_cashObj = null;
    [SerializeField] private UILabel          m_cashLabel = null;
    [SerializeField] private GameObject[]     m_tropyIcon = new GameObject[3];

    #endregion

    public bool SetupQuest(PartyPopup parent)
    {
		if(parent.battleType != PartyPopup.BattleType.Mission) 
            return false;

		if(parent.isStoryMode) 
			return false;
		
        int questStep = 0;

		// With no saved record for this mission and difficulty, questStep stays 0, so the first
		// quest (step 1) is shown.
		if(dataManager.myMissionQuestMap[parent.im.imsn][parent.imd.difficulty] != null)
   	        questStep = dataManager.myMissionQuestMap[parent.im.imsn][parent.imd.difficulty].step;

		// The next quest to show is step questStep+1 of the mission's quest group.
		Info.InfoMissionQuest quest = infoManager.infoMissionQuestMap[parent.imd.imqgsn][questStep+1];

        // Example: at questStep 2, icons 0 and 1 are active and icon 2 is hidden. At 3 or more,
        // all three are active.
        for(int i=0; i<3; i++)
        {
            m_tropyIcon[i].SetActive(i < questStep);
        }

        // Three finished steps means the group is complete. The reward grid is hidden, and true is
        // returned even though no quest was looked up for display.
        if(questStep >= 3)
        {
            m_questLabel.text = GetScript("PARTY_QUEST_TITLE_FINISH");
            m_rewardGrid.gameObject.SetActive(false);
        }
        else if(quest != null)
        {
            m_questLabel.text = string.Format(quest.description, quest.category_val);
            
            if(quest.d_gold > 0)
            {
                m_goldObj.SetActive(true);
                m_goldLabel.text = Util.Formatter.Currency(quest.d_gold);
            }
            else
            {
                m_goldObj.SetActive(false);
            }
            
            if(quest.d_cash > 0)
            {
                m_cashObj.SetActive(true);
                m_cashLabel.text = Util.Formatter.Currency(quest.d_cash);

                // Cash makes up to three reward entries, so cells are narrower (91) than when only
                // gold and exp can show (115).
                m_rewardGrid.cellWidth = 91f;
            }
            else
            {
                m_cashObj.SetActive(false);

                m_rewardGrid.cellWidth = 115f;
            }

            if(quest.d_exp > 0)
            {
                m_expObj.SetActive(true);
                m_expLabel.text = Util.Formatter.Currency(quest.d_exp);
            }
            else
            {
                m_expObj.SetActive(false);
            }

            m_rewardGrid.GetComponent<UIGrid>().Reposition();
            
            // CenterPosition runs one frame later through SetTimeoutFrame, after the Reposition
            // above.
            SetTimeoutFrame(1, delegate() {
                CenterPosition(m_rewardGrid.gameObject, true, false);
            });
        }
        else 
            return false;

        return true;
    }
}
