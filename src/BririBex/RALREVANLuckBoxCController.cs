/*
 * A PureMVC command that turns the LuckyType value in a notification body into string-named
 * notifications for the luck box mediator and other listeners. Execute re-reads the luck wheel
 * from GameClient on every call, and Update and ToPlayEffect depend on that field. The
 * friend-table path checks a PlayerPrefs flag. The first time, it shows a popup and subscribes
 * UpdateWait to Main.updateEvent, which hides the popup after 5 seconds and then calls
 * ShowFtableBoxTips. Later calls go straight to ShowFtableBoxTips, which limits a tips notice by a
 * per-user stored timestamp and a cooldown in minutes, and hides it after 5 seconds through
 * DelayHideFtableBoxTips.
 */
using System;
using UnityEngine;
using PureMVC.Patterns;
using ElteNo.CBase;
using PureMVC.Interfaces;
namespace BririBex
{
    /// <summary>
    /// 类说明:幸运宝箱 业务控制器
    /// </summary>
    public class RALREVANLuckBoxCController : SimpleCommand
    {
        /// <summary>
        /// Refreshed at the start of each Execute; null means no luck wheel is available, and the
        /// handlers then send "update button" with false.
        /// </summary>
        LuckWheel luckwheel;
        /// <summary>
        /// 构造函数
        /// </summary>
        public RALREVANLuckBoxCController()
        {
        }

