namespace ZalvaFen
{
	/// <summary>
	/// Depths of the overlays over a running table: the loading view over the lock mask, and the
	/// render queue of the player cards.
	/// </summary>
	public enum ZOrderInfo
	{
		LOCK_MASK = 50,
		LOADING_MEASK = 51,
		HAND_MASK = 2945,
	}
}
