/*
 * Handles the result of an external chat-platform authorization, whose body is a comma-separated
 * "openId,token,state" string, or "-" for a cancelled auth. With both an id and a token it posts a
 * userinfo request, and its callback stores the returned profile on LoginProxy. The callback then
 * either logs in directly with that profile (state "RegistByWechatToLogin") or sends it to the
 * support server, whose reply picks a follow-up action from the state. The openid and _state
 * fields carry data from Execute into these asynchronous callbacks, so one instance serves one
 * auth flow at a time.
 */
using System;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using BririBex;
using UnityEngine;
using LitJson;
using ElteNo.GameHall;
using System.Collections.Generic;
using ElteNo.CBase;

public class RALREVANOpenCNAuthCController : SimpleCommand
{
    private string Host;
    private string name;
    private string headpic;
    private string unionid;
    private string sex;

    private string openid;
    /// <summary>
    /// Third part of the body; chooses the follow-up action after the profile fetch and after the
    /// support server reply.
    /// </summary>
    private string _state;

    public RALREVANOpenCNAuthCController()
    {
        this.Host = "https://open.auth.example";
        name = string.Empty;
        headpic = string.Empty;
        unionid = string.Empty;
        sex = string.Empty;
        openid = string.Empty;
        _state = string.Empty;
    }

    public override void Execute(INotification notification)
    {
        // The body must be non-null, since ToString is called on it directly.
        string info = notification.Body.ToString();
        if (string.IsNullOrEmpty(info))
        {
            return;
        }
        // A whole body of "-" means the auth was cancelled.
        if (!string.IsNullOrEmpty(info) && !info.Equals("-"))
        {
            string[] strArr = info.Split(',');
            // The body needs at least three parts; for example "oid,tok,login" gives state
            // "login", while "oid,tok" throws IndexOutOfRangeException.
            _state = strArr[2];
            // An empty or "-" id or token skips the profile fetch; the "login" and
            // "enterhallorroom" states then fall back to the lobby entry check.
            if (!string.IsNullOrEmpty(strArr[0]) && !string.IsNullOrEmpty(strArr[1]) && !strArr[0].Equals("-") && !strArr[1].Equals("-"))
            {
                GetCNInfo(strArr[0],strArr[1]);
            }
            else
            {
                if (_state.Equals("login") || _state.Equals("enterhallorroom"))
                {
                    RALREVANRoomPController _roomProxy = GameFacade.Instance.RetrieveProxy("RoomProxy") as RALREVANRoomPController;
                    _roomProxy.CheckCanEnterLobby();
                }
                // When the chat platform flag is 3, the pending friend table id is also cleared.
                if (RALREVANRoomPController.fromWhichChatplatform == 3)
                {
                    RALREVANRoomPController roomProxy = GameFacade.Instance.RetrieveProxy("RoomProxy") as RALREVANRoomPController;
                    roomProxy.FriendTableRoomId = string.Empty;
                }
            }
        }
        else
        {
            DealCancerAuth();
        }
    }

    private void DealCancerAuth()
    {

        // Acts only while a chat auth is flagged: it clears the flag and the platform, then
        // restarts the auth timer.
        if (RALREVANRoomPController.IschatAuth)
        {
            RALREVANRoomPController.fromWhichChatplatform = -1;
            RALREVANRoomPController.IschatAuth = false;
            Main.instance.StartWechatAuthTimer();
        }
    }

    private void GetCNInfo(string openId, string token)
    {
        // Saved for the callback, which stores this id rather than one taken from the response.
        this.openid = openId;
        #region WWW 获取openid
        string  url = Host + "/connect/userinfo?";
        WWWForm form = new WWWForm();
        form.AddField("access_token", token);
        form.AddField("openid", openId);

        RALREVANHttpPacket _cnMsg = new RALREVANHttpPacket(url, form, OnGetCnInfoCallBack);
        RALREVANHttpPController _cnProxy = Facade.RetrieveProxy(RALREVANHttpPController.NAME) as RALREVANHttpPController;
        _cnProxy.PostCall(_cnMsg);

        // Locked under "mosdkauth"; OnGetCnInfoCallBack unlocks and hides it under the same key.
        SSWYUIMask.Instance.Lock("mosdkauth",100);
        SSWYUILoading.Instance.Show("mosdkauth");
        #endregion

    }

