namespace ZalvaFen
{
	/// <summary>
	/// Steps of a friend table (FriendTable.GetFriendGameState()); from FriendState_End on the
	/// room has ended.
	/// </summary>
	public enum RALREVANFriendState
	{
		FriendState_End = 2,
	}
}
