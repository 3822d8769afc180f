/*
 * Runs the animal-run game on top of RALREVANGameBase in two phases. Loading starts in Load with a
 * mask lock and audio loading. The audio callback records the two expected mediator names,
 * subscribes to their finish events and sends their load notifications. LoadFinish removes each
 * name as it reports, and the last one triggers Init, which marks the scene complete, shows the
 * luck box and releases the lock. After that, server commands are turned into notifications for
 * DaltaTiaMController. Static flags on BririBex.DaltaTiaPController are shared between both
 * classes: they block restarts during an animation and are reset on logout. Each member checks its
 * static bridge field first and, if set, routes the call to it.
 */
namespace DaltaTia
{
    using ElteNo.Animal;
    using TableWin = ElteNo.Animal.TableWin;
    using ElteNo.CBase;
    using ElteNo.GameHall;
    using PureMVC.Interfaces;
    using PureMVC.Patterns;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using TordaTia;
    using BririBex;
    using UnityEngine;
    using XLua;

    public class DaltaTiaPController : TordaTia.RALREVANGameBase
    {
        /// <summary>
        /// Names of the mediators still loading. It is filled by InitAssetsInfo and drained by
        /// LoadFinish, and Init runs once it is empty.
        /// </summary>
        protected List<string> _loadList = new List<string>();
        /// <summary>
        /// Static bridge fields, one per overridable member. When a field is null, that member's C#
        /// body runs.
        /// </summary>
        private static DelegateBridge _c__Hotfix0_ctor;
        private static DelegateBridge __Hotfix0_Load;
        private static DelegateBridge __Hotfix0_LoadAudioFinish;
        private static DelegateBridge __Hotfix0_InitAssetsInfo;
        private static DelegateBridge __Hotfix0_InitLoadCallBack;
        private static DelegateBridge __Hotfix0_LoadFinish;
        private static DelegateBridge __Hotfix0_LoadAssets;
        private static DelegateBridge __Hotfix0_Init;
        private static DelegateBridge __Hotfix0_Win;
        private static DelegateBridge __Hotfix0_End;
        private static DelegateBridge __Hotfix0_InitLoadList;
        private static DelegateBridge __Hotfix0_CardShape;
        private static DelegateBridge __Hotfix0_Settlement;
        private static DelegateBridge __Hotfix0_InitPlayerInfo;
        private static DelegateBridge __Hotfix0_WaitPeople;
        private static DelegateBridge __Hotfix0_DealCards;
        private static DelegateBridge __Hotfix0_UpdateCards;
        private static DelegateBridge __Hotfix0_CardEvent;
        private static DelegateBridge __Hotfix0_PlayCard;
        private static DelegateBridge __Hotfix0_GetCard;
        private static DelegateBridge __Hotfix0_AutoPlayState;
        private static DelegateBridge __Hotfix0_Restitution;
        private static DelegateBridge __Hotfix0_BackLobby;
        private static DelegateBridge __Hotfix0_BackLoginUnLoad;
        private static DelegateBridge __Hotfix0_SendExitGame;
        private static DelegateBridge __Hotfix0_ExitGameTable;
        private static DelegateBridge __Hotfix0_RecoveryGame;
        private static DelegateBridge __Hotfix0_CleatTable;
        private static DelegateBridge __Hotfix0_TakeInCallBack;
        private static DelegateBridge __Hotfix0_NetWorkDelayNotify;
        private static DelegateBridge __Hotfix0_ReConnectCallBack;
        private static DelegateBridge __Hotfix0_LuckBoxCallBack;
        private static DelegateBridge __Hotfix0_LuckBoxCrabCallBack;
        private static DelegateBridge __Hotfix0_LuckBoxAwardCallBack;
        private static DelegateBridge __Hotfix0_InterestingTranslate;
        private static DelegateBridge __Hotfix0_InterestingPlay;
        private static DelegateBridge __Hotfix0_DisConnect;
        private static DelegateBridge __Hotfix0_GameEnd;
        private static DelegateBridge __Hotfix0_DealCommandsH;
        private static DelegateBridge __Hotfix0_DealCommandsI;
        private static DelegateBridge __Hotfix0_DealCommandsY;
        private static DelegateBridge __Hotfix0_DealCommandsP;
        private static DelegateBridge __Hotfix0_RecoveryGameAtEnd;
        private static DelegateBridge __Hotfix0_UpdatePlayTime;
        private static DelegateBridge __Hotfix0_ShowEmptyDesk;

