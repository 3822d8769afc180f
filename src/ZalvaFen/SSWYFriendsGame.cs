namespace ZalvaFen
{
	/// <summary>
	/// Behaviour comes entirely from SSWYFriendsGameBase.
	/// </summary>
	public class SSWYFriendsGame : SSWYFriendsGameBase
	{
	}
}
