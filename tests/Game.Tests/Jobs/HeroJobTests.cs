using Xunit;

namespace Game.Tests
{
	// The hero screens from the Main screen's character button: the hero list and a hero's stats and skills, the
	// card slots, the costumes.
	public class HeroJobTests
	{
		static T Shown<T>() where T : UnityEngine.Component
		{
			return (T)UnityEngine.Object.FindObjectOfType(typeof(T));
		}

		static void AttackOnTheHerosTurn()
		{
			MissionJobTests.HerosTurn();
			GameFixture.Do("tap BattleUI.m_attackButton");
			GameFixture.Do("tap BattleField.m_enemyCharCtrls[0]");
		}

		static string Text(object screen, string label)
		{
			return GameFixture.Field<UILabel>(screen, label).text;
		}

		[Fact]
		public void TheHeroListShowsTheMainHerosStatsWithItsCardsAndAnotherHerosSkills()
		{
			GameFixture.MainScreen();
			GameFixture.Do("tap MainUI.m_characterBtn");
			CharacterMainUI screen = Shown<CharacterMainUI>();
			Assert.Equal(UIManager.State.CharacterMain, UIManager.instance.currentState);
			Assert.Equal(GameFixture.ServerRows("InfoHeroGroup"), UnityEngine.Object.FindObjectsOfType(typeof(CharacterItem)).Length);

			// The main hero: base hp 500 and 50 an attribute, Strike (earth 50, hp 50) and Smash (fire 60, hp 40) equipped.
			Assert.Equal("Hero", Text(screen, "m_heroTitleLabel"));
			Assert.Equal("500", Text(screen, "m_hpLabel"));
			Assert.Equal("+90", Text(screen, "m_cardHpLabel"));
			Assert.Equal("+110", Text(screen, "m_cardTAtkLabel"));
			Assert.Equal("900", Text(screen, "m_fightPowerLabel"));

			// The second hero, the mage: its ultimate and passive skills as SkillUtil names them.
			GameFixture.Do("tap CharacterItem#1");
			Assert.Equal("Mage", Text(screen, "m_heroTitleLabel"));
			Assert.Equal("+0", Text(screen, "m_cardHpLabel"));
			Assert.Equal("Meteor", Text(screen, "m_activeNameLabel"));
			Assert.Equal("Focus", Text(screen, "m_passiveNameLabel"));
		}

		[Fact]
		public void TheArcherIsBoughtWithGoldAndTheMageMadeTheMainHero()
		{
			GameFixture.MainScreen();
			GameFixture.Do("tap MainUI.m_characterBtn");
			CharacterMainUI screen = Shown<CharacterMainUI>();
			var dm = BaseBehaviour.dataManager;

			// The archer (not owned) costs 500 gold: the buy popup, its gold button, ReqBuyCharacter.
			GameFixture.Do("tap CharacterItem#2");
			Assert.Equal("500", Text(screen, "m_goldLabel"));
			GameFixture.Do("tap CharacterMainUI.m_goldBuyBtn");
			GameFixture.Do("tap CommonBuyPopup.m_goldBtn");
			Assert.Equal(5, dm.myCharacterMap[3].ihsn);
			Assert.True(Util.HeroUtil.HasHero(5));
			Assert.NotNull(dm.myCharCardSlotMap[3]);
			Assert.Equal(500, dm.myUser.gold);
			Assert.True(GameFixture.Field<UnityEngine.GameObject>(screen, "m_mainCharBtn").activeSelf);

			// The mage becomes the main hero: ReqSetMainChar, and its item shows the main mark.
			GameFixture.Do("tap CharacterItem#1");
			GameFixture.Do("tap CharacterMainUI.m_mainCharBtn");
			Assert.Equal(2, dm.myUser.main_uhsn);
			Assert.True(GameFixture.Field<UnityEngine.GameObject>(UnityEngine.Object.FindObjectsOfType(typeof(CharacterItem))[1], "m_mainCharSprite").activeSelf);
		}

