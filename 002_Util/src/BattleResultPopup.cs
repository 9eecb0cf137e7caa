/*
 * Shows the end-of-battle result popup for missions, dungeons, the arena, friend battles, the
 * infinite dungeon and guild battles. Each Show*Result entry point copies its arguments into the
 * public fields and sets mode and m_win. It then loads a result sub-panel prefab under
 * m_resultPanel and passes this popup to it, so the panel reads those fields. Last, it calls
 * PlayResult for the win or lose sound and effect. Public step methods such as
 * ShowMissionCharacterResult, ShowDungeonKey, ChestOpen and ShowArenaCharacter hide the current
 * sub-panel and load the next one. The Go* navigation methods open another UI and call Close
 * inside its callback.
 */
using UnityEngine;
using System.Collections.Generic;
using Data;
using Data.Arena;
using Data.Dungeon;
using Info;
using Util;
using Msg;
using Msg.Arena;

/// <summary>
/// Created: 2015/09/18
/// 
/// 모험모드 전투 결과 팝업
/// </summary>
public class BattleResultPopup : PopupObject
{
	/// <summary>
	/// Shown with the win effect by PlayResult for wins outside the infinite dungeon; hidden in
	/// Awake and again when the dungeon key panel appears.
	/// </summary>
	[SerializeField]
	private GameObject m_winAniObject;
	/// <summary>
	/// Shown by PlayResult whenever m_win is false, in any mode.
	/// </summary>
	[SerializeField]
	private GameObject m_loseObject;
	/// <summary>
	/// Shown instead of m_winAniObject for infinite dungeon wins; m_infiniteEndPhaseLabel sits with
	/// it and shows the finished phase.
	/// </summary>
	[SerializeField]
	private GameObject m_finishInfinite;
	[SerializeField]
	private UILabel m_infiniteEndPhaseLabel;
	/// <summary>
	/// Parent for every sub-panel prefab this popup loads, so all result steps share one area.
	/// </summary>
	[SerializeField]
	private GameObject m_resultPanel;
	
	/// <summary>
	/// Sub-panels stay null until loaded; ChestOpen and DungeonCharacterResult load a panel only if
	/// it is still null, so a dungeon flow can reuse one.
	/// </summary>
	private BattleResultRewards m_rewards;
	private BattleResultCharacters m_characters;
	private BattleResultDungeonKey m_dungeon;
	private BattleResultPVP m_pvpResult;
	private BattleResultInfinite m_infinite;

	/// <summary>
	/// Set by every Show* entry point except the ChestOpen overload; PlayResult and GoBack branch
	/// on it.
	/// </summary>
	[HideInInspector]
	public PartyPopup.BattleType mode;
	[HideInInspector]
	public List<CharacterData> m_charList;
	[HideInInspector]
	public int m_gold;							// 획득한 골드
	[HideInInspector]
	public int m_spirit;
	[HideInInspector]
	public int m_cash;
	[HideInInspector]
	public List<Card> m_cardList;
	[HideInInspector]
	public List<ItemData> m_itemList;
	/// <summary>
	/// m_friendSN and m_fp are parallel lists: the same index pairs a friend's USN with that
	/// friend's points, so they must always be appended together.
	/// </summary>
	[HideInInspector]
	public List<int> m_friendSN = new List<int>();	// 친밀도 올린 친구의 USN
	[HideInInspector]
	public List<int> m_fp = new List<int>();			// 올린 친밀도량
	[HideInInspector]
	public bool m_win;							// 승리 여부

	/// <summary>
	/// Whether rewards went to the mailbox; only stored here, for the sub-panels that read this
	/// popup.
	/// </summary>
	[HideInInspector]
	public bool m_getMail;
	// 모험모드
	[HideInInspector]
	public InfoMission2 m_im;
	[HideInInspector]
	public InfoMissionDetail m_imd;
	[HideInInspector]
	public InfoStory m_is;
	// 던전
	[HideInInspector]
	public InfoDungeonRoom2 m_idr;
	[HideInInspector]
	public bool m_isChestOpen;
	// 아레나
	[HideInInspector]
	public ArenaRecord m_arenaRecord;
	/// <summary>
	/// Arena reward item count, forced to 0 when the answer has no item data or a count of 0 or
	/// less.
	/// </summary>
	[HideInInspector]
	public int m_itemCnt;
	[HideInInspector]
	public int m_score;
	/// <summary>
	/// m_dScore and m_dRank hold changes rather than totals; for example, a rank going from 120 to
	/// 100 gives m_dRank = -20.
	/// </summary>
	[HideInInspector]
	public int m_dScore;
	[HideInInspector]
	public int m_rank;
	[HideInInspector]
	public int m_dRank;
	/// <summary>
	/// Opponent fields come from the answer's rank data, or fall back to zero, an empty nick and
	/// int.MaxValue rank when that data is missing.
	/// </summary>
	[HideInInspector]
	public int m_opUsn;
	[HideInInspector]
	public int m_opIhsn;
	[HideInInspector]
	public int m_opLv;
	[HideInInspector]
	public string m_opNick;
	[HideInInspector]
	public int m_opRank;
	[HideInInspector]
	public int m_opDRank;
	[HideInInspector]
	public int m_opIagsn;
	/// <summary>
	/// Win streak saved before the stored arena record is overwritten, then handed to
	/// PvPMainUIArenaTab in GoBack.
	/// </summary>
	[HideInInspector]
	public int m_prevWinningStreak;
	// Tutorial
	[HideInInspector]
	public bool m_isTutorialEnd;

