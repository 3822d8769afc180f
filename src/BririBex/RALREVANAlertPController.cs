/*
 * Holds the hall's alert state as a PureMVC proxy registered under "AlertProxy". The state is a
 * FIFO queue of pending alert events, a list of scrolling tween alerts whose head is the one on
 * screen, and connection, update and alms values that other code sets and reads. Server actions
 * all follow one pattern. A request goes to the support server while the mask is locked and the
 * loading indicator is shown under one key. The callback then unlocks and hides under that same
 * key and sends notifications for mediators to handle. Reconnection branches on ConnectFailType
 * and either runs a coroutine on Main or restarts the room login.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using ElteNo.GameHall;
using ElteNo.CBase;
using System.Net.Security;

namespace BririBex
{
    class RALREVANAlertPController : Proxy
    {
        public static bool _isShareGiftInit = false;
        /// <summary>
        /// The `new` hides Proxy.NAME. The constructor passes this value to the base, so the facade
        /// can find this proxy by "AlertProxy", as the tween command does.
        /// </summary>
        public new const string NAME = "AlertProxy";
        /// <summary>
        /// Alert events in arrival order: setEventInfo enqueues and ClearQuenevent empties.
        /// </summary>
        public Queue<RALREVANAlertEventInfo> qeventInfo;
        int _showtype;
        int _waittime;
        int _almsmoney;
        /// <summary>
        /// Tween alerts waiting to scroll. Index 0 is the one being shown:
        /// DeleltOneMsgFromQueueAlert removes it and the tween command inserts ahead of or behind
        /// it.
        /// </summary>
        public List<RALREVANAlertTweenInfo> listTweenInfo;
        public int curRoomgrade;
        public bool isStopTweenAlert;
        public RALREVANEveryDayShareInfo everyDayShareInfo;
        bool _isHallLogOut;
        bool _isShareGiftRefresh;
        public static bool isForceBindingMobile = false;
        public bool bCanPushToMessageQuene;
        /// <summary>
        /// "0" means a socket reconnect and "1" a network disconnect. Empty or "-" means
        /// ReLoginHall does nothing.
        /// </summary>
        string _connectFailType;
        string _newVersionUrl;
        bool messageQueueComplete;

        /// <summary>
        /// All collections are created here, so callers never meet a null list. Both strings start
        /// empty, so ReLoginHall is a no-op until a failure type is set.
        /// </summary>
        public RALREVANAlertPController() : base(NAME)
        {
            listTweenInfo = new List<RALREVANAlertTweenInfo>();
            bCanPushToMessageQuene = true;
            _connectFailType = string.Empty;
            _newVersionUrl = string.Empty;
            qeventInfo = new Queue<RALREVANAlertEventInfo>();
        }

        /// <summary>  满足分享礼包条件变成红色    </summary>
        public bool IsShareGiftRefresh
        {
            get { return _isShareGiftRefresh; }
            set { _isShareGiftRefresh = value; }
        }

        public bool IsHallLogOut
        {
            get { return _isHallLogOut; }
            set { _isHallLogOut = value; }
        }

        public string ConnectFailType
        {
            get { return _connectFailType; }
            set { _connectFailType = value; }
        }

        public string NewVersionUrl
        {
            get { return _newVersionUrl; }
            set { _newVersionUrl = value; }
        }

        /// <summary>
        /// The exit-all notification is sent only when something was queued. An empty queue sends
        /// nothing.
        /// </summary>
        public void ClearQuenevent()
        {
            if (qeventInfo.Count > 0)
            {
                qeventInfo.Clear();
                SendNotification("AlertMediatorexitallalert");
            }
        }

        /// <summary>
        /// Only enqueues; no notification is sent, unlike the tween path.
        /// </summary>
        public void setEventInfo(int mb_type, int grade, string title, string text, string icon_id, string param)
        {
            RALREVANAlertEventInfo a = new RALREVANAlertEventInfo(mb_type, grade, title, text, icon_id, param);
            qeventInfo.Enqueue(a);
        }

        public void setEventInfo(RALREVANAlertEventInfo ainfo)
        {
            qeventInfo.Enqueue(ainfo);
        }
        /// <summary>
        /// Drops the alert that just finished and asks the mediator for the next one only if any
        /// remain. With three entries, two are left and the show notification is sent. With one
        /// entry, the list empties and nothing is sent. On an empty list, nothing is removed or
        /// sent.
        /// </summary>
        public void DeleltOneMsgFromQueueAlert()
        {
            if (listTweenInfo.Count != 0)
            {
                listTweenInfo.RemoveAt(0);
            }
            //如果tweenalert队列不为空则继续弹出message
            if (listTweenInfo.Count != 0)
            {
                SendNotification("AlertMediatorshowautotweenalert");
                //如果不为空则向SSWYAlertTweenController发出通知
            }

        }

        #region 断线重连 可通过状态正在切换到 不能组消息过程 消息数量1. 异步方式实现
        public void ReLoginHall()
        {
            // "-" is treated like an empty value, and any type other than "0" or "1" is ignored.
            if (!string.IsNullOrEmpty(ConnectFailType) && ConnectFailType != "-")
            {
                //socket 断线重连
                if (ConnectFailType == "0")
                {
                    // The coroutine is started on Main's MonoBehaviour, because a PureMVC proxy
                    // has no StartCoroutine of its own.
                    Main.instance.StartCoroutine(WaitSecondToReSend());
                }
                //网络断线提示退出房间回到大厅
                else if (ConnectFailType == "1")
                {
                    // A non-null scene means a game is running, so the game handles "disconnect".
                    // In the hall, a loading label and a mask lock are shown instead. Both cases
                    // then restart the room login.
                    if (Main.instance.scene != null)
                    {
                        GameFacade.Instance.SendNotification("disconnect");
                    }
                    else
                    {
                        SSWYUILoading.Instance.Show("newwork");
                        SSWYUILoading.Instance.ShowLodingLable(RALREVANTextManager.Instance.GetByID("230003"));
                        SSWYUIMask.Instance.Lock("newwork", MaskDepthEnum.LockDepth);
                    }
                    XDataMessage.m_GameClient.ReStartLoginGameRoom();
                }
            }
        }


        /// <summary>
        /// Runs in two stages around a one-second wait. Before the wait, if the login mediator
        /// reports it is not isNull, loading is destroyed and the mask is locked at depth 9. After
        /// the wait, game resources are destroyed when a scene exists, and "login" is sent only
        /// when the login mediator is isNull.
        /// </summary>
        private IEnumerator WaitSecondToReSend()
        {
            RALREVANLoginMController loginMediator = Facade.RetrieveMediator("LoginMediator") as RALREVANLoginMController;
            if (!loginMediator.isNull)
            {
                SendNotification("LoadingMediatordestroy");
                SSWYUIMask.Instance.Lock("LoginMediator", 9);
            }
            yield return new WaitForSeconds(1f);
            //以下为游戏内提示，回到大厅提示  游戏内提示发送到游戏内，在游戏内统一处理
            if (Main.instance.scene != null)
            {
                SendNotification("destorygamereresource");
            }

            //以下为大厅提示，非游戏内提示
            if (loginMediator.isNull)
            {
                SendNotification("login");
            }
        }
        #endregion

        /// <summary>
        /// 热更新
        /// </summary>
        public void UpDateGame()
        {
            // The zip download is started with the stored URL before the file cache is cleaned.
            string newUrl = NewVersionUrl;
            XDataMessage.StartDownZipFile("打牌吧游戏大厅更新", newUrl, false, true);
            RALREVANCachingMng.CleanFileCache();
        }
        /// <summary>
        /// 申请转入
        /// </summary>
        public void SuportToChangeChallenge()
        {
            // The mask and loading key NAME must match the key in CallBackChangeChallenge, or the
            // lock is never released.
            SupportConnect.SendToSupportServer(DataCommand.ApplyToMove, null, CallBackChangeChallenge);
            SSWYUIMask.Instance.Lock(NAME, 150);
            SSWYUILoading.Instance.Show(NAME);
        }


        /// <summary>
        /// Ignores result and msg and only releases the UI lock.
        /// </summary>
        void CallBackChangeChallenge(char result, string msg)
        {
            SSWYUIMask.Instance.UnLock(NAME);
            SSWYUILoading.Instance.Hide(NAME);
        }
        /// <summary>
        /// 强大吧 跳转评分
        /// </summary>
        /// <param name="url"></param>
        public void GoToscore(string url)
        {
            // Null, empty and "-" all count as no URL, so nothing opens.
            if (url != null && !url.Equals(string.Empty) && !url.Equals("-"))
            {
                Application.OpenURL(url);
            }
        }
        /// <summary>
        /// 投票邀请
        /// </summary>
        /// <param name="info"></param>
        public void GoToVote_Invite(List<string> info)
        {
            // The strings in info are sent as the request parameters.
            SupportConnect.SendToSupportServer(DataCommand.SupportVoteInKeyAdd, info, OnVote_Invite_Re);
            SSWYUIMask.Instance.Lock(NAME, 150);
            SSWYUILoading.Instance.Show(NAME);
        }
        /// <summary>
        /// '0' shows msg in a confirm alert. Any other result expects msg to split on commas into
        /// user id, value, label and image. Fewer than four fields throws on indexing, and a
        /// non-numeric value throws in int.Parse. With "7,50,gold,x", the value 50 is above zero
        /// and the label is not "-", so text 130058 is built with "50gold" and shown. A value of 0
        /// or a label of "-" only refreshes role info.
        /// </summary>
        void OnVote_Invite_Re(char result, string msg)
        {
            SSWYUIMask.Instance.UnLock(NAME);
            SSWYUILoading.Instance.Hide(NAME);
            if (result == '0')
            {
                SendNotification("AlertMediatorshow message", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), msg, RALREVANTextManager.Instance.GetByID("260005"), Comfirm));
            }
            else
            {
                var playerProxy = Facade.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
                string[] tMsg = msg.Split(',');
                string tUserID = tMsg[0];
                string tMB_Value = tMsg[1];
                string tLabelText = tMsg[2];
                string tMarkImage = tMsg[3];
                SendNotification("update role info");
                if (int.Parse(tMB_Value) > 0 && tLabelText != "-")
                {
                    string tContent = RALREVANTextManager.Instance.GetByID("130058", (tMB_Value + tLabelText).ToString());
                    SendNotification("AlertMediatorshow message", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("130057"), tContent, RALREVANTextManager.Instance.GetByID("260005"), Comfirm));
                }
            }
        }

        /// <summary>
        /// Confirm callback for these alerts: it tells the mediator the alert is finished.
        /// </summary>
        void Comfirm()
        {
            SendNotification("AlertMediatordealfinishcallback");
        }
        /// <summary>
        /// 确认无奖励条款
        /// </summary>
        public void AgreeLicence()
        {
            SupportConnect.SendToSupportServer(DataCommand.AgreeLicence, null, OnLicense_Agree);
            SSWYUIMask.Instance.Lock(NAME, 150);
            SSWYUILoading.Instance.Show(NAME);
        }

        /// <summary>
        /// Sends the finish notification whatever the result.
        /// </summary>
        void OnLicense_Agree(char result, string msg)
        {
            SSWYUIMask.Instance.UnLock(NAME);
            SSWYUILoading.Instance.Hide(NAME);
            SendNotification("AlertMediatordealfinishcallback");
        }

        /// <summary>
        /// 领取救济金
        /// </summary>
        public void GetJiuJiJin()
        {
            SupportConnect.SendToSupportServer(DataCommand.QingGetAlmsMoney, null, OnGetJiuJiJin);
            SSWYUIMask.Instance.Lock(NAME, MaskDepthEnum.LockDepth);
            SSWYUILoading.Instance.Show(NAME);
        }

        /// <summary>
        /// Role info is refreshed before the result is checked. '0' and '1' both show msg the same
        /// way, and any other result only refreshes.
        /// </summary>
        void OnGetJiuJiJin(char result, string msg)
        {
            SSWYUIMask.Instance.UnLock(NAME);
            SSWYUILoading.Instance.Hide(NAME);
            SendNotification("update role info");
            if (result == '0')
            {
                SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), msg));
            }
            if (result == '1')
            {
                SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), msg));
            } 
        }
        /// <summary>
        /// 领取新人红包
        /// </summary>
        public void GetNovicePacks()
        {
            SupportConnect.SendToSupportServer(DataCommand.GetNovicePacks, null, OnGetNovicePacks);
            SSWYUIMask.Instance.Lock(NAME, 150);
            SSWYUILoading.Instance.Show(NAME, 151);
        }

        /// <summary>
        /// '1' passes msg on to the novice packs display, and '0' shows it as an alert.
        /// </summary>
        void OnGetNovicePacks(char result, string msg)
        {
            SSWYUIMask.Instance.UnLock(NAME);
            SSWYUILoading.Instance.Hide(NAME);
            if (result == '0')
            {
                SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), msg));
            }
            if (result == '1')
            {
                SendNotification("show novice packs carbs", msg);
            }
        }

        /// <summary>
        /// 发送请求 (微信分享)领取奖励
        /// </summary>
        public void RequestWXGetAward()
        {
            List<string> msg = new List<string>();
            // The current share id is sent as a single string parameter.
            msg.Add("" + ElteNo.CBase.ShareGift.cur_share_id);
            SupportConnect.SendToSupportServer(DataCommand.RequestAward, msg, ResponseWXGetAward);
            // This key is shared with RequestShareGetAward, and both responses unlock "show share
            // get award".
            SSWYUIMask.Instance.Lock("show share get award", 150);
            SSWYUILoading.Instance.Show("show share get award", 151);
        }

        /// <summary>
        /// 发送请求 (每日)领取奖励
        /// </summary>
        public void RequestShareGetAward()
        {
            // Same command as the WeChat share request, but with no parameters.
            SupportConnect.SendToSupportServer(DataCommand.RequestAward, null, ResponseShareGetAward);
            SSWYUIMask.Instance.Lock("show share get award", 150);
            SSWYUILoading.Instance.Show("show share get award", 151);
        }

        /// <summary>
        /// 返回 (每日)领取
        /// </summary>
        public void ResponseShareGetAward(char result, string msg)
        {
            SSWYUIMask.Instance.UnLock("show share get award");
            SSWYUILoading.Instance.Hide("show share get award");
            if (result == '0')
            {
                SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), msg));
            }
            else if (result == '1')
            {
                SendNotification("AlertMediatorshow share get award");
                SendNotification("LobbyMediatorSetBtnStartShow");
                SendNotification("FriendLobbyMediatorupdatashareawardbtn");
            }
        }

        /// <summary>
        /// 返回 (微信分享)领取奖励
        /// </summary>
        public void ResponseWXGetAward(char result, string msg)
        {
            SSWYUIMask.Instance.UnLock("show share get award");
            SSWYUILoading.Instance.Hide("show share get award");
            if (result == '0')
            {
                SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), msg));
            }
            else if (result == '1')
            {
                // The first character is dropped before display, so "x500" becomes "500".
                msg = msg.Substring(1);
                SendNotification("AlertMediatorshow share award", msg);
                SendNotification("LobbyMediatorSetBtnStartShow");
                SendNotification("FriendLobbyMediatorupdatashareawardbtn");
            }
        }

        /// <summary>
        /// 发送领取奖励请求
        /// </summary>
        /// <param name="type">0微信好友，1朋友圈</param>
        public void RequestAward(int type)
        {
            // A type other than 0 or 1 sends an empty parameter list.
            List<string> msg = new List<string>();
            if (type == 0)
            {
                msg.Add("0");
            }
            else if (type == 1)
            {
                msg.Add("1");
            }
            // Locks under "share request award", which only ResponseAward releases.
            SupportConnect.SendToSupportServer(DataCommand.RequestAward, msg, ResponseAward);
            SSWYUIMask.Instance.Lock("share request award", 150);
            SSWYUILoading.Instance.Show("share request award", 151);
        }

        /// <summary>
        /// 返回领取奖励请求
        /// </summary>
        public void ResponseAward(char result, string msg)
        {
            SSWYUIMask.Instance.UnLock("share request award");
            SSWYUILoading.Instance.Hide("share request award");
            if (result == '0')
            {
                SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), msg));
            }
            else if (result == '1')
            {
                SendNotification("AlertMediatorshow share award", msg);
            }
        }

        /// <summary>
        /// 每日分享完
        /// </summary>
        public void EveryDayShareComplete()
        {
            // Runs the completion callback at most once: clearing everyDayShareInfo makes a second
            // call do nothing.
            if (everyDayShareInfo != null && everyDayShareInfo.complete != null)
            {
                everyDayShareInfo.complete();
                everyDayShareInfo = null;
            }
        }


        #region 破产赠飞机 救济金
        /// <summary>
        /// 本局比赛是否能领取救济金
        /// </summary>
        /// <returns></returns>
        public bool IsCanGetJiuJiJin(GameRoom groom)
        {
            // groom must be non-null, since its room_id is read.
            return MyTableInfo.GetAlmsMoneyState(GlobalVar.GAME_ID, groom.room_id);
        }

        /// <summary>
        /// 能领取救济金
        /// </summary>
        public void GetJiujiJinAlert()
        {
            MyTableInfo.StartGetAlmsMoney(true);
        }

        public int Showtype
        {
            get { return _showtype; }
            set { _showtype = value; }
        }
        public int Waittime
        {
            get { return _waittime; }
            set { _waittime = value; }
        }
        public int Almsmoney
        {
            get { return _almsmoney; }
            set { _almsmoney = value; }
        }

        public bool MessageQueueComplete
        {
            get { return messageQueueComplete; }
            set { messageQueueComplete = value; }
        }
        #endregion
    }
}
