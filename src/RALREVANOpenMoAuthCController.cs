/*
 * Completes a sign-in in several steps, each run from a callback on this same instance. The
 * notification body carries "code,state", and a usable code is exchanged for an access token by
 * HTTP GET through the Http proxy. A second GET then fetches the user's profile, which goes into
 * the login proxy's wx fields. The profile either drives a direct hall login or is sent to the
 * support server, whose reply is routed by the state text. A body of "-" means the sign-in was
 * cancelled.
 */
using ElteNo.CBase;
using ElteNo.GameHall;
using LitJson;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System;
using System.Collections.Generic;
using TordaTia;
using BririBex;
using UnityEngine;

public class RALREVANOpenMoAuthCController : SimpleCommand
{
    private const string Host = "https://api.open.mostonetech.com";

    /// <summary>
    /// These profile values are filled in by CallBackToken and OnCallUserInfo, and _state keeps the
    /// second part of the body so later callbacks can pick the follow-up action.
    /// </summary>
    private string name;
    private string headpic;
    private string unionid;
    private string sex;
    private string openid;
    private string _state;

    private const string APPID = "YOUR_APP_ID";
    private const string APPSECRET = "YOUR_APP_SECRET";
    public RALREVANOpenMoAuthCController()
    {
        this.name = string.Empty;
        this.headpic = string.Empty;
        this.unionid = string.Empty;
        this.sex = string.Empty;
        this.openid = string.Empty;
        this._state = string.Empty;
    }

    public override void Execute(INotification notification)
    {
        string str = notification.Body.ToString();
        if (string.IsNullOrEmpty(str))
            return;
        if (!string.IsNullOrEmpty(str) && str!= "-")
        {
            // The body must contain a comma: with "abc,login" the code is "abc" and _state is
            // "login", but without a comma Split leaves one element and indexing [1] throws.
            string[] strArray = str.Split(',');
            _state = strArray[1];
            // An empty code or the literal "fail" means no token request is made. The flow then
            // falls back to CheckCanEnterLobby for the login and enterhallorroom states, and
            // clears any pending friend table room id when fromWhichChatplatform is 2.
            if (!string.IsNullOrEmpty(strArray[0])&&strArray[0] !="fail")
            {
                GetMOchatToken(strArray[0]);
            }
            else
            {
                if (_state == "login" || _state == "enterhallorroom")
                {
                    RALREVANRoomPController mProxy = GameFacade.Instance.RetrieveProxy("RoomProxy") as RALREVANRoomPController;
                    mProxy.CheckCanEnterLobby();
                }
                if (RALREVANRoomPController.fromWhichChatplatform == 2)
                {
                    RALREVANRoomPController proxy4 = GameFacade.Instance.RetrieveProxy("RoomProxy") as RALREVANRoomPController;
                    proxy4.FriendTableRoomId = string.Empty;
                }
            }
        }
        else
        {
            DealCancerAuth();
        }
    }

    /// <summary>
    /// Acts only while IschatAuth is set: it resets the platform marker to -1, clears the flag and
    /// restarts the auth timer on Main, so a repeated cancel does nothing.
    /// </summary>
    private void DealCancerAuth()
    {
        if (RALREVANRoomPController.IschatAuth)
        {
            RALREVANRoomPController.fromWhichChatplatform = -1;
            RALREVANRoomPController.IschatAuth = false;
            Main.instance.StartWechatAuthTimer();
        }  
    }
    /// <summary>
    /// Exchanges the code for an access token. The mask and loading indicator under the "mosdkauth"
    /// key stay up until CallBackToken releases them with the same key.
    /// </summary>
    private void GetMOchatToken(string code)
    {
        string url = "https://api.open.mostonetech.com/oauth2/access_token?appKey=" + APPID + "&appSecret=" + APPSECRET + "&code=" + code;
        RALREVANHttpPacket packet = new RALREVANHttpPacket(url, new Action<string>(this.CallBackToken));
        RALREVANHttpPController mProxy = this.Facade.RetrieveProxy(RALREVANHttpPController.NAME) as RALREVANHttpPController;
        mProxy.GetCall(packet);
        SSWYUIMask.Instance.Lock("mosdkauth",100);
        SSWYUILoading.Instance.Show("mosdkauth");
    }

