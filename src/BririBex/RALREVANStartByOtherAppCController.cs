/*
 * Handles a launch from another app, with a string array as the body. Two tags in the first entry
 * ask to share an invite code, to WeChat moments or to a friend. The share link is server config
 * 100100043 with the code appended, and an alert is shown instead when WeChat is unavailable. Any
 * other array is read as login credentials with fixed-length prefixes. When no scene or game room
 * is active, the credentials are stored on the account proxy, and Login resets the hall session
 * and sends "login".
 */
using PureMVC.Patterns;
using UnityEngine;
using ElteNo.GameHall;
using PureMVC.Interfaces;
using ElteNo.CBase;

namespace BririBex
{
    public class RALREVANStartByOtherAppCController : SimpleCommand
    {
        /// <summary>
        /// Set from the facade in Execute just before it is used. Inside Login, a local variable
        /// with the same name refers to the alert proxy instead.
        /// </summary>
        private RALREVANAccountPController aProxy;  //userName,psw
        public override void Execute(INotification notification)
        {
            if (notification.Body == null)
            {
                return;
            }

            string start_url = RALREVANAssetsManager.Instance.GetSvrConfigUrl(100100043U);

            // The body must be a string array with at least one entry. Both share branches also
            // read the second entry.
            string[] strMem = notification.Body as string[];
            if (strMem[0] == "PromotingShareWxCircle")//分享邀请码到朋友圈
            {
                if (Main.instance.IsInstallWechat() && Main.instance.IsSuportSendToWechat())
                {
                    string code = strMem[1];
                    if (!string.IsNullOrEmpty(start_url) && !string.IsNullOrEmpty(code))
                    {
                        // The code is appended with no separator. A configured url "X" and the
                        // code "AB12" give "XAB12".
                        start_url = start_url + code;
                        //分享微信朋友圈
                        Texture2D texture_icon = RALREVANShareIconResManager.Instance.GetCurTextureByName("share_03") as Texture2D;
                        string share_title = RALREVANTextManager.Instance.GetByID("130258");
                        string share_desc = RALREVANTextManager.Instance.GetByID("130257");
                        // The icon is encoded to PNG bytes and carried in the share data.
                        RALREVANShareWxData wx_data_s = new RALREVANShareWxData(share_title, start_url, share_desc, texture_icon.EncodeToPNG());
                        SendNotification("opensharecodetocircle", wx_data_s);
                    }
                }
                else
                {
                    // Without WeChat installed and able to receive shares, the public alert with
                    // texts 310000 to 310002 is shown instead.
                    SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("310000"), RALREVANTextManager.Instance.GetByID("310001"), RALREVANTextManager.Instance.GetByID("310002")));
                }
                return;
            }
            else if (strMem[0] == "PromotingShareWxFriend") //分享邀请码给好友
            {
                if (Main.instance.IsInstallWechat() && Main.instance.IsSuportSendToWechat())
                {
                    string code = strMem[1];
                    if (!string.IsNullOrEmpty(start_url) && !string.IsNullOrEmpty(code))
                    {
                        start_url = start_url + code;
                        Texture2D texture_icon = RALREVANShareIconResManager.Instance.GetCurTextureByName("share_02") as Texture2D;
                        string share_title = RALREVANTextManager.Instance.GetByID("130256");
                        string share_desc = RALREVANTextManager.Instance.GetByID("130257");
                        RALREVANShareWxData wx_data_s = new RALREVANShareWxData(share_title, start_url, share_desc, texture_icon.EncodeToPNG());
                        SendNotification("opensharecodetofriend", wx_data_s);
                    }
                }
                else
                {
                    SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("310000"), RALREVANTextManager.Instance.GetByID("310001"), RALREVANTextManager.Instance.GetByID("310002")));
                }
                return;
            }

            ElteNo.CBase.GameRoom currentGameRoom = ElteNo.CBase.GameClient.GetCurGameRoom();
            
            // Credentials from another app are ignored while a game scene or game room is active.
            if (Main.instance.scene != null || currentGameRoom != null)
            {
                return;
            }
            aProxy = GameFacade.Instance.RetrieveProxy("AccountProxy") as RALREVANAccountPController;

            if (notification.Body != null)
            {
                string uName = string.Empty;
                string uPwd = string.Empty;
                string rUsrName = string.Empty;

                string curUserName = XDataMessage.m_GameClient.GetMyUserName();
                string curUserId = XDataMessage.m_GameClient.GetMyUserId();
                string[] strMen = notification.Body as string[];
                if (strMen != null)
                {
                    if (strMen.Length == 2)
                    {
                        // With two entries, the first four characters are cut from each. For
                        // example, "xxxxalice" gives the name "alice". If either entry has four or
                        // fewer characters, both values stay empty.
                        if (strMen[0].Length > 4 && strMen[1].Length > 4)
                        {
                            uName = strMen[0].Substring(4);
                            uPwd = strMen[1].Substring(4);
                        }
                    }
                    else if (strMen.Length == 3)
                    {
                        // With three entries, the first becomes rUsrName and the second the
                        // password, each after a four-character cut. The third becomes the user
                        // name after an eight-character cut, so "12345678bob" gives "bob".
                        if (strMen[0].Length > 4 && strMen[1].Length > 4 && strMen[2].Length > 8)
                        {
                            rUsrName = strMen[0].Substring(4);;
                            uPwd = strMen[1].Substring(4);
                            uName = strMen[2].Substring(8);
                        }

                    }
                    RALREVANLoginMController loginMr = GameFacade.Instance.RetrieveMediator("LoginMediator") as RALREVANLoginMController;

                    // The values are stored before any checks, so even an empty name overwrites
                    // the previous external credentials.
                    aProxy.externUerName = uName;
                    aProxy.externUserPwd = uPwd;
                    if (string.IsNullOrEmpty(uName))
                    {
                        return;
                    }
                    else if(!string.IsNullOrEmpty(uName) && uName == "-")
                    {
                        // A name of exactly "-" clears the stored credentials and stops without
                        // logging in.
                        aProxy.externUerName = string.Empty;
                        aProxy.externUserPwd = string.Empty;
                        return;
                    }
                    
                    if (string.IsNullOrEmpty(uPwd))
                    {
                        return;
                    }

                    if (string.IsNullOrEmpty(curUserName) || string.IsNullOrEmpty(curUserId))
                    {
                        // If the game client has no current user, the login goes ahead only when
                        // the login mediator is not null. When a user is present, it goes ahead
                        // without this check.
                        if (loginMr.isNull)
                        {
                           return; 
                        }
                    }
                    Login(uName, uPwd);
                }
            }
        }

        private void Login(string name,string psw)
        {
            // Resets the hall session: logs out, clears pending messages and the alert queue, and
            // closes all alerts and masks. It closes every UI except the lobby and shows loading
            // before sending "login".
            RALREVANRoomMController roomMrt = GameFacade.Instance.RetrieveMediator("RoomMediator") as RALREVANRoomMController;

            XDataMessage.LogoutHall();
            ClientMessageEvent.ClearMessage();
            RALREVANAlertPController aProxy = GameFacade.Instance.RetrieveProxy("AlertProxy") as RALREVANAlertPController;
            aProxy.ClearQuenevent();
            GameFacade.Instance.SendNotification("AlertMediatorexitallalert");

            SSWYUIMask.Instance.ForceUnLock();
            SSWYUILoading.Instance.ForceHide();

            //返回LoginMediator界面
            SendNotification("close all ui except lobby");
            ClientMessageEvent.InitComplete = true;
            GameFacade.Instance.SendNotification("LoadingMediatorshow");
            RALREVANLoadingMController loadingMrt = GameFacade.Instance.RetrieveMediator("LoadingMediator") as RALREVANLoadingMController;
            // The loading progress jumps to full only if the room mediator exists and its root is
            // active.
            if (!roomMrt.isNull && roomMrt.ViewComponent.Root.activeSelf)
            { 
                loadingMrt.ViewComponent.NothingStr();
                loadingMrt.ViewComponent.SetProgressValue(1f);
            }

            SendNotification("login");
        }
    }
}
