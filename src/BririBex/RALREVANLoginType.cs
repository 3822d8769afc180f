namespace BririBex{
	/// <summary>
	/// Members after NamePassWord take their values by position (MobileID is 1, MoChat is 7).
	/// Inserting or reordering changes the number any stored or sent login type maps to.
	/// </summary>
	public enum RALREVANLoginType
	{
		NamePassWord = 0,   //用户密码登录(默认登录方式)
		MobileID,           //手机验证码登录
		UrlSchems,          //二维码登录
		SgChat,             //闪聊平台登录
		Wechat,             //微信登录
		CNChat,             //cn_chat登录
		OtherApp,           //第三方应用账号登录
		MoChat,             //M0平台登录
	}
}