		[Fact]
		public void AnOwnedCostumeIsPutOnAndOneThatCostsMoreGoldThanThePlayerHasIsRefused()
		{
			GameFixture.MainScreen();
			GameFixture.Do("tap MainUI.m_characterBtn");
			CharacterMainUI screen = Shown<CharacterMainUI>();
			GameFixture.Do("tap CharacterMainUI.m_costumeBtn");

			// The knight armour (owned, hp +100): ReqUseHero, the hero is now that costume, as the screen shows.
			GameFixture.Do("tap CostumeItem#1.m_changeCostumeBtn");
			Data.Character hero = BaseBehaviour.dataManager.myCharacterMap[1];
			Assert.Equal(2, hero.ihsn);
			Assert.Equal(2, BaseBehaviour.dataManager.myCharCardSlotMap[1].ihsn);
			Assert.Equal("Hero (Knight)", Text(screen, "m_heroTitleLabel"));
			Assert.Equal("600", Text(screen, "m_hpLabel"));

			// The royal robes cost 5,000 gold, the player has 1,000: the game's own message, nothing sent.
			GameFixture.Do("tap CostumeItem#2.m_buyGoldBtn");
			CommonYesNoPopup refusal = Shown<CommonYesNoPopup>();
			Assert.Equal("You do not have enough gold.", Text(refusal, "m_textLabel"));
			Assert.False(Util.HeroUtil.HasHero(3));
		}

		[Fact]
		public void ACostumeOnASoulstoneSaleShowsTheSaleButtonAloneAndAnEventCostumeNoCashButton()
		{
			GameFixture.MainScreen();
			GameFixture.Do("tap MainUI.m_characterBtn");
			// The royal robes on a soulstone sale now, bought with soulstones by level.
			Info.InfoHero2 robes = BaseBehaviour.infoManager.infoHeroMap[3];
			robes.is_soulstone_sale = "Y";
			robes.sale_start_time = Util.TimeUtil.now - 60;
			robes.sale_end_time = Util.TimeUtil.now + 3600;
			robes.soulstone_unlock_type = Enum.UnlockType.Level;
			using (new TestRows().Undo(() => { robes.is_soulstone_sale = "N"; robes.soulstone_unlock_type = Enum.UnlockType.Impossible; }))
			{
				GameFixture.Do("tap CharacterMainUI.m_costumeBtn");
				CostumeItem item = Player.Actions.Find("CostumeItem#2").GetComponent<CostumeItem>();
				Assert.False(GameFixture.Field<UnityEngine.GameObject>(item, "m_buyCashBtn").activeSelf);
				Assert.True(GameFixture.Field<UnityEngine.GameObject>(item, "m_cashDiscountBtn").activeSelf);

				// Only to be had at an event: no soulstone button, the sale's neither.
				GameFixture.Do("tap CostumePopup.m_closeBtn");
				robes.soulstone_unlock_type = Enum.UnlockType.Impossible;
				GameFixture.Do("tap CharacterMainUI.m_costumeBtn");
				item = Player.Actions.Find("CostumeItem#2").GetComponent<CostumeItem>();
				Assert.False(GameFixture.Field<UnityEngine.GameObject>(item, "m_buyCashBtn").activeSelf);
				Assert.False(GameFixture.Field<UnityEngine.GameObject>(item, "m_cashDiscountBtn").activeSelf);
			}
		}

		[Fact]
		public void ACardIsTakenOffAndTheBestFreeCardEquippedUntilNoSlotIsLeft()
		{
			GameFixture.MainScreen();
			GameFixture.Do("tap MainUI.m_characterBtn");
			GameFixture.Do("tap CharacterMainUI.m_editSlotBtn");
			var dm = BaseBehaviour.dataManager;
			Data.Character hero = dm.myCharacterMap[1];

			// The popup's second slot (the screen's six slots come first): its Smash comes off by ReqChangeCharCard.
			GameFixture.Do("tap CardSlotItem#7");
			GameFixture.Do("tap CardSlotCardList.m_equipBtn");
			Assert.Equal(0, dm.myCharCardSlotMap[1].slot_ucsn2);
			Assert.Equal(0, Util.CardUtil.GetEquipmentCardChar(2));
			Assert.Equal("550", Text(Shown<CardSlotPopup>(), "m_hpLabel"));

			// Auto equip fills the open slot with a free card, the stats follow.
			GameFixture.Do("tap CardSlotPopup.m_leftArrowBtn");
			GameFixture.Do("tap CardSlotPopup.m_autoEquipBtn");
			int equipped = dm.myCharCardSlotMap[1].slot_ucsn2;
			Assert.NotEqual(0, equipped);
			Assert.Equal(1, Util.CardUtil.GetEquipmentCardChar(equipped));
			Assert.Equal(Util.CharacterUtil.GetTotalHp(hero).ToString(), Text(Shown<CardSlotPopup>(), "m_hpLabel"));
			Assert.Equal(Util.CharacterUtil.GetTotalHp(hero) - hero.hp, int.Parse(Text(Shown<CharacterMainUI>(), "m_cardHpLabel")));

			// No open slot left: the game turns the button off, and the tap hits nothing.
			Assert.StartsWith("the tap hits nothing: CardSlotPopup.m_autoEquipBtn's collider is off", Player.Actions.Do("tap CardSlotPopup.m_autoEquipBtn"));
			Assert.Empty(UnityEngine.Object.FindObjectsOfType(typeof(CommonOkPopup)));
		}