	// 친구 대전
	[HideInInspector]
	public int m_myFp;
	// 심연
	[HideInInspector]
	public int m_prePhase;
	[HideInInspector]
	public int m_currRank;
	[HideInInspector]
	public int m_preRank;
	[HideInInspector]
	public DungeonRanking m_dr;
	[HideInInspector]
	public InfoInfiniteDungeon m_iid;

	/// <summary>
	/// Resets every result visual so only PlayResult turns one on. Sets m_is to null so GoStory
	/// does nothing unless ShowMissionResult later supplies a story.
	/// </summary>
	private void Awake()
	{
		m_loseObject.SetActive(false);
		m_winAniObject.SetActive(false);
		m_finishInfinite.SetActive(false);

		// 전투 결과창으로 넘어갔을 때 업적 진행도에 따른 연출은 할 필요가 없다
		BaseBehaviour.uiManager.achievementUI.showEndOfCharReward = false;
		// Both end-of-reward flags are cleared here, before any Show* call can queue rewards.
		BaseBehaviour.uiManager.achievementUI.showEndOfItemReward = false;

		m_is = null;
		ShowPopup();
	}

	/// <summary>
	/// Starts the achievement banners, including a story banner queued by ShowMissionResult.
	/// </summary>
	private void OnOpened()
	{
		BaseBehaviour.uiManager.achievementUI.StartShowingBanner();
	}

	// 모험
	public void ShowMissionResult(InfoMission2 im, InfoMissionDetail imd, InfoStory istory, List<CharacterData> charList, int cash, int gold, 
		int fp, int spirit, List<Card> cardList, List<ItemData> itemList, int friendSN, bool win, bool getMail, bool isBreakIn)
	{
		// Winning mission path: stores everything the rewards and characters panels read, then
		// shows rewards first.
		mode = PartyPopup.BattleType.Mission;
		m_im = im;
		m_imd = imd;
		m_is = istory;
		m_charList = charList;
		m_cash = cash;
		m_gold = gold;
		m_spirit = spirit;
		m_cardList = cardList;
		m_itemList = itemList;
		// Exactly one friend pair is added per mission, even when friendSN or fp is 0.
		m_friendSN.Add(friendSN);
		m_fp.Add(fp);
		m_getMail = getMail;
		m_win = win;

		// 스토리 배너
		if (m_is != null)
		{
			// A story banner is queued when the story has a subtitle or moveto_cat is 0; otherwise
			// GoStory may queue it later.
			if (StoryUtil.HasSubTitle(m_is))
				BaseBehaviour.uiManager.achievementUI.SetStoryBanner(m_is.title_no);
			else if (m_is.moveto_cat == 0)
				BaseBehaviour.uiManager.achievementUI.SetStoryBanner(m_is.title_no);
		}

		// UI
		m_rewards = PrefabManager.LoadPrefab(m_resultPanel, PrefabManager.Prefab.Battle_BattleResultRewards).GetComponent<BattleResultRewards>();
		// Only isBreakIn comes from the caller; ShowMissionCharacterResult is the step that
		// replaces this panel with the character panel.
		m_rewards.ShowUI(isBreakIn, this);
		
		// 전투결과 징징
		PlayResult();
	}

	/// <summary>
	/// Second mission step: hides rewards and shows character experience from m_charList.
	/// </summary>
	public void ShowMissionCharacterResult()
	{
		BaseBehaviour.SetActive(m_rewards, false);

		m_characters = PrefabManager.LoadPrefab(m_resultPanel, PrefabManager.Prefab.Battle_BattleResultCharacters).GetComponent<BattleResultCharacters>();
		m_characters.ShowMissionResult(this);
	}

