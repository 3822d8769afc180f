namespace ZalvaFen
{
	/// <summary>
	/// Notification names the table sends to the hall's commands.
	/// </summary>
	public static class NotificationDefine
	{
		/// <summary>
		/// Shares a room code to a WeChat friend.
		/// </summary>
		public const string OPEN_SHARE_CODE_TO_FRIEND = "opensharecodetofriend";
	}
}
