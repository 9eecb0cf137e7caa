/*
 * Decides whether game menus are available and drives the NPC help popups shown when a screen is
 * entered. Each InfoMenu row opens its menu either by tutorial step or by the highest hero level.
 * A per-user PlayerPrefs value keyed by imsn and USN records the highest step at which an opened
 * menu was acknowledged, and IsMenuLocked treats a menu whose level is reached as locked until
 * SaveOpenMenu raises that value. NPC scripts are picked per menu and ScriptState, with
 * time-limited entries preferred, and are rotated through a separate PlayerPrefs index.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Collections.Generic;

using Info;

using Util;

namespace Util {
	public abstract class MenuUtil : UtilBase {
		
		public const int IMSN_MAIN = 0;
		public const int IMSN_PVP = 10;
		public const int IMSN_CARDCOMPOSITION = 20;
		public const int IMSN_CHARACTERMAIN = 30;
		public const int IMSN_GUILD = 40;
		public const int IMSN_GACHA = 50;
		public const int IMSN_DUNGEON = 60;
		public const int IMSN_WORLDMAP = 70;
		public const int IMSN_OPTION = 80;
		public const int IMSN_ACHIEVEMENT = 90;
		public const int IMSN_INVENTORY = 100;
		public const int IMSN_MAIL = 110;
		public const int IMSN_FRIEND = 120;
		public const int IMSN_DAILYMISSION = 130;
		public const int IMSN_SHOP = 140;
		public const int IMSN_CARDCOLLECTION = 150;
		
		public const int IMSN_PVP_ARENA = 11;
		public const int IMSN_PVP_FRIEND = 12;
		
		public const int IMSN_CARDCOMPOSITION_GROWTH = 21;
		public const int IMSN_CARDCOMPOSITION_STRENG = 22;
		public const int IMSN_CARDCOMPOSITION_EVOL = 23;
		public const int IMSN_CARDCOMPOSITION_AWAKE = 24;
		public const int IMSN_CARDCOMPOSITION_RECIPE = 25;
		
		public const int IMSN_CHARACTERMAIN_COSTUME = 31;
		
		public const int IMSN_DUNGEON_EVENT = 61;
		public const int IMSN_DUNGEON_NORMAL = 62;
		public const int IMSN_DUNGEON_INFINITE = 63;
		
		public enum ScriptState {
			Normal,
			Unlock,
			PreMenuHelp,
			PostMenuHelp,
			NoGuild,
			GuildBattle
		}
		
		protected MenuUtil() {
		}
		
		public static bool IsMenuLocked(int imsn, int step) {
			InfoMenu info = infoManager.infoMenuMap[imsn];
			
			// A menu with a tutorial step is gated only by the tutorial, so level and stored step
			// are not checked.
			if(info.open_tutorial_step > 0) {
				return IsMenuLockedByTutorial(info);
			}
			
			return IsMenuLocked(info, step);
		}
		
		public static bool IsMenuLockedByTutorial(InfoMenu im) {
			// The menu stays locked up to and including the opening step: with open_tutorial_step
			// 5 it unlocks once myTutorial.step is 6.
			return (dataManager.myTutorial.step <= im.open_tutorial_step);
		}
		
		public static bool IsMenuLocked(InfoMenu im, int step) {
			if(im == null) {
				return true;
			}
			
			int maxHeroLevel = CharacterUtil.GetMaxHeroLevel();
			
			// Level 0 means the menu is always open, and no stored step is read.
			if(im.open_lv == 0) {
				return false;
			}
			
			if(im.open_lv > maxHeroLevel) {
				return true;
			}
			
			if(im.open_lv <= maxHeroLevel) {
				// A reached level still counts as locked until the stored step is at least step.
				// Stored 1 with step 2 returns true, stored 2 returns false, and a missing key
				// reads as 0.
				return PlayerPrefs.GetInt("MENU_UNLOCK_" + im.imsn + "_" + dataManager.GetUSN()) < step;
			}
			
			return true;
		}
		
		public static bool CanOpenMenu(int imsn) {
			InfoMenu info = infoManager.infoMenuMap[imsn];
			return CanOpenMenu(info);
		}
		
		public static bool CanOpenMenu(InfoMenu im) {
			if(im == null) {
				return false;
			}
			
			int maxHeroLevel = CharacterUtil.GetMaxHeroLevel();
			
			return im.open_lv <= maxHeroLevel;
		}
		
		/// <summary>
		/// Returns the child menus of the given parents, ordered by open_lv, that should be
		/// announced now. These are menus whose level is reached but whose step is not yet saved,
		/// plus tutorial menus whose step equals both the saved tutorial step and tutorialManager's
		/// current state. Menus with open_lv 0 fail the first test, because IsMenuLocked reports
		/// them as unlocked.
		/// </summary>
		public static List<int> GetOpenImsnList(int step, params int[] parentImsnArray) {
			List<int> ret = new List<int>();
			
			foreach(InfoMenu im in infoManager.infoMenuMap.Values.Where(info => parentImsnArray.Contains(info.parent_imsn)).OrderBy(info => info.open_lv)) {
				if(CanOpenMenu(im) && IsMenuLocked(im, step)) {
					ret.Add(im.imsn);
					continue;
				}
				
				// 튜토에 의해 열려야 하는 메뉴는 LV 해제 조건을 무시
				if(im.open_tutorial_step > 0 && im.open_tutorial_step == dataManager.myTutorial.step && im.open_tutorial_step == ((int) tutorialManager.currState)) {
					ret.Add(im.imsn);
					continue;
				}
			}
			
			return ret;
		}
		
		public static void SaveOpenMenu(int imsn, int step) {
			// Only raises the stored step: stored 1 with step 2 writes 2, while stored 3 stays 3.
			if(PlayerPrefs.GetInt("MENU_UNLOCK_" + imsn + "_" + dataManager.GetUSN()) < step) {
				PlayerPrefs.SetInt("MENU_UNLOCK_" + imsn + "_" + dataManager.GetUSN(), step);
			}
		}
		
		public static void CheckNpcScript(UIManager.State state, PopupManager.OnClose onClose) {
			int imsn = 0;
			ScriptState ns = ScriptState.Normal;
			
			if(state == UIManager.State.PvPMain) {
				imsn = IMSN_PVP;
				
				// On the first PvP visit the pre-menu help is chosen and step 2 is saved, so later
				// visits fall back to Normal.
				if(IsMenuLocked(imsn, 2)) {
					ns = ScriptState.PreMenuHelp;
					SaveOpenMenu(imsn, 2);
				}
			} else if(state == UIManager.State.GachaMain) {
				imsn = IMSN_GACHA;
			} else if(state == UIManager.State.Guild) {
				imsn = IMSN_GUILD;
				// A member (gsn above 0) gets GuildBattle while a battle is on and Normal
				// otherwise; anyone else gets NoGuild.
				ns = dataManager.myUser.gsn > 0 ? (GuildUtil.IsUnderBattle() ? ScriptState.GuildBattle : ScriptState.Normal) : ScriptState.NoGuild;
			} else if(state == UIManager.State.CardComposition) {
				imsn = IMSN_CARDCOMPOSITION;
			} else if(state == UIManager.State.CharacterMain) {
				imsn = IMSN_CHARACTERMAIN;
			}
			
			// Screens not listed above keep imsn 0 and ScriptState.Normal.
			CheckNpcScript(imsn, ns, onClose);
		}
		
		public static void CheckNpcScript(int imsn, ScriptState state, PopupManager.OnClose onClose) {
			List<InfoNPCScript> openList = new List<InfoNPCScript>();
			List<InfoNPCScript> normalList = new List<InfoNPCScript>();
			
			// Scripts inside their time window go to openList; scripts with start_time 0 that are
			// outside any window become the fallback list.
			foreach(InfoNPCScript ins in infoManager.infoNPCScriptMap.Values.Where(info => info.imsn == imsn && info.state == (int) state)) {
				if(TimeUtil.InTime(ins.start_time, ins.end_time)) {
					openList.Add(ins);
				} else if(ins.start_time == 0) {
					normalList.Add(ins);
				}
			}
			
			// With nothing to show, onClose is still called with null so the caller's flow goes
			// on.
			if(openList.Count == 0 && normalList.Count == 0) {
				if(onClose != null) {
					onClose(null);
				}
				
				return;
			}
			
			if(openList.Count > 0) {
				normalList = openList;
			}
			
			int index = PlayerPrefs.GetInt(string.Format("NPCScript_{0}", imsn));
			// The stored index counts down, and 0, a missing key or a too-large value restarts it
			// at the last entry. With 3 entries, stored 0 shows entry 2 and stores 2, then entry
			// 1, then entry 0, then it restarts. The key holds only imsn, so all states of one
			// menu share it.
			if(index <= 0 || index > normalList.Count) {
				index = normalList.Count;
			}
			
			GameObject go = popupManager.Show(PopupManager.Popup.Tutorial_Tutorial, onClose);
			go.GetComponent<TutorialPopup>().Setup(normalList[index - 1]);
			
			PlayerPrefs.SetInt(string.Format("NPCScript_{0}", imsn), index = index - 1);
		}
		
		public static void SetOpenLevel(UILabel label, int imsn) {
			InfoMenu info = infoManager.infoMenuMap[imsn];
			
			if(info == null) {
				return;
			}
			
			if(info.open_tutorial_step > 0) {
				// Menus gated by the tutorial get an empty label, and the others show their level,
				// such as "Lv.10".
				label.text = string.Empty;
				return;
			}
			
			label.text = "Lv." + info.open_lv;
		}
		
		public static bool IsMenuOpen(int imsn, bool showPopup = false) {
			InfoMenu info = infoManager.infoMenuMap[imsn];
			
			if(info == null) {
				return false;
			}
			
			// Unlike IsMenuLocked, this ignores the stored acknowledgement step and checks only
			// the tutorial and then the hero level.
			if(info.open_tutorial_step > 0 && dataManager.myTutorial.step <= info.open_tutorial_step) {
				if(showPopup) {
					CommonOkPopup.Show(GetScript("CARD_INFO_NOT_FINISH_TUTORIAL"));
				}
				
				return false;
			}
			
			if(CharacterUtil.GetMaxHeroLevel() < info.open_lv) {
				if(showPopup) {
					CommonOkPopup.Show(GetScript("CARD_INFO_LEVEL_LOW"));
				}
				
				return false;
			}
			
			return true;
		}
		
		public static string GetOpenText(int imsn) {
			string text = string.Empty;
			
			InfoMenu info = infoManager.infoMenuMap[imsn];
			if(info == null) {
				return text;
			}
			
			// Builds a title like "Area-3. Mission" for the tutorial mission that unlocks the
			// menu. The number is that mission's position in the area from index 1, skipping earlier
			// missions whose play limit for that difficulty is used up.
			if(info.open_tutorial_step > 0) {
				InfoMissionDetail imd = MissionUtil.GetInfoMissionDetailByInfoSN(infoManager.infoTutorialStepMap[info.open_tutorial_step].start_imdsn);
				InfoMission2 im2 = MissionUtil.GetInfoMissionByInfoSN(imd.imsn);
				InfoMissionArea2 ima2 = MissionUtil.GetInfoMissionAreaByInfoSN(im2.imasn);
				
				int missionIndex = 0;
				// If im2 is never reached, missionIndex ends as the count of all missions that
				// were counted.
				for(int i = 1; i <= infoManager.infoMission2Map[ima2.imwsn][ima2.sort].Count; i++) {
					InfoMission2 tmpIm2 = infoManager.infoMission2Map[ima2.imwsn][ima2.sort][i];
					if(tmpIm2 == null) {
						continue;
					}
					
					if(tmpIm2 == im2) {
						missionIndex++;
						break;
					}
					
					// Missino Difficulty가 변경될 것에 대비
					if(MissionUtil.PlayedMaxPlayCnt (tmpIm2, (MissionUtil.Difficulty)(imd.difficulty))) {
						continue;
					}
						
					missionIndex++; 
				}
				
				// Area title "A", index 3 and mission title "B" give "A-3. B".
				string missionTitle = string.Format ("{0}-{1}. {2}", ima2.title, missionIndex, im2.title);
				string missionJosa = HangleUtil.GetEuL(missionTitle);
				
				text += UtilBase.FormatScript("MENU_LOCK_HELP_MISSION", "[" + missionTitle + "]", missionJosa) ;
			} else {
				text += UtilBase.FormatScript("MENU_LOCK_HELP_LEVEL", info.open_lv.ToString()) ;
			}
			
			return text;
		}
	}
}
