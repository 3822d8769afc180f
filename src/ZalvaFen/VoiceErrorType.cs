namespace ZalvaFen
{
	/// <summary>
	/// Why a voice chat failed, as VoiceError gets it.
	/// </summary>
	public enum VoiceErrorType
	{
		RecordError = 0,
		VoiceTooShort = 1,
	}
}
