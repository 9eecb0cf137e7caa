using System;
using System.Linq;
using Player;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// The card jobs from the Main screen, as the player taps them in the start: the card-composition tabs
	// (growth, strengthen, evolution, awakening, recipe), the card list's sorting, a card's lock, the sale from the
	// header's card button, and the card collection with its reward. The server stand-in answers from its data
	// folder (the cards of answers/ReqLogin.json).
	public class CardJobTests : IDisposable
	{
		// The card list's sort the player chose is kept on the device for the next start in this process: put back.
		public void Dispose()
		{
			PlayerPrefs.DeleteKey("SORT_VAL");
			Util.CardUtil.currentSort = (int)Util.CardUtil.CARD_SORT.CS_NONE;
		}

		static DataManager Data { get { return DataManager.instance; } }

		// The target of the thumbnail that shows the card ucsn in the lists shown.
		internal static string Card(int ucsn)
		{
			for (int n = 0; ; n++)
			{
				string target = "CardThumbnailUI#" + n;
				CardThumbnailUI thumbnail = Actions.Find(target).GetComponent<CardThumbnailUI>();
				if (thumbnail.cardData != null && thumbnail.cardData.ucsn == ucsn) return target;
			}
		}

		// The composition's button tapped: the result shows, the cards used are gone, the new card ucsn (icsn) is the
		// player's and the gold is the server's.
		static void Composed(string button, int ucsn, int icsn, int gold, params int[] used)
		{
			Assert.Contains("Card_CardResult", GameFixture.Do("tap " + button));
			Assert.DoesNotContain(used, Data.myCardMap.ContainsKey);
			Assert.Equal(icsn, Data.myCardMap[ucsn].icsn);
			Assert.Equal(gold, Data.myUser.gold);
		}

		static void Composition(string tab)
		{
			GameFixture.MainScreen();
			GameFixture.Do("tap MainUI.m_cardCompositionBtn");
			if (tab != null) GameFixture.Do("tap CardCompositionUI." + tab);
		}

		[Fact]
		public void GrowthFeedsTheChosenMaterialsToTheBaseCardForTheGoldItCosts()
		{
			Composition(null);
			GameFixture.Do("tap " + Card(1));
			GameFixture.Do("tap " + Card(4));
			GameFixture.Do("tap " + Card(5));
			// Rarity 1 costs 100, and 100 for each material card at the base card's level 1.
			Assert.Equal("300", GameFixture.Text("CardGrowthUI.m_goldLabel"));

			Assert.Contains("Card_CardResult", GameFixture.Do("tap CardGrowthUI.m_growthBtn"));
			Assert.Equal(2, Data.myCardMap[1].level);
			Assert.Equal(25, Data.myCardMap[1].exp);
			Assert.False(Data.myCardMap.ContainsKey(4) || Data.myCardMap.ContainsKey(5));
			Assert.Equal(700, Data.myUser.gold);
			GameFixture.Do("wait 150");
			Assert.Equal("2", GameFixture.Text("GrowthResultUI.m_newLv"));
		}

		[Fact]
		public void GrowthAsksForGoldItLacksWarnsOfACardAtMaxLevelAndShowsTheServersRefusal()
		{
			Composition(null);
			GameFixture.Do("tap " + Card(2));
			// A Knight is at its max level: the list says so and takes no material.
			GameFixture.Do("tap " + Card(7));
			Assert.Equal("This card is at its max level.", GameFixture.Text("CompositionCardList.m_warningLabel"));
			GameFixture.Do("tap " + Card(4));

			// Too little gold: the game offers the shop and sends nothing.
			Data.myUser.gold = 100;
			Assert.Contains("Common_CommonYesNo", GameFixture.Do("tap CardGrowthUI.m_growthBtn"));
			Assert.Equal("You do not have enough gold.", GameFixture.Text("CommonYesNoPopup.m_textLabel"));
			Assert.True(Data.myCardMap.ContainsKey(4));

			// With the gold, the server stand-in grows only Strike and says so.
			Data.myUser.gold = 1000;
			GameFixture.Do("tap CardGrowthUI.m_growthBtn");
			Assert.Equal("Only Strike (card 1) grows on this server.", GameFixture.Text("CommonOkPopup.m_textLabel"));
			Assert.True(Data.myCardMap.ContainsKey(4));
			Assert.Equal(1, Data.myCardMap[2].level);
		}

		[Fact]
		public void StrengthenSpendsTheMaterialAndRaisesTheRankOrTheNextChance()
		{
			Composition("m_strengthenTab");
			GameFixture.Do("tap " + Card(1));

			// A Fire Bolt (fire, Strike is earth) fails: it is spent, the next try gets 5% more.
			GameFixture.Do("tap " + Card(3));
			Assert.Equal("40%", GameFixture.Text("CardStrengthenUI.m_baseRateLabel"));
			GameFixture.Do("tap CardStrengthenUI.m_strengthenBtn");
			Assert.Equal(1, Data.myCardMap[1].rank);
			Assert.Equal(5, Data.myCardMap[1].cs_ratio);
			Assert.False(Data.myCardMap.ContainsKey(3));
			Assert.Equal("5%", GameFixture.Text("CardStrengthenUI.m_addRateLabel"));

			GameFixture.Do("tap " + Card(6));
			Assert.Equal("200", GameFixture.Text("CardStrengthenUI.m_goldLabel"));
			Assert.Equal("60%", GameFixture.Text("CardStrengthenUI.m_baseRateLabel"));

			Assert.Contains("Card_CardResult", GameFixture.Do("tap CardStrengthenUI.m_strengthenBtn"));
			Assert.Equal(2, Data.myCardMap[1].rank);
			Assert.Equal(0, Data.myCardMap[1].cs_ratio);
			Assert.Equal(60, Data.myCardMap[1].atk);
			Assert.False(Data.myCardMap.ContainsKey(6));
			Assert.Equal(800, Data.myUser.gold);
		}

		[Fact]
		public void EvolutionTurnsTwoKnightsIntoANewPaladin()
		{
			Composition("m_evolutionTab");
			GameFixture.Do("tap " + Card(7));
			GameFixture.Do("tap " + Card(8));
			Assert.Equal("300", GameFixture.Text("CardEvolutionUI.m_goldLabel"));

			Composed("CardEvolutionUI.m_evolBtn", 12, 6, 700, 7, 8);
			Assert.True(Data.myCardCollectionMap.ContainsKey(6));
		}

		[Fact]
		public void AwakeningTurnsEmberIntoBlazeWithAFireBoltAndRefusesWithoutIt()
		{
			Composition("m_awakenTab");
			GameFixture.Do("tap " + Card(9));
			Assert.Equal("400", GameFixture.Text("CardAwakenUI.m_goldLabel"));

			// Without the Fire Bolt the awakening asks for, the game says so and sends nothing.
			Data.Card fireBolt = Data.myCardMap[3];
			Data.myCardMap.Remove(3);
			GameFixture.Do("tap CardAwakenUI.m_awakeBtn");
			Assert.Equal("You do not have the cards this awakening needs.", GameFixture.Text("CommonOkPopup.m_textLabel"));
			Assert.True(Data.myCardMap.ContainsKey(9));
			Data.myCardMap.Add(3, fireBolt);

			Composed("CardAwakenUI.m_awakeBtn", 13, 8, 600, 9, 3);
		}

		[Fact]
		public void TheRecipeMakesStormOfGustAndWave()
		{
			Composition("m_recipeTab");
			GameFixture.Do("tap CardRecipeItem#0");
			Assert.Equal("200", GameFixture.Text("CardRecipeUI.m_goldLabel"));

			Composed("CardRecipeUI.m_recipeBtn", 14, 11, 800, 10, 11);
		}

		[Fact]
		public void TheSortChosenInThePopupOrdersTheCardList()
		{
			Composition(null);
			GameFixture.Do("tap CompositionCardList.m_cardSortBtn");
			GameFixture.Do("tap CardSortingSelectPopup.m_levelBtn");
			Assert.Equal("Level", GameFixture.Text("CompositionCardList.m_cardSortLabel"));
			// The level-20 Knights and Ember come first.
			int first = Actions.Find("CardThumbnailUI#0").GetComponent<CardThumbnailUI>().cardData.level;
			Assert.Equal(20, first);
		}

		[Fact]
		public void TheCardInfoLocksAndUnlocksACard()
		{
			Composition(null);
			GameFixture.Do("tap " + Card(1));
			GameFixture.Do("tap CardCompositionUI.m_baseCardInfoBtn");
			GameFixture.Do("tap CardInfoPopup.m_lockBtn");
			GameFixture.Do("tap CommonYesNoPopup.m_yesButton");
			Assert.Equal("Y", Data.myCardMap[1].is_lock);
			Assert.True(Actions.Find("CardInfoPopup.m_unLockBtn").activeSelf);

			GameFixture.Do("tap CardInfoPopup.m_unLockBtn");
			GameFixture.Do("tap CommonYesNoPopup.m_yesButton");
			Assert.Equal("N", Data.myCardMap[1].is_lock);
		}

		[Fact]
		public void TheAwakeningInfoListsTheMaterialCards()
		{
			Composition("m_awakenTab");
			GameFixture.Do("tap " + Card(9));
			GameFixture.Do("tap CardCompositionUI.m_baseCardInfoBtn");
			GameFixture.Do("tap CardInfoPopup.m_awakeInfoBtn");
			Assert.Contains("Card_MCardList", GameFixture.Do("tap AwakeInfoPopup.m_showMCardBtn[0]"));
			// Ember's first step needs one Fire Bolt.
			Assert.Equal("Fire Bolt", GameFixture.Text("MCardListItem#0.m_cardNameLabel"));
		}

		[Fact]
		public void SellingACardFromTheHeaderPaysItsGold()
		{
			GameFixture.MainScreen();
			GameFixture.Do("tap HeaderUI.m_cardBtn[0]");
			GameFixture.Do("tap " + Card(5));
			Assert.Equal("1,010", GameFixture.Text("CardSellUI.m_goldLabel"));
			GameFixture.Do("tap CardSellUI.m_okBtn");

			GameFixture.Do("tap CardSellConfirmPopup.m_sellBtn");
			Assert.False(Data.myCardMap.ContainsKey(5));
			Assert.Equal(2010, Data.myUser.gold);
			Assert.Equal("Sold for 1010 gold.", GameFixture.Text("CommonOkPopup.m_textLabel"));
		}

		[Fact]
		public void TheCollectionCountsTheCollectedCardsByAttributeAndGivesTheCompleteSetsReward()
		{
			GameFixture.MainScreen();
			GameFixture.Do("tap MainUI.m_ccBtn");
			UILabel[] counts = GameFixture.Field<UILabel[]>(Actions.Find("CardCollectionPopup").GetComponent<CardCollectionPopup>(), "m_attrCntLabel");
			// Collected: Strike and Knight of the three earth cards (not Paladin), three of the four fire cards (not
			// Blaze), Gust of the two air cards (not Storm), and Wave.
			Assert.Equal("2 / 3", counts[0].text);
			Assert.Equal("3 / 4", counts[1].text);
			Assert.Equal("1 / 2", counts[2].text);
			Assert.Equal("1 / 1", counts[3].text);

			GameFixture.Do("tap CardCollectionPopup.m_collectionBtn");
			GameFixture.Do("tap CardCollectionItem#0.m_receiveBtn");
			Assert.True(Data.myCardCollectionRewardMap.ContainsKey(1));
			Assert.NotNull(Data.myMail2Map[101]);
			Assert.Equal("The reward was sent to your mailbox.", GameFixture.Text("CommonOkPopup.m_textLabel"));
		}
	}
}
