/*
 * Converts RALREVANSendPlayActionType values to the integer codes of the current variant and back,
 * choosing the variant from GlobalVar.GAME_ID on each call. Plain variants cast in both
 * directions. The YanShan, TuiDaoHu and ZJ groups each replace a few values and cast the rest. An
 * unlisted variant gives 0 from ToInt and Play from ToType. The directions need not mirror each
 * other: TuiDaoHu sends Chi as 5 but reads 12 as Chi.
 */
using ElteNo.CBase;

namespace ZalvaFen
{
	public class SendPlayActionTypeConvert
	{
		public static int ToInt(RALREVANSendPlayActionType type)
		{
			int result = 0;
			switch (GlobalVar.GetGameIdType(GlobalVar.GAME_ID))
			{
			case GameId_Type.SSWY:
			case GameId_Type.ZJMaJiang:
			case GameId_Type.WushiMj:
			case GameId_Type.MaJiangV3:
			case GameId_Type.Default:
			case GameId_Type.DaPai:
			case GameId_Type.HHMJ:
			case GameId_Type.MCMJ:
			case GameId_Type.NDGMJ:
			case GameId_Type.HXMJ:
				result = (int)type;
				break;
			// These two variants are remapped when sending, while PurePlayActionTypeConvert.ToType
			// casts their received codes directly.
			case GameId_Type.YanShanMaJia:
			case GameId_Type.HongXingMJ:
			case GameId_Type.YSMJ:
				result = YanShanToInt(type);
				break;
			case GameId_Type.TuiDaoHu:
			case GameId_Type.TDHMJ:
				result = TuiDaoHuToInt(type);
				break;
			case GameId_Type.ZJMajiangInfo:
			case GameId_Type.ZJMJ:
				result = ZhjToInt(type);
				break;
			}
			return result;
		}

		private static int YanShanToInt(RALREVANSendPlayActionType type)
		{
			int result = 0;
			switch (type)
			{
			// MoFu is sent as 7 and Baoting as 10, whatever their enum values are. Every other
			// action keeps its numeric value.
			case RALREVANSendPlayActionType.MoFu:
				result = 7;
				break;
			case RALREVANSendPlayActionType.Baoting:
				result = 10;
				break;
			default:
				result = (int)type;
				break;
			}
			return result;
		}

		private static int TuiDaoHuToInt(RALREVANSendPlayActionType type)
		{
			int result = 0;
			switch (type)
			{
			// ChiLeft, Chi and ChiRight go out as 4, 5 and 6, the same numbers
			// PurePlayActionTypeConvert reads back as those actions.
			case RALREVANSendPlayActionType.ChiLeft:
				result = 4;
				break;
			case RALREVANSendPlayActionType.Chi:
				result = 5;
				break;
			case RALREVANSendPlayActionType.ChiRight:
				result = 6;
				break;
			default:
				result = (int)type;
				break;
			}
			return result;
		}

		public static RALREVANSendPlayActionType ToType(int val)
		{
			// Play stays the result when the variant matches no case.
			RALREVANSendPlayActionType sSWYSendPlayActionType = RALREVANSendPlayActionType.Play;
			switch (GlobalVar.GetGameIdType(GlobalVar.GAME_ID))
			{
			case GameId_Type.SSWY:
			case GameId_Type.ZJMaJiang:
			case GameId_Type.WushiMj:
			case GameId_Type.MaJiangV3:
			case GameId_Type.Default:
			case GameId_Type.DaPai:
			case GameId_Type.HHMJ:
			case GameId_Type.MCMJ:
			case GameId_Type.NDGMJ:
			case GameId_Type.HXMJ:
				sSWYSendPlayActionType = (RALREVANSendPlayActionType)val;
				break;
			case GameId_Type.YanShanMaJia:
			case GameId_Type.HongXingMJ:
			case GameId_Type.YSMJ:
				sSWYSendPlayActionType = YanShanToType(val);
				break;
			case GameId_Type.TuiDaoHu:
			case GameId_Type.TDHMJ:
				sSWYSendPlayActionType = TuiDaoHuToType(val);
				break;
			case GameId_Type.ZJMajiangInfo:
			case GameId_Type.ZJMJ:
				sSWYSendPlayActionType = ZhjToType(val);
				break;
			}
			return sSWYSendPlayActionType;
		}

		private static RALREVANSendPlayActionType TuiDaoHuToType(int val)
		{
			RALREVANSendPlayActionType result = RALREVANSendPlayActionType.Play;
			switch (val)
			{
			// Incoming 12, 13 and 14 become Chi, ChiLeft and ChiRight, not the 4, 5 and 6 used
			// when sending. Any other value is cast.
			case 12:
				result = RALREVANSendPlayActionType.Chi;
				break;
			case 13:
				result = RALREVANSendPlayActionType.ChiLeft;
				break;
			case 14:
				result = RALREVANSendPlayActionType.ChiRight;
				break;
			default:
				result = (RALREVANSendPlayActionType)val;
				break;
			}
			return result;
		}

		private static RALREVANSendPlayActionType YanShanToType(int val)
		{
			RALREVANSendPlayActionType result = RALREVANSendPlayActionType.Play;
			switch (val)
			{
			// Only 7 is remapped. An incoming 10 is cast, so it becomes the action with enum value
			// 10, which need not be Baoting.
			case 7:
				result = RALREVANSendPlayActionType.MoFu;
				break;
			default:
				result = (RALREVANSendPlayActionType)val;
				break;
			}
			return result;
		}

		private static int ZhjToInt(RALREVANSendPlayActionType type)
		{
			int result = 0;
			switch (type)
			{
			// KouZa and KouGangZa go out as 12 and 13, and ZhjToType maps those numbers back, so
			// this pair survives a round trip.
			case RALREVANSendPlayActionType.KouZa:
				result = 12;
				break;
			case RALREVANSendPlayActionType.KouGangZa:
				result = 13;
				break;
			default:
				result = (int)type;
				break;
			}
			return result;
		}

		private static RALREVANSendPlayActionType ZhjToType(int val)
		{
			RALREVANSendPlayActionType result = RALREVANSendPlayActionType.Play;
			switch (val)
			{
			case 12:
				result = RALREVANSendPlayActionType.KouZa;
				break;
			case 13:
				result = RALREVANSendPlayActionType.KouGangZa;
				break;
			default:
				result = (RALREVANSendPlayActionType)val;
				break;
			}
			return result;
		}
	}
}
