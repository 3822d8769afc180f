/*
 * Builds and drives the friend-table settlement panel for a three-seat game. Prog_InitView finds
 * every child object and assigns the fields, so it must run before any other method.
 * ShowSettleMent either shows scores directly or passes them with their multiplier to the
 * settlement script's animation. ShowScore marks each seat as won or lost, plays the local result
 * sound, and asks the script to check for a win. The cancel-room button shows a countdown that is
 * refreshed every frame through Main.updateEvent until the wait time reaches zero.
 */
using System;
using UnityEngine;
using TordaTia;
using BririBex;
using ElteNo.CBase;

namespace DalroRia
{

    public class DalroRiaFriendTableSettlementVController : DalroRiaSettlementVController
    {
        UILabel cancerRoomLableText;
        public GameObject setttmentBtnTips;

        /// <summary>
        /// This receives the pressed button's GameObject name, such as "btnCancerRoom" or
        /// "btnContinue". It is invoked without a null check, so it must be assigned before either
        /// button can be pressed.
        /// </summary>
        public Action<string> onPressfTableSettleMentButtons;

        /// <summary>
        /// The base label text is loaded once in Prog_InitView and reused as the prefix for every
        /// countdown refresh.
        /// </summary>
        string cancerRoomText = string.Empty;

        #region attribute

        public DalroRiaFriendTableSettlementVController(SSWYUIAsset asset) : base(asset) { }

        #endregion

