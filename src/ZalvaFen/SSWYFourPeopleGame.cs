namespace ZalvaFen
{
	/// <summary>
	/// Behaviour comes entirely from SSWYFourPeopleGameBase.
	/// </summary>
	public class SSWYFourPeopleGame : SSWYFourPeopleGameBase
	{
	}
}
