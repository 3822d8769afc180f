namespace PririRex
{
	/// <summary>
	/// Result codes of the card table's take-in answer, as the three-seat table reads them by
	/// number.
	/// </summary>
	public enum TOGD_DDZ_UI_COMMON_ERR
	{
		UI_ERR_SUC = 0,
		UI_ERR_GOLD_LEAK = 3,
		UI_ERR_INVALID_GOLD = 4,
		UI_ERR_TABLE_EXIST = 6,
		UI_ERR_ENTRY_QUALITY_LACK = 7,
		UI_ERR_LOCK_TABLE = 8,
	}
}
