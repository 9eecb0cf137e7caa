/// <summary>
/// Holds the server zone numbers (iszsn) shared by the game server, the zone table and the
/// platform's serverId.
/// </summary>
public static class MsgHandler
{
	/// <summary>
	/// The server select popup shows 1, 2 and 3 as Korea, Japan and Asia; every other number is
	/// the global server.
	/// </summary>
	public enum Zone
	{
		KOREA = 1,
		JAPAN = 2,
		CHINA = 3,
		GLOBAL = 4,
	}
}
