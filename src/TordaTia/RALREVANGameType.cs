namespace TordaTia
{
	/// <summary>
	/// The game proxy's GameType, by the room type the game runs in: the own gold game, an
	/// invited table, a friend table.
	/// </summary>
	public enum RALREVANGameType
	{
		MYSELF = 0,
		INVITE = 3,
		FRIEND = 5,
	}
}
