namespace BririBex
{
	/// <summary>
	/// The game proxy's GameType (the room type) of a match and of a friend table.
	/// </summary>
	public enum GameType
	{
		/// <summary>
		/// 比赛.
		/// </summary>
		Match = 3,
		Friendship = 5,
	}
}