	/// <summary>
	/// Losing mission overload: no rewards are stored, m_win is forced false and only the lose view
	/// of the characters panel is shown.
	/// </summary>
	public void ShowMissionResult(InfoMission2 im, InfoMissionDetail imd, List<CharacterData> charList)
	{
		mode = PartyPopup.BattleType.Mission;
		m_im = im;
		m_imd = imd;
		m_charList = charList;
		m_win = false;

		//UI;
		m_characters = PrefabManager.LoadPrefab(m_resultPanel, PrefabManager.Prefab.Battle_BattleResultCharacters).GetComponent<BattleResultCharacters>();
		m_characters.ShowLoseResult(this);
		
		// 전투결과 징징
		PlayResult();
	}
	//--

	// 던전
	public void ShowDungeonResult(InfoDungeonRoom2 idr, List<CharacterData> charList, int[] rewardFP, int[] friendUSN,
		bool win, List<Card> cardList, List<ItemData> itemList, int gold, int cash, bool isChestOpen, bool getMail)
	{
		// Dungeon path: a normal dungeon starts with the characters panel, while other dungeon
		// types go straight to ChestOpen.
		mode = PartyPopup.BattleType.Dungeon;
		m_idr = idr;
		m_charList = charList;
		m_gold = gold;
		m_cash = cash;
		m_cardList = cardList;
		m_itemList = itemList;

		// Reads exactly five slots, so both arrays need at least five elements. Only slots where
		// both values are positive are kept: with friendUSN {12,0,7,…} and rewardFP {3,5,0,…},
		// only the pair (12,3) is added.
		for (int i=0;i<5;i++)
		{
			if (friendUSN[i] > 0 && rewardFP[i] > 0)
			{
				m_friendSN.Add(friendUSN[i]);
				m_fp.Add(rewardFP[i]);
			}
		}
		m_isChestOpen = isChestOpen;
		m_win = win;
		m_getMail = getMail;

		// Dungeon type is looked up by m_idr.idsn; ShowDungeonKey, ChestOpen and GoBack repeat the
		// same lookup.
		if (BaseBehaviour.infoManager.infoDungeon2Map[m_idr.idsn].dungeontype == (int)Util.DungeonUtil.DungeonType.Normal)
		{
			m_characters = PrefabManager.LoadPrefab(m_resultPanel, PrefabManager.Prefab.Battle_BattleResultCharacters).GetComponent<BattleResultCharacters>();
			m_characters.ShowDungeonResult(this);
		}
		else
		{
			ChestOpen();
		}
		
		// 전투결과 징징
		PlayResult();
	}

	/// <summary>
	/// An idrcsn of 0 returns to the dungeon entrance and closes. Otherwise the lose and characters
	/// panels are hidden, and a normal dungeon shows the key panel while other types go to the
	/// chest flow.
	/// </summary>
	public void ShowDungeonKey()
	{
		if (m_idr.idrcsn == 0)
		{
			BaseBehaviour.uiManager.OpenPrevUI(UIManager.Effect.FadeBlack, delegate(GameObject go)
			{
				go.GetComponent<DungeonEntranceUI>().ShowDungeon(BaseBehaviour.infoManager.infoDungeon2Map[m_idr.idsn]);
				Close();
			});
			return;
		}

		BaseBehaviour.SetActive(m_loseObject, false);
		BaseBehaviour.SetActive(m_characters, false);

		if (BaseBehaviour.infoManager.infoDungeon2Map[m_idr.idsn].dungeontype == (int)Util.DungeonUtil.DungeonType.Normal)
		{
			BaseBehaviour.SetActive(m_winAniObject, false);
			m_dungeon = PrefabManager.LoadPrefab(m_resultPanel,PrefabManager.Prefab.Battle_BattleResultDungeon).GetComponent<BattleResultDungeonKey>();
			m_dungeon.ShowUI(this);
		}
		else
		{
			ChestOpen();
		}
	}

