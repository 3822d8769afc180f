/*
 * Numbers the kinds of asset library from 1 to 17. No kind has 13.
 */
namespace BririBex{
	public enum RALREVANAssetsLib{
		SceneLoading	= 1,	
		Text			= 2,	
		UIList			= 3,
		Music			= 4,
		Animation		= 5,
		Model			= 6,
		Scene			= 7,
		Area			= 8,
		cz_net			= 9,
		cz_net_type		= 10,
		cz_card			= 11,	//卡牌表
		cz_cardItem		= 12,	//卡牌预设
		cz_melvovex		= 14,
		Script			= 15,	//lua脚本
		cz_paycode		= 16,
		head_portrait	= 17	//用户头像
	}
}
