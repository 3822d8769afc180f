/*
 * Runs the WeChat OAuth sign-in chain after an auth result arrives. The code is exchanged for a
 * token, the token is refreshed and checked, and the user profile is fetched. Each step is an HTTP
 * GET whose callback starts the next step. Each request locks the mask and loading indicator under
 * "wechatlogin", and each callback releases them before parsing. The profile is stored on the
 * login proxy and then either used to log in to the game hall or sent to the support server.
 * _state picks which path runs and what follows.
 */
using System;
using System.Collections.Generic;
using LitJson;
using PureMVC.Patterns;
using ElteNo.GameHall;
using ElteNo.CBase;
using PureMVC.Interfaces;

namespace BririBex
{
		public class RALREVANOpenWxLoginCController : SimpleCommand
		{
			/// <summary>
			/// CallBackRefreshToken sets these two fields, and GetWxuserinfo reads them instead of
			/// taking arguments, so the refresh step must succeed before user info is fetched.
			/// </summary>
			private string _wxAccess_token = string.Empty;
			private string _wxOpenid = string.Empty;
			private string _curAppid = string.Empty;
			private string _curappsect = string.Empty;
			/// <summary>
			/// Holds the second comma-separated field of the notification body, and steers the
			/// failure handling and every branch after the profile arrives.
			/// </summary>
			private string _state = string.Empty;
			private RALREVANRoomPController roomproxy;
			public override void Execute (INotification notification)
			{
				// The body is expected as "code,state" or "fail,state". For example, "abc,login"
				// gives the code "abc" and the state "login". A non-empty body with no comma makes
				// array[1] throw.
				string text = notification.Body as string;
				this.roomproxy = (GameFacade.Instance.RetrieveProxy ("RoomProxy") as RALREVANRoomPController);
				// An empty body or "-" is treated as a cancelled authorization and handled by
				// DealCancerAuth.
				if (!string.IsNullOrEmpty (text) && text != "-") {
					// Any answer that is not a cancel clears the in-progress flag and stops the
					// auth timer before the result is handled.
					RALREVANRoomPController.IschatAuth = false;
					Main.instance.StopWechatAuthTimer ();
					string[] array = text.Split (new char[]{ ',' });
					this._state = array [1];
					if (array [0] != "fail") {
						this.GetWechatToken (array [0]);
					} else {
						// A failed auth only has a follow-up in the "login" and "enterhallorroom"
						// states. There, a pending friend room ID is cleared when WeChat was the
						// source, and the lobby check runs.
						if (this._state == "login" || this._state == "enterhallorroom") {
							if (RALREVANRoomPController.fromWhichChatplatform == (int)Sdk.WX) {
                                       RALREVANRoomPController ralrevanRoomPController = GameFacade.Instance.RetrieveProxy ("RoomProxy") as RALREVANRoomPController;
								ralrevanRoomPController.FriendTableRoomId = string.Empty;
							}
							this.roomproxy.CheckCanEnterLobby ();
						}
					}
				} else {
					this.DealCancerAuth ();
				}
			}

			private void DealCancerAuth ()
			{
				// Acts only while an auth is marked in progress. It resets the chat platform to
				// NONE, clears the flag and restarts the auth timer.
				if (RALREVANRoomPController.IschatAuth) {
					RALREVANRoomPController.fromWhichChatplatform = (int)Sdk.NONE;
					RALREVANRoomPController.IschatAuth = false;
					Main.instance.StartWechatAuthTimer ();
				}
			}

			private void GetWechatToken (string code)
			{
				// The values are concatenated as they stand, with no URL encoding.
				string requestUrl = string.Concat (new string[]{
					"https://api.weixin.qq.com/sns/oauth2/access_token?appid=",
					this._curAppid,
					"&secret=",
					this._curappsect,
					"&code=",
					code,
					"&grant_type=authorization_code"
				}); // 通过code换取access_token
				// The HTTP proxy calls CallBackToken with the response text. That callback is
				// where this step's mask and loading hold is released.
				RALREVANHttpPacket packet = new RALREVANHttpPacket (requestUrl, new Action<string> (this.CallBackToken));
				RALREVANHttpPController ssswyHttpPController = Facade.RetrieveProxy (RALREVANHttpPController.NAME) as RALREVANHttpPController;
				ssswyHttpPController.GetCall (packet);
				SSWYUIMask.Instance.Lock ("wechatlogin", 99);
				SSWYUILoading.Instance.Show ("wechatlogin");
			}

