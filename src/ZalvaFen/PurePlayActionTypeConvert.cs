using ElteNo.CBase;

namespace ZalvaFen
{
	/// <summary>
	/// Maps action codes received from the server into the client's SSWYPlayActionType, using the
	/// numbering of the current game variant.
	/// </summary>
	public class PurePlayActionTypeConvert
	{
		public static SSWYPlayActionType ToType(int val)
		{
			SSWYPlayActionType sSWYPlayActionType = (SSWYPlayActionType)val;
			// Variants not listed fall to the default branch and are cast directly, so any new
			// variant with its own numbering must be added here.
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
				sSWYPlayActionType = (SSWYPlayActionType)val;
				break;
			case GameId_Type.TuiDaoHu:
				sSWYPlayActionType = TuiDaoHuToInt(val);
				break;
			case GameId_Type.ZJMajiangInfo:
				sSWYPlayActionType = ZhjToInt(val);
				break;
			default:
				sSWYPlayActionType = (SSWYPlayActionType)val;
				break;
			}
			return sSWYPlayActionType;
		}

		/// <summary>
		/// TuiDaoHu numbers the three chi directions 4, 5, 6 (left, middle, right); every other
		/// code is cast unchanged.
		/// </summary>
		private static SSWYPlayActionType TuiDaoHuToInt(int val)
		{
			SSWYPlayActionType result = SSWYPlayActionType.Chi;
			switch (val)
			{
			case 4:
				result = SSWYPlayActionType.ChiLeft;
				break;
			case 5:
				result = SSWYPlayActionType.Chi;
				break;
			case 6:
				result = SSWYPlayActionType.ChiRight;
				break;
			default:
				result = (SSWYPlayActionType)val;
				break;
			}
			return result;
		}

		/// <summary>
		/// For ZJMajiangInfo only code 14 is remapped, to KOUZA; all other codes pass through as a
		/// direct cast.
		/// </summary>
		private static SSWYPlayActionType ZhjToInt(int val)
		{
			SSWYPlayActionType result = SSWYPlayActionType.Za;
			switch (val)
			{
			case 14:
				result = SSWYPlayActionType.KOUZA;
				break;
			default:
				result = (SSWYPlayActionType)val;
				break;
			}
			return result;
		}
	}
}
