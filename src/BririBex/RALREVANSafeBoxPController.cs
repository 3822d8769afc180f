/*
 * Runs the safe-box and bank screens by sending support-server requests and turning each reply
 * into notifications for the UI. Every Send_ method locks the mask and shows loading under NAME,
 * then calls SupportConnect.SendToSupportServer with a DataCommand, a list of string fields and a
 * callback. Each callback clears the mask and loading first, then branches on the result char,
 * where '0' means failure and shows an alert carrying the server message. The shared fields carry
 * values across this round trip: safeval holds the amount for the success alert, extractvalue must
 * be set before a withdrawal, and safecode links the second and third steps of the Main_022
 * recovery sequence.
 */
using System.Collections.Generic;
using ElteNo.CBase;
using ElteNo.GameHall;
using PureMVC.Patterns;

namespace BririBex
{
    /// <summary>
    /// Registered with PureMVC under NAME; it reads and updates the player's info through the proxy
    /// registered as "PlayerProxy".
    /// </summary>
    public class RALREVANSafeBoxPController : Proxy
    {
        public const string NAME = "SafeBoxProxy";
        private static RALREVANSafeBoxPController _instance;
        /// <summary>
        /// Holds the comma-split fields of the latest Main_023 reply and is replaced whole on every
        /// reply, including failure replies, so its layout follows ParsingData's index notes.
        /// </summary>
        public static List<string> _bankinfo = new List<string>();
        public static string extractvalue = "0"; //保存安全柜提取的值
        /// <summary>
        /// Set by Send_ReSetBankPsw_Message(string) and sent again by Send_SetNewBankPsw_Message,
        /// so the code step must run before the new-password step; until then it stays "0".
        /// </summary>
        public static string safecode = "0";
        private RALREVANPlayerPController playerproxy;
        /// <summary>
        /// Amount of the latest deposit or withdrawal request, which the success callbacks pass to
        /// the text lookup; a second request sent before the first reply overwrites it.
        /// </summary>
        private string safeval;

        /// <summary>
        /// 构造函数
        /// </summary>
        public RALREVANSafeBoxPController() : base(NAME)
        {
            safeval = string.Empty;
        }

        /// <summary>
        /// 发送设置密码是否设置6位数字
        /// </summary>
        public void Send_USet_Main_Message()
        {
            // The mask and loading indicator are keyed by NAME and are cleared only in the
            // callbacks, so they stay up until a reply arrives.
            SSWYUIMask.Instance.Lock(NAME, MaskDepthEnum.LockDepth);
            SSWYUILoading.Instance.Show(NAME);
            // Main_010 carries no fields, so null is passed instead of a list.
            SupportConnect.SendToSupportServer(DataCommand.Main_010, null, GetUSet_MainCallBack);
        }