	/// <summary>
	/// With a chest opened, a normal dungeon plays the chest animation on the key panel, loading it
	/// if needed, and waits 3.1 seconds before rewards; other types use a delay of 0. With no
	/// chest, it returns to the dungeon entrance and closes.
	/// </summary>
	public void ChestOpen()
	{
		if (m_isChestOpen)
		{
			float delay = 0.0f;
			if (BaseBehaviour.infoManager.infoDungeon2Map[m_idr.idsn].dungeontype == (int)Util.DungeonUtil.DungeonType.Normal)
			{
				if (m_dungeon == null)
				{
					m_dungeon = PrefabManager.LoadPrefab(m_resultPanel, PrefabManager.Prefab.Battle_BattleResultDungeon).GetComponent<BattleResultDungeonKey>();
				}
				m_dungeon.OpenChest(m_idr.chest_filename, this);
				delay = 3.1f;
			}
			// Rewards come after the delay and are loaded only if not yet present; isBreakIn is
			// always false on this path.
			SetTimeout(delay, delegate()
			{
				if (m_rewards == null)
				{
					m_rewards = PrefabManager.LoadPrefab(m_resultPanel, PrefabManager.Prefab.Battle_BattleResultRewards).GetComponent<BattleResultRewards>();
				}
				m_rewards.ShowUI(false, this);
			});
		}
		else
		{
			BaseBehaviour.uiManager.OpenPrevUI(UIManager.Effect.FadeBlack, delegate(GameObject go)
			{
				go.GetComponent<DungeonEntranceUI>().ShowDungeon(BaseBehaviour.infoManager.infoDungeon2Map[m_idr.idsn]);
				Close();
			});
		}
	}
	
	/// <summary>
	/// Dungeon step after the rewards panel; reuses the characters panel if ShowDungeonResult
	/// already loaded it.
	/// </summary>
	public void DungeonCharacterResult()
	{
		BaseBehaviour.SetActive(m_rewards, false);

		if (m_characters == null)
		{
			m_characters = PrefabManager.LoadPrefab(m_resultPanel, PrefabManager.Prefab.Battle_BattleResultCharacters).GetComponent<BattleResultCharacters>();
		}
		m_characters.ShowDungeonResult(this);
	}
	
	/// <summary>
	/// Sets only the chest and reward fields, not m_charList or m_win, and skips PlayResult, so no
	/// win or lose sound or effect plays.
	/// </summary>
	public void ChestOpen(InfoDungeonRoom2 idr, List<Card> cardList, List<ItemData> itemList, int gold, int cash, bool isChestOpen, bool getMail)
	{
		mode = PartyPopup.BattleType.Dungeon;
		m_idr = idr;
		m_gold = gold;
		m_cash = cash;
		m_cardList = cardList;
		m_itemList = itemList;
		m_isChestOpen = isChestOpen;
		m_getMail = getMail;
		ChestOpen();
	}

	/// <summary>
	/// Already on the dungeon entrance: the existing UI is updated in place. The infinite view and
	/// other categories are left as they are but still close the popup, and if no DungeonEntranceUI
	/// is found the popup stays open. Otherwise the previous UI opens with the list popup.
	/// </summary>
	public void GoDungeonList()
	{
		if (BaseBehaviour.uiManager.currentState == UIManager.State.DungeonEntrance)
		{
			DungeonEntranceUI degui = BaseBehaviour.uiManager.uiPanel.GetComponentInChildren<DungeonEntranceUI>();
			if (degui != null)
			{
				if (degui.isInfinite)
				{

				}
				else if (degui.isSelectCategory)
				{
					degui.SetSelectBtnData();
				}
				else if (degui.category == Util.DungeonUtil.DungeonCategory.DC_Normal)
				{
					degui.ShowListPopup(Util.DungeonUtil.DungeonCategory.DC_Normal, m_idr.idsn, true, false);
				}
				else
				{
				}
				Close();
			}
		}
		else
		{
			BaseBehaviour.uiManager.OpenPrevUI(UIManager.Effect.FadeBlack, delegate(GameObject go)
			{
				// ListPopup을 표시시 카테고리를 어떤걸로 보여주어야하는지를 몰라서 그냥 무조건 영웅으로 보여줌(기획의도)
				DungeonUtil.DungeonCategory category = Util.DungeonUtil.DungeonCategory.DC_Normal;
				// Dungeon types other than Normal open the list under the Event category instead.
				if (BaseBehaviour.infoManager.infoDungeon2Map[m_idr.idsn].dungeontype != (int)Util.DungeonUtil.DungeonType.Normal)
				{
					// 칼자루 보물창고, 만월의 밤에서는 신의 심판이된다
					category = Util.DungeonUtil.DungeonCategory.DC_Event;
				}

				go.GetComponent<DungeonEntranceUI>().ShowListPopup(category, m_idr.idsn, true, false);
				Close();
			}, delegate(GameObject go) {
				// fail
			});
		}
	}

