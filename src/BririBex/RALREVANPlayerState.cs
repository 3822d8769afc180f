namespace BririBex{
	/// <summary>
	/// The idle-side states run 0 to 4, then the numbering jumps to 10 for table states. A cast
	/// from 5 to 9 gives an unnamed value.
	/// </summary>
	public enum RALREVANPlayerState
	{
		/// <summary>
		/// 空闲
		/// </summary>
		Normal=0,
		
		/// <summary>
		/// 逃跑
		/// </summary>
		Escape,
		
		/// <summary>
		/// 无通讯
		/// </summary>
		NoMsg,
		
		/// <summary>
		/// 掉线
		/// </summary>
		Dropped,
		
		/// <summary>
		/// 破产
		/// </summary>
		Break,
		
		/// <summary>
		/// 坐下
		/// </summary>
		Seat=10,
		
		/// <summary>
		/// 准备
		/// </summary>
		Ready=11,
		
		/// <summary>
		/// 游戏中
		/// </summary>
		Game=12,
		
		/// <summary>
		/// 游戏结束
		/// </summary>
		GameEnd=13,		
		/// <summary>
		/// 电脑
		/// </summary>
		Computer=14,
	}
}