        public DaltaTiaPController()
        {
            DelegateBridge bridge = _c__Hotfix0_ctor;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp2(this);
            }
        }

        private void BaseSendExitGame()
        {
            base.SendExitGame();
        }

        [Obsolete("calls the obsolete LuckBoxCallBack of the base")]
        private void BaseLuckBoxCallBack()
        {
            base.LuckBoxCallBack();
        }

        public override void AutoPlayState(string msg)
        {
            DelegateBridge bridge = __Hotfix0_AutoPlayState;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp25(this, msg);
            }
        }

        public override void BackLobby()
        {
            DelegateBridge bridge = __Hotfix0_BackLobby;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp2(this);
            }
            else
            {
                // Leaving for the lobby only sends the resource-destroy notification, under the
                // name as spelled.
                base.SendNotification("destorygamereresource");
            }
        }

        public override void BackLoginUnLoad()
        {
            DelegateBridge bridge = __Hotfix0_BackLoginUnLoad;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp2(this);
            }
            else
            {
                // The cast uses "as", so if GameProxy is not registered as a
                // RALREVANGamePController, proxy is null and the next line throws
                // NullReferenceException.
                TordaTia.RALREVANGamePController proxy = base.Facade.RetrieveProxy("GameProxy") as TordaTia.RALREVANGamePController;
                proxy.IsWaiting = false;
                // Resets all three shared flags, so a later session starts with no animation
                // running, no win and no tip shown.
                BririBex.DaltaTiaPController.isGameAnimationPlay = false;
                BririBex.DaltaTiaPController.isGameWin = false;
                BririBex.DaltaTiaPController.bIsShowTip = false;
                // The game room is left before the two mediators are told to destroy their views.
                XDataMessage.m_GameClient.LogoutGameRoom();
                // DaltaTiaMController handles this by destroying its view and setting
                // ViewComponent to null.
                base.SendNotification("AnimalrunMediatordestroy");
                base.SendNotification("LuckBoxMediatordestroy");
                // Releases the mask lock under this name. The name differs from the
                // "AnimalrunMediatorload" lock taken in Load, so the two locks are separate.
                SSWYUIMask.Instance.UnLock("AnimalrunMediatordestroy");
                // Undoes the ForceKeepScreen = true set in Load.
                Main.instance.ForceKeepScreen = false;
                // Reverses the flag set in Init, marking the scene as no longer ready.
                TableMessageEvent.InitSceneComplete = false;
            }
        }

        public override void CardEvent(string cmd)
        {
            DelegateBridge bridge = __Hotfix0_CardEvent;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp25(this, cmd);
            }
            else
            {
            }
        }

        public override void CardShape(string cmd)
        {
            DelegateBridge bridge = __Hotfix0_CardShape;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp25(this, cmd);
            }
            else
            {
                // Set before the start notification goes out. While it stays true,
                // Restitution ignores restart commands; ButtonExit and
                // BackLoginUnLoad clear it.
                BririBex.DaltaTiaPController.isGameAnimationPlay = true;
                // The whole command is the body, and the mediator passes it to the view's Start.
                GameFacade.Instance.SendNotification("AnimalrunMediatorstart", cmd);
                LuckWheel luckWheel = ElteNo.CBase.GameClient.GetLuckWheel();
            }
        }

        public override void CleatTable()
        {
            DelegateBridge bridge = __Hotfix0_CleatTable;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp2(this);
            }
            else
            {
            }
        }

        public override void DealCards(string cmd)
        {
            DelegateBridge bridge = __Hotfix0_DealCards;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp25(this, cmd);
            }
            else
            {
                // Drops the first character before passing the command on. For example, "X1,2" is
                // sent as "1,2". An empty cmd makes Substring(1) throw
                // ArgumentOutOfRangeException.
                base.SendNotification("AnimalrunMediatorinit", cmd.Substring(1));
            }
        }

        public override void DealCommandsH(string cmd)
        {
            DelegateBridge bridge = __Hotfix0_DealCommandsH;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp25(this, cmd);
            }
            else
            {
            }
        }

        public override void DealCommandsI(string cmd)
        {
            DelegateBridge bridge = __Hotfix0_DealCommandsI;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp25(this, cmd);
            }
            else
            {
            }
        }

        public override void DealCommandsP(string cmd)
        {
            DelegateBridge bridge = __Hotfix0_DealCommandsP;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp25(this, cmd);
            }
            else
            {
            }
        }

        public override void DealCommandsY(string cmd)
        {
            DelegateBridge bridge = __Hotfix0_DealCommandsY;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp25(this, cmd);
            }
            else
            {
            }
        }

        public override void DisConnect()
        {
            DelegateBridge bridge = __Hotfix0_DisConnect;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp2(this);
            }
            else
            {
                // Shows the loading overlay and locks the mask under the same "newwork" name, with
                // label text looked up by text ID.
                SSWYUILoading.Instance.Show("newwork");
                SSWYUIMask.Instance.Lock("newwork", MaskDepthEnum.LockDepth);
                SSWYUILoading.Instance.ShowLodingLable(RALREVANTextManager.Instance.GetByID("230003"));
            }
        }

        public override void End()
        {
            DelegateBridge bridge = __Hotfix0_End;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp2(this);
            }
            else
            {
                // DaltaTiaMController maps this name to the view's RestartAction.
                base.SendNotification("AnimalrunMediatorrestart");
            }
        }

        public override void ExitGameTable()
        {
            DelegateBridge bridge = __Hotfix0_ExitGameTable;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp2(this);
            }
            else
            {
            }
        }

        public override void GameEnd(List<string> list)
        {
            DelegateBridge bridge = __Hotfix0_GameEnd;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp25(this, list);
            }
            else
            {
            }
        }

        public override void GetCard(string cmd)
        {
            DelegateBridge bridge = __Hotfix0_GetCard;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp25(this, cmd);
            }
            else
            {
            }
        }

        public override void InitLoadList()
        {
            DelegateBridge bridge = __Hotfix0_InitLoadList;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp2(this);
            }
            else
            {
            }
        }

        public override void InitPlayerInfo()
        {
            DelegateBridge bridge = __Hotfix0_InitPlayerInfo;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp2(this);
            }
            else
            {
                // Requests the continue-table data, then sends the init-data notification, which
                // makes the view run InitSetData.
                ElteNo.GameHall.GameClient.start_get_continueTable();
                base.SendNotification("AnimalrunMediatorinit data");
            }
        }

        public override void InterestingPlay(string msg)
        {
            DelegateBridge bridge = __Hotfix0_InterestingPlay;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp25(this, msg);
            }
            else
            {
            }
        }

        public override void InterestingTranslate(string id)
        {
            DelegateBridge bridge = __Hotfix0_InterestingTranslate;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp25(this, id);
            }
            else
            {
            }
        }

        public void InitAssetsInfo()
        {
            DelegateBridge bridge = __Hotfix0_InitAssetsInfo;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp2(this);
            }
            else
            {
                // Clearing first means a second load starts with exactly these two names, not
                // leftovers from an earlier run. The strings must equal each mediator's
                // MediatorName, because LoadFinish removes entries by that name.
                this._loadList.Clear();
                this._loadList.Add("LuckBoxMediator");
                this._loadList.Add("AnimalrunMediator");
            }
        }

        public void InitLoadCallBack()
        {
            DelegateBridge bridge = __Hotfix0_InitLoadCallBack;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp2(this);
            }
            else
            {
                // Both mediators must already be registered. Otherwise the "as" casts give null
                // and the subscription throws. This has to run before LoadAssets, or a finish that
                // fires during loading would go uncounted.
                DaltaTiaMController wgamemedia = GameFacade.Instance.RetrieveMediator("AnimalrunMediator") as DaltaTiaMController;
                wgamemedia.loadFinishWithMediator += new Action<RALREVANMediatorBase>(this.LoadFinish);
                RALREVANLuckBoxMController controller2 = GameFacade.Instance.RetrieveMediator("LuckBoxMediator") as RALREVANLuckBoxMController;
                controller2.loadFinishWithMediator += new Action<RALREVANMediatorBase>(this.LoadFinish);
            }
        }

        /// <summary>
        /// Called once for each loaded mediator. It unsubscribes itself so a second finish from the
        /// same mediator is not counted twice. Only the call that empties _loadList starts
        /// Init.
        /// </summary>
        protected void LoadFinish(RALREVANMediatorBase mediator)
        {
            DelegateBridge bridge = __Hotfix0_LoadFinish;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp25(this, mediator);
            }
            else
            {
                mediator.loadFinishWithMediator -= new Action<RALREVANMediatorBase>(this.LoadFinish);
                // Remove returns false for a name not in the list, so an unexpected mediator never
                // triggers Init early.
                this._loadList.Remove(mediator.MediatorName);
                // This name is not one of the two in _loadList, so its Remove does not change the
                // count. It only sets that mediator's render queue and hides it.
                if (mediator.MediatorName.Equals("WheelToSignUpMediator"))
                {
                    RALREVANWheelToSignUpMController wheelMediator = base.Facade.RetrieveMediator("WheelToSignUpMediator") as RALREVANWheelToSignUpMController;
                    wheelMediator.SetRenderQueue();
                    base.SendNotification("WheelToSignUpMediatorHide");
                }
                // Worked case: the list starts as [LuckBoxMediator, AnimalrunMediator]. The first
                // finish leaves Count at 1, so nothing happens. The second finish leaves 0, and
                // Init runs once.
                if (this._loadList.Count == 0)
                {
                    this.Init();
                }
            }
        }

        public void LoadAssets()
        {
            DelegateBridge bridge = __Hotfix0_LoadAssets;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp2(this);
            }
            else
            {
                // LuckBox is sent its load first, then Animalrun. If DaltaTiaMController is
                // waiting, the Animalrun load makes it run Init and queue the notification.
                XDataMessage.click_site_down();
                base.SendNotification("LuckBoxMediatorload");
                base.SendNotification("AnimalrunMediatorload");
            }
        }

        public override void Init()
        {
            DelegateBridge bridge = __Hotfix0_Init;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp2(this);
            }
            else
            {
                // Marks the scene as ready. BackLoginUnLoad sets this back to false.
                TableMessageEvent.InitSceneComplete = true;
                DaltaTiaMController gameMediator = GameFacade.Instance.RetrieveMediator("AnimalrunMediator") as DaltaTiaMController;
                // This needs the Animalrun view to exist. It does by now, because Init is reached
                // only after that mediator reported its load finish.
                Main.instance.scene = gameMediator.ViewComponent.SceneView.transform;
                base.SendNotification("resourceloadcoplete");
                // The body is the int 500, given to the luck box as its button render queue.
                base.SendNotification("LuckBoxMediatorset luckbox button renderQ", 500);
                base.SendNotification("LuckBoxMediatorshow");
                base.SendNotification("LuckBoxMediatorinit set");
                // Releases the lock taken in Load. It is only released here, so if either
                // mediator never finishes loading, the screen stays locked.
                SSWYUIMask.Instance.UnLock("AnimalrunMediatorload");
            }
        }

        /// <summary>
        /// Start of the load chain: Load, then audio, then LoadAudioFinish, then both
        /// mediators, then LoadFinish twice, then Init.
        /// </summary>
        public override void Load()
        {
            DelegateBridge bridge = __Hotfix0_Load;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp2(this);
            }
            else
            {
                // ForceKeepScreen and the mask lock named here are undone later: the flag in
                // BackLoginUnLoad and the lock in Init.
                Main.instance.ForceKeepScreen = true;
                SSWYUIMask.Instance.Lock("AnimalrunMediatorload", 0x63);
                // LoadAudioFinish runs once the audio manager reports back, and it continues the
                // chain.
                RALREVANAudioClipManager.Instance.StartLoadingCur(new Action<bool>(this.LoadAudioFinish));
            }
        }

        private void LoadAudioFinish(bool flag)
        {
            DelegateBridge bridge = __Hotfix0_LoadAudioFinish;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp20(this, flag);
            }
            else
            {
                // The flag is ignored, so loading continues whether audio reported true or false.
                // The order matters: names are recorded, then handlers are subscribed, then loads
                // are requested, so every finish is counted.
                this.InitAssetsInfo();
                this.InitLoadCallBack();
                this.LoadAssets();
            }
        }

        public override void LuckBoxAwardCallBack()
        {
            DelegateBridge bridge = __Hotfix0_LuckBoxAwardCallBack;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp2(this);
            }
            else
            {
            }
        }

        public override void LuckBoxCallBack()
        {
            DelegateBridge bridge = __Hotfix0_LuckBoxCallBack;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp2(this);
            }
            else
            {
            }
        }

        public override void LuckBoxCrabCallBack(int count)
        {
            DelegateBridge bridge = __Hotfix0_LuckBoxCrabCallBack;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp81(this, count);
            }
            else
            {
            }
        }

        public override void NetWorkDelayNotify(string state)
        {
            DelegateBridge bridge = __Hotfix0_NetWorkDelayNotify;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp25(this, state);
            }
            else
            {
                // Only state "1" shows a two-second alert, with text looked up by ID. Any other
                // value is ignored.
                if (state == "1")
                {
                    GameFacade.Instance.SendNotification("deal auto tween alert", new RALREVANAlertTweenInfo(RALREVANTextManager.Instance.GetByID("230004"), 2f, MsgType.Nomal));
                }
            }
        }

        public override void PlayCard(string cmd)
        {
            DelegateBridge bridge = __Hotfix0_PlayCard;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp25(this, cmd);
            }
            else
            {
                // A comma in the command means a bet confirmation. That case is only logged, and
                // no tip is shown.
                string[] strArray = cmd.Split(new char[] { ',' });
                if (strArray.Length > 1)
                {
                    Debug.Log("投注成功查看是否V命令即可");
                }
                else
                {
                    // Single-part commands "1" to "5" map to the same numbers 1 to 5. Anything
                    // else, such as "7" or an empty string, leaves player at 0, and 0 is still
                    // sent.
                    int player = 0;
                    string str = strArray[0];
                    if (str != null)
                    {
                        if (!(str == "1"))
                        {
                            if (str == "2")
                            {
                                player = 2;
                            }
                            else if (str == "3")
                            {
                                player = 3;
                            }
                            else if (str == "4")
                            {
                                player = 4;
                            }
                            else if (str == "5")
                            {
                                player = 5;
                            }
                        }
                        else
                        {
                            player = 1;
                        }
                    }
                    // The body is an int, matching the (int) cast in DaltaTiaMController's
                    // SHOW_TIPS case.
                    base.SendNotification("AnimalrunMediatorshow tips", player);
                }
            }
        }

        public override void ReConnectCallBack(int state)
        {
            DelegateBridge bridge = __Hotfix0_ReConnectCallBack;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp81(this, state);
            }
        }

        public override void RecoveryGame()
        {
            DelegateBridge bridge = __Hotfix0_RecoveryGame;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp2(this);
            }
            else
            {
            }
        }

        public override void RecoveryGameAtEnd(ArrayList arrayList)
        {
            DelegateBridge bridge = __Hotfix0_RecoveryGameAtEnd;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp25(this, arrayList);
            }
            else
            {
            }
        }

        public override void Restitution(string cmd)
        {
            DelegateBridge bridge = __Hotfix0_Restitution;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp25(this, cmd);
            }
            else if (BririBex.DaltaTiaPController.isGameAnimationPlay)
            {
                Debug.Log("动物快跑动画中不重新开始");
            }
            else
            {
                // Unlike DealCards, the whole command is passed on, without removing its
                // first character.
                base.SendNotification("AnimalrunMediatorinit", cmd);
            }
        }

        public override void SendExitGame()
        {
            DelegateBridge bridge = __Hotfix0_SendExitGame;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp2(this);
            }
            else
            {
                // An exception from click_exit_game is logged and not rethrown, so exiting while
                // disconnected does not stop the caller.
                try
                {
                    TableWin.click_exit_game();
                }
                catch (Exception)
                {
                    Debug.Log("断网调用异常click_exit_game");
                }
            }
        }

        public override void Settlement(string str)
        {
            DelegateBridge bridge = __Hotfix0_Settlement;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp25(this, str);
            }
            else
            {
            }
        }

        public override void ShowEmptyDesk()
        {
            DelegateBridge bridge = __Hotfix0_ShowEmptyDesk;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp2(this);
            }
            else
            {
            }
        }

        public override void TakeInCallBack(int tableid, int err_code, string err_msg)
        {
            DelegateBridge bridge = __Hotfix0_TakeInCallBack;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp339(this, tableid, err_code, err_msg);
            }
            else
            {
            }
        }

        public override void UpdateCards(string cmd)
        {
            DelegateBridge bridge = __Hotfix0_UpdateCards;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp25(this, cmd);
            }
            else
            {
            }
        }

        public override void UpdatePlayTime(float time)
        {
            DelegateBridge bridge = __Hotfix0_UpdatePlayTime;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp42(this, time);
            }
            else
            {
            }
        }

        public override void Win()
        {
            DelegateBridge bridge = __Hotfix0_Win;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp2(this);
            }
            else
            {
            }
        }

        public override void WaitPeople()
        {
            DelegateBridge bridge = __Hotfix0_WaitPeople;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp2(this);
            }
            else
            {
            }
        }
    }
}
