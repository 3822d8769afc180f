namespace ZalvaFen
{
	/// <summary>
	/// Maps the server's meld codes to SSWYShowCardType for variants whose numbering differs from
	/// the client's.
	/// </summary>
	public static class ShowCardTypeConvert
	{
		public static SSWYShowCardType TuiDaoHuToType(int val)
		{
			SSWYShowCardType result = SSWYShowCardType.PENG;
			switch (val)
			{
			case 4:
				result = SSWYShowCardType.ChiLeft;
				break;
			case 5:
				result = SSWYShowCardType.Chi;
				break;
			case 6:
				result = SSWYShowCardType.ChiRight;
				break;
			default:
				result = (SSWYShowCardType)val;
				break;
			}
			return result;
		}

		/// <summary>
		/// Codes 8 and 17 both become KOUZA, so this mapping cannot be reversed one-to-one.
		/// </summary>
		public static SSWYShowCardType ZhjToType(int val)
		{
			SSWYShowCardType result = SSWYShowCardType.PENG;
			switch (val)
			{
			case 8:
			case 17:
				result = SSWYShowCardType.KOUZA;
				break;
			case 5:
				result = SSWYShowCardType.ZAANGANG;
				break;
			case 18:
				result = SSWYShowCardType.KOUGANGZA;
				break;
			default:
				result = (SSWYShowCardType)val;
				break;
			}
			return result;
		}
	}
}
