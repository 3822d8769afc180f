namespace ZalvaFen
{
	/// <summary>
	/// Friend table play ways, by the number IsHavPlayWay looks for.
	/// </summary>
	public static class ESSWYPlayWay
	{
		/// <summary>
		/// 坐拉跑: the seats bid zuo, la, pao before the hand, with no banker waiting panel.
		/// </summary>
		public const int ZuoLaPao = 3;
	}
}
