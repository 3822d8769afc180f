namespace ZalvaFen
{
	/// <summary>
	/// Seat positions of the server's two-seat messages: the other player comes as Left and is
	/// shown at Right, the view's opposite seat.
	/// </summary>
	public enum ESSWYPlayerPos
	{
		Bottom = 0,
		Left = 1,
		Right = 2,
	}
}
