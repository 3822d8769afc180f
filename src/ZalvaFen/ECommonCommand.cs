namespace ZalvaFen
{
	/// <summary>
	/// The state digit of a table's network message: 0 starts the seat's store timer.
	/// </summary>
	public enum ECommonCommand
	{
		netWork = 0,
	}
}
