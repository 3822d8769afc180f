namespace ZalvaFen
{
	/// <summary>
	/// Behaviour comes entirely from RALREVANChampionshipGameBase.
	/// </summary>
	public class ZalvaFenChampionshipGame : RALREVANChampionshipGameBase
	{
	}
}
