/*
 * ZalvaFen is fixed at 0, and the three mahjong variants follow as 1 to 3.
 */
namespace BririBex{
	public enum ZalvaFenGameType{
		ZalvaFen =0,
		ShenYangmahjong,//沈阳
		HanDanMahjong,//邯郸
		HongZhongMahjong,//红中
	}
}
