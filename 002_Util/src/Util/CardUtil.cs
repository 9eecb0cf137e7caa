/*
 * Static helpers for the player's cards. They cover lookups into the card info tables, level and
 * experience math over the level table, comparison functions for sorting card lists,
 * equipment-slot queries, card-capacity expansion through a server request, and the "new" markers
 * for cards and collection entries kept in a local cache. Most methods read the shared dataManager
 * card maps and the infoManager tables. sortCard stores its base card in the static m_bCard before
 * sorting, so that GrowthMSort_new and EvolMSort can compare against it during the sort. The
 * chosen sort key persists in PlayerPrefs, and both new-marker lists load lazily from LocalCache
 * on first use and are written back as '|'-joined serial numbers.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Util
{
    /// <summary>
    /// Every member is static and the class is abstract, so it is used as a namespace of helpers;
    /// dataManager, infoManager and the other managers it reads are reached through UtilBase.
    /// </summary>
    public abstract class CardUtil : UtilBase
    {
        /// <summary>
        /// Values are cast to int and persisted by SetSort, so reordering or inserting members
        /// changes what a stored preference means. sortCard maps twelve of these keys to comparers;
        /// for the rest it returns the mode comparer's result, or 0. CS_NONE is the "not loaded
        /// yet" sentinel in GetSort.
        /// </summary>
        public enum CARD_SORT
        {
            CS_GETTIME,
            CS_GETREVERSETIME,
            CS_ATTRIBUTION,
            CS_WEAR,
            CS_ACTIVESKILL,
            CS_PASSIVESKILL,
            CS_RANKHIGH,
            CS_RANKLOW,
            CS_RARITYHIGH,
            CS_RARITYLOW,
            CS_COSTHIGH,
            CS_COSTLOW,
            CS_LEVELHIGH,
            CS_LEVELLOW,
            CS_ATKHIGH,
            CS_ATKLOW,
            CS_HPHIGH,
            CS_HPLOW,
            CS_NONE,
            CS_CARDTYPE
        }
        
        /// <summary>
        /// Upper cap in GetMaxLevel. With SKILL_LV_MAX at 10, rarity 6 gives 10 + 60 = 70, so the
        /// cap only takes effect for rarity values above 7.
        /// </summary>
        public const int MAX_LEVEL                  = 90;
        public const int MAX_RARITY                 = 6;
        /// <summary>
        /// Besides capping skill level in IsSkillLvMax, this constant is reused as a multiplier in
        /// GetMaxLevel, in the growth-rate row key of CreateCardByInfoSN, in the slot index of
        /// CompCardWear and in CompCardPassiveSkill; changing it shifts all of those.
        /// </summary>
        public const int SKILL_LV_MAX               = 10;
        
        /// <summary>
        /// Card states: GetMyCardCnt and AddBattleRewardCards act only on CARDSTATE_NORMAL, and
        /// RemoveCardsInMail drops every card whose state is above 0.
        /// </summary>
        public const int CARDSTATE_NORMAL           = 0; //정상
        public const int CARDSTATE_MAIL             = 1; //우편
        public const int CARDSTATE_TRADE            = 2; //교환
        
        public const int TRADETYPE_DISABLE_GET       = 0; //획득불가능
        public const int TRADETYPE_ENABLE            = 1; //먼저착용가능
        public const int TRADETYPE_DISABLE_EQUIP     = 2; //착용불가능
        
        /// <summary>
        /// Base card for the current sortCard call. It is left set after the sort, so calling
        /// GrowthMSort_new or EvolMSort directly compares against whatever card was passed last.
        /// </summary>
        private static Data.Card m_bCard;

        /// <summary>
        /// Read live from the user record on every access, so it reflects expansions made by
        /// ExtendMaxCard immediately.
        /// </summary>
        public static int MAX_CARD
        {
            get { return CardUtil.dataManager.myUser.card_maxcnt; }
        }

        /// <summary>
        /// Starts at CS_NONE so that the first GetSort call loads the saved value from PlayerPrefs.
        /// </summary>
        public static int currentSort = (int)CARD_SORT.CS_NONE;

        public static Info.InfoCard GetInfo(Data.Card cData)
        {
            // Lookup by the card's info serial; the result is whatever the map yields for an
            // unknown icsn.
            return infoManager.infoCardMap[cData.icsn];
        }
        
        /// <summary>
        /// 조각을 가지고있는 카드 가져오기
        /// </summary>
        /// <param name="icsn"></param>
        /// <returns></returns>
        public static Data.Card GetFirstCardByICSN(int icsn)
        {
            // Linear scan over every owned card in any state; the first match in the map's
            // enumeration order is returned, so with several copies which one comes back depends
            // on that order.
            foreach(Data.Card card in dataManager.myCardMap.Values )
            {
                if(card.icsn == icsn)
                    return card;
            }
            return null;
        }

        /// <summary>
        /// Cumulative experience needed to reach a level, read from the rarity's column of the
        /// level table. Level 1 or below needs 0, and a rarity outside 1..6 also yields 0
        /// (GetNeedAccExpForLevel returns -1000 for that case instead).
        /// </summary>
        public static int GetNeedAccExp(int level, int rarity)
        {
            if (level <= 1) return 0;
            if (rarity == 1) return infoManager.infoCardLevelMap[level].exp1;
            else if (rarity == 2) return infoManager.infoCardLevelMap[level].exp2;
            else if (rarity == 3) return infoManager.infoCardLevelMap[level].exp3;
            else if (rarity == 4) return infoManager.infoCardLevelMap[level].exp4;
            else if (rarity == 5) return infoManager.infoCardLevelMap[level].exp5;
            else if (rarity == 6) return infoManager.infoCardLevelMap[level].exp6;
            else return 0;
        }

        /// <summary>
        /// True when the player owns at least the required count of each of the three ingredient
        /// cards. An ingredient slot whose required count is 0 is always satisfied, since 0 &gt;=
        /// 0.
        /// </summary>
        public static bool IsRecipeAvailable(Info.InfoCardRecipe icr)
        {
            int icsnCnt1 = 0;
            int icsnCnt2 = 0;
            int icsnCnt3 = 0;
            // The else-if chain counts each card toward only the first slot it matches, so if
            // icsn1 equals icsn2 every copy lands in icsnCnt1. Example: a recipe needing 2 of A
            // and 1 of B, while owning A, A, B, gives counts 2, 1, 0 and returns true. Cards in
            // mail or trade state are counted too.
            foreach (Data.Card card in CardUtil.dataManager.myCardMap.Values)
            {
                if (card.icsn == icr.icsn1)
                {
                    icsnCnt1++;
                }
                else if (card.icsn == icr.icsn2)
                {
                    icsnCnt2++;
                }
                else if (card.icsn == icr.icsn3)
                {
                    icsnCnt3++;
                }
            }
            if (icsnCnt1 >= icr.icsn_cnt1 &&
                icsnCnt2 >= icr.icsn_cnt2 &&
                icsnCnt3 >= icr.icsn_cnt3)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Counts every owned copy regardless of state; the result is identical to
        /// GetCardCntByInfoSN.
        /// </summary>
        public static int GetCardCount(int icsn)
        {
            int cnt = 0;
            foreach (Data.Card card in CardUtil.dataManager.myCardMap.Values)
            {
                if (card.icsn == icsn)
                    cnt++;
            }
            return cnt;
        }

        /// <summary>
        /// Collects the user serials of owned cards that would be consumed by the recipe, one array
        /// per ingredient. Each array stops at the recipe's required count and at its fixed
        /// capacity (5, 5 and 10). Unfilled positions stay 0. Example: icsn_cnt1 = 3 with four
        /// matching cards gives three serials followed by two zeros in icsns[0].
        /// </summary>
        public static int[][] GetCardRecipeMCardsSNs(Info.InfoCardRecipe icr)
        {
            int[][] icsns = new int[3][];
            icsns[0] = new int[5];
            icsns[1] = new int[5];
            icsns[2] = new int[10];
            int cnt1 = 0;
            int cnt2 = 0;
            int cnt3 = 0;
            foreach (Data.Card card in CardUtil.dataManager.myCardMap.Values)
            {
                // Like IsRecipeAvailable, a card fills only the first ingredient slot it matches
                // and still has room in; a card whose slot is already full is not moved on to a
                // later slot.
                if (card.icsn == icr.icsn1 && icr.icsn_cnt1 > cnt1 && cnt1 < icsns[0].Length)
                {
                    icsns[0][cnt1++] = card.ucsn;
                }
                else if (card.icsn == icr.icsn2 && icr.icsn_cnt2 > cnt2 && cnt2 < icsns[1].Length)
                {
                    icsns[1][cnt2++] = card.ucsn;
                }
                else if (card.icsn == icr.icsn3 && icr.icsn_cnt3 > cnt3 && cnt3 < icsns[2].Length)
                {
                    icsns[2][cnt3++] = card.ucsn;
                }
            }
            return icsns;
        }

        public static bool IsMaxStrengthen(Data.Card cData)
        {
            // Maxed when the card's rank has reached rank_max from the strengthen row keyed by the
            // card's rarity.
            return (cData.rank >= infoManager.infoCardMaxStrengthenMap[(infoManager.infoCardMap[cData.icsn]).rarity].rank_max);
        }
        
        // Main -> Sub
        public static bool HasStrengthenMCard(Data.Card cData)
        {
            // True if any owned card (in any state) is Strengthen type, has rarity at most the
            // base card's rarity and has the same attribute. Example: a rarity-3 Fire base card
            // accepts a rarity-2 Fire Strengthen card but not a rarity-4 one.
            Info.InfoCard infoCard = infoManager.infoCardMap[cData.icsn];
            foreach (Data.Card card in dataManager.myCardMap.Values)
            {
                Info.InfoCard info_c = infoManager.infoCardMap[card.icsn];
                if (info_c == null)
                    continue;
                if (info_c.cardtype != Enum.CardType.Strengthen)
                    continue;
                if (info_c.rarity > infoCard.rarity)
                    continue;
                if (info_c.attrtype != infoCard.attrtype)
                    continue;
                return true;
            }
            return false;
        }

        /// <summary>
        /// A card is fully awakened when it is the last defined step of its awakening chain: step3
        /// if that exists, otherwise step2. Example: chain A → B with step3_icsn 0 returns true for
        /// B and false for A. Cards without a chain (icasn 0) are never maxed.
        /// </summary>
        public static bool IsMaxAwaken(Data.Card cData)
        {
            if (cData == null)
                return false;

            Info.InfoCard infoCard = infoManager.infoCardMap[cData.icsn];
            if (infoCard == null || infoCard.icasn == 0)
                return false;

            Info.InfoCardAwakening info_ca = infoManager.infoCardAwakeningMap[infoCard.icasn];
            if (info_ca == null)
                return false;
            
            if (info_ca.step3_icsn == infoCard.icsn)
                return true;

            if(info_ca.step3_icsn == 0 && info_ca.step2_icsn == infoCard.icsn)
                return true;
            
            return false;
        }

        /// <summary>
        /// Same count as GetCardCount: all owned copies of the info serial, whatever their state.
        /// </summary>
        public static int GetCardCntByInfoSN(int icsn)
        {
            int cnt = 0;
            foreach (Data.Card card in dataManager.myCardMap.Values)
            {
                if (card.icsn == icsn)
                    cnt++;
            }
            return cnt;
        }

        /// <summary>
        /// Prefers an unequipped copy: the first unequipped match is returned immediately. Only
        /// when every copy is equipped does it fall back to the last equipped copy seen. It returns
        /// null when no copy is owned.
        /// </summary>
        public static Data.Card GetStrengMCard(int icsn)
        {
            Data.Card returnCard = null;
            foreach (Data.Card card in dataManager.myCardMap.Values)
            {
                if (card.icsn == icsn)
                {
                    if (GetEquipmentCardChar(card.ucsn) > 0)
                    {
                        returnCard = card;
                    }
                    else
                    {
                        return card;
                    }
                }
            }
            return returnCard;
        }

        public static bool IsSkillLvMax(Data.Card userCard)
        {
            // A card whose skill lookup tests false is reported as maxed, so callers treat
            // skill-less cards as having nothing to level.
            Info.InfoSkill info_s = infoManager.infoSkillMap[userCard.issn];
            if (!info_s)
            {
                return true;
            }
            else if (info_s && userCard.skill_lv == SKILL_LV_MAX)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Built once on first use and indexed directly by rarity; index 0 is the placeholder for
        /// rarity 0.
        /// </summary>
        private static List<string> s_rarityStringList;
        public static string GetRarityString(Data.Card cData)
        {
            if (s_rarityStringList == null)
            {
                s_rarityStringList = new List<string>();
                s_rarityStringList.Add("None");
                s_rarityStringList.Add("Normal");
                s_rarityStringList.Add("Normal+");
                s_rarityStringList.Add("Rare");
                s_rarityStringList.Add("Rare+");
                s_rarityStringList.Add("SuperRare");
                s_rarityStringList.Add("SuperRare+");
            }
            Info.InfoCard infoCard = infoManager.infoCardMap[cData.icsn];
            // ElementAtOrDefault returns null for a rarity outside 0..6 instead of throwing.
            return s_rarityStringList.ElementAtOrDefault(infoCard.rarity);
        }

        private static List<string> s_rarityStringShortList;
        /// <summary>
        /// Short rarity label wrapped in an NGUI color tag; {0} in the tag is replaced by the
        /// label, and "[-]" closes the color.
        /// </summary>
        public static string GetRarityStringShort(Data.Card cData)
        {
            if (s_rarityStringShortList == null)
            {
                s_rarityStringShortList = new List<string>();
                s_rarityStringShortList.Add("None");
                s_rarityStringShortList.Add("N");
                s_rarityStringShortList.Add("N+");
                s_rarityStringShortList.Add("R");
                s_rarityStringShortList.Add("R+");
                s_rarityStringShortList.Add("SR");
                s_rarityStringShortList.Add("SR+");
            }
            Info.InfoCard infoCard = infoManager.infoCardMap[cData.icsn];
            string rarityColor = string.Empty;

            // Rarities share a color in pairs (1–2, 3–4, 5–6); any other value, including 0, gets
            // the default tag.
            switch(infoCard.rarity)
            {
            case 1:
            case 2:
                rarityColor = "[e8811d]{0}[-]";
                break;
            case 3:
            case 4:
                rarityColor = "[a5a5a5]{0}[-]";
                break;
            case 5:
            case 6:
                rarityColor = "[fff922]{0}[-]";
                break;
            default:
                rarityColor = "[ffffff]{0}[-]";
                break;
            }
            return string.Format(rarityColor, s_rarityStringShortList.ElementAtOrDefault(infoCard.rarity));
        }

        public static int GetMaxLevel(int icsn)
        {
            Info.InfoCard cardInfo = infoManager.infoCardMap[icsn];
            // Resolves the info record and delegates, so the rules of the InfoCard overload apply.
            return GetMaxLevel(cardInfo);
        }

        /// <summary>
		/// @return 레벨업 가능한 최대 레벨
		/// </summary>
        public static int GetMaxLevel(Info.InfoCard infoCard)
        {
            // Only Normal-type cards level up; every other type, or a missing info record, is
            // capped at level 1.
            int maxLevel = 1;
            if (infoCard && infoCard.cardtype == Enum.CardType.Normal)
            {
                // Ten levels per rarity step plus a base of ten. Example: rarity 3 gives 10 + 10 ×
                // 3 = 40; the MAX_LEVEL cap of 90 is not reached for rarities 1..6.
                maxLevel = SKILL_LV_MAX + SKILL_LV_MAX * infoCard.rarity;
                maxLevel = Mathf.Min(MAX_LEVEL, maxLevel);
            }
            return maxLevel;
        }
        
        /// <summary>
        /// 현재의 카드 데이터를 바탕으로 레벨 구하기
        /// </summary>
        /// <param name="cData"></param>
        /// <returns></returns>
        public static int GetCardLevel(Data.Card cData)
        {
            // A null card or a missing info record is reported as level 1 rather than failing.
            if (cData == null)
                return 1;

            Info.InfoCard infoCard = infoManager.infoCardMap[cData.icsn];
            if (infoCard == null)
                return 1;

            return GetCardLevel(cData.exp, infoCard.rarity);
        }

        /// <summary>
        /// This walks the level table until exp falls below the accumulated exp for level i, and
        /// returns i-1. If no threshold is reached, size is returned. A rarity outside 1..6
        /// never matches any threshold.
        /// </summary>
        public static int GetCardLevel(int exp, int rarity)
        {
            // Level rows are read by key from 1 up to the map's Count, so the table is expected to
            // be keyed contiguously from 1. Example: with rarity-1 thresholds 0, 100 and 250 at
            // levels 1–3 and exp 120, the loop passes levels 1 and 2 and stops at level 3 (120 <
            // 250), returning 2.
            int size = infoManager.infoCardLevelMap.Count;
            int i = 1;
            for (; i <= size; i++)
            {
                Info.InfoCardLevel info_cl = infoManager.infoCardLevelMap[i];
                // A gap in the table ends the walk at the last level found.
                if (info_cl == null)
                    return i - 1;

                if (rarity == 1 && exp < info_cl.exp1)
                    return i - 1;
                else if (rarity == 2 && exp < info_cl.exp2)
                    return i - 1;
                else if (rarity == 3 && exp < info_cl.exp3)
                    return i - 1;
                else if (rarity == 4 && exp < info_cl.exp4)
                    return i - 1;
                else if (rarity == 5 && exp < info_cl.exp5)
                    return i - 1;
                else if (rarity == 6 && exp < info_cl.exp6)
                    return i - 1;
            }
            return size;
        }
        
        /// <summary>
        /// Experience still missing to the next threshold: the first cumulative threshold above
        /// exp, minus exp. Example: with thresholds 0, 100 and 250 and exp 120, it returns 250 −
        /// 120 = 130. It returns 0 once exp reaches the last threshold or for a rarity outside
        /// 1..6.
        /// </summary>
        public static int getNeedExpForNextLevel(int exp, int rarity)
        {
            int size = infoManager.infoCardLevelMap.Count;
            // Unlike GetCardLevel, this loop does not check the row for null before reading its
            // fields.
            for (int i = 1; i <= size; i++)
            {
                if (rarity == 1 && exp < infoManager.infoCardLevelMap[i].exp1)
                    return infoManager.infoCardLevelMap[i].exp1 - exp;
                else if (rarity == 2 && exp < infoManager.infoCardLevelMap[i].exp2)
                    return infoManager.infoCardLevelMap[i].exp2 - exp;
                else if (rarity == 3 && exp < infoManager.infoCardLevelMap[i].exp3)
                    return infoManager.infoCardLevelMap[i].exp3 - exp;
                else if (rarity == 4 && exp < infoManager.infoCardLevelMap[i].exp4)
                    return infoManager.infoCardLevelMap[i].exp4 - exp;
                else if (rarity == 5 && exp < infoManager.infoCardLevelMap[i].exp5)
                    return infoManager.infoCardLevelMap[i].exp5 - exp;
                else if (rarity == 6 && exp < infoManager.infoCardLevelMap[i].exp6)
                    return infoManager.infoCardLevelMap[i].exp6 - exp;
            }
            return 0;
        }

        /// <summary>
        /// Width of a single level band, the cumulative exp of the level minus that of the level
        /// below. Example: thresholds 100 at level 2 and 250 at level 3 give 150 for level 3. It
        /// returns 0 for level 1 or a missing row, and -1000 for a bad rarity.
        /// </summary>
        public static int getNeedExpForLevel(int level, int rarity)
        {
            if (level <= 1) return 0;
            Info.InfoCardLevel cLevel = infoManager.infoCardLevelMap[level];
            Info.InfoCardLevel bLevel = infoManager.infoCardLevelMap[level-1];
            if (cLevel == null || bLevel == null) return 0;
            if (rarity == 1) return cLevel.exp1 - bLevel.exp1;
            else if (rarity == 2) return cLevel.exp2 - bLevel.exp2;
            else if (rarity == 3) return cLevel.exp3 - bLevel.exp3;
            else if (rarity == 4) return cLevel.exp4 - bLevel.exp4;
            else if (rarity == 5) return cLevel.exp5 - bLevel.exp5;
            else if (rarity == 6) return cLevel.exp6 - bLevel.exp6;
            else return -1000;
        }
        
        /// <summary>
        /// Cumulative exp at the start of a level. CreateCardByInfoSN uses it to give a fresh card
        /// exactly the exp of its level. There is no level-1 shortcut here, so level 1 returns the
        /// table's first row; a missing row gives 0 and a bad rarity gives -1000.
        /// </summary>
        public static int GetNeedAccExpForLevel(int level, int rarity)
        {
            Info.InfoCardLevel cLevel = infoManager.infoCardLevelMap[level];
            if (cLevel == null) return 0;
            if (rarity == 1) return cLevel.exp1;
            else if (rarity == 2) return cLevel.exp2;
            else if (rarity == 3) return cLevel.exp3;
            else if (rarity == 4) return cLevel.exp4;
            else if (rarity == 5) return cLevel.exp5;
            else if (rarity == 6) return cLevel.exp6;
            return -1000;
        }

        /// <summary>
        /// Attribute check that treats a null card or a missing info record as "not this
        /// attribute".
        /// </summary>
        public static bool Is(Data.Card cData, AttrType attrtype)
        {
            if (cData == null)
                return false;

            Info.InfoCard info_c = infoManager.infoCardMap[cData.icsn];
            if (info_c == null)
                return false;

            return (info_c.attrtype == attrtype);
        }

        /// <summary>
        /// Returns the six slotted cards of a character in slot order. A character with no slot
        /// record yields six nulls, and a null character yields an empty list. Callers indexing
        /// 0..5 therefore need a non-null character.
        /// </summary>
        public static List<Data.Card> GetCardsInSlot(Data.Character chData)
        {
            List<Data.Card> cardList = new List<Data.Card>(6);

            if (chData != null)
            {
                Data.CharCardSlot cardSlot = null;
                Data.CardMap myCardMap = null;
                
                // Slots and cards are read from the player's own maps when the character belongs
                // to the current user. Otherwise they come from the maps holding the other user's
                // data, so the other user's data must already be loaded.
                if (chData.usn == dataManager.GetUSN())
                {
                    cardSlot = dataManager.myCharCardSlotMap[chData.uhsn];
                    myCardMap = dataManager.myCardMap;
                }
                else
                {
                    cardSlot = dataManager.otherUserCharCardSlotMap[chData.uhsn];
                    myCardMap = dataManager.otherUserCardMap;
                }

                if (cardSlot != null)
                {
                    // Each slot entry is looked up by user serial in the chosen card map; what an
                    // empty slot yields depends on that map's indexer.
                    cardList.Add(myCardMap[cardSlot.slot_ucsn1]);
                    cardList.Add(myCardMap[cardSlot.slot_ucsn2]);
                    cardList.Add(myCardMap[cardSlot.slot_ucsn3]);
                    cardList.Add(myCardMap[cardSlot.slot_ucsn4]);
                    cardList.Add(myCardMap[cardSlot.slot_ucsn5]);
                    cardList.Add(myCardMap[cardSlot.slot_ucsn6]);
                }
                else
                {
                    cardList.Add(null);
                    cardList.Add(null);
                    cardList.Add(null);
                    cardList.Add(null);
                    cardList.Add(null);
                    cardList.Add(null);
                }
            }
            return cardList;
        }

        public static int GetCardSlotMaxCnt(Data.CharCardSlot cardSlot)
        {
            // The number of slot definitions listed for the hero's info serial, i.e. how many
            // slots this hero can have.
            return infoManager.infoHeroCardSlotMap[cardSlot.ihsn].Count;
        }

        /// <summary>
        /// Returns the active sort key as an int. During the listed tutorial steps it first forces
        /// and persists a specific key, so a tutorial overwrites the player's saved preference.
        /// </summary>
        public static int GetSort()
        {
            if (tutorialManager.currState == TutorialManager.State.Step0_1 || tutorialManager.currState == TutorialManager.State.Step0_2)
            {
                SetSort(CARD_SORT.CS_WEAR);
            }
            if(tutorialManager.currState == TutorialManager.State.Step4)
            {
                SetSort(CARD_SORT.CS_GETTIME);
            }

            // Loads the saved key once. PlayerPrefs.GetInt returns 0 when the key was never saved,
            // which is CS_GETTIME.
            if (currentSort == (int)CARD_SORT.CS_NONE)
            {
                currentSort = PlayerPrefs.GetInt("SORT_VAL");
            }

            return currentSort;
        }

        public static void SetSort(CARD_SORT sort)
        {
            SetSort((int)sort);
        }

        /// <summary>
        /// Updates both PlayerPrefs and the in-memory value, so later GetSort calls skip the
        /// reload.
        /// </summary>
        public static void SetSort(int sort)
        {
            PlayerPrefs.SetInt("SORT_VAL", sort);
            currentSort = sort;
        }

        /// <summary>
        /// Localized attribute label wrapped in a per-attribute NGUI color tag; an attribute other
        /// than the four listed returns an empty string.
        /// </summary>
        public static string GetAttributionString(AttrType attrtype)
        {
            if (attrtype == AttrType.Earth)
            {
                return string.Format("[ca9b00]{0}[-]", Localization.instance.Get("SORT_ATTR_EARTH"));
            }
            else if (attrtype == AttrType.Fire)
            {
                return string.Format("[ff0f0f]{0}[-]", Localization.instance.Get("SORT_ATTR_FIRE"));
            }
            else if (attrtype == AttrType.Air)
            {
                return string.Format("[11d900]{0}[-]", Localization.instance.Get("SORT_ATTR_AIR"));
            }
            else if (attrtype == AttrType.Water)
            {
                return string.Format("[0f9cff]{0}[-]", Localization.instance.Get("SORT_ATTR_WATER"));
            }
            return string.Empty;
        }
        
        /// <summary>
        /// Thumbnail icon sprite name per attribute; anything else falls back to the "all" icon
        /// rather than an empty name.
        /// </summary>
        public static string GetAttributionIconName(AttrType attrtype)
        {
            if (attrtype == AttrType.Earth)
            {
                return "ico_cardthum_earth";
            }
            else if (attrtype == AttrType.Fire)
            {
                return "ico_cardthum_fire";
            }
            else if (attrtype == AttrType.Air)
            {
                return "ico_cardthum_air";
            }
            else if (attrtype == AttrType.Water)
            {
                return "ico_cardthum_water";
            }
            return "ico_cardthum_all";
        }

        /// <summary>
        /// Attack-icon sprite name per attribute; unlike GetAttributionIconName, unknown attributes
        /// return an empty string.
        /// </summary>
        public static string GetAtkAttributionIconName(AttrType attrtype)
        {
            if (attrtype == AttrType.Earth)
            {
                return "ico_atk_earth";
            }
            else if (attrtype == AttrType.Fire)
            {
                return "ico_atk_fire";
            }
            else if (attrtype == AttrType.Air)
            {
                return "ico_atk_air";
            }
            else if (attrtype == AttrType.Water)
            {
                return "ico_atk_water";
            }
            return string.Empty;
        }

        /// <summary>
        /// 카드를 장착 카드슬롯의 hsns를 리턴
        /// 미 장착시 0
        /// </summary>
        public static int GetEquipmentCardChar(int csn)
        {
            foreach (Data.CharCardSlot charCardSlot in dataManager.myCharCardSlotMap.Values)
            {
                if (charCardSlot.slot_ucsn1 == csn || charCardSlot.slot_ucsn2 == csn || charCardSlot.slot_ucsn3 == csn
                     || charCardSlot.slot_ucsn4 == csn || charCardSlot.slot_ucsn5 == csn || charCardSlot.slot_ucsn6 == csn)
                {
                    return charCardSlot.uhsn;
                }
            }
            return 0;
        }
        
        /// <summary>
        /// Comparer that puts available recipes first: an available recipe maps to 1, and comparing
        /// yy to xx reverses the order. Every comparison rescans all owned cards twice through
        /// IsRecipeAvailable.
        /// </summary>
        public static int CompAvailable(Info.InfoCardRecipe x, Info.InfoCardRecipe y)
        {
            int comp = 0;
            int xx = IsRecipeAvailable(x) ? 1 : -1;
            int yy = IsRecipeAvailable(y) ? 1 : -1;
            comp = yy.CompareTo(xx);
            return comp;
        }

        /// <summary>
        /// Sorts the given list in place with List.Sort and returns the same list. The mode
        /// comparer chosen by csp decides first, and the key comparer chosen by cs only breaks its
        /// ties. m_bCard must be assigned before Sort runs, because GrowthMSort_new and EvolMSort
        /// read it.
        /// </summary>
        public static List<Data.Card> sortCard(List<Data.Card> list, CARD_SORT cs, Enum.CSP_MODE csp, Data.Card bCard)
        {
            m_bCard = bCard;
            list.Sort(delegate(Data.Card x, Data.Card y)
            {
                int comp = 0;
                // Only seven CSP_MODE values pick a comparer; any other mode leaves comp at 0, so
                // the list is ordered by cs alone.
                if (csp == Enum.CSP_MODE.CSP_BASECARD_GROWTH)
                {
                    comp = GrowthBSort(x, y);
                }
                else if (csp == Enum.CSP_MODE.CSP_MCARD_GROWTH)
                {
                    comp = GrowthMSort_new(x, y);
                }
                else if (csp == Enum.CSP_MODE.CSP_BASECARD_STRENG)
                {
                    comp = StrengthBSort(x, y);
                }
                else if (csp == Enum.CSP_MODE.CSP_MCARD_STRENG)
                {
                    comp = StrengthMSort(x, y);
                }
                else if (csp == Enum.CSP_MODE.CSP_BASECARD_EVOL)
                {
                    comp = EvolBSort(x, y);
                }
                else if (csp == Enum.CSP_MODE.CSP_MCARD_EVOL)
                {
                    comp = EvolMSort(x, y);
                }
                else if (csp == Enum.CSP_MODE.CSP_BASECARD_AWAKE)
                {
                    comp = AwakeBSort(x, y);
                }

                // A non-zero mode result is final; for example in growth mode all Growth cards
                // precede other cards whatever the chosen key.
                if (comp != 0)
                {
                    return comp;
                }


                if (cs == CARD_SORT.CS_GETTIME)
                {
                    comp = CompCardGetTime(x, y);
                }
                else if (cs == CARD_SORT.CS_ATTRIBUTION)
                {
                    comp = CompCardAttribution(x, y);
                }
                else if (cs == CARD_SORT.CS_RARITYHIGH)
                {
                    comp = CompCardRarityHigh(x, y);
                }
                else if (cs == CARD_SORT.CS_WEAR)
                {
                    comp = CompCardWear(x, y);
                }
                else if (cs == CARD_SORT.CS_LEVELHIGH)
                {
                    comp = CompCardLevelHigh(x, y);
                }
                else if (cs == CARD_SORT.CS_RANKHIGH)
                {
                    comp = CompCardRankHigh(x, y);
                }
                else if (cs == CARD_SORT.CS_ACTIVESKILL)
                {
                    comp = CompCardActiveSkill(x, y);
                }
                else if (cs == CARD_SORT.CS_PASSIVESKILL)
                {
                    comp = CompCardPassiveSkill(x, y);
                }
                else if (cs == CARD_SORT.CS_CARDTYPE)
                {
                    comp = CompCardType(x, y);
                }
                else if (cs == CARD_SORT.CS_HPHIGH)
                {
                    comp = CompCardHPHigh(x, y);
                }
                else if (cs == CARD_SORT.CS_ATKHIGH)
                {
                    comp = CompCardAtkHigh(x, y);
                }
                else if (cs == CARD_SORT.CS_COSTHIGH)
                {
                    comp = CompCardCostHigh(x, y);
                }

                // For a key with no branch here, comp stays 0 and tied cards keep no defined
                // order, since List.Sort is not stable.
                return comp;
            });
            return list;
        }

        /**
         * 성장 가능한것유무로 정렬
         */
        public static int GrowthBSort(Data.Card x, Data.Card y)
        {
            Info.InfoCard xInfo = infoManager.infoCardMap[x.icsn];
            Info.InfoCard yInfo = infoManager.infoCardMap[y.icsn];
            int xx = 1;
            int yy = 1;

            if (xInfo != null && xInfo.is_growth == "Y")
            {
                xx = -1;
            }
            if (yInfo != null && yInfo.is_growth == "Y")
            {
                yy = -1;
            }
            return xx.CompareTo(yy);
        }

        /**
         * 카드타입으로 정렬
         */
        public static int GrowthMSort(Data.Card x, Data.Card y)
        {
            Info.InfoCard xInfo = CardUtil.infoManager.infoCardMap[x.icsn];
            Info.InfoCard yInfo = CardUtil.infoManager.infoCardMap[y.icsn];
            int xx = 1;
            int yy = 1;

            if (xInfo.cardtype == Enum.CardType.Growth)
            {
                xx = -1;
            }
            else if (xInfo.cardtype == Enum.CardType.Normal)
            {
                if (CardUtil.GetEquipmentCardChar(x.ucsn) > 0)
                {
                    xx = 2;
                }
                else
                {
                    xx = 0;
                }
            }
            if (yInfo.cardtype == Enum.CardType.Growth)
            {
                yy = -1;
            }
            else if (yInfo.cardtype == Enum.CardType.Normal)
            {
                if (CardUtil.GetEquipmentCardChar(y.ucsn) > 0)
                {
                    yy = 2;
                }
                else
                {
                    yy = 0;
                }
            }
            int com = xx.CompareTo(yy);
            if (xx == -1 && yy == -1)
            {
                com = CompCardRarityHigh(x, y);
            }
            return com;
        }
        
        /**
         * 카드타입으로 정렬
         */
        public static int GrowthMSort_new(Data.Card x, Data.Card y)
        {
            Info.InfoCard xInfo = CardUtil.infoManager.infoCardMap[x.icsn];
            Info.InfoCard yInfo = CardUtil.infoManager.infoCardMap[y.icsn];
            int xx = 1;
            int yy = 1;

            if (xInfo.cardtype == Enum.CardType.Growth)
            {
                xx = -1;
            }
            else if (CardUtil.GetEquipmentCardChar(x.ucsn) != 0)
            {
                xx = 2;
            }
            if (yInfo.cardtype == Enum.CardType.Growth)
            {
                yy = -1;
            }
            else if (CardUtil.GetEquipmentCardChar(y.ucsn) != 0)
            {
                yy = 2;
            }
            int com = xx.CompareTo(yy);

            // m_bCard is dereferenced only on a tie, so it must be non-null whenever two cards
            // land in the same group.
            if (com == 0)
            {
                int xAttr = 0;
                int yAttr = 0;

                AttrType originAttr = CardUtil.infoManager.infoCardMap[m_bCard.icsn].attrtype;

                // The base card's attribute ranks -1, then Earth 1, Fire 2, Air 3 and Water 4; any
                // other attribute keeps 0, between the base attribute and Earth. Example with a
                // Fire base: two Growth cards, Fire and Water, get -1 and 4, so the Fire one comes
                // first.
                if (xInfo.attrtype == originAttr)
                {
                    xAttr = -1;
                }
                else
                {
                    if (xInfo.attrtype == AttrType.Earth)
                    {
                        xAttr = 1;
                    }
                    else if (xInfo.attrtype == AttrType.Fire)
                    {
                        xAttr = 2;
                    }
                    else if (xInfo.attrtype == AttrType.Air)
                    {
                        xAttr = 3;
                    }
                    else if (xInfo.attrtype == AttrType.Water)
                    {
                        xAttr = 4;
                    }
                }
                if (yInfo.attrtype == originAttr)
                {
                    yAttr = -1;
                }
                else
                {
                    if (yInfo.attrtype == AttrType.Earth)
                    {
                        yAttr = 1;
                    }
                    else if (yInfo.attrtype == AttrType.Fire)
                    {
                        yAttr = 2;
                    }
                    else if (yInfo.attrtype == AttrType.Air)
                    {
                        yAttr = 3;
                    }
                    else if (yInfo.attrtype == AttrType.Water)
                    {
                        yAttr = 4;
                    }
                }
                com = xAttr.CompareTo(yAttr);

                if (com == 0)
                {
                    // Within the same group and attribute, Growth cards go highest rarity first.
                    // Non-Growth cards have their arguments swapped, which sorts them lowest
                    // rarity first (then every tie-break in that chain is reversed too).
                    if (xx == -1 && yy == -1)
                    {
                        com = CompCardRarityHigh(x, y);
                    }
                    if (xx > 0 && yy > 0)
                    {
                        com = CompCardRarityHigh(y, x);
                    }
                }
            }

            return com;
        }

        /// <summary>
        /// Cards whose info has is_strengthen "Y" sort first; a null info record is not checked
        /// here.
        /// </summary>
        public static int StrengthBSort(Data.Card x, Data.Card y)
        {
            Info.InfoCard xInfo = infoManager.infoCardMap[x.icsn];
            Info.InfoCard yInfo = infoManager.infoCardMap[y.icsn];
            int xx = 1;
            int yy = 1;

            if (xInfo.is_strengthen == "Y")
            {
                xx = -1;
            }
            if (yInfo.is_strengthen == "Y")
            {
                yy = -1;
            }
            return xx.CompareTo(yy);
        }

        /// <summary>
        /// Strengthen materials sort lowest rarity first, then by the attribute chain.
        /// </summary>
        public static int StrengthMSort(Data.Card x, Data.Card y)
        {
            return CompCardRarityLow(x, y);
        }

        /// <summary>
        /// Three groups: evolvable cards that are ready (max rank and level at level_max) come
        /// first (-1), evolvable cards not yet ready come next (0), and cards that cannot evolve
        /// come last (1). A rarity of 6 or more counts as not evolvable.
        /// </summary>
        public static int EvolBSort(Data.Card x, Data.Card y)
        {
            Info.InfoCard xInfo = infoManager.infoCardMap[x.icsn];
            Info.InfoCard yInfo = infoManager.infoCardMap[y.icsn];
            int xx = 1;
            int yy = 1;

            if (xInfo.is_evolution == "Y" && xInfo.rarity < 6)
            {
                if (IsMaxStrengthen(x) && x.level >= x.level_max)
                {
                    xx = -1;
                }
                else
                {
                    xx = 0;
                }
            }

            if (yInfo.is_evolution == "Y" && yInfo.rarity < 6)
            {
                if (IsMaxStrengthen(y) && y.level >= y.level_max)
                {
                    yy = -1;
                }
                else
                {
                    yy = 0;
                }
            }
            return xx.CompareTo(yy);
        }

        /// <summary>
        /// Same grouping as EvolBSort, except that ready cards whose rarity equals the base card's
        /// rarity get -2 and lead. With no base card set, every pair ties and the key comparer
        /// alone decides.
        /// </summary>
        public static int EvolMSort(Data.Card x, Data.Card y)
        {
            if (m_bCard == null)
                return 0;

            Info.InfoCard bInfo = infoManager.infoCardMap[m_bCard.icsn];
            Info.InfoCard xInfo = infoManager.infoCardMap[x.icsn];
            Info.InfoCard yInfo = infoManager.infoCardMap[y.icsn];
            int xx = 1;
            int yy = 1;

            if (xInfo.is_evolution == "Y" && xInfo.rarity < 6)
            {
                if (IsMaxStrengthen(x) && x.level >= x.level_max)
                {
                    if(bInfo.rarity == xInfo.rarity)
                    {
                        xx = -2;
                    }else
                    {
                        xx = -1;
                    }
                }
                else
                {
                    xx = 0;
                }
            }
            if (yInfo.is_evolution == "Y" && yInfo.rarity < 6)
            {
                if (IsMaxStrengthen(y) && y.level >= y.level_max)
                {
                    if (bInfo.rarity == yInfo.rarity)
                    {
                        yy = -2;
                    }
                    else
                    {
                        yy = -1;
                    }
                }
                else
                {
                    yy = 0;
                }
            }
            return xx.CompareTo(yy);
        }
        
        /// <summary>
        /// Cards with an awakening chain that are not fully awakened come first (-2), fully
        /// awakened ones next (-1), and cards without a chain last (1).
        /// </summary>
        public static int AwakeBSort(Data.Card x, Data.Card y)
        {
            Info.InfoCard xInfo = infoManager.infoCardMap[x.icsn];
            Info.InfoCard yInfo = infoManager.infoCardMap[y.icsn];
            int xx = 1;
            int yy = 1;

            if (xInfo.icasn > 0)
            {
                if (IsMaxAwaken(x))
                {
                    xx = -1;
                }
                else
                {
                    xx = -2;
                }
            }

            if (yInfo.icasn > 0)
            {
                if (IsMaxAwaken(y))
                {
                    yy = -1;
                }
                else
                {
                    yy = -2;
                }
            }

            return xx.CompareTo(yy);
        }

        /// <summary>
        /// Newest first by create_time, then ascending user serial. This is the final tie-break of
        /// the whole Post* chain.
        /// </summary>
        public static int CompCardGetTime(Data.Card x, Data.Card y)
        {
            int com = 0;
            com = y.create_time.CompareTo(x.create_time);
            if (com == 0)
            {
                com = x.ucsn.CompareTo(y.ucsn);
            }
            return com;
        }
        /// <summary>
        /// Attribute in ascending enum order, then PostCompCardRarityHigh.
        /// </summary>
        public static int CompCardAttribution(Data.Card x, Data.Card y)
        {
            int com = 0;
            Info.InfoCard xInfo = infoManager.infoCardMap[x.icsn];
            Info.InfoCard yInfo = infoManager.infoCardMap[y.icsn];
            // When either info record is null the comparer returns -1 whichever argument it is;
            // the same pattern appears in the other info-based comparers below.
            if (xInfo == null || yInfo == null)
                return -1;
            com = xInfo.attrtype.CompareTo(yInfo.attrtype);
            if (com == 0)
            {
                com = PostCompCardRarityHigh(x, y);
            }
            return com;
        }
        /// <summary>
        /// Highest rarity first (y compared to x), then the attribute chain.
        /// </summary>
        public static int CompCardRarityHigh(Data.Card x, Data.Card y)
        {
            int com = 0;
            Info.InfoCard xInfo = infoManager.infoCardMap[x.icsn];
            Info.InfoCard yInfo = infoManager.infoCardMap[y.icsn];
            if (xInfo == null || yInfo == null)
                return -1;
            com = yInfo.rarity.CompareTo(xInfo.rarity);
            if (com == 0)
            {
                com = PostCompCardAttribution(x, y);
            }
            return com;
        }

        /// <summary>
        /// Lowest rarity first, then the attribute chain; StrengthMSort uses it.
        /// </summary>
        public static int CompCardRarityLow(Data.Card x, Data.Card y)
        {
            int com = 0;
            Info.InfoCard xInfo = infoManager.infoCardMap[x.icsn];
            Info.InfoCard yInfo = infoManager.infoCardMap[y.icsn];
            if (xInfo == null || yInfo == null)
                return -1;
            com = xInfo.rarity.CompareTo(yInfo.rarity);
            if (com == 0)
            {
                com = PostCompCardAttribution(x, y);
            }
            return com;
        }

        /// <summary>
        /// Orders equipped cards by hero and slot, unequipped cards last. The key is slot.ihsn × 10
        /// + slot position (1–6), and unequipped cards keep 10000. Example: slot 2 of hero info
        /// serial 3 gives 32, which sorts before slot 1 of hero 4 at 41. Only the player's own
        /// slots are scanned, and if a card appears in several slot records the last one scanned
        /// wins.
        /// </summary>
        public static int CompCardWear(Data.Card x, Data.Card y)
        {
            int com = 0;
            int xIndex = 10000;
            foreach (Data.CharCardSlot slot in CardUtil.dataManager.myCharCardSlotMap.Values)
            {
                if (slot.slot_ucsn1 == x.ucsn)
                {
                    xIndex = slot.ihsn * SKILL_LV_MAX + 1;
                }
                else if (slot.slot_ucsn2 == x.ucsn)
                {
                    xIndex = slot.ihsn * SKILL_LV_MAX + 2;
                }
                else if (slot.slot_ucsn3 == x.ucsn)
                {
                    xIndex = slot.ihsn * SKILL_LV_MAX + 3;
                }
                else if (slot.slot_ucsn4 == x.ucsn)
                {
                    xIndex = slot.ihsn * SKILL_LV_MAX + 4;
                }
                else if (slot.slot_ucsn5 == x.ucsn)
                {
                    xIndex = slot.ihsn * SKILL_LV_MAX + 5;
                }
                else if (slot.slot_ucsn6 == x.ucsn)
                {
                    xIndex = slot.ihsn * SKILL_LV_MAX + 6;
                }
            }

            int yIndex = 10000;
            foreach (Data.CharCardSlot slot in CardUtil.dataManager.myCharCardSlotMap.Values)
            {
                if (slot.slot_ucsn1 == y.ucsn)
                {
                    yIndex = slot.ihsn * SKILL_LV_MAX + 1;
                }
                else if (slot.slot_ucsn2 == y.ucsn)
                {
                    yIndex = slot.ihsn * SKILL_LV_MAX + 2;
                }
                else if (slot.slot_ucsn3 == y.ucsn)
                {
                    yIndex = slot.ihsn * SKILL_LV_MAX + 3;
                }
                else if (slot.slot_ucsn4 == y.ucsn)
                {
                    yIndex = slot.ihsn * SKILL_LV_MAX + 4;
                }
                else if (slot.slot_ucsn5 == y.ucsn)
                {
                    yIndex = slot.ihsn * SKILL_LV_MAX + 5;
                }
                else if (slot.slot_ucsn6 == y.ucsn)
                {
                    yIndex = slot.ihsn * SKILL_LV_MAX + 6;
                }
            }
            com = xIndex.CompareTo(yIndex);

            if (com == 0)
            {
                com = PostCompCardAttribution(x, y);
            }
            return com;
        }

        /// <summary>
        /// Highest level first, then the attribute chain.
        /// </summary>
        public static int CompCardLevelHigh(Data.Card x, Data.Card y)
        {
            int com = 0;
            com = y.level.CompareTo(x.level);
            if (com == 0)
            {
                com = PostCompCardAttribution(x, y);
            }
            return com;
        }

        /// <summary>
        /// Highest rank first, then the attribute chain.
        /// </summary>
        public static int CompCardRankHigh(Data.Card x, Data.Card y)
        {
            int com = 0;
            com = y.rank.CompareTo(x.rank);
            if (com == 0)
            {
                com = PostCompCardAttribution(x, y);
            }
            return com;
        }
        /// <summary>
        /// Ascending numeric skillType, with cards whose skill lookup tests false mapped to
        /// int.MaxValue so they come last. The result is a difference rather than -1/0/1, which
        /// List.Sort accepts.
        /// </summary>
        public static int CompCardActiveSkill(Data.Card x, Data.Card y)
        {
            int com = 0;
            Info.InfoSkill xInfo = infoManager.infoSkillMap[x.issn];
            Info.InfoSkill yInfo = infoManager.infoSkillMap[y.issn];
            int xValue = (xInfo) ? (int)xInfo.skillType : int.MaxValue;
            int yValue = (yInfo) ? (int)yInfo.skillType : int.MaxValue;
            com = xValue - yValue;
            if (com == 0)
            {
                com = PostCompCardAttribution(x, y);
            }
            return com;
        }
        public static int CompCardPassiveSkill(Data.Card x, Data.Card y)
        {
            int com = 0;
            Info.InfoSkill xInfo = infoManager.infoSkillMap[x.issn];
            Info.InfoSkill yInfo = infoManager.infoSkillMap[y.issn];
            // Subtracting from SKILL_LV_MAX reverses the order, so a higher skillType sorts first.
            // Example: skillType 3 gives 7 and skillType 1 gives 9, so type 3 comes first. Missing
            // skills still go last.
            int xValue = (xInfo) ? SKILL_LV_MAX - (int)xInfo.skillType : int.MaxValue;
            int yValue = (yInfo) ? SKILL_LV_MAX - (int)yInfo.skillType : int.MaxValue;
            com = xValue - yValue;
            if (com == 0)
            {
                com = PostCompCardAttribution(x, y);
            }
            return com;
        }
        /// <summary>
        /// Descending CardType enum value, then the attribute chain.
        /// </summary>
        public static int CompCardType(Data.Card x, Data.Card y)
        {
            int com = 0;
            Info.InfoCard xInfo = infoManager.infoCardMap[x.icsn];
            Info.InfoCard yInfo = infoManager.infoCardMap[y.icsn];
            if (xInfo == null || yInfo == null)
                return -1;
            com = yInfo.cardtype.CompareTo(xInfo.cardtype);
            if (com == 0)
            {
                com = PostCompCardAttribution(x, y);
            }
            return com;
        }
        /// <summary>
        /// Highest hp first, then the attribute chain.
        /// </summary>
        public static int CompCardHPHigh(Data.Card x, Data.Card y)
        {
            int com = 0;
            com = y.hp.CompareTo(x.hp);
            if (com == 0)
            {
                com = PostCompCardAttribution(x, y);
            }
            return com;
        }
        /// <summary>
        /// Highest atk first, then the attribute chain.
        /// </summary>
        public static int CompCardAtkHigh(Data.Card x, Data.Card y)
        {
            int com = 0;
            com = y.atk.CompareTo(x.atk);
            if (com == 0)
            {
                com = PostCompCardAttribution(x, y);
            }
            return com;
        }
        /// <summary>
        /// Highest info cost first, then the attribute chain.
        /// </summary>
        public static int CompCardCostHigh(Data.Card x, Data.Card y)
        {
            int com = 0;
            Info.InfoCard xInfo = infoManager.infoCardMap[x.icsn];
            Info.InfoCard yInfo = infoManager.infoCardMap[y.icsn];
            if (xInfo == null || yInfo == null)
                return -1;
            com = yInfo.cost.CompareTo(xInfo.cost);
            if (com == 0)
            {
                com = PostCompCardAttribution(x, y);
            }
            return com;
        }
        /// <summary>
        /// Link in the shared tie-break chain: attribute (PostCompCardAttribution), then rarity
        /// high, level high, info serial high, newest create_time and finally ascending user
        /// serial.
        /// </summary>
        public static int PostCompCardRarityHigh(Data.Card x, Data.Card y)
        {
            Info.InfoCard xInfo = infoManager.infoCardMap[x.icsn];
            Info.InfoCard yInfo = infoManager.infoCardMap[y.icsn];
            if (xInfo == null || yInfo == null)
                return -1;
            int com = yInfo.rarity.CompareTo(xInfo.rarity);
            if (com == 0)
            {
                com = PostCompCardLevelHigh(x, y);
            }
            return com;
        }
        /// <summary>
        /// Highest level first; it needs no info lookup, so it never returns the -1 fallback.
        /// </summary>
        public static int PostCompCardLevelHigh(Data.Card x, Data.Card y)
        {
            int com = y.level.CompareTo(x.level);
            if (com == 0)
            {
                com = PostCompCardInfoSNHigh(x, y);
            }
            return com;
        }
        /// <summary>
        /// Highest info serial first, then CompCardGetTime.
        /// </summary>
        public static int PostCompCardInfoSNHigh(Data.Card x, Data.Card y)
        {
            int com = y.icsn.CompareTo(x.icsn);
            if (com == 0)
            {
                com = CompCardGetTime(x, y);
            }
            return com;
        }
        /// <summary>
        /// Entry point of the tie-break chain used by most key comparers; attribute ascending, then
        /// PostCompCardRarityHigh.
        /// </summary>
        public static int PostCompCardAttribution(Data.Card x, Data.Card y)
        {
            Info.InfoCard xInfo = infoManager.infoCardMap[x.icsn];
            Info.InfoCard yInfo = infoManager.infoCardMap[y.icsn];
            if (xInfo == null || yInfo == null)
                return -1;
            int com = xInfo.attrtype.CompareTo(yInfo.attrtype);
            if (com == 0)
            {
                com = PostCompCardRarityHigh(x, y);
            }
            return com;
        }

        /// <summary>
        /// Sorts the collection view in place and returns the same list. The order is attribute
        /// ascending, then type group, then lowest rarity, then lowest info serial.
        /// </summary>
        public static List<Data.Card> SortCardCollection(List<Data.Card> list)
        {
            list.Sort(CompAttrCardCollection);
            return list;
        }

        public static int CompAttrCardCollection(Data.Card x, Data.Card y)
        {
            int com = 0;
            Info.InfoCard xInfo = infoManager.infoCardMap[x.icsn];
            Info.InfoCard yInfo = infoManager.infoCardMap[y.icsn];
            if (xInfo == null || yInfo == null)
                return -1;
            com = xInfo.attrtype.CompareTo(yInfo.attrtype);
            if (com == 0)
            {
                com = CompTypeCardCollection(x, y);
            }
            return com;
        }

        public static int CompTypeCardCollection(Data.Card x, Data.Card y)
        {
            int com = 0;
            Info.InfoCard xInfo = infoManager.infoCardMap[x.icsn];
            Info.InfoCard yInfo = infoManager.infoCardMap[y.icsn];
            if (xInfo == null || yInfo == null)
                return -1;
            // Clamping the CardType value to 0..1 splits cards into two groups: enum value 0, and
            // everything above it. Example: types with values 2 and 4 both become 1 and tie, so
            // rarity decides between them.
            com = Mathf.Clamp((int)xInfo.cardtype, 0, 1).CompareTo(Mathf.Clamp((int)yInfo.cardtype, 0, 1));
            if (com == 0)
            {
                com = CompRarityLowCardCollection(x, y);
            }
            return com;
        }

        public static int CompRarityLowCardCollection(Data.Card x, Data.Card y)
        {
            Info.InfoCard xInfo = infoManager.infoCardMap[x.icsn];
            Info.InfoCard yInfo = infoManager.infoCardMap[y.icsn];
            if (xInfo == null || yInfo == null)
                return -1;
            int com = xInfo.rarity.CompareTo(yInfo.rarity);
            if (com == 0)
            {
                com = CompInfoSNLowCardCollection(x, y);
            }
            return com;
        }

        public static int CompInfoSNLowCardCollection(Data.Card x, Data.Card y)
        {
            // Final key of the collection chain; cards with the same info serial compare equal.
            return x.icsn.CompareTo(y.icsn);
        }

        /// <summary>
        /// Still newest create_time first; only the user-serial tie-break is reversed compared with
        /// CompCardGetTime.
        /// </summary>
        public static int CompCardGetReverseTime(Data.Card x, Data.Card y)
        {
            int com = 0;
            com = y.create_time.CompareTo(x.create_time);
            if (com == 0)
            {
                com = y.ucsn.CompareTo(x.ucsn);
            }
            return com;
        }

        /// <summary>
        /// Lowest rank first; equal ranks go to the attribute chain.
        /// </summary>
        public static int CompCardRankLow(Data.Card x, Data.Card y)
        {
            if (x.rank == y.rank)
                return PostCompCardAttribution(x, y);
            else
                return x.rank.CompareTo(y.rank);
        }

        /// <summary>
        /// Lowest info cost first, then the attribute chain.
        /// </summary>
        public static int CompCardCostLow(Data.Card x, Data.Card y)
        {
            Info.InfoCard xInfo = infoManager.infoCardMap[x.icsn];
            Info.InfoCard yInfo = infoManager.infoCardMap[y.icsn];
            if (xInfo == null || yInfo == null)
                return -1;
            int com = xInfo.cost.CompareTo(yInfo.cost);
            if (com == 0)
            {
                com = PostCompCardAttribution(x, y);
            }
            return com;
        }

        /// <summary>
        /// Lowest level first, then the attribute chain.
        /// </summary>
        public static int CompCardLevelLow(Data.Card x, Data.Card y)
        {
            int com = 0;
            com = x.level.CompareTo(y.level);
            if (com == 0)
            {
                com = PostCompCardAttribution(x, y);
            }
            return com;
        }

        /// <summary>
        /// Lowest atk first, then the attribute chain.
        /// </summary>
        public static int CompCardAtkLow(Data.Card x, Data.Card y)
        {
            int com = 0;
            com = x.atk.CompareTo(y.atk);
            if (com == 0)
            {
                com = PostCompCardAttribution(x, y);
            }
            return com;
        }

        /// <summary>
        /// Lowest hp first, then the attribute chain.
        /// </summary>
        public static int CompCardHPLow(Data.Card x, Data.Card y)
        {
            int com = 0;
            com = x.hp.CompareTo(y.hp);
            if (com == 0)
            {
                com = PostCompCardAttribution(x, y);
            }
            return com;
        }

        /// <summary>
        /// Grade effect image name for rarity 1..6; any other rarity returns an empty string.
        /// </summary>
        public static string GetGradeImg(int rarity)
        {
            if (rarity == 1)
            {
                return "eff_normal";
            }
            else if (rarity == 2)
            {
                return "eff_normal+";
            }
            else if (rarity == 3)
            {
                return "eff_rare";
            }
            else if (rarity == 4)
            {
                return "eff_rare+";
            }
            else if (rarity == 5)
            {
                return "eff_super_rare";
            }
            else if (rarity == 6)
            {
                return "eff_super_rare+";
            }
            return string.Empty;
        }

        /// <summary>
        /// Guards with ContainsKey, so an unknown skill serial yields an empty string instead of an
        /// indexer lookup.
        /// </summary>
        public static string GetCardSkillImg(int skillSN)
        {
            if(infoManager.infoSkillMap.ContainsKey(skillSN))
            {
                return infoManager.infoSkillMap[skillSN].thumbnail;
            }
            return string.Empty;

        }

        /// <summary>
        /// Takes a card info serial rather than a skill serial and returns the card's thumbnail
        /// name; a missing info record yields an empty string.
        /// </summary>
        public static string GetCardSkillImg2(int infoSN)
        {
            string imgName = string.Empty;
            Info.InfoCard card = infoManager.infoCardMap[infoSN];
            if (card != null)
            {
                imgName = GetCardThumbnailName(card.filename);
            }
            return imgName;
        }

        public static string GetCardThumbnailName(string filename)
        {
            // Replaces every "card_" in the name and forces a .jpg extension. Example:
            // "card_0101.png" becomes "cardthumb_0101.jpg", and a name without an extension simply
            // gets ".jpg" appended.
            return Path.ChangeExtension(filename.Replace("card_", "cardthumb_"), ".jpg");
        }
        

        // exp bar
        public static float GetCardExpRatio(Data.Card cData)
        {
            // Fill ratio of the exp bar within the current level band. Example: thresholds 100
            // (level 2) and 250 (level 3), a level-2 card with 120 exp: needExp = 150 and
            // curNextExp = 130, giving (150 − 130) / 150 ≈ 0.13. It expects cData.level to agree
            // with cData.exp.
            Info.InfoCard info_c = infoManager.infoCardMap[cData.icsn];
            int needExp = getNeedExpForLevel((cData.level + 1), info_c.rarity);
            int curNextExp = getNeedExpForNextLevel(cData.exp, info_c.rarity);
            return ((float)(needExp - curNextExp)/(float)needExp);
        }

        /// <summary>
        /// Returns the owned card's skill only when it matches the requested kind, Smash for active
        /// and Passive for passive; otherwise null. It also returns null for a serial not in the
        /// player's card map.
        /// </summary>
        public static Info.InfoSkill GetCardSkill(int cardSN, bool bActive)
        {
            Data.Card cData = null;
            if (dataManager.myCardMap.ContainsKey(cardSN))
                cData = dataManager.myCardMap[cardSN];

            if (cData == null)
                return null;

            Info.InfoSkill info_s = infoManager.infoSkillMap[cData.issn];
            if (info_s)
            {
                if (bActive && info_s.skillType != Battle.SkillType.Smash)
                    info_s = null;
                if (!bActive && info_s.skillType != Battle.SkillType.Passive)
                    info_s = null;
            }
            return info_s;
        }

        /// <summary>
        /// Same filtering as GetCardSkill, but starting from a card info serial, so it works for
        /// cards the player does not own.
        /// </summary>
        public static Info.InfoSkill GetCardSkillByInfoSN(int infoSN, bool bActive)
        {
            Info.InfoCard infoCard = infoManager.infoCardMap[infoSN];
            if (!infoCard)
                return null;

            Info.InfoSkill info_s = infoManager.infoSkillMap[infoCard.issn];
            if (info_s)
            {
                if (bActive && info_s.skillType != Battle.SkillType.Smash)
                    info_s = null;
                if (!bActive && info_s.skillType != Battle.SkillType.Passive)
                    info_s = null;
            }
            return info_s;
        }

        public static Info.InfoSkill GetInfoSkill(Data.Card card)
        {
            return infoManager.infoSkillMap[Data.Card.Get_issn(card)];
        }

        public static Enum.CardSkillCategory GetSkillType(Data.Card card)
        {
            return Info.InfoSkill.Get_skillCat(infoManager.infoSkillMap[Data.Card.Get_issn(card)]);
        }
        
        /// <summary>
        /// Counts only cards in the normal state, so cards in mail or trade do not use up capacity.
        /// </summary>
        public static int GetMyCardCnt()
        {
            int cnt = 0;
            foreach (Data.Card card in CardUtil.dataManager.myCardMap.Values)
            {
                if (card.state == CARDSTATE_NORMAL)
                    cnt++;
            }
            return cnt;
        }
        
        /// <summary>
        /// True when capacity is already full, i.e. the count is at or above the cap.
        /// </summary>
        public static bool IsExceedCard()
        {
            return (GetMyCardCnt() >= dataManager.myUser.card_maxcnt);
        }

        /// <summary>
        /// True when adding cnt cards would go over the cap. Example: cap 100 with 98 cards: cnt 2
        /// gives 100 &gt; 100, false; cnt 3 gives true.
        /// </summary>
        public static bool IsExceedCard(int cnt)
        {
            return (GetMyCardCnt() + cnt) > dataManager.myUser.card_maxcnt;
        }

        /// <summary>
        /// Drops every card whose state is mail or trade from the local card map.
        /// </summary>
        public static void RemoveCardsInMail()
        {
            List<Data.Card> l_urgentCards = new List<Data.Card>();
            foreach(Data.Card card in dataManager.myCardMap.Values)
            {
                if (card.state > 0)
                {
                    l_urgentCards.Add(card);
                }
            }
            // Removal happens after the scan, so the map is not modified while its Values are
            // being enumerated.
            foreach (Data.Card card in l_urgentCards)
            {
                dataManager.myCardMap.Remove(card.ucsn);
            }
        }

        /// <summary>
        /// Capacity expansion flow. The code checks the game-wide limit, looks up the price row
        /// keyed by the current cap, and shows a charge popup. On confirm it checks funds and sends
        /// ReqExtendMaxCard, then applies the server's new cap and currency balance. The answer
        /// callback always runs OnRcvMsg and refreshes any open GachaResultUI, whether or not the
        /// request succeeded.
        /// </summary>
        public static void ExtendMaxCard(GameObject go, UIEventListener.VoidDelegate OnRcvMsg)
        {
            if (dataManager.myUser.card_maxcnt >= infoManager.infoGame.cardLimitCnt)
            {
                CommonOkPopup.Show(GetScript("CARD_EXCEED_EXPAND_ALREADY_MAX"));
                return;
            }
            string title = GetScript("CARD_EXCEED_EXPAND_MSG1");
            // The alternative title is used while the cap still exceeds the number of cards in the
            // map, i.e. when there is free space left.
            if (dataManager.myUser.card_maxcnt > dataManager.myCardMap.Count)
            {
                title = GetScript("CARD_EXCEED_EXPAND_MSG1_1");
            }
            // Expansion prices are keyed by the current cap, so a cap with no row is treated as
            // already maxed.
            Info.InfoInventoryExpand ieInfo = infoManager.infoInventoryExpandMap[dataManager.myUser.card_maxcnt];
            if (ieInfo == null)
            {
                CommonOkPopup.Show(GetScript("CARD_EXCEED_EXPAND_ALREADY_MAX"));
                return;
            }

            string msg = FormatScript("CARD_EXCEED_EXPAND_MSG2", dataManager.myUser.card_maxcnt, dataManager.myUser.card_maxcnt + ieInfo.add_amt, infoManager.infoGame.cardLimitCnt);
            CommonChargePopup.Show(title, msg, ieInfo.d_gold, ieInfo.d_cash, GetScript("COMMON_EXPAND"), () =>
            {
                // Gold is tried first when the row has a gold price and the check passes;
                // otherwise cash is checked. If neither passes, no request is sent. The request
                // itself carries only the current cap.
                bool useGold = (ieInfo.d_gold > 0 && ItemShopUtil.CheckMoney(Enum.MoneyType.Gold, ieInfo.d_gold));
                if (useGold || (ieInfo.d_cash > 0 && ItemShopUtil.CheckMoney(Enum.MoneyType.Cash, ieInfo.d_cash)))
                {
                    Msg.Card.ReqExtendMaxCard reqData = new Msg.Card.ReqExtendMaxCard(
                        dataManager.myUser.card_maxcnt);
                    dataManager.Request<Msg.Card.ReqExtendMaxCard>(reqData,
                        delegate(string serverFile, Msg.Card.ReqExtendMaxCard requestData, string answerData, string error)
                        {
                            Msg.Card.AnsExtendMaxCard msgData = Msg.Card.AnsExtendMaxCard.Parse(answerData);
                            if (msgData.msgCode > 0)
                            {
                                //Achievements
                                CHPlugin.GetInstance().SaveGPSData(msgData.AchievementType, msgData.AchievementID, msgData.AchievementVal);
                                // The server's counts replace local values instead of adding
                                // add_amt locally, keeping the client in step with the server.
                                dataManager.myUser.card_maxcnt = msgData.c_cnt;
                                // Only one currency is updated: cash if the answer reports a cash
                                // charge, otherwise gold if it reports a gold charge.
                                if (msgData.d_cash > 0)
                                    dataManager.myUser.cash = msgData.c_cash;
                                else if (msgData.d_gold > 0)
                                    dataManager.myUser.gold = msgData.c_gold;

                                uiManager.headerUI.Refresh();

                                string strFinalPop = GetScript("CARD_EXCEED_EXPAND_MAX_CARD");
                                strFinalPop = string.Format(strFinalPop, dataManager.myUser.card_maxcnt);
                                CommonOkPopup.Show(strFinalPop);

                            }
                            else
                            {
                                CommonOkPopup.Show(GetScript("COMMON_ERROR"), msgData.msgStr, null);
                            }

                            // Runs after both success and error answers, so callers can refresh
                            // their view either way.
                            if (OnRcvMsg != null)
                            {
                                OnRcvMsg(go);
                            }
                            GachaResultUI gUI = popupManager.popupPanel.GetComponentInChildren<GachaResultUI>();
                            if (gUI != null)
                            {
                                gUI.SetButtons();
                            }

                        }
                    );
                }
            },
            null
            );
        }

        /// <summary>
        /// Builds a new card rather than changing cData; its user serial is 0, its exp and stats
        /// are recomputed, and the new level is still clamped to the card's maximum.
        /// </summary>
        public static Data.Card ChangeCardLevel(Data.Card cData, int increaseLevel)
        {
            return CreateCardByInfoSN(cData.icsn, cData.level + increaseLevel, cData.rank, cData.skill_lv);
        }

        public static Data.Card CreateCardByInfoSN(int icsn)
        {
            // Fresh template card: level 1, rank 0 and skill level 1 (clamped into the skill's
            // range).
            return CreateCardByInfoSN(icsn, 1, 0, 1);
        }

        public static Data.Card CreateCardByInfoSNMaxLv(int icsn)
        {
            // Template at the highest reachable level, which is 1 for non-Normal types.
            int maxLevel = GetMaxLevel(icsn);
            return CreateCardByInfoSN(icsn, maxLevel, 0, 1);
        }

        /// <summary>
        /// Builds a stand-alone card from the info table. The level is clamped to the card's max,
        /// exp is set to the level's cumulative threshold, and the skill level is clamped into the
        /// skill's range. Atk and hp come from the growth-rate and strengthen tables. The result
        /// has ucsn 0 and usn 0, so it is not tied to any stored card or user; it returns null for
        /// an unknown info serial.
        /// </summary>
        public static Data.Card CreateCardByInfoSN(int icsn, int level, int rank = 0, int skillLevel = 1)
        {
            Info.InfoCard infoCard = infoManager.infoCardMap[icsn];
            if (infoCard == null)
                return null;

            int maxLevel = GetMaxLevel(icsn);
            level = Mathf.Min(level, maxLevel);

            int issn = 0;
            int skill_lv = 0;
            // The skill is attached only when skillLevel is positive and the card has one;
            // otherwise issn and skill_lv stay 0. Example: lv_min 1, lv_max 10 and skillLevel 15
            // give skill_lv 10.
            if (skillLevel > 0 && infoCard.issn > 0)
            {
                Info.InfoSkill infoSkill = infoManager.infoSkillMap[infoCard.issn];
                if (infoSkill != null)
                {
                    int minLevel = infoSkill.lv_min;
                    int maxSkillLevel = infoSkill.lv_max;

                    skill_lv = Mathf.Clamp(skillLevel, minLevel, maxSkillLevel);
                    issn = infoCard.issn;
                }
            }

            Data.Card cData = new Data.Card();
            cData.ucsn = 0;
            cData.icsn = icsn;
            cData.usn = 0;

            cData.exp = GetNeedAccExpForLevel(level, infoCard.rarity);
            cData.level = level;

            // Row key equal to the Normal-card max level (10 + 10 × rarity), so growthRateMax is
            // the coefficient at max level. growthRateCur is the row for the clamped current
            // level. Example: rarity 2 uses row 30.
            int growthRateSN = CardUtil.SKILL_LV_MAX + infoCard.rarity * CardUtil.SKILL_LV_MAX;
            float growthRateMaxCoefficient = 0f;
            float growthRateCurCoefficient = 0f;
            Info.InfoCardGrowthRate growthRateMax = infoManager.infoCardGrowthRateMap[growthRateSN];
            Info.InfoCardGrowthRate growthRateCur = infoManager.infoCardGrowthRateMap[level];
            // If either row is missing, both coefficients stay 0 and only warnings are logged, so
            // atk and hp come out as 0 (plus nothing from rank).
            if (growthRateMax && growthRateCur)
            {
                if (infoCard.rarity == 1)
                {
                    growthRateMaxCoefficient = growthRateMax.rarity1;
                    growthRateCurCoefficient = growthRateCur.rarity1;
                }
                else if (infoCard.rarity == 2)
                {
                    growthRateMaxCoefficient = growthRateMax.rarity2;
                    growthRateCurCoefficient = growthRateCur.rarity2;
                }
                else if (infoCard.rarity == 3)
                {
                    growthRateMaxCoefficient = growthRateMax.rarity3;
                    growthRateCurCoefficient = growthRateCur.rarity3;
                }
                else if (infoCard.rarity == 4)
                {
                    growthRateMaxCoefficient = growthRateMax.rarity4;
                    growthRateCurCoefficient = growthRateCur.rarity4;
                }
                else if (infoCard.rarity == 5)
                {
                    growthRateMaxCoefficient = growthRateMax.rarity5;
                    growthRateCurCoefficient = growthRateCur.rarity5;
                }
                else if (infoCard.rarity == 6)
                {
                    growthRateMaxCoefficient = growthRateMax.rarity6;
                    growthRateCurCoefficient = growthRateCur.rarity6;
                }
            }
            else
            {
                if (!growthRateMax)
                {
                    Debug.LogWarning(string.Format("infoManager.infoCardGrowthRateMap[{0}] is not exist!", growthRateSN));
                }

                if (!growthRateCur)
                {
                    Debug.LogWarning(string.Format("infoManager.infoCardGrowthRateMap[{0}] is not exist!", level));
                }
            }

            float pAtk = 0f;
            float pHp = 0f;
            Info.InfoCardMaxStrengthen maxStrengthen = infoManager.infoCardMaxStrengthenMap[infoCard.rarity];
            if (maxStrengthen)
            {
                // Per-rank bonus is the stat at max level times stat_increase_rate percent.
                // Example: atk_max 1000, max coefficient 1.0 and rate 5 give pAtk = 50 per rank.
                pAtk = infoCard.atk_max * growthRateMaxCoefficient * maxStrengthen.stat_increase_rate * 0.01f;
                pHp = infoCard.hp_max * growthRateMaxCoefficient * maxStrengthen.stat_increase_rate * 0.01f;
            }
            else
            {
                Debug.LogWarning(string.Format("infoManager.infoCardMaxStrengthenMap[{0}] is not exist!", infoCard.rarity));
            }

            float pBase1 = infoCard.atk_max * growthRateCurCoefficient;
            float pBase2 = infoCard.hp_max * growthRateCurCoefficient;

            // Final stat = current-level base + per-rank bonus × rank, floored. Example: atk_max
            // 1000, current coefficient 0.5 and rank 2 give floor(500 + 50 × 2) = 600.
            cData.atk = Mathf.FloorToInt(pBase1 + (pAtk * (float)rank));
            cData.hp = Mathf.FloorToInt(pBase2 + (pHp * (float)rank));

            cData.issn = issn;
            cData.skill_lv = skill_lv;
            cData.rank = rank;
            cData.level_max = maxLevel;
            cData.state = CARDSTATE_NORMAL;
            // Stamped with the current time, so CompCardGetTime sorts freshly built cards as
            // newest.
            cData.create_time = TimeUtil.now;
            return cData;
        }

        /// <summary>
        /// Rewards in the normal state are stored in the player's card map and marked new, while
        /// cards in other states are returned without being stored. Every reward is returned, in
        /// map order.
        /// </summary>
        public static List<Data.Card> AddBattleRewardCards(Data.CardMap rewardCardList)
        {
            List<Data.Card> battleCards = new List<Data.Card>();
            foreach (Data.Card card in rewardCardList.Values)
            {
                if (card.state == CARDSTATE_NORMAL)
                {
                    // The card must be in the map before InputNewCard, which ignores serials the
                    // map does not contain.
                    dataManager.myCardMap[card.ucsn] = card;
                    InputNewCard(card.ucsn);
                }
                battleCards.Add(card);
            }
            return battleCards;
        }
        
        // NEW
        private static List<int> m_newCardList;
        /// <summary>
        /// Lazily loads the marker list on first access; the list holds card user serials.
        /// </summary>
        public static List<int> newCardList
        {
            get
            {
                if (m_newCardList == null)
                    InitNewCardList();
                return m_newCardList;
            }
        }

        /// <summary>
        /// Rebuilds the in-memory list from the '|'-separated cache string. It keeps only serials
        /// that parse and are still owned. Example: "12|abc|40" with card 40 no longer owned gives
        /// [12], and because entries were dropped the cache is rewritten as "12".
        /// </summary>
        private static void GetNewCardFromFile()
        {
            m_newCardList = new List<int>();
            string s = LocalCache.GetText("NewCards");
            int sn = 0;
            bool update = false;
            if (s.Length > 0)
            {
                string[] ss = s.Split('|');
                foreach (string s1 in ss)
                {
                    if (int.TryParse(s1.Trim(), out sn))
                    {
                        if (dataManager.myCardMap.ContainsKey(sn))
                            m_newCardList.Add(sn);
                        else
                            update = true;
                    }
                    else
                    {
                        update = true;
                    }
                }
            }
            if (update)
                SaveNewCardToFile();
        }

        /// <summary>
        /// Joins the list with '|'. Example: [12, 40] gives "12|40", and an empty list writes an
        /// empty string.
        /// </summary>
        private static void SaveNewCardToFile()
        {
            string s = string.Empty;
            if (m_newCardList.Count > 0)
                s = m_newCardList[0].ToString();
            for (int i = 1; i < m_newCardList.Count; i++)
            {
                s += "|";
                s += m_newCardList[i].ToString();
            }
            LocalCache.SetText("NewCards", s);
        }

        /// <summary>
        /// Adds a marker once per owned card. The cache string is appended to instead of rebuilt,
        /// so it stays in the same order as m_newCardList, which DeleteNewCard relies on.
        /// </summary>
        public static void InputNewCard(int cardSN)
        {
            if (m_newCardList == null)
                GetNewCardFromFile();
            if (m_newCardList.Contains(cardSN))
                return;

            if (!dataManager.myCardMap.ContainsKey(cardSN))
                return;

            m_newCardList.Add(cardSN);
            string strMyCards = LocalCache.GetText("NewCards");
            if (strMyCards.Length > 0)
                strMyCards += "|";
            strMyCards += cardSN.ToString();
            LocalCache.SetText("NewCards", strMyCards);
        }

        /// <summary>
        /// Removes the marker from the list, then cuts the matching token out of the cached string
        /// by position. The string's token order must match the list's order for the right entry to
        /// be removed.
        /// </summary>
        public static void DeleteNewCard(int cardSN)
        {
            if (m_newCardList == null)
                GetNewCardFromFile();
            if (!m_newCardList.Contains(cardSN))
                return;
            
            int index = m_newCardList.IndexOf(cardSN);
            m_newCardList.Remove(cardSN);

            string s = LocalCache.GetText("NewCards");
            string s2 = string.Empty;
            int start = 0;
            int end = 0;
            // Walks to the separator before token number index. Example: "12|40|7" with index 1
            // gives start 2 and end 5, so the result is "12" + "|7" = "12|7".
            for (int i = 0; i < index; i++)
            {
                start = s.IndexOf('|', start + 1);
            }
            end = s.IndexOf('|', start + 1);
            if (end < 0)
                end = s.Length;
            
            // For the first token there is no leading separator to cut, so the trailing one is
            // consumed instead. Example: index 0 on "12|40|7" gives end 3 and the result "40|7".
            if (start == 0 && end < s.Length)
                end++;
            s2 = s.Substring(0, start);
            s2 += s.Substring(end);
            LocalCache.SetText("NewCards", s2);
        }

        public static void InitNewCardList()
        {
            if (m_newCardList == null)
                GetNewCardFromFile();
        }
        
        public static Data.Card GetCardData(int sn)
        {
            bool returnOfIsMyCard = false;
            return GetCardData(sn, out returnOfIsMyCard);
        }

        /// <summary>
        /// Looks the serial up in the player's cards, then the other user's cards, then the
        /// friend-home cards. If none has it, the same number is tried as a card info serial and a
        /// level-1 template is built. isMyCard is true only for the first map.
        /// </summary>
        public static Data.Card GetCardData(int sn, out bool isMyCard)
        {
            if (dataManager.myCardMap.ContainsKey(sn))
            {
                isMyCard = true;
                return dataManager.myCardMap[sn];
            }
            else if (dataManager.otherUserCardMap.ContainsKey(sn))
            {
                isMyCard = false;
                return dataManager.otherUserCardMap[sn];
            }
            else if (dataManager.friendHomeCardMap.ContainsKey(sn))
            {
                isMyCard = false;
                return dataManager.friendHomeCardMap[sn];
            }

            Data.Card cData = null;

            if (infoManager.infoCardMap[sn] != null)
            {
                cData = CardUtil.CreateCardByInfoSN(sn);
            }
            isMyCard = false;
            return cData;
        }
        
        public static string GetSkillName(Data.Card card)
        {
            // Uses the card's implicit bool test; a card or skill that tests false gives an empty
            // name rather than null.
            if (!card)
                return string.Empty;
            Info.InfoSkill infoSkill = CardUtil.infoManager.infoSkillMap[card.issn];
            if (!infoSkill)
                return string.Empty;
            return SkillUtil.GetSkillName(infoSkill, card.skill_lv);
        }

        public static string GetSkillDescription(Data.Card card)
        {
            // Same guards as GetSkillName; the text itself comes from SkillUtil for the card's
            // skill level.
            if (!card)
                return string.Empty;
            Info.InfoSkill infoSkill = CardUtil.infoManager.infoSkillMap[card.issn];
            if (!infoSkill)
                return string.Empty;
            return SkillUtil.GetSkillDescription(infoSkill, card.skill_lv);
        }

        public static string GetCardTypeName(Data.Card cData)
        {
            if (!cData)
                return string.Empty;

            Info.InfoCard infoCard = CardUtil.infoManager.infoCardMap[cData.icsn];
            return GetCardTypeName(infoCard);
        }

        /// <summary>
        /// Localized type label for the five listed card types; any other type, or a missing info
        /// record, yields an empty string.
        /// </summary>
        public static string GetCardTypeName(Info.InfoCard infoCard)
        {
            if (!infoCard)
                return string.Empty;

            if (infoCard.cardtype == Enum.CardType.Normal)
            {
                return GetScript("CARDUI_NORMAL");
            }
            else if (infoCard.cardtype == Enum.CardType.Material)
            {
                return GetScript("CARDUI_MATERIAL");
            }
            else if (infoCard.cardtype == Enum.CardType.Strengthen)
            {
                return GetScript("CARDUI_STRENGTHEN");
            }
            else if (infoCard.cardtype == Enum.CardType.Growth)
            {
                return GetScript("CARDUI_GROWTH");
            }
            else if (infoCard.cardtype == Enum.CardType.Evolution)
            {
                return GetScript("CARDUI_EVOLUTION");
            }
            return string.Empty;
        }
        
        // CardCollection
        private static List<int> m_newCardCollectionList;
        /// <summary>
        /// Lazily loaded marker list for collection entries, keyed by card info serial rather than
        /// user serial.
        /// </summary>
        public static List<int> newCardCollectionList
        {
            get
            {
                if (m_newCardCollectionList == null)
                    InitNewCardCollectionList();
                return m_newCardCollectionList;
            }
        }

        /// <summary>
        /// Counts collected entries of the attribute, skipping those with no info record and those
        /// whose info marks is_collection "N".
        /// </summary>
        public static int GetCardCollectionAttrCnt(AttrType attrtype)
        {
            int cnt = 0;

            foreach (Data.CardCollection cc in CardUtil.dataManager.myCardCollectionMap.Values)
            {
                if (CardUtil.infoManager.infoCardMap[cc.icsn] == null)
                    continue;
                if (CardUtil.infoManager.infoCardMap[cc.icsn].is_collection == "N")
                    continue;
                if (CardUtil.infoManager.infoCardMap[cc.icsn].attrtype == attrtype)
                    cnt++;
            }

            return cnt;
        }

        /// <summary>
        /// Registers a first-time collection entry and marks it new. If that completes the
        /// collection the card belongs to and a MainUI is present, MainUI is asked to re-check
        /// collections. Repeat calls for the same info serial do nothing.
        /// </summary>
        public static void AddCardCollection(int icsn)
        {
            if (!dataManager.myCardCollectionMap.ContainsKey(icsn))
            {
                dataManager.myCardCollectionMap.Add(icsn, new Data.CardCollection(icsn, 943887600));
                InputNewCardCollection(icsn);

                Info.InfoCardCollection infoCardCollection = GetCardCollectionByICSN(icsn);
                if (IsCompleteCardCollection(infoCardCollection) && uiManager.GetComponentInChildren<MainUI>() != null)
                {
                    uiManager.GetComponentInChildren<MainUI>().CheckCardCollection();
                }
            }
        }

        public static void AddCardCollectionFullUp(int icsn)
        {
            // Stamps fullup_time with the current time; info serials not yet collected are
            // ignored.
            if (dataManager.myCardCollectionMap.ContainsKey(icsn))
            {
                Data.CardCollection cardCollection = dataManager.myCardCollectionMap[icsn];
                if (cardCollection != null)
                {
                    cardCollection.fullup_time = TimeUtil.now;
                }
            }
        }
        
        public static void InitNewCardCollectionList()
        {
            if (m_newCardCollectionList == null)
                GetNewCardCollectionFromFile();
        }

        /// <summary>
        /// Same load-and-prune as GetNewCardFromFile, but under the "NewCardCollection" key and
        /// checked against the collection map.
        /// </summary>
        private static void GetNewCardCollectionFromFile()
        {
            m_newCardCollectionList = new List<int>();
            string s = LocalCache.GetText("NewCardCollection");
            int sn = 0;
            bool update = false;
            if (s.Length > 0)
            {
                string[] ss = s.Split('|');
                foreach (string s1 in ss)
                {
                    if (int.TryParse(s1.Trim(), out sn))
                    {
                        if (dataManager.myCardCollectionMap.ContainsKey(sn))
                            m_newCardCollectionList.Add(sn);
                        else
                            update = true;
                    }
                    else
                    {
                        update = true;
                    }
                }
            }
            if (update)
                SaveNewCardCollectionToFile();
        }

        private static void SaveNewCardCollectionToFile()
        {
            string s = string.Empty;
            if (m_newCardCollectionList.Count > 0)
                s = m_newCardCollectionList[0].ToString();
            for (int i = 1; i < m_newCardCollectionList.Count; i++)
            {
                s += "|";
                s += m_newCardCollectionList[i].ToString();
            }
            LocalCache.SetText("NewCardCollection", s);
        }

        /// <summary>
        /// Adds a marker once per collected info serial by appending to the cached string.
        /// </summary>
        public static void InputNewCardCollection(int icsn)
        {
            if (m_newCardCollectionList == null)
                GetNewCardCollectionFromFile();
            if (m_newCardCollectionList.Contains(icsn))
                return;

            if (!dataManager.myCardCollectionMap.ContainsKey(icsn))
                return;

            m_newCardCollectionList.Add(icsn);
            string strMyCards = LocalCache.GetText("NewCardCollection");
            if (strMyCards.Length > 0)
                strMyCards += "|";
            strMyCards += icsn.ToString();
            LocalCache.SetText("NewCardCollection", strMyCards);
        }

        /// <summary>
        /// Unlike DeleteNewCard, this rewrites the whole cached string from the updated list, so no
        /// order matching is needed.
        /// </summary>
        public static void DeleteNewCardCollection(int icsn)
        {
            if (m_newCardCollectionList == null)
                GetNewCardCollectionFromFile();
            if (!m_newCardCollectionList.Contains(icsn))
                return;

            int index = m_newCardCollectionList.IndexOf(icsn);
            m_newCardCollectionList.Remove(icsn);
            SaveNewCardCollectionToFile();
        }

        public static bool IsNewCardCollection(int icsn)
        {
            if (m_newCardCollectionList == null)
                GetNewCardCollectionFromFile();

            return m_newCardCollectionList.Contains(icsn);
        }

        /// <summary>
        /// A collection counts as rewarded when its collection serial is in the reward map.
        /// </summary>
        public static bool GotRewardCardCollection(Info.InfoCardCollection icc)
        {
            return dataManager.myCardCollectionRewardMap.ContainsKey(icc.iccsn);
        }

        /// <summary>
        /// Complete when every non-zero card slot of the collection has been collected. Slots of 0
        /// or below are ignored, so a collection whose slots are all empty counts as complete; null
        /// returns false.
        /// </summary>
        public static bool IsCompleteCardCollection(Info.InfoCardCollection icc)
        {
            bool isComplete = true;

            if (icc == null)
                return false;

            if (icc.icsn1 > 0 && !dataManager.myCardCollectionMap.ContainsKey(icc.icsn1))
                isComplete = false;
            if (icc.icsn2 > 0 && !dataManager.myCardCollectionMap.ContainsKey(icc.icsn2))
                isComplete = false;
            if (icc.icsn3 > 0 && !dataManager.myCardCollectionMap.ContainsKey(icc.icsn3))
                isComplete = false;
            if (icc.icsn4 > 0 && !dataManager.myCardCollectionMap.ContainsKey(icc.icsn4))
                isComplete = false;
            if (icc.icsn5 > 0 && !dataManager.myCardCollectionMap.ContainsKey(icc.icsn5))
                isComplete = false;

            return isComplete;
        }

        /// <summary>
        /// True when any collection is complete but its reward has not been received yet.
        /// </summary>
        public static bool HasNewCardCollection()
        {
            foreach (Info.InfoCardCollection icc in infoManager.infoCardCollectionMap.Values)
            {
                if(IsCompleteCardCollection(icc) && !GotRewardCardCollection(icc))
                    return true;
            }
            return false;
        }
        
        /// <summary>
        /// Returns the first collection listing the card in any of its five slots. 0 is rejected up
        /// front because empty slots hold 0 and would match almost any collection.
        /// </summary>
        public static Info.InfoCardCollection GetCardCollectionByICSN(int icsn)
        {
            if (icsn == 0)
                return null;

            foreach (Info.InfoCardCollection icc in infoManager.infoCardCollectionMap.Values)
            {
                if (icsn == icc.icsn1 ||
                    icsn == icc.icsn2 ||
                    icsn == icc.icsn3 ||
                    icsn == icc.icsn4 ||
                    icsn == icc.icsn5)
                    return icc;
            }
            return null;
        }

        public static Info.InfoCard GetInfo(Info.InfoSkill infoSkill)
        {
            Info.InfoCard infoCard = null;
            if (infoSkill)
            {
                int issn = infoSkill.sn;
                // Linear scan returning the first card info whose skill serial equals the skill's
                // sn; null when none does or when the skill tests false.
                infoCard = CardUtil.infoManager.infoCardMap.Values.FirstOrDefault(ic => ic.issn == issn);
            }
            return infoCard;
        }

        /// <summary>
        /// 최대 각성으로 도달했을때의 레어도를 리턴
        /// 각성재료 일 경우 얻을 수 있는 최대 레어도를 리턴
        /// </summary>
        public static int GetAwakeMaxRarity(Data.Card card)
        {
            if (card == null)
                return 0;

            Info.InfoCard infoCard = infoManager.infoCardMap[card.icsn];
            if (infoCard == null || infoCard.icasn == 0)
                return 0;
            
            Info.InfoCardAwakening info_ca = infoManager.infoCardAwakeningMap[infoCard.icasn];
            if (info_ca == null)
                return 0;

            // Final rarity comes from the last defined step, checked as step3, then step2, then
            // step1.
            Info.InfoCard info_c = null;
            if (info_ca.step3_icsn != 0)
                info_c = infoManager.infoCardMap[info_ca.step3_icsn];
            else if (info_ca.step2_icsn != 0)
                info_c = infoManager.infoCardMap[info_ca.step2_icsn];
            else
                info_c = infoManager.infoCardMap[info_ca.step1_icsn];

            if (info_c == null)
                return 0;

            return info_c.rarity;
        }
        
        /// <summary>
        /// Drop effect for the four attributes at strength 1..3; any other attribute or level gives
        /// UIEffect.None.
        /// </summary>
        public static PrefabManager.UIEffect GetDropEffect(AttrType attr, int effectLevel)
        {
            if (attr == AttrType.Earth)
            {
                if (effectLevel == 1)
                {
                    return global::PrefabManager.UIEffect.Battle_UI_SpiritEarth1Effect;
                }
                else if (effectLevel == 2)
                {
                    return global::PrefabManager.UIEffect.Battle_UI_SpiritEarth2Effect;
                }
                else if (effectLevel == 3)
                {
                    return global::PrefabManager.UIEffect.Battle_UI_SpiritEarth3Effect;
                }
            }
            else if (attr == AttrType.Fire)
            {
                if (effectLevel == 1)
                {
                    return global::PrefabManager.UIEffect.Battle_UI_SpiritFire1Effect;
                }
                else if (effectLevel == 2)
                {
                    return global::PrefabManager.UIEffect.Battle_UI_SpiritFire2Effect;
                }
                else if (effectLevel == 3)
                {
                    return global::PrefabManager.UIEffect.Battle_UI_SpiritFire3Effect;
                }
            }
            else if (attr == AttrType.Air)
            {
                if (effectLevel == 1)
                {
                    return global::PrefabManager.UIEffect.Battle_UI_SpiritAir1Effect;
                }
                else if (effectLevel == 2)
                {
                    return global::PrefabManager.UIEffect.Battle_UI_SpiritAir2Effect;
                }
                else if (effectLevel == 3)
                {
                    return global::PrefabManager.UIEffect.Battle_UI_SpiritAir3Effect;
                }
            }
            else if (attr == AttrType.Water)
            {
                if (effectLevel == 1)
                {
                    return global::PrefabManager.UIEffect.Battle_UI_SpiritWater1Effect;
                }
                else if (effectLevel == 2)
                {
                    return global::PrefabManager.UIEffect.Battle_UI_SpiritWater2Effect;
                }
                else if (effectLevel == 3)
                {
                    return global::PrefabManager.UIEffect.Battle_UI_SpiritWater3Effect;
                }
            }
            return global::PrefabManager.UIEffect.None;
        }

        /// <summary>
        /// Hit effect per attribute; other attributes get UIEffect.None.
        /// </summary>
        public static PrefabManager.UIEffect GetDropHitEffect(AttrType attr)
        {
            if (attr == AttrType.Earth)
            {
                return global::PrefabManager.UIEffect.Battle_UI_SpiritEarthHitEffect;
            }
            else if (attr == AttrType.Fire)
            {
                return global::PrefabManager.UIEffect.Battle_UI_SpiritFireHitEffect;
            }
            else if (attr == AttrType.Air)
            {
                return global::PrefabManager.UIEffect.Battle_UI_SpiritAirHitEffect;
            }
            else if (attr == AttrType.Water)
            {
                return global::PrefabManager.UIEffect.Battle_UI_SpiritWaterHitEffect;
            }
            return global::PrefabManager.UIEffect.None;
        }

        /// <summary>
        /// Switches the texture to the prism shader and loads its gradient and sparkle textures. It
        /// sets the animation and blend parameters, and a larger UV tiling when the texture belongs
        /// to the card UI.
        /// </summary>
        public static void SetPrismShader(UITexture tex, bool isCardUI)
        {
            if (tex == null)
                return;
            
            tex.shader = Shader.Find("Unlit/Prism Colored (RGB|A)");
            tex.prismTexture = resourceManager.LoadImageFromResource("card", "bg_prism_grd", false);
            tex.particleTexture = resourceManager.LoadImageFromResource("card", "bg_prism_star2", false);
            tex.speedX = 10;
            tex.speedY = 0;

            tex.mainFactor = 0.9f;
            tex.prismFactor = 0.1f;
            tex.particleFactor = 2;
            tex.particleCutoff = 0.5f;
            tex.gsCutoff = 0.0f;
            tex.gsPow = 1.5f;

            if (isCardUI)
                tex.uvPartRect = new Rect(0, 0, 7, 6);
            else
                tex.uvPartRect = new Rect(0, 0, 3.5f, 3.5f);
            // Turning the GameObject off and on runs its Unity OnDisable/OnEnable cycle after all
            // properties are set.
            tex.gameObject.SetActive(false);
            tex.gameObject.SetActive(true);
        }
    }
}
