namespace PririRex
{
	/// <summary>
	/// Shapes of a play, as the play message numbers them.
	/// </summary>
	public enum ActionType_t
	{
		/// <summary>
		/// 花炸: the pair of red fours, a bomb aimed at one seat.
		/// </summary>
		HUAZHA = 9,
	}
}
