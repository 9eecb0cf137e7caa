// The screens' part of the start, shared by the start program (through Boot) and the tests: the parts of the
// screens' prefabs that their code implies but a blank placeholder cannot know (see ArrangeViews).
using System.Collections.Generic;
using UnityEngine;

namespace Player
{
	public static class Screens
	{
		// The prefabs' templates (Resources) given what their code implies, before anything loads them:
		// - the guild screen carries the AnimateEach that GuildUI asks its own object for, to play its pages'
		//   opening (a placeholder answers only engine components of its own);
		// - the guild join screen's inputs send their text on submit to their page's handler (NGUI's
		//   eventReceiver/functionName): the search to GuildSearchUI.OnSearch, the guild's name, introduction
		//   and guardian's name to GuildCreateUI.OnSubmitGuildName, OnSubmitIntroduce, OnSubmitGuardianName; on
		//   the guild's admin page, the notice and introduction to Guild_AdminUI.OnSubmitNotice, OnSubmitIntroduce;
		// - the guild emblem's flag model (the server data's InfoGuildEmblemFlag row, emblem_flag_01) has the four
		//   material slots GuildEmblemModel paints: flag, pattern highlight, pattern, symbol;
		// - the dungeon entrance's key, flown to the door once the door's opening is granted, opens it when its
		//   flight, played only then, ends (DungeonEntranceUI.StartOpenDoor: the door's effect, then the party popup);
		// - the Main screen's daily buff banner carries the UpdateColliderScale that DailyBuffMainBanner resizes its
		//   collider with;
		// - the achievement ranking's row, which its scroll panels copy for each player, is an AchievementRankingItem,
		//   and each tab's scroll panel is inside the part that the tab shows (m_friendRankObj, m_allRankObj);
		// - the credits popup's tweens wait (disabled) for the code to play them, and send to the popup what they
		//   call when finished: the backgrounds' moves one after the other, bg1's PlayBg2Ani and bg2's Finish (the
		//   code sets these only when the speed button is let go or turns the roll around; StartCredits it sets);
		// - the achievement category row, which the popup copies for each category, is an AchievementCategoryItem
		//   whose checkbox sends its change to the row's OnSelectCategory (NGUI's eventReceiver/functionName), and
		//   the category's list row, which its scroll panel copies for each achievement, an AchievementListItem;
		// - the event shops' confirm popups (XmasEventBuyConfirmPopup, NewyearEventBuyConfirmPopup) are
		//   EventShopConfirmPopups;
		// - a help prefab has as many pages as its callers show (HelpPopup.ShowHelp's page numbers): the card
		//   slots' three, the battle's, party's and guild's four, the card strengthening's and costume's two (the
		//   others one, as a blank has);
		// - the coupon popup's code is typed in three inputs of four characters (CouponPopup.m_couponInputs), and its
		//   confirm button is a UIButton, which the popup enables once every input is full;
		// - the arena grades popup's four icons show the grades' art (grade_platinum, _gold, _silver, _bronze), by
		//   which ArenaGradePopup groups the rows of InfoArenaGrade.
		public static void ArrangeViews()
		{
			// (UIManager loads the screens from UIPrefab/UI/ or, in low graphics quality, UIPrefab/UI_l/.)
			foreach (string folder in new[] { "UIPrefab/UI/", "UIPrefab/UI_l/" })
			{
				GameObject guild = (GameObject)Resources.Load(folder + "GuildUI", typeof(GameObject));
				guild.AddComponent<AnimateEach>();
				DungeonEntranceUI entrance = Social.Template<DungeonEntranceUI>(folder + "DungeonEntranceUI");
				TweenPosition keyFlight = ((GameObject)Social.Field(entrance, "m_keyObj")).GetComponent<TweenPosition>();
				keyFlight.eventReceiver = entrance.gameObject;
				keyFlight.callWhenFinished = "StartOpenDoor";
				keyFlight.enabled = false;
			}
			GuildJoinUI join = Social.Template<GuildJoinUI>("UIPrefab/Prefab/Guild/GuildJoinUI");
			GuildSearchUI search = ((GameObject)Social.Field(join, "m_searchUI")).GetComponent<GuildSearchUI>();
			Submits(search, "m_searchInput", "OnSearch");
			GuildCreateUI create = ((GameObject)Social.Field(join, "m_createUI")).GetComponent<GuildCreateUI>();
			Submits(create, "m_guildNameInput", "OnSubmitGuildName");
			Submits(create, "m_introduceInput", "OnSubmitIntroduce");
			Submits(create, "m_guardianNameInput", "OnSubmitGuardianName");
			GuildMainUI pages = Social.Template<GuildMainUI>("UIPrefab/Prefab/Guild/GuildMainUI");
			Guild_AdminUI admin = ((GameObject)Social.Field(pages, "m_adminUI")).GetComponent<Guild_AdminUI>();
			Submits(admin, "m_noticeInput", "OnSubmitNotice");
			Submits(admin, "m_introduceInput", "OnSubmitIntroduce");
			GuildEmblemModel emblem = ((GameObject)Resources.Load("emblem_flag_01", typeof(GameObject))).GetComponent<GuildEmblemModel>();
			((Renderer)Social.Field(emblem, "m_flag")).sharedMaterials = new[] { new Material((Shader)null), new Material((Shader)null), new Material((Shader)null), new Material((Shader)null) };
			GameObject buffBanner = (GameObject)Resources.Load("UIPrefab/Prefab/DailyBuff/DailyBuffMainBanner", typeof(GameObject));
			buffBanner.AddComponent<UpdateColliderScale>();
			AchievementRankingPopup ranking = Social.Template<AchievementRankingPopup>("UIPrefab/Popup/Achievement/AchievementRankingPopup");
			((GameObject)Social.Field(ranking, "m_achievementRankingItem")).GetComponent<AchievementRankingItem>();
			((Component)Social.Field(ranking, "m_friendRankPanel")).transform.parent = ((GameObject)Social.Field(ranking, "m_friendRankObj")).transform;
			((Component)Social.Field(ranking, "m_allRankPanel")).transform.parent = ((GameObject)Social.Field(ranking, "m_allRankObj")).transform;
			CreditsPopup credits = Social.Template<CreditsPopup>("UIPrefab/Popup/Option/CreditsPopup");
			foreach (string tween in new[] { "m_baseBgTween", "m_bg1TP", "m_bg1TA", "m_bg2TP", "m_bg2TA", "m_finalTween" })
			{
				UITweener tweener = (UITweener)Social.Field(credits, tween);
				tweener.eventReceiver = credits.gameObject;
				tweener.enabled = false;
			}
			((UITweener)Social.Field(credits, "m_bg1TP")).callWhenFinished = "PlayBg2Ani";
			((UITweener)Social.Field(credits, "m_bg2TP")).callWhenFinished = "Finish";
			AchievementPopup achievements = Social.Template<AchievementPopup>("UIPrefab/Popup/Achievement/AchievementPopup");
			GameObject category = (GameObject)Social.Field(achievements, "m_categoryItem");
			category.GetComponent<AchievementCategoryItem>();
			category.GetComponent<UICheckbox>().eventReceiver = category;
			category.GetComponent<UICheckbox>().functionName = "OnSelectCategory";
			((GameObject)Social.Field((Component)Social.Field(achievements, "m_listPanel"), "m_achievementListItem")).GetComponent<AchievementListItem>();
			Social.Template<EventShopConfirmPopup>("UIPrefab/Popup/Event/XmasEventBuyConfirmPopup");
			Social.Template<EventShopConfirmPopup>("UIPrefab/Popup/Event/NewyearEventBuyConfirmPopup");
			foreach (KeyValuePair<string, int> help in new Dictionary<string, int> { { "CardSlot", 3 }, { "Battle", 4 }, { "Party", 4 }, { "Guild", 4 }, { "CardStrengthen", 2 }, { "Costume", 2 } })
			{
				HelpPage helpPage = Social.Template<HelpPage>("UIPrefab/Prefab/Help/" + help.Key + "Help");
				Scenes.Set(helpPage, "m_page", new GameObject[help.Value]);
				FrameLoop.FillBlanks(helpPage.gameObject);
			}
			CouponPopup coupon = Social.Template<CouponPopup>("UIPrefab/Popup/Option/CouponPopup");
			Scenes.Set(coupon, "m_couponInputs", new UIInput[3]);
			FrameLoop.FillBlanks(coupon.gameObject);
			foreach (UIInput input in (UIInput[])Social.Field(coupon, "m_couponInputs"))
			{
				input.maxChars = 4;
			}
			((GameObject)Social.Field(coupon, "m_confirmBtn")).AddComponent<UIButton>();
			ArenaGradePopup grades = Social.Template<ArenaGradePopup>("UIPrefab/Popup/PvP/ArenaGradePopup");
			foreach (string grade in new[] { "platinum", "gold", "silver", "bronze" })
			{
				((UISprite)Social.Field(grades, "m_" + grade + "Icon")).spriteName = "grade_" + grade;
			}
		}

		static void Submits(Component page, string input, string handler)
		{
			UIInput field = (UIInput)Social.Field(page, input);
			field.eventReceiver = page.gameObject;
			field.functionName = handler;
		}
	}
}
