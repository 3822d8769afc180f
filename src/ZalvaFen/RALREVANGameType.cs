namespace ZalvaFen{
	public enum RALREVANGameType
	{
		/// <summary>
		/// 四人麻将.
		/// </summary>
		MJFour = 0,
		/// <summary>
		/// 两人麻将.
		/// </summary>
		MJTwo = 1,
	}
}
