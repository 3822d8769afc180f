/*
 * Handles the text from a login callback. A body that is not null, empty or "-" is split on
 * semicolons: field 0 becomes the login data's openid and field 4 its username. Login then starts
 * the game hall login, locks the UI with a loading screen and sets Main.instance.isServerOn. Any
 * other body sends "LoginMediatorshow" to go back to login selection.
 */
using System;

using UnityEngine;

namespace BririBex
{
    /// <summary>
    /// 微信QQ登录验证的回调
    /// </summary>
    public class RALREVANUseTecentQQToLoginCController : PureMVC.Patterns.SimpleCommand
    {
        public override void Execute(PureMVC.Interfaces.INotification notification)
        {
            string _returnData = notification.Body as string;
            if (!string.IsNullOrEmpty(_returnData) && _returnData != "-")
            {
                // The body needs at least five fields, or reading index 4 throws
                // IndexOutOfRangeException; for example, "a;b;c;d;e" gives openid "a" and username
                // "e".
                string[] str_array = _returnData.Split(';');
                //通过wechatfriends,wechatcircle,qqcircle,qqfriends其中一种方式获取到的未验证数据：openid;access_token;refresh_token;expires_time
                RALREVANAccountPController curAccountProxy = GameFacade.Instance.RetrieveProxy("AccountProxy") as RALREVANAccountPController;
                ElteNo.CBase.LoginData logindata = curAccountProxy.LoginData;
                logindata.openid = str_array[0];
                logindata.username = str_array[4];
                Login(logindata);
            }
            else
            {
                Confrmbtn();//弹回登录选择界面
            }
        }
        //弹回登录选择界面
        private void Confrmbtn()
        {
            this.SendNotification("LoginMediatorshow");//弹出LoginMediator
        }
        //验证成功后登录游戏逻辑
        private void Login(ElteNo.CBase.LoginData logindata)
        {
            ElteNo.GameHall.XDataMessage.StartLoginGameHall(logindata);
            SSWYUIMask.Instance.Lock("elteno login", MaskDepthEnum.LockDepth);//登录中界面锁定
            SSWYUILoading.Instance.Show("elteno login");//显示登录中界面加载时候的进度条
            // isServerOn is set only after the hall login is started and the UI is locked.
            Main.instance.isServerOn = true;
        }
    }
}