        public override void Execute(INotification notification)
        {
            luckwheel = GameClient.GetLuckWheel();
            // The body must be a boxed LuckyType (or its underlying type) or the cast throws;
            // values not listed here send nothing.
            switch ((LuckyType)notification.Body)
            {
                //显示入口    
                case LuckyType.Open:
                    Open();
                    break;
                case LuckyType.Update:
                    Update();
                    break;
                case LuckyType.ToPlayEffect:
                    ToPlayEffect();
                    break;
                case LuckyType.Destory:
                    SendNotification("LuckBoxMediatordestroy");
                    break;
                case LuckyType.Hide:
                    SendNotification("LuckBoxMediatorsetbtnboxenable", true);
                    SendNotification("LuckBoxMediatorhide");
                    break;
                case LuckyType.AnmitionFinishCallBack:
                    AnmitionFinishCallBack();
                    break;
                case LuckyType.OpenFtableLuckBox:
                    OpenFtaleLuckBox();
                    break;
            }
        }
        /// <summary>
        /// currentTime is the Time.time at which the friend-table popup was shown and is read by
        /// UpdateWait; showTime is the Time.time at which the tips were shown and is read by
        /// DelayHideFtableBoxTips.
        /// </summary>
        private float currentTime;//当前时间
        private float showTime;
        /// <summary>
        /// 打开
        /// </summary>
        void Open()
        {
            luckwheel = GameClient.GetLuckWheel();
            if (luckwheel != null)
            {
                SendNotification("LuckBoxMediatorshow");
            }
            else
            {
                SendNotification("LuckBoxMediatorupdate button", false);
            }
        }
        private void OpenFtaleLuckBox()
        {

            GameRoom room = GameClient.GetCurGameRoom();
            // The popup is considered only when the friend table has played zero games and no game
            // is in progress; otherwise the else branch drops any pending UpdateWait, without
            // hiding a popup already shown.
            if (FriendTable.GetGameCount() == 0 && !GameClient.IsOnPlaying())
            {
                if (room != null && room.room_Type == (int)RALREVANGameRoomType.Friend)
                {
                    LuckWheel luckwheel = GameClient.GetLuckWheel();
                    if (luckwheel != null)
                    {


                        // The flag defaults to "0" and is set to "1" below, so the popup itself
                        // appears once per PlayerPrefs store; every later call shows only the
                        // tips.
                        if (PlayerPrefs.GetString("PopFtableLuckBox", "0") == "0")
                        {
                            currentTime = Time.time;
                            // Removing before adding keeps a single subscription if this runs
                            // twice.
                            Main.updateEvent -= UpdateWait;
                            Main.updateEvent += UpdateWait;
                                SendNotification("LuckBoxMediatorshowfriendtableluckbox", true);
                            PlayerPrefs.SetString("PopFtableLuckBox", "1");
                        }
                        else
                        {
                            ShowFtableBoxTips();
                        }
                    }
                }
            }
            else
            {
                Main.updateEvent -= UpdateWait;
            }
        }
        private void UpdateWait()
        {
            // Fires on the first frame more than 5 seconds after the popup; e.g. shown at 10.0, a
            // frame at 15.02 hides it and unsubscribes.
            if (Time.time - currentTime > 5.0f)
            {
                Main.updateEvent -= UpdateWait;
                SendNotification("LuckBoxMediatorhideftableluckbox");
                ShowFtableBoxTips();
            }
        }
        /// <summary>
        /// 播放效果前更新
        /// </summary>
        void Update()
        {
            // Uses the field set in Execute, not a fresh read.
            if (luckwheel != null)
            {
                if (luckwheel.can_show)
                {
                    SendNotification("LuckBoxMediatorupdateprogress");

                }
                else
                {
                    SendNotification("LuckBoxMediatorupdate button", false);
                }
            }
            else
            {
                SendNotification("LuckBoxMediatorupdate button", false);
            }
        }
        private void ShowFtableBoxTips()
        {
            RALREVANPlayerPController data = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController; 
            // The key includes the user ID, so the cooldown is tracked per user.
            string strKey = "PopFtableLuckBoxTips" + data.MyInfo.UserID;//读取次数
            //赠送次数显示提示文本
            var tipsStr = PlayerPrefs.GetString(strKey);
            // Cooldown defaults to 360 minutes, replaced by the text entry with that ID when it is
            // non-empty; Convert.ToInt32 throws on non-numeric text.
            int showCdTime = 360;
            string showTimeStr = RALREVANTextManager.Instance.GetByID("260050");
            if (!string.IsNullOrEmpty(showTimeStr))
            {
                showCdTime = Convert.ToInt32(showTimeStr);
            }
            // An empty value means the tips were never shown for this user, so they are shown
            // without a cooldown check.
            if (string.IsNullOrEmpty(tipsStr))
            {
                SendNotification("LuckBoxMediatorsetftablepoptips", true);
                Main.updateEvent -= DelayHideFtableBoxTips;
                Main.updateEvent += DelayHideFtableBoxTips;
                showTime = Time.time;
                //记录本次提示时间
                PlayerPrefs.SetString(strKey, System.DateTime.Now.ToString());
                PlayerPrefs.Save();
            }
            else
            {
                //计算提示时间是否达到,和上次提示时间相差**分钟才能再次提示
                int ifShowTime = RALREVANDateConvert.DateDiffReturnMinute(Convert.ToDateTime(tipsStr), System.DateTime.Now);
                // Strictly greater: with a 360-minute cooldown, 400 minutes since the last tip
                // shows it again, while exactly 360 does not.
                if (ifShowTime > showCdTime)
                {
                    showTime = Time.time;
                    Main.updateEvent -= DelayHideFtableBoxTips;
                    Main.updateEvent += DelayHideFtableBoxTips;
                    SendNotification("LuckBoxMediatorsetftablepoptips", true);
                    //记录本次提示时间
                    PlayerPrefs.SetString(strKey, System.DateTime.Now.ToString());
                    PlayerPrefs.Save();
                }
                else
                {
                    SendNotification("LuckBoxMediatorsetftablepoptips", false);
                }
            }
            
        }
        private void DelayHideFtableBoxTips()
        {
            // Same 5-second rule as UpdateWait, measured from showTime.
            if (Time.time - showTime > 5.0f)
            {
                Main.updateEvent -= DelayHideFtableBoxTips;
                SendNotification("LuckBoxMediatorsetftablepoptips", false);
            }
        }
        /// <summary>
        /// 播放效果
        /// </summary>
        void ToPlayEffect()
        {
            GameRoom room = GameClient.GetCurGameRoom();
            GameId_Type gametype=GameId_Type.GAMEID_NONE;
            if (room!=null)
            {
                gametype = GlobalVar.GetGameIdType(room.gameid);
            }
            // The proxy carries FinalAward and AwardType to whoever handles the notifications
            // below.
            RALREVANLuckBoxPController data = GameFacade.Instance.RetrieveProxy("LuckBoxProxy") as RALREVANLuckBoxPController;
            if (luckwheel != null)
            {
                data.FinalAward = luckwheel.GetFinalAward();  //抽到得奖励
                data.AwardType = luckwheel.award_type;      //类型
                // A positive award plays the box effect, refreshes role info and sends the crab
                // callback; zero or less sends only the plain callback.
                if (data.FinalAward > 0)
                {

                    SendNotification("LuckBoxMediatorplayboxeffect");
                    SendNotification("update role info");
                    SendNotification("luckboxcrabcallback");

                }
                else
                {
                    SendNotification("luckboxcallback");
                }
            }
            else
            {
                SendNotification("luckboxcallback");
            }
        }
        /// <summary>
        /// 动画播放完毕回调
        /// </summary>
        void AnmitionFinishCallBack()
        {
            // The progress refresh goes out first; the callback and huafei progress notifications
            // follow only when a room exists and it is not a friend room.
            SendNotification("openluckybox", LuckyType.Update);
            GameRoom room = GameClient.GetCurGameRoom();
            if (room != null && room.room_Type != (int)RALREVANGameRoomType.Friend)
            {
                SendNotification("luckboxcallback");
                SendNotification("LuckBoxMediatorupdatehuafeiprogress");
            }
        }
    }
}
