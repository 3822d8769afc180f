using UnityEngine;
namespace PririRex{
	/// <summary>
	/// 玩家动作.
	/// </summary>
	public enum HeroAction{
		/// <summary>
		/// 默认为不叫.
		/// </summary>
		Deauflt,
		/// <summary>
		/// 叫分.
		/// </summary>
		Jiaofen,
		/// <summary>
		/// 踹牌.
		/// </summary>
		Chuai,
		/// <summary>
		/// 报警.
		/// </summary>
		Baojing,
		/// <summary>
		/// 炸弹.
		/// </summary>
		Zhadan,

		/// <summary>
		/// 王炸.
		/// </summary>
		Wangzha,
		
		/// <summary>
		/// 顺子.
		/// </summary>
		Shunzi,
		
		/// <summary>
		/// 爆牌.
		/// </summary>
		Baopai,

		/// <summary>
		/// 不要.
		/// </summary>
		Buyao,

		/// <summary>
		/// 没事.
		/// </summary>
		Meishi,

		/// <summary>
		/// 关牌.
		/// </summary>
		GuanPai,

		/// <summary>
		/// 长牌4.
		/// </summary>
		DuiHong4,
		/// <summary>
		/// 长牌5.
		/// </summary>
		DuiHong5,

		/// <summary>
		/// 长牌.
		/// </summary>
		Hong,

		/// <summary>
		/// 加子顶. 
		/// </summary>
		JianZiDing,
		/// <summary>
		/// 反踹.
		/// </summary>
		Fanchuai,
	}
}
