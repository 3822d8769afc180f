namespace ZalvaFen{
	/// <summary>
	/// Members take values by position from PENG as 0. Adding an entry in the middle renumbers all
	/// the entries after it.
	/// </summary>
	public enum RALREVANShowCardType{
		PENG = 0,
		/// <summary>
		/// 诈.
		/// </summary>
		ZA,
		/// <summary>
		/// 明杠.
		/// </summary>
		MINGGANG,
		/// <summary>
		/// 暗杠.
		/// </summary>
		ANGANG,
		/// <summary>
		/// 杠诈
		/// </summary>
		ZAGANG,
		/// <summary>
		/// 暗杠诈.
		/// </summary>
		ZAANGANG,
		/// <summary>
		/// 钻.
		/// </summary>
		ZUAN,
		/// <summary>
		/// 扁.
		/// </summary>
		BIAN,
		/// <summary>
		/// 摸福.
		/// </summary>
		MOFU,
		/// <summary>
		/// 单张.
		/// </summary>
		DANZHANG,
		/// <summary>
		/// 左扣.
		/// </summary>
		KOU_1,
		/// <summary>
		/// 对扣.
		/// </summary>
		KOU_2,
		/// <summary>
		/// 右扣.
		/// </summary>
		KOU_3,
		/// <summary>
		/// 碰扣.
		/// </summary>
		KOU_4,
		/// <summary>
		/// 吃牌
		/// </summary>
		Chi,
		
		ChiLeft,
		ChiRight,
		/// <summary>
		/// 扣诈.
		/// </summary>
		KOUZA,
		/// <summary>
		/// 扣杠诈.
		/// </summary>
		KOUGANGZA,
		
	}
}
