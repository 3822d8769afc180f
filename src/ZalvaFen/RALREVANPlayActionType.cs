namespace ZalvaFen{
	/// <summary>
	/// The values here differ from RALREVANSendPlayActionType for the same names: Hu is 9 here but
	/// 8 there, and Cancel is 12 here but 9 there.
	/// </summary>
	public enum RALREVANPlayActionType
	{
		/// <summary>
		/// 出牌.
		/// </summary>
		Play = 0,		
		/// <summary>
		/// 碰.
		/// </summary>
		Peng = 1,
		/// <summary>
		/// 明杠.
		/// </summary>
		Minggang = 2,
		/// <summary>
		/// 暗杠.
		/// </summary>
		Angang = 3,
		/// <summary>
		/// 钻.
		/// </summary>
		Zuan = 4,
		/// <summary>
		/// 扁.
		/// </summary>
		Bian = 5,
		/// <summary>
		/// 诈.
		/// </summary>
		Za = 6,
		/// <summary>
		/// 杠诈.
		/// </summary>
		MingGangZa = 7,
		/// <summary>
		/// 暗杠诈.
		/// </summary>
		AnGangZa = 8,
		/// <summary>
		/// 胡牌.
		/// </summary>
		Hu = 9,
		/// <summary>
		/// 自摸.
		/// </summary>
		ZiMo = 10,
		/// <summary>
		/// 听.
		/// </summary>
		Ting = 11,
		/// <summary>
		/// 取消.
		/// </summary>
		Cancel = 12,
		/// <summary>
		/// 抢杠胡.
		/// </summary>
		QiangGangHu = 13,
		/// <summary>
		/// 摸福.
		/// </summary>
		MoFu = 14,
		/// <summary>
		/// 吃牌.
		/// </summary>
		Chi = 15,
		
		ChiLeft = 16,
		ChiRight = 17,
		
		/// <summary>
		/// 扣诈.
		/// </summary>
		KOUZA = 18,
		/// <summary>
		/// 扣杠诈.
		/// </summary>
		KOUGANGZA = 19,
	}
}
