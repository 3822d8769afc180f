namespace ZalvaFen
{
	/// <summary>
	/// Play ways a friend table of this app may have, by the number IsHavPlayWay looks for.
	/// </summary>
	public static class AppKind
	{
		/// <summary>
		/// 坐拉跑踢, the same play way as ESSWYPlayWay.ZuoLaPao.
		/// </summary>
		public const int zuoLaPaoTi = ESSWYPlayWay.ZuoLaPao;
	}
}