			private void CallBackToken (string msg)
			{
				SSWYUIMask.Instance.UnLock ("wechatlogin");
				SSWYUILoading.Instance.Hide ("wechatlogin");
				JsonData jsonData = JsonMapper.ToObject (msg);
				// jsonData[0] is the value of the first field in the response. Only 40001 and
				// 40029 there count as failure, and any other first value goes down the success
				// path.
				string text = jsonData [0].ToString ();
				if (text == "40001" || text == "40029") {
					SendNotification ("AlertMediatorshow message", new RALREVANAlertInfo (RALREVANTextManager.Instance.GetByID ("260008"), "授权失败", new Action (this.Confrmbtn)));
				} else {
					string text2 = jsonData ["access_token"].ToString ();
					string text3 = jsonData ["refresh_token"].ToString ();
					// Only refresh_token goes on. The access token used later comes from the
					// refresh response.
					this.RefreshToken (text3);
				}
			}

			private void RefreshToken (string refresh_token)
			{
				// The refresh request sends the app ID and refresh token but no secret.
				string requestUrl = string.Concat (new string[]{
					"https://api.weixin.qq.com/sns/oauth2/refresh_token?appid=",
					this._curAppid,
					"&grant_type=refresh_token&refresh_token=",
					refresh_token
				}); // 刷新或续期access_token使用
				RALREVANHttpPacket packet = new RALREVANHttpPacket (requestUrl, new Action<string> (this.CallBackRefreshToken));
				RALREVANHttpPController ssswyHttpPController = Facade.RetrieveProxy (RALREVANHttpPController.NAME) as RALREVANHttpPController;
				ssswyHttpPController.GetCall (packet);
				SSWYUIMask.Instance.Lock ("wechatlogin", 99);
				SSWYUILoading.Instance.Show ("wechatlogin");
			}

			private void CallBackRefreshToken (string msg)
			{
				SSWYUIMask.Instance.UnLock ("wechatlogin");
				SSWYUILoading.Instance.Hide ("wechatlogin");
				JsonData jsonData = JsonMapper.ToObject (msg);
				string text = jsonData [0].ToString ();
				// 40030 as the first value fails the chain with an alert that leads back to the
				// login screen.
				if (text == "40030") {
					SendNotification ("AlertMediatorshow message", new RALREVANAlertInfo (RALREVANTextManager.Instance.GetByID ("260008"), "授权失败", new Action (this.Confrmbtn)));
				} else {
					string text2 = jsonData ["openid"].ToString ();
					string text3 = jsonData ["access_token"].ToString ();
					// Stored in fields so that both CheckAccessToken and GetWxuserinfo can use
					// them.
					this._wxAccess_token = text3;
					this._wxOpenid = text2;
					this.CheckAccessToken (this._wxAccess_token, this._wxOpenid);
				}
			}

			private void CheckAccessToken (string access_token, string openid)
			{
				string requestUrl = string.Concat (new string[]{
					"https://api.weixin.qq.com/sns/auth?access_token=",
					access_token,
					"&openid=",
					openid
				}); // 检验授权凭证（access_token）是否有效
				RALREVANHttpPacket packet = new RALREVANHttpPacket (requestUrl, new Action<string> (this.CallBackCheckToken));
				RALREVANHttpPController ssswyHttpPController = Facade.RetrieveProxy (RALREVANHttpPController.NAME) as RALREVANHttpPController;
				ssswyHttpPController.GetCall (packet);
				SSWYUIMask.Instance.Lock ("wechatlogin", 99);
				SSWYUILoading.Instance.Show ("wechatlogin");
			}

