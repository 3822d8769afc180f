namespace BririBex
{
	/// <summary>
	/// What the "openluckybox" command does with the luck box.
	/// </summary>
	public enum LuckyType
	{
		/// <summary>
		/// 显示入口.
		/// </summary>
		Open,
		Update,
		ToPlayEffect,
		Destory,
		Hide,
		AnmitionFinishCallBack,
		/// <summary>
		/// 好友房宝箱.
		/// </summary>
		OpenFtableLuckBox,
	}
}