	/// <summary>
	/// Losing dungeon overload: m_win is forced false and only the characters lose view is shown.
	/// </summary>
	public void ShowDungeonResult(InfoDungeonRoom2 idr, List<CharacterData> charList)
	{
		mode = PartyPopup.BattleType.Dungeon;
		m_idr = idr;
		m_charList = charList;
		m_win = false;

		//UI;
		m_characters = PrefabManager.LoadPrefab(m_resultPanel, PrefabManager.Prefab.Battle_BattleResultCharacters).GetComponent<BattleResultCharacters>();
		m_characters.ShowLoseResult(this);

		// 전투결과 징징
		PlayResult();
	}
	//--

	// 아레나
	public void ShowArenaResult(List<CharacterData> charList, AnsEndArenaBattle msgAns)
	{
		// Arena path: derives rank and opponent changes, updates the stored arena record and shows
		// the PvP panel.
		mode = PartyPopup.BattleType.PvP;
		// list
		m_charList = charList;

		// UI
		m_rank = msgAns.arData.rank;
		// In the tutorial the new rank itself is used; otherwise it is the new rank minus the
		// stored rank, which must be read before CopyFrom replaces it.
		m_dRank = (BaseBehaviour.dataManager.myArenaRecord.is_tutorial) ? msgAns.arData.rank : msgAns.arData.rank - BaseBehaviour.dataManager.myArenaRecord.rank;

		m_prevWinningStreak = BaseBehaviour.dataManager.myArenaRecord.swin;	// 보내기 전 승리횟수 저장

		if (msgAns.drankData != null)
		{
			m_opUsn = msgAns.drankData.usn;
			m_opIhsn = msgAns.drankData.ihsn;
			m_opLv = msgAns.drankData.level;
			m_opNick = msgAns.drankData.nick;
			m_opRank = msgAns.drankData.rank;
			// Opponent change is their new rank minus pre_enemy_rank from the same answer.
			m_opDRank = msgAns.drankData.rank - msgAns.pre_enemy_rank;
			m_opIagsn = msgAns.drankData.arena_iagsn;
		}
		else
		{
			// 튜토리얼인 경우 서버에서 0을 주기때문에...
			m_opUsn = 0;
			m_opIhsn = 0;
			m_opLv = 0;
			m_opNick = string.Empty;
			m_opRank = int.MaxValue;
			m_opDRank = 0;
			m_opIagsn = 0;
		}

		// Must follow the reads at 391 and 393, which depend on the old record values.
		BaseBehaviour.dataManager.myArenaRecord.CopyFrom(msgAns.arData);
		m_arenaRecord = msgAns.arData;

		if (msgAns.iData != null && msgAns.iData.cnt > 0)
		{
			m_itemCnt = msgAns.iData.cnt;
			// store 보상 넣기
			if (msgAns.iData.is_gift == "N")
				ItemShopUtil.InsertItem(msgAns.iData);
		}
		else
		{
			m_itemCnt = 0;
		}

		// Server flags are strings; only "Y" counts as true, and any other value, including null,
		// is false.
		m_isTutorialEnd = msgAns.is_tutorial_end == "Y" ? true : false;
		m_win = msgAns.is_win == "Y" ? true : false;

		// Total gold shown is base plus boost; for example, 100 + 50 gives 150.
		m_gold = msgAns.d_gold + msgAns.d_boost_gold;
		m_score = msgAns.c_score;
		m_dScore = msgAns.d_score;

		// 결과 보여주기
		m_pvpResult = PrefabManager.LoadPrefab(m_resultPanel,PrefabManager.Prefab.Battle_BattleResultPVP).GetComponent<BattleResultPVP>();
		m_pvpResult.ShowResult(this);

		// 전투결과 징징
		PlayResult();
	}

	/// <summary>
	/// Second arena step: hides the PvP panel and shows character results.
	/// </summary>
	public void ShowArenaCharacter()
	{
		BaseBehaviour.SetActive(m_pvpResult, false);

		m_characters = PrefabManager.LoadPrefab(m_resultPanel, PrefabManager.Prefab.Battle_BattleResultCharacters).GetComponent<BattleResultCharacters>();
		m_characters.ShowArenaResult(this);
	}
	//--

	// 친구 대전
	public void ShowFriendBattleResult(bool win, int gold, int fp, List<CharacterData> charList)
	{
		// m_arenaRecord is set to null so GoBack does not set the arena win streak flags after a
		// friend battle.
		mode = PartyPopup.BattleType.PvP;
		m_win = win;
		m_gold = gold;
		m_myFp = fp;
		m_charList = charList;
		m_arenaRecord = null;

		m_characters = PrefabManager.LoadPrefab(m_resultPanel, PrefabManager.Prefab.Battle_BattleResultCharacters).GetComponent<BattleResultCharacters>();
		m_characters.ShowFriendBattleResult(this);

		// 전투결과 징징
		PlayResult();
	}
	//--
	