			private void CallBackCheckToken (string msg)
			{
				SSWYUIMask.Instance.UnLock ("wechatlogin");
				SSWYUILoading.Instance.Hide ("wechatlogin");
				JsonData jsonData = JsonMapper.ToObject (msg);
				string text = jsonData [0].ToString ();
				// 40003 as the first value means the token check failed, and any other value
				// continues to the profile fetch.
				if (text == "40003") {
					SendNotification ("AlertMediatorshow message", new RALREVANAlertInfo (RALREVANTextManager.Instance.GetByID ("260008"), "授权失败", new Action (this.Confrmbtn)));
				} else {
					this.GetWxuserinfo ();
				}
			}

			private void GetWxuserinfo ()
			{
				string requestUrl = "https://api.weixin.qq.com/sns/userinfo?access_token=" + this._wxAccess_token + "&openid=" + this._wxOpenid;
				RALREVANHttpPacket packet = new RALREVANHttpPacket (requestUrl, new Action<string> (this.CallBackGetWxUserinfo));
				RALREVANHttpPController ssswyHttpPController = Facade.RetrieveProxy (RALREVANHttpPController.NAME) as RALREVANHttpPController;
				ssswyHttpPController.GetCall (packet);
				GameFacade.Instance.RetrieveProxy (RALREVANHttpPController.NAME);
				SSWYUIMask.Instance.Lock ("wechatlogin", 99);
				SSWYUILoading.Instance.Show ("wechatlogin");
			}

			private void CallBackGetWxUserinfo (string msg)
			{
				SSWYUIMask.Instance.UnLock ("wechatlogin");
				SSWYUILoading.Instance.Hide ("wechatlogin");
				JsonData jsonData = JsonMapper.ToObject (msg);
				// The same 40003 check as the token validation is applied to the profile response.
				string text = jsonData [0].ToString ();
				if (text == "40003") {
					SendNotification ("AlertMediatorshow message", new RALREVANAlertInfo (RALREVANTextManager.Instance.GetByID ("260008"), "授权失败", new Action (this.Confrmbtn)));
				} else {
					string text2 = jsonData ["openid"].ToString ();
					string text3 = jsonData ["nickname"].ToString ();
					string text4 = jsonData ["headimgurl"].ToString ();
					string s = jsonData ["sex"].ToString ();
					string text5 = jsonData ["unionid"].ToString ();
					// An empty head image URL is stored as "-", so later code always gets a
					// non-empty value.
					if (string.IsNullOrEmpty (text4)) {
						text4 = "-";
					}
					RALREVANLoginPController instance = GameFacade.Instance.RetrieveProxy ("LoginProxy") as RALREVANLoginPController;
					instance.wxopenId = text2;
					instance.wxnick = text3;
					instance.wxheadimg = text4;
					// An empty sex value defaults to 1. A non-numeric value makes Convert.ToInt32
					// throw a FormatException.
					instance.wxSex = ((!string.IsNullOrEmpty (s)) ? Convert.ToInt32 (s) : 1);
					instance.wxunionId = text5;
					// Only the exact state "RegistByWechatToLogin" logs in with the profile. Every
					// other state sends the profile to the support server.
					if (this._state == "RegistByWechatToLogin") {
						this.UseWxUserInfoToLoginGame (instance.wxopenId, instance.wxnick, instance.wxheadimg, instance.wxSex, text5);
					} else {
						SSWYUIMask.Instance.UnLock ("wechatlogin");
						SSWYUILoading.Instance.Hide ("wechatlogin");
						// The hold switches to the "OpenWxLoginCmd" key, which OnSendWxUserinfo
						// releases when the server answers.
						SSWYUIMask.Instance.Lock ("OpenWxLoginCmd", 99);
						SSWYUILoading.Instance.Show ("OpenWxLoginCmd");
						// The fields are sent in this fixed order: nickname, head image, openid,
						// unionid, sex, then "0".
						List<string> list = new List<string> ();
						list.Add (text3);
						list.Add (text4);
						list.Add (text2);
						list.Add (text5);
						list.Add (instance.wxSex.ToString ());
						list.Add ("0");
						SupportConnect.SendToSupportServer (DataCommand.UpdateWxUserInfo, list, new SupportConnCallBack (this.OnSendWxUserinfo));
					}
				}
			}

