/*
 * Share purposes with fixed values 0 to 4, so their numbers stay the same even if the members are
 * reordered.
 */
namespace BririBex{
				public enum Shareobjective
	{
		/// <summary>
		/// 牌局内红包 充分 抽奖
		/// </summary>
		NomalGameShare = 0,       //牌局内红包，充分，抽奖：牌局

		MallShare = 1,            //商城-螃蟹：保险箱

		ChampGameShare = 2,       //锦标赛红包：牌局

		EveryDayShare = 3,        //每日分享：大厅

		GetAwardShare =4,         //获得奖励红包：大厅

	}
}
