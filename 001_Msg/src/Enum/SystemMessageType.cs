namespace Enum
{
	/// <summary>
	/// Numbers of the system chat messages (InfoChatMsg) that ChattingMainUI.SubmitSystemMessage posts.
	/// </summary>
	public enum SystemMessageType
	{
		USER_CARD_EVOLUTION = 7,
	}
}
