using Data;
using Info;
using Xunit;

namespace Game.Tests
{
	// MultiKeyDictionary: the tables keyed by two or three numbers, looked up key by key as the mission, quest and
	// card screens do, listed across all keys, and rows taken out.
	public class MultiKeyDictionaryTests
	{
		[Fact]
		public void QuestProgressIsFoundByMissionAndDifficulty()
		{
			var quests = new MissionQuestMap();
			Assert.True(quests.Load("{\"a\":{\"imsn\":10,\"difficulty\":1,\"step\":2},\"b\":{\"imsn\":10,\"difficulty\":2,\"step\":5},"
				+ "\"c\":{\"imsn\":11,\"difficulty\":1,\"step\":1}}"));

			Assert.Equal(2, quests[10][1].step);
			Assert.Equal(5, quests[10][2].step);
			Assert.Equal(1, quests[11][1].step);
			Assert.Null(quests[10][3]);
			Assert.Null(quests[12][1]);
			Assert.Equal(3, quests.ToValueArray().Length);

			// A new mission's progress is put in place by its keys, as the end of a mission battle does.
			quests[13][2] = new MissionQuest(13, 2, 1);
			Assert.Equal(1, quests[13][2].step);

			Assert.False(quests.Remove(99, 1));
			Assert.False(quests.ContainsKey(99));
			Assert.True(quests.Remove(10, 2));
			Assert.Null(quests[10][2]);
			Assert.Equal(2, quests[10][1].step);
		}

		[Fact]
		public void AwakeningMaterialsAreListedPerCardAndStep()
		{
			var materials = new InfoCardAwakeningMaterialMap();
			Assert.True(materials.Load("[{\"icasn\":1,\"step\":1,\"icamsn\":1,\"need_icsn\":501},{\"icasn\":1,\"step\":1,\"icamsn\":2,\"need_icsn\":502},"
				+ "{\"icasn\":1,\"step\":2,\"icamsn\":3,\"need_icsn\":503},{\"icasn\":2,\"step\":1,\"icamsn\":4,\"need_icsn\":504}]"));

			Assert.Equal(2, materials[1][1].Count);
			Assert.Equal(502, materials[1][1][2].need_icsn);
			Assert.Equal(503, materials[1][2][3].need_icsn);
			Assert.Equal(504, materials[2][1][4].need_icsn);
			Assert.Empty(materials[3][1].Values);
			Assert.Equal(4, materials.ToValueArray().Length);

			Assert.False(materials.Remove(1, 5, 1));
			Assert.True(materials.Remove(1, 1, 2));
			Assert.Equal(501, Assert.Single(materials[1][1].Values).need_icsn);
		}
	}
}
