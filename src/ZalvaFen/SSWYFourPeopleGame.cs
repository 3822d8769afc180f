namespace ZalvaFen
{
	/// <summary>
	/// Behaviour comes entirely from RALREVANFourPeopleGameBase.
	/// </summary>
	public class SSWYFourPeopleGame : RALREVANFourPeopleGameBase
	{
	}
}
