/*
 * Keeps one cached Party per game mode, four or five slots each. Each is persisted as a string in
 * PlayerPrefs under a key ending with the user's USN, or 0 when dataManager is unavailable. Every
 * property read runs LoadParty, which loads the stored string into the cached Party and drops
 * characters found in neither the user's own nor the other-user character map. The matching Save
 * method puts maxParty back to that mode's size and writes party.Store() under the same key, so
 * unsaved edits meet a fresh Load on the next read.
 */
using UnityEngine;
using Data;

namespace Util
{
	public abstract class PartyUtil : UtilBase
	{
		const string PartyCharacterSN = "PartyCharacterSN[{0}][{1}]";

		/// <summary>
		/// Each mode has its own cached instance, and the size here matches the one its Save method
		/// restores.
		/// </summary>
		private static Party s_missionParty = new Party(4);
		private static Party s_storyParty = new Party(4);
		private static Party s_dungeonParty = new Party(5);
		private static Party s_guardianBattleParty = new Party(4);
		private static Party s_missionFriendParty = new Party(4);
		private static Party s_dungeonFriendParty = new Party(5);
		private static Party s_infiniteParty = new Party(5);

		static string missionPartyKey
		{
			// dataManager is tested through its bool conversion; without it every user's party for
			// this mode shares a key ending in 0.
			get { return string.Format("MissionParty_{0}", dataManager ? dataManager.GetUSN() : 0); }
		}

		static string storyPartyKey
		{
			get { return string.Format("StoryParty_{0}", dataManager ? dataManager.GetUSN() : 0); }
		}

		static string dungeonPartyKey
		{
			get { return string.Format("DungeonParty_{0}", dataManager ? dataManager.GetUSN() : 0); }
		}

		static string guardianBattlePartyKey
		{
			get { return string.Format("GuardianBattleParty_{0}", dataManager ? dataManager.GetUSN() : 0); }
		}

		static string missionFriendPartyKey
		{
			get { return string.Format("MissionFriendParty_{0}", dataManager ? dataManager.GetUSN() : 0); }
		}

		static string dungeonFriendPartyKey
		{
			get { return string.Format("DungeonFriendParty_{0}", dataManager ? dataManager.GetUSN() : 0); }
		}

		static string infinitePartyKey
		{
			get { return string.Format("InfiniteParty_{0}", dataManager ? dataManager.GetUSN() : 0); }
		}

		public static Party missionParty
		{
			get
			{
				LoadParty(ref s_missionParty, missionPartyKey);
				return s_missionParty;
			}
		}

		public static Party storyParty
		{
			get
			{
				LoadParty(ref s_storyParty, storyPartyKey);
				return s_storyParty;
			}
		}

		public static Party dungeonParty
		{
			get
			{
				LoadParty(ref s_dungeonParty, dungeonPartyKey);
				return s_dungeonParty;
			}
		}

		public static Party guardianBattleParty
		{
			get
			{
				LoadParty(ref s_guardianBattleParty, guardianBattlePartyKey);
				return s_guardianBattleParty;
			}
		}

		public static Party missionFriendParty
		{
			get
			{
				LoadParty(ref s_missionFriendParty, missionFriendPartyKey);
				return s_missionFriendParty;
			}
		}

		public static Party dungeonFriendParty
		{
			get
			{
				LoadParty(ref s_dungeonFriendParty, dungeonFriendPartyKey);
				return s_dungeonFriendParty;
			}
		}

		public static Party infiniteParty
		{
			get
			{
				LoadParty(ref s_infiniteParty, infinitePartyKey);
				return s_infiniteParty;
			}
		}

		static void LoadParty(ref Party party, string key)
		{
			// With nothing stored, the cached Party is returned as it is, with no ownership check.
			string stored = PlayerPrefs.GetString(key, null);
			if (string.IsNullOrEmpty(stored))
				return;

			// A string that Load rejects empties the party.
			if (party.Load(stored))
			{
				// 보유하지 않은 캐릭터는 파티에서 제외
				if (dataManager)
				for (int i = party.maxParty - 1; i >= 0; i--)
				{
					// Removal zeroes a slot without shifting the others, so the positions of kept
					// characters do not change.
					int charSN = party[i];
					if (dataManager.myCharacterMap[charSN] != null)
						continue;
					if (dataManager.otherUserCharacterMap[charSN] != null)
						continue;
					party.RemoveAt(i);
				}
			}
			else
			{
				party.Clear();
			}
		}

		public static void SaveParty(Party party, string key)
		{
			if (party == null)
				return;
			PlayerPrefs.SetString(key, party.Store());
		}

		public static void SaveMissionParty()
		{
			// Clear(int) can change maxParty, so the fixed size is restored before storing.
			s_missionParty.maxParty = 4;
			SaveParty(s_missionParty, missionPartyKey);
		}

		public static void SaveStoryParty()
		{
			s_storyParty.maxParty = 4;
			SaveParty(s_storyParty, storyPartyKey);
		}

		public static void SaveDungeonParty()
		{
			s_dungeonParty.maxParty = 5;
			SaveParty(s_dungeonParty, dungeonPartyKey);
		}

		public static void SaveGuardianBattleParty()
		{
			s_guardianBattleParty.maxParty = 4;
			SaveParty(s_guardianBattleParty, guardianBattlePartyKey);
		}

		public static void SaveMissionFriendParty()
		{
			s_missionFriendParty.maxParty = 4;
			SaveParty(s_missionFriendParty, missionFriendPartyKey);
		}

		public static void SaveDungeonFriendParty()
		{
			s_dungeonFriendParty.maxParty = 5;
			SaveParty(s_dungeonFriendParty, dungeonFriendPartyKey);
		}

		public static void SaveInfiniteParty()
		{
			s_infiniteParty.maxParty = 5;
			SaveParty(s_infiniteParty, infinitePartyKey);
		}

		public static int[] GetCharacterArray(Party party, int arrayLimit)
		{
			// party must not be null. The method packs the non-empty slots in order into an array
			// of arrayLimit entries, leaving the tail 0, and returns null if there are more
			// characters than fit. For example, slots [0,12,0,34,56] with a limit of 4 give
			// [12,34,56,0], and with a limit of 2 give null.
			int[] characters = new int[arrayLimit];
			int filled = 0;
			for (int i = 0; i < party.maxParty; i++)
			{
				if (party[i] == 0)
					continue;
				if (filled >= arrayLimit)
					return null;
				characters[filled++] = party[i];
			}
			return characters;
		}
	}
}
