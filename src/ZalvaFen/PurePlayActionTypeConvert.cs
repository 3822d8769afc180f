/*
 * Turns an integer action code into a RALREVANPlayActionType using the numbering of the variant
 * that GlobalVar.GAME_ID selects, looked up again on every call. Most variants cast the code
 * straight to the enum. The TuiDaoHu and ZJ groups first remap a few codes, then cast the rest.
 */
using ElteNo.CBase;

namespace ZalvaFen
{
	/// <summary>
	/// Maps action codes received from the server into the client's RALREVANPlayActionType, using the
	/// numbering of the current game variant.
	/// </summary>
	public class PurePlayActionTypeConvert
	{
		public static RALREVANPlayActionType ToType(int val)
		{
			RALREVANPlayActionType sSWYPlayActionType = (RALREVANPlayActionType)val;
			switch (GlobalVar.GetGameIdType(GlobalVar.GAME_ID))
			{
			case GameId_Type.YanShanMaJia:
			case GameId_Type.SSWY:
			case GameId_Type.ZJMaJiang:
			case GameId_Type.WushiMj:
			case GameId_Type.HongXingMJ:
			case GameId_Type.MaJiangV3:
			case GameId_Type.Default:
			case GameId_Type.DaPai:
				sSWYPlayActionType = (RALREVANPlayActionType)val;
				break;
			case GameId_Type.TuiDaoHu:
			case GameId_Type.TDHMJ:
				sSWYPlayActionType = TuiDaoHuToInt(val);
				break;
			case GameId_Type.ZJMajiangInfo:
			case GameId_Type.ZJMJ:
				sSWYPlayActionType = ZhjToInt(val);
				break;
			default:
				sSWYPlayActionType = (RALREVANPlayActionType)val;
				break;
			}
			return sSWYPlayActionType;
		}

		private static RALREVANPlayActionType TuiDaoHuToInt(int val)
		{
			RALREVANPlayActionType result = RALREVANPlayActionType.Chi;
			switch (val)
			{
			// Only 4, 5 and 6 are remapped. For example, 4 gives ChiLeft, while 7 falls to the
			// default and becomes whatever action has enum value 7.
			case 4:
				result = RALREVANPlayActionType.ChiLeft;
				break;
			case 5:
				result = RALREVANPlayActionType.Chi;
				break;
			case 6:
				result = RALREVANPlayActionType.ChiRight;
				break;
			default:
				result = (RALREVANPlayActionType)val;
				break;
			}
			return result;
		}

		private static RALREVANPlayActionType ZhjToInt(int val)
		{
			RALREVANPlayActionType result = RALREVANPlayActionType.Za;
			switch (val)
			{
			// Code 14 becomes KOUZA, and every other code keeps its own enum value through the
			// cast.
			case 14:
				result = RALREVANPlayActionType.KOUZA;
				break;
			default:
				result = (RALREVANPlayActionType)val;
				break;
			}
			return result;
		}
	}
}
