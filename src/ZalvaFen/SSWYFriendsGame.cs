namespace ZalvaFen
{
	/// <summary>
	/// Behaviour comes entirely from RALREVANFriendsGameBase.
	/// </summary>
	public class SSWYFriendsGame : RALREVANFriendsGameBase
	{
	}
}