    private void OnGetCnInfoCallBack(string msg)
    {
        SSWYUIMask.Instance.UnLock("mosdkauth");
        SSWYUILoading.Instance.Hide("mosdkauth");
        // The response must hold a "code" field; only "0" reads the "data" object with nickname,
        // headpic, unionid and sex.
        JsonData jsonInfo = JsonMapper.ToObject(msg);
        string code = jsonInfo["code"].ToString();
        if (code.Equals("0"))
        {

            JsonData temp = jsonInfo["data"];
            name = temp["nickname"].ToString();
            headpic = temp["headpic"].ToString();
            unionid = temp["unionid"].ToString();
            sex = temp["sex"].ToString();
            if (string.IsNullOrEmpty(headpic))
            {
                // An empty head picture becomes "-", matching the empty-field marker used in the
                // body.
                headpic = "-";
            }
            RALREVANLoginPController loginProxy = GameFacade.Instance.RetrieveProxy("LoginProxy") as RALREVANLoginPController;
            loginProxy.wxopenId = openid;
            loginProxy.wxnick = name;
            loginProxy.wxheadimg = headpic;
            // Sex "0" is stored as 1, and other values are converted directly, for example "2"
            // becomes 2; a non-numeric value throws FormatException.
            loginProxy.wxSex = sex.Equals("0") ? 1 : Convert.ToInt32(sex);
            loginProxy.wxunionId = unionid;
            // An exact match here, while the support server reply uses Contains checks on the
            // state.
            if (_state.Equals("RegistByWechatToLogin"))
            {
                UseCNChatUserInfoToLoginGame(loginProxy.wxopenId, loginProxy.wxunionId, loginProxy.wxnick, loginProxy.wxheadimg, loginProxy.wxSex);
            }
            else
            {

                RALREVANRoomPController _roomProxy = GameFacade.Instance.RetrieveProxy("RoomProxy") as RALREVANRoomPController;
                _roomProxy.SaveWxAuthTime();
                // Releases the "wechatlogin" lock before taking this command's own lock, which
                // OnSendCNUserinfo releases.
                SSWYUIMask.Instance.UnLock("wechatlogin");
                SSWYUILoading.Instance.Hide("wechatlogin");
                SSWYUIMask.Instance.Lock("OpenWxLoginCmd", MaskDepthEnum.LockDepth);
                SSWYUILoading.Instance.Show("OpenWxLoginCmd");
                // The order is nick, head image, openid, unionid, sex and then the platform value
                // "3", the same platform number used for login below.
                List<string> msgList = new List<string>();
                msgList.Add(loginProxy.wxnick);
                msgList.Add(loginProxy.wxheadimg);
                msgList.Add(loginProxy.wxopenId);
                msgList.Add(loginProxy.wxunionId);
                msgList.Add(loginProxy.wxSex.ToString());
                msgList.Add("3");
                SupportConnect.SendToSupportServer(DataCommand.USERINFO_WECHAT, msgList, OnSendCNUserinfo);
            }
        }
        else
        {
            // The error message is URL-unescaped before it is shown.
            string _msg = WWW.UnEscapeURL(jsonInfo["msg"].ToString());
            SendNotification("AlertMediatorshow message", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), _msg, Confrmbtn));
        }
    }

    private void OnSendCNUserinfo(char result, string msg)
    {
        SSWYUIMask.Instance.UnLock("OpenWxLoginCmd");
        SSWYUILoading.Instance.Hide("OpenWxLoginCmd");
        // A '0' result alerts only for the "refreshWxInfo" state; any result other than '0' or '1'
        // only releases the lock.
        if (result == '0')
        {
            if (!string.IsNullOrEmpty(_state) && _state.Equals("refreshWxInfo"))
            {
                SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), msg, RALREVANTextManager.Instance.GetByID("260007")));
            }
        }
        if (result == '1')
        {
            SendNotification("FriendLobbyMediatorupdatewechatinfo");
            SendNotification("setchatplatform");
            // The branches are checked in order and the first state substring that matches wins;
            // "refreshWxInfo" has no follow-up action.
            if (!string.IsNullOrEmpty(_state) && _state.Contains("refreshWxInfo"))
            {
            }
            else if (!string.IsNullOrEmpty(_state) && _state.Contains("enterhallorroom"))
            {
                RALREVANRoomPController roomProxy = GameFacade.Instance.RetrieveProxy("RoomProxy") as RALREVANRoomPController;
                roomProxy.LoginFriendHallOrRoom();
                SendNotification("setchatplatform");
            }
            else if (!string.IsNullOrEmpty(_state) && _state.Contains("createfrdroom"))
            {
                RALREVANRoomPController roomProxy = GameFacade.Instance.RetrieveProxy("RoomProxy") as RALREVANRoomPController;
                roomProxy.CreateFriendTableContinue();
            }
            else if (!string.IsNullOrEmpty(_state) && _state.Contains("joinfrdclubroom"))
            {
                SendNotification("FriendClubMediatorenterfrdclubroom");
            }
            else if (!string.IsNullOrEmpty(_state) && _state.Contains("joinfrdroom"))
            {
                SendNotification("FriendLobbyMediatorjoinslectroom");
            }
            else if (!string.IsNullOrEmpty(_state) && _state.Contains("joinroomfail_"))
            {
                // Takes the text after the first underscore, for example "joinroomfail_12345"
                // gives "12345".
                string keyStr = _state.Substring(_state.IndexOf("_") + 1);
                SendNotification("FriendLobbyMediatorjoinslectroom", keyStr);
            }
        }
    }

    private void UseCNChatUserInfoToLoginGame(string openid, string unionid, string nick, string headurl, int sex)
    {
        SSWYUIMask.Instance.Lock("registByWechat",MaskDepthEnum.LockDepth);
        SSWYUILoading.Instance.Show("registByWechat");
        LoginData data = new LoginData();
        data.server_ip = GameSdkConfig.LoginSvr_Ip;
        data.server_port = GameSdkConfig.LoginSvr_Port;
        data.machinecode = RALREVANEntry.DeviceID;
        data.os_type = RALREVANEntry.SystemType;
        data.device_type = (int)RALREVANEntry.MobileType;
        // Guest login with the fetched chat profile attached, on platform 3.
        data.login_type = LoginType.GUEST_WXINFO;
        data.chat_platform = 3;
        data.openid = openid;
        data.wx_nickname = nick;
        data.wx_userimg = headurl;
        data.usersex = sex;
        data.wx_unionid = unionid;
        SendNotification("LoadingMediatorshow");
        RALREVANLoadingMController _mediator = GameFacade.Instance.RetrieveMediator("LoadingMediator") as RALREVANLoadingMController;
        _mediator.ViewComponent.NothingStr();
        // Login starts only after the loading view is shown and emptied, and isServerOn is set
        // after the call.
        XDataMessage.StartLoginGameHall(data);
        Main.instance.isServerOn = true;
    }

    private void Confrmbtn()
    {
    }

    private void GetRefreshToken()
    {
    }
}
