/*
 * A PureMVC mediator for the top price match sign-up screen. Init builds the view and wires its
 * events, and HandleNotification routes the mediator's prefixed notification names. Sign-up and
 * retire replies from the match room become alerts or view updates. A match-start notice either
 * joins at once or opens a join-or-give-up alert backed by a ten-second countdown on
 * Main.updateEvent. Joining goes through StartMatchCallBack, which clears the previous game's
 * resources, sets the game id and requests an asset update that calls back into LoginMatch. The
 * shared fields startMatchId, countdown and _time tie these steps together, so each path sets
 * startMatchId before the join or give-up code reads it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using ElteNo.CBase;
using ElteNo.GameHall;
using TordaTia;

namespace BririBex
{
    /// <summary>
    /// Mediator registered under NAME; every notification constant below is NAME plus a suffix, so
    /// the names cannot collide with those of other mediators.
    /// </summary>
    public class RALREVANTopPriceMatchMController : RALREVANMediatorBase
    {
        /// <summary>
        /// Passed to the base constructor as the mediator name and used as the prefix of each
        /// notification name.
        /// </summary>
        public const string NAME = "TopPriceMatchMediator";
        public const string LOAD = NAME + "load";
        public const string SHOW = NAME + "show";
        public const string HIDE = NAME + "hide";
        public const string DESTROY = NAME + "destroy";

        public const string SHOWSIGNUP = NAME + "show sign up";
        public const string SHOWDESCRIPTION = NAME + "show description";

        /// <summary>
        /// The body is expected to be an int[] holding the match id and the sign-up result code.
        /// </summary>
        public const string RECEIVESIGNMESSAGE = NAME + "receive sign up message";
        /// <summary>
        /// The body is expected to be an int[] holding the match id and the retire error code.
        /// </summary>
        public const string RECEIVERETIREMESSAGE = NAME + "receive retire message";
        /// <summary>
        /// The body is converted with Convert.ToInt32 and used as the match id.
        /// </summary>
        public const string GIVEUPMATCHMESSAGE = NAME + "giveup match message";
        /// <summary>
        /// The body is converted to an int match id; what happens next depends on whether the view
        /// shows that match.
        /// </summary>
        public const string RECEIVEMATCHSTART = NAME + "receive match start";
        public const string MATCHALREADYSTARTEDTIP = NAME + "match already started tip";
        public const string REFRESHMATCHLIST = NAME + "refresh match list";
        public const string CANCLERETRIEDATA = NAME + "cancle retrie data";
        /// <summary>
        /// Stops the join countdown without joining or showing anything.
        /// </summary>
        public const string CANCLECOUNTDOWN = NAME + "cancle countdown";
        public const string REFRESHGOLD = NAME + "refresh gold";
        /// <summary>
        /// -1 marks "no match" and "no error" for the retire fields; CancleRetrie resets them to
        /// the same values.
        /// </summary>
        public RALREVANTopPriceMatchMController() : base(NAME)
        {
            _curRetireMatchId = -1;
            _retrieMatchCallBackId = -1;
            _retrieErrorCode = -1;
        }
        /// <summary>
        /// Set by Retrie when a quit request goes out, and reset to -1 by the retire alert
        /// callbacks and CancleRetrie.
        /// </summary>
        private int _curRetireMatchId;

        public int curRetireMatchId
        {
            get
            {
                return _curRetireMatchId;
            }

            set
            {
                _curRetireMatchId = value;
            }
        }


        /// <summary>
        /// Only set from outside through the property and cleared here; AlertConfirm_RetireCallBack
        /// reads it to decide whether to start the match after a retire reply.
        /// </summary>
        private bool _isWaitingStart;

        public bool isWaitingStart
        {
            get
            {
                return _isWaitingStart;
            }

            set
            {
                _isWaitingStart = value;
            }
        }


        /// <summary>
        /// Becomes true when StartMatchCallBack begins a join, and false again if preparing the
        /// join throws or ClearJoinMatchState is called.
        /// </summary>
        private bool isJoinMatch;

        public bool IsJoinMatch
        {
            get
            {
                return isJoinMatch;
            }

            set
            {
                isJoinMatch = value;
            }
        }
        /// <summary>
        /// Match id from the last retire reply; AlertConfirm_RetireCallBack passes it to
        /// On_ChampMatchStart.
        /// </summary>
        private int _retrieMatchCallBackId;
        private int _retrieErrorCode;
        /// <summary>
        /// Value of Time.realtimeSinceStartup when the countdown began; UpdateTime measures elapsed
        /// time from it.
        /// </summary>
        private float _time;
        /// <summary>
        /// Seconds left before an automatic join; 0 means no countdown is running, and
        /// GetRefreshText then returns an empty label.
        /// </summary>
        private float countdown;
        /// <summary>
        /// Match used by the join, give-up and login steps. It is set by a start notice,
        /// MatchStartAlert or StartMatch before any of them reads it.
        /// </summary>
        private int startMatchId;

        /// <summary>
        /// Builds the view from the sign-up UI asset, subscribes to its load-finished, exit and
        /// retire events, shows it, then runs the base Init. HandleNotification calls it when SHOW
        /// arrives while the mediator is waiting.
        /// </summary>
        public override void Init()
        {
            //<<< 开始
            this.ViewComponent = new RALREVANTopPriceMatchVController(RALREVANAssetsManager.Instance.GetUIAsset(SSWYUILib.TopPriceMatchSignUp));
            this.ViewComponent.SetMediator(this);
            // These three subscriptions are matched by the removals in OnRemove.
            this.ViewComponent.loadFinish += LoadFinish;
            this.ViewComponent.Exit += Exit;
            // The view raises this with a match id; Retrie sends the quit request for that match.
            this.ViewComponent.RetrieCallBack += Retrie;
            this.ViewComponent.Show();
            //-->> 结束                     

            base.Init();
        }

        public override void OnRegister()
        {
            //<<< 开始
            base.OnRegister();
            //-->> 结束                     
        }

        /// <summary>
        /// Detaches the three view handlers added in Init before the base removal runs.
        /// </summary>
        public override void OnRemove()
        {
            //<<< 开始
            this.ViewComponent.loadFinish -= LoadFinish;
            this.ViewComponent.Exit -= Exit;
            this.ViewComponent.RetrieCallBack -= Retrie;
            base.OnRemove();
            //-->> 结束                     
        }

        /// <summary>
        /// Typed access to the base m_viewComponent; it is null before Init and after Exit.
        /// </summary>
        public RALREVANTopPriceMatchVController ViewComponent
        {
            get
            {
                //<<< 开始
                return (RALREVANTopPriceMatchVController)m_viewComponent;
                //-->> 结束                     
            }
            set
            {
                //<<< 开始
                m_viewComponent = value;
                //-->> 结束                     
            }
        }

        /// <summary>
        /// Lets other code reset the join flag set by StartMatchCallBack.
        /// </summary>
        public void ClearJoinMatchState()
        {
            //<<< 开始 
            isJoinMatch = false;
            //-->> 结束 
        }

        /// <summary>
        /// Only names in this list are delivered to HandleNotification, so a new constant also has
        /// to be added here.
        /// </summary>
        public override IList<string> ListNotificationInterests()
        {
            //<<< 开始
            return new List<string>(new string[] { SHOW, LOAD, HIDE, DESTROY, SHOWSIGNUP, SHOWDESCRIPTION, RECEIVESIGNMESSAGE, RECEIVERETIREMESSAGE, GIVEUPMATCHMESSAGE, RECEIVEMATCHSTART, MATCHALREADYSTARTEDTIP, REFRESHMATCHLIST, CANCLERETRIEDATA, CANCLECOUNTDOWN, REFRESHGOLD });
            //-->> 结束                     
        }

        /// <summary>
        /// The first five names are handled at once, whatever the waiting state and whether a view
        /// exists. All other names are queued while the base is waiting, or dispatched to the view
        /// otherwise.
        /// </summary>
        public override void HandleNotification(INotification notification)
        {
            //<<< 开始 
            if (notification.Name == CANCLECOUNTDOWN)
            {
                // Clearing the value as well as unsubscribing makes GetRefreshText return an empty
                // label.
                countdown = 0f;
                Main.updateEvent -= UpdateTime;
                return;
            }
            if (notification.Name == CANCLERETRIEDATA)
            {
                CancleRetrie();
                return;
            }
            if (notification.Name == RECEIVEMATCHSTART)
            {
                // When the view already shows this match, the player joins directly and no alert
                // or countdown is shown.
                int matchid = Convert.ToInt32(notification.Body);
                if (ViewComponent != null && ViewComponent.IsCurrentMatch(matchid))
                {
                    startMatchId = matchid;
                    StartMatchCallBack();
                }
                else
                {
                    // A start notice for a match that is not the one on screen opens the
                    // ten-second join-or-give-up alert; at zero UpdateTime joins
                    // automatically.
                    countdown = 10f;
                    // Real time since startup is not scaled by Time.timeScale, so the countdown
                    // keeps wall-clock pace.
                    _time = Time.realtimeSinceStartup;
                    // Removing before adding keeps exactly one UpdateTime subscription, so a
                    // second start notice restarts the countdown instead of ticking it twice as
                    // fast.
                    Main.updateEvent -= UpdateTime;
                    Main.updateEvent += UpdateTime;
                    // MatchStartAlert may cancel the countdown just started here, when the match
                    // part starts in under 10.
                    MatchStartAlert(matchid);
                }
                return;
            }
            if (notification.Name == GIVEUPMATCHMESSAGE)
            {
                GiveupMatchCallBack(Convert.ToInt32(notification.Body));
                return;
            }
            if (notification.Name == MATCHALREADYSTARTEDTIP)
            {
                // Confirming this alert runs RefreshSignList, which returns the view to the
                // sign-up list if a view still exists.
                GameFacade.Instance.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(
                    RALREVANTextManager.Instance.GetByID("260008"),
                    RALREVANTextManager.Instance.GetByID("250029"),
                    RALREVANTextManager.Instance.GetByID("260007"),
                    RefreshSignList));
                return;
            }
            //-->> 结束 

            if (this.ViewComponent == null && notification.Name.Equals(DESTROY))
            {
                return;
            }
            // While waiting, notifications are queued for replay; SHOW also builds the view, which
            // is why it is queued after Init.
            if (this.waiting)
            {
                if (notification.Name.Equals(SHOW))
                {
                    Init();
                }
                Enqueue(notification);
            }
            else
            {
                switch (notification.Name)
                {
                    case LOAD:
                        // LOAD only calls the view's Show with false; the list itself is filled by
                        // SHOW.
                        this.ViewComponent.Show(false);
                        break;
                    case SHOW:
                        this.ViewComponent.ShowSignUpList();
                        break;
                    case SHOWSIGNUP:
                        //show sign up
                        this.ViewComponent.ShowSignUp(Convert.ToInt32(notification.Body));
                        break;
                    case SHOWDESCRIPTION:
                        //show description
                        this.ViewComponent.ShowDescription(notification.Body.ToString());
                        break;
                    case HIDE:
                        break;
                    case DESTROY:
                        // Routed through Exit, so the view teardown and the state reset happen
                        // together.
                        Exit();
                        break;
                    #region 网络包消息
                    case RECEIVESIGNMESSAGE:
                        // Index 0 is the match id and index 1 the result code that
                        // ShowSignUpCallBack switches on.
                        int[] signinfo = notification.Body as int[];

                        ShowSignUpCallBack(signinfo[0], signinfo[1]);
                        break;
                    case RECEIVERETIREMESSAGE:
                        int[] retireinfo = notification.Body as int[];
                        // Index 0 is the match id and index 1 the error code that RetireCallBack
                        // switches on.
                        RetireCallBack(retireinfo[0], retireinfo[1]);
                        break;
                    case REFRESHMATCHLIST:
                        RefreshSignList();
                        break;
                    case REFRESHGOLD:
                        this.ViewComponent.RefreshGold();
                        break;
                    #endregion
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Tears the view down in order: hide, stop its update event, destroy, then drop the
        /// reference. The waiting flag and retire state are reset even when the view is already
        /// null, so a second call only repeats the reset.
        /// </summary>
        public void Exit()
        {
            //<<< 开始
            if (ViewComponent != null)
            {
                ViewComponent.HideUI();
                ViewComponent.DectroyUpdateEvent();
                ViewComponent.Destroy();
                ViewComponent = null;
            }

            isWaitingStart = false;
            CancleRetrie();
            //-->> 结束                     
        }

        /// <summary>
        /// Sends the "open store" notification with -10 as its body.
        /// </summary>
        public void ShowRecharge()
        {
            //<<< 开始
            SendNotification("open store", -10);
            //-->> 结束                     
        }

        /// <summary>
        /// Looks up the proxy registered as "TopPriceMatchProxy" and forwards the match id to its
        /// RequestDescription.
        /// </summary>
        public void ShowMatchDescription(string matchId)
        {
            //<<< 开始
            var topPriceMatchProxy = this.Facade.RetrieveProxy("TopPriceMatchProxy") as RALREVANTopPriceMatchPController;
            topPriceMatchProxy.RequestDescription(matchId);
            //-->> 结束                     
        }

        /// <summary>
        /// The loading indicator and the input mask are both keyed by RECEIVESIGNMESSAGE, the
        /// loading for 21 and the mask for 20. ShowSignUpCallBack and RetireCallBack release the
        /// same key, so either reply clears the lock.
        /// </summary>
        public void SignUpLock()
        {
            //<<< 开始
            //加载界面提示，最长20秒
            SSWYUILoading.Instance.Show(RECEIVESIGNMESSAGE, 21);
            SSWYUIMask.Instance.Lock(RECEIVESIGNMESSAGE, 20);
            //-->> 结束                     
        }

        /// <summary>
        /// Handles a sign-up reply by its result code. Code 0 sets the button state to 1, refreshes
        /// role info and shows the start time. Codes 1 and 3 alert and then send the view back
        /// through AlertMatchEnd_CallBack. Codes 6, 8 and 9 show inline ticket errors, 10 opens
        /// recharge and 2 uses the view's own alert. The remaining codes up to 12 show an alert
        /// whose confirm does nothing, and codes outside 0 to 12 only unlock and hide the ticket
        /// input.
        /// </summary>
        public void ShowSignUpCallBack(int matchid, int msgType)
        {
            //<<< 开始
            SSWYUILoading.Instance.Hide(RECEIVESIGNMESSAGE);
            // The unlock comes first so every result code, known or not, releases the lock set by
            // SignUpLock.
            SSWYUIMask.Instance.UnLock(RECEIVESIGNMESSAGE);

            MatchRoom room = XDataMessage.m_GameClient.curMatchRoom;
            // Only case 0 reads this match object, to get the start time.
            ChampMatchObj matchObj = room.GetMatchObj(matchid);
            
            // Runs for every result code before the switch.
            ViewComponent.HideInputTickets(null);
            switch (msgType)
            {
                case 0:
                    {
                        // The start time string is parsed with Convert.ToDateTime, then formatted
                        // by the view for the message.
                        System.DateTime time = Convert.ToDateTime(matchObj.match_start_time);
                        string strTime = ViewComponent.ConvertDate(time);
                        
                        // State 1 after a successful sign-up; a successful retire sets it back to
                        // 0.
                        ViewComponent.SetBtnSignUpState(1);
                        GameFacade.Instance.SendNotification("update role info");
                        GameFacade.Instance.SendNotification("AlertMediatorshow_message_public",new RALREVANAlertInfo(
                            RALREVANTextManager.Instance.GetByID("260008"),
                            RALREVANTextManager.Instance.GetByID("250021", strTime),
                            RALREVANTextManager.Instance.GetByID("250088"),
                            AlertConfirm_CallBack));
                        break;
                    }
                case 1:
                    {
                        GameFacade.Instance.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(
                            RALREVANTextManager.Instance.GetByID("260008"),
                            RALREVANTextManager.Instance.GetByID("250022"),
                            RALREVANTextManager.Instance.GetByID("250088"), 
                            AlertMatchEnd_CallBack));
                        break;
                    }
                case 2:
                    {
                        ViewComponent.AlertNotSignUpTime();
                        break;
                    }
                case 3:
                    {
                        GameFacade.Instance.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(
                            RALREVANTextManager.Instance.GetByID("260008"),
                            RALREVANTextManager.Instance.GetByID("250024"),
                            RALREVANTextManager.Instance.GetByID("250088"),
                            AlertMatchEnd_CallBack));
                        break;
                    }
                case 4:
                    {
                        GameFacade.Instance.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(
                            RALREVANTextManager.Instance.GetByID("260008"),
                            RALREVANTextManager.Instance.GetByID("250045"),
                            RALREVANTextManager.Instance.GetByID("250088"),
                            AlertConfirm_CallBack));
                        break;
                    }
                case 5:
                    {
                        GameFacade.Instance.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(
                            RALREVANTextManager.Instance.GetByID("260008"),
                            RALREVANTextManager.Instance.GetByID("250025"),
                            RALREVANTextManager.Instance.GetByID("250088"),
                            AlertConfirm_CallBack));
                        break;
                    }
                case 6:
                    {
                        ViewComponent.ShowInputTicketsError(RALREVANTextManager.Instance.GetByID("250044"));
                        break;
                    }
                case 7:
                    {
                        GameFacade.Instance.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(
                            RALREVANTextManager.Instance.GetByID("260008"),
                            RALREVANTextManager.Instance.GetByID("250026"),
                            RALREVANTextManager.Instance.GetByID("250088"),
                            AlertConfirm_CallBack));
                        break;
                    }
                case 8:
                    {
                        ViewComponent.ShowInputTicketsError(RALREVANTextManager.Instance.GetByID("250016"));
                        break;
                    }
                case 9:
                    {
                        ViewComponent.ShowInputTicketsError(RALREVANTextManager.Instance.GetByID("250043"));
                        break;
                    }
                case 10:
                    {
                        ViewComponent.ShowRecharge(matchid);
                        break;
                    }
                case 11:
                    {
                        GameFacade.Instance.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(
                            RALREVANTextManager.Instance.GetByID("260008"),
                            RALREVANTextManager.Instance.GetByID("250027"),
                            RALREVANTextManager.Instance.GetByID("250088"),
                            AlertConfirm_CallBack));
                        break;
                    }
                case 12:
                    {
                        GameFacade.Instance.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(
                            RALREVANTextManager.Instance.GetByID("260008"),
                            RALREVANTextManager.Instance.GetByID("250028"),
                            RALREVANTextManager.Instance.GetByID("250088"),
                            AlertConfirm_CallBack));
                        break;
                    }
            }
            //-->> 结束                     
        }

        /// <summary>
        /// Records the match being retired, sends the quit request through the current match room,
        /// then locks the UI under the same key as sign-up so RetireCallBack's unlock releases it.
        /// </summary>
        private void Retrie(int matchid)
        {
            //<<< 开始
            _curRetireMatchId = matchid;
            MatchRoom room = XDataMessage.m_GameClient.curMatchRoom;
            room.ClickMatchQuit(matchid);
            SignUpLock();
            //-->> 结束                     
        }

        /// <summary>
        /// Stores the reply's match id and code, then releases the sign-up lock. Codes 0 to 3 end
        /// in AlertConfirm_RetireClearCallBack, which clears all retire state. Codes 4 and 5 end in
        /// AlertConfirm_RetireCallBack, which may start the match. Any other code only unlocks.
        /// </summary>
        public void RetireCallBack(int matchid, int err_code)
        {
            //<<< 开始
            _retrieMatchCallBackId = matchid;
            _retrieErrorCode = err_code;

            SSWYUILoading.Instance.Hide(RECEIVESIGNMESSAGE);
            SSWYUIMask.Instance.UnLock(RECEIVESIGNMESSAGE);
            switch (err_code)
            {
                case 0:
                    // State 0 reverses the state 1 set by a successful sign-up.
                    ViewComponent.SetBtnSignUpState(0);
                    GameFacade.Instance.SendNotification("update role info");
                    GameFacade.Instance.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(
                        RALREVANTextManager.Instance.GetByID("260008"),
                        GetRetireTipInfo(matchid),
                        RALREVANTextManager.Instance.GetByID("250088"),
                        AlertConfirm_RetireClearCallBack));
                    break;
                case 1:
                    GameFacade.Instance.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(
                        RALREVANTextManager.Instance.GetByID("260008"),
                        RALREVANTextManager.Instance.GetByID("250034"),
                        RALREVANTextManager.Instance.GetByID("250088"),
                        AlertConfirm_RetireClearCallBack));
                    break;
                case 2:
                    GameFacade.Instance.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(
                        RALREVANTextManager.Instance.GetByID("260008"),
                        RALREVANTextManager.Instance.GetByID("250035"),
                        RALREVANTextManager.Instance.GetByID("250088"),
                        AlertConfirm_RetireClearCallBack));
                    break;
                case 3:
                    GameFacade.Instance.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(
                        RALREVANTextManager.Instance.GetByID("260008"),
                        RALREVANTextManager.Instance.GetByID("250036"),
                        RALREVANTextManager.Instance.GetByID("250088"),
                        AlertConfirm_RetireClearCallBack));
                    break;
                case 4:
                    GameFacade.Instance.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(
                        RALREVANTextManager.Instance.GetByID("260008"),
                        RALREVANTextManager.Instance.GetByID("250037"),
                        RALREVANTextManager.Instance.GetByID("250088"),
                        AlertConfirm_RetireCallBack));
                    break;
                case 5:
                    GameFacade.Instance.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(
                        RALREVANTextManager.Instance.GetByID("260008"),
                        RALREVANTextManager.Instance.GetByID("250028"),
                        RALREVANTextManager.Instance.GetByID("250088"),
                        AlertConfirm_RetireCallBack));
                    break;
            }
            //-->> 结束                     
        }

        /// <summary>
        /// Confirm handler for retire codes 0 to 3: stops waiting for a start and clears every
        /// retire field.
        /// </summary>
        private void AlertConfirm_RetireClearCallBack()
        {
            //<<< 开始
            isWaitingStart = false;
            _curRetireMatchId = -1;
            CancleRetrie();
            //-->> 结束                     
        }

        /// <summary>
        /// Confirm handler for retire codes 4 and 5. If a start is still awaited, it fires
        /// On_ChampMatchStart for the stored match with 1 as the second argument. The check has to
        /// come before CancleRetrie, which resets _retrieMatchCallBackId to -1.
        /// </summary>
        private void AlertConfirm_RetireCallBack()
        {
            //<<< 开始
            if (isWaitingStart)
            {
                isWaitingStart = false;
                _curRetireMatchId = -1;
                XDataMessage.clientMsgEvent.On_ChampMatchStart(_retrieMatchCallBackId, 1);
            }
            CancleRetrie();
            //-->> 结束                     
        }

        /// <summary>
        /// Resets the three retire fields to -1, the same values the constructor sets.
        /// </summary>
        public void CancleRetrie()
        {
            //<<< 开始
            _retrieMatchCallBackId = -1;
            _retrieErrorCode = -1;
            _curRetireMatchId = -1;
            //-->> 结束                     
        }

        /// <summary>
        /// Overload for the GIVEUPMATCHMESSAGE notification, unlike the parameterless button
        /// handler below. It restarts input stopped by MatchStartAlert, stops the countdown, and
        /// shows an alert whose confirm refreshes the sign-up list.
        /// </summary>
        private void GiveupMatchCallBack(int matchid)
        {
            //<<< 开始
            RALREVANInputMng.instance.Start();
            countdown = 0f;
            Main.updateEvent -= UpdateTime;

            GameFacade.Instance.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(
                RALREVANTextManager.Instance.GetByID("250071"),
                RALREVANTextManager.Instance.GetByID("250072"),
                RALREVANTextManager.Instance.GetByID("250073"),
                RefreshSignList));
            //-->> 结束                     
        }

        /// <summary>
        /// Builds the successful-retire message from the match's bm_type. Types 1, 2 and 3 have
        /// their own text, with bm_value passed through the view's ConvertUnits for 2 and 3; any
        /// other type gets the default text.
        /// </summary>
        private string GetRetireTipInfo(int matchid)
        {
            //<<< 开始
            MatchRoom room = XDataMessage.m_GameClient.curMatchRoom;
            ChampMatchObj matchObj = room.GetMatchObj(matchid);

            StringBuilder builder = new StringBuilder();
            switch (matchObj.bm_type)
            {
                case 1:
                    builder.Append(RALREVANTextManager.Instance.GetByID("250107"));
                    break;
                case 2:
                    builder.Append(RALREVANTextManager.Instance.GetByID("250032",this.ViewComponent.ConvertUnits(matchObj.bm_value)));
                    break;
                case 3:
                    builder.Append(RALREVANTextManager.Instance.GetByID("250033",this.ViewComponent.ConvertUnits(matchObj.bm_value)));
                    break;
                default:
                    builder.Append(RALREVANTextManager.Instance.GetByID("250108"));
                    break;
            }
            return builder.ToString();
            //-->> 结束                     
        }

        /// <summary>
        /// If GetGamePartStartTime is below 10, it cancels the countdown and returns without an
        /// alert. Otherwise it maps the game id type to a display name, leaving it empty for
        /// unmapped types. It then stops input and shows a middle alert: the red button gives up,
        /// the green one starts, and GetRefreshText lets the alert redraw the start label.
        /// </summary>
        public void MatchStartAlert(int matchid)
        {
            //<<< 开始
            startMatchId = matchid;
            MatchRoom room = XDataMessage.m_GameClient.curMatchRoom;
            ChampMatchObj matchObj = room.GetMatchObj(matchid);
            

            // For example, a value of 8 stops the countdown and shows nothing, so UpdateTime will
            // not join automatically from this notice.
            if (matchObj.GetGamePartStartTime() < 10)
            {
                countdown = 0f;
                Main.updateEvent -= UpdateTime;
                return;
            }

            string matchName = matchObj.match_name;
            string gameName = string.Empty;

            switch (GlobalVar.GetGameIdType(matchObj.gameid))
            {
                case GameId_Type.HUANGHUA:
                case GameId_Type.HUANGHUA_TEST:
                    gameName = "黄骅麻将";
                    break;
                case GameId_Type.MENGCUN:
                case GameId_Type.MENGCUN_TEST:
                    gameName = "孟村麻将";
                    break;
                case GameId_Type.YANSHAN:
                case GameId_Type.YANSHAN_TEST:
                    gameName = "盐山麻将";
                    break;
                case GameId_Type.HAIXING:
                    gameName = "海兴麻将";
                    break;
                case GameId_Type.NANDAGANG:
                    gameName = "南大港麻将";
                    break;
                case GameId_Type.ZHONGJIE:
                    gameName = "中捷麻将";
                    break;
                case GameId_Type.DDZ:
                    gameName = "斗地主";
                    break;
                case GameId_Type.GFSJZD:
                    gameName = "尖子顶";
                    break;
                case GameId_Type.HXFJZD:
                case GameId_Type.HBSJZD:
                default:
                    break;
            }

            // Input stays stopped until StartMatchCallBack or the GIVEUPMATCHMESSAGE handler
            // restarts it.
            RALREVANInputMng.instance.Stop();
            // The first label uses the unrounded countdown field, for example "(10)" right after a
            // start notice; later labels come from GetRefreshText.
            GameFacade.Instance.SendNotification("AlertMediatorshow_message_middle", new RALREVANAlertInfo(
                RALREVANTextManager.Instance.GetByID("260008"),
                RALREVANTextManager.Instance.GetByID("250040", gameName, matchName),
                RALREVANTextManager.Instance.GetByID("250042"),
                RALREVANTextManager.Instance.GetByID("250041") + " (" + countdown + ")",
                GiveupMatchCallBack,
                StartMatchCallBack,
                BtnColor.red,
                BtnColor.green,
                false,
                GetRefreshText));
            //-->> 结束                     
        }

        /// <summary>
        /// Derives the remaining time from the start stamp instead of subtracting frame times, so
        /// frame rate does not change it. Example: with _time at 100.0, a frame at 103.4 gives 6.6,
        /// and one at 110.2 gives -0.2, which is clamped to 0 and triggers the join.
        /// </summary>
        private void UpdateTime()
        {
            //<<< 开始
            countdown = 10f - (Time.realtimeSinceStartup - _time);

            if (countdown < 0f)
            {
                countdown = 0f;
                StartMatchCallBack();
                // StartMatchCallBack has already unsubscribed, so this removal has no further
                // effect.
                Main.updateEvent -= UpdateTime;
            }
            //-->> 结束                     
        }

        /// <summary>
        /// Returns an empty string once the countdown is 0, so the alert drops the number.
        /// </summary>
        private string GetRefreshText()
        {
            //<<< 开始
            if (countdown == 0f)
            {
                return string.Empty;
            }
            // Mathf.RoundToInt shows whole seconds, for example 6.6 as 7; exact halves go to the
            // even number, so 6.5 shows 6.
            return RALREVANTextManager.Instance.GetByID("250041") + " (" + Mathf.RoundToInt(countdown) + ")";
            //-->> 结束                     
        }

        /// <summary>
        /// Starts a join for startMatchId. It marks the join, force-clears all loading and mask
        /// locks, shows an opaque mask with a loading label under the "login match" key, and
        /// restarts input. It then cleans up the current game and requests an asset update. If any
        /// of the lookups or cleanup steps throws, it clears the join flag and releases the "login
        /// match" lock.
        /// </summary>
        private void StartMatchCallBack()
        {
            //<<< 开始
            isJoinMatch = true;
            //UI加载界面强制关闭
            SSWYUILoading.Instance.ForceHide();
            //UI遮罩强制关闭
            SSWYUIMask.Instance.ForceUnLock();
            // 255 makes the mask fully opaque while the game switch happens.
            SSWYUIMask.Instance.SetMaskAlpha(255);
            SSWYUILoading.Instance.ShowLodingLable(RALREVANTextManager.Instance.GetByID("230006"));
            SSWYUILoading.Instance.Show("login match");
            // The "login match" lock is released in this class only when preparing the join
            // fails; LoginMatch only unlocks the download and sign-up locks.
            SSWYUIMask.Instance.Lock("login match", MaskDepthEnum.LockDepth);

            RALREVANInputMng.instance.Start();
            // Joining also stops the countdown, whether it came from the button, UpdateTime
            // or StartMatch.
            countdown = 0f;
            Main.updateEvent -= UpdateTime;

            try
            {
                MatchRoom room = XDataMessage.m_GameClient.curMatchRoom;
                // startMatchId must already hold the target match; every caller sets it first.
                ChampMatchObj matchObj = room.GetMatchObj(startMatchId);

                //清理前一个游戏的不必要资源
                if (Main.instance.scene != null)
                {
                    //清理游戏主界面
                    if (GlobalVar.GAME_ID != matchObj.gameid)
                    {
                        GameFacade.Instance.SendNotification("destorygamereresource");
                    }
                    //根据游戏不同清理
                    else if (GlobalVar.GAME_ID == GameId_Type.GFSJZD.ToString() || GlobalVar.GAME_ID == GameId_Type.JZDFOUR.ToString() || GlobalVar.GAME_ID == GameId_Type.DDZ.ToString())
                    {
                        GameFacade.Instance.SendNotification("destorygamereresource");
                    }
                    else
                    {
                        //正常调用清理方法
                        var gameProxy = this.Facade.RetrieveProxy("GameProxy") as RALREVANGamePController;
                        // For the same game outside the three listed types, only the game's
                        // exclusive resources are released, through the "GameProxy" proxy.
                        gameProxy.CurGame.DestoryExclusiveResource();
                    }
                }

                // The game id is switched after the old game's cleanup and before the asset update
                // is requested.
                XDataMessage.InitGameID(matchObj.gameid);

                // Login to the match waits until the asset update calls back with LoginMatch.
                SendNotification("startupdategameassets", new UpdateAssetsInfo(LoginMatch));
            }
            catch (Exception e)
            {
                Debug.LogError(e);
                isJoinMatch = false;
                SSWYUILoading.Instance.Hide("login match");
                SSWYUIMask.Instance.UnLock("login match");
            }
            //-->> 结束                     
        }

        /// <summary>
        /// Give-up button of the start alert. When GetGamePartStartTime is below 0, the match has
        /// begun, so it shows the already-started alert instead. bm_type 0 gives up at once; other
        /// types ask for confirmation, with GiveupConfirm giving up and GiveupCancle reopening the
        /// start alert. On that confirmation branch the countdown is not stopped, so UpdateTime can
        /// still join when it reaches zero.
        /// </summary>
        private void GiveupMatchCallBack()
        {
            //<<< 开始
            var room = XDataMessage.m_GameClient.curMatchRoom;
            var matchObj = room.GetMatchObj(startMatchId);

            if (matchObj.GetGamePartStartTime() < 0)
            {
                GameFacade.Instance.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(
                    RALREVANTextManager.Instance.GetByID("260008"),
                    RALREVANTextManager.Instance.GetByID("250029"),
                    RALREVANTextManager.Instance.GetByID("260007"),
                    RefreshSignList));
                return;
            }

            if (matchObj.bm_type == 0)
            {
                countdown = 0f;
                Main.updateEvent -= UpdateTime;
                room.ClickMatchGiveUp(startMatchId);

                // The notification body true is passed to whatever listens for the give-up mask.
                SendNotification("top price match giveup mask", true);
            }
            else
            {
                GameFacade.Instance.SendNotification("AlertMediatorshow_message_middle", new RALREVANAlertInfo(
                    RALREVANTextManager.Instance.GetByID("250067"),
                    RALREVANTextManager.Instance.GetByID("250068"),
                    RALREVANTextManager.Instance.GetByID("250070"),
                    RALREVANTextManager.Instance.GetByID("250069"),
                    GiveupCancle,
                    GiveupConfirm,
                    BtnColor.red,
                    BtnColor.green,
                    false));
            }
            //-->> 结束                     
        }

        /// <summary>
        /// Callback from the asset update requested in StartMatchCallBack: it sends the login for
        /// startMatchId, then releases the download-picture and sign-up locks. It does not release
        /// the "login match" lock.
        /// </summary>
        private void LoginMatch()
        {
            //<<< 开始
            MatchRoom room = XDataMessage.m_GameClient.curMatchRoom;
            room.LoginMatch(startMatchId);

            //关闭资源下载遮罩
            SSWYUILoading.Instance.Hide("DownDescriptionPic");
            SSWYUIMask.Instance.UnLock("DownDescriptionPic");

            //关闭比赛介绍
            SSWYUILoading.Instance.Hide(SHOWSIGNUP);
            SSWYUIMask.Instance.UnLock(SHOWSIGNUP);
            //-->> 结束                     
        }

        /// <summary>
        /// Asks XDataMessage to exit the application.
        /// </summary>
        private void ExitGame_CallBack()
        {
            //<<< 开始
            XDataMessage.ExitApp();
            //-->> 结束                     
        }

        /// <summary>
        /// Confirmed give-up for a non-zero bm_type: sends the give-up for startMatchId and the
        /// same mask notification as the immediate branch.
        /// </summary>
        private void GiveupConfirm()
        {
            //<<< 开始
            MatchRoom room = XDataMessage.m_GameClient.curMatchRoom;
            room.ClickMatchGiveUp(startMatchId);

            SendNotification("top price match giveup mask", true);
            //-->> 结束                     
        }

        /// <summary>
        /// Reopens the start alert, which checks the start time again and labels the button with
        /// the current countdown value.
        /// </summary>
        private void GiveupCancle()
        {
            //<<< 开始
            MatchStartAlert(startMatchId);
            //-->> 结束                     
        }

        /// <summary>
        /// Lets other code join a given match directly, without the alert or countdown.
        /// </summary>
        public void StartMatch(int matchid)
        {
            //<<< 开始
            startMatchId = matchid;
            StartMatchCallBack();
            //-->> 结束                     
        }

        /// <summary>
        /// Confirm action for alerts that need nothing done afterwards.
        /// </summary>
        private void AlertConfirm_CallBack()
        {
            //<<< 开始

            //-->> 结束                     
        }

        /// <summary>
        /// Used by sign-up codes 1 and 3; the view decides what a late sign-up does.
        /// </summary>
        private void AlertMatchEnd_CallBack()
        {
            //<<< 开始
            ViewComponent.AlertSignUpLate_CallBack();
            //-->> 结束                     
        }

        /// <summary>
        /// Called from alert callbacks that can fire after Exit has cleared the view, so the null
        /// check matters. It calls the view's back-to-list handler with a null argument.
        /// </summary>
        private void RefreshSignList()
        {
            //<<< 开始
            if (ViewComponent != null)
            {
                ViewComponent.BtnBackSignUp_CallBack(null);
            }
            //-->> 结束                     
        }
    }
}
