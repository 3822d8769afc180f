namespace ZalvaFen
{
	/// <summary>
	/// The wall count in the middle of the desk.
	/// </summary>
	public class RALREVANTile
	{
		/// <summary>
		/// The desk label's alpha: hidden before the deal, shown while the hand is played.
		/// </summary>
		public enum TileState
		{
			Null = 0,
			Paly = 1,
		}
	}
}
