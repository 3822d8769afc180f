namespace ZalvaFen{
	/// <summary>
	/// Value 3 is unused because this type has one Gang with no open or concealed split. 100 and up
	/// is a separate block of hold and lock actions.
	/// </summary>
	public enum RALREVANSendPlayActionType{
		/// <summary>
		/// 出牌.
		/// </summary>
		Play = 0,
		/// <summary>
		/// 碰.
		/// </summary>
		Peng = 1,
		/// <summary>
		/// 杠.
		/// </summary>
		Gang = 2,	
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
		GangZa = 7,
		/// <summary>
		/// 胡牌.
		/// </summary>
		Hu = 8,
		/// <summary>
		/// 取消.
		/// </summary>
		Cancel = 9,
		/// <summary>
		/// 听.
		/// </summary>
		Ting = 10,
		/// <summary>
		/// 胡牌取消.
		/// </summary>
		HuCancel = 11,
		/// <summary>
		/// 吃牌.
		/// </summary>
		Chi = 12,

		/// <summary>
		/// ChiLeft and ChiRight follow Chi at 13 and 14; in RALREVANPlayActionType the same names
		/// are 16 and 17. The numbers differ between the two enums, so convert by name, not by
		/// casting the int.
		/// </summary>
		ChiLeft = 13,
		ChiRight = 14,
		
		/// <summary>
		/// 炒菜扣牌.
		/// </summary>
		LiangKou = 100,
		/// <summary>
		/// 锁定.
		/// </summary>
		Confirm = 101,
		/// <summary>
		/// 取消锁定.
		/// </summary>
		ConfirmUneable = 102,
		/// <summary>
		/// 取消扣牌.
		/// </summary>
		CancerKou = 103,
		
		/// <summary>
		/// 摸福.
		/// </summary>
		MoFu = 105,
		
		Baoting = 106,
		
		/// <summary>
		/// 扣钻.
		/// </summary>
		KouZa = 107,
		
		/// <summary>
		/// 扣杠诈.
		/// </summary>
		KouGangZa = 108,
	}
}
