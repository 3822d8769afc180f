/*
 * Two separate lookups turn a meld code into RALREVANShowCardType, one per variant. Neither reads
 * the game id, so the caller chooses which one applies.
 */
namespace ZalvaFen
{
	/// <summary>
	/// Maps the server's meld codes to RALREVANShowCardType for variants whose numbering differs from
	/// the client's.
	/// </summary>
	public static class ShowCardTypeConvert
	{
		public static RALREVANShowCardType TuiDaoHuToType(int val)
		{
			RALREVANShowCardType result = RALREVANShowCardType.PENG;
			switch (val)
			{
			// Codes 4, 5 and 6 give ChiLeft, Chi and ChiRight, and others are cast.
			case 4:
				result = RALREVANShowCardType.ChiLeft;
				break;
			case 5:
				result = RALREVANShowCardType.Chi;
				break;
			case 6:
				result = RALREVANShowCardType.ChiRight;
				break;
			default:
				result = (RALREVANShowCardType)val;
				break;
			}
			return result;
		}

		public static RALREVANShowCardType ZhjToType(int val)
		{
			RALREVANShowCardType result = RALREVANShowCardType.PENG;
			switch (val)
			{
			// Both 8 and 17 give KOUZA, so this table cannot be inverted uniquely. Here 5 means
			// ZAANGANG, not Chi as in the TuiDaoHu table.
			case 8:
			case 17:
				result = RALREVANShowCardType.KOUZA;
				break;
			case 5:
				result = RALREVANShowCardType.ZAANGANG;
				break;
			case 18:
				result = RALREVANShowCardType.KOUGANGZA;
				break;
			default:
				result = (RALREVANShowCardType)val;
				break;
			}
			return result;
		}
	}
}