		[Fact]
		public void ACardDraggedOffItsSlotPastTheLineComesOffAndOneDraggedFromTheListIntoItGoesIn()
		{
			GameFixture.MainScreen();
			GameFixture.Do("tap MainUI.m_characterBtn");
			GameFixture.Do("tap CharacterMainUI.m_editSlotBtn");
			Data.CharCardSlot slots = BaseBehaviour.dataManager.myCharCardSlotMap[1];

			// The popup's second slot chosen, its card (Smash) dragged: let go left of the line, it stays.
			GameFixture.Do("tap CardSlotItem#7");
			GameFixture.Do("drag CardSlotItem#7.m_cardUI 30,0");
			Assert.Equal(2, slots.slot_ucsn2);

			// Dragged past it (x 55 of the screen's panel), it comes off by ReqChangeCharCard, the stats follow.
			GameFixture.Do("drag CardSlotItem#7.m_cardUI 300,0");
			Assert.Contains("\"slot_ucsn1\":1,\"slot_ucsn2\":0", GameFixture.Sent("ReqChangeCharCard"));
			Assert.Equal(0, slots.slot_ucsn2);
			Assert.Equal("550", Text(Shown<CardSlotPopup>(), "m_hpLabel"));

			// A card of the list (Fire Bolt, after the twelve slot cards and Strike, Smash) dragged left into that slot goes in.
			GameFixture.Do("drag CardThumbnailUI#14 CardSlotItem#7");
			Assert.Equal(3, slots.slot_ucsn2);
			Assert.Equal(1, Util.CardUtil.GetEquipmentCardChar(3));
		}

		[Fact]
		public void ACardOnAnotherHeroMovesToTheChosenSlotOnlyAfterThePlayerAgrees()
		{
			GameFixture.MainScreen();
			GameFixture.Do("tap MainUI.m_characterBtn");
			GameFixture.Do("tap CharacterMainUI.m_editSlotBtn");
			var dm = BaseBehaviour.dataManager;

			// The Mage in the popup's hero list, its first slot, then Strike from the card list (the twelve slot cards
			// come first), which the Hero wears in its first slot: equipping it asks first.
			GameFixture.Do("tap CharacterThumbItem#1");
			GameFixture.Do("tap CardSlotItem#6");
			GameFixture.Do("tap CardThumbnailUI#12");
			GameFixture.Do("tap CardInfoPopup.m_equipCardBtn");
			Assert.Equal("This card is on Heroes. Move it here?", Text(Shown<CommonYesNoPopup>(), "m_textLabel"));
			Assert.Equal(1, dm.myCharCardSlotMap[1].slot_ucsn1);

			// Yes: ReqChangeCharCard for the Mage, and the card leaves the Hero, so no card is on two heroes.
			GameFixture.Do("tap CommonYesNoPopup.m_yesButton");
			Assert.Equal(1, dm.myCharCardSlotMap[2].slot_ucsn1);
			Assert.Equal(0, dm.myCharCardSlotMap[1].slot_ucsn1);
			Assert.Equal(2, Util.CardUtil.GetEquipmentCardChar(1));
		}