			private void OnSendWxUserinfo (char result, string msg)
			{
				SSWYUIMask.Instance.UnLock ("OpenWxLoginCmd");
				SSWYUILoading.Instance.Hide ("OpenWxLoginCmd");
				// Result '0' only alerts with the server's message when the state is exactly
				// "refreshWxInfo". Any result other than '0' or '1' is ignored.
				if (result == '0') {
					if (!string.IsNullOrEmpty (this._state) && this._state.Equals ("refreshWxInfo")) {
						SendNotification ("AlertMediatorshow_message_public", new RALREVANAlertInfo (RALREVANTextManager.Instance.GetByID ("260008"), msg, RALREVANTextManager.Instance.GetByID ("260007")));
					}
				} else if (result == '1') {
					// On success, the WeChat info and platform updates are broadcast first. The
					// rest of the state is then matched by substring, in this order of checks.
					SendNotification ("FriendLobbyMediatorupdatewechatinfo");
					SendNotification ("setchatplatform");
					GameFacade.Instance.SendNotification ("update role info");
					// A refresh-only request stops after the updates above and triggers no room
					// action.
					if (!string.IsNullOrEmpty (this._state) && this._state.Contains ("refreshWxInfo")) {
						return;
					}
					if (!string.IsNullOrEmpty (this._state) && this._state.Contains ("enterhallorroom")) {
						RALREVANRoomPController ralrevanRoomPController = GameFacade.Instance.RetrieveProxy ("RoomProxy") as RALREVANRoomPController;
						ralrevanRoomPController.LoginFriendHallOrRoom ();
						SendNotification ("setchatplatform");
					} else if (!string.IsNullOrEmpty (this._state) && this._state.Contains ("createfrdroom")) {
						RALREVANRoomPController ralrevanRoomPController = GameFacade.Instance.RetrieveProxy ("RoomProxy") as RALREVANRoomPController;
						ralrevanRoomPController.CreateFriendTableContinue ();
					} else if (!string.IsNullOrEmpty (this._state) && this._state.Contains ("joinfrdclubroom")) {
						SendNotification ("FriendClubMediatorenterfrdclubroom");
					} else if (!string.IsNullOrEmpty (this._state) && this._state.Contains ("joinroomfail_")) {
						// The part after the first underscore is sent on. For example,
						// "joinroomfail_123" sends "123".
						string n = this._state.Substring (this._state.IndexOf ("_") + 1);
						SendNotification ("FriendLobbyMediatorjoinslectroom", n);
					}
				}
			}

			private void UseWxUserInfoToLoginGame (string openid, string nick, string headurl, int sex, string unionid)
			{
				// The "registByWechat" hold is taken here and is not released within this command.
				SSWYUIMask.Instance.Lock ("registByWechat", 99);
				SSWYUILoading.Instance.Show ("registByWechat");
				LoginData loginData = new LoginData ();
				loginData.server_ip = GameSdkConfig.LoginSvr_Ip;
				loginData.server_port = GameSdkConfig.LoginSvr_Port;
				loginData.machinecode = RALREVANEntry.DeviceID;
				loginData.os_type = RALREVANEntry.SystemType;
				loginData.device_type = (int)RALREVANEntry.MobileType;
				// login_type 4 marks a login with the WeChat profile fields set below.
				loginData.login_type = 4;
				loginData.openid = openid;
				loginData.wx_nickname = nick;
				loginData.wx_userimg = headurl;
				loginData.usersex = sex;
				loginData.wx_unionid = unionid;
				SendNotification ("LoadingMediatorshow");
				RALREVANLoadingMController ssswyLoadingMController = GameFacade.Instance.RetrieveMediator ("LoadingMediator") as RALREVANLoadingMController;
				ssswyLoadingMController.ViewComponent.NothingStr ();
				// Starts the hall login with the built data. Main is then flagged as having its
				// server connection on.
				XDataMessage.StartLoginGameHall (loginData);
				Main.instance.isServerOn = true;
			}

			/// <summary>
			/// Used as the action of every auth-failure alert, so a failed step returns the user to
			/// the login screen.
			/// </summary>
			private void Confrmbtn ()
			{
				base.SendNotification ("LoginMediatorshow");
			}
		}
}
