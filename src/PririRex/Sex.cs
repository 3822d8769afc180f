namespace PririRex{
	public enum Sex
	{
		/// <summary>
		/// 男
		/// </summary>
		Man=0,
		/// <summary>
		/// 女
		/// </summary>
		Women,
	}
}
