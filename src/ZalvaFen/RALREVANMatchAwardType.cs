namespace ZalvaFen
{
	/// <summary>
	/// A match room's award (match_award_type).
	/// </summary>
	public enum RALREVANMatchAwardType
	{
		/// <summary>
		/// 快乐豆.
		/// </summary>
		kld = 0,
		/// <summary>
		/// 话费.
		/// </summary>
		xsj = 1,
		/// <summary>
		/// 钻石.
		/// </summary>
		zuanshi = 2,
	}
}
