/*
 * Answers ownership, unlock and display questions about heroes by joining static tables in
 * infoManager with the player's state in dataManager. infoHeroMap is keyed by ihsn and groups
 * heroes by ihgsn, while myCharacterMap holds the character currently shown for each group and
 * myCharHaveMap the owned hero records. Unlock checks layer from condition type, to prerequisite
 * hero, to the full rule. The terms-text methods turn unmet conditions into localized lines.
 * Further helpers price heroes, list skill cards, keep per-user costume-unlock flags in
 * PlayerPrefs and fill stat labels that include buffs from owned groups, with a tooltip.
 */
using System.Collections.Generic;
using System.Linq;
using Battle;
using Data;
using Enum;
using Info;
using UnityEngine;

namespace Util
{
	public abstract class HeroUtil : UtilBase
	{
		
		protected HeroUtil()
		{
		}

		
		public enum HERO_BUFF_CODE
		{
			
			ALL_HERO_CDAMAGE,
			
			ALL_HERO_ACCURACY,
			
			ALL_HERO_DEFENSE,
			
			CARD_GROWTH_LSRATIO,
			
			CARD_STRENGTHEN_RATIO,
			
			ADD_STAMINA_MAX,
			
			ALL_HERO_CRITRATE,
			
			FP_GACHA_DISPRICE
		}

		
		/// <summary>
		/// Tint for stat labels when a group buff is applied; the SetHaveBuff methods use white
		/// otherwise.
		/// </summary>
		private static Color haveBuffColor = new Color(0.61960787f, 0.87058824f, 0.18431373f, 1f);

		
		/// <summary>
		/// True when the player's character for this hero's group is currently set to this ihsn;
		/// false when the group has no character.
		/// </summary>
		public static bool IsCurrentHero(InfoHero2 infoHero)
		{
			Character character = HeroUtil.GetCharacter(infoHero.ihgsn);
			return character && character.ihsn == infoHero.ihsn;
		}

		
		/// <summary>
		/// Linear scan of the player's characters, resolving each one's hero info and returning the
		/// first whose group matches; null when none does.
		/// </summary>
		public static InfoHero2 GetCurrentInfoHero(int ihgsn)
		{
			foreach (Character character in dataManager.myCharacterMap.Values)
			{
				if (character)
				{
					InfoHero2 infoHero = infoManager.infoHeroMap[character.ihsn];
					if (infoHero)
					{
						if (infoHero.ihgsn == ihgsn)
						{
							return infoHero;
						}
					}
				}
			}
			return null;
		}

		
		/// <summary>
		/// Same scan as GetCurrentInfoHero but returns the character itself, which other methods
		/// use as the source of a group's level.
		/// </summary>
		public static Character GetCharacter(int ihgsn)
		{
			foreach (Character character in dataManager.myCharacterMap.Values)
			{
				if (character)
				{
					InfoHero2 infoHero = infoManager.infoHeroMap[character.ihsn];
					if (infoHero)
					{
						if (infoHero.ihgsn == ihgsn)
						{
							return character;
						}
					}
				}
			}
			return null;
		}

		
		/// <summary>
		/// Ownership here is a direct keyed lookup in myCharHaveMap, unlike HasHero(int), which
		/// scans the values.
		/// </summary>
		public static bool CanUse(InfoHero2 infoHero)
		{
			CharHave charHave = dataManager.myCharHaveMap[infoHero.ihsn];
			return charHave != null;
		}

		
		/// <summary>
		/// An unresolvable need_ihsn means the hero has no prerequisite, so the check passes.
		/// Otherwise the prerequisite must be owned and must meet need_ihsn_lv; with need_ihsn_lv
		/// 30 and a group character at level 29 the result is false.
		/// </summary>
		public static bool HaveNeedHero(InfoHero2 infoHero)
		{
			InfoHero2 infoHero2 = infoManager.infoHeroMap[infoHero.need_ihsn];
			if (!infoHero2)
			{
				return true;
			}
			CharHave charHave = dataManager.myCharHaveMap[infoHero.need_ihsn];
			if (!charHave)
			{
				return false;
			}
			// The level is read from the prerequisite hero's group character.
			Character character = HeroUtil.GetCharacter(infoHero2.ihgsn);
			return character && character.level >= infoHero.need_ihsn_lv;
		}

		
		/// <summary>
		/// Soulstone (cash) and gold purchases carry separate condition pairs, and both delegate to
		/// the type-based CanUnlock with this hero's group.
		/// </summary>
		public static bool CanUnlockByCash(InfoHero2 infoHero)
		{
			return HeroUtil.CanUnlock(infoHero.soulstone_unlock_type, infoHero.soulstone_unlock_value, infoHero.ihgsn);
		}

		
		public static bool CanUnlockByGold(InfoHero2 infoHero)
		{
			return HeroUtil.CanUnlock(infoHero.gold_unlock_type, infoHero.gold_unlock_value, infoHero.ihgsn);
		}

		
		/// <summary>
		/// Ownership is checked first, so an owned hero never reports as unlockable; the
		/// prerequisite gates both currencies, and meeting either the gold or the soulstone
		/// condition is enough.
		/// </summary>
		public static bool CanUnlock(InfoHero2 infoHero)
		{
			if (HeroUtil.HasHero(infoHero.ihsn))
			{
				return false;
			}
			if (!HeroUtil.HaveNeedHero(infoHero))
			{
				return false;
			}
			if (HeroUtil.CanUnlockByGold(infoHero))
			{
				return true;
			}
			if (HeroUtil.CanUnlockByCash(infoHero))
			{
				return true;
			}
			return false;
		}

		
		/// <summary>
		/// The meaning of value depends on the type: a mission-detail key for Mission, an ihsn that
		/// must be owned for NeedHero, and a minimum level of the group's character for Level. None
		/// always passes and any other type fails. Example: Level with value 20 and a group
		/// character at level 25 passes; with no character it fails.
		/// </summary>
		public static bool CanUnlock(UnlockType unlockType, int value, int ihgsn)
		{
			switch (unlockType)
			{
			case UnlockType.None:
				return true;
			case UnlockType.Mission:
			{
				int num = value;
				// The detail row is reduced to its mission id, and only a clear on Easy difficulty
				// counts.
				InfoMissionDetail infoMissionDetail = infoManager.infoMissionDetailMap_raw[num];
				int num2 = InfoMissionDetail.Get_imsn(infoMissionDetail);
				MissionUtil.Difficulty easy = MissionUtil.Difficulty.Easy;
				return MissionUtil.IsCleared(num2, easy);
			}
			case UnlockType.NeedHero:
			{
				int num3 = value;
				CharHave charHave = dataManager.myCharHaveMap[num3];
				return charHave != null;
			}
			case UnlockType.Level:
			{
				int num4 = value;
				Character character = HeroUtil.GetCharacter(ihgsn);
				return character && character.level >= num4;
			}
			default:
				return false;
			}
		}

		
		public static int GetIHGSN(int ihsn)
		{
			InfoHero2 infoHero = infoManager.infoHeroMap[ihsn];
			return InfoHero2.Get_ihgsn(infoHero);
		}

		
		/// <summary>
		/// Empty when the hero is already usable. Otherwise it collects up to three lines
		/// (prerequisite hero, soulstone condition, gold condition), skips empty ones and joins
		/// them with newlines. The group's character is passed where the helpers expect isUpgrade,
		/// so the wording switches to the upgrade scripts when the player already has a character
		/// of this group.
		/// </summary>
		public static string GetTermsText(InfoHero2 infoHero)
		{
			bool flag = HeroUtil.CanUse(infoHero);
			if (flag)
			{
				return string.Empty;
			}
			Character character = HeroUtil.GetCharacter(infoHero.ihgsn);
			string termsText = HeroUtil.GetTermsText(infoHero.need_ihsn, infoHero.need_ihsn_lv, character);
			string termsText2 = HeroUtil.GetTermsText(infoHero.soulstone_unlock_type, infoHero.soulstone_unlock_value, false, character, infoHero.ihgsn);
			string termsText3 = HeroUtil.GetTermsText(infoHero.gold_unlock_type, infoHero.gold_unlock_value, true, character, infoHero.ihgsn);
			List<string> list = new List<string>();
			if (!string.IsNullOrEmpty(termsText))
			{
				list.Add(termsText);
			}
			if (!string.IsNullOrEmpty(termsText2))
			{
				list.Add(termsText2);
			}
			if (!string.IsNullOrEmpty(termsText3))
			{
				list.Add(termsText3);
			}
			return string.Join("\n", list.ToArray());
		}

		
		/// <summary>
		/// Returns empty when the prerequisite lacks hero or character info, or when it is owned
		/// and the group's character has reached needLv. Otherwise it formats the buy or upgrade
		/// hero-level script with the prerequisite's name and the needed level.
		/// </summary>
		private static string GetTermsText(int need_ihsn, int needLv, bool isUpgrade)
		{
			InfoHero2 infoHero = infoManager.infoHeroMap[need_ihsn];
			if (!infoHero)
			{
				return string.Empty;
			}
			InfoCharacter infoCharacter = infoManager.infoCharacterMap[infoHero.icsn];
			if (!infoCharacter)
			{
				return string.Empty;
			}
			CharHave charHave = dataManager.myCharHaveMap[need_ihsn];
			Character character = HeroUtil.GetCharacter(infoHero.ihgsn);
			if (charHave && character && character.level >= needLv)
			{
				return string.Empty;
			}
			return UtilBase.FormatScript((!isUpgrade) ? Script.HERO_BUY_TERMS_HEROLEVEL : Script.HERO_UPGRADE_TERMS_HEROLEVEL, new object[]
			{
				infoCharacter.name,
				needLv
			});
		}

		
		/// <summary>
		/// Empty when the condition is already met. Only NeedHero and Mission produce text, so
		/// unmet Level conditions add no line. The script key is built from the flags: upgrade with
		/// gold gives HERO_UPGRADE_TERMS_GOLD_HERO, and buy with soulstone gives
		/// HERO_BUY_TERMS_HERO.
		/// </summary>
		private static string GetTermsText(UnlockType unlockType, int value, bool isGoldTerms, bool isUpgrade, int ihgsn)
		{
			if (HeroUtil.CanUnlock(unlockType, value, ihgsn))
			{
				return string.Empty;
			}
			switch (unlockType)
			{
			case UnlockType.NeedHero:
			{
				int num = value;
				InfoHero2 infoHero = infoManager.infoHeroMap[num];
				InfoCharacter infoCharacter = infoManager.infoCharacterMap[InfoHero2.Get_icsn(infoHero)];
				if (infoHero && infoCharacter)
				{
					return UtilBase.FormatScript(string.Format("HERO_{0}_TERMS{1}_HERO", (!isUpgrade) ? "BUY" : "UPGRADE", (!isGoldTerms) ? string.Empty : "_GOLD"), new object[]
					{
						infoCharacter.name
					});
				}
				break;
			}
			case UnlockType.Mission:
			{
				int num = value;
				InfoMissionDetail infoMissionDetail = infoManager.infoMissionDetailMap_raw[num];
				InfoMission2 infoMission = infoManager.infoMissionMap_raw[InfoMissionDetail.Get_imsn(infoMissionDetail)];
				InfoMissionArea2 infoMissionArea = infoManager.infoMissionArea2Map_raw[InfoMission2.Get_imasn(infoMission)];
				if (infoMissionDetail && infoMission && infoMissionArea)
				{
					// Mission label reads "{area title}-{mission sort}. {mission title}", so area
					// "A", sort 4 and title "B" give "A-4. B".
					string arg = string.Format("{0}-{1}. {2}", infoMissionArea.title, infoMission.sort, infoMission.title);
					return UtilBase.FormatScript(string.Format("HERO_{0}_TERMS{1}_MISSION", (!isUpgrade) ? "BUY" : "UPGRADE", (!isGoldTerms) ? string.Empty : "_GOLD"), new object[]
					{
						arg
					});
				}
				break;
			}
			}
			return string.Empty;
		}

		
		/// <summary>
		/// Counts the hero plus each ancestor along the need_ihsn chain, with a missing info
		/// counting 0. A hero with no prerequisite is tier 1, and one that requires it is tier 2.
		/// The recursion ends only where a need_ihsn resolves to no hero info.
		/// </summary>
		public static int GetTier(InfoHero2 infoHero)
		{
			if (!infoHero)
			{
				return 0;
			}
			InfoHero2 infoHero2 = infoManager.infoHeroMap[infoHero.need_ihsn];
			int tier = HeroUtil.GetTier(infoHero2);
			return tier + 1;
		}

		
		/// <summary>
		/// True only for a tier-3 hero while the player owns no tier-3 hero at all.
		/// </summary>
		public static bool IsFirstTier3(InfoHero2 infoHero)
		{
			int tier = HeroUtil.GetTier(infoHero);
			if (tier != 3)
			{
				return false;
			}
			foreach (CharHave charHave in dataManager.myCharHaveMap.Values)
			{
				InfoHero2 infoHero2 = infoManager.infoHeroMap[charHave.ihsn];
				int tier2 = HeroUtil.GetTier(infoHero2);
				if (tier2 == 3)
				{
					return false;
				}
			}
			return true;
		}

		
		public static int GetSoulstonePrice(InfoHero2 infoHero)
		{
			if (!infoHero)
			{
				return 0;
			}
			int num = infoHero.soulstone_price;
			if (HeroUtil.IsFirstTier3(infoHero))
			{
				// hero3_cash_discount_ratio is the percentage of the price charged, not the amount
				// taken off, and the product is truncated: a price of 999 at ratio 70 gives 699.
				num = (int)(infoManager.infoGame.hero3_cash_discount_ratio * (float)num / 100f);
			}
			return num;
		}

		
		public static int GetGoldPrice(InfoHero2 infoHero)
		{
			if (!infoHero)
			{
				return 0;
			}
			return infoHero.gold_price;
		}

		
		/// <summary>
		/// Yields the six slot ids in order 1 to 6, or nothing for a missing slot; evaluation is
		/// deferred until enumeration.
		/// </summary>
		public static IEnumerable<int> GetUCSNs(CharCardSlot slot)
		{
			if (!slot)
			{
				yield break;
			}
			yield return slot.slot_ucsn1;
			yield return slot.slot_ucsn2;
			yield return slot.slot_ucsn3;
			yield return slot.slot_ucsn4;
			yield return slot.slot_ucsn5;
			yield return slot.slot_ucsn6;
			yield break;
		}

		
		/// <summary>
		/// Falls back to the other-user slot map when the player has no slot for this uhsn, so
		/// viewed characters of other users work too. Only Smash and Spell slots yield, in the
		/// order of the hero's slot-info values.
		/// </summary>
		public static IEnumerable<Card> GetSkillCardIter(Character character)
		{
			if (!character)
			{
				yield break;
			}
			int uhsn = character.uhsn;
			CharCardSlot myCharacterSlot = dataManager.myCharCardSlotMap[uhsn] ?? dataManager.otherUserCharCardSlotMap[uhsn];
			if (!myCharacterSlot)
			{
				yield break;
			}
			int usn = character.usn;
			foreach (InfoHeroCardSlot infoSlot in infoManager.infoHeroCardSlotMap[character.ihsn].Values)
			{
				if (infoSlot.skilltype == SkillType.Smash)
				{
					yield return CharacterUtil.GetSlotCard(myCharacterSlot, infoSlot.slot_num, usn);
				}
				else if (infoSlot.skilltype == SkillType.Spell)
				{
					yield return CharacterUtil.GetSlotCard(myCharacterSlot, infoSlot.slot_num, usn);
				}
			}
			yield break;
		}

		
		/// <summary>
		/// Counts the same Smash and Spell slots that GetSkillCardIter yields for; unlike the
		/// iterator, it needs a non-null character.
		/// </summary>
		public static int GetSkillSlotCount(Character character)
		{
			int num = 0;
			using (Dictionary<int, InfoHeroCardSlot>.ValueCollection.Enumerator enumerator = infoManager.infoHeroCardSlotMap[character.ihsn].Values.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					InfoHeroCardSlot infoHeroCardSlot = enumerator.Current;
					if (infoHeroCardSlot.skilltype == SkillType.Smash)
					{
						num++;
					}
					else if (infoHeroCardSlot.skilltype == SkillType.Spell)
					{
						num++;
					}
				}
			}
			return num;
		}

		
		/// <summary>
		/// Linear scan by ihsn over the owned records.
		/// </summary>
		public static bool HasHero(int ihsn)
		{
			foreach (CharHave charHave in dataManager.myCharHaveMap.Values)
			{
				if (charHave.ihsn == ihsn)
				{
					return true;
				}
			}
			return false;
		}

		
		/// <summary>
		/// Looks in the friend's home characters when isFriend is set, otherwise in the player's
		/// own, and matches each character's current hero group against ihg.
		/// </summary>
		public static bool HasHero(InfoHeroGroup ihg, bool isFriend)
		{
			CharacterMap characterMap = (!isFriend) ? dataManager.myCharacterMap : dataManager.friendHomeCharacterMap;
			foreach (Character character in characterMap.Values)
			{
				if (ihg.ihgsn == HeroUtil.GetIHGSN(character.ihsn))
				{
					return true;
				}
			}
			return false;
		}

		
		/// <summary>
		/// For each hero of this character's group that is not owned, has a level-based gold unlock
		/// and has its level reached, sets the per-user key UNLOCK_COSTUME_{usn}_{ihsn} to 1. A
		/// stored value above 0 is left unchanged, so the flag is only ever raised from 0.
		/// </summary>
		public static void CheckGoldCostumeUnlock(Character character)
		{
			InfoHeroGroup ihg = infoManager.infoHeroGroupMap[HeroUtil.GetIHGSN(character.ihsn)];
			if ((object)ihg == null)
			{
				return;
			}
			using (IEnumerator<Info.InfoHero2> enumerator = (from info in infoManager.infoHeroMap.Values
			where info.ihgsn == ihg.ihgsn
			select info).GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					InfoHero2 infoHero = enumerator.Current;
					if (!HeroUtil.HasHero(infoHero.ihsn))
					{
						if (infoHero.gold_unlock_type == UnlockType.Level)
						{
							if (character.level >= infoHero.gold_unlock_value)
							{
								int @int = UnityEngine.PlayerPrefs.GetInt("UNLOCK_COSTUME_" + UtilBase.dataManager.GetUSN() + "_" + infoHero.ihsn);
								if (@int <= 0)
								{
									UnityEngine.PlayerPrefs.SetInt("UNLOCK_COSTUME_" + UtilBase.dataManager.GetUSN() + "_" + infoHero.ihsn, 1);
								}
							}
						}
					}
				}
			}
		}

		
		/// <summary>
		/// Does not recheck levels; it trusts the flags raised by CheckGoldCostumeUnlock and
		/// reports new only while a flag is exactly 1, so other positive values count as not new.
		/// </summary>
		public static bool IsCostumeGoldNew(int ihsn)
		{
			InfoHeroGroup ihg = infoManager.infoHeroGroupMap[HeroUtil.GetIHGSN(ihsn)];
			if ((object)ihg == null)
			{
				return false;
			}
			using (IEnumerator<Info.InfoHero2> enumerator = (from info in infoManager.infoHeroMap.Values
			where info.ihgsn == ihg.ihgsn
			select info).GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					InfoHero2 infoHero = enumerator.Current;
					if (!HeroUtil.HasHero(infoHero.ihsn))
					{
						if (infoHero.gold_unlock_type == UnlockType.Level)
						{
							int @int = UnityEngine.PlayerPrefs.GetInt("UNLOCK_COSTUME_" + UtilBase.dataManager.GetUSN() + "_" + infoHero.ihsn);
							if (@int == 1)
							{
								return true;
							}
						}
					}
				}
			}
			return false;
		}

		
		/// <summary>
		/// Compares the enum name with each group's buy_buff_code. The first owned matching group,
		/// in dictionary iteration order, supplies buy_buff_val, and 0 is returned when none
		/// matches.
		/// </summary>
		public static int GetHeroHaveBuffValue(HeroUtil.HERO_BUFF_CODE buffCode, bool isFriend)
		{
			string buffCodeStr = buffCode.ToString();
			int result = 0;
			foreach (InfoHeroGroup item in infoManager.infoHeroGroupMap.Values)
			{
				if (item.buy_buff_code == buffCodeStr && HeroUtil.HasHero(item, isFriend))
				{
					result = item.buy_buff_val;
					break;
				}
			}
			return result;
		}

		
		public static InfoHeroGroup GetIHGByCode(HeroUtil.HERO_BUFF_CODE buffCode, bool isFriend = false)
		{
			string buffCodeStr = buffCode.ToString();
			foreach (InfoHeroGroup infoHeroGroup in infoManager.infoHeroGroupMap.Values)
			{
				if (infoHeroGroup.buy_buff_code == buffCodeStr)
				{
					if (HeroUtil.HasHero(infoHeroGroup, isFriend))
					{
						return infoHeroGroup;
					}
				}
			}
			return null;
		}

		
		/// <summary>
		/// Without the hero the label shows the base crit rate, untinted and not clickable. The
		/// CDAMAGE group only adds tooltip text, while the CRITRATE group's value is read as a
		/// percentage: base 0.05 with buy_buff_val 10 gives a label of 15% and a tooltip line "(5%
		/// + 10%)". Titles are joined with " / " when both groups apply.
		/// </summary>
		public static void SetHaveBuffCrit(InfoCharacter ic, UILabel label, GameObject labelBtn, bool hasHero, bool isFriend = false)
		{
			if (!hasHero)
			{
				label.text = string.Format("{0:0%}", ic.baseCritRate);
				labelBtn.GetComponent<BoxCollider>().enabled = false;
				label.color = Color.white;
				return;
			}
			float num = 0f;
			string title = string.Empty;
			string content = string.Empty;
			bool flag = false;
			InfoHeroGroup ihgbycode = HeroUtil.GetIHGByCode(HeroUtil.HERO_BUFF_CODE.ALL_HERO_CDAMAGE, isFriend);
			if (ihgbycode != null)
			{
				title = UtilBase.FormatScript("CHARACTER_MAIN_HAVE_BUFF_TITLE", new object[]
				{
					ihgbycode.title
				});
				content = ihgbycode.buy_buff_text;
				flag = true;
			}
			InfoHeroGroup ihgbycode2 = HeroUtil.GetIHGByCode(HeroUtil.HERO_BUFF_CODE.ALL_HERO_CRITRATE, isFriend);
			if (ihgbycode2 != null)
			{
				if (ihgbycode != null)
				{
					title += " / ";
					content += "\n";
				}
				num = (float)ihgbycode2.buy_buff_val / 100f;
				title += UtilBase.FormatScript("CHARACTER_MAIN_HAVE_BUFF_TITLE", new object[]
				{
					ihgbycode2.title
				});
				content = string.Concat(new string[]
				{
					content,
					ihgbycode2.buy_buff_text,
					"\n(",
					string.Format("{0:0%}", ic.baseCritRate),
					" + ",
					string.Format("{0:0%}", num),
					")"
				});
				flag = true;
			}
			label.text = string.Format("{0:0%}", ic.baseCritRate + num);
			labelBtn.GetComponent<BoxCollider>().enabled = flag;
			label.color = ((!flag) ? Color.white : haveBuffColor);
			if (flag)
			{
				// The handler captures the finished title and content strings built above.
				BaseBehaviour.AddOnClick(labelBtn, delegate(GameObject go)
				{
					uiManager.toolTipUI.ShowCommonToolTip(title, string.Empty, content);
				});
			}
		}

		
		/// <summary>
		/// The buff is a multiplier of 1 + buy_buff_val / 100, floored. Defence 1000 with value 15
		/// gives a label of 1150 and a tooltip of (1000 + 150), with the bonus formatted "N0".
		/// </summary>
		public static void SetHaveBuffDefence(Character character, UILabel label, GameObject labelBtn, bool hasHero, bool isFriend = false)
		{
			if (!hasHero)
			{
				label.text = Formatter.Currency(Mathf.FloorToInt((float)character.def));
				labelBtn.GetComponent<BoxCollider>().enabled = false;
				label.color = Color.white;
				return;
			}
			float num = 1f;
			string title = string.Empty;
			string content = string.Empty;
			bool flag = false;
			InfoHeroGroup ihgbycode = HeroUtil.GetIHGByCode(HeroUtil.HERO_BUFF_CODE.ALL_HERO_DEFENSE, isFriend);
			if (ihgbycode != null)
			{
				num = (float)ihgbycode.buy_buff_val / 100f + 1f;
				title = UtilBase.FormatScript("CHARACTER_MAIN_HAVE_BUFF_TITLE", new object[]
				{
					ihgbycode.title
				});
				content = string.Concat(new string[]
				{
					ihgbycode.buy_buff_text,
					"\n(",
					Formatter.Currency(character.def),
					" + ",
					Mathf.FloorToInt((float)character.def * (num - 1f)).ToString("N0"),
					")"
				});
				flag = true;
			}
			label.text = Formatter.Currency(Mathf.FloorToInt((float)character.def * num));
			labelBtn.GetComponent<BoxCollider>().enabled = flag;
			label.color = ((!flag) ? Color.white : haveBuffColor);
			if (flag)
			{
				BaseBehaviour.AddOnClick(labelBtn, delegate(GameObject go)
				{
					uiManager.toolTipUI.ShowCommonToolTip(title, string.Empty, content);
				});
			}
		}

		
		/// <summary>
		/// Hit rate is 1 - baseMissRate, and the buff is added before clamping to 0–1. With miss
		/// 0.1 and value 5 the label shows 95%; with miss 0 it shows 100% while the tooltip still
		/// reads "(100% + 5%)".
		/// </summary>
		public static void SetHaveBuffHitRate(InfoCharacter ic, UILabel label, GameObject labelBtn, bool hasHero, bool isFriend = false)
		{
			if (!hasHero)
			{
				label.text = string.Format("{0:0%}", Mathf.Clamp01(1f - ic.baseMissRate));
				labelBtn.GetComponent<BoxCollider>().enabled = false;
				label.color = Color.white;
				return;
			}
			float num = 0f;
			string title = string.Empty;
			string content = string.Empty;
			bool flag = false;
			InfoHeroGroup ihgbycode = HeroUtil.GetIHGByCode(HeroUtil.HERO_BUFF_CODE.ALL_HERO_ACCURACY, isFriend);
			if (ihgbycode != null)
			{
				num = (float)ihgbycode.buy_buff_val / 100f;
				title = UtilBase.FormatScript("CHARACTER_MAIN_HAVE_BUFF_TITLE", new object[]
				{
					ihgbycode.title
				});
				content = string.Concat(new string[]
				{
					ihgbycode.buy_buff_text,
					"\n(",
					string.Format("{0:0%}", Mathf.Clamp01(1f - ic.baseMissRate)),
					" + ",
					string.Format("{0:0%}", num),
					")"
				});
				flag = true;
			}
			label.text = string.Format("{0:0%}", Mathf.Clamp01(1f - ic.baseMissRate + num));
			labelBtn.GetComponent<BoxCollider>().enabled = flag;
			label.color = ((!flag) ? Color.white : haveBuffColor);
			if (flag)
			{
				BaseBehaviour.AddOnClick(labelBtn, delegate(GameObject go)
				{
					uiManager.toolTipUI.ShowCommonToolTip(title, string.Empty, content);
				});
			}
		}
	}
}
