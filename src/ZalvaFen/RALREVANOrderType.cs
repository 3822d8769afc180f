namespace ZalvaFen
{
	/// <summary>
	/// Depths of the overlays over a running table, as the loading view, the lock mask and the
	/// player cards take them.
	/// </summary>
	public static class RALREVANOrderType
	{
		/// <summary>
		/// The lock mask.
		/// </summary>
		public const int 记分面板界面 = 50;

		/// <summary>
		/// The loading view, over the mask.
		/// </summary>
		public const int 限制横屏悬浮界面 = 51;

		/// <summary>
		/// Render queue of the player cards.
		/// </summary>
		public const int 游戏中显示 = 2945;
	}
}
