namespace PririRex
{
	/// <summary>
	/// Seat values of the calling round's operations; JDZ_PASS is "no seat".
	/// </summary>
	public enum SanJiaoOperation
	{
		JDZ_PASS = -1,
	}
}