		[Fact]
		public void TheHeroAndTheMageFightInTheirChosenPlacesAndTheNextPartyPopupShowsThem()
		{
			// The party of the first mission: the Hero in the first place, the Mage in the third.
			MissionJobTests.OpenFirstArea();
			MissionJobTests.PartyWithTheHero();
			GameFixture.Do("tap PartyMyHeroItem#1");
			GameFixture.Do("tap PartyPopup.m_modelClickBtn4[2]");
			GameFixture.Do("tap PartyPopup.m_startBtn");
			Assert.Contains("\"uhsn1\":1,\"uhsn2\":2,\"uhsn3\":0", GameFixture.Sent("ReqStartMissionBattle"));
			Data.Character[] fighting = GameFixture.Field<Data.Character[]>(Battle.BattleManager.currentInstance, "m_playerCharData");
			Assert.Equal(new[] { 1, 0, 2, 0, 0 }, System.Array.ConvertAll(fighting, c => c == null ? 0 : c.uhsn));

			// A new start: the party popup shows the party kept, the Mage's model in the third place and its item taken.
			MissionJobTests.OpenFirstArea();
			GameFixture.Do("tap MissionListItem#0.m_enterBtn");
			UnityEngine.GameObject[] models = GameFixture.Field<UnityEngine.GameObject[]>(Shown<PartyPopup>(), "m_model");
			Assert.Equal(new[] { "cha_001", null, "cha_004", null }, System.Array.ConvertAll(models, m => m == null ? null : m.name));
			Assert.False(((PartyMyHeroItem)UnityEngine.Object.FindObjectsOfType(typeof(PartyMyHeroItem))[1]).selectable);

			// A tap on the Mage's place takes it out of the party, which is kept so.
			GameFixture.Do("tap PartyPopup.m_modelClickBtn4[2]");
			Assert.Equal(0, Util.PartyUtil.missionParty[2]);
		}

		[Fact]
		public void ALostMissionEndsWithTheAdviceWhoseButtonOpensTheScreenItAdvises()
		{
			// Mission 1 won, then mission 2, whose boss is too strong for the Hero.
			MissionJobTests.OpenFirstArea();
			MissionJobTests.PartyWithTheHero();
			GameFixture.Do("tap PartyPopup.m_startBtn");
			AttackOnTheHerosTurn();
			AttackOnTheHerosTurn();
			UnityEngine.FrameLoop.Run(900, () => Shown<BattleResultRewards>() != null);
			GameFixture.TapWhenShown("BattleResultRewards.m_nextBtn");
			GameFixture.TapWhenShown("BattleResultCharacters.m_goNextStageBtn");
			GameFixture.Do("tap PartyPopup.m_startBtn");
			// The boss smashed first: on the hero's turn its smash cools down.
			MissionJobTests.HerosTurn();
			Assert.True(Shown<Battle.BattleField>().enemyCharCtrls[0].smashSkillData.isCoolTime);
			AttackOnTheHerosTurn();

			// The hero falls: the continue refused and confirmed, the loss sent, and back to the list with the advice.
			UnityEngine.FrameLoop.Run(900, () => Shown<BattleContinuePopup>() != null);
			GameFixture.Do("tap BattleContinuePopup.m_noButton");
			GameFixture.Do("tap CommonYesNoPopup.m_yesButton");
			Assert.Contains("\"clear\":\"N\"", GameFixture.Sent("ReqEndMissionBattle"));
			Assert.Equal("Screen: WorldMap (WorldMapUI); popups: Mission_MissionList (MissionListPopup), Battle_BeStrong (BeStrongPopup)",
				GameFixture.Do("tap BattleResultCharacters.m_goBackBtn"));

			// One of four advices, drawn at random: its text, and its button opens its screen.
			BeStrongPopup advice = Shown<BeStrongPopup>();
			int content = GameFixture.Field<int>(advice, "m_contentNumber");
			Assert.Equal(BaseBehaviour.GetScript("BESTRONG_TEXT_" + content), Text(advice, "m_mainTextLabel"));
			UIManager.State[] screens = { UIManager.State.GachaMain, UIManager.State.CardComposition, UIManager.State.CharacterMain, UIManager.State.CardComposition };
			CardCompositionUI.COMP_MODE[] modes = { CardCompositionUI.COMP_MODE.CM_NONE, CardCompositionUI.COMP_MODE.CM_GROWTH, CardCompositionUI.COMP_MODE.CM_NONE, CardCompositionUI.COMP_MODE.CM_STRENGTHEN };
			GameFixture.Do("tap BeStrongPopup.m_GoBtns[" + content + "]");
			Assert.Equal(screens[content], UIManager.instance.currentState);
			if (modes[content] != CardCompositionUI.COMP_MODE.CM_NONE)
			{
				Assert.Equal(modes[content], GameFixture.Field<CardCompositionUI.COMP_MODE>(Shown<CardCompositionUI>(), "m_currMode"));
			}
		}
	}
}
