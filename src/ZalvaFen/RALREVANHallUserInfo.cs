namespace ZalvaFen
{
	/// <summary>
	/// Indexes into GameClient.hall_userinfo.
	/// </summary>
	public enum RALREVANHallUserInfo
	{
		/// <summary>
		/// 1 when sharing gives no reward.
		/// </summary>
		share_reward = 9,
	}
}
