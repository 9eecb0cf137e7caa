/*
 * Keeps the local mail map in step with the server and refreshes the mail indicators.
 * OnUpdateMailData sends a ReqMail carrying the highest msn already held. OnMailReq parses the
 * answer and, on a positive msgCode, passes the returned map to OnAddMailData. That method merges
 * the mails into dataManager.myMail2Map and then notifies the chat header, MainUI and any open
 * MailPopup.
 */
using UnityEngine;

using Msg;
using Msg.Mail;
using Info;
using Data;

using Util;

namespace Util {
	public class MailUtil : BaseBehaviour {
		public const int MSGTYPE_FRIENDMAX = 5;
		public const int MSGTYPE_GUILDINVITE = 6;
		
		public const int MSGTYPE_GUILDDISBAND = 50;
		public const int MSGTYPE_GUILDEXPEL = 106;
		
		public const int MSGTYPE_GUILDGRADE1 = 111;
		public const int MSGTYPE_GUILDGRADE2 = 112;
		
		public const int REWARDCAT_CASH = 1;
		public const int REWARDCAT_GOLD = 2;
		public const int REWARDCAT_FP = 3;
		
		public const int REWARDCAT_ITEM = 100;
		public const int REWARDCAT_CARD = 101;
		
		public const int REWARDCAT_NULL = 0;
		
		public const int CATEGORY_ARENA = 9;
		public const int CATEGORY_ARENA1 = 27;
		public const int CATEGORY_ARENA2 = 28;
		public const int CATEGORY_ARENA3 = 29;
		
		public const int CATEGORY_CARDFULLUP = 46;
		
		public const int CATEGORY_GBATTLE_SEASON = 37;
		
		// 인피니트 던전
		public const int CATEGORY_IDUNGEON = 30;
		public const int CATEGORY_IDUNGEON1 = 31;
		public const int CATEGORY_IDUNGEON2 = 42;
		
		public const int CATEGORY_MISSIONQUEST = 12;
		
		// 업적 보상
		public const int CATEGORY_ACHIEVE = 8;
		
		public const int CHAT_MSGTYPE_SKILL_LVMAX2 = 4;
		public const int CHAT_MSGTYPE_EVOL5 = 5;
		public const int CHAT_MSGTYPE_GACHA5 = 6;
		
		public const int CHAT_MSGTYPE_NEWMAIL = 16;
		public const int CHAT_MSGTYPE_MAILRELOAD = 37;
		
		
		public static void OnAddMailData(Mail2Map mDataMap) {
			if(mDataMap != null && mDataMap.Count > 0) {
				foreach(Mail2 mData in mDataMap.Values) {
					// Entries are keyed by GetPK1(), so a mail already held under the same key is
					// replaced, not duplicated.
					dataManager.myMail2Map[mData.GetPK1()] = mData;
				}
				
				if(mDataMap.Count >= 1) {				
				  	// One CHAT_MSGTYPE_NEWMAIL system message is posted per received batch, not
				  	// one per mail.
				  	uiManager.headerUI.ChatObj.GetComponent<ChattingMainUI>().SubmitSystemMessage(CHAT_MSGTYPE_NEWMAIL, false, 1);
				}
				
				// MainUI and MailPopup are looked up on each call and skipped when they are not
				// under their panels.
				MainUI mainUI = uiManager.uiPanel.GetComponentInChildren<MainUI>();
				if(mainUI != null) {
					mainUI.CheckMail();
				}			
				
				MailPopup mailPopup = popupManager.popupPanel.GetComponentInChildren<MailPopup>();
				if(mailPopup != null) {
					mailPopup.UpdateMail();
				}
			}
		}
		
		public static void OnUpdateMailData() {
			// Stays 0 when the map is null or empty, so the request then carries 0.
			int maxMsn = 0;
			
			if(dataManager.myMail2Map != null) {
				foreach(Mail2 mail in dataManager.myMail2Map.Values) {
					if(mail.msn > maxMsn) {
						maxMsn = mail.msn;
					}
				}
			}
			
			ReqMail req = new ReqMail(maxMsn);
			
			dataManager.Request(req, OnMailReq);
		}
		
		static void OnMailReq(string serverFile, ReqMail requestMail, string answerData, string error) {
			AnsMail ansMail = new AnsMail();
			ansMail.Load(answerData);
			
			// A msgCode of zero or less only shows the server's msgStr in an error popup, and
			// nothing is merged.
			if(ansMail.msgCode > 0) {
				OnAddMailData(ansMail.umDataMap);
			} else {
				CommonOkPopup.Show(GetScript ("COMMON_ERROR"), ansMail.msgStr);
			}
		}
	}
}
