namespace ZalvaFen
{
	/// <summary>
	/// Names the proxies are registered under.
	/// </summary>
	public static class CProxy
	{
		public const string GameProxy = "GameProxy";

		public const string MahjongGameProxy = "MahjongGameProxy";

		public const string PlayerProxy = "PlayerProxy";
	}
}