        public void GetUSet_MainCallBack(char re_result, string msg)
        {
            SSWYUIMask.Instance.UnLock(NAME);
            SSWYUILoading.Instance.Hide(NAME);
            // A result char other than '1' or '0' sends neither notification, and only the mask
            // and loading are cleared.
            if (re_result == '1') //接口调用成功，带回成功信息
                GameFacade.Instance.SendNotification("SafeBoxMediatorShowUI", msg);
            if (re_result == '0') //接口调用失败，带回失败信息
                SendNotification("AlertMediatorshow_message_public",
                    new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), msg));
        }

        public void Send_UBank_Main_Message()
        {
            SSWYUIMask.Instance.Lock(NAME, MaskDepthEnum.LockDepth);
            SSWYUILoading.Instance.Show(NAME);
            SupportConnect.SendToSupportServer(DataCommand.Main_023, null, GetUBank_MainCallBack);
        }

        public void GetUBank_MainCallBack(char re_result, string msg)
        {
            SSWYUIMask.Instance.UnLock(NAME);
            SSWYUILoading.Instance.Hide(NAME);
            // Splits the reply on commas before re_result is checked, so a failure reply is parsed
            // too; the read of index 5 below is skipped when there are fewer than six fields.
            _bankinfo = ParsingData(msg);
            // The player proxy is looked up again on each reply rather than cached at
            // construction.
            playerproxy = Facade.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
            var myroleinfo = playerproxy.MyInfo;
            //1	设置过密码0没有
            if (_bankinfo.Count > 5)
                myroleinfo.IsSetBoxPwd = _bankinfo[5] == "1";
            // "update role info" goes out whatever the result, after the password flag may have
            // changed.
            SendNotification("update role info");
            if (re_result == '1') //接口调用成功，带回成功信息
            {
                // On success, a player without a bound phone is sent to the binding panel first;
                // otherwise the selection panel opens.
                if (!myroleinfo.IsBindingPhone)
                    GameFacade.Instance.SendNotification("SafeBoxMediatorShowBindingPanel");
                else
                    SendNotification("SafeBoxMediatorShowSelectPanel");
            }

            if (re_result == '0') //接口调用失败，带回失败信息
                SendNotification("AlertMediatorshow_message_public",
                    new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), msg));
        }

        //[0]安全柜金额
        //[1]银行柜金额
        //[2]携带金额
        //[3]携带金币
        //[4]绑定手机 0未绑定 1绑定
        //[5]是否长度是否设置手机 1设置过 0没有 2手机找回中
        //[6]设置手机所赠送金币数 
        //[7]绑定手机状态 0未绑定 1绑定
        //[8]验证代码状态 0非此信息 1验证代码状态
        //[9]密码为6位数字否 1是 0否
        private List<string> ParsingData(string data)
        {
            // Keeps every comma-separated piece in order, empty ones included: "5,,1" gives "5",
            // "" and "1", and an empty string gives one empty entry.
            var values = new List<string>();
            var datastr = data.Split(',');
            for (var i = 0; i < datastr.Length; i++)
                values.Add(datastr[i]);
            return values;
        }

        /// <summary>
        /// 发送存储银行柜金额信息
        /// </summary>
        public void Send_UBank_Save_Money_Message(string vaule)
        {
            SSWYUIMask.Instance.Lock(NAME, MaskDepthEnum.LockDepth);
            SSWYUILoading.Instance.Show(NAME);
            // Stored before sending so SaveBankMoneyCallBack can quote the deposited amount.
            safeval = vaule;
            var list = new List<string>();
            list.Add(vaule);
            // Main_024 carries one field, the amount to deposit.
            SupportConnect.SendToSupportServer(DataCommand.Main_024, list, SaveBankMoneyCallBack);
        }

        /// <summary>
        /// 发送存储银行柜娱币信息
        /// </summary>
        public void Send_UBank_Save_Pxie_Message(string vaule)
        {
            SSWYUIMask.Instance.Lock(NAME, MaskDepthEnum.LockDepth);
            SSWYUILoading.Instance.Show(NAME);
            safeval = vaule;
            var list = new List<string>();
            list.Add(vaule);
            // Main_026 has the same one-field layout as the money deposit, but a different command
            // and callback.
            SupportConnect.SendToSupportServer(DataCommand.Main_026, list, SaveBankPxieCallBack);
        }

        /// <summary>
        /// 发送提取存储柜金额信息
        /// </summary>
        public void Send_UBank_Get_Money_Message(string vaule)
        {
            SSWYUIMask.Instance.Lock(NAME, MaskDepthEnum.LockDepth);
            SSWYUILoading.Instance.Show(NAME);
            // A withdrawal sends and reports the static extractvalue as the amount, not the
            // argument; the argument goes second, so the amount must be set before this call.
            safeval = extractvalue;
            var list = new List<string>();
            list.Add(extractvalue);
            list.Add(vaule);
            // Main_025 fields are the amount from extractvalue, then the argument.
            SupportConnect.SendToSupportServer(DataCommand.Main_025, list, GetBankMoneyCallBack);
        }

        /// <summary>
        /// 发送提取存储柜娱币信息
        /// </summary>
        public void Send_UBank_Get_Pxie_Message(string vaule)
        {
            SSWYUIMask.Instance.Lock(NAME, MaskDepthEnum.LockDepth);
            SSWYUILoading.Instance.Show(NAME);
            // As with money, the amount comes from extractvalue, and vaule is only the
            // second field.
            safeval = extractvalue;
            var list = new List<string>();
            list.Add(extractvalue);
            list.Add(vaule);
            SupportConnect.SendToSupportServer(DataCommand.Main_027, list, GetBankPxieCallBack);
        }

        public void Send_USet_SetBankPsw_Message(string pw)
        {
            SSWYUIMask.Instance.Lock(NAME, MaskDepthEnum.LockDepth);
            SSWYUILoading.Instance.Show(NAME);
            var list = new List<string>();
            list.Add(pw);
            // Main_020 carries only the new password; on success SetBankPswCallBack marks the
            // password as set locally.
            SupportConnect.SendToSupportServer(DataCommand.Main_020, list, SetBankPswCallBack);
        }

        /// <summary>
        /// 发送找回密码编码
        /// </summary>
        public void Send_ReSetBankPsw_Message()
        {
            SSWYUIMask.Instance.Lock(NAME, MaskDepthEnum.LockDepth);
            SSWYUILoading.Instance.Show(NAME);
            var list = new List<string>();
            list.Add("0");
            // First recovery step: mode "0" with no code, and the reply text is forwarded to
            // SafeBoxMediatorGetRetrieveInfo.
            SupportConnect.SendToSupportServer(DataCommand.Main_022, list, GetReSetBankPswCallBack);
        }

        public void Send_ReSetBankPsw_Message(string code)
        {
            SSWYUIMask.Instance.Lock(NAME, MaskDepthEnum.LockDepth);
            SSWYUILoading.Instance.Show(NAME);
            var list = new List<string>();
            list.Add("1");
            // The code is saved before the send, so it is kept even if the server rejects this
            // step.
            safecode = code;
            list.Add(code);
            // Second recovery step: mode "1" plus the code, and success opens the panel for the
            // new password.
            SupportConnect.SendToSupportServer(DataCommand.Main_022, list, SetBankCodeCallBack);
        }

        public void Send_SetNewBankPsw_Message(string code)
        {
            SSWYUIMask.Instance.Lock(NAME, MaskDepthEnum.LockDepth);
            SSWYUILoading.Instance.Show(NAME);
            var list = new List<string>();
            list.Add("2");
            list.Add(safecode);
            list.Add(code);
            // Third recovery step: for example, after step two saved "4821", this sends "2",
            // "4821" and the argument as the new password.
            SupportConnect.SendToSupportServer(DataCommand.Main_022, list, SetNewBankPswCallBack);
        }

        public void GetReSetBankPswCallBack(char re_result, string msg)
        {
            SSWYUIMask.Instance.UnLock(NAME);
            SSWYUILoading.Instance.Hide(NAME);
            if (re_result == '1') //接口调用成功，带回成功信息
                SendNotification("SafeBoxMediatorGetRetrieveInfo", msg);

            if (re_result == '0') //接口调用失败，带回失败信息
                SendNotification("AlertMediatorshow_message_public",
                    new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), msg));
        }

        public void SetBankCodeCallBack(char re_result, string msg)
        {
            SSWYUIMask.Instance.UnLock(NAME);
            SSWYUILoading.Instance.Hide(NAME);
            if (re_result == '1') //接口调用成功，带回成功信息
                SendNotification("SafeBoxMediatorShowSetNewSecurityPanel");

            if (re_result == '0') //接口调用失败，带回失败信息
                SendNotification("AlertMediatorshow_message_public",
                    new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), msg));
        }

        public void SetNewBankPswCallBack(char re_result, string msg)
        {
            SSWYUIMask.Instance.UnLock(NAME);
            SSWYUILoading.Instance.Hide(NAME);
            // The success alert gets ClosePanel as its callback, so the safe-box UI can be closed
            // from the alert.
            if (re_result == '1') //接口调用成功，带回成功信息
                SendNotification("AlertMediatorshow_message_public",
                    new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"),
                        RALREVANTextManager.Instance.GetByID("100056"),
                        RALREVANTextManager.Instance.GetByID("100057"),
                        ClosePanel));
            if (re_result == '0') //接口调用失败，带回失败信息
                SendNotification("AlertMediatorshow_message_public",
                    new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), msg));
        }

        /// <summary>
        /// Shared by every success alert in this class, and sends the notification that closes the
        /// safe-box UI.
        /// </summary>
        private void ClosePanel()
        {
            SendNotification("SafeBoxMediatorCloseUI");
        }

        public void SetBankPswCallBack(char re_result, string msg)
        {
            SSWYUIMask.Instance.UnLock(NAME);
            SSWYUILoading.Instance.Hide(NAME);
            if (re_result == '1') //接口调用成功，带回成功信息
            {
                playerproxy = Facade.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
                var myroleinfo = playerproxy.MyInfo;
                // Sets the flag locally without asking the server again, then moves on to the
                // selection panel.
                myroleinfo.IsSetBoxPwd = true;
                SendNotification("SafeBoxMediatorShowSelectPanel");
            }

            if (re_result == '0') //接口调用失败，带回失败信息
                SendNotification("AlertMediatorshow_message_public",
                    new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), msg));
        }

        public void GetBankMoneyCallBack(char re_result, string msg)
        {
            SSWYUIMask.Instance.UnLock(NAME);
            SSWYUILoading.Instance.Hide(NAME);
            if (re_result == '1') //接口调用成功，带回成功信息
            {
                playerproxy = Facade.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
                SendNotification("update role info");
                SendNotification("AlertMediatorshow_message_public",
                    new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("100069"),
                        RALREVANTextManager.Instance.GetByID("100068", safeval),
                        RALREVANTextManager.Instance.GetByID("100070"), ClosePanel));
            }

            if (re_result == '0') //接口调用失败，带回失败信息
                SendNotification("AlertMediatorshow_message_public",
                    new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), msg));
        }

        public void GetBankPxieCallBack(char re_result, string msg)
        {
            SSWYUIMask.Instance.UnLock(NAME);
            SSWYUILoading.Instance.Hide(NAME);
            // Unlike the other callbacks, any result other than '0' is taken as success here. On
            // failure, SafeBoxMediatorInputSecurity is sent before the alert, and the message gets
            // "[000000]" put in front of it.
            if (re_result == '0')
            {
                SendNotification("SafeBoxMediatorInputSecurity");
                SendNotification("AlertMediatorshow_message_public",
                    new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), "[000000]" + msg));
            }
            else { 
                SendNotification("update role info");
                SendNotification("AlertMediatorshow_message_public",
                    new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("100069"),
                        RALREVANTextManager.Instance.GetByID("100066", safeval),
                        RALREVANTextManager.Instance.GetByID("100070"), ClosePanel));
            }
        }

        public void SaveBankMoneyCallBack(char re_result, string msg)
        {
            SSWYUIMask.Instance.UnLock(NAME);
            SSWYUILoading.Instance.Hide(NAME);
            if (re_result == '1') //接口调用成功，带回成功信息
            {
                playerproxy = Facade.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
                var myroleinfo = playerproxy.MyInfo;
                var coin = int.Parse(msg.Split(',')[0]) - myroleinfo.Coin;

                SendNotification("update role info");

                // Text 100067 is formatted with safeval, the amount passed to
                // Send_UBank_Save_Money_Message.
                SendNotification("AlertMediatorshow_message_public",
                    new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("100069"),
                        RALREVANTextManager.Instance.GetByID("100067", safeval),
                        RALREVANTextManager.Instance.GetByID("100070"), ClosePanel));
            }

            if (re_result == '0') //接口调用失败，带回失败信息
                SendNotification("AlertMediatorshow_message_public",
                    new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), msg));
        }

        public void SaveBankPxieCallBack(char re_result, string msg)
        {
            SSWYUIMask.Instance.UnLock(NAME);
            SSWYUILoading.Instance.Hide(NAME);
            if (re_result == '1') //接口调用成功，带回成功信息
            {
                SendNotification("update role info");
                SendNotification("AlertMediatorshow_message_public",
                    new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("100069"),
                        RALREVANTextManager.Instance.GetByID("100065", safeval),
                        RALREVANTextManager.Instance.GetByID("100070"), ClosePanel));
            }

            // This failure alert uses text 100069 as its title, not the 260008 used by the other
            // failure paths.
            if (re_result == '0') //接口调用失败，带回失败信息
                SendNotification("AlertMediatorshow_message_public",
                    new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("100069"), msg));
        }
    }
}
