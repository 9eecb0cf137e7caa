/*
 * Shows one entry of a mission battle's turn order as a turn label and the acting character's
 * name. Setup stores its arguments even before Start has looked up the child labels and draws
 * nothing until then. Start sets the started flag and replays the stored values through Refresh,
 * so an early Setup call is drawn once the labels exist.
 */
using UnityEngine;

namespace Battle {
	public class MissionBattleTurnItem : BaseBehaviour {
		UILabel m_turnLabal;
		UILabel m_nameLabal;
		bool m_started = false;
		int m_turn;
		TurnData m_turnData;
		int m_timeToTurn;

		void InitUI() {
			GetChild ("TurnLabel", out m_turnLabal);
			GetChild ("NameLabel", out m_nameLabal);
		}

		// Use this for initialization
		void Start () {
			InitUI();
			m_started = true;
			Refresh ();
		}

		void OnEnable() {
			Refresh ();
		}

		public void Refresh() {
			// Refresh goes through the three-argument Setup, so the stored time to turn is written
			// under the name on a second line.
			Setup (m_turn, m_turnData, m_timeToTurn);
		}
		
		public void Setup(int turn, TurnData turnData) {
			m_turn = turn;
			m_turnData = turnData;
			if (!m_started) {
				return;
			}
			if (m_turnData == null) {
				return;
			}
			m_turnLabal.text = string.Format ("Turn{0}", m_turn);
			m_nameLabal.text = m_turnData.battleCharCtrl.status.GetCharacterName ();
		}
		
		public void Setup(int turn, TurnData turnData, int timeToTurn) {
			m_turn = turn;
			m_turnData = turnData;
			m_timeToTurn = timeToTurn;
			if (!m_started) {
				return;
			}
			if (m_turnData == null) {
				return;
			}
			m_turnLabal.text = string.Format ("Turn{0}", m_turn);
			m_nameLabal.text = string.Format("{0}\n{1}", m_turnData.battleCharCtrl.status.GetCharacterName(), timeToTurn);
		}
	}
}
