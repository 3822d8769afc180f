namespace ZalvaFen
{
	/// <summary>
	/// Behaviour comes entirely from SSWYChampionshipGameBase.
	/// </summary>
	public class ZalvaFenChampionshipGame : SSWYChampionshipGameBase
	{
	}
}
