/*
 * Drives a three-seat card table through PureMVC-style notifications, from loading its interface
 * parts to parsing server commands and tearing everything down. Load locks the screen and starts
 * the audio and part loads, then the scene load starts the rest. Each finished part reports
 * through LoadBunlefinish to LoadResCallBack, which strikes its name from the poker manager's
 * bundleName checklist that InitLoadList filled. When the checklist empties, Init shows the parts
 * and WaitPeople recovers or sits down. Handlers such as DealCards, GetCard, CardEvent, PlayCard,
 * Settlement, UpdateCards and Restitution then read digit characters and ';' or ',' fields from
 * command strings. They keep per-round state in the shared desk proxy (landlord seat, card counts,
 * flags), and ShowEmptyDesk, End or BackLoginUnLoad reset it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using BririBex;
using ElteNo.CBase;
using ElteNo.GameHall;
using TordaTia;
using XLua;
namespace DalroRia
{
    /// <summary>
    /// XLua's Hotfix attribute marks the class so its methods can be patched from Lua at runtime.
    /// </summary>
    [Hotfix]
    public class DalroRiabarGamebase : RALREVANGameBase
    {
        /// <summary>
        /// Set in Load; LoadResCallBack uses its ViewComponent to move the progress bar, so it must
        /// be assigned before any load callback arrives.
        /// </summary>
        public RALREVANLoadingMController loadingMediator;

        /// <summary>
        /// Shared table state read and written by almost every handler: landlord and challenge
        /// seats, per-seat card counts, auto-play and empty-desk flags.
        /// </summary>
        public DalroRiaDeskPController ddzproxy;

        /// <summary>
        /// The manager's bundleName list serves as the pending-load checklist: InitLoadList fills
        /// it and LoadResCallBack empties it.
        /// </summary>
        public RALREVANPokerManager pm;

        /// <summary>
        /// Starts true, so UnLoadFinish reports finished when no unload has run yet; UnLoad sets it
        /// false only while its coroutine runs.
        /// </summary>
        private bool _unloadFinish = true;

        /// <summary>
        /// Set by GetCard when the three extra cards arrive and cleared by the next CardEvent, so
        /// the bid labels are wiped once when play starts.
        /// </summary>
        protected bool _isJiaofenOver;

        public DalroRiabarGamebase()
            : base()
        {
            // The proxy is fetched here and again in Load, so the field holds the current
            // registered instance even if the proxy was re-registered between construction and
            // loading.
            ddzproxy = Facade.RetrieveProxy("DdzDeskProxy") as DalroRiaDeskPController;
            // The poker manager singleton is cached here; some methods below read
            // RALREVANPokerManager.instance directly instead.
            pm = RALREVANPokerManager.instance;
        }

        // ------加载流程方法 BEGIN------
        public override void Constructor()
        {
            // Registers the desk, menu, poker, hand-poker and settlement mediators. It is virtual,
            // so a subclass can register a different set.
            RegisterMediator();
        }
        // 加载清单
        public override void InitLoadList()
        {
            // Cleared first so names left from an earlier load don't stay in the checklist. With
            // the three non-common names, the list then holds eleven names, and each must be
            // reported once before Init runs.
            this.pm.bundleName.Clear();
            this.pm.bundleName.Add("BubbleMediator");
            this.pm.bundleName.Add("PlayerCareMediator");
            this.pm.bundleName.Add("DdzDeskMediator");
            this.pm.bundleName.Add("DdzPokerMediator");
            this.pm.bundleName.Add("DdzMenuMediator");
            this.pm.bundleName.Add("DdzSettlementMediator");
            this.pm.bundleName.Add("DdzHandPokerMediator");
            this.pm.bundleName.Add("audio");
            // Subclasses that override this must add exactly the names their LoadNonCommonRes
            // loads. A name with no callback keeps the count above zero and Init never runs.
            InitLoadNonCommonList();
        }
        public virtual void InitLoadNonCommonList()
        {
            // These three names pair with the three loads sent in LoadNonCommonRes.
            this.pm.bundleName.Add("InterestingMediator");
            this.pm.bundleName.Add("LuckBoxMediator");
            this.pm.bundleName.Add("ChallengTaskMediator");
        }
        // 加载管线
        public override void Load()
        {
            // The lock key "DdzbarGamebase" must match the unlock calls in LoadComplete,
            // WaitUnlock, ShowEmptyDesk and BackLoginUnLoad. A different key would leave
            // the mask on.
            SSWYUIMask.Instance.Lock("DdzbarGamebase", MaskDepthEnum.LockDepth);
            // Shown under the same key as the mask, so LoadComplete, WaitUnlock, ShowEmptyDesk or
            // BackLoginUnLoad can hide both together.
            SSWYUILoading.Instance.Show("DdzbarGamebase");
            SSWYUILoading.Instance.ShowLodingLable(RALREVANTextManager.Instance.GetByID("230006"));
            // Background music is stopped for the loading phase; Init-time sound setup and later
            // PlayBgMusic calls start it again.
            DalroRiaSoundHelper.instance.StopDdzBkMusic();
            // Both lookups happen before LoadRes, so the fields are set before any completion
            // callback from the loads started below can reach LoadResCallBack.
            ddzproxy = Facade.RetrieveProxy("DdzDeskProxy") as DalroRiaDeskPController;
            loadingMediator = Facade.RetrieveMediator("LoadingMediator") as RALREVANLoadingMController;
            // LoadRes starts audio and the bubble, player-care and non-common parts at once; the
            // five table parts wait for the scene through LoadSceneFinish.
            LoadRes();
            RALREVANSceneManager.Instance.LoadCurrentScene(LoadSceneFinish);
        }
        /// <summary>
        /// Runs after the scene loads. Each part gets its callback registered before its load
        /// notification is sent, so the completion has a handler when it fires.
        /// </summary>
        public virtual void LoadSceneFinish()
        {
            RALREVANMediatorBase.SetMediatorCallBack("DdzDeskMediator", LoadBunlefinish);
            SendNotification("DdzDeskMediatorload");
            RALREVANMediatorBase.SetMediatorCallBack("DdzPokerMediator", LoadBunlefinish);
            SendNotification("DdzPokerMediatorload");
            RALREVANMediatorBase.SetMediatorCallBack("DdzMenuMediator", LoadBunlefinish);
            SendNotification("DdzMenuMediatorload");
            RALREVANMediatorBase.SetMediatorCallBack("DdzSettlementMediator", LoadBunlefinish);
            SendNotification("DdzSettlementMediatorload");
            RALREVANMediatorBase.SetMediatorCallBack("DdzHandPokerMediator", LoadBunlefinish);
            SendNotification("DdzHandPokerMediatorload");
        }
        /// <summary>
        /// The flag is ignored, so "audio" is struck from the checklist whether or not the clips
        /// loaded.
        /// </summary>
        void LoadAudioFinish(bool flag)
        {
            LoadResCallBack("audio");
        }
        private void LoadRes()
        {
            // Audio loading reports through LoadAudioFinish, which feeds the same checklist as the
            // mediators.
            RALREVANAudioClipManager.Instance.StartLoadingCur(LoadAudioFinish);
            //加载部件Mediator---------------------------------------------------------
            RALREVANMediatorBase.SetMediatorCallBack("BubbleMediator", this.LoadBunlefinish);
            SendNotification("BubbleMediatorload");
            RALREVANMediatorBase.SetMediatorCallBack("PlayerCareMediator", this.LoadBunlefinish);
            SendNotification("PlayerCareMediatorload");
            // Non-common parts start in the same pass as the common ones; their names must also be
            // in the checklist.
            LoadNonCommonRes();
        }

        /// <summary>
        /// Completion handler shared by every part load. It unsubscribes itself first, so a later
        /// reload of the same mediator does not report twice through a stale handler.
        /// </summary>
        public void LoadBunlefinish(RALREVANMediatorBase mediator)
        {
            mediator.loadFinishWithMediator -= LoadBunlefinish;
            // The mediator's own MediatorName is used as the checklist key, so it must match the
            // string added in InitLoadList exactly.
            LoadResCallBack(mediator.MediatorName);
        }
        /// <summary>
        /// Progress starts at 0.7 and rises 0.03 per report. For example, nine reports give about
        /// 0.97, and the next reaches about 1.0, which is not sent because only values below 1.0
        /// are passed to the bar.
        /// </summary>
        private float curProgress = 0.7f;
        private void LoadResCallBack(string name)
        {
            // A name is removed only if present, so a duplicate or unlisted report leaves the
            // checklist unchanged.
            if (pm.bundleName.Count > 0 && pm.bundleName.Contains(name))
            {
                pm.bundleName.Remove(name);
            }
            // With no loading view the progress value is not advanced at all, not just not
            // displayed.
            if (loadingMediator.ViewComponent != null)
            {
                curProgress += 0.03f;
                if (curProgress < 1.0f)
                {
                    loadingMediator.ViewComponent.SetProgressValue(curProgress);
                }
            }
            // This branch runs when the last listed name is removed, and it starts the table.
            if (pm.bundleName.Count == 0)
            {
                pm.bundleName.Clear();
                // Reset so the next load starts its bar from 0.7 again.
                curProgress = 0.7f;
                // Both TableMessageEvent flags go true only here; BackLoginUnLoad sets
                // InitSceneComplete back to false.
                TableMessageEvent.InitSceneComplete = true;
                TableMessageEvent.InitTableComplete = true;
                // Sound setup waits until here because the audio bundle is one of the checklist
                // entries.
                DalroRiaSoundHelper.instance.Init();
                // Init reads the hand-card mediator's view, so it can only run after all
                // parts have loaded.
                Init();
                SendNotification("resourceloadcoplete");
                // WaitPeople either asks the server to recover a game in progress or sits
                // down. It runs only after the interface is ready to show that state.
                WaitPeople();
            }
        }

        /// <summary>
        /// The base handling runs first, then the mask and loading view locked in Load under the
        /// "DdzbarGamebase" key are released.
        /// </summary>
        public override void LoadComplete()
        {
            base.LoadComplete();
            SSWYUIMask.Instance.UnLock("DdzbarGamebase");
            SSWYUILoading.Instance.Hide("DdzbarGamebase");
        }

        //数据初始化 一般是对一些要用视图组件的对象控制器 先是进行初始化
        public override void Init()
        {
            // Hand and played cards for seats 0 to 2 are cleared before any part is shown, so a
            // reload never flashes the previous round.
            SendNotification("DdzHandPokerMediatorclearmyhandpoker");
            for (int i = 0; i < 3; i++)
            {
                SendNotification("DdzPokerMediatorclearsendpokerbysite", i);
            }
            SendNotification("BubbleMediatorshow");
            SendNotification("DdzDeskMediatorshow");
            SendNotification("DdzMenuMediatorshow");
            SendNotification("DdzPokerMediatorshow");
            SendNotification("DdzSettlementMediatorshow");
            SendNotification("DdzHandPokerMediatorshow");
            // Exit toggle is made active but unchecked, and the auto-play cancel control starts
            // hidden.
            SendNotification("DdzMenuMediatorsetbuttonexittoggleactive", true);
            SendNotification("DdzMenuMediatorsetbtntoggleexitstate", false);
            SendNotification("DdzMenuMediatorshoworhidecancertuoguan", false);
            // Card and prop positions for the players are set after the desk is shown, since the
            // desk view they belong to is up by then.
            SendNotification("DdzDeskMediatorinit_playercardposition");
            SendNotification("DdzDeskMediatorinit_playerpropposition");
            // The cast result is used without a null check, so the hand-poker mediator must be
            // registered in RegisterMediator and loaded before Init runs.
            var mediator = BririBex.GameFacade.Instance.RetrieveMediator("DdzHandPokerMediator") as DalroRiaHandPokerMController;
            Main.instance.scene = mediator.ViewComponent.GetSceneTransform();
            // Non-common parts are shown last; subclasses hook in through the virtual
            // InitNonCommonRes.
            InitNonCommonRes();
        }

        /// <summary>
        /// Virtual, so a subclass can register a different set; the set must cover the mediators
        /// whose names Init and the handlers send to.
        /// </summary>
        public virtual void RegisterMediator() //注册Mediator
        {
            Facade.RegisterMediator(new DalroRiaDeskMController());
            Facade.RegisterMediator(new DalroRiaMenuMController());
            Facade.RegisterMediator(new DalroRiaPokerMController());
            Facade.RegisterMediator(new DalroRiaHandPokerMController());
            Facade.RegisterMediator(new DalroRiaSettlementMController());
        }
        /// <summary>
        /// Shows the non-common parts; runs as the final step of Init.
        /// </summary>
        public virtual void InitNonCommonRes()
        {
            SendNotification("DdzDeskMediatorsetbtninstertingactive", true);
            SendNotification("ChallengTaskMediatorshow");
            SendNotification("open funny view");
        }
        /// <summary>
        /// Pairs one for one with InitLoadNonCommonList. Each load here must have its name in the
        /// checklist, or the reported name will not shrink it.
        /// </summary>
        public virtual void LoadNonCommonRes()
        {
            RALREVANMediatorBase.SetMediatorCallBack("LuckBoxMediator", this.LoadBunlefinish);
            SendNotification("LuckBoxMediatorload");
            RALREVANMediatorBase.SetMediatorCallBack("ChallengTaskMediator", this.LoadBunlefinish);
            SendNotification("ChallengTaskMediatorload");
            RALREVANMediatorBase.SetMediatorCallBack("InterestingMediator", LoadBunlefinish);
            SendNotification("InterestingMediatorload");
        }

        /// <summary>
        /// Empty hook called at the end of WaitPeople, after the recover-or-sit-down choice.
        /// </summary>
        protected virtual void WaitChampinPeople()
        {
        }

        public override void Win()
        {
        }

        /// <summary>
        /// Per-round reset after a round ends. The board is cleared and the base score and
        /// multiplier go back to the room base and "1", while the players stay seated.
        /// </summary>
        public override void End()
        {
            GameRoom game = ElteNo.CBase.GameClient.GetCurGameRoom();
            // Seats 0 to 2 get the normal head and empty played-card areas.
            for (int i = 0; i < 3; i++)
            {
                SendNotification("DdzDeskMediatorsetnomalhead", i);
                SendNotification("DdzPokerMediatorclearsendpokerbysite", i);
            }
            SendNotification("openluckybox", LuckyType.Update);
            SendNotification("DdzMenuMediatorupdatedifen", XDataMessage.m_GameClient.onebase_score.ToString());
            SendNotification("DdzMenuMediatorupdatebeishu", "1");
            SendNotification("DdzDeskMediatorhidealldizhuicon");
            SendNotification("DdzDeskMediatorhideallchuaiorfanhcuaiicons");
            SendNotification("DdzSettlementMediatorclosesettlement");
            // The card-count display uses indices 0 and 1, which UpdateCards fills from seats 1
            // and 2 (index = seat - 1); -1 blanks them.
            SendNotification("DdzDeskMediatorsetpokernumner", new RALREVANDeskInfo(0, -1));
            SendNotification("DdzDeskMediatorsetpokernumner", new RALREVANDeskInfo(1, -1));
            TableSite site = ElteNo.GameHall.GameClient.getMyPlaySite();
            if (site != null)
            {
                // Only g_end_action 3 sets IsSelecteExit; any other value clears it. With no site,
                // the previous value is kept.
                ddzproxy.IsSelecteExit = site.g_end_action == 3 ? true : false;
            }
            // Only g_end_action 0 on an occupied desk shows the waiting text and re-enables the
            // exit toggle.
            if (site != null && site.g_end_action == 0 && !ddzproxy.IsEmptyDesk)
            {
                SendNotification("DdzMenuMediatorsetbtntoggleexitstate", false);
                SendNotification("DdzMenuMediatorshowwaitting", "  新桌匹配中...");
                SendNotification("DdzMenuMediatorsetbuttonexittoggleactive", true);
            }
            if (game != null)
            {
                // The exit choice made above is passed on only when a game room exists.
                ElteNo.CBase.GameClient.SetExitPartState(ddzproxy.IsSelecteExit);
            }
            // On an empty desk the next part is not started and music is not restarted.
            if (ddzproxy.IsEmptyDesk == false)
            {
                ElteNo.GameHall.GameClient.SetCanStartNextPart();
                DalroRiaSoundHelper.instance.PlayBgMusic();
            }
            // Clears the challenge seat so the next round's answer check in DealCommandsI starts
            // without a challenger.
            ddzproxy.NChuaiSite = -1;
            SendNotification("DdzDeskMediatorupdatemybean");
            SendNotification("DdzDeskMediatorupdatemycrab");

            SendNotification("PlayerCareMediatorhide card");
        }

        /// <summary>
        /// 初始化玩家信息
        /// </summary>
        public override void InitPlayerInfo()
        {
            // Marks the desk occupied before anything else. End and ShowEmptyDesk read this flag
            // to decide whether to restart play and whether to rerun the start check.
            ddzproxy.IsEmptyDesk = false;
            GameTable table = TableMessageEvent.m_gameTable;
            //初始化玩家名字
            for (int i = 0; i < table.site_count; i++)
            {
                // Seat 0 is the local seat throughout this class (its buttons and hand are the
                // ones shown), so only the other seats get a figure and name plate.
                if (i == 0) continue;
                // Loop index is a display seat; GetTableSiteByDSite maps it to the table entry,
                // and an empty seat returns null and is skipped.
                TableSite site = table.GetTableSiteByDSite(i);
                if (site != null)
                {
                    SendNotification("DdzDeskMediatorshow persion", new RALREVANDeskInfo(i, true));
                    SendNotification("DdzDeskMediatorshow other person name", new RALREVANDeskInfo(i, site.m_player.username));
                }
            }
            SendNotification("DdzMenuMediatorshowemptydeskmens", false);
            DalroRiaSoundHelper.instance.PlayBgMusic();
            // Called after the names are shown and music starts.
            ElteNo.GameHall.GameClient.start_get_continueTable();
        }

        /// <summary>
        /// 等待玩家数据广播过来 再显示界面
        /// </summary>
        public override void WaitPeople()
        {            
            // With a pending recovery, the loading screen stays locked under the "recoverygame"
            // key until Restitution's WaitUnlock or an empty-table reset releases it.
            if (ddzproxy.CanRecoveryGame) //需要恢复
            {
                SSWYUILoading.Instance.Show("recoverygame");
                SSWYUILoading.Instance.ShowLodingLable(RALREVANTextManager.Instance.GetByID("230005"));
                SSWYUIMask.Instance.Lock("recoverygame", MaskDepthEnum.LockDepth);
                // Asks the client to recover the game. The lock set just above stays on until a
                // later release under "recoverygame".
                XDataMessage.m_GameClient.CanRecoveryGame();
            }
            else
            {
                // Empty-desk menus are hidden before sitting down, so they are not left over the
                // table.
                SendNotification("DdzMenuMediatorshowemptydeskmens", false);
                XDataMessage.click_site_down();                
            }
            // Runs in both branches, after the recovery request or the sit-down.
            WaitChampinPeople();
        }

        /// <summary>
        /// 解析发牌指令
        /// </summary>
        /// <param name="cmd"></param>
        public override void DealCards(string cmd)
        {
            // Start of a deal. IsCallFinish goes false and the head counter drops to 0, so GetCard
            // plays its change effect once. jCount restarts the count of consecutive zero bids
            // from DealCommandsI.
            ddzproxy.IsCallFinish = false;
            SendNotification("DdzMenuMediatorshowwaitting", string.Empty);
            DalroRiaSoundHelper.instance.PlayBgMusic();
            ddzproxy._nSetHeroHeadCount = 0;
            RALREVANPokerManager.instance.jCount= 0;
            SendNotification("DdzMenuMediatorhidechupaibuttons");
            SendNotification("DdzMenuMediatorhide jiaofen button");
            SendNotification("openluckybox", LuckyType.Update);
            SendNotification("DdzDeskMediatorsetbtninstertingactive", true);
            SendNotification("LuckBoxMediatorsetbtnboxenable", true);
            SendNotification("LuckBoxMediatorsetbtnduihuanhuafeialpha", true);
            SendNotification("DdzMenuMediatorsetbuttonexittoggleactive", true);
            // Per-seat reset: idle pose, empty call label, clock off (-1), shine and warning light
            // off, normal head.
            for (int i = 0; i < 3; i++)
            {
                SendNotification("DdzDeskMediatorplayherpanmition", new RALREVANDeskInfo(i, AnmiName.Idle));
                SendNotification("DdzMenuMediatorshowusercalltextlabel", new TextInfo(i, string.Empty));
                SendNotification("DdzMenuMediatorshowtimeclock", new TimeInfo(i, -1.0f, false));
                SendNotification("DdzDeskMediatorshowshineanmition", new RALREVANDeskInfo(i, false));
                SendNotification("DdzDeskMediatorshowbaojingdeng", new RALREVANDeskInfo(i, false));
                GameFacade.Instance.SendNotification("DdzDeskMediatorsetnomalhead", i);
            }
            for (int i = 0; i < 3; i++)
            {
                SendNotification("DdzPokerMediatorclearsendpokerbysite", i);
            }
            SendNotification("DdzHandPokerMediatorclearmyhandpoker");
            SendNotification("DdzPokerMediatorcleardipai");
            SendNotification("DdzHandPokerMediatorsetmypokerbg", true);
            SendNotification("DdzMenuMediatorsettopinfoactive", true);
            SendNotification("DdzPokerMediatorsettopdipaiactive", false);
            ddzproxy.IsShowDipai = false;
            // The whole command is split on ';' and every part goes to the hand mediator. For
            // example, "a;b;c" sends three strings, and a command with no ';' sends one.
            string commond = cmd;
            string[] allcardarr = commond.Split(new char[] { ';' });
            SendNotification("DdzHandPokerMediatorsend poker", allcardarr);
            // After dealing, every seat plays the chipai pose.
            for (int i = 0; i < 3; i++)
            {
                SendNotification("DdzDeskMediatorplayherpanmition", new RALREVANDeskInfo(i, AnmiName.chipai));
            }
            SendNotification("openluckybox", LuckyType.Open);
            SendNotification("openluckybox", LuckyType.Update);
            // The bubble pops only while the index is still 0, on the first deal after
            // BackLoginUnLoad resets it, because it is incremented right after. Restitution also
            // increments it.
            SendNotification("LuckBoxMediatorsetduihuafeipopactive", ddzproxy.ShouDuihuanHuafeiQipaoIndex == 0);
            ddzproxy.ShouDuihuanHuafeiQipaoIndex++;
            // Effect sound "07" plays once per deal.
            DalroRiaSoundHelper.instance.PlayEffectSound("07");
            SendNotification("ChallengTaskMediatorsettaskbarenable", true);
            GameFacade.Instance.SendNotification("BubbleMediatorhide disconnection tip");
            // The landlord is unknown until GetCard, and -1 marks that. The bidding handlers
            // compare seats against this value.
            ddzproxy.NDizhuSite = -1;
        }


        /// <summary>
        /// 解析叫地主或者叫抢指令
        /// </summary>
        /// <param name="cmd"></param>
        public override void DealCommandsH(string cmd)
        {
            // Bid or challenge prompt. The first two characters are digits, and subtracting 48
            // (the code of '0') turns them into numbers. The text after the first ',' is the clock
            // value, so cmd must contain a comma.
            SendNotification("DdzMenuMediatorshowwaitting", string.Empty);
            SendNotification("DdzPokerMediatorshowdipaiback");
            // Example: "00abc,8.5" gives action 0, seat 0 and progress 8.5. Because seat 0 is
            // local, the bid button receives "abc", the first part after its two leading
            // characters.
            int action = cmd[0] - 48;
            int nSite = cmd[1] - 48;
            string[] arry = cmd.Split(new char[] { ',' });
            float progress = float.Parse(arry[1]);
            ddzproxy.NWhichtalk = nSite;
            // The seat's shine turns on for actions 0 and 2 and off for action 1; the clock's last
            // argument is true only for action 0.
            SendNotification("DdzDeskMediatorshowshineanmition", new RALREVANDeskInfo(nSite, !(action == 1)));
            SendNotification("DdzMenuMediatorshowtimeclock", new TimeInfo(nSite, progress, action == 0));
            // Task bar and box buttons are enabled only while another seat is acting, and disabled
            // on the local seat's turn.
            SendNotification("ChallengTaskMediatorsettaskbarenable", ((nSite == 0) ? false : true));
            SendNotification("LuckBoxMediatorsetbtnboxenable", ((nSite == 0) ? false : true));
            SendNotification("LuckBoxMediatorsetbtnduihuanhuafeialpha", ((nSite == 0) ? false : true));
            SendNotification("DdzMenuMediatorhide jiaofen button");
            SendNotification("DdzMenuMediatorshowusercalltextlabel", new TextInfo(nSite, string.Empty));
            SendNotification("DdzMenuMediatorsettopinfoactive", true);
            SendNotification("DdzPokerMediatorsettopdipaiactive", false);
            GameFacade.Instance.SendNotification("BubbleMediatorhide disconnection tip", nSite);
            // Action 0 is a bid prompt: every seat looks at the acting seat, which plays daiji
            // while the others play chipai.
            if (action == 0)
            {
                // PlayLook is a coroutine, so it is started on Main.instance.
                Main.instance.StartCoroutine(PlayLook(nSite));
                if (nSite == 0)
                {
                    string tmp = arry[0].Substring(2);
                    SendNotification("DdzMenuMediatorshow jiaofen button", tmp);
                }
                else
                {
                    SendNotification("DdzMenuMediatorhide jiaofen button");
                }
                for (int i = 0; i < 3; i++)
                {
                    if (i == nSite)
                    {
                        SendNotification("DdzDeskMediatorplayherpanmition", new RALREVANDeskInfo(i, AnmiName.daiji));
                    }
                    else
                    {
                        SendNotification("DdzDeskMediatorplayherpanmition", new RALREVANDeskInfo(i, AnmiName.chipai));
                    }
                }
            }
            else if (action == 1)
            {
                SendNotification("DdzMenuMediatorhide jiaofen button");
                for (int i = 0; i < 3; i++)
                {
                    if (i != ddzproxy.NDizhuSite)
                    {
                        SendNotification("DdzDeskMediatorplayherpanmition", new RALREVANDeskInfo(i, AnmiName.daiji));
                    }
                    else
                    {
                        SendNotification("DdzDeskMediatorplayherpanmition", new RALREVANDeskInfo(i, AnmiName.chipai));
                    }
                }
                // -1 makes each seat look at its own position (see PlayLook).
                Main.instance.StartCoroutine(PlayLook(-1));
                if (nSite == 0)
                {
                    SendNotification("DdzMenuMediatorshow chuai button");
                }
                else
                {
                    SendNotification("DdzMenuMediatorhide chuai button");
                }
                // Label kind 0 is used for the chuai prompt, 1 for the fan chuai prompt, and -1
                // (CardEvent, ShowEmptyDesk) clears it.
                SendNotification("DdzMenuMediatorshowchuaiorfanchuailabel", 0);
            }
            else if (action == 2)
            {
                SendNotification("DdzMenuMediatorhide jiaofen button");
                SendNotification("DdzMenuMediatorhide chuai button");
                Main.instance.StartCoroutine(PlayLook(ddzproxy.NDizhuSite));
                for (int i = 0; i < 3; i++)
                {
                    if (i != ddzproxy.NDizhuSite)
                    {
                        SendNotification("DdzDeskMediatorplayherpanmition", new RALREVANDeskInfo(i, AnmiName.chipai));
                    }
                    else
                    {
                        SendNotification("DdzDeskMediatorplayherpanmition", new RALREVANDeskInfo(i, AnmiName.daiji));
                    }
                }
                if (nSite == 0)
                {
                    SendNotification("DdzMenuMediatorshow fan chuai button");
                }
                else
                {
                    SendNotification("DdzMenuMediatorhide fan chuai button");
                }
                SendNotification("DdzMenuMediatorshowchuaiorfanchuailabel", 1);
            }
        }

        /// <summary>
        /// 播放看向玩家动作
        /// </summary>
        /// <param name="nPos"></param>
        /// <returns></returns>
        public IEnumerator PlayLook(int nPos)
        {
            // Waits 0.2 seconds, then turns seats 0, 1 and 2 one at a time with 0.1 seconds
            // between, about 0.5 seconds in all. With nPos -1 each seat looks at its own position.
            WaitForSeconds wailt = new WaitForSeconds(0.2f);
            yield return wailt;
            for (int i = 0; i < 3; i++)
            {
                if (nPos != -1)
                {
                    SendNotification("DdzDeskMediatorplaylookanybody", new HeroInfo(i, nPos));
                }
                else
                {
                    SendNotification("DdzDeskMediatorplaylookanybody", new HeroInfo(i, i));
                }
                wailt = new WaitForSeconds(0.1f);
                yield return wailt;
            }
            yield break;
        }

        /// <summary>
        /// 解析不出牌或者出牌指令
        /// </summary>
        /// <param name="cmd"></param>
        public override void DealCommandsI(string cmd)
        {
            // Report of a bid or challenge answer. cmd needs at least two characters, action then
            // seat; a third digit, jiao, means a player's answer arrived.
            SendNotification("DdzMenuMediatorshowwaitting", string.Empty);
            int action = cmd[0] - 48;
            int nSite = cmd[1] - 48;

            if (cmd.Length > 2)
            {
                // jiao indexes the TextInfo label arrays below, so it must be within their length.
                int jiao = cmd[2] - 48;

                SendNotification("DdzMenuMediatorshowtimeclock", new TimeInfo(nSite, -1.0f, false));
                SendNotification("DdzMenuMediatorhide jiaofen button");

                // jCount counts action-0 answers with jiao 0 since the last reset. For example,
                // three such answers make it 3, and the check below then sets a 0.25 second
                // message delay.
                if (action == 0 && jiao == 0)
                    RALREVANPokerManager.instance.jCount++;

                if (action == 0 && RALREVANPokerManager.instance.jCount > 2)
                    TableMessageEvent.SetMessageDelayTime(0.25f);

                // The disconnection tip is hidden only for seats above 0.
                if (nSite > 0)   GameFacade.Instance.SendNotification("BubbleMediatorhide disconnection tip");
                switch (action)
                {
                    case 0://叫抢地主0不叫1叫地主2抢地主
                        SendNotification("DdzMenuMediatorshowusercalltextlabel", new TextInfo(nSite, TextInfo.jiaofen[jiao]));
                        // The sound key is "0" followed by the digit, so jiao 2 gives "02".
                        DalroRiaSoundHelper.instance.PlayHeroSoundEffect(nSite, "0" + jiao, PririRex.HeroAction.Jiaofen);
                        break;
                    case 1://闯
                        SendNotification("DdzMenuMediatorshowusercalltextlabel", new TextInfo(nSite, TextInfo.chuai[jiao]));
                        SendNotification("DdzDeskMediatorshowchuaiorfanchuaiicons", new RALREVANDeskInfo(nSite, 0, (jiao == 1)));
                        // The challenge animation needs a known landlord. Only here does
                        // NChuaiSite get recorded, and case 2 uses it.
                        if (jiao == 1 && ddzproxy.NDizhuSite != -1)
                        {
                            SendNotification("DdzDeskMediatorplaychuaianmition", new HeroInfo(nSite, ddzproxy.NDizhuSite));
                            ddzproxy.NChuaiSite = nSite;
                        }
                        if (jiao == 1)
                        {
                            DalroRiaSoundHelper.instance.PlayHeroSoundEffect(nSite, "07", PririRex.HeroAction.Chuai);
                        }
                        else
                        {
                            DalroRiaSoundHelper.instance.PlayHeroSoundEffect(nSite, "04", PririRex.HeroAction.Meishi);
                        }
                        if (nSite == 0)
                        {
                            SendNotification("DdzMenuMediatorhide chuai button");
                        }
                        break;
                    case 2://反闯
                        SendNotification("DdzMenuMediatorshowusercalltextlabel", new TextInfo(nSite, TextInfo.fanchuai[jiao]));
                        SendNotification("DdzDeskMediatorshowchuaiorfanchuaiicons", new RALREVANDeskInfo(nSite, 1, (jiao == 1)));
                        // The reverse animation runs from the landlord to the seat recorded by
                        // case 1; after End or ShowEmptyDesk resets NChuaiSite to -1, it is
                        // skipped.
                        if (jiao == 1 && ddzproxy.NChuaiSite != -1)
                        {
                            SendNotification("DdzDeskMediatorplaychuaianmition", new HeroInfo(ddzproxy.NDizhuSite, ddzproxy.NChuaiSite));
                        }
                        if (jiao == 1)
                        {
                            DalroRiaSoundHelper.instance.PlayHeroSoundEffect(nSite, "08", PririRex.HeroAction.Fanchuai);
                        }
                        else
                        {
                            DalroRiaSoundHelper.instance.PlayHeroSoundEffect(nSite, "04", PririRex.HeroAction.Meishi);
                        }
                        if (nSite == 0)
                        {
                            SendNotification("DdzMenuMediatorhide fan chuai button");
                        }
                        break;
                    default:
                        break;
                }
                // Sent for all actions, including unknown ones; its flag is true when jiao is 0.
                SendNotification("DdzDeskMediatorshowyaotouanmition", new HeroInfo(nSite, jiao == 0));
            }
            else
            {
                // A two-character command with seat digit 9 sends "I" plus the action digit plus
                // "0" back. For example, "19" sends "I10"; other actions or seats send nothing.
                if (nSite == 9)
                {
                    switch (action)
                    {
                        case 0:
                            ElteNo.GameHall.GameClient.sendPlayAction("I00");
                            break;
                        case 1:
                            ElteNo.GameHall.GameClient.sendPlayAction("I10");
                            break;
                        case 2:
                            ElteNo.GameHall.GameClient.sendPlayAction("I20");
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// 解析地主指令
        /// </summary>
        public override void GetCard(string cmd)
        {
            // Landlord command. For example, "2100,3,a,b,c" sets landlord seat 2, base score "100"
            // (the rest of the first field) and multiplier "3".
            string[] arry = cmd.Split(new char[] { ',' });
            int nSite = cmd[0] - 48;
            ddzproxy.NDizhuSite = nSite;
            // Bid counting restarts once a landlord is known.
            RALREVANPokerManager.instance.jCount= 0;
            SendNotification("DdzDeskMediatorshowdizhuicon", new RALREVANDeskInfo(nSite, true));
            // The change effect plays only for the first GetCard after DealCards, Settlement or
            // Restitution resets the counter to 0.
            if (ddzproxy._nSetHeroHeadCount == 0)
            {
                SendNotification("DdzDeskMediatorshowchangeeffect", nSite);
                ddzproxy._nSetHeroHeadCount++;
            }
            string difen = arry[0].Substring(1);
            SendNotification("DdzMenuMediatorupdatedifen", difen);
            string beishu = arry[1];
            SendNotification("DdzMenuMediatorupdatebeishu", beishu);

            // Extra cards come as fields 2 to 4, so a command with more than two fields must have
            // at least five.
            if (arry.Length > 2)
            {
                // This flag makes the next CardEvent clear the bid and challenge labels once.
                _isJiaofenOver = true;
                // Gives the reveal 0.5 seconds before the next message is handled.
                TableMessageEvent.SetMessageDelayTime(0.5f);
                string[] dizhuCards = new string[3];
                dizhuCards[0] = arry[2];
                dizhuCards[1] = arry[3];
                dizhuCards[2] = arry[4];
                SendNotification("DdzPokerMediatorupdatedipai", dizhuCards);
                SendNotification("DdzHandPokerMediatorrestmypokerposition");
                SendNotification("DdzMenuMediatorhide jiaofen button");
                SendNotification("DdzMenuMediatorhide chuai button");
                SendNotification("DdzMenuMediatorhide fan chuai button");
                for (int i = 0; i < 3; i++)
                {
                    SendNotification("DdzDeskMediatorplayherpanmition", new RALREVANDeskInfo(i, AnmiName.chipai));
                }
                GameFacade.Instance.SendNotification("DdzDeskMediatorupdatemybean");
                GameFacade.Instance.SendNotification("DdzDeskMediatorupdatemycrab");
                SendNotification("openluckybox", LuckyType.Update);
            }
            SendNotification("DdzMenuMediatorshowwaitting", string.Empty);
        }

        /// <summary>
        /// 解析牌局牌牌改变后但还未出牌的指令
        /// </summary>
        /// <param name="cmd"></param>
        public override void CardEvent(string cmd)
        {
            SendNotification("DdzMenuMediatorshowwaitting", string.Empty);
            // The labels are cleared once after a reveal, or whenever the first digit is 1.
            if (_isJiaofenOver || cmd[0] - 48 == 1)
            {
                for (int i = 0; i < 3; i++)
                {
                    SendNotification("DdzMenuMediatorshowusercalltextlabel", new TextInfo(i, string.Empty));
                    SendNotification("DdzMenuMediatorshowchuaiorfanchuailabel", -1);
                }
                _isJiaofenOver = false;
            }
            string strCmd = cmd;
            // Digits 5 and up set IsYaobuqi and are reduced by 5. For example, '6' becomes
            // IsYaobuqi with actionType 1, and '1' gives the same actionType without it.
            int actionType = strCmd[0] - 48;
            int cSite = strCmd[1] - 48;
            SendNotification("DdzPokerMediatorclearsendpokerbysite", cSite);
            SendNotification("DdzDeskMediatorshowshineanmition", new RALREVANDeskInfo(cSite, true));
            SendNotification("LuckBoxMediatorsetbtnboxenable", ((cSite == 0) ? false : true));
            SendNotification("LuckBoxMediatorsetbtnduihuanhuafeialpha", ((cSite == 0) ? false : true));
            SendNotification("ChallengTaskMediatorsettaskbarenable", ((cSite == 0) ? false : true));
            // Starts at 1, so the local seat's warning light is never cleared here. Any other seat
            // with 0 or fewer cards, including the -1 that ShowEmptyDesk sets, has its light
            // turned off.
            for (int i = 1; i < ddzproxy.cardNum.Length; i++)
            {
                if (ddzproxy.cardNum[i] <= 0)
                {
                    GameFacade.Instance.SendNotification("DdzDeskMediatorshowbaojingdeng", new RALREVANDeskInfo(i, false));
                }
            }
            ddzproxy.NWhichtalk = cSite;
            if (actionType >= 5)
            {
                ddzproxy.IsYaobuqi = true;
                actionType = actionType - 5;
            }
            else
            {
                ddzproxy.IsYaobuqi = false;
            }
            string strtmp = strCmd.Substring(2);
            // The local clock uses play time times 0.2, so 15 gives 3. Other seats parse the text
            // after the first two characters as their clock value, so for them that text must be a
            // number.
            float progress = ElteNo.CBase.GameClient.GetCurrentPlayTime() * 0.2f;
            SendNotification("DdzMenuMediatorshowusercalltextlabel", new TextInfo(cSite, string.Empty));
            SendNotification("DdzMenuMediatorshowchuaiorfanchuailabel", -1);
            SendNotification("DdzDeskMediatorplayherpanmition", new RALREVANDeskInfo(cSite, AnmiName.daiji));
            if (cSite == 0)
            {
                // A '-' in the rest of the command keeps the local clock's flag false; otherwise
                // the flag is on unless auto-play is active.
                if (strtmp.Contains("-"))
                {
                    SendNotification("DdzMenuMediatorshowtimeclock", new TimeInfo(cSite, progress, false));
                }
                else
                {
                    SendNotification("DdzMenuMediatorshowtimeclock", new TimeInfo(cSite, progress, !ddzproxy.IsTuoGuanIng));
                }
            }
            else
            {
                SendNotification("DdzMenuMediatorshowtimeclock", new TimeInfo(cSite, float.Parse(strtmp), true));
            }
            Main.instance.StartCoroutine(PlayLook(cSite));

            // Local buttons appear only when auto-play is off. For other seats the matching button
            // set is hidden.
            if (ddzproxy.IsYaobuqi)
            {
                if (cSite == 0)
                {
                    if ((ddzproxy.IsTuoGuanIng == false))
                    {
                        SendNotification("DdzMenuMediatorshowyapbuqibtn");
                    }
                }
                else
                {
                    SendNotification("DdzMenuMediatorHIDEYAOBUQIBTN");
                }
            }
            else
            {
                if (cSite == 0)
                {
                    if ((ddzproxy.IsTuoGuanIng == false))
                    {
                        // The play buttons get true only when the reduced actionType is 1.
                        SendNotification("DdzMenuMediatorshowchupaibuttons", actionType == 1);
                    }
                }
                else
                {
                    SendNotification("DdzMenuMediatorhidechupaibuttons");
                }
            }
        }

        /// <summary>
        /// 解析出牌指令
        /// </summary>
        /// <param name="cmd"></param>
        public override void PlayCard(string cmd)
        {
            // Here the first digit is the seat that played, not an action code, and it indexes the
            // clocks, labels and cardNum.
            SendNotification("DdzMenuMediatorshowwaitting", string.Empty);
            string strCmd = cmd;
            int action = strCmd[0] - 48;
            // For the local seat, its buttons are hidden and the hand is reset before anything is
            // shown.
            if (action == 0)
            {
                SendNotification("DdzMenuMediatorhidechupaibuttons");
                SendNotification("DdzMenuMediatorHIDEYAOBUQIBTN");
                SendNotification("DdzHandPokerMediatorrestmypokerposition");
            }
            else
            {
                GameFacade.Instance.SendNotification("BubbleMediatorhide disconnection tip");
            }
            SendNotification("DdzMenuMediatorshowtimeclock", new TimeInfo(action, -1.0f, false));
            SendNotification("DdzMenuMediatorshowusercalltextlabel", new TextInfo(action, string.Empty));
            // A one-character command is a pass: a 0.25 second delay, the pass sound (13, 3), a
            // head shake and the buchu label.
            if (strCmd.Length == 1)
            {
                TableMessageEvent.SetMessageDelayTime(0.25f);
                DalroRiaSoundHelper.instance.PlayCardSound(13, 3, action, false);
                SendNotification("DdzDeskMediatorshowyaotouanmition", new HeroInfo(action, true));
                SendNotification("DdzDeskMediatorplayherpanmition", new RALREVANDeskInfo(action, AnmiName.chipai));
                SendNotification("DdzPokerMediatorclearsendpokerbysite", action);
                SendNotification("DdzMenuMediatorshowusercalltextlabel", new TextInfo(action, TextInfo.buchu));
            }
            else
            {
                // A play needs four ';' fields. For example, "03,4,5;2;7;0" gives seat 0, cards
                // "3,4,5", paixing 2, daxiao 7 and zhadan 0; zhadan 1 sets the sound's last flag.
                string[] subArr = strCmd.Split(new char[] { ';' });
                int paixing = int.Parse(subArr[1]);
                int daxiao = int.Parse(subArr[2]);
                int zhadan = int.Parse(subArr[3]);
                string cardStr = subArr[0].Substring(1);
                SendNotification("DdzPokerMediatorshowsendpokers", new PokerInfo(action, cardStr, paixing));
                string[] cardArr = cardStr.Split(new char[] { ',' });
                // The seat's card count drops by the number of cards played. For example, 17 minus
                // "3,4,5" leaves 14. UpdateCards sets this count.
                ddzproxy.cardNum[action] = ddzproxy.cardNum[action] - cardArr.Length;
                // The seat that played plays chupai and the other two play chipai.
                for (int i = 0; i < 3; i++)
                {
                    AnmiName anmi = AnmiName.Idle;
                    if (i != action)
                    {
                        anmi = AnmiName.chipai;
                    }
                    else
                    {
                        anmi = AnmiName.chupai;
                    }
                    SendNotification("DdzDeskMediatorplayherpanmition", new RALREVANDeskInfo(i, anmi));
                }
                if (action == 0)
                {
                    // When the local count reaches exactly 0, the hand background is hidden and
                    // "Q" is sent, and only then is the hand rebuilt.
                    if (ddzproxy.cardNum[0] == 0)
                    {
                        SendNotification("DdzHandPokerMediatorsetmypokerbg", false);
                        ElteNo.GameHall.GameClient.sendPlayAction("Q");
                    }
                    RALREVANPokerManager.instance.UpdateMyHandPokerByMySelf();
                }
                DalroRiaSoundHelper.instance.PlayCardSound(paixing, daxiao, action, (zhadan == 1));
            }
        }

        /// <summary>
        /// 解析斗地主是否托管指令 0 未托管 1 已托管
        /// </summary>
        /// <param name="msg"></param>
        public override void AutoPlayState(string msg)
        {
            // Only the first character is read: '0' turns auto-play off, '1' turns it on, and
            // anything else changes nothing.
            if (msg[0] == '0')
            {
                SendNotification("DdzMenuMediatorshoworhidecancertuoguan", false);
                ddzproxy.IsTuoGuanIng = false;
            }
            else if (msg[0] == '1')
            {
                SendNotification("DdzMenuMediatorshoworhidecancertuoguan", true);
                ddzproxy.IsTuoGuanIng = true;
            }
        }

        /// <summary>
        /// 解析胡以外的牌型展示
        /// </summary>
        /// <param name="cmd"></param>
        public override void CardShape(string cmd)
        {
            // The command is passed as an object to a delayed call, which runs DelayExcueCommandV
            // after 0.5 seconds.
            BririBex.CoroutineManager.Instance.Play(0.5f, DelayExcueCommandV, cmd);
        }
        /// <summary>
        /// Clears the whole table the same way as DealCards, then shows the cards passed in.
        /// </summary>
        private void DelayExcueCommandV(object cmd)
        {
            SendNotification("DdzHandPokerMediatorsetmypokerbg", false);
            SendNotification("DdzMenuMediatorsettopinfoactive", true);
            SendNotification("DdzPokerMediatorsettopdipaiactive", false);
            SendNotification("DdzMenuMediatorshoworhidecancertuoguan", false);
            DalroRiaSoundHelper.instance.StopDdzBkMusic();
            for (int i = 0; i < 3; i++)
            {
                SendNotification("DdzDeskMediatorplayherpanmition", new RALREVANDeskInfo(i, AnmiName.Idle));
                SendNotification("DdzMenuMediatorshowusercalltextlabel", new TextInfo(i, string.Empty));
                SendNotification("DdzMenuMediatorshowchuaiorfanchuailabel", -1);
                SendNotification("DdzMenuMediatorshowtimeclock", new TimeInfo(i, -1.0f, false));
                SendNotification("DdzDeskMediatorshowbaojingdeng", new RALREVANDeskInfo(i, false));
            }
            for (int i = 0; i < 3; i++)
            {
                SendNotification("DdzPokerMediatorclearsendpokerbysite", i);
            }
            SendNotification("DdzHandPokerMediatorclearmyhandpoker");
            SendNotification("DdzPokerMediatorcleardipai");
            SendNotification("DdzPokerMediatorshowlastcards", cmd);
            SendNotification("DdzMenuMediatorshoworhidecancertuoguan", false);
            for (int i = 0; i < 3; i++)
            {
                SendNotification("DdzDeskMediatorshowshineanmition", new RALREVANDeskInfo(i, false));
            }
        }

        /// <summary>
        /// 解析结算底牌指令
        /// </summary>
        /// <param name="str"></param>
        public override void Settlement(string str)
        {
            // IsCallFinish drops at once, while the scores follow 0.5 seconds later in
            // DelayExcueCommandL.
            SendNotification("DdzMenuMediatorchangetodipai");
            BririBex.CoroutineManager.Instance.Play(0.5f, DelayExcueCommandL, str);
            ddzproxy.IsCallFinish = false;
        }
        public virtual void DelayExcueCommandL(object msg)
        {
            // The first character is the digit wind, and the rest splits on ','. wincompare holds
            // that digit plus arr[0] to arr[6], so arr needs at least seven entries.
            string str = msg as string;
            SendNotification("InterestingMediatorBouncePage");
            ddzproxy._nSetHeroHeadCount = 0;
            RALREVANPokerManager.instance.jCount= 0;
            string[] arr = str.Substring(1).Split(new char[] { ',' });
            int wind = str[0] - 48;
            string[] wincompare = new string[8];
            for (int i = 0; i < wincompare.Length; i++)
            {
                if (i == 0)
                {
                    wincompare[i] = str[0].ToString();
                }
                else
                {
                    wincompare[i] = arr[i - 1];
                }
            }
            Main.instance.StartCoroutine(PlayLook(-1));
            // arr[0] to arr[2] are seat scores. A positive score plays shengli. With wind 1, a
            // zero score plays shengli for the landlord and shibai for the others; with any other
            // wind it plays nothing. A negative score plays shibai only for non-landlords.
            for (int i = 0; i < 3; i++)
            {
                // Example: wind 1, landlord 0, scores "0,-2,5". Seat 0 plays shengli, seat 1
                // shibai and seat 2 shengli.
                int sc = int.Parse(arr[i]);
                if (sc > 0)
                {
                    SendNotification("DdzDeskMediatorplayherpanmition", new RALREVANDeskInfo(i, AnmiName.shengli));
                }
                else if (sc == 0)
                {
                    if (i == ddzproxy.NDizhuSite && wind == 1)
                    {
                            SendNotification("DdzDeskMediatorplayherpanmition", new RALREVANDeskInfo(i, AnmiName.shengli));
                    }
                    else if (i != ddzproxy.NDizhuSite && wind == 1)
                    {
                            SendNotification("DdzDeskMediatorplayherpanmition", new RALREVANDeskInfo(i, AnmiName.shibai));
                    }
                }
                else if (ddzproxy.NDizhuSite != i)
                {
                        SendNotification("DdzDeskMediatorplayherpanmition", new RALREVANDeskInfo(i, AnmiName.shibai));
                }
                SendNotification("DdzDeskMediatorshowbaojingdeng", new RALREVANDeskInfo(i, false));
            }
            SendNotification("DdzSettlementMediatorshowsettlementscore", wincompare);
            ddzproxy.IsShowDipai = false;
            // Auto-play and the extra-card flag are cleared after every settlement.
            ddzproxy.IsTuoGuanIng = false;
            SendNotification("DdzDeskMediatorhidealldizhuicon");
            SendNotification("openluckybox", LuckyType.Hide);
            SendNotification("DdzMenuMediatorupdatedifen", string.Empty);
            SendNotification("DdzMenuMediatorupdatebeishu", string.Empty);
            SendNotification("PlayerCareMediatorhide card");
        }

        /// <summary>
        /// 斗地主更新牌的分组对应
        /// </summary>
        /// <param name="cmd"></param>
        public override void UpdateCards(string cmd)
        {
            // Fields split on ';' are per-seat counts, and any "-1" field is skipped. A command
            // without ';' only refreshes the recorder and the flag below.
            SendNotification("DdzMenuMediatorsetrecorderdata");
            string str = cmd;
            if (!string.IsNullOrEmpty(str) && str.Contains(";"))
            {
                string[] arr = str.Split(new char[] { ';' });
                for (int i = 0; i < arr.Length; i++)
                {
                    if (arr[i].ToString() != "-1")
                    {
                        // Field 0 is the local hand as a comma list, and its count is the number
                        // of parts. For example, "3,4,5;17;16" gives cardNum [3, 17, 16].
                        if (i == 0)
                        {
                            if (arr[i] == "0") // 服务端Bug 当显示3张地主牌需过的时候 会把地主牌也一起算上 目前强制不算
                            {
                                ddzproxy.cardNum[i] = 0;
                            }
                            else
                            {
                                ddzproxy.cardNum[i] = arr[i].Split(new char[] { ',' }).Length;
                            }
                            SendNotification("DdzHandPokerMediatorupdatecards", arr[i]);
                            SendNotification("DdzHandPokerMediatorsetmypokerbg", true);
                        }
                        else
                        {
                            // Other fields are plain numbers. The same count goes into cardNum,
                            // into playerLastCardCount at seat - 1, and into display index seat -
                            // 1.
                            int count = System.Convert.ToInt32(arr[i]);
                            ddzproxy.cardNum[i] = count;
                            RALREVANPokerManager.instance.playerLastCardCount[i - 1] = count;
                            SendNotification("DdzDeskMediatorsetpokernumner", new RALREVANDeskInfo(i - 1, count));
                        }
                    }
                }
            }
            // Runs whatever the input was.
            RALREVANPokerManager.instance.SetCommonPokerFlagSecure();
        }
        /// <summary>
        /// 解析进入游戏精彩中途返回界面
        /// </summary>
        /// <param name="msg"></param>
        public override void Restitution(string msg)
        {
            // The first character is dropped and the rest splits on ';'. arr[0] is the landlord or
            // "-1", arr[3] and arr[4] are the scores, arr[5] holds the extra cards, arr[6..8] each
            // seat's last play, arr[9] and arr[10] the challenge seats, and arr[11] onward the
            // bids. At least eleven fields are needed.
            string strCmd = msg.Substring(1);
            SendNotification("BubbleMediatorhide disconnection tip");
            // Locks under "recoverygame", which WaitUnlock releases at the end of this method.
            SSWYUILoading.Instance.Show("recoverygame");
            SSWYUILoading.Instance.ShowLodingLable(RALREVANTextManager.Instance.GetByID("230005"));
            SSWYUIMask.Instance.Lock("recoverygame", MaskDepthEnum.LockDepth);
            if (DalroRiaSettmentScript.Instance != null)
                DalroRiaSettmentScript.Instance.Stop();
            SendNotification("DdzMenuMediatorhidechupaibuttons");
            SendNotification("DdzMenuMediatorhide chuai button");
            SendNotification("DdzMenuMediatorhide fan chuai button");
            SendNotification("DdzMenuMediatorhide jiaofen button");
            SendNotification("DdzMenuMediatorHIDEYAOBUQIBTN");

            for (int i = 0; i < 3; i++)
            {
                SendNotification("DdzMenuMediatorshowtimeclock", new TimeInfo(i, -1.0f, false));
                SendNotification("DdzMenuMediatorshowusercalltextlabel", new TextInfo(i, string.Empty));
                SendNotification("DdzPokerMediatorclearsendpokerbysite", i);
            }
            SendNotification("openluckybox", LuckyType.Open);
            SendNotification("openluckybox", LuckyType.Update);
            SendNotification("open funny view");
            SendNotification("DdzMenuMediatorsetbuttonexittoggleactive", true);
            TableSite site = ElteNo.GameHall.GameClient.getMyPlaySite();
            // The exit toggle is checked only when g_end_action is 3, the same rule End uses.
            if (site != null && site.g_end_action == 3)
            {
                SendNotification("DdzMenuMediatorsetbtntoggleexitstate", true);
            }
            else
            {
                SendNotification("DdzMenuMediatorsetbtntoggleexitstate", false);
            }
            string[] arr = strCmd.Split(new char[] { ';' });
            // With no landlord yet, the heads and landlord icons are reset and the bidding layout
            // is kept.
            if (arr[0] == "-1")
            {
                ddzproxy.IsCallFinish = false;
                ddzproxy._nSetHeroHeadCount = 0;
                SendNotification("DdzDeskMediatorhidealldizhuicon");
                for (int i = 0; i < 3; i++)
                {
                    SendNotification("DdzDeskMediatorsetnomalhead", i);
                }
                SendNotification("DdzMenuMediatorsettopinfoactive", true);
                SendNotification("DdzPokerMediatorsettopdipaiactive", false);
            }
            else
            {
                // With a landlord, the head is set without animation and the counter becomes 1, so
                // a later GetCard skips the change effect. The bubble index also advances, so
                // DealCards will not pop it again.
                int nsite = int.Parse(arr[0]);
                ddzproxy.NDizhuSite = nsite;
                RALREVANPokerManager.instance.jCount = 0;
                SendNotification("DdzDeskMediatorsetheroheadnoanmation", nsite);
                SendNotification("DdzDeskMediatorshowdizhuicon", new RALREVANDeskInfo(nsite, true));
                ddzproxy.ShouDuihuanHuafeiQipaoIndex++;
                ddzproxy._nSetHeroHeadCount = 1;
                ddzproxy.IsCallFinish = true;
            }

            string[] mulriple = new string[] { arr[3], arr[4] };
            // Indexes 3 and 4 are crossed on purpose: arr[4] is the base score and arr[3] the
            // multiplier, in the same order as DealCommandsY.
            SendNotification("DdzMenuMediatorupdatedifen", mulriple[1]);
            SendNotification("DdzMenuMediatorupdatebeishu", mulriple[0]);
            // Extra cards count as revealed only when there are exactly three and the first parses
            // above 0. This flag decides whether the challenge labels are restored.
            bool dipaishanchu = false;
            string[] dipaicards = arr[5].Split(new char[] { ',' });
            if (dipaicards.Length == 3 && int.Parse(dipaicards[0]) > 0)
            {
                SendNotification("DdzMenuMediatorsettopinfoactive", false);
                SendNotification("DdzPokerMediatorsettopdipaiactive", true);
                SendNotification("DdzPokerMediatorupdatedipaiwithoutanmition", dipaicards);
                dipaishanchu = true;
            }
            else
            {
                SendNotification("DdzPokerMediatorshowdipaiback");
            }
            // ShowUserTalk lowers cardNum[0] by the recovered local play, so UpdateCards must have
            // set the full count before this.
            ShowUserTalk(arr);
            int chuaiSite = int.Parse(arr[9]);
            SendNotification("DdzDeskMediatorshowchuaiorfanchuaiicons", new RALREVANDeskInfo(chuaiSite, 0, true));
            int fanchuaiSite = int.Parse(arr[10]);
            SendNotification("DdzDeskMediatorshowchuaiorfanchuaiicons", new RALREVANDeskInfo(fanchuaiSite, 1, true));
            ShowUserTalkInJiaofenState(arr, dipaishanchu);
            //解析进入游戏是在出牌牌局中重新获取出牌倒记时和思考时间
            for (int i = 0; i < 3; i++)
            {
                // Seats still holding cards play chipai; this reads cardNum as UpdateCards and
                // ShowUserTalk left it.
                if (ddzproxy.cardNum[i] > 0)
                {
                    SendNotification("DdzDeskMediatorplayherpanmition", new RALREVANDeskInfo(i, AnmiName.chipai));
                }
            }
            DalroRiaSoundHelper.instance.PlayBgMusic();
            SendNotification("DdzMenuMediatorshowwaitting", string.Empty);
            SendNotification("DdzMenuMediatorsetrecorderdata");
            // Releases both the load lock and the recovery lock after 0.5 seconds, giving the
            // restored view time to settle.
            Main.instance.StartCoroutine(WaitUnlock());
        }
        /// <summary>
        /// Challenge labels are restored only while the extra cards are hidden. Fields from 11
        /// onward are bids for seat i - 11: with 14 fields, arr[11..13] map to seats 0 to 2, and
        /// each non-"-1" value indexes TextInfo.jiaofen.
        /// </summary>
        private void ShowUserTalkInJiaofenState(string[] operArr, bool isjiaofenover)
        {
            if (isjiaofenover == false)
            {
                int chuaiSite = int.Parse(operArr[9]);
                int fanchuaiSite = int.Parse(operArr[10]);
                if (chuaiSite != -1)
                {
                    SendNotification("DdzMenuMediatorshowusercalltextlabel", new TextInfo(chuaiSite, TextInfo.chuai[1]));
                }
                if (fanchuaiSite != -1)
                {
                    SendNotification("DdzMenuMediatorshowusercalltextlabel", new TextInfo(fanchuaiSite, TextInfo.fanchuai[1]));
                }
            }
            if (operArr.Length > 11)
            {
                for (int i = 11; i < operArr.Length; i++)
                {
                    if (operArr[i] != "-1")
                    {
                        int jiaofen = int.Parse(operArr[i]);
                        SendNotification("DdzMenuMediatorshowusercalltextlabel", new TextInfo(i - 11, TextInfo.jiaofen[jiaofen]));
                    }
                }
            }
        }

        /// <summary>
        /// 等待解锁
        /// </summary>
        /// <returns></returns>
        IEnumerator WaitUnlock()
        {
            // The unlock order doesn't matter here; all four calls name keys that other paths may
            // also have set.
            yield return new WaitForSeconds(0.5F);
            SSWYUIMask.Instance.UnLock("DdzbarGamebase");
            SSWYUILoading.Instance.Hide("DdzbarGamebase");
            SSWYUILoading.Instance.Hide("recoverygame");
            SSWYUIMask.Instance.UnLock("recoverygame");
            yield break;
        }
        /// <summary>
        /// 解析进场显示玩家出的牌指令
        /// </summary>
        /// <param name="operArr"></param>
        private void ShowUserTalk(string[] operArr)
        {
            // arr[6], arr[7] and arr[8] are seats 0, 1 and 2. "-1" shows the buchu label, "-2"
            // shows nothing, and anything else is a card list.
            for (int i = 0; i < 3; i++)
            {
                int cardinfoIndex = 6 + i;
                string cards = operArr[cardinfoIndex];
                if (cards == "-1")
                {
                    SendNotification("DdzMenuMediatorshowusercalltextlabel", new TextInfo(i, TextInfo.buchu));
                }
                if ((cards != "-2") && (cards != "-1"))
                {
                    SendNotification("DdzPokerMediatorshowsendpokers", new PokerInfo(i, cards));
                    // For the local seat, the hand is rebuilt and the count lowered by the number
                    // of cards played. Reaching exactly 0 sends "Q", as in PlayCard.
                    if (i == 0)//我的牌 由牌池自动获取
                    {
                        RALREVANPokerManager.instance.UpdateMyHandPokerByMySelf();
                        string[] tmparrayStr = cards.Split(new char[] { ',' });
                        // The local hand count is reduced by the recovered play, so it must
                        // already hold the full count from UpdateCards when this runs.
                        ddzproxy.cardNum[0] = ddzproxy.cardNum[0] - tmparrayStr.Length;
                        if (ddzproxy.cardNum[0] == 0)
                        {
                            SendNotification("DdzHandPokerMediatorsetmypokerbg", false);
                            ElteNo.GameHall.GameClient.sendPlayAction("Q");
                        }
                    }
                }
            }
        }
        // ------加载流程方法 E N D------

        //---以下为牌池这边可能用到的几个分发消息的方法---
        /// <summary>
        /// 解析加倍
        /// </summary>
        /// <param name="cmd"></param>
        public override void DealCommandsY(string cmd) //刷新倍数
        {
            // Field order is multiplier then base score. For example, "3,100" sets base score
            // "100" and multiplier "3", the same crossing that Restitution uses.
            string msg = cmd;
            string[] multiple = msg.Split(new char[] { ',' });
            SendNotification("DdzMenuMediatorupdatedifen", multiple[1]);
            SendNotification("DdzMenuMediatorupdatebeishu", multiple[0]);
        }

        /// <summary>
        /// 解析点击优先牌
        /// </summary>
        /// <param name="cmd"></param>
        public override void DealCommandsP(string cmd)
        {
            // Returns without effect on an empty command or an empty or missing hand; otherwise
            // positions are reset before the clicked cards are raised.
            var msg = cmd;
            if (msg.Equals(string.Empty))
            {
                return;
            }
            if (RALREVANPokerManager.instance.lMyPoker == null || RALREVANPokerManager.instance.lMyPoker.Count == 0)
            {
                return;
            }
            SendNotification("DdzHandPokerMediatorrestmypokerposition");
            SendNotification("DdzHandPokerMediatorupdateclickpokers", msg);

        }
        public override void Task(string cmd)
        {
        }

        /// <summary>
        /// 游戏异常中途断开
        /// </summary>
        public override void RecoveryGame()
        {
            // Locks under "recoverygame". In this class it is released by WaitUnlock,
            // ShowEmptyDesk or BackLoginUnLoad.
            SSWYUILoading.Instance.Show("recoverygame");
            SSWYUILoading.Instance.ShowLodingLable(RALREVANTextManager.Instance.GetByID("230005"));
            SSWYUIMask.Instance.Lock("recoverygame", MaskDepthEnum.LockDepth);
        }

        /// <summary>
        /// 游戏结束中途返回
        /// </summary>
        /// <param name="arrayList"></param>
        public override void RecoveryGameAtEnd(ArrayList arrayList)
        {
            // The list is ignored; a recovery at the end of a game just clears the table.
            CleatTable();
        }

        /// <summary>
        /// ShowEmptyDesk ends by hiding the empty-desk menus, so the true sent after it is the
        /// state that remains.
        /// </summary>
        public override void CleatTable()
        {
            ShowEmptyDesk();
            SendNotification("DdzMenuMediatorshowemptydeskmens", true);
            SendNotification("ChallengTaskMediatorsettaskbarenable", false);
            SendNotification("AlertMediatorhideautotweenalert");
            
        }

        public override void ShowEmptyDesk()
        {
            if (ddzproxy.IsEmptyDesk == false)
            {
                // 非空桌是需要 计算是否真的自动开始 非重新获取获取初始化信息
                TableMessageEvent.InitMessage();
            }
            // Both send flags are set so no deal is treated as in progress on the empty table.
            RALREVANPokerManager pm = RALREVANPokerManager.instance;
            pm.isSendOver = true;
            pm.isSendPoker = false;
            // All seat markers go to -1 and all flags to false, so the next round's handlers start
            // from a blank state.
            ddzproxy.IsEmptyDesk = true;
            ddzproxy.IsShowDipai = false;
            ddzproxy.NChuaiSite = -1;
            ddzproxy.NDizhuSite = -1;
            ddzproxy.IsTuoGuanIng = false;
            ddzproxy.IsYaobuqi = false;
            ddzproxy.NWhichtalk = -1;
            GameRoom game = ElteNo.CBase.GameClient.GetCurGameRoom();
            SendNotification("DdzMenuMediatorupdatedifen", XDataMessage.m_GameClient.onebase_score.ToString());
            SendNotification("DdzMenuMediatorupdatebeishu", "1");
            SendNotification("DdzDeskMediatorsetpokernumner", new RALREVANDeskInfo(0, -1));
            SendNotification("DdzDeskMediatorsetpokernumner", new RALREVANDeskInfo(1, -1));
            SendNotification("DdzHandPokerMediatorsetmypokerbg", false);
            SendNotification("DdzMenuMediatorhidechupaibuttons");
            SendNotification("DdzMenuMediatorhide chuai button");
            SendNotification("DdzMenuMediatorhide fan chuai button");
            SendNotification("DdzMenuMediatorhide jiaofen button");
            SendNotification("DdzMenuMediatorHIDEYAOBUQIBTN");
            SendNotification("DdzDeskMediatorhideallchuaiorfanhcuaiicons");
            SendNotification("DdzDeskMediatorhidealldizhuicon");
            SendNotification("DdzPokerMediatorcleardipai");
            SendNotification("DdzHandPokerMediatorclearmyhandpoker");

            SendNotification("DdzMenuMediatorshoworhidecancertuoguan", false);
            SendNotification("DdzDeskMediatorsetbtninstertingactive", true);
            SendNotification("LuckBoxMediatorsetbtnboxenable", true);
            SendNotification("LuckBoxMediatorsetbtnduihuanhuafeialpha", true);
            SendNotification("DdzMenuMediatorshowemptydeskmens", false);
            SendNotification("DdzSettlementMediatorclosesettlement");
            for (int i = 0; i < 3; i++)
            {
                SendNotification("DdzPokerMediatorclearsendpokerbysite", i);
                SendNotification("DdzDeskMediatorsetnomalhead", i);
                SendNotification("DdzDeskMediatorplayherpanmition", new RALREVANDeskInfo(i, AnmiName.Idle));
                SendNotification("DdzMenuMediatorshowusercalltextlabel", new TextInfo(i, string.Empty));
                SendNotification("DdzMenuMediatorshowtimeclock", new TimeInfo(i, -1.0f, false));
                SendNotification("DdzDeskMediatorshowshineanmition", new RALREVANDeskInfo(i, false));
                SendNotification("DdzDeskMediatorshowbaojingdeng", new RALREVANDeskInfo(i, false));
                // -1 means no count known; CardEvent's check for 0 or fewer treats it as no cards.
                ddzproxy.cardNum[i] = -1;
            }
            SendNotification("DdzMenuMediatorshowchuaiorfanchuailabel", -1);
            SendNotification("DdzMenuMediatorsettopinfoactive", true);
            SendNotification("DdzPokerMediatorsettopdipaiactive", false);
            SendNotification("DdzMenuMediatorsetbtntoggleexitstate", false);
            SendNotification("DdzMenuMediatorsetbuttonexittoggleactive", false);
            // Seats 1 and 2 lose their figures and names; seat 0 is the local player and stays.
            SendNotification("DdzDeskMediatorshow persion", new RALREVANDeskInfo(1, false));
            SendNotification("DdzDeskMediatorshow other person name", new RALREVANDeskInfo(1, string.Empty));
            SendNotification("DdzDeskMediatorshow persion", new RALREVANDeskInfo(2, false));
            SendNotification("DdzDeskMediatorshow other person name", new RALREVANDeskInfo(2, string.Empty));
            // These two display counts were set to -1 above and end at 0.
            SendNotification("DdzDeskMediatorsetpokernumner", new RALREVANDeskInfo(0, 0));
            SendNotification("DdzDeskMediatorsetpokernumner", new RALREVANDeskInfo(1, 0));
            SendNotification("DdzMenuMediatorshowwaitting", string.Empty);
            // Releases both the load lock and the recovery lock, so clearing the table never
            // leaves the screen masked.
            SSWYUIMask.Instance.UnLock("DdzbarGamebase");
            SSWYUILoading.Instance.Hide("DdzbarGamebase");
            SSWYUILoading.Instance.Hide("recoverygame");
            SSWYUIMask.Instance.UnLock("recoverygame");
            // Music is stopped only in a room that is not a match room; with no room it keeps
            // playing.
            if (game != null)
            {
                if (game.IsMatchRoom() == false)
                {
                    DalroRiaSoundHelper.instance.StopDdzBkMusic();
                }
            }
            SendNotification("DdzMenuMediatorshowwaitting", string.Empty);
            GameFacade.Instance.SendNotification("DdzDeskMediatorupdatemybean");
            GameFacade.Instance.SendNotification("DdzDeskMediatorupdatemycrab");
            if (DalroRiaSettmentScript.Instance != null)
                DalroRiaSettmentScript.Instance.Stop();
            SendNotification("PlayerCareMediatorhide card");
        }


        /// <summary>
        /// Code 6 clears the table. Codes 0, 3, 4, 7 and 8 show err_msg as a 2 second alert, and
        /// any other code does nothing.
        /// </summary>
        public override void TakeInCallBack(int tableid, int err_code, string err_msg)
        {
            // Code 6 forces a full clear. IsEmptyDesk is set to false first, so ShowEmptyDesk
            // also resets the start check.
            if (err_code == 6)
            {
                ddzproxy.IsEmptyDesk = false;
                CleatTable();
            }
            if ((err_code == 4) || (err_code == 0) || (err_code == 3))
            {
                BririBex.GameFacade.Instance.SendNotification("deal auto tween alert", new RALREVANAlertTweenInfo(err_msg, 2f, MsgType.Nomal));
            }
            if ((err_code == 7) || (err_code == 8))
            {
                BririBex.GameFacade.Instance.SendNotification("deal auto tween alert", new RALREVANAlertTweenInfo(err_msg, 2f, MsgType.Nomal));
            }
        }
        /// <summary>
        /// msg[0] and msg[1] must both be digits, or Convert.ToInt32 throws a FormatException. Only
        /// the second digit is acted on: 4 shows text "230004" for 2 seconds.
        /// </summary>
        public override void NetWork(string msg)
        {
            char charCh;
            charCh = msg[0];
            int type = System.Convert.ToInt32(charCh.ToString());
            char charCh2;
            charCh2 = msg[1];
            int id = System.Convert.ToInt32(charCh2.ToString());
            if (id == 4)
            {
                BririBex.GameFacade.Instance.SendNotification("deal auto tween alert", new RALREVANAlertTweenInfo(RALREVANTextManager.Instance.GetByID("230004"), 2f, MsgType.Nomal));
            }
        }
        public override void NetWorkDelayNotify(string state) //断开连接提示
        {
            // "1" shows the alert and hides the disconnection tip, "2" shows the waiting text, and
            // "0" or any other value does nothing.
            if (state == "1")
            {
                BririBex.GameFacade.Instance.SendNotification("deal auto tween alert", new RALREVANAlertTweenInfo(RALREVANTextManager.Instance.GetByID("230004"), 2f, MsgType.Nomal));
                BririBex.GameFacade.Instance.SendNotification("BubbleMediatorhide disconnection tip");
            }
            else if (state == "0")
            {

            }
            else if (state == "2")
            {
                SendNotification("DdzMenuMediatorshowwaitting", "  新桌匹配中...");
            }
        }
        public override void ReConnectCallBack(int state)
        {

        }
        public override void LuckBoxCallBack()
        {

        }
        /// <summary>
        /// The crab count is not used; the tips are shown the same way as for an award.
        /// </summary>
        public override void LuckBoxCrabCallBack(int count)
        {
            SendNotification("DdzMenuMediatorshowgetcrabtips");
        }
        public override void LuckBoxAwardCallBack()
        {
            SendNotification("DdzMenuMediatorshowgetcrabtips");
        }
        /// <summary>
        /// Sends "F" plus the id to the server, then plays the sound and shows the text on seat 0,
        /// the local seat. The proxy cast is not null-checked, so "InterestingProxy" must be
        /// registered.
        /// </summary>
        public override void InterestingTranslate(string id)
        {
            ElteNo.GameHall.GameClient.sendPlayAction("F" + id);
            DalroRiaSoundHelper.instance.PlayInsterTingSound(id, 0);
            RALREVANInterestingPController interestingProxy = Facade.RetrieveProxy("InterestingProxy") as RALREVANInterestingPController;
            string nText = interestingProxy.GetInterestringText(id);
            SendNotification("DdzMenuMediatorshowintertinglabel", new HeroInfo(0, nText));
        }


        public override void InterestingPlay(string msg)
        {
            // The first character is the seat digit and the rest is the id. For example, "2105"
            // shows id "105" on seat 2.
            int nSite = msg[0] - '0';
            string strInterestId = msg.Substring(1);
            RALREVANInterestingPController interestingProxy = Facade.RetrieveProxy("InterestingProxy") as RALREVANInterestingPController;
            string nText = interestingProxy.GetInterestringText(strInterestId);
            DalroRiaSoundHelper.instance.PlayInsterTingSound(strInterestId, nSite);
            SendNotification("DdzMenuMediatorshowintertinglabel", new HeroInfo(nSite, nText));
        }

        /// <summary>
        /// 弹出提示 等待异常恢复
        /// </summary>
        public override void DisConnect()
        {
            // Locks under the "newwork" key; in this class only BackLoginUnLoad releases it.
            SSWYUILoading.Instance.Show("newwork");
            SSWYUIMask.Instance.Lock("newwork", MaskDepthEnum.LockDepth);
            SSWYUILoading.Instance.ShowLodingLable(RALREVANTextManager.Instance.GetByID("230003"));
        }
        public override void GameEnd(List<string> list)
        {
        }
        public override void BackLobby()
        {
            // Logs out of the game room before sending the destroy notification.
            XDataMessage.m_GameClient.LogoutGameRoom();
            SendNotification("destorygamereresource");
        }
        public override void BackLoginUnLoad()
        {
            // Releases all three lock keys used in this class and resets every proxy field, so the
            // next load starts clean.
            SendNotification("AlertMediatorhideautotweenalert");
            TableMessageEvent.InitSceneComplete = false;
            RALREVANGamePController gameProxy = Facade.RetrieveProxy("GameProxy") as RALREVANGamePController;
            gameProxy.IsWaiting = false;
            SendNotification("AlertMediatorhidegetcrabeffect");
            DalroRiaSoundHelper.instance.StopDdzBkMusic();
            SSWYUILoading.Instance.Hide("newwork");
            SSWYUIMask.Instance.UnLock("newwork");
            SSWYUIMask.Instance.UnLock("DdzbarGamebase");
            SSWYUILoading.Instance.Hide("DdzbarGamebase");
            SSWYUILoading.Instance.Hide("recoverygame");
            SSWYUIMask.Instance.UnLock("recoverygame");
            ddzproxy.IsEmptyDesk = false;
            ddzproxy.NChuaiSite = -1;
            ddzproxy.IsClickBgTop = false;
            ddzproxy.IsShowDipai = false;
            ddzproxy.IsSelecteExit = false;
            ddzproxy.IsTuoGuanIng = false;
            ddzproxy.NWhichtalk = -1;
            ddzproxy.IsYaobuqi = false;
            ddzproxy.ExpTime = 0.0f;
            // The bubble index goes back to 0, so the first DealCards after re-entry shows the
            // bubble again.
            ddzproxy.ShouDuihuanHuafeiQipaoIndex = 0;
            ddzproxy.TotalTime = 1;
            for (int i = 0; i < 3; i++)
            {
                ddzproxy.cardNum[i] = -1;
            }
            // The lists are cleared but kept, so a later deal refills them in place.
            RALREVANPokerManager.instance.lMyPoker.Clear();
            RALREVANPokerManager.instance.lpokerMySend.Clear();
            RALREVANPokerManager.instance.lpokerp1send.Clear();
            RALREVANPokerManager.instance.lpokerp2send.Clear();
            // The parts are destroyed in a coroutine; UnLoadFinish reports false until it
            // completes.
            Main.instance.StartCoroutine(UnLoad());
        }
        private IEnumerator UnLoad()
        {
            // The flag is false until two frames after the destroy notifications.
            // UnLoadFinish reports it, so callers wait for the parts to be torn down.
            _unloadFinish = false;
            SendNotification("DdzDeskMediatordestroy");
            SendNotification("DdzPokerMediatordestroy");
            SendNotification("DdzMenuMediatordestroy");
            SendNotification("DdzSettlementMediatordestroy");
            SendNotification("DdzHandPokerMediatordestroy");
            SendNotification("PlayerCareMediatordestroy");
            SendNotification("BubbleMediatordestroy");
            SendNotification("InterestingMediatorDestroy");
            SendNotification("LuckBoxMediatordestroy");
            SendNotification("ChallengTaskMediatordestroy");
            yield return null;
            yield return null;
            _unloadFinish = true;
            yield break;
        }

        public override void ExitGameTable()
        {
            // IsEmptyDesk is set to false first so that leaving the table also resets the server
            // start check in ShowEmptyDesk.
            ddzproxy.IsEmptyDesk = false;
            CleatTable();
        }

        public override void UpdatePlayTime(float time)
        {
            // Subtracts each reported time. From 0 after BackLoginUnLoad, a 0.5 call leaves -0.5,
            // and the value is not clamped.
            ddzproxy.ExpTime -= time;
        }
        public override void UpdateAndroidBattery(string values) //电池电量
        {
            // float.Parse uses the current culture, so the decimal separator in values must match
            // it.
            float value = float.Parse(values);
            SendNotification("DdzMenuMediatorupdatebattery", value);
        }

        public override void SetEmptyTableButtons(bool flag)
        {
            SendNotification("DdzMenuMediatorshowemptydeskmens", flag);
        }

        public override void UpdateMyInfo()
        {
            SendNotification("DdzDeskMediatorupdatemybean");
            SendNotification("DdzDeskMediatorupdatemycrab");
        }
        public override void UsedProps(int siteFrom, int siteTo, int type, int count)
        {
            RALREVANPropVo propVo = null;
            // The prop's last flag is false only when both seats are above 0. For example, 1 to 2
            // gives false, while 0 to 2 gives true.
            if (siteFrom > 0 && siteTo > 0)
            {
                propVo = new RALREVANPropVo(siteFrom, siteTo, type, count, false);
            }
            else
            {
                propVo = new RALREVANPropVo(siteFrom, siteTo, type, count, true);
            }
            SendNotification("PlayerCareMediatorshow prop effect", propVo);
            // The local bean count is refreshed after every prop, whoever used it.
            SendNotification("DdzDeskMediatorupdatemybean");
        }

        public override bool UnLoadFinish()
        {
            // Callers poll this after BackLoginUnLoad to know the parts have been torn down.
            return _unloadFinish;
        }
    }
}
