namespace PririRex
{
	/// <summary>
	/// Values of FriendTable.GetFriendGameState().
	/// </summary>
	public static class FriendGameState
	{
		/// <summary>
		/// The room waits for its first game.
		/// </summary>
		public const int StandBy = 0;
	}
}