    private void CallBackToken(string msg)
    {
        SSWYUIMask.Instance.UnLock("mosdkauth");
        SSWYUILoading.Instance.Hide("mosdkauth");
        JsonData data = JsonMapper.ToObject(msg);
        // The response's code field is compared as text, so only "200" counts as success; any
        // other value shows the failure alert, whose confirm action Confrmbtn does nothing.
        string str = data["code"].ToString();
        if (str == "200")
        {
            JsonData data2 = data["data"];
            string access_token = data2["access_token"].ToString();
            // open_id and union_id are kept in fields because OnCallUserInfo copies them into the
            // login proxy later.
            this.openid = data2["open_id"].ToString();
            this.unionid = data2["union_id"].ToString();
            this.GetUserInfo(access_token, this.openid);
        }
        else
        {
            this.SendNotification("AlertMediatorshow message", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), "授权失败", new Action(this.Confrmbtn)));
        }
    }
    private void GetUserInfo(string access_token,string openid)
    {
        string url = "https://api.open.mostonetech.com/mw/userinfo?accessToken=" + access_token + "&openId=" + openid;
        RALREVANHttpPacket packet = new RALREVANHttpPacket(url, new Action<string>(this.OnCallUserInfo));
        RALREVANHttpPController mProxy = this.Facade.RetrieveProxy(RALREVANHttpPController.NAME) as RALREVANHttpPController;
        mProxy.GetCall(packet);
        SSWYUIMask.Instance.Lock("mosdkauth", 100);
        SSWYUILoading.Instance.Show("mosdkauth");
    }
    private void OnCallUserInfo(string msg)
    {
        SSWYUIMask.Instance.UnLock("mosdkauth");
        SSWYUILoading.Instance.Hide("mosdkauth");
        JsonData data = JsonMapper.ToObject(msg);
        string str = data["code"].ToString();
        if (str == "200")
        {
            JsonData data2 = data["data"];
            this.name = data2["nick_name"].ToString();
            this.headpic = data2["user_icon"].ToString();
            this.sex = data2["gender"].ToString();

            // An empty icon is replaced by "-" so the login proxy and the support server always
            // receive a non-empty head image value.
            if (string.IsNullOrEmpty(headpic))
            {
                headpic = "-";
            }
            
            RALREVANLoginPController logMp = GameFacade.Instance.RetrieveProxy("LoginProxy") as RALREVANLoginPController;
            logMp.wxopenId = this.openid;
            logMp.wxnick = name;
            logMp.wxheadimg = headpic;
            // "0", "1" and "2" all end as 1: "0" and "2" through the explicit checks, and "1" by
            // parsing. Any other number is stored as parsed, and non-numeric text makes
            // Convert.ToInt32 throw.
            logMp.wxSex = sex=="0"? 1:Convert.ToInt32(sex);
            if (sex == "2") {
                logMp.wxSex = 1;
            }
            logMp.wxunionId = this.unionid;

            // Only the exact state "RegistByWechatToLogin" logs straight into the game hall; every
            // other state records the auth time and reports the profile to the support server.
            if (_state == "RegistByWechatToLogin")
            {
                UseCNChatUserInfoToLoginGame(logMp.wxopenId,logMp.wxunionId,logMp.wxnick,logMp.wxheadimg,logMp.wxSex);
            }
            else
            {
                RALREVANRoomPController mProxy = GameFacade.Instance.RetrieveProxy("RoomProxy") as RALREVANRoomPController;
                mProxy.SaveWxAuthTime();
                SSWYUIMask.Instance.UnLock("mosdkauth");
                SSWYUILoading.Instance.Hide("mosdkauth");

                // The profile upload gets its own "OpenWxLoginCmd" mask key, which
                // OnSendCNUserinfo releases when the support server replies.
                SSWYUIMask.Instance.Lock("OpenWxLoginCmd", MaskDepthEnum.LockDepth);
                SSWYUILoading.Instance.Show("OpenWxLoginCmd");

                // The values are sent positionally in this order: nickname, head image, openid,
                // unionid, sex as a number, then the constant "2".
                List<string> urlList = new List<string>();
                urlList.Add(logMp.wxnick);
                urlList.Add(logMp.wxheadimg);
                urlList.Add(logMp.wxopenId);
                urlList.Add(logMp.wxunionId);
                urlList.Add(logMp.wxSex.ToString());
                urlList.Add("2");

                SupportConnect.SendToSupportServer((ElteNo.CBase.DataCommand)75, urlList, new SupportConnCallBack(this.OnSendCNUserinfo));
            }

        }
        else
        {
            this.SendNotification("AlertMediatorshow message", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), "授权失败", new Action(this.Confrmbtn)));
        }
    }
    /// <summary>
    /// Handles the support server's reply. Only result '0' and '1' are acted on; any other
    /// character just removes the mask and loading indicator.
    /// </summary>
    private void OnSendCNUserinfo(char result, string msg)
    {
        SSWYUIMask.Instance.UnLock("OpenWxLoginCmd");
        SSWYUILoading.Instance.Hide("OpenWxLoginCmd");
        // On '0' the server's message is shown only when the state is exactly refreshWxInfo; other
        // states end without a message.
        if (result == '0')
        {
            if (!string.IsNullOrEmpty(_state) && _state.Equals("refreshWxInfo"))
                this.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), msg, RALREVANTextManager.Instance.GetByID("260007")));
        }
        else if (result == '1')
        {
            this.SendNotification("FriendLobbyMediatorupdatewechatinfo");
            this.SendNotification("setchatplatform");
            // The branches are tested in order with Contains, so the first matching substring
            // wins. A state containing refreshWxInfo stops here after the two notifications above,
            // and enterhallorroom sends setchatplatform a second time.
            if (!string.IsNullOrEmpty(_state)&&_state.Contains("refreshWxInfo"))
            {
               
            }
            else if (!string.IsNullOrEmpty(_state) && _state.Contains("enterhallorroom"))
            {
                RALREVANRoomPController roomModel = GameFacade.Instance.RetrieveProxy("RoomProxy") as RALREVANRoomPController;
                roomModel.LoginFriendHallOrRoom();
                this.SendNotification("setchatplatform");
             }
            else if (!string.IsNullOrEmpty(_state) && _state.Contains("createfrdroom"))
            {
                RALREVANRoomPController roomModel = GameFacade.Instance.RetrieveProxy("RoomProxy") as RALREVANRoomPController;
                roomModel.CreateFriendTableContinue();
            }
            else if (!string.IsNullOrEmpty(_state) && _state.Contains("joinfrdclubroom"))
            {
                this.SendNotification("FriendClubMediatorenterfrdclubroom");
            }
            else if (!string.IsNullOrEmpty(_state) && _state.Contains("joinfrdroom"))
            {
                this.SendNotification("FriendLobbyMediatorjoinslectroom");
            }
            else if (!string.IsNullOrEmpty(_state) && _state.Contains("joinroomfail_"))
            {
                // The message passed on is everything after the first underscore: a state
                // "joinroomfail_Room full" gives "Room full".
                string showMsg = _state.Substring(_state.IndexOf("_") + 1);
                this.SendNotification("FriendLobbyMediatorjoinslectroom",showMsg);
            }

        }
    }
    /// <summary>
    /// Builds LoginData from the login server settings in GameSdkConfig, device data from
    /// RALREVANEntry and the fetched profile. It then shows the loading mediator, clears its text
    /// through NothingStr, starts the hall login and sets isServerOn on Main.
    /// </summary>
    private void UseCNChatUserInfoToLoginGame(string openid, string unionid, string nick, string headurl, int sex)
    {
        SSWYUIMask.Instance.Lock("registByWechat", MaskDepthEnum.LockDepth);
        SSWYUILoading.Instance.Show("registByWechat");
        global::ElteNo.CBase.LoginData clientData = new global::ElteNo.CBase.LoginData();
        clientData.server_ip = GameSdkConfig.LoginSvr_Ip;
        clientData.server_port = GameSdkConfig.LoginSvr_Port;
        clientData.machinecode = RALREVANEntry.DeviceID;
        clientData.os_type = RALREVANEntry.SystemType;
        clientData.device_type = (int)RALREVANEntry.MobileType;
        clientData.login_type = 7;
        clientData.chat_platform = 2;
        clientData.openid = openid;
        clientData.wx_nickname = nick;
        clientData.wx_userimg = headurl;
        clientData.usersex = sex;
        clientData.wx_unionid = unionid;
        this.SendNotification("LoadingMediatorshow");
        RALREVANLoadingMController loadMed = GameFacade.Instance.RetrieveMediator("LoadingMediator") as RALREVANLoadingMController;
        loadMed.ViewComponent.NothingStr();
        XDataMessage.StartLoginGameHall(clientData);
        Main.instance.isServerOn = true;
    }
    private void Confrmbtn()
    {

    }

    private void GetRefreshToken()
    {

    }
}
