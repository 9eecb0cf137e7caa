using Data;
using UnityEngine;
using Util;
using Xunit;

namespace Game.Tests
{
	// PartyUtil and Party: the saved battle parties and the heroes a battle request sends.
	public class PartyUtilTests
	{
		[Fact]
		public void SavedMissionPartyComesBackWithOnlyTheHeroesThePlayerOwns()
		{
			GameFixture.LoadTablesAndUser();
			string key = "MissionParty_" + BaseBehaviour.dataManager.GetUSN();
			try
			{
				// As the party screen saves the player's hero and a hero the player no longer has.
				Party party = PartyUtil.missionParty;
				party.Clear(4);
				party.InsertAt(1, 1);
				party.InsertAt(3, 9999);
				PartyUtil.SaveMissionParty();

				Party loaded = PartyUtil.missionParty;

				Assert.Equal(new[] { 0, 1, 0, 0 }, new[] { loaded[0], loaded[1], loaded[2], loaded[3] });
				Assert.Equal(new[] { 1, 0, 0 }, PartyUtil.GetCharacterArray(loaded, 3));
			}
			finally
			{
				PlayerPrefs.DeleteKey(key);
				PartyUtil.missionParty.Clear(4);
			}
		}

		[Fact]
		public void PartyFillsTheFirstGapAndRequestsGetItsHeroesPackedToTheFront()
		{
			Party party = new Party(4);

			Assert.True(party.InsertAt(2, 30));
			Assert.True(party.Push(10));
			Assert.False(party.Push(10));
			Assert.True(party.Push(20));
			Assert.Equal(new[] { 10, 20, 30 }, PartyUtil.GetCharacterArray(party, 3));

			Assert.True(party.Push(40));
			Assert.True(party.isFull);
			Assert.False(party.Push(50));
			Assert.True(party.Remove(20));
			Assert.Equal(new[] { 10, 30, 40, 0 }, PartyUtil.GetCharacterArray(party, 4));
		}
	}
}