	// 심연의 던전
	public void ShowInfiniteResult(List<CharacterData> charList, int gold, int prePhase, int currRank, int preRank, DungeonRanking dr, InfoInfiniteDungeon iid)
	{
		// Winning infinite path; m_win is always true here, so PlayResult shows m_finishInfinite.
		mode = PartyPopup.BattleType.Infinite;
		m_charList = charList;
		m_gold = gold;
		m_prePhase = prePhase;
		m_currRank = currRank;
		m_preRank = preRank;
		m_dr = dr;
		m_iid = iid;
		m_win = true;

		m_characters = PrefabManager.LoadPrefab(m_resultPanel, PrefabManager.Prefab.Battle_BattleResultCharacters).GetComponent<BattleResultCharacters>();
		m_characters.ShowInfiniteResult(this);

		// Finish 페이즈
		m_infiniteEndPhaseLabel.text = (BaseBehaviour.dataManager.myIDungeon.last_phase - 1).ToString();

		PlayResult();
	}
	/// <summary>
	/// Second infinite step: replaces the characters panel with the infinite result panel.
	/// </summary>
	public void ShowInfiniteResult()
	{
		// UI	
		BaseBehaviour.SetActive(m_characters, false);

		m_infinite = PrefabManager.LoadPrefab(m_resultPanel, PrefabManager.Prefab.Battle_BattleResultInfinite).GetComponent<BattleResultInfinite>();
		m_infinite.ShowUI(this);
	}

	/// <summary>
	/// Losing infinite overload: m_win is forced false and only the lose view is shown.
	/// </summary>
	public void ShowInfiniteResult(List<CharacterData> charList, InfoInfiniteDungeon iid)
	{
		mode = PartyPopup.BattleType.Infinite;
		m_charList = charList;
		m_iid = iid;
		m_win = false;

		//UI;
		m_characters = PrefabManager.LoadPrefab(m_resultPanel, PrefabManager.Prefab.Battle_BattleResultCharacters).GetComponent<BattleResultCharacters>();
		m_characters.ShowLoseResult(this);

		// 전투결과 징징
		PlayResult();
	}
	//--

	// 길드 대전
	public void ShowGuildBattleResult(bool win, List<CharacterData> charList)
	{
		// Guild path: stores only the outcome and characters, then shows character results.
		mode = PartyPopup.BattleType.Guild;
		m_win = win;
		m_charList = charList;

		m_characters = PrefabManager.LoadPrefab(m_resultPanel, PrefabManager.Prefab.Battle_BattleResultCharacters).GetComponent<BattleResultCharacters>();
		m_characters.ShowGuildBattleResult(this);

		PlayResult();
	}

	/// <summary>
	/// Before and after snapshot of one character, with its experience gain and alive flag, for the
	/// characters panel.
	/// </summary>
	public struct CharacterData
	{
		public Character m_oldCharacter;
		public Character m_character;
		public CharGainExp m_gainExp;
		public bool m_isAlive;

		public CharacterData(Character oldCharacter, Character character, CharGainExp gainExp, bool isAlive)
		{
			m_oldCharacter = oldCharacter;
			m_character = character;
			m_gainExp = gainExp;
			m_isAlive = isAlive;
		}
	}

	/// <summary>
	/// Reward item as an info serial number and count.
	/// </summary>
	public struct ItemData
	{
		public int infoSN;
		public int cnt;
		public ItemData(int isn, int count)
		{
			infoSN = isn;
			cnt = count;
		}
	}
	//--

	public void OneMore()
	{
		// Acts only after a mission result set m_im; m_imd must then also be set, since its
		// difficulty is read.
		if (m_im != null) // 1회 소탕
		{
			BaseBehaviour.uiManager.OpenPrevUI(UIManager.Effect.FadeBlack, delegate(GameObject go){
				Close();
				WorldMapUI wmui = go.GetComponent<WorldMapUI>();
				if (wmui != null)
				{
					wmui.ShowWorld(m_im, (MissionUtil.Difficulty)m_imd.difficulty, true, true);
				}
			}, delegate(GameObject go){
				// fail	
			});
		}
	}

