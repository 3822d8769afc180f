namespace ZalvaFen
{
	/// <summary>
	/// 破产状态 of a seat after a hand.
	/// </summary>
	public enum RALREVANBankruptcyState
	{
		/// <summary>
		/// 正常.
		/// </summary>
		normal = 0,
		/// <summary>
		/// 可破产.
		/// </summary>
		bankruptcy = 1,
		/// <summary>
		/// 未破产.
		/// </summary>
		unbankruptcy = 2,
	}
}
