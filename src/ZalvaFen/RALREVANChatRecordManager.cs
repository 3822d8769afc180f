namespace ZalvaFen
{
	/// <summary>
	/// Voice chat recording at the table: its notification, which carries a RecordState, is the
	/// one the record command is registered under.
	/// </summary>
	public class RALREVANChatRecordManager
	{
		public const string NAME = "chatrecord";
	}
}