	public void GoBack(bool showBeStrongPopup = false)
	{
		// Branches on which previous UI opened. The infinite case is checked before the m_idr
		// lookup because infinite results never set m_idr.
		BaseBehaviour.uiManager.OpenPrevUI(UIManager.Effect.FadeBlack, delegate(GameObject go) {
			WorldMapUI wmui = go.GetComponent<WorldMapUI>();
			DungeonEntranceUI degui = go.GetComponent<DungeonEntranceUI>();
			PvPMainUI pmui = go.GetComponent<PvPMainUI>();

			if (wmui != null)
			{
				if (m_im != null && m_imd != null)
					wmui.ShowWorld(m_im, (MissionUtil.Difficulty)m_imd.difficulty);
			}
			else if (degui != null)
			{
				if (mode == PartyPopup.BattleType.Infinite)
				{
					degui.ShowInfiniteDungeon();
				}
				else if (BaseBehaviour.infoManager.infoDungeon2Map[m_idr.idsn].dungeontype == (int)Util.DungeonUtil.DungeonType.Normal)
				{
					degui.ShowDungeon(BaseBehaviour.infoManager.infoDungeon2Map[m_idr.idsn]);
				}
				else
				{
					degui.ShowListPopup(Util.DungeonUtil.DungeonCategory.DC_Event, m_idr.idsn, true);
				}
			}
			// 연승보상의 최대라운드에서 다회소탕을 한 후 아레나로 되돌아가는 경우에 대한 예외처리
			// 연승정보가 최신화 되지 않아 오류가 발생하며 이는 연승팝업을 캐릭터 팝업에 최신화되지 않은 연승 횟수를 적용 하여 발생됨
			// 최대 라운드 이상의 캐릭터팝업 활성화 시 연승팝업 재설정
			else if (pmui != null && m_arenaRecord != null)
			{
				// Static flags handed to the arena tab; set only when an arena record exists, so
				// friend battles skip them.
				PvPMainUIArenaTab.showWinningStreakPopup = true;
				PvPMainUIArenaTab.battleWin = m_win;
				PvPMainUIArenaTab.prevWinningStreak = m_prevWinningStreak;
			}

			Close();
		}, delegate(GameObject go) {
			PvPMainUI pui = go.GetComponent<PvPMainUI>();
			if (pui != null && m_arenaRecord != null)
			{
				// The second callback shows the win streak popup for arena results and, when
				// asked, the Battle_BeStrong popup.
				go.GetComponentInChildren<PvPMainUIArenaTab>().WinningStreakPopup();
			}

			if(showBeStrongPopup)
				BaseBehaviour.popupManager.Show(PopupManager.Popup.Battle_BeStrong);
		});
	}

	public void GoWorldMap()
	{
		bool isLastMissionInDifficulty = false;
		// Checked before the UI opens: is this mission the last one of the last area of the last
		// world at its difficulty? For a Hard difficulty match, ShowWorld runs without the
		// animated variant.
		if (MissionUtil.GetLastInfoMission(MissionUtil.GetLastInfoMissionArea(MissionUtil.GetLastInfoMissionWorld()),
		                                   (MissionUtil.Difficulty)m_imd.difficulty).imsn == m_imd.imsn)
			isLastMissionInDifficulty = true;

		BaseBehaviour.uiManager.OpenPrevUI(UIManager.Effect.FadeBlack, delegate(GameObject go) {
			Close();
			WorldMapUI wui = go.GetComponent<WorldMapUI>();
			if (wui != null)
			{
				if (isLastMissionInDifficulty && m_imd.difficulty == (int)MissionUtil.Difficulty.Hard)
					wui.ShowWorld();
				else
					wui.ShowWorldWithAni();
			}
		}, delegate(GameObject go) {
		});
	}

	public void GoNextMission()
	{
		// With no next mission, GoNextMission falls back to GoBack without the Battle_BeStrong
		// popup.
		InfoMission2 im = MissionUtil.GetNextMission(m_im, (MissionUtil.Difficulty)m_imd.difficulty);
		if (im != null)
		{
			BaseBehaviour.uiManager.OpenPrevUI(UIManager.Effect.FadeBlack, delegate(GameObject go) {
				WorldMapUI wui = go.GetComponent<WorldMapUI>();
				if (wui != null)
				{
					wui.ShowWorld(m_im, im, (MissionUtil.Difficulty)m_imd.difficulty);
				}
				Close();
			}, delegate(GameObject go) {
				// fail
			});
		}
		else
		{
			// 돌아갈 수 있는 WORLD MAP이 없다면
			GoBack(false);
		}
	}

