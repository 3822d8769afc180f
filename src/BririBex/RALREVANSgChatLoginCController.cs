/*
 * Runs a chat-platform login from an auth result of the form "code,state". It exchanges the code
 * over HTTP for an access token, refreshing once when the server answers code 15. The token then
 * fetches the user profile, which is written to the LoginProxy controller. _state picks the final
 * step: log into the game hall with the profile, or report it to the support server and resume the
 * room or lobby action the state names. Each HTTP request locks and shows loading under
 * "wechatlogin", and each callback releases them before parsing. Failures end in an alert whose
 * confirm button reopens login.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElteNo.GameHall;
using ElteNo.CBase;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using UnityEngine;
using LitJson;
namespace BririBex
{
	public class RALREVANSgChatLoginCController:SimpleCommand
    {
        /// <summary>
        /// Second field of the auth result. Execute stores it, and the later HTTP and
        /// support-server callbacks read it to choose what follows the profile fetch.
        /// </summary>
        private string _state = string.Empty;
        #region 
        // 请根据SG在艺动平台实际申请的情况做修改
        private const string appid = "YOUR_SG_APP_ID";
        /// <summary>
        /// Sent with appid in both the authorization-code request and the refresh-token request.
        /// </summary>
        private const string appsect = "YOUR_SG_APP_SECRET";
        #endregion 
        public override void Execute(INotification notification)
        {
            // A null body ends the command at once, skipping the cancel handling that an empty or
            // "-" body gets.
            if(notification.Body == null)
            {
                return;
            }
            string retsult=notification.Body.ToString();
            // An empty body or "-" means no auth result came back and goes to DealCancerAuth.
            // Anything else is read as "code,state".
            if(!(string.IsNullOrEmpty(retsult))&&retsult != "-")
            {
                // Cleared first, so a later empty result finds the flag false and DealCancerAuth
                // then does nothing.
                RALREVANRoomPController.IschatAuth = false;
                string[] appData = retsult.Split(',');
                // For "abc,login", appData[0] is "abc" and _state is "login". The body must
                // contain a comma, or appData[1] throws. Text after a second comma is ignored.
                _state = appData[1];
                // "fail" and "SGAUTH" carry no code to exchange. For them no HTTP call is made and
                // only the local steps below run.
                if(appData[0] != "fail" && appData[0] != "SGAUTH")
                {
                    GetSGchatToken(appData[0]);
                }
                else
                {
                    // For these two states the room controller checks lobby entry even though no
                    // login took place.
                    if(_state == "login" || _state == "enterhallorroom")
                    {
                        RALREVANRoomPController mRALREVANRoomPController = GameFacade.Instance.RetrieveProxy("RoomProxy") as RALREVANRoomPController;
                        mRALREVANRoomPController.CheckCanEnterLobby();
                    }
                    // The friend-table room id is cleared only when the recorded platform is MO.
                    if (RALREVANRoomPController.fromWhichChatplatform == (int)Sdk.MO) {
                        RALREVANRoomPController mRALREVANRoomPController = GameFacade.Instance.RetrieveProxy ("RoomProxy") as RALREVANRoomPController;
                        mRALREVANRoomPController.FriendTableRoomId = string.Empty;
                    }
                }
            }
            else
            {
                DealCancerAuth();
            }
        }
        /// <summary>
        /// Reached only for empty or "-" results, and acts only while IschatAuth is set. It clears
        /// the friend-table room id for SG, resets the platform to NONE, clears the flag and
        /// restarts the auth timer.
        /// </summary>
        private void DealCancerAuth()
        {
            //当游戏暂停，然后返回认证结果的时候处理
            if(RALREVANRoomPController.IschatAuth)
            {
                if(RALREVANRoomPController.fromWhichChatplatform == (int)Sdk.SG)
                {
                    RALREVANRoomPController mRALREVANRoomPController = GameFacade.Instance.RetrieveProxy("RoomProxy") as RALREVANRoomPController;
                    mRALREVANRoomPController.FriendTableRoomId = string.Empty;
                }
                RALREVANRoomPController.fromWhichChatplatform = (int)Sdk.NONE;
                RALREVANRoomPController.IschatAuth = false;
                Main.instance.StartWechatAuthTimer();
            }
        }
        /// <summary>
        /// 根据授权码获取调用接口KEY
        /// </summary>
        /// <param name="code"></param>
        private void GetSGchatToken(string code)
        {
            string url = "https://ssgw.updrips.com/oauth2/accessToken?";
            WWWForm sform = new WWWForm ();
            sform.AddField ("appid", appid);
            sform.AddField ("appsecret", appsect);
            sform.AddField ("grant_type", "authorization_code");
            sform.AddField ("code", code);
            // The reply text goes to CallBackToken, which expects JSON with err_code, err_msg and
            // data.
            RALREVANHttpPacket call = new RALREVANHttpPacket (url, sform, CallBackToken);
            RALREVANHttpPController mRALREVANHttpPController = Facade.RetrieveProxy(RALREVANHttpPController.NAME) as RALREVANHttpPController;
            mRALREVANHttpPController.PostCall (call);

            // This lock passes no depth, unlike the later locks on the same key, which use 99.
            SSWYUIMask.Instance.Lock ("wechatlogin");
            SSWYUILoading.Instance.Show ("wechatlogin");
        }
        /// <summary>
        /// 获取调用接口KEY回调
        /// </summary>
        /// <param name="msg"></param>
        private void CallBackToken(string msg)
        {
            SSWYUIMask.Instance.UnLock ("wechatlogin");
            SSWYUILoading.Instance.Hide ("wechatlogin");

            // Throws if msg is not JSON or lacks err_code or err_msg. By then the mask has already
            // been released.
            JsonData jsonobj = JsonMapper.ToObject (msg);
            string errorcode,errorinfo;
            errorcode = jsonobj ["err_code"].ToString ();
            errorinfo = jsonobj ["err_msg"].ToString ();

            // "0" goes straight to the profile request with the new access token. "15" asks for a
            // fresh token using data.refresh_token. Any other code shows err_msg.
            if(errorcode == "0"){
                JsonData data=jsonobj ["data"];

                string access_token = data["access_token"].ToString();
                string refresh_token = data["refresh_token"].ToString();
                GetSGuserinfo(access_token);
            }
            else if(errorcode == "15"){
                JsonData data=jsonobj ["data"];
                string refresh_token = data["refresh_token"].ToString();

                RefreshToken(refresh_token);
            }else
            {
                // Confrmbtn is the alert's confirm callback, so dismissing the alert reopens the
                // login view.
                SendNotification ("AlertMediatorshow message", new RALREVANAlertInfo (RALREVANTextManager.Instance.GetByID ("260008"), errorinfo, Confrmbtn));
            }
        }
        /// <summary>
        /// 刷新accesstoken
        /// </summary> 
        /// <param name="refresh_token"></param>
        private void RefreshToken(string refresh_token )
        {
            string url = "https://ssgw.updrips.com/oauth2/accessToken?";
            WWWForm sform = new WWWForm ();
            sform.AddField ("appid", appid);
            sform.AddField ("appsecret", appsect);
            sform.AddField ("grant_type", "refresh_token");
            sform.AddField ("refresh_token", refresh_token);
            // CallBackRefreshToken has no branch for "15", so a failed refresh ends in an alert
            // rather than another refresh.
            RALREVANHttpPacket call = new RALREVANHttpPacket (url, sform, CallBackRefreshToken);
            RALREVANHttpPController mRALREVANHttpPController = Facade.RetrieveProxy(RALREVANHttpPController.NAME) as RALREVANHttpPController;
            mRALREVANHttpPController.PostCall (call);
            SSWYUIMask.Instance.Lock ("wechatlogin",99);
            SSWYUILoading.Instance.Show ("wechatlogin");
        }

        private void CallBackRefreshToken(string msg)
        {
            SSWYUIMask.Instance.UnLock ("wechatlogin");
            SSWYUILoading.Instance.Hide ("wechatlogin");

            JsonData jsonobj = JsonMapper.ToObject (msg);
            string errorcode,errorinfo;
            errorcode = jsonobj ["err_code"].ToString ();
            errorinfo = jsonobj ["err_msg"].ToString ();

            if(errorcode == "0"){
                JsonData data=jsonobj ["data"];

                string access_token = data["access_token"].ToString();
                string refresh_token = data["refresh_token"].ToString();
                GetSGuserinfo(access_token);
            }else{
                SendNotification ("AlertMediatorshow message", new RALREVANAlertInfo (RALREVANTextManager.Instance.GetByID ("260008"), errorinfo, Confrmbtn));
            }
        }
        #region 获取用户信息
        /// <summary>
        /// 获取用户信息
        /// </summary>
        /// <param name="token"></param>
        private void GetSGuserinfo(string token)
        {
            string url = "https://ssgw.updrips.com/resource/user/getUserInfo?";
            WWWForm sform = new WWWForm ();
            sform.AddField ("access_token", token);
            // The reply goes to CallBackGetWxUserinfo. The access token is the only form field.
            RALREVANHttpPacket call = new RALREVANHttpPacket (url, sform, CallBackGetWxUserinfo);
            RALREVANHttpPController mRALREVANHttpPController = Facade.RetrieveProxy(RALREVANHttpPController.NAME) as RALREVANHttpPController;
            mRALREVANHttpPController.PostCall (call);
            SSWYUIMask.Instance.Lock ("wechatlogin",99);
            SSWYUILoading.Instance.Show ("wechatlogin");
        }
        private void CallBackGetWxUserinfo(string msg)
        {
            SSWYUIMask.Instance.UnLock ("wechatlogin");
            SSWYUILoading.Instance.Hide ("wechatlogin");

            JsonData jsonobj = JsonMapper.ToObject (msg);
            string errorcode,errorinfo;
            errorcode = jsonobj ["err_code"].ToString ();
            errorinfo = jsonobj ["err_msg"].ToString ();
            
            if(errorcode == "0"){
                JsonData data=jsonobj ["data"];

                string openid = data["openId"].ToString();
                string nickname = data["nickName"].ToString();
                string headimage = data["smallAvatar"].ToString();
                string gender = data["gender"].ToString();
                // An empty avatar becomes "-", the same marker this chain stores as the union id.
                if(string.IsNullOrEmpty(headimage))
                {
                    headimage = "-";
                }
                RALREVANLoginPController logproxy=GameFacade.Instance.RetrieveProxy ("LoginProxy") as RALREVANLoginPController;
                logproxy.wxopenId = openid;
                logproxy.wxnick = nickname;
                logproxy.wxheadimg = headimage;
                // Gender "0" is stored as 1, and other values are parsed as they are. For example,
                // "2" stays 2, and non-numeric text throws FormatException.
                logproxy.wxSex = gender == "0" ? 1 :Convert.ToInt32(gender) ;
                logproxy.wxunionId = "-";
                // Only the exact state "RegistByWechatToLogin" logs into the game hall. Every
                // other state saves the auth time and reports the profile.
                if(_state == "RegistByWechatToLogin")
                {
                    UseSgChatUserInfoToLoginGame(logproxy.wxopenId, logproxy.wxnick, logproxy.wxheadimg, logproxy.wxSex);
                }else{
                    RALREVANRoomPController mRALREVANRoomPController=GameFacade.Instance.RetrieveProxy("RoomProxy") as RALREVANRoomPController;
                    mRALREVANRoomPController.SaveWxAuthTime();

                    SSWYUIMask.Instance.UnLock("wechatlogin");
                    SSWYUILoading.Instance.Hide("wechatlogin");
                    //获取token没问题，可以上报
                    SSWYUIMask.Instance.Lock ("OpenWxLoginCmd",99);
                    SSWYUILoading.Instance.Show("OpenWxLoginCmd");
                    // List order: nickname, avatar, open id, union id, sex as text, then channel
                    // type "1".
                    List<string> param=new List<string> ();
                    param.Add(logproxy.wxnick);//微信昵称
                    param.Add(logproxy.wxheadimg);//微信头像
                    param.Add(logproxy.wxopenId);//open id
                    param.Add(logproxy.wxunionId);//union id
                    param.Add(Convert.ToString(logproxy.wxSex));//微信性别
                    param.Add("1");//渠道类型 
                    SupportConnect.SendToSupportServer(DataCommand.ADCLIP_HALLUSRMAC_SGPLATFORM_REPORT, param, OnSendSgUserinfo);
                }
            }else{
                SendNotification ("AlertMediatorshow message", new RALREVANAlertInfo (RALREVANTextManager.Instance.GetByID ("260008"), errorinfo, Confrmbtn));
            }
        }

        private void OnSendSgUserinfo(char result, string msg) {
            SSWYUIMask.Instance.UnLock("OpenWxLoginCmd");
            SSWYUILoading.Instance.Hide("OpenWxLoginCmd");

            // On '0', only states containing "refreshWxInfo" show msg in an alert. Other states
            // get no message and no further step.
            if (result == '0') {
                if ((!string.IsNullOrEmpty(_state))&&_state.Contains("refreshWxInfo")) {
                    SendNotification ("AlertMediatorshow_message_public", new RALREVANAlertInfo (RALREVANTextManager.Instance.GetByID ("260008"), msg, RALREVANTextManager.Instance.GetByID("260007")));
                }
            } else if (result == '1') {
                // On '1', these two notifications go out for every state before the state-specific
                // step.
                SendNotification ("FriendLobbyMediatorupdatewechatinfo");
                SendNotification ("setchatplatform");
                // States are matched by substring in this order, and the first match wins. A state
                // containing "refreshWxInfo" takes no further step here.
                if((!string.IsNullOrEmpty(_state))&&_state.Contains("refreshWxInfo"))
                {
                }
                else if((!string.IsNullOrEmpty(_state))&&_state.Contains("enterhallorroom"))
                {
                    RALREVANRoomPController mRALREVANRoomPController = GameFacade.Instance.RetrieveProxy("RoomProxy") as RALREVANRoomPController;
                    mRALREVANRoomPController.LoginFriendHallOrRoom();
                    // On this path "setchatplatform" is sent a second time, after
                    // LoginFriendHallOrRoom.
                    SendNotification("setchatplatform");
                }
                else if((!string.IsNullOrEmpty(_state))&&_state.Contains("createfrdroom")){
                    RALREVANRoomPController mRALREVANRoomPController = GameFacade.Instance.RetrieveProxy("RoomProxy") as RALREVANRoomPController;
                    mRALREVANRoomPController.CreateFriendTableContinue ();
                }else if((!string.IsNullOrEmpty(_state))&&_state.Contains("joinfrdclubroom"))
                {
                    SendNotification ("FriendClubMediatorenterfrdclubroom");
                }
                else if((!string.IsNullOrEmpty(_state))&&_state.Contains("joinfrdroom"))
                {
                    SendNotification ("FriendLobbyMediatorjoinslectroom");
                }else if((!string.IsNullOrEmpty(_state))&&_state.Contains ("joinroomfail_")){
                    // For "joinroomfail_1234", the text after the first underscore, "1234", is
                    // passed as the room id.
                    string tbRoomId = _state.Substring(_state.IndexOf("_")+1);
                    SendNotification ("FriendLobbyMediatorjoinslectroom", tbRoomId);
                }
            }
        }

        /// <summary>
        /// Builds guest login data from the login-server settings, the device identity and the
        /// fetched profile, with "-" as the union id. It shows the loading view with its text
        /// cleared, starts the game-hall login and sets isServerOn. The "registByWechat" lock is
        /// left in place when this method returns.
        /// </summary>
        private void UseSgChatUserInfoToLoginGame(string openid,string nick,string headurl,int sex){
            SSWYUIMask.Instance.Lock("registByWechat",MaskDepthEnum.LockDepth);                
            SSWYUILoading.Instance.Show("registByWechat"); 
            LoginData data = new LoginData();
            data.server_ip = GameSdkConfig.LoginSvr_Ip;
            data.server_port = GameSdkConfig.LoginSvr_Port;
            data.machinecode = RALREVANEntry.DeviceID;
            data.os_type = RALREVANEntry.SystemType;
            data.device_type=(int )RALREVANEntry.MobileType;
            data.login_type = LoginType.GUEST_WXINFO;//微信用户号注册
            data.chat_platform = ChatPlatformType.SGCHAT_PLATFORM;
            data.openid = openid;
            data.wx_nickname = nick;
            data.wx_userimg =headurl;
            data.usersex = sex;
            data.wx_unionid = "-";

            SendNotification("LoadingMediatorshow");
            RALREVANLoadingMController mRALREVANLoadingMController=GameFacade.Instance.RetrieveMediator("LoadingMediator") as RALREVANLoadingMController;
            mRALREVANLoadingMController.ViewComponent.NothingStr ();

            XDataMessage.StartLoginGameHall(data);
            Main.instance.isServerOn = true;
        }
        /// <summary>
        /// Confirm callback shared by every alert in this chain.
        /// </summary>
        private void Confrmbtn()
        {
            SendNotification ("LoginMediatorshow");
        }
        #endregion
	}
}
