/*
 * Runs one card-table game screen: it loads a checklist of mediator screens and audio, then turns
 * server command strings into named notifications for those mediators while keeping per-hand state
 * on the desk proxy (ddzproxy) and the poker manager singleton. Loading follows a fixed order.
 * InitLoadList fills pm.bundleName, Load starts audio and mediator loads, and each completion
 * callback strikes off one name; when none are left, Init and WaitPeople run. The command handlers
 * read single digits at fixed positions and fields split on ';' or ',', so their formats must
 * match the server's. Input locks are keyed by strings and must be released under the same key.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ElteNo.CBase;
using ElteNo.GameHall;
using TordaTia;
using DalroRia;
using BririBex;
namespace PririRex
{
    ///斗地主游戏处理类
    public class PririRexBarGameBase : RALREVANGameBase
    {
        /// <summary>
        /// 幸运宝箱中介者类
        /// </summary>
        public RALREVANLuckBoxMController luckmediator;

        /// <summary>
        /// 自定义加载界面中介者类
        /// </summary>
        public RALREVANLoadingMController loadingMediator;

        /// <summary>
        /// 斗地主游戏网络处理代理类
        /// </summary>
        public PririRexDeskPController ddzproxy;

        /// <summary>
        /// 卸载完成标志
        /// </summary>
        bool _unloadFinish = true;

        /// <summary>
        /// 扑克管理器
        /// </summary>
        public RALREVANPokerManager pm;

        /// <summary>
        /// 当前进度
        /// </summary>
        float curProgress = 0.7f;

        /// <summary>
        /// Set by GetCard when its command carries the three extra cards. The next CardEvent reads
        /// it, clears the bid text labels once, and sets it back to false.
        /// </summary>
        protected bool _isJiaofenOver;

        /// <summary>
        /// PririRexBarGameBase对象构造函数
        /// </summary>
        public PririRexBarGameBase()
        {

            // The desk proxy is looked up once by its registered name, and every handler below
            // reads and writes table state through it. If the lookup fails or returns another
            // type, the as cast leaves ddzproxy null.
            this.ddzproxy = Facade.RetrieveProxy("JzdDeskProxy") as PririRexDeskPController;

            // This is the shared poker manager singleton. Its bundle list is the load checklist
            // that LoadResCallBack drains.
            this.pm = RALREVANPokerManager.instance;

        }

        /// <summary>
        /// 初始化执行流程游戏加载流程列表
        /// </summary>
        public override void InitLoadList()
        {
            // Clearing first lets InitLoadList run again for a new load. Names left over from an
            // earlier load would keep the count above zero, and LoadResCallBack would never reach
            // its setup step.
            this.pm.bundleName.Clear();
            // These two names pair with the two mediator loads started in LoadRes. Their order in
            // the list does not matter, because LoadResCallBack removes names by value.
            pm.bundleName.Add("BubbleMediator");
            pm.bundleName.Add("PlayerCareMediator");
            // Subclasses can override this hook to change which optional screens go on the
            // checklist. Every name added here must later be reported by LoadResCallBack, or
            // loading never finishes.
            InitLoadNonCommonList();
            //general part
            this.pm.bundleName.Add("JzdDeskMediator");
            // With the desk entry just above, these five names pair with the five loads sent in
            // LoadSceneFinish after the scene has loaded. A listed name that never reports keeps
            // the checklist from emptying.
            this.pm.bundleName.Add("JzdPokerMediator");
            this.pm.bundleName.Add("JzdMenuMediator");
            this.pm.bundleName.Add("JzdSettlementMediator");
            this.pm.bundleName.Add("JzdHandPokerMediator");
            // "audio" is not a mediator. LoadAudioFinish removes it directly, and not through
            // LoadBunlefinish.
            this.pm.bundleName.Add("audio");
        }

        /// <summary>
        /// 初始化执行流程游戏加载流程列表
        /// 异游的资源加载
        /// </summary>
        public virtual void InitLoadNonCommonList()
        {
            // These names must match the mediators that LoadNonCommonRes asks to load, one
            // for one.
            pm.bundleName.Add("LuckBoxMediator");
            pm.bundleName.Add("ChallengTaskMediator");
            pm.bundleName.Add("InterestingMediator");
        }

        /// <summary>
        /// 斗地主游戏资源加载
        /// </summary>
        public override void Load()
        {
            // Input is locked under the "JzdbarGamebase" key. The same key must be used to unlock
            // it, in LoadComplete, WaitUnlock, ShowEmptyDesk or
            // BackLoginUnLoad.
            SSWYUIMask.Instance.Lock("JzdbarGamebase", MaskDepthEnum.LockDepth);
            // The loading panel is shown under the same key as the mask. WaitUnlock,
            // ShowEmptyDesk, BackLoginUnLoad and LoadComplete hide it again under that key.
            SSWYUILoading.Instance.Show("JzdbarGamebase");
            SSWYUILoading.Instance.ShowLodingLable(RALREVANTextManager.Instance.GetByID("230006"));
            // Background music is stopped for the whole load. The sound helper is initialised
            // again in LoadResCallBack only after every listed resource has reported in.
            PririRexSoundHelper.instance.StopDdzBkMusic();
            // The loading mediator must be fetched before any load callback runs, because
            // LoadBunlefinish reads it.
            this.loadingMediator = Facade.RetrieveMediator("LoadingMediator") as RALREVANLoadingMController;
            // LoadRes starts audio and the mediators that do not need the scene. The five desk
            // mediators wait for LoadSceneFinish, which is passed to the scene manager as its
            // callback.
            LoadRes();
            RALREVANSceneManager.Instance.LoadCurrentScene(LoadSceneFinish);
        }

        /// <summary>
        ///  加载场景界面完成
        /// </summary>
        public virtual void LoadSceneFinish()
        {
            // 预加载各中介者类界面
            RALREVANMediatorBase.SetMediatorCallBack("JzdDeskMediator", LoadBunlefinish);
            // Each pair first registers LoadBunlefinish for the named mediator and only then sends
            // its load notification, so the completion handler is already in place however quickly
            // the mediator finishes.
            this.SendNotification("JzdDeskMediatorload");

            RALREVANMediatorBase.SetMediatorCallBack("JzdPokerMediator", LoadBunlefinish);
            this.SendNotification("JzdPokerMediatorload");

            RALREVANMediatorBase.SetMediatorCallBack("JzdMenuMediator", LoadBunlefinish);
            this.SendNotification("JzdMenuMediatorload");

            RALREVANMediatorBase.SetMediatorCallBack("JzdSettlementMediator", LoadBunlefinish);
            this.SendNotification("JzdSettlementMediatorload");

            RALREVANMediatorBase.SetMediatorCallBack("JzdHandPokerMediator", LoadBunlefinish);
            // JzdHandPokerMediator is the mediator LoadResCallBack later asks for the scene
            // transform, so its load must be among those that report back.
            this.SendNotification("JzdHandPokerMediatorload");
        }

        /// <summary>
        /// 读取声音完成处理
        /// </summary>
        /// <param name="flag">成功与否标识</param>
        private void LoadAudioFinish(bool flag)
        {
            // The flag is not checked. Success and failure both strike "audio" off the checklist,
            // so the audio result alone cannot hold up the rest of the load.
            LoadResCallBack("audio");
        }

        /// <summary>
        /// 读取资源
        /// </summary>
        private void LoadRes()
        {
            // 开始声音资源加载
            RALREVANAudioClipManager.Instance.StartLoadingCur(LoadAudioFinish);
            // Audio is started before the mediators. The checklist does not depend on the order in
            // which callbacks arrive, because names are matched by value and not by position.
            RALREVANMediatorBase.SetMediatorCallBack("BubbleMediator", LoadBunlefinish);
            this.SendNotification("BubbleMediatorload");

            RALREVANMediatorBase.SetMediatorCallBack("PlayerCareMediator", LoadBunlefinish);
            this.SendNotification("PlayerCareMediatorload");

            // Subclasses may override this to load a different set of optional screens. It must
            // stay in step with InitLoadNonCommonList.
            LoadNonCommonRes();
        }

        /// <summary>
        /// 读取异游额外的资源
        /// </summary>
        public virtual void LoadNonCommonRes()
        {
            // This is the same register-then-notify pattern as LoadSceneFinish, for the three
            // screens listed by InitLoadNonCommonList.
            RALREVANMediatorBase.SetMediatorCallBack("LuckBoxMediator", LoadBunlefinish);
            this.SendNotification("LuckBoxMediatorload");
            RALREVANMediatorBase.SetMediatorCallBack("ChallengTaskMediator", LoadBunlefinish);
            this.SendNotification("ChallengTaskMediatorload");
            RALREVANMediatorBase.SetMediatorCallBack("InterestingMediator", LoadBunlefinish);
            this.SendNotification("InterestingMediatorload");

        }

        /// <summary>
        /// 读取完毕另外通过读取来自各中介者界面的通知的资源完成情况来判断
        /// </summary>
        /// <param name="mediator">发出通知的中介者</param>
        public void LoadBunlefinish(RALREVANMediatorBase mediator)
        {
            //设置进度
            if (loadingMediator.ViewComponent != null)
            {
                // Each finished mediator advances the bar by 0.03 from the 0.7 start, and only
                // while the loading view exists. With the ten mediators in the default list, nine
                // callbacks give about 0.97. The tenth reaches about 1.0, and a value at or above
                // 1 is not sent to the view.
                curProgress += 0.03f;
                if (curProgress < 1)
                {
                    loadingMediator.ViewComponent.SetProgressValue(curProgress);
                }

            }
            // Unsubscribing makes this a one-shot handler per mediator, so a later finish from the
            // same mediator does not reach it again.
            mediator.loadFinishWithMediator -= LoadBunlefinish;
            // MediatorName must equal the string used in InitLoadList exactly. Otherwise the name
            // stays on the list and loading never completes.
            LoadResCallBack(mediator.MediatorName);
        }

        /// <summary>
        /// 资源加载完成处理
        /// </summary>
        /// <param name="name">中介者类名</param>
        private void LoadResCallBack(string name)
        {
            //显示
            if (this.pm.bundleName.Count > 0 && this.pm.bundleName.Contains(name))
            {
                // A name that is not on the list, or that is reported a second time, is ignored
                // here. The Count > 0 test only skips the search when the list is already empty.
                this.pm.bundleName.Remove(name);
            }
            // Any callback that leaves the list empty runs the setup below. Example with the
            // default list of eleven names: ten mediator callbacks plus the audio callback bring
            // Count to 0, and the eleventh triggers it.
            if (this.pm.bundleName.Count == 0)
            {
                this.pm.bundleName.Clear();
                // curProgress returns to its 0.7 start so that the next load counts up from the
                // same point.
                curProgress = 0.7f;
                // Both static flags are raised only here. BackLoginUnLoad sets InitSceneComplete
                // back to false when the game is unloaded.
                TableMessageEvent.InitSceneComplete = true;
                TableMessageEvent.InitTableComplete = true;
                
                //初始化成功后，从GameFacade拿到JzdHandPokerMediator的Transform用作main.cs.scene赋值，以后挂Coroutine,原来的Bug是因为Transform被重置的原因
                PririRexHandPokerMController jzdhandPokerMed = GameFacade.Instance.RetrieveMediator("JzdHandPokerMediator") as PririRexHandPokerMController;
                // This relies on JzdHandPokerMediator having loaded, which an empty checklist
                // implies. Coroutines started later through Main.instance run on the transform
                // assigned here.
                Main.instance.scene = jzdhandPokerMed.ViewComponent.GetSceneTransform();

                // Sound is initialised before Init, which shows the screens, and before
                // WaitPeople, which may play music.
                PririRexSoundHelper.instance.Init();       //声音 
                this.Init();
                // Sent after Init has shown the screens, and before WaitPeople asks the server
                // either to resume a game or to seat the player.
                this.SendNotification("resourceloadcoplete");
                this.WaitPeople();
            }
        }

        /// <summary>
        /// 资源加载完成处理函数
        /// </summary>
        public override void LoadComplete()
        {
            // The base class runs first. Then the lock and loading panel that Load opened
            // under the same key are released.
            base.LoadComplete();
            SSWYUIMask.Instance.UnLock("JzdbarGamebase");
            SSWYUILoading.Instance.Hide("JzdbarGamebase");
        }

        /// <summary>
        /// 等军神进场
        /// </summary>
        protected virtual void WaitChampinPeople()
        {
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public override void Init()
        {
            // The player's hand and every seat's played cards are cleared before the screens are
            // shown, so nothing from an earlier table is visible. The loop covers seat indexes 0
            // up to SiteCount - 1.
            SendNotification("JzdHandPokerMediatorclearmyhandpoker");
            for (int i = 0; i < this.ddzproxy.SiteCount; i++)
            {
                SendNotification("JzdPokerMediatorclearsendpokerbysite", i);
            }
            SendNotification("BubbleMediatorshow");
            SendNotification("JzdSettlementMediatorshow");
            SendNotification("JzdDeskMediatorshow");
            SendNotification("JzdMenuMediatorshow");
            SendNotification("JzdPokerMediatorshow");
            SendNotification("JzdHandPokerMediatorshow");
            // The boolean payloads put the desk and menu buttons into their starting state. The
            // exit controls are active, the exit toggle is off, and the control sent by
            // showorhidecancertuoguan gets false.
            SendNotification("JzdDeskMediatorsetbtninstertingactive", true);
            SendNotification("JzdMenuMediatorsetbuttonexittoggleactive", true);
            SendNotification("JzdMenuMediatorsetbtnexitbisai", true);
            SendNotification("JzdMenuMediatorsetbtntoggleexitstate", false);
            SendNotification("JzdMenuMediatorshoworhidecancertuoguan", false);
            SendNotification("JzdDeskMediatorinit_playercardposition");
            SendNotification("JzdDeskMediatorinit_playerpropposition");
            
            // The subclass hook runs last, so its screens are shown after all the common ones.
            InitNonCommonRes();
        }

        /// <summary>
        /// 初始化异游特有内容
        /// </summary>
        public virtual void InitNonCommonRes()
        {
            SendNotification("ChallengTaskMediatorshow");
            SendNotification("open funny view");
        }

        /// <summary>
        /// 赢得游戏，目前逻辑无处理
        /// </summary>
        public override void Win()
        {
        }
        

        /// <summary>
        /// 每局游戏结束表现
        /// </summary>
        public override void End()
        {
            // gameRoom and curGameRoom below come from the same call, and each is null-checked
            // before it is used.
            GameRoom gameRoom = ElteNo.CBase.GameClient.GetCurGameRoom();
            // For every seat, the head goes back to normal and that seat's played cards are
            // cleared.
            for (int i = 0; i < this.ddzproxy.SiteCount; i++)
            {
                SendNotification("JzdDeskMediatorsetnomalhead", i);
                SendNotification("JzdPokerMediatorclearsendpokerbysite", i);
            }

            // The score label goes back to the client's onebase_score and the multiplier label to
            // "1", the same values ShowEmptyDesk shows.
            SendNotification("JzdMenuMediatorupdatedifen", XDataMessage.m_GameClient.onebase_score.ToString());

            SendNotification("JzdMenuMediatorupdatebeishu", "1");
            SendNotification("JzdDeskMediatorhidealldizhuicon");
            SendNotification("JzdDeskMediatorhideeventicons");
            SendNotification("JzdSettlementMediatorclosesettlement");

            GameRoom curGameRoom = ElteNo.CBase.GameClient.GetCurGameRoom();
            // Only outside match rooms are the count labels of seats 0 and 1 set to -1 here.
            // ShowEmptyDesk sets them without this room check.
            if (curGameRoom != null && !curGameRoom.IsMatchRoom())
            {
                SendNotification("JzdDeskMediatorsetpokernumner", new RALREVANDeskInfo(0, -1));
                SendNotification("JzdDeskMediatorsetpokernumner", new RALREVANDeskInfo(1, -1));
            }
            TableSite tableSite = ElteNo.GameHall.GameClient.getMyPlaySite();
            if (tableSite != null)
            {
                // IsSelecteExit becomes true only when the seat's g_end_action is 3. Any other
                // value, including 0, clears it. Without a seat the flag keeps its old value.
                this.ddzproxy.IsSelecteExit = tableSite.g_end_action == 3 ? true : false;
            }
            // With g_end_action 0 on an occupied desk, the menu shows the waiting text and turns
            // the exit controls on again.
            if (tableSite != null && tableSite.g_end_action == 0 && !this.ddzproxy.IsEmptyDesk)//服务器的匹配请求还未返回
            {
                SendNotification("JzdMenuMediatorshowwaitting", "  新桌匹配中...");
                SendNotification("JzdMenuMediatorsetbuttonexittoggleactive", true);
                SendNotification("JzdMenuMediatorsetbtntoggleexitstate", false);
                SendNotification("JzdMenuMediatorsetbtnexitbisai", true);
            }
            if (gameRoom != null)
            {
                // The exit choice just computed is passed to the client only when a current room
                // exists.
                ElteNo.CBase.GameClient.SetExitPartState(this.ddzproxy.IsSelecteExit);
            }

            // On an occupied desk the client may start the next part and music resumes. An empty
            // desk skips both.
            if (!this.ddzproxy.IsEmptyDesk)
            {
                ElteNo.GameHall.GameClient.SetCanStartNextPart();
                PririRexSoundHelper.instance.PlayBgMusic(false);
            }
            // NChuaiSite goes back to -1. DealCommandsH compares each seat with it, and
            // DealCommandsI plays the fan chuai animation only when it is not -1.
            this.ddzproxy.NChuaiSite = -1;


            SendNotification("JzdDeskMediatorupdatemybean");
            SendNotification("JzdDeskMediatorupdatemycrab");
            SendNotification("PlayerCareMediatorhide card");
            SendNotification("JzdPokerMediatorclearbombcloneobj");

        }

        /// <summary>
        /// 刷新界面使用人信息和表情
        /// </summary>
        public override void InitPlayerInfo()
        {
            // Showing players marks the desk as occupied. End and ShowEmptyDesk branch
            // on this flag.
            this.ddzproxy.IsEmptyDesk = false;
            // The static table from TableMessageEvent gives the seat count that bounds this loop.
            GameTable gameTable = TableMessageEvent.m_gameTable;
            for (int i = 0; i < gameTable.site_count; i++)
            {
                // Seat 0 is skipped. It is the seat whose cards go through JzdHandPokerMediator,
                // so only seats 1 and up get a figure and a name here.
                if (i == 0)
                {
                    continue;
                }
                // A seat with no TableSite is left as it is. Hiding seats 1 and 2 is done by
                // ShowEmptyDesk.
                TableSite tableSite = gameTable.GetTableSiteByDSite(i);
                if (tableSite != null)
                {
                    SendNotification("JzdDeskMediatorshow persion", new RALREVANDeskInfo(i, true));
                    SendNotification("JzdDeskMediatorshow other person name", new RALREVANDeskInfo(i, tableSite.m_player.username));
                }
            }
            SendNotification("JzdMenuMediatorshowemptydeskmens", false);
            PririRexSoundHelper.instance.PlayBgMusic(false);
            // The seats are drawn and music is started before start_get_continueTable is called.
            ElteNo.GameHall.GameClient.start_get_continueTable();
        }

        /// <summary>
        /// 等待断线重连
        /// </summary>
        public override void WaitPeople()
        {
            // A resumable game locks input under the "recoverygame" key. WaitUnlock or
            // ShowEmptyDesk releases that lock once restoration is done.
            if (this.ddzproxy.CanRecoveryGame)
            {
                SSWYUILoading.Instance.Show("recoverygame");
                SSWYUILoading.Instance.ShowLodingLable(RALREVANTextManager.Instance.GetByID("230005"));
                SSWYUIMask.Instance.Lock("recoverygame", MaskDepthEnum.LockDepth);
                XDataMessage.m_GameClient.CanRecoveryGame();
            }
            else
            {
                // Without a game to resume, the empty-desk menu is hidden and click_site_down is
                // sent.
                SendNotification("JzdMenuMediatorshowemptydeskmens", false);
                XDataMessage.click_site_down();
            }
            // Runs in both branches. It is empty in this class and virtual.
            this.WaitChampinPeople();
        }

        /// <summary>
        /// 发牌
        /// </summary>
        /// <param name="cmd">发牌指令</param>
        public override void DealCards(string cmd)
        {
            // An empty or null command does nothing. Otherwise the whole table is reset before the
            // new hand is passed to JzdHandPokerMediator.
            if (!string.IsNullOrEmpty(cmd))
            {
                SendNotification("JzdPokerMediatorclearbombcloneobj");
                SendNotification("JzdMenuMediatorshowwaitting", string.Empty);
                // Per-hand proxy state is reset here: the heitao4 flags, NfirstOnePosi and
                // NDizhuSite to -1, and NYaofengCount and CurDifen to 0. GetCard, CardEvent and
                // PlayCard read these starting values.
                this.ddzproxy._isShowHeitao4 = false;
                this.ddzproxy.NfirstOnePosi = -1;
                this.ddzproxy.NYaofengCount = 0;
                this.ddzproxy._isHeiTao4Hide = true;
                this.ddzproxy.IsSendDuiHong4 = false;
                this.ddzproxy.NDizhuSite = -1;
                this.ddzproxy.CurDifen = 0;
                // The bid counter used by DealCommandsI to shorten message delays is reset to
                // 0.
                RALREVANPokerManager.instance.jCount = 0;
                PririRexSoundHelper.instance.PlayBgMusic(false);
                // A count of 0 lets the next GetCard play the change effect once for the new hand.
                this.ddzproxy._nSetHeroHeadCount = 0;
                SendNotification("JzdMenuMediatorhidechupaibuttons");
                SendNotification("JzdMenuMediatorhide jiaofen button");
                // This loop and the seat loops below run for seats 0 to 2.
                for (int i = 0; i < 3; i++)
                {
                    SendNotification("JzdDeskMediatorsetnomalhead", i);
                }
                SendNotification("JzdDeskMediatorsetbtninstertingactive", true);
                SendNotification("LuckBoxMediatorsetbtnboxenable", true);
                SendNotification("LuckBoxMediatorsetbtnduihuanhuafeialpha", true);
                SendNotification("JzdMenuMediatorsetbuttonexittoggleactive", true);
                SendNotification("JzdMenuMediatorsetbtnexitbisai", true);
                for (int i = 0; i < 3; i++)
                {
                    SendNotification("JzdDeskMediatorplayherpanmition", new RALREVANDeskInfo(i, AnmiName.Idle));
                    SendNotification("JzdMenuMediatorshowusercalltextlabel", new TextInfo(i, string.Empty));
                    SendNotification("JzdMenuMediatorshowtimeclock", new TimeInfo(i, -1f, false));
                    SendNotification("JzdDeskMediatorshowshineanmition", new RALREVANDeskInfo(i, false));
                    SendNotification("JzdDeskMediatorshowbaojingdeng", new RALREVANDeskInfo(i, false));
                }
                for (int i = 0; i < 3; i++)
                {
                    SendNotification("JzdPokerMediatorclearsendpokerbysite", i);
                }
                SendNotification("JzdHandPokerMediatorclearmyhandpoker");
                SendNotification("JzdPokerMediatorcleardipai");
                SendNotification("JzdHandPokerMediatorsetmypokerbg", true);
                this.ddzproxy.IsShowDipai = false;
                string msg = cmd;
                // The command is split on ';' and all the pieces go to the hand mediator as one
                // array. For example, "a;b;c" becomes three strings.
                string[] pokers = msg.Split(';');
                SendNotification("JzdHandPokerMediatorsend poker", pokers);
                for (int i = 0; i < 3; i++)
                {
                    SendNotification("JzdDeskMediatorplayherpanmition", new RALREVANDeskInfo(i, AnmiName.chipai));
                }

                // The lucky box gets Open before Update, the same order RestitutionNonCommonRes
                // uses.
                this.SendNotification("openluckybox", LuckyType.Open);
                this.SendNotification("openluckybox", LuckyType.Update);
                // The exchange pop-up is shown only on the first deal. The index goes up each
                // deal, so it is 0 only once, until BackLoginUnLoad resets it.
                this.SendNotification("LuckBoxMediatorsetduihuafeipopactive", this.ddzproxy.ShouDuihuanHuafeiQipaoIndex == 0);
                this.ddzproxy.ShouDuihuanHuafeiQipaoIndex++;

                PririRexSoundHelper.instance.PlayEffectSound("07");
                SendNotification("ChallengTaskMediatorsettaskbarenable", true);
                GameFacade.Instance.SendNotification("BubbleMediatorhide disconnection tip");
            }
        }

        /// <summary>
        ///桌面开始叫抢地主
        /// H指令，抢地主    一般来说，第一阶段服务端发送H3指令倒计时开始表现，然后遍历指令位置，依次发送Hi指令
        /// </summary>
        /// <param name="cmd">"H1,7"(表示从服务器获取的cmd H指令)</param>
        public override void DealCommandsH(string cmd)//抢地主,设置活动玩家的气泡
        {
            SendNotification("JzdMenuMediatorshowwaitting", string.Empty);
            SendNotification("JzdPokerMediatorshowdipaiback");
            // The first two characters are single digits turned into ints by subtracting 48, the
            // code of '0'. "01,15" gives tag 0, whichPlayer 1, and time 15 from the part after the
            // comma. A command without a comma makes strarray[1] throw.
            int tag = cmd[0] - 48;
            int whichPlayer = cmd[1] - 48;
            string[] strarray = cmd.Split(',');
            float time = float.Parse(strarray[1]);
            
            // NWhichtalk records the seat that is acting now.
            this.ddzproxy.NWhichtalk = whichPlayer;
            // Seat 0's task bar and lucky box buttons are turned off while seat 0 acts, and on
            // while any other seat acts.
            SendNotification("ChallengTaskMediatorsettaskbarenable", !(whichPlayer == 0));//我的界面不能点了
            // The shine is shown for every tag except 1. The clock counts down `time`, and its
            // last flag is true only for tag 0.
            SendNotification("JzdDeskMediatorshowshineanmition", new RALREVANDeskInfo(whichPlayer, !(tag == 1)));
            SendNotification("JzdMenuMediatorshowtimeclock", new TimeInfo(whichPlayer, time, tag == 0));
            SendNotification("LuckBoxMediatorsetbtnboxenable", !(whichPlayer == 0));
            SendNotification("LuckBoxMediatorsetbtnduihuanhuafeialpha", !(whichPlayer == 0));
            
            SendNotification("JzdMenuMediatorhide jiaofen button");
            SendNotification("JzdMenuMediatorshowusercalltextlabel", new TextInfo(whichPlayer, string.Empty));
            GameFacade.Instance.SendNotification("BubbleMediatorhide disconnection tip", whichPlayer);
            
            if (tag == 0)
            {
                // PlayLook runs as a coroutine on Main.instance, so the heads turn over the next
                // half second after this method has already returned.
                Main.instance.StartCoroutine(PlayLook(whichPlayer));
                if (whichPlayer == 0)
                {
                    // Substring(2) drops the tag and seat digits, so for "00xy,15" the operation
                    // text is "xy". This text is read only when seat 0 acts.
                    string operation = strarray[0].Substring(2);//在tag=0时会发送这个指令，也带这个参数，但其它时候可能没有，但用不到
                    SendNotification("JzdMenuMediatorshow jiaofen button", operation);
                }
                else
                {
                    SendNotification("JzdMenuMediatorhide jiaofen button");
                }
                // The acting seat gets daiji and the other seats get chipai.
                for (int i = 0; i < 3; i++)
                {
                    if (i == whichPlayer)
                    {
                        SendNotification("JzdDeskMediatorplayherpanmition", new RALREVANDeskInfo(i, AnmiName.daiji));
                    }
                    else
                    {
                        SendNotification("JzdDeskMediatorplayherpanmition", new RALREVANDeskInfo(i, AnmiName.chipai));
                    }
                }
            }
            else if (tag == 1)//开始出牌，地主玩家先出牌
            {
                SendNotification("JzdMenuMediatorhide jiaofen button");
                // The seat stored in NChuaiSite gets chipai and the others get daiji. If
                // NChuaiSite is -1, every seat gets daiji.
                for (int i = 0; i < 3; i++)
                {
                    if (i != this.ddzproxy.NChuaiSite)
                    {
                        SendNotification("JzdDeskMediatorplayherpanmition", new RALREVANDeskInfo(i, AnmiName.daiji));
                    }
                    else
                    {
                        SendNotification("JzdDeskMediatorplayherpanmition", new RALREVANDeskInfo(i, AnmiName.chipai));
                    }
                }
                // -1 makes each seat look straight ahead (see PlayLook).
                Main.instance.StartCoroutine(PlayLook(-1));
                // Only seat 0 gets the chuai button. Every other acting seat hides it.
                if (whichPlayer == 0)
                {
                    SendNotification("JzdMenuMediatorshow chuai button");
                }
                else
                {
                    SendNotification("JzdMenuMediatorhide chuai button");
                }
                // The label mode is 0 here and 1 in the tag 2 branch. CardEvent and the reset
                // paths send -1.
                SendNotification("JzdMenuMediatorshowchuaiorfanchuailabel", 0);
            }
            else if (tag == 2)//闲家开始反踹
            {
                SendNotification("JzdMenuMediatorhide chuai button");
                SendNotification("JzdMenuMediatorhide jiaofen button");
                // Heads turn toward NDizhuSite. If it is still -1, this is the same as
                // PlayLook(-1).
                Main.instance.StartCoroutine(PlayLook(this.ddzproxy.NDizhuSite));
                for (int i = 0; i < 3; i++)
                {
                    // Every seat except NDizhuSite gets chipai, and NDizhuSite gets daiji.
                    if (i != this.ddzproxy.NDizhuSite)
                    {
                        SendNotification("JzdDeskMediatorplayherpanmition", new RALREVANDeskInfo(i, AnmiName.chipai));
                    }
                    else
                    {
                        SendNotification("JzdDeskMediatorplayherpanmition", new RALREVANDeskInfo(i, AnmiName.daiji));
                    }
                }
                if (whichPlayer == 0)
                {
                    SendNotification("JzdMenuMediatorshow fan chuai button");
                }
                else
                {
                    SendNotification("JzdMenuMediatorhide fan chuai button");
                }
                SendNotification("JzdMenuMediatorshowchuaiorfanchuailabel", 1);
            }
        }

        /// <summary>
        /// 轮换 看牌的 角色
        /// </summary>
        /// <param name="nPos"></param>
        public virtual IEnumerator PlayLook(int nPos)
        {
            // Waits 0.2 s, then sends one notification for each of seats 0 to 2, 0.1 s apart, so a
            // full run takes about 0.5 s.
            yield return new WaitForSeconds(0.2f);
            for (int i = 0; i < 3; i++)
            {
                yield return new WaitForSeconds(0.1f);
                if (nPos != -1)
                {
                    // Each seat i is sent with nPos as the second value. With -1, each seat is
                    // sent with its own index.
                    SendNotification("JzdDeskMediatorplaylookanybody", new HeroInfo(i, nPos));
                }
                else
                {
                    SendNotification("JzdDeskMediatorplaylookanybody", new HeroInfo(i, i));
                }
            }
        }

        /// <summary>
        /// H指令操作类型处理
        /// </summary>
        /// <param name="cmd">相应命令 </param>
        public override void DealCommandsI(string cmd)
        {

            // Three single digits give tag, seat and operation, so "021" is tag 0, seat 2,
            // operation 1. A string shorter than three characters throws IndexOutOfRangeException.
            int tag = cmd[0] - 48;
            int whichPlayer = cmd[1] - 48;
            int operation = cmd[2] - 48;//具体哪一种是抢地主或者是叫地主
            SendNotification("JzdMenuMediatorshowtimeclock", new TimeInfo(whichPlayer, -1f, false));//时钟清空
            // jCount counts tag 0 commands with operation 0 since the last reset. DealCards,
            // GetCard, the settlement step and Restitution set it to 0.
            if (tag == 0 && operation == 0)//叫地主
            {
                RALREVANPokerManager.instance.jCount++;
            }
            // The delay is set only once jCount is above 2. Counts 1 and 2 leave it alone, and
            // from 3 on every tag 0 command sets 0.25 s.
            if (tag == 0 && RALREVANPokerManager.instance.jCount > 2)
            {
                TableMessageEvent.SetMessageDelayTime(0.25f);
            }
            SendNotification("JzdMenuMediatorhide jiaofen button");
            // The disconnection tip is hidden only for seats other than 0.
            if (whichPlayer > 0)
            {
                GameFacade.Instance.SendNotification("BubbleMediatorhide disconnection tip");
            }
            switch (tag)
            {
                // operation indexes TextInfo.jiaofen, chuai and fanchuai, so it must be within the
                // bounds of the array for its tag.
                case 0:
                    SendNotification("JzdMenuMediatorshowusercalltextlabel", new TextInfo(whichPlayer, TextInfo.jiaofen[operation]));
                    // The sound key is "0" followed by the digit, so operation 2 gives "02".
                    PririRexSoundHelper.instance.PlayHeroSoundEffect(whichPlayer, "0" + operation, HeroAction.Jiaofen);
                    break;
                case 1://开始踹炸弹
                    SendNotification("JzdMenuMediatorshowusercalltextlabel", new TextInfo(whichPlayer, TextInfo.chuai[operation]));
                    SendNotification("JzdDeskMediatorshoweventicons", new RALREVANDeskInfo(whichPlayer, 0, (operation == 1)));
                    // Only operation 1, with a known NDizhuSite, plays the animation and records
                    // NChuaiSite. DealCommandsH tag 1 and the tag 2 case below then read that
                    // seat.
                    if ((operation == 1) && this.ddzproxy.NDizhuSite != -1)
                    {
                        SendNotification("JzdDeskMediatorplaychuaianmition", new HeroInfo(whichPlayer, this.ddzproxy.NDizhuSite));
                        this.ddzproxy.NChuaiSite = whichPlayer;
                    }
                    if (operation == 1)
                    {
                        PririRexSoundHelper.instance.PlayHeroSoundEffect(whichPlayer, "07", HeroAction.Chuai);
                    }
                    else
                    {
                        PririRexSoundHelper.instance.PlayHeroSoundEffect(whichPlayer, "04", HeroAction.Meishi);
                    }
                    if (whichPlayer == 0)//我的界面隐藏踹按钮
                    {
                        SendNotification("JzdMenuMediatorhide chuai button");
                    }
                    break;
                case 2:
                    SendNotification("JzdMenuMediatorshowusercalltextlabel", new TextInfo(whichPlayer, TextInfo.fanchuai[operation]));
                    SendNotification("JzdDeskMediatorshoweventicons", new RALREVANDeskInfo(whichPlayer, 1, (operation == 1)));
                    // The animation runs from NDizhuSite to NChuaiSite, so it needs NChuaiSite to
                    // have been recorded by a tag 1 command first.
                    if (operation == 1 && this.ddzproxy.NChuaiSite != -1)
                    {
                        SendNotification("JzdDeskMediatorplaychuaianmition", new HeroInfo(this.ddzproxy.NDizhuSite, this.ddzproxy.NChuaiSite));
                    }
                    if (operation == 1)
                    {
                        PririRexSoundHelper.instance.PlayHeroSoundEffect(whichPlayer, "08", HeroAction.Fanchuai);
                    }
                    else
                    {
                        PririRexSoundHelper.instance.PlayHeroSoundEffect(whichPlayer, "04", HeroAction.Meishi);
                    }
                    if (whichPlayer == 0)
                    {
                        SendNotification("JzdMenuMediatorhide fan chuai button");
                    }
                    break;
                default:
                    break;
            }
            
            // Sent for every tag, unknown ones included. Its flag is true when operation is 0.
            SendNotification("JzdDeskMediatorshowyaotouanmition", new HeroInfo(whichPlayer, operation == 0));
        }

        /// <summary>
        /// 开始游戏，从桌面中抢牌(桌面11张牌飞向地主玩家)
        /// QZI指令
        /// </summary>
        /// <param name="cmd">"QZI2,12,15,25"</param>
        public override void GetCard(string cmd)
        {
            // The command is split on ','. More than three fields means the extra cards are
            // included. "2,3,1,a,b,c" makes seat 2 NDizhuSite and puts a, b and c into the three
            // slots.
            string[] shou = cmd.Split(',');
            if (shou.Length > 3)
            {
                // This flag tells the next CardEvent to clear the bid labels once.
                _isJiaofenOver = true;
                TableMessageEvent.SetMessageDelayTime(0.5f);//是否存在bug？接收底牌指令距离上一个指令时间过长会导致连续出牌游戏结束
            }
            RALREVANPokerManager.instance.jCount = 0;
            // Only the first character is read as the seat, so the first field must be a single
            // digit.
            int whichPlayer = cmd[0] - 48;
            this.ddzproxy.NDizhuSite = whichPlayer;
            SendNotification("JzdDeskMediatorshowdizhuicon", new RALREVANDeskInfo(whichPlayer, true));
            // The change effect plays once per hand. The counter is 0 after DealCards or the
            // settlement step and 1 after this. Restitution sets it to 1 when it resumes with a
            // known NDizhuSite.
            if (this.ddzproxy._nSetHeroHeadCount == 0)
            {
                SendNotification("JzdDeskMediatorshowchangeeffect", whichPlayer);
                this.ddzproxy._nSetHeroHeadCount++;
            }
            // Fields 3 onward fill the three slots. With only four fields, slots 1 and 2 stay
            // null. The command may have at most six fields, because a seventh would index past
            // the array.
            string[] pokers = new string[3];
            if (shou.Length > 3)//获取到指令中包含3张牌
            {
                for (int i = 0; i < this.ddzproxy.SiteCount; i++)
                {
                    SendNotification("JzdMenuMediatorshowusercalltextlabel", new TextInfo(i, string.Empty));
                }
                for (int i = 3; i < shou.Length; i++)
                {
                    pokers[i - 3] = shou[i];
                }
                SendNotification("JzdPokerMediatorupdatedipai", pokers);
                SendNotification("JzdHandPokerMediatorrestmypokerposition");
                if (pokers[0] != "0")//叫完地主后隐藏确认按钮
                {
                    SendNotification("JzdMenuMediatorhide jiaofen button");
                    SendNotification("JzdMenuMediatorhide chuai button");
                    SendNotification("JzdMenuMediatorhide fan chuai button");
                }
                for (int i = 0; i < 3; i++)
                {
                    SendNotification("JzdDeskMediatorplayherpanmition", new RALREVANDeskInfo(i, AnmiName.chipai));
                }
                GameFacade.Instance.SendNotification("JzdDeskMediatorupdatemybean");
                GameFacade.Instance.SendNotification("JzdDeskMediatorupdatemycrab");
                this.SendNotification("openluckybox",LuckyType.Update);
            }
            else
            {
                // Without the cards, field 1 is the difen text and field 2 the beishu text.
                // "1,10,2" shows 10 and 2. A command with fewer than three fields throws at
                // strings[2].
                string[] strings = cmd.Split(',');
                SendNotification("JzdMenuMediatorupdatedifen", strings[1]);
                SendNotification("JzdMenuMediatorupdatebeishu", strings[2]);
            }
            // NfirstOnePosi is cleared, so CardEvent and PlayCard start with no first seat.
            this.ddzproxy.NfirstOnePosi = -1;
            SendNotification("JzdMenuMediatorshowwaitting", string.Empty);
        }

        /// <summary>
        /// H指令，踹 
        /// </summary>
        /// <param name="cmd">"5110"</param>
        public override void CardEvent(string cmd)
        {
            SendNotification("JzdMenuMediatorshowwaitting", string.Empty);
            string msg = cmd;
            // The first digit carries two things. A value of 5 or more sets IsYaobuqi and is
            // lowered by 5. "5110" gives IsYaobuqi true, tag 0, player 1 and mytime "10".
            int tag = msg[0] - 48;
            int player = msg[1] - 48;
            // The test uses the raw first digit before 5 is subtracted, so a 6 does not enter this
            // branch.
            if (_isJiaofenOver || cmd[0] - 48 == 1)
            {
                _isJiaofenOver = false;
                for (int i = 0; i < this.ddzproxy.SiteCount; i++)
                {
                    // Only seats that still hold cards have their label cleared. The chuai label
                    // is reset on every pass of the loop.
                    if (this.ddzproxy.cardNum[i] > 0)
                    {
                        SendNotification("JzdMenuMediatorshowusercalltextlabel", new TextInfo(i, string.Empty));
                    }
                    SendNotification("JzdMenuMediatorshowchuaiorfanchuailabel", -1);
                }
                
            }
            this.ddzproxy.NWhichtalk = player;
            if (tag >= 5)
            {
                this.ddzproxy.IsYaobuqi = true;
                tag -= 5;
            }
            else
            {
                this.ddzproxy.IsYaobuqi = false;
            }
            SendNotification("ChallengTaskMediatorsettaskbarenable", !(player == 0));
            SendNotification("JzdMenuMediatorshowchuaiorfanchuailabel", -1);
            string mytime = msg.Substring(2);
            // Seat 0's clock uses a fifth of GetCurrentPlayTime, and other seats use the seconds
            // in the command. A play time of 20 gives 4.
            float totaltime = ElteNo.CBase.GameClient.GetCurrentPlayTime() * 0.2f;

            if (player != this.ddzproxy.NfirstOnePosi)
            {
                SendNotification("JzdMenuMediatorshowusercalltextlabel", new TextInfo(player, string.Empty));
            }
            // A seat with cards gets daiji. A seat with none gets Idle only when it is
            // NfirstOnePosi, and otherwise no animation.
            if(this.ddzproxy.cardNum[player] > 0)
            {
                SendNotification("JzdDeskMediatorplayherpanmition", new RALREVANDeskInfo(player, AnmiName.daiji));
            }
            else if (player == this.ddzproxy.NfirstOnePosi )
            {
                SendNotification("JzdDeskMediatorplayherpanmition", new RALREVANDeskInfo(player, AnmiName.Idle));
            }

            if (player == 0)
            {
                // For seat 0, mytime "-1" sends false as the clock's last flag. Any other value
                // sends true unless IsTuoGuanIng is set.
                if (mytime.Equals("-1"))
                {
                    SendNotification("JzdMenuMediatorshowtimeclock", new TimeInfo(player, totaltime, false));
                }
                else
                {
                    SendNotification("JzdMenuMediatorshowtimeclock", new TimeInfo(player, totaltime, !(this.ddzproxy.IsTuoGuanIng)));
                }
                // NYaofengCount goes from 0 to 1 here only when NfirstOnePosi is 2 and
                // IsTuoGuanIng is set.
                if (this.ddzproxy.NfirstOnePosi == 2 && this.ddzproxy.NYaofengCount==0 && this.ddzproxy.IsTuoGuanIng)
                {
                    this.ddzproxy.NYaofengCount++;
                }
            }
            else
            {
                SendNotification("JzdMenuMediatorshowtimeclock", new TimeInfo(player, float.Parse(mytime), true));
            }

            // If the player is the seat in _bombsite, its played cards stay and _bombsite keeps
            // its value. Any other player clears its own cards and resets _bombsite to -1.
            if(player != this.ddzproxy._bombsite)
            {
                SendNotification("JzdPokerMediatorclearsendpokerbysite", player);
                this.ddzproxy._bombsite = -1;
            }
            SendNotification("JzdDeskMediatorshowshineanmition", new RALREVANDeskInfo(player, true));
            Main.instance.StartCoroutine(PlayLook(player));
            SendNotification("LuckBoxMediatorsetbtnboxenable", !(player == 0));
            SendNotification("LuckBoxMediatorsetbtnduihuanhuafeialpha", !(player == 0));

            // IsYaobuqi picks which buttons seat 0 sees. While IsTuoGuanIng is set, seat 0 gets
            // neither set.
            if (this.ddzproxy.IsYaobuqi)
            {
                if (player == 0 )
                {
                    if (!this.ddzproxy.IsTuoGuanIng)
                    {
                        SendNotification("JzdMenuMediatorshowyapbuqibtn");
                    }
                }
                else
                {
                    SendNotification("JzdMenuMediatorHIDEYAOBUQIBTN");
                }
            }
            else
            {
                if (player == 0 )
                {
                    if (!this.ddzproxy.IsTuoGuanIng)
                    {
                        // The chupai buttons are told whether tag, after the 5 is removed, equals
                        // 1.
                        SendNotification("JzdMenuMediatorshowchupaibuttons", tag == 1);
                    }
                }
                else
                {
                    SendNotification("JzdMenuMediatorhidechupaibuttons");
                }
                // The heitao4 animation plays on the first CardEvent of a hand without IsYaobuqi.
                // DealCards and the settlement step clear _isShowHeitao4, and Restitution sets it.
                if (!this.ddzproxy._isShowHeitao4)
                {
                    SendNotification("JzdDeskMediatorshowheitao4animation", player);
                    this.ddzproxy._isShowHeitao4 = true;
                }
            }
        }

        /// <summary>
        /// PlayCard   //H指令，出牌
        /// </summary>
        /// <param name="cmd">"111,9,1,1,0,1,-1;-1;-1"</param>
        public override void PlayCard(string cmd)
        {
            float time;
            int tag;
            AnmiName anmi = AnmiName.Idle;
            SendNotification("JzdMenuMediatorshowwaitting", string.Empty);
            SendNotification("JzdDeskMediatorhideheitao4animation");
            string msg = cmd;
            // The first digit is the acting seat, used as tag throughout.
            tag = msg[0] - 48;



            // Seat 0's own play controls are reset. For any other seat, the disconnection tip is
            // hidden.
            if (tag == 0)
            {
                SendNotification("JzdHandPokerMediatorrestmypokerposition");//重置准备出牌的牌的位置
                SendNotification("JzdMenuMediatorhidechupaibuttons");
                SendNotification("JzdMenuMediatorHIDEYAOBUQIBTN");
            }
            else
            {
                GameFacade.Instance.SendNotification("BubbleMediatorhide disconnection tip");
            }
            SendNotification("JzdMenuMediatorshowtimeclock", new TimeInfo(tag, -1f, false));//清除时钟
            // A one-character command is a pass by that seat. "2" gives seat 2 the buchu label,
            // clears its played cards and sets a 0.25 s message delay.
            if (cmd.Length == 1)
            {
                TableMessageEvent.SetMessageDelayTime(0.25f);

                PririRexSoundHelper.instance.PlayCardSound(8, 3, tag, false);//不出的声音
                SendNotification("JzdDeskMediatorshowyaotouanmition", new HeroInfo(tag, true));
                SendNotification("JzdPokerMediatorclearsendpokerbysite", tag);
                SendNotification("JzdMenuMediatorshowusercalltextlabel", new TextInfo(tag, TextInfo.buchu));
                // A passing seat with no cards that is also NfirstOnePosi goes Idle. Any other
                // passing seat gets chipai.
                if (this.ddzproxy.cardNum[tag] <= 0 && tag == this.ddzproxy.NfirstOnePosi)
                {
                    anmi = AnmiName.Idle;
                }
                else
                {
                    anmi = AnmiName.chipai;
                }
                SendNotification("JzdDeskMediatorplayherpanmition", new RALREVANDeskInfo(tag, anmi));

            }
            else
            {
                // A longer command is "<seat><cards>;t1;t2;t3". For "112,15;3;2;1" this gives seat
                // 1, cards "12,15", tag1 3, tag2 2 and tag3 1. At least four ';' fields are
                // needed.
                string[] strarray = cmd.Split(';');
                int tag1 = int.Parse(strarray[1]);
                int tag2 = int.Parse(strarray[2]);
                int tag3 = int.Parse(strarray[3]);
                string newstr = (strarray[0].Substring(1));
                SendNotification("JzdPokerMediatorshowsendpokers", new PokerInfo(tag, newstr,tag1));
                string[] j2 = newstr.Split(',');
                // cardNum drops by the number of comma-separated cards, so with "12,15" it falls
                // by 2.
                this.ddzproxy.cardNum[tag] -= j2.Length;
                // For HUAZHA, hua holds the same fields as strarray and needs a fifth one.
                // "112,15;H;2;1;2", with H as HUAZHA's value, sets _bombsite to 2 and sends "1,2".
                if (tag1 == (int)ActionType_t.HUAZHA)
                {
                    string[] hua = cmd.Substring(1).Split(';');
                    this.ddzproxy.IsSendDuiHong4 = true;
                    this.ddzproxy._bombsite = int.Parse(hua[4]);
                    string data = (tag + ",") + this.ddzproxy._bombsite;
                    SendNotification("JzdPokerMediatorplaygetbombpokeranmition", data);
                }
                else if (this.ddzproxy.NfirstOnePosi != -1)
                {
                    // Otherwise, when NfirstOnePosi is set, that seat's played cards are cleared.
                    SendNotification("JzdPokerMediatorclearsendpokerbysite", this.ddzproxy.NfirstOnePosi);
                }
                // The seat that played gets chupai. The others get chipai, except a seat with no
                // cards that is NfirstOnePosi, which gets Idle.
                for (int i = 0; i < this.ddzproxy.SiteCount; i++)
                {
                    if (i != tag)
                    {
                        if (this.ddzproxy.cardNum[i] <= 0 && i == this.ddzproxy.NfirstOnePosi)
                        {
                            anmi = AnmiName.Idle;
                        }
                        else
                        {
                            anmi = AnmiName.chipai;
                        }
                    }
                    else
                    {
                        anmi = AnmiName.chupai;
                    }
                    
                    SendNotification("JzdDeskMediatorplayherpanmition", new RALREVANDeskInfo(i, anmi));
                }
                // For seat 0 the hand is rebuilt from the poker manager. When cardNum[0] reaches
                // 0, the hand is cleared and "Q" is sent.
                if (tag == 0)
                {
                    RALREVANPokerManager.instance.UpdateMyHandPokerByMySelf();
                    if (this.ddzproxy.cardNum[0] == 0)
                    {
                        SendNotification("JzdHandPokerMediatorclearmyhandpoker");
                        SendNotification("JzdHandPokerMediatorsetmypokerbg", false);
                        ElteNo.GameHall.GameClient.sendPlayAction("Q");//结算

                    }
                }
                if (this.ddzproxy.NfirstOnePosi != tag)
                {
                    SendNotification("JzdMenuMediatorshowusercalltextlabel", new TextInfo(tag, string.Empty));
                }
                // tag3 equal to 1 becomes the last argument of the sound call.
                PririRexSoundHelper.instance.PlayCardSound(tag1, tag2, tag, (tag3 == 1));
            }
        }

        /// <summary>
        /// 托管状态处理 
        /// </summary>
        /// <param name="msg">相应指令状态</param>
        public override void AutoPlayState(string msg)
        {
            // Only the first character is read. '0' clears IsTuoGuanIng, '1' sets it, and any
            // other character changes nothing. An empty string throws.
            if (msg[0] == '0')
            {
                SendNotification("JzdMenuMediatorshoworhidecancertuoguan", false);
                this.ddzproxy.IsTuoGuanIng = false;
            }
            else if (msg[0] == '1')
            {
                SendNotification("JzdMenuMediatorshoworhidecancertuoguan", true);
                this.ddzproxy.IsTuoGuanIng = true;
            }
        }

        /// <summary>
        /// 牌型提示
        /// </summary>
        /// <param name="cmd">"4,2"或"4,0"表示不出以及原因(原因可以是不能出牌或者出牌序列为空)</param>
        public override void CardShape(string cmd)
        {
            // The work is deferred by 0.5 s through CoroutineManager, with cmd passed on as the
            // object argument.
            CoroutineManager.Instance.Play(0.5f, DelayExcueCommandV, cmd);
        }

        /// <summary>
        /// 牌型提示继续表现
        /// </summary>
        /// <param name="cmd">相应命令</param>
        public virtual void DelayExcueCommandV(object cmd)
        {
            // Every seat, the extra cards and the hand are reset first. Then the original command
            // goes unchanged to JzdPokerMediator as showlastcards.
            SendNotification("JzdHandPokerMediatorsetmypokerbg", false);
            SendNotification("JzdMenuMediatorsettopinfoactive", true);
            SendNotification("JzdPokerMediatorsettopdipaiactive", false);
            SendNotification("JzdMenuMediatorshoworhidecancertuoguan", false);
            PririRexSoundHelper.instance.StopDdzBkMusic();
            for (int i = 0; i < this.ddzproxy.SiteCount; i++)
            {
                SendNotification("JzdDeskMediatorplayherpanmition", new RALREVANDeskInfo(i, AnmiName.Idle));
                SendNotification("JzdMenuMediatorshowusercalltextlabel", new TextInfo(i, string.Empty));
                SendNotification("JzdMenuMediatorshowchuaiorfanchuailabel", -1);
                SendNotification("JzdMenuMediatorshowtimeclock", new TimeInfo(i, -1f, false));
                SendNotification("JzdDeskMediatorshowbaojingdeng", new RALREVANDeskInfo(i, false));
                SendNotification("JzdPokerMediatorclearsendpokerbysite", i);
                SendNotification("JzdDeskMediatorshowshineanmition", new RALREVANDeskInfo(i, false));
            }
            SendNotification("JzdHandPokerMediatorclearmyhandpoker");
            SendNotification("JzdPokerMediatorcleardipai");
            SendNotification("JzdPokerMediatorshowlastcards", cmd);
            SendNotification("JzdMenuMediatorshoworhidecancertuoguan", false);
        }

        /// <summary>
        /// 结算处理
        /// </summary>
        /// <param name="str">相应结算指令</param>
        public override void Settlement(string str)//胜利的玩家播放开心动画
        {
            SendNotification("JzdPokerMediatorclearbombcloneobj");
            SendNotification("JzdMenuMediatorhidechupaibuttons");
            // This uses the same 0.5 s deferral as CardShape. The buttons and bomb clones are
            // cleared at once, before the delay.
            CoroutineManager.Instance.Play(0.5f, DelayExcueCommandL, str);
        }
        
        /// <summary>
        /// 结算延迟处理
        /// </summary>
        /// <param name="cmd">相应的结算指令</param>
        public virtual void DelayExcueCommandL(object cmd)
        {
            this.ddzproxy._isShowHeitao4 = false;
            this.ddzproxy.NfirstOnePosi = -1;
            this.ddzproxy.NYaofengCount = 0;
            this.SendNotification("InterestingMediatorBouncePage");
            this.ddzproxy._nSetHeroHeadCount = 0;
            RALREVANPokerManager.instance.jCount = 0;
            // The first character is jieguo and the rest are comma-separated seat scores.
            // "1-10,5,5" gives jieguo 1 and the scores "-10", "5", "5".
            string[] jiesuan = cmd.ToString().Substring(1).Split(',');
            int jieguo = cmd.ToString()[0] - 48;
            // The first three slots copy the scores, and the fourth repeats the command's first
            // character. So "1-10,5,5" becomes "-10", "5", "5", "1".
            string[] finallyjiesuan = new string[4];
            for (int i = 0; i < finallyjiesuan.Length; i++)
            {
                if (i < 3)
                {
                    finallyjiesuan[i] = jiesuan[i];
                }
                else
                {
                    finallyjiesuan[i] = cmd.ToString()[0] + "";
                }
            }
            Main.instance.StartCoroutine(PlayLook(-1));
            for (int i = 0; i < this.ddzproxy.SiteCount; i++)
            {
                // Each seat up to SiteCount needs a score field, and Convert.ToInt32 throws on
                // text that is not a number.
                int temp = Convert.ToInt32(jiesuan[i]);
                // A positive score gives shengli. A negative one gives shibai unless the seat is
                // NDizhuSite. Zero gives shengli for NDizhuSite and shibai for others, and only
                // when jieguo is 1. With "1-10,5,5" and NDizhuSite 0, seat 0 gets no animation and
                // seats 1 and 2 get shengli.
                if (temp > 0)
                {
                    SendNotification("JzdDeskMediatorplayherpanmition", new RALREVANDeskInfo(i, AnmiName.shengli));
                }
                else if (temp < 0)
                {
                    if (this.ddzproxy.NDizhuSite != i)
                    {
                        SendNotification("JzdDeskMediatorplayherpanmition", new RALREVANDeskInfo(i, AnmiName.shibai));
                    }
                }
                else if (temp == 0)
                {
                    if (i == this.ddzproxy.NDizhuSite && jieguo == 1)
                    {
                        SendNotification("JzdDeskMediatorplayherpanmition", new RALREVANDeskInfo(i, AnmiName.shengli));
                    }
                    else if (i != this.ddzproxy.NDizhuSite && jieguo == 1)
                    {
                        SendNotification("JzdDeskMediatorplayherpanmition", new RALREVANDeskInfo(i, AnmiName.shibai));
                    }
                }
                SendNotification("JzdDeskMediatorshowbaojingdeng", new RALREVANDeskInfo(i, false));
            }
            SendNotification("JzdSettlementMediatorshowsettlementscore", finallyjiesuan);
            this.ddzproxy.IsShowDipai = false;
            // IsShowDipai and IsTuoGuanIng are cleared so that the next hand starts without them.
            this.ddzproxy.IsTuoGuanIng = false;
            SendNotification("JzdDeskMediatorhidealldizhuicon");
            SendNotification("JzdMenuMediatorupdatedifen", string.Empty);
            SendNotification("JzdMenuMediatorupdatebeishu", string.Empty);
            SendNotification("PlayerCareMediatorhide card");
        }

        /// <summary>
        /// 更新界面上的牌
        /// </summary>
        /// <param name="cmd">相应指令</param>
        public override void UpdateCards(string cmd)
        {
            string msg = cmd;
            // Input without ';' skips the per-seat update, but the final manager call below still
            // runs.
            if (!string.IsNullOrEmpty(msg) && msg.Contains(";"))
            {
                // There is one field per seat. Field 0 is seat 0's card list, later fields are
                // counts, and "-1" skips the seat. "3,4,5;17;-1" sets cardNum[0] to 3, sets
                // cardNum[1] and playerLastCardCount[0] to 17, and labels desk index 0, leaving
                // seat 2 unchanged.
                string[] pokercounts = msg.Split(';');
                for (int i = 0; i < pokercounts.Length; i++)
                {
                    if ((pokercounts[i]).ToString() != "-1")
                    {
                        if (i == 0)
                        {
                            // A lone "0" means no cards. Otherwise the count is the number of
                            // comma-separated entries.
                            if (pokercounts[i] == "0")
                            {
                                this.ddzproxy.cardNum[i] = 0;
                            }
                            else
                            {
                                this.ddzproxy.cardNum[i] = pokercounts[i].Split(',').Length;
                            }
                            SendNotification("JzdHandPokerMediatorupdatecards", pokercounts[i]);
                            SendNotification("JzdHandPokerMediatorsetmypokerbg", true);
                        }
                        else
                        {
                            int count = Convert.ToInt32(pokercounts[i]);
                            this.ddzproxy.cardNum[i] = count;
                            RALREVANPokerManager.instance.playerLastCardCount[i - 1] = count;
                            SendNotification("JzdDeskMediatorsetpokernumner", new RALREVANDeskInfo(i - 1, count));
                        }
                    }
                    else
                    {
                        if (i == 0)
                        {
                            // With "-1" for seat 0, the hand is refreshed and cardNum[0] is taken
                            // from lMyPoker.Count.
                            this.SendNotification("JzdHandPokerMediatorRERFESHHANDPOKERS");
                            this.ddzproxy.cardNum[0] = RALREVANPokerManager.instance.lMyPoker.Count;
                        }
                    }
                }
            }
            // 修复断线状态下牌数不判断BUG
            RALREVANPokerManager.instance.SetCommonPokerFlagSecure();
        }

        /// <summary>
        /// 恢复的过程中不接受出牌或者下一轮的事件
        /// </summary>
        public override void Restitution(string cmd)
        {
            // The first character is dropped and the rest is split on ';'. Field 0 is NDizhuSite
            // or "-1", fields 3 and 4 are the beishu and difen texts, field 5 is the extra cards,
            // and fields 6 to 8 are the played cards per seat. Fields 10 and 11 are seats for the
            // event icons, and fields 12 on are bids.
            string msg = cmd.Substring(1);
            string[] message = msg.Split(';');
            GameFacade.Instance.SendNotification("BubbleMediatorhide disconnection tip");
            SSWYUILoading.Instance.Show("recoverygame");
            SSWYUILoading.Instance.ShowLodingLable(RALREVANTextManager.Instance.GetByID("230005"));
            // Input stays locked until WaitUnlock releases it, 0.5 s after the restore.
            SSWYUIMask.Instance.Lock("recoverygame", MaskDepthEnum.LockDepth);
            SendNotification("JzdMenuMediatorhidechupaibuttons");
            SendNotification("JzdMenuMediatorhide chuai button");
            SendNotification("JzdMenuMediatorhide fan chuai button");
            SendNotification("JzdMenuMediatorhide jiaofen button");
            SendNotification("JzdMenuMediatorHIDEYAOBUQIBTN");
            // Fields from 6 onward are copied, one per seat, so the message needs at least 6 +
            // SiteCount fields.
            string[] pokercounts = new string[this.ddzproxy.SiteCount];
            for (int i = 0; i < pokercounts.Length; i++)
            {
                pokercounts[i] = message[6 + i];
            }
            for (int i = 0; i < pokercounts.Length; i++)
            {
                SendNotification("JzdMenuMediatorshowtimeclock", new TimeInfo(i, -1f, false));
                // A seat's label is kept only when all of these hold: it has no cards, the part
                // has not ended, IsOnPlaying is set, and its field is "-3". Otherwise it is
                // cleared.
                if (this.ddzproxy.cardNum[i] > 0 || ElteNo.CBase.GameClient.IsPartEnd() || !this.ddzproxy.IsOnPlaying || pokercounts[i] != "-3")
                {
                    SendNotification("JzdMenuMediatorshowusercalltextlabel", new TextInfo(i, string.Empty));
                }
                SendNotification("JzdPokerMediatorclearsendpokerbysite", i);
            }
            // The subclass hook runs before the exit controls are reset.
            RestitutionNonCommonRes();
            SendNotification("JzdMenuMediatorsetbuttonexittoggleactive", true);

            TableSite tableSite = ElteNo.GameHall.GameClient.getMyPlaySite();
            // As in End, a g_end_action of 3 turns the exit toggle on, and anything else or no
            // seat turns it off.
            if (tableSite != null && tableSite.g_end_action == 3)
            {
                SendNotification("JzdMenuMediatorsetbtntoggleexitstate", true);
            }
            else
            {
                SendNotification("JzdMenuMediatorsetbtntoggleexitstate", false);
            }
            if (message[0] == "-1")//出牌过程中可以中途加入，所以地主玩家头像不会被重置
            {
                this.ddzproxy._nSetHeroHeadCount = 0;
                SendNotification("JzdDeskMediatorhidealldizhuicon");
                for (int i = 0; i < 3; i++)
                {
                    SendNotification("JzdDeskMediatorsetnomalhead", i);
                }
                SendNotification("JzdMenuMediatorsettopinfoactive", true);
                SendNotification("JzdPokerMediatorsettopdipaiactive", false);
            }
            else
            {
                // A known NDizhuSite shows its icon without animation. _nSetHeroHeadCount becomes
                // 1, so GetCard skips the change effect. Raising ShouDuihuanHuafeiQipaoIndex keeps
                // DealCards from showing the exchange pop-up.
                int dizhu = int.Parse(message[0]);
                this.ddzproxy.NDizhuSite = dizhu;
                this.ddzproxy._isShowHeitao4 = true;
                RALREVANPokerManager.instance.jCount = 0;
                SendNotification("JzdDeskMediatorsetheroheadnoanmation", dizhu);
                SendNotification("JzdDeskMediatorshowdizhuicon", new RALREVANDeskInfo(dizhu, true));
                this.ddzproxy.ShouDuihuanHuafeiQipaoIndex++;
                this.ddzproxy._nSetHeroHeadCount = 1;
            }
            string[] fen = new string[] { message[3], message[4] };
            SendNotification("JzdMenuMediatorupdatedifen", fen[1]);
            SendNotification("JzdMenuMediatorupdatebeishu", fen[0]);
            bool endState = false;
            string[] dipai = message[5].Split(',');

            // The extra cards count as shown only when field 5 has exactly three entries and the
            // first parses above 0. endState then makes ShowUserTalkInJiaofenState skip the chuai
            // labels.
            if (dipai.Length == 3 && int.Parse(dipai[0]) > 0)
            {
                SendNotification("JzdMenuMediatorsettopinfoactive", false);
                SendNotification("JzdPokerMediatorsettopdipaiactive", true);
                SendNotification("JzdPokerMediatorupdatedipaiwithoutanmition", dipai);
                endState = true;
            }
            else
            {

                SendNotification("JzdPokerMediatorshowdipaiback");
                SendNotification("JzdMenuMediatorsettopinfoactive", true);
                SendNotification("JzdPokerMediatorsettopdipaiactive", false);
            }
            // ShowUserTalk reads fields 6 to 8 again to show played cards or pass labels and to
            // update NYaofengCount.
            this.ShowUserTalk(message);
            // Fields 10 and 11 are parsed as seat numbers and passed directly to the event icons,
            // as types 0 and 1.
            int chuai = int.Parse(message[10]);
            SendNotification("JzdDeskMediatorshoweventicons", new RALREVANDeskInfo(chuai, 0, true));
            int fanChuai = int.Parse(message[11]);
            SendNotification("JzdDeskMediatorshoweventicons", new RALREVANDeskInfo(fanChuai, 1, true));

            ShowUserTalkInJiaofenState(message, endState);
            SendNotification("JzdMenuMediatorshowwaitting", string.Empty);
            for (int i = 0; i < 3; i++)
            {
                SendNotification("JzdDeskMediatorplayherpanmition", new RALREVANDeskInfo(i, AnmiName.chipai));
                // The heitao4 animation is hidden when NDizhuSite holds fewer than 20 cards or any
                // other seat fewer than 17, with -1 ignored. NDizhuSite with 19 cards hides it,
                // while 20 does not.
                if (i == this.ddzproxy.NDizhuSite)
                {
                    if (this.ddzproxy.cardNum[i] < 20 && this.ddzproxy.cardNum[i] != -1)
                    {
                        SendNotification("JzdDeskMediatorhideheitao4animation");
                    }
                }
                else
                {
                    if (this.ddzproxy.cardNum[i] < 17 && this.ddzproxy.cardNum[i] != -1)
                    {
                        SendNotification("JzdDeskMediatorhideheitao4animation");
                    }
                }
            }
            if (this.ddzproxy.cardNum[0] == 0)
            {
                SendNotification("JzdMenuMediatorshoworhidecancertuoguan", false);
            }
            if (this.ddzproxy.IsOnPlaying)
            {
                PririRexSoundHelper.instance.PlayBgMusic(false);
            }
            Main.instance.StartCoroutine(WaitUnlock());
        }

        /// <summary>
        /// 恢复的非异游特有内容
        /// </summary>
        public virtual void RestitutionNonCommonRes()
        {
            this.SendNotification("openluckybox", LuckyType.Open);
            this.SendNotification("openluckybox", LuckyType.Update);
            this.SendNotification("open funny view");
        }
        /// <summary>
        /// 恢复的时候利用
        /// </summary>
        /// <param name="operArr"></param>
        /// <param name="isjiaofenover"></param>
        public virtual void ShowUserTalkInJiaofenState(string[] operArr, bool isjiaofenover)
        {
            // The chuai and fan chuai labels are shown only when endState is false, for the seats
            // in fields 10 and 11, and only if those differ from SanJiaoOperation.JDZ_PASS.
            if (!isjiaofenover)
            {
                int applyChuaiUser = int.Parse(operArr[10]);
                int applyFanChuaiUser = int.Parse(operArr[11]);
                if (applyChuaiUser != (int)SanJiaoOperation.JDZ_PASS)
                {
                    SendNotification("JzdMenuMediatorshowusercalltextlabel", new TextInfo(applyChuaiUser, TextInfo.chuai[1]));
                }
                if (applyFanChuaiUser != (int)SanJiaoOperation.JDZ_PASS)
                {
                    SendNotification("JzdMenuMediatorshowusercalltextlabel", new TextInfo(applyFanChuaiUser, TextInfo.fanchuai[1]));
                }
            }
            // Fields from 12 on map to seat i - 12. "-1" shows nothing, and other values index
            // TextInfo.jiaofen. With fields 12 to 14 set to "-1", "2" and "0", seats 1 and 2 get
            // labels.
            if (operArr.Length > 11)
            {
                for (int i = 12; i < operArr.Length; i++)
                {
                    if (operArr[i] != "-1")
                    {
                        int talk = int.Parse(operArr[i]);
                        SendNotification("JzdMenuMediatorshowusercalltextlabel", new TextInfo(i - 12, TextInfo.jiaofen[talk]));
                    }
                }
            }
        }

        /// <summary>
        /// A coroutine that waits 0.5 s, then releases both the load and restore lock keys and
        /// hides the "toppricematch" panel as well.
        /// </summary>
        public IEnumerator WaitUnlock()
        {
            //解锁界面点击事件
            yield return new WaitForSeconds(0.5f);
            SSWYUIMask.Instance.UnLock("JzdbarGamebase");
            SSWYUILoading.Instance.Hide("JzdbarGamebase");
            SSWYUILoading.Instance.Hide("recoverygame");
            SSWYUIMask.Instance.UnLock("recoverygame");
            SSWYUILoading.Instance.Hide("toppricematch");
        }

        /// <summary>
        /// 显示聊天
        /// </summary>
        /// <param name="operArr"></param>
        public virtual void ShowUserTalk(string[] operArr)
        {
            // For seats 0 to 2, field 6 + i decides what happens. "-1" is a pass, "-2" shows
            // nothing, and any other value is shown as played cards.
            for (int i = 0; i < 3; i++)
            {
                int index = 6 + i;
                string cards = operArr[index];//handCards
                if (cards == "-1")
                {
                    SendNotification("JzdPokerMediatorclearsendpokerbysite",i);
                    SendNotification("JzdMenuMediatorshowusercalltextlabel", new TextInfo(i, TextInfo.buchu));//显示不出
                    // While NfirstOnePosi is 2, NYaofengCount counts from its current value. A
                    // pass by seat 0 or 1 adds 1, a play by seat 2 resets it to 0, a play by seat
                    // 0 or 1 adds 1, and "-2" for seat 2 adds 1. Fields "-1", "a,b", "-2" from 0
                    // give 1, 2, then 3.
                    if (i == 0 || i == 1)
                    {
                        if (this.ddzproxy.NfirstOnePosi == 2)
                        {
                            this.ddzproxy.NYaofengCount += 1;
                        }
                    }
                    SendNotification("JzdDeskMediatorhideheitao4animation");
                }
                if (cards != "-2" && cards != "-1")
                {
                    SendNotification("JzdPokerMediatorshowsendpokers", new PokerInfo(i, cards));
                    if (i == 0)
                    {
                        RALREVANPokerManager.instance.UpdateMyHandPokerByMySelf();
                        string[] s = cards.Split(',');
                        // cardNum[0] drops by the number of cards shown. At zero, the hand
                        // background is cleared and "Q" is sent, as in PlayCard.
                        this.ddzproxy.cardNum[0] -= s.Length;
                        if (this.ddzproxy.cardNum[0] == 0)
                        {
                            SendNotification("JzdHandPokerMediatorsetmypokerbg", false);
                            ElteNo.GameHall.GameClient.sendPlayAction("Q");//结算
                        }
                    }
                    if (this.ddzproxy.NfirstOnePosi == 2)
                    {
                        if (i == 2)
                        {
                            this.ddzproxy.NYaofengCount = 0;
                        }
                        else
                        {
                            this.ddzproxy.NYaofengCount += 1;
                        }
                    }
                    SendNotification("JzdDeskMediatorhideheitao4animation");
                }
                if (cards == "-2" && this.ddzproxy.NfirstOnePosi == 2 && i == 2)
                {
                    this.ddzproxy.NYaofengCount += 1;
                }
            }
        }

        /// <summary>
        /// H指令，底注
        /// </summary>
        /// <param name="cmd">H指令，底注信息</param>
        public override void DealCommandsY(string cmd)
        {
            string msg = cmd;
            Debug.Log("低分背书：" + cmd);
            // Field 0 is beishu and field 1 is difen. "2,10" stores CurDifen 10 and shows 10 and
            // 2. int.Parse throws if field 1 is not an integer.
            string[] beishu = msg.Split(',');
            this.ddzproxy.CurDifen = int.Parse(beishu[1]);
            SendNotification("JzdMenuMediatorupdatedifen", beishu[1]);
            SendNotification("JzdMenuMediatorupdatebeishu", beishu[0]);

        }

        /// <summary>
        /// 处理出牌点击状态
        /// </summary>
        /// <param name="cmd"></param>
        public override void DealCommandsP(string cmd)
        {
            string msg = cmd;
            // An empty command, or a hand that is missing or empty, leaves the hand untouched. A
            // null cmd throws at Equals.
            if (msg.Equals(string.Empty))
            {
                return;
            }
            if (RALREVANPokerManager.instance.lMyPoker == null || RALREVANPokerManager.instance.lMyPoker.Count == 0)
            {
                return;
            }
            // Card positions are reset before the clicked set is applied.
            SendNotification("JzdHandPokerMediatorrestmypokerposition");
            SendNotification("JzdHandPokerMediatorupdateclickpokers", msg);
        }

        /// <summary>
        /// 显示指示
        /// </summary>
        /// <param name="msg"></param>
        public override void ShowFirst(string msg)
        {
            // Only the first digit is read. It is stored in NfirstOnePosi, which CardEvent,
            // PlayCard and ShowUserTalk compare against.
            int whichPlayer = msg[0] - 48;
            this.ddzproxy.NfirstOnePosi = whichPlayer;
            if (whichPlayer == 0)//新一轮开始会先出牌，返回直接指向自己就隐藏出牌提示
            {
                SendNotification("JzdMenuMediatorshoworhidecancertuoguan", false);
                SendNotification("JzdHandPokerMediatorclearmyhandpoker");
                SendNotification("JzdHandPokerMediatorsetmypokerbg", false);
            }
            // The seat is stored at once, while the label and Idle animation follow 1 s later
            // through CoroutineManager.
            CoroutineManager.Instance.Play(1f, DelayDealShowFirst, whichPlayer);
        }

        /// <summary>
        /// F指令，延迟显示聊天
        /// </summary>
        /// <param name="msg">弹出气泡信息</param>
        private void DelayDealShowFirst(object msg)
        {
            // The argument must be the boxed int passed in by ShowFirst.
            int site = (int)msg;
            // The stored seat gets TextInfo.number[0] as its label.
            SendNotification("JzdDeskMediatorshowbaojingdeng", new RALREVANDeskInfo(site, false));
            SendNotification("JzdDeskMediatorplayherpanmition", new RALREVANDeskInfo(site, AnmiName.Idle));
            SendNotification("JzdMenuMediatorshowusercalltextlabel", new TextInfo(site, TextInfo.number[0]));
        }

        /// <summary>
        /// F指令，延迟显示聊天
        /// </summary>
        /// <param name="site">弹出气泡的位置</param>
        IEnumerator DelayDealShowFirst(int site)
        {
            if (site == 0)
            {
                SendNotification("JzdHandPokerMediatorclearmyhandpoker");
                SendNotification("JzdHandPokerMediatorsetmypokerbg", false);
            }
            yield return new WaitForSeconds(1);
            SendNotification("JzdDeskMediatorshowbaojingdeng", new RALREVANDeskInfo(site, false));
            SendNotification("JzdDeskMediatorplayherpanmition", new RALREVANDeskInfo(site, AnmiName.Idle));
            yield return 0;
            SendNotification("JzdMenuMediatorshowusercalltextlabel", new TextInfo(site, TextInfo.number[0]));
        }

        /// <summary>
        /// 任务完成情况
        /// </summary>
        /// <param name="cmd"></param>
        public override void Task(string cmd)
        {
        }

        /// <summary>
        /// 恢复牌局
        /// </summary>
        public override void RecoveryGame()
        {
            //恢复牌局，需要等待回复指令发放才解锁画面
            SSWYUILoading.Instance.Show("recoverygame");
            // This opens the same recoverygame panel and lock as WaitPeople. They stay until
            // WaitUnlock, ShowEmptyDesk or BackLoginUnLoad releases them.
            SSWYUILoading.Instance.ShowLodingLable(RALREVANTextManager.Instance.GetByID("230005"));
            SSWYUIMask.Instance.Lock("recoverygame", MaskDepthEnum.LockDepth);
        }

        /// <summary>
        /// 恢复牌局结束
        /// </summary>
        /// <param name="arrayList"></param>
        public override void RecoveryGameAtEnd(System.Collections.ArrayList arrayList)
        {
            // The array is not read. The table is simply cleared.
            CleatTable();
        }

        /// <summary>
        /// 清除桌面
        /// </summary>
        public override void CleatTable()
        {
            // ShowEmptyDesk sends showemptydeskmens false near its end, and this method sends it
            // true afterwards, so the final state is true.
            ShowEmptyDesk();
            SendNotification("JzdMenuMediatorshowemptydeskmens", true);
            SendNotification("ChallengTaskMediatorsettaskbarenable", false);
            SendNotification("AlertMediatorhideautotweenalert");
        }

        /// <summary>
        /// 显示空桌面
        /// </summary>
        public override void ShowEmptyDesk()
        {
            // 当前处理是开始游戏时才显示空桌面消息;
            if (!this.ddzproxy.IsEmptyDesk)
            {
                // InitMessage runs only when the desk was occupied. IsEmptyDesk is set to true
                // below, so a second call in a row skips it.
                TableMessageEvent.InitMessage();
            }
            RALREVANPokerManager poker = RALREVANPokerManager.instance;
            poker.isSendOver = true;// ServerWork优先级比以往高，清空桌面时必须赋值true
            poker.isSendPoker = false; 
            // Proxy state returns to its empty-desk values. With IsEmptyDesk true, End skips
            // starting the next part and music.
            this.ddzproxy.IsEmptyDesk = true;
            this.ddzproxy.IsShowDipai = false;
            this.ddzproxy.NChuaiSite = -1;
            this.ddzproxy.NDizhuSite = -1;
            this.ddzproxy.IsTuoGuanIng = false;
            this.ddzproxy.IsYaobuqi = false;
            this.ddzproxy.NWhichtalk = -1;
            GameRoom gameRoom = ElteNo.CBase.GameClient.GetCurGameRoom();
            SendNotification("JzdMenuMediatorupdatedifen", XDataMessage.m_GameClient.onebase_score.ToString());
            SendNotification("JzdMenuMediatorupdatebeishu", "1");
            
            SendNotification("JzdDeskMediatorsetpokernumner", new RALREVANDeskInfo(0, -1));
            SendNotification("JzdDeskMediatorsetpokernumner", new RALREVANDeskInfo(1, -1));
            SendNotification("JzdHandPokerMediatorsetmypokerbg", false);
            SendNotification("JzdMenuMediatorhidechupaibuttons");
            SendNotification("JzdMenuMediatorhide chuai button");
            SendNotification("JzdMenuMediatorhide fan chuai button");
            SendNotification("JzdMenuMediatorhide jiaofen button");
            SendNotification("JzdMenuMediatorHIDEYAOBUQIBTN");
            SendNotification("JzdDeskMediatorhideeventicons");
            SendNotification("JzdDeskMediatorhidealldizhuicon");
            SendNotification("JzdPokerMediatorcleardipai");
            SendNotification("JzdHandPokerMediatorclearmyhandpoker");
            
            SendNotification("JzdMenuMediatorshoworhidecancertuoguan", false);
            SendNotification("JzdDeskMediatorsetbtninstertingactive", true);
            SendNotification("LuckBoxMediatorsetbtnboxenable", true);

            SendNotification("JzdHandPokerMediatorclearmyhandpoker");
            SendNotification("JzdSettlementMediatorclosesettlement");
            // Each seat's cardNum is set to -1, which Restitution ignores in its card-count
            // checks.
            for (int i = 0; i < this.ddzproxy.SiteCount; i++)
            {
                SendNotification("JzdPokerMediatorclearsendpokerbysite", i);
                SendNotification("JzdDeskMediatorsetnomalhead", i);
                SendNotification("JzdDeskMediatorplayherpanmition", new RALREVANDeskInfo(i, AnmiName.Idle));
                SendNotification("JzdMenuMediatorshowusercalltextlabel", new DalroRia.TextInfo(i, string.Empty));
                SendNotification("JzdMenuMediatorshowtimeclock", new DalroRia.TimeInfo(i, -1f, false));
                SendNotification("JzdDeskMediatorshowshineanmition", new DalroRia.RALREVANDeskInfo(i, false));
                SendNotification("JzdDeskMediatorshowbaojingdeng", new DalroRia.RALREVANDeskInfo(i, false));
                this.ddzproxy.cardNum[i] = -1;
            }
            SendNotification("JzdMenuMediatorshowchuaiorfanchuailabel", -1);
            SendNotification("JzdMenuMediatorsettopinfoactive", true);
            SendNotification("JzdPokerMediatorsettopdipaiactive", false);
            SendNotification("JzdMenuMediatorsetbtntoggleexitstate", false);
            SendNotification("JzdMenuMediatorsetbuttonexittoggleactive", false);
            SendNotification("JzdMenuMediatorshowemptydeskmens", false);
            SendNotification("JzdDeskMediatorshow persion", new RALREVANDeskInfo(1, false));
            SendNotification("JzdDeskMediatorshow other person name", new RALREVANDeskInfo(1, string.Empty));
            SendNotification("JzdDeskMediatorshow persion", new RALREVANDeskInfo(2, false));
            SendNotification("JzdDeskMediatorshow other person name", new RALREVANDeskInfo(2, string.Empty));
            // Seats 0 and 1 first get -1 above and end with a count label of 0.
            SendNotification("JzdDeskMediatorsetpokernumner", new RALREVANDeskInfo(0, 0));
            SendNotification("JzdDeskMediatorsetpokernumner", new RALREVANDeskInfo(1, 0));
            SendNotification("JzdMenuMediatorshowwaitting", string.Empty);
            // Both the load and the restore locks are released here. The "newwork" lock stays in
            // place.
            SSWYUIMask.Instance.UnLock("JzdbarGamebase");
            SSWYUILoading.Instance.Hide("JzdbarGamebase");
            SSWYUILoading.Instance.Hide("recoverygame");
            SSWYUIMask.Instance.UnLock("recoverygame");
            // Background music stops only outside match rooms.
            if (gameRoom != null && !gameRoom.IsMatchRoom())
            {
                PririRexSoundHelper.instance.StopDdzBkMusic();
            }
            SendNotification("JzdMenuMediatorshowwaitting", string.Empty);
            GameFacade.Instance.SendNotification("JzdDeskMediatorupdatemybean");
            GameFacade.Instance.SendNotification("JzdDeskMediatorupdatemycrab");
            SendNotification("JzdDeskMediatorhideheitao4animation");
            SendNotification("PlayerCareMediatorhide card");
        }

        /// <summary>
        /// Handles the take-in result by error code. UI_ERR_TABLE_EXIST first sets IsEmptyDesk
        /// false, so that ShowEmptyDesk runs InitMessage, and then clears the table. Five other
        /// codes show err_msg in a 2 s alert, and any other code does nothing.
        /// </summary>
        public override void TakeInCallBack(int tableid, int err_code, string err_msg)
        {
            if (err_code == (int)TOGD_DDZ_UI_COMMON_ERR.UI_ERR_TABLE_EXIST)//alertdlg后台不做退桌子逻辑
            {
                this.ddzproxy.IsEmptyDesk = false;
                this.CleatTable();
            }
            if (err_code == (int)TOGD_DDZ_UI_COMMON_ERR.UI_ERR_INVALID_GOLD || err_code == (int)TOGD_DDZ_UI_COMMON_ERR.UI_ERR_SUC
                || err_code == (int)TOGD_DDZ_UI_COMMON_ERR.UI_ERR_GOLD_LEAK)
            {
                GameFacade.Instance.SendNotification("deal auto tween alert", new RALREVANAlertTweenInfo(err_msg, 2f, MsgType.Nomal));
            }
            if (err_code == (int)TOGD_DDZ_UI_COMMON_ERR.UI_ERR_ENTRY_QUALITY_LACK || err_code == (int)TOGD_DDZ_UI_COMMON_ERR.UI_ERR_LOCK_TABLE)
            {
                GameFacade.Instance.SendNotification("deal auto tween alert", new RALREVANAlertTweenInfo(err_msg, 2f, MsgType.Nomal));
            }
            
        }

        /// <summary>
        /// State "1" shows a text-manager message in a 2 s alert and hides the disconnection tip.
        /// "0" does nothing, "2" shows the waiting text, and any other value is ignored.
        /// </summary>
        public override void NetWorkDelayNotify(string state)
        {
            if (state == "1")
            {
                GameFacade.Instance.SendNotification("deal auto tween alert", new RALREVANAlertTweenInfo(RALREVANTextManager.Instance.GetByID("230004"), 2f, MsgType.Nomal));
                GameFacade.Instance.SendNotification("BubbleMediatorhide disconnection tip");
            }
            else if (state == "0")
            {
            }
            else if (state == "2")
            {
                SendNotification("JzdMenuMediatorshowwaitting", "  新桌匹配中...");
            }
        }

        /// <summary>
        /// 由断线重连引发的请求收到回复指令的回调
        /// </summary>
        public override void ReConnectCallBack(int state)
        {
        }

        /// <summary>
        /// 新春长度接口更新回调
        /// </summary>
        public override void LuckBoxCallBack()
        {
        }

        /// <summary>
        /// 幸运宝箱-获取奖励回调
        /// </summary>
        /// <param name="carbCount">金钱数量</param>
        public override void LuckBoxCrabCallBack(int carbCount)
        {
            // The crab count is refreshed through the desk mediator, then the menu shows its tip.
            GameFacade.Instance.SendNotification("JzdDeskMediatorupdatemycrab");
            SendNotification("JzdMenuMediatorshowgetcrabtips");
        }

        /// <summary>
        /// 幸运宝箱-获取物品回调
        /// </summary>
        public override void LuckBoxAwardCallBack()
        {
            SendNotification("JzdMenuMediatorshowgetcrabtips");
        }

        /// <summary>
        /// 听牌翻译处理
        /// </summary>
        /// <param name="id">听牌ID</param>
        public override void InterestingTranslate(string id)
        {

            // Sends "F" plus the id, plays the sound for seat 0 and shows the text from
            // InterestingProxy, which is looked up again on each call.
            ElteNo.GameHall.GameClient.sendPlayAction("F" + id);

            PririRexSoundHelper.instance.PlayInsterTingSound(id, 0);

            RALREVANInterestingPController interestingProxy = Facade.RetrieveProxy("InterestingProxy") as RALREVANInterestingPController;
            string text = interestingProxy.GetInterestringText(id);
            SendNotification("JzdMenuMediatorshowintertinglabel", new HeroInfo(0, text));
        }

        /// <summary>
        /// 播放听牌的内容
        /// </summary>
        /// <param name="msg"></param>
        public override void InterestingPlay(string msg)
        {
            // The first digit is the seat and the rest is the id, so "215" gives seat 2 and id
            // "15".
            int site = msg[0] - 48;
            string id = msg.Substring(1);

            RALREVANInterestingPController interestingProxy = Facade.RetrieveProxy("InterestingProxy") as RALREVANInterestingPController;
            string text = interestingProxy.GetInterestringText(id);
            PririRexSoundHelper.instance.PlayInsterTingSound(id, site);
            SendNotification("JzdMenuMediatorshowintertinglabel", new HeroInfo(site, text));
        }

        /// <summary>
        /// 断网,是否有无网络发生
        /// </summary>
        public override void DisConnect()
        {
            // The panel is shown before the lock is taken, then labelled with a text-manager
            // message.
            SSWYUILoading.Instance.Show("newwork");
            // The "newwork" lock is only released in BackLoginUnLoad.
            SSWYUIMask.Instance.Lock("newwork",MaskDepthEnum.LockDepth);
            SSWYUILoading.Instance.ShowLodingLable(RALREVANTextManager.Instance.GetByID("230003"));
        }

        /// <summary>
        /// 处理结算界面里积分榜数据
        /// </summary>
        /// <param name="list">指令处理后的数据</param>
        public override void GameEnd( List<string> list)
        {
        }

        /// <summary>
        /// 返回大厅
        /// </summary>
        public override void BackLobby()
        {
            // Leaves the room first, then asks for the game resources to be destroyed.
            XDataMessage.m_GameClient.LogoutGameRoom();
            this.SendNotification("destorygamereresource");
        }

        /// <summary>
        /// 返回登录界面的时候需要卸载的东西
        /// </summary>
        public override void BackLoginUnLoad()
        {
            SendNotification("AlertMediatorhideautotweenalert");
            // This reverses the InitSceneComplete flag that LoadResCallBack set.
            TableMessageEvent.InitSceneComplete = false;

            // The as cast yields null if GameProxy is missing or of another type. Its IsWaiting
            // flag is cleared here.
            RALREVANGamePController proxy = Facade.RetrieveProxy("GameProxy") as RALREVANGamePController;
            proxy.IsWaiting = false;

            SendNotification("AlertMediatorhidegetcrabeffect");

            PririRexSoundHelper.instance.StopDdzBkMusic();
            // All three lock keys used in this class are released here: newwork, JzdbarGamebase
            // and recoverygame.
            SSWYUILoading.Instance.Hide("newwork");
            SSWYUIMask.Instance.UnLock("newwork");
            SSWYUIMask.Instance.UnLock("JzdbarGamebase");
            SSWYUILoading.Instance.Hide("JzdbarGamebase");
            SSWYUILoading.Instance.Hide("recoverygame");
            SSWYUIMask.Instance.UnLock("recoverygame");
            // Proxy fields return to their defaults. ExpTime becomes 0, TotalTime 1, and each
            // seat's cardNum -1.
            this.ddzproxy.IsEmptyDesk = false;
            this.ddzproxy.NChuaiSite = -1;
            this.ddzproxy.IsClickBgTop = false;
            this.ddzproxy.IsShowDipai = false;
            this.ddzproxy.IsSelecteExit = false;
            this.ddzproxy.IsTuoGuanIng = false;
            this.ddzproxy.NWhichtalk = -1;
            this.ddzproxy.NfirstOnePosi = -1;
            this.ddzproxy.NYaofengCount = 0;
            this.ddzproxy._bombsite = -1;
            this.ddzproxy.IsYaobuqi = false;
            this.ddzproxy.ExpTime = 0;
            this.ddzproxy.TotalTime = 1;
            for (int i = 0; i < 3; i++)
            {
                this.ddzproxy.cardNum[i] = -1;
            }
            this.ddzproxy.ShouDuihuanHuafeiQipaoIndex = 0;
            // The four card lists are emptied, so DealCommandsP ignores clicks until lMyPoker
            // fills again.
            RALREVANPokerManager.instance.lMyPoker.Clear();
            RALREVANPokerManager.instance.lpokerMySend.Clear();
            RALREVANPokerManager.instance.lpokerp1send.Clear();
            RALREVANPokerManager.instance.lpokerp2send.Clear();
            // Unloading runs as a coroutine. UnLoadFinish reports false until it is done.
            Main.instance.StartCoroutine(UnLoad());
        }

        /// <summary>
        /// 卸载
        /// </summary>
        /// <returns></returns>
        IEnumerator UnLoad()
        {
            // _unloadFinish stays false while destroy is sent to the same ten mediators that were
            // loaded. The two yield return 0 lines wait two frames before it reports done.
            this._unloadFinish=false;
            SendNotification("JzdDeskMediatordestroy");
            SendNotification("JzdPokerMediatordestroy");
            SendNotification("JzdMenuMediatordestroy");
            SendNotification("JzdSettlementMediatordestroy");
            SendNotification("JzdHandPokerMediatordestroy");
            SendNotification("PlayerCareMediatordestroy");
            SendNotification("BubbleMediatordestroy");
            SendNotification("InterestingMediatorDestroy");
            SendNotification("LuckBoxMediatordestroy");
            SendNotification("ChallengTaskMediatordestroy");
            yield return 0;
            yield return 0;
            this._unloadFinish=true;
        }

        /// <summary>
        /// 卸载完成
        /// </summary>
        /// <returns></returns>
        public override bool UnLoadFinish()
        {
            // The flag starts true, so this reports done before any unload has begun.
            return this._unloadFinish;
        }

        /// <summary>
        /// 退出房间
        /// </summary>
        public override void ExitGameTable()
        {
            // This follows the same path as UI_ERR_TABLE_EXIST in TakeInCallBack: IsEmptyDesk
            // false, then CleatTable.
            this.ddzproxy.IsEmptyDesk = false;
            this.CleatTable();
        }

        /// <summary>
        /// 更新游戏时间
        /// </summary>
        /// <param name="time">时间</param>
        public override void UpdatePlayTime(float time)
        {
            // This only decreases the remaining time. BackLoginUnLoad resets it.
            this.ddzproxy.ExpTime -= time;
        }

        /// <summary>
        /// 更新电池状态
        /// </summary>
        /// <param name="values">电池剩余电量</param>
        public override void UpdateAndroidBattery(string values)
        {
            // float.Parse throws on text that is not a number. "0.5" sends 0.5 to the menu.
            float process = float.Parse(values);
            SendNotification("JzdMenuMediatorupdatebattery", process);
        }

        /// <summary>
        /// 更新自己信息
        /// </summary>
        public override void UpdateMyInfo()
        {
            SendNotification("JzdDeskMediatorupdatemybean");
            SendNotification("JzdDeskMediatorupdatemycrab");
        }

        /// <summary>
        /// 使用的道具
        /// </summary>
        /// <param name="siteFrom"></param>
        /// <param name="siteTo"></param>
        /// <param name="type"></param>
        /// <param name="count"></param>
        public override void UsedProps(int siteFrom, int siteTo, int type, int count)
        {
            RALREVANPropVo vo;
            // The last flag is false only when both sites are above 0. A prop from 1 to 2 gives
            // false, and from 0 to 2 gives true.
            if (siteFrom > 0 && siteTo > 0)
            {
                vo = new RALREVANPropVo(siteFrom, siteTo, type, count, false);
            }
            else
            {
                vo = new RALREVANPropVo(siteFrom, siteTo, type, count, true);
            }
            SendNotification("PlayerCareMediatorshow prop effect", vo);
            SendNotification("JzdDeskMediatorupdatemybean");
        }

        /// <summary>
        /// 销毁资源
        /// </summary>
        public override void DestoryExclusiveResource()
        {
            // Destroys only LuckBox and ChallengTask, two of the three screens listed by
            // InitLoadNonCommonList.
            this.SendNotification("LuckBoxMediatordestroy");
            this.SendNotification("ChallengTaskMediatordestroy");
        }

        /// <summary>
        /// Does nothing in this class and is virtual.
        /// </summary>
        public virtual void FlushPlayer()
        {
        }
    }
}