	public void GoTown()
	{
		// Opens the main UI with the cloud effect; the popup closes once it is open.
		BaseBehaviour.uiManager.OpenUI(UIManager.State.Main, UIManager.Effect.Cloud, delegate(GameObject obj) {
			Close();
		});
	}

	public void GoEnhance()
	{
		// Opens card composition switched to growth mode before the popup closes.
		BaseBehaviour.uiManager.OpenUI(UIManager.State.CardComposition, UIManager.Effect.Cloud, delegate(GameObject go) {
			// mode change
			go.GetComponent<CardCompositionUI>().SetMode(CardCompositionUI.COMP_MODE.CM_GROWTH);
			Close();
		}, delegate(GameObject go) {
			// fail
		});
	}

	public void GoGacha()
	{
		BaseBehaviour.uiManager.OpenUI(UIManager.State.GachaMain, UIManager.Effect.Cloud, delegate(GameObject go) {
			Close();
		}, delegate(GameObject go) {
			// fail
		});
	}

	public void GoStory()
	{
		// With no story from ShowMissionResult there is nothing to play, so nothing happens.
		if (m_is == null)
			return;

		// 스토리가 존재하고 스토리 장소로 이동해야 하는 경우(버그) 스토리 장소로 이동후 스토리 시작
		UIManager.State uiState = StoryUtil.GetNextUIState(m_is);
		// Opens the UI state the story needs. The first callback shows the mission on the world
		// map. The second plays the story script and queues a banner only when no post story
		// follows.
		BaseBehaviour.uiManager.OpenUI(uiState, UIManager.Effect.FadeBlack, delegate(GameObject go) {
			Close();
			WorldMapUI wmui = go.GetComponent<WorldMapUI>();
			if (wmui != null)
			{
				wmui.ShowWorld(m_im, (MissionUtil.Difficulty)m_imd.difficulty, false);
			}
		}, delegate(GameObject go) {
			StoryUtil.ShowStoryScript(m_is, 4, 1, null, delegate(float delay) {
				// After the script, story issn 2 opens the world map, and if that takes the second
				// callback, history is reset to Main.
				if (m_is.issn == 2)
				{
					BaseBehaviour.uiManager.OpenUI(UIManager.State.WorldMap, UIManager.Effect.FadeBlack, delegate(GameObject go2) {
						WorldMapUI wmui = go2.GetComponent<WorldMapUI>();
						if (wmui != null)
						{
							wmui.ShowWorld(m_im, (MissionUtil.Difficulty)m_imd.difficulty, false);
						}
					}, delegate(GameObject go2) {
						// History is cleared and only Main is added, so going back from here leads
						// to the main UI.
						BaseBehaviour.uiManager.ClearHistory();
						BaseBehaviour.uiManager.AddHistory(UIManager.State.Main);
					});
				}
			});
			if (StoryUtil.HasPostStory(m_is) == false)
				BaseBehaviour.uiManager.achievementUI.SetStoryBanner(m_is.title_no);
		});
	}

	private void PlayResult()
	{
		// Background music stops for every outcome. A loss takes priority over mode, and an
		// infinite win uses its own finish object instead of the normal win animation.
		BaseBehaviour.audioManager.StopBGM();
		if (m_win == false)
		{
			// 울화통 sound
			BaseBehaviour.audioManager.PlaySE(AudioManager.SE_SOUND.sfx_lose);
			m_loseObject.SetActive(true);
		}
		else if (mode == PartyPopup.BattleType.Infinite)
		{
			// 승리
			BaseBehaviour.audioManager.PlaySE(AudioManager.SE_SOUND.sfx_win);
			m_finishInfinite.SetActive(true);

			PrefabManager.LoadUIEffect(m_finishInfinite, PrefabManager.UIEffect.Battle_Result_BattleWinEffect);
		}
		else if (m_win == true)
		{
			// 승리
			BaseBehaviour.audioManager.PlaySE(AudioManager.SE_SOUND.sfx_win);
			m_winAniObject.SetActive(true);

			PrefabManager.LoadUIEffect(m_winAniObject, PrefabManager.UIEffect.Battle_Result_BattleWinEffect);
		}
	}

	public void Close()
	{
		// Navigation methods call this inside their UI callbacks, so the popup stays until the
		// target UI has opened.
		BaseBehaviour.popupManager.DestroyPopup(this);
	}

	public override void CloseByShortcutKey()
	{
		// The shortcut key shows the game's close popup rather than closing this result popup.
		BaseBehaviour.gameManager.ShowClosePopup();
	}
}