        #region method
        protected override void Prog_InitView()
        {
            // The base setup runs first because the lookups below rely on inherited objects such
            // as threePeople, common and roomid.
            base.Prog_InitView();
            baseParent = this.threePeople;
            settlementfTable = baseParent.transform.Find("settlemen_fTable").gameObject;
            settlementParent = settlementfTable;
            settlementBtns = baseParent.transform.Find("fTablebuttons");
            btnCancerRoom = settlementBtns.Find("btnCancerRoom");
            btnContinue = settlementBtns.Find("btnContinue");
            settlementBtns.gameObject.SetActive(true);
            _anchorlt = settlementfTable.transform.Find("anchorlt");
            _anchorrt = settlementfTable.transform.Find("anchorrt");
            _anchorcenter = settlementfTable.transform.Find("anchorcenter");
            _anchorbtm = settlementfTable.transform.Find("anchorbtm");

            // Slot 0 is the bottom anchor, 1 the right-top and 2 the left-top. ShowScore
            // fills them in the same order from score[1..3].
            _failInfo[0] = _anchorbtm.Find("scorefail").gameObject;
            _failInfo[1] = _anchorrt.Find("scorefail").gameObject;
            _failInfo[2] = _anchorlt.Find("scorefail").gameObject;

            _sucessInfo[0] = _anchorbtm.Find("scoresucess").gameObject;
            _sucessInfo[1] = _anchorrt.Find("scoresucess").gameObject;
            _sucessInfo[2] = _anchorlt.Find("scoresucess").gameObject;

            _youwinPar = _anchorcenter.Find("youwin").gameObject;
            _youwinPar.SetActive(false);
            _youWinanmition = _anchorcenter.Find("youwin/niyingle").gameObject;
            _youWinanmition.SetActive(false);

            _bg = settlementfTable.transform.Find("background/deskbg").gameObject;
            _bg.SetActive(false);

            _chuntianAnmition = settlementParent.transform.Find("chuntiananmition/chuntian").gameObject;
            _chuntian = _chuntianAnmition.transform.Find("chuantian").gameObject;
            _fanchuntian = _chuntianAnmition.transform.Find("fanchuntian").gameObject;

            setttmentBtnTips = btnCancerRoom.transform.Find("tips").gameObject;
            setttmentBtnTips.transform.Find("Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("330008");
            setttmentBtnTips.SetActive(false);

            // Both buttons share one tween-finished callback, and only the GameObject name tells
            // the subscriber which one was pressed.
            EffectButtonEvent.Get(btnCancerRoom.gameObject).SetTarget(btnCancerRoom.gameObject, btnCancerRoom.gameObject);
            EffectButtonEvent.Get(btnCancerRoom.gameObject).SetPlayTweenFinishCallBackWithObj(OnPressfTableSettleMentButtons);
            EffectButtonEvent.Get(btnContinue.gameObject).SetTarget(btnContinue.gameObject, btnContinue.gameObject);
            EffectButtonEvent.Get(btnContinue.gameObject).SetPlayTweenFinishCallBackWithObj(OnPressfTableSettleMentButtons);

            // Registration only happens if the script instance already exists when the view is
            // built.
            if (DalroRiaSettmentScript.Instance != null)
            {
                DalroRiaSettmentScript.Instance.SetPrarm(this);
            }

            common.transform.Find("Tips").transform.localPosition = new Vector3(0, 160, 0);
            // The room number and rule text start empty and are only filled by
            // ShowSpecialTips.
            roomid.transform.Find("specialLabel").GetComponent<UILabel>().text = string.Empty;
            roomid.GetComponent<UILabel>().text = string.Empty;

            cancerRoomLableText = btnCancerRoom.transform.Find("Label").GetComponent<UILabel>();

            cancerRoomText = RALREVANTextManager.Instance.GetByID("330009");

            // The initial button state is taken from the friend table's game count and the ready
            // state of seat 0.
            UpdateFTableContinueGameButton();
            GASetGameName(true);
        }

        /// <summary>
        /// 设置游戏名称
        /// </summary>
        public void GASetGameName(bool flag)
        {
            common.Find("gametype/Label_gametype").GetComponent<UILabel>().text = "斗地主";
            common.Find("gametype").gameObject.SetActive(flag);
        }

        void OnPressfTableSettleMentButtons(GameObject go)
        {
            onPressfTableSettleMentButtons(go.name);
        }

        public override void SetFTableButtonsActive(bool flag)
        {
            base.SetFTableButtonsActive(flag);
            settlementBtns.gameObject.SetActive(flag);
            // Hiding the buttons through this call also unsubscribes the countdown, so it stops
            // writing to a hidden label.
            UpdateCancerRoomBtn(flag);
            btnContinue.gameObject.SetActive(flag);
        }

        void UpdateCancerRoomBtn(bool flag)
        {
            settlementBtns.gameObject.SetActive(flag);
            btnCancerRoom.gameObject.SetActive(flag);
            cancerRoomLableText.text = cancerRoomText;
            if (flag && FriendTable.GetPartEndWaitTime() >= 0)
            {
                // Removing the handler before adding it keeps at most one subscription, so
                // repeated calls never make the countdown run more than once per frame.
                Main.updateEvent -= UpdateCancerRoomTime;
                Main.updateEvent += UpdateCancerRoomTime;
            }
            else
            {
                Main.updateEvent -= UpdateCancerRoomTime;
            }
        }

        void UpdateCancerRoomTime()
        {
            // With a remaining wait of 5, the label reads "<cancel text> 5". Once the value
            // reaches zero or below, the label is pinned at "<cancel text> 0" and the per-frame
            // handler removes itself.
            cancerRoomLableText.text = cancerRoomText + " " + FriendTable.GetPartEndWaitTime();
            if (FriendTable.GetPartEndWaitTime() <= 0)
            {
                cancerRoomLableText.text = cancerRoomText + " " + 0;
                Main.updateEvent -= UpdateCancerRoomTime;
            }
        }

        public override void UpdateFTableContinueGameButton()
        {
            // When there is no site entry, the buttons keep their current state. With zero games
            // played, the whole button group is hidden. Otherwise the continue button is hidden
            // once seat 0 is READY.
            TableSite tableSite = FriendTable.GetTableSiteByDSite(0);
            if (tableSite != null)
            {
                if (FriendTable.GetGameCount() == 0)
                {
                    settlementBtns.gameObject.SetActive(false);
                }
                else
                {
                    if (tableSite.g_site_state == (int)USER_STATE.READY)
                    {
                        btnContinue.gameObject.SetActive(false);
                    }
                    else
                    {
                        btnContinue.gameObject.SetActive(true);
                    }
                    UpdateCancerRoomBtn(true);
                }
            }
        }

        public override void ShowSpecialTips()
        {
            GASetGameName(true);
            // Each play-way id becomes one bracketed name, so ids [a, b] give "[A][B]". The cost
            // line goes on a new line and the no-item tag is appended after two spaces.
            System.Collections.Generic.List<int> friendPlayWay = FriendTable.GetSpePlayWays();//玩法显示
            string[] fcostWaySt = { "340009", "340010", "340011" };

            string bottomDes = string.Empty;
            string gameId = RALREVANConstant.GAMEID_DDZ;
            if (friendPlayWay != null)
            {
                for (int i = 0; i < friendPlayWay.Count; i++)
                {
                    int playway = friendPlayWay[i];
                    bottomDes = bottomDes + "[" + createRoomProxy.GetPlayWayName(gameId, playway.ToString()) + "]";
                }
            }
            // Cost-way values 0 to 2 select one of the three text ids. The selected text is
            // formatted with the current room cost, and any other value leaves out the cost line.
            if (FriendTable.GetCurCostWay() < fcostWaySt.Length)
            {
                bottomDes = bottomDes + "\n[" + RALREVANTextManager.Instance.GetByID(fcostWaySt[FriendTable.GetCurCostWay()], FriendTable.GetCurRoomCost().ToString()) + "]";
            }

            if (!FriendTable.CanUseDaoJu())
            {
                // 不启用道具
                bottomDes = bottomDes + "  [" + createRoomProxy.GetCommonPlayWayName(gameId, "NoItem", CommonType.limit) + "]";
            }
            roomid.transform.Find("specialLabel").GetComponent<UILabel>().text = bottomDes;
            roomid.GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("310005", FriendTable.GetCurFriendTableId());//房号显示
            common.transform.Find("Tips").gameObject.SetActive(true);
        }

        public override void SeltDeskBg()
        {
            _deskBg[0].SetActive(true);
            GameFacade.Instance.SendNotification("DdzDeskMediatorshowbghuabian", 0);
            GameFacade.Instance.SendNotification("DdzDeskMediatorupdatezuodian", 0);
        }

        public override void CloseFTableSettlement()
        {
            base.CloseFTableSettlement();
            settlementParent.gameObject.SetActive(false);
            // There are three seats, matching the three slots filled in Prog_InitView.
            for (int i = 0; i < 3; i++)
            {
                _sucessInfo[i].SetActive(false);
                _failInfo[i].SetActive(false);
            }
            _youwinPar.SetActive(false);
            _youWinanmition.SetActive(false);
        }

        public override void SetSettmentBtnTipsActive(bool flag)
        {
            setttmentBtnTips.SetActive(flag);
        }

        public void HideRoomInfo()
        {
            if (_view != null)
            {
                common.transform.Find("Tips").gameObject.SetActive(false);
                common.Find("RoomClubInfo").gameObject.SetActive(false);
            }
        }

        public override void ShowSettleMent(string[] score)
        {
            if (_view == null)
                return;
            // The background stays hidden until ShowScore fades it in, so it never flashes
            // before the animation.
            _bg.SetActive(false);
            // score[0] is the result type, score[1..3] are the seat scores and score[4] is the
            // multiplier. Only the exact string "0" skips the animation: "3" starts it with
            // multiplier 3.
            if (score[4].Equals("0")) ShowScore(score);
            else
            {
                int mulNum = int.Parse(score[4]);
                if (DalroRiaSettmentScript.Instance != null)
                {
                    DalroRiaSettmentScript.Instance.StartPlayChuntianAnmition(new PureDdzSettmentInfo(mulNum, score));
                }
            }
            // The panel is made visible on both paths, including while the animation runs.
            settlementParent.SetActive(true);
        }

        public override void ShowScore(string[] score)
        {
            settlementParent.SetActive(true);
            _bg.SetActive(true);
            // The fade is rewound to zero before playing, so it starts from fully transparent on
            // every settlement rather than continuing from where the last one stopped.
            _bg.GetComponent<TweenAlpha>().tweenFactor = 0;
            _bg.GetComponent<TweenAlpha>().PlayForward();
            int type = Convert.ToInt32(score[0]);
            DalroRiaDeskPController deskProxy_DDZ_FriendTable = (GameFacade.Instance.RetrieveProxy("DdzDeskProxy") as DalroRiaDeskPController);
            ElteNo.CBase.GameRoom gameRoom = ElteNo.CBase.GameClient.GetCurGameRoom();
            if (gameRoom != null)
            {
                _bg.transform.Find("fengdingLabel").GetComponent<UILabel>().text = "本房封顶：" + gameRoom.max_lose_win;
                // The cap label is hidden when max_lose_win is 0.
                _bg.transform.Find("fengdingLabel").gameObject.SetActive(gameRoom.max_lose_win != 0);
            }
            bool playSucessSound = false;
            string[] scoresArray = { score[1], score[2], score[3] };
            for (int i = 0; i < scoresArray.Length; i++)
            {
                _sucessInfo[i].SetActive(false);
                _failInfo[i].SetActive(false);
                int scoreOfPlayer = int.Parse(scoresArray[i]);
                //胜负效果
                if (scoreOfPlayer > 0)
                {   //胜
                    SucessEffect(i, scoreOfPlayer);
                }
                else if (scoreOfPlayer == 0)
                {
                    // A zero score has no sign, so the result comes from the type and the seat.
                    // With type 1, the seat equal to NDizhuSite succeeds and every other seat
                    // fails. Any other type reverses this. For example, with type 1 and NDizhuSite
                    // 2, a 0 at seat 2 shows success.
                    if (i != deskProxy_DDZ_FriendTable.NDizhuSite)
                    {
                        if (type == 1)
                        {
                            FailEffect(i, scoreOfPlayer);
                        }
                        else
                        {
                            SucessEffect(i, scoreOfPlayer);
                        }
                    }
                    else
                    {
                        if (type == 1)
                        {
                            SucessEffect(i, scoreOfPlayer);
                        }
                        else
                        {
                            FailEffect(i, scoreOfPlayer);
                        }
                    }
                }
                else
                {   //负
                    FailEffect(i, scoreOfPlayer);
                }
                //声音效果
                if (i == 0)
                {
                    if (scoreOfPlayer > 0)
                    {
                        DalroRiaSoundHelper.instance.PlayEffectSound("04");
                        playSucessSound = true;
                    }
                    else
                    {
                        DalroRiaSoundHelper.instance.PlayEffectSound("05");
                        playSucessSound = false;
                    }
                }
            }

            if (RALREVANGamePController.IsFriendTableEnd == false)
            {
                // The lucky-box effect is requested only while the friend table has not ended.
                GameFacade.Instance.SendNotification("openluckybox", LuckyType.ToPlayEffect);
            }
            GameFacade.Instance.SendNotification("DdzDeskMediatorupdatemybean");

            if (DalroRiaSettmentScript.Instance != null)
            {
                DalroRiaSettmentScript.Instance.StartCheckIsWin(playSucessSound);
            }

            // The buttons are offered unless an end score exists and the game state is 2 or
            // higher.
            SetFTableButtonsActive(FriendTable.GetFriendEndScore() == null || FriendTable.GetFriendGameState() < 2);
        }
        #endregion
    }
}
