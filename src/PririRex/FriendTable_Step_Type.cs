namespace PririRex
{
	/// <summary>
	/// Steps of a friend table (FriendTable.GetFriendGameState()): up to FINISH the room is still
	/// open; past it the room has ended.
	/// </summary>
	public enum FriendTable_Step_Type
	{
		FINISH = 1,
	}
}
