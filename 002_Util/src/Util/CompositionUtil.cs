/*
 * Computes gold costs, success rates and material checks for card composition from static info
 * tables and the player's owned cards. Cost and rate methods look up a card's info record by icsn,
 * then index tables keyed by rarity. The awakening methods first work out which step of an
 * awakening chain the card occupies. HaveMForAwake builds on GetAwakeMInfoList, and the recipe
 * checks count owned cards through CardUtil.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Data;
using Info;

namespace Util
{
	public abstract class CompositionUtil : UtilBase
	{
		/// <summary>
		/// Public, mutable limit on material cards for a growth; GetGrowthPrice does not check it.
		/// </summary>
		public static int MAX_GROWTH_MCARD_CNT = 10;

		/// <summary>
		/// Base gold for the rarity plus 100 per level per material card, and zero materials cost
		/// nothing. Example: d_gold 500, level 3 and 2 materials give 500 + 3*100*2 = 1100.
		/// </summary>
		public static int GetGrowthPrice(int rarity, int level, int mCardCount)
		{
			int price = 0;
			if (0 == mCardCount)
				return price;

			var igg = infoManager.infoCardGrowthGoldMap[rarity];
			if (null == igg)
				return price;

			price = igg.d_gold + (level * 100 * mCardCount);

			return price;
		}

		public static int GetStrengthenCost(Card baseCard)
		{
			if (null == baseCard)
				return 0;

			var ic = infoManager.infoCardMap[baseCard.icsn];
			// The cost is read from the row for the rank the card would reach, one above its
			// current rank.
			var icaig = infoManager.infoCardStrengthenReqGoldMap[ic.rarity][baseCard.rank + 1];
			if (null == icaig)
				return 0;

			return icaig.d_gold;
		}

		public static int GetStrengthenBaseSuccessRate(int b_ucsn, int m_ucsn)
		{
			var baseCard = dataManager.myCardMap[b_ucsn];
			var matCard = dataManager.myCardMap[m_ucsn];
			if (null == baseCard || null == matCard)
				return 0;

			var bic = infoManager.infoCardMap[baseCard.icsn];
			var mic = infoManager.infoCardMap[matCard.icsn];
			if (null == bic || null == mic)
				return 0;

			int success = 0;
			// When base and material share an attribute type, the attribute ratio is used instead
			// of the plain ratio; both come from the table keyed by base rarity, then material
			// rarity.
			if (bic.attrtype == mic.attrtype)
				success = infoManager.infoCardStrengthenChanceMap[bic.rarity][mic.rarity].success_attr_ratio;
			else
				success = infoManager.infoCardStrengthenChanceMap[bic.rarity][mic.rarity].success_ratio;

			return success;
		}

		/// <summary>
		/// Bonus rate from the same rarity-pair table as GetStrengthenBaseSuccessRate, but it
		/// ignores whether the attributes match.
		/// </summary>
		public static int GetStrengthenAddSuccessRate(int b_ucsn, int m_ucsn)
		{
			var baseCard = dataManager.myCardMap[b_ucsn];
			var matCard = dataManager.myCardMap[m_ucsn];
			if (null == baseCard || null == matCard)
				return 0;

			var bic = infoManager.infoCardMap[baseCard.icsn];
			var mic = infoManager.infoCardMap[matCard.icsn];
			if (null == bic || null == mic)
				return 0;

			return infoManager.infoCardStrengthenChanceMap[bic.rarity][mic.rarity].fail_success_add_ratio;
		}

		/// <summary>
		/// Evolution gold depends only on the card's rarity.
		/// </summary>
		public static int GetEvolCost(Card card)
		{
			return infoManager.infoCardEvolutionReqGoldMap[infoManager.infoCardMap[card.icsn].rarity].d_gold;
		}

		public static int GetAwakeCost(Card card)
		{
			if (null == card)
				return 0;

			var ic = infoManager.infoCardMap[card.icsn];
			if (null == ic || 0 == ic.icasn)
				return 0;

			var icf = infoManager.infoCardAwakeningMap[ic.icasn];
			if (null == icf)
				return 0;

			// Only cards at step 1 or step 2 of their chain carry a cost; any other card,
			// including the step-3 card, yields 0.
			if (ic.icsn == icf.step1_icsn)
				return icf.step1_d_gold;
			else if (ic.icsn == icf.step2_icsn)
				return icf.step2_d_gold;

			return 0;
		}

		public static List<InfoCardAwakeningMaterial> GetAwakeMInfoList(Card card)
		{
			var icamList = new List<InfoCardAwakeningMaterial>();
			if (null == card)
				return icamList;

			var ic = infoManager.infoCardMap[card.icsn];
			if (null == ic || 0 == ic.icasn)
				return icamList;

			var ica = infoManager.infoCardAwakeningMap[ic.icasn];
			if (null == ica)
				return icamList;

			// Step stays 0 when the card matches none of the three step icsn values, and that 0 is
			// then used as the material-table key.
			int step = 0;
			if (ica.step1_icsn == ic.icsn)
				step = 1;
			else if (ica.step2_icsn == ic.icsn)
				step = 2;
			else if (ica.step3_icsn == ic.icsn)
				step = 3;

			// Materials are keyed by awakening group, then step; the values are added to a new
			// list built in this call.
			foreach (var icam in infoManager.infoCardAwakeningMaterialMap[ic.icasn][step].Values)
				icamList.Add(icam);

			return icamList;
		}

		public static bool HaveMForAwake(Card card)
		{
			// An empty requirement list counts as not awakenable, so a card with no materials
			// configured fails here.
			var needList = GetAwakeMInfoList(card);
			if (0 == needList.Count)
				return false;

			foreach (var icam in needList)
				if (icam.need_icsn_cnt > CardUtil.GetCardCntByInfoSN(icam.need_icsn))
					return false;

			return true;
		}

		public static bool IsAwakeCard(Card card)
		{
			if (null == card)
				return false;

			var ic = infoManager.infoCardMap[card.icsn];
			if (null == ic || 0 == ic.icasn)
				return false;

			var ica = infoManager.infoCardAwakeningMap[ic.icasn];
			if (null == ica)
				return false;

			// The last card in a chain cannot awaken further: that is step 3, or step 2 when
			// step3_icsn is 0, which marks a two-step chain.
			if (ic.icsn == ica.step3_icsn)
				return false;
			if (0 == ica.step3_icsn && ic.icsn == ica.step2_icsn)
				return false;

			return true;
		}

		public static bool HaveMForRecipe(InfoCardRecipe icr)
		{
			if (null == icr)
				return false;

			// Slots whose icsn is 0 or below are skipped; each used slot needs at least its count
			// in owned cards.
			if (0 < icr.icsn1 && icr.icsn_cnt1 > CardUtil.GetCardCntByInfoSN(icr.icsn1))
				return false;

			if (0 < icr.icsn2 && icr.icsn_cnt2 > CardUtil.GetCardCntByInfoSN(icr.icsn2))
				return false;

			if (0 < icr.icsn3 && icr.icsn_cnt3 > CardUtil.GetCardCntByInfoSN(icr.icsn3))
				return false;

			return true;
		}

		/// <summary>
		/// Sums, over every recipe, how many times it could be crafted: the minimum over used slots
		/// of owned count divided by required count. Example: slot 1 needs 3 with 7 owned (2), slot
		/// 2 needs 1 with 5 owned (5), and slot 3 is unused, giving 2.
		/// </summary>
		public static int GetAvailableRecipeCnt()
		{
			int totalCnt = 0;
			foreach (var icr in infoManager.infoCardRecipeMap.Values)
			{
				// int.MaxValue stands for an unused slot so it never lowers the minimum.
				var icsn1cnt = int.MaxValue;
				if (0 < icr.icsn1 && 0 < icr.icsn_cnt1)
					icsn1cnt = Mathf.FloorToInt(CardUtil.GetCardCntByInfoSN(icr.icsn1) / icr.icsn_cnt1);
				var icsn2cnt = int.MaxValue;
				if (0 < icr.icsn2 && 0 < icr.icsn_cnt2)
					icsn2cnt = Mathf.FloorToInt(CardUtil.GetCardCntByInfoSN(icr.icsn2) / icr.icsn_cnt2);
				var icsn3cnt = int.MaxValue;
				if (0 < icr.icsn3 && 0 < icr.icsn_cnt3)
					icsn3cnt = Mathf.FloorToInt(CardUtil.GetCardCntByInfoSN(icr.icsn3) / icr.icsn_cnt3);

				totalCnt += Mathf.Min(icsn1cnt, icsn2cnt, icsn3cnt);
			}
			return totalCnt;
		}
	}
}
