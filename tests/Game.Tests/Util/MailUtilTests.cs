using Data;
using Util;
using Xunit;

namespace Game.Tests
{
	// MailUtil: the mail box kept in the user data as new mail arrives.
	public class MailUtilTests
	{
		[Fact]
		public void ArrivingMailIsAddedAndReplacesMailHeldUnderTheSameNumber()
		{
			GameFixture.LoadTablesAndUser();
			Mail2Map box = BaseBehaviour.dataManager.myMail2Map;
			using (new TestRows().Load(box, "t2/Mail2Held"))
			{
				int held = box.Count;
				var arrived = new Mail2Map();
				Assert.True(arrived.Load(TestRows.Text("t2/Mail2")));

				// As a screen hands on the mail an answer brings.
				MailUtil.OnAddMailData(arrived);

				Assert.Equal(held + 1, box.Count);
				Assert.Equal("Welcome back", box[90001].rstr);
				Assert.Equal(1, box[90001].iisn_cnt);
				Assert.Equal(5, box[90002].iisn_cnt);
			}
		}
	}
}
