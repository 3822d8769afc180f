using System;
using UnityEngine;
using TordaTia;
using BririBex;
using ElteNo.CBase;

namespace DalroRia
{

    /// <summary>
    /// Friend-table (private room) variant of the settlement view; it reuses the three-player
    /// layout and adds continue / leave-room buttons with a countdown on the leave button.
    /// </summary>
    public class DalroRiaFriendTableSettlementVController : DalroRiaSettlementVController
    {
        UILabel cancerRoomLableTextVriSuf;
        public GameObject setttmentBtnTipsVriSuf;

        public Action<string> onPressfTableSettleMentButtonsVriSuf;

        string cancerRoomTextVriSuf = string.Empty;

        #region attribute

        public DalroRiaFriendTableSettlementVController(SSWYUIAsset asset) : base(asset) { }

        #endregion

        #region method
        /// <summary>
        /// Order matters: base init runs first, then every node is looked up under the three-player
        /// parent. A missing child throws here, because Find returns null and .gameObject is read
        /// at once.
        /// </summary>
        protected override void Prog_InitView()
        {
            base.Prog_InitView();
            baseParentVriSuf = this.threePeopleVriSuf;
            settlementfTableVriSuf = baseParentVriSuf.transform.Find("settlemen_fTable").gameObject;
            settlementParentVriSuf = settlementfTableVriSuf;
            settlementBtnsVriSuf = baseParentVriSuf.transform.Find("fTablebuttons");
            btnCancerRoomVriSuf = settlementBtnsVriSuf.Find("btnCancerRoom");
            btnContinueVriSuf = settlementBtnsVriSuf.Find("btnContinue");
            settlementBtnsVriSuf.gameObject.SetActive(true);
            _anchorltVriSuf = settlementfTableVriSuf.transform.Find("anchorlt");
            _anchorrtVriSuf = settlementfTableVriSuf.transform.Find("anchorrt");
            _anchorcenterVriSuf = settlementfTableVriSuf.transform.Find("anchorcenter");
            _anchorbtmVriSuf = settlementfTableVriSuf.transform.Find("anchorbtm");

            // Slot 0 is the bottom anchor, 1 the right-top and 2 the left-top. Prog_ShowScore
            // fills them in the same order from score[1..3].
            _failInfoVriSuf[0] = _anchorbtmVriSuf.Find("scorefail").gameObject;
            _failInfoVriSuf[1] = _anchorrtVriSuf.Find("scorefail").gameObject;
            _failInfoVriSuf[2] = _anchorltVriSuf.Find("scorefail").gameObject;

            _sucessInfoVriSuf[0] = _anchorbtmVriSuf.Find("scoresucess").gameObject;
            _sucessInfoVriSuf[1] = _anchorrtVriSuf.Find("scoresucess").gameObject;
            _sucessInfoVriSuf[2] = _anchorltVriSuf.Find("scoresucess").gameObject;

            _youwinParVriSuf = _anchorcenterVriSuf.Find("youwin").gameObject;
            _youwinParVriSuf.SetActive(false);
            _youWinanmitionVriSuf = _anchorcenterVriSuf.Find("youwin/niyingle").gameObject;
            _youWinanmitionVriSuf.SetActive(false);

            _bgVriSuf = settlementfTableVriSuf.transform.Find("background/deskbg").gameObject;
            _bgVriSuf.SetActive(false);

            _chuntianAnmitionVriSuf = settlementParentVriSuf.transform.Find("chuntiananmition/chuntian").gameObject;
            _chuntianVriSuf = _chuntianAnmitionVriSuf.transform.Find("chuantian").gameObject;
            _fanchuntianVriSuf = _chuntianAnmitionVriSuf.transform.Find("fanchuntian").gameObject;

            setttmentBtnTipsVriSuf = btnCancerRoomVriSuf.transform.Find("tips").gameObject;
            setttmentBtnTipsVriSuf.transform.Find("Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("330008");
            setttmentBtnTipsVriSuf.SetActive(false);

            EffectButtonEvent.Get(btnCancerRoomVriSuf.gameObject).SetTarget(btnCancerRoomVriSuf.gameObject, btnCancerRoomVriSuf.gameObject);
            EffectButtonEvent.Get(btnCancerRoomVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj(Prog_OnPressfTableSettleMentButtons);
            EffectButtonEvent.Get(btnContinueVriSuf.gameObject).SetTarget(btnContinueVriSuf.gameObject, btnContinueVriSuf.gameObject);
            EffectButtonEvent.Get(btnContinueVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj(Prog_OnPressfTableSettleMentButtons);

            // The script is optional; when no instance exists, spring and win animations are never
            // started from this view.
            if (DalroRiaSettmentScript.Instance != null)
            {
                DalroRiaSettmentScript.Instance.Prog_SetPrarm(this);
            }

            commonVriSuf.transform.Find("Tips").transform.localPosition = new Vector3(0, 160, 0);
            // The room number and rule text start empty and are only filled by
            // Prog_ShowSpecialTips.
            roomidVriSuf.transform.Find("specialLabel").GetComponent<UILabel>().text = string.Empty;
            roomidVriSuf.GetComponent<UILabel>().text = string.Empty;

            cancerRoomLableTextVriSuf = btnCancerRoomVriSuf.transform.Find("Label").GetComponent<UILabel>();

            cancerRoomTextVriSuf = RALREVANTextManager.Instance.GetByID("330009");

            // Sets the button state from the current table state straight away, so the screen is
            // correct before any score arrives.
            Prog_UpdateFTableContinueGameButton();
            Prog_GASetGameName(true);
        }

        /// <summary>
        /// 设置游戏名称
        /// </summary>
        public void Prog_GASetGameName(bool flag)
        {
            commonVriSuf.Find("gametype/Label_gametype").GetComponent<UILabel>().text = "斗地主";
            commonVriSuf.Find("gametype").gameObject.SetActive(flag);
        }

        /// <summary>
        /// Dispatches the button's GameObject name ("btnCancerRoom" or "btnContinue") after its
        /// press tween ends. The delegate must be assigned before a press, or this throws.
        /// </summary>
        void Prog_OnPressfTableSettleMentButtons(GameObject go)
        {
            onPressfTableSettleMentButtonsVriSuf(go.name);
        }

        public override void Prog_SetFTableButtonsActive(bool flag)
        {
            base.Prog_SetFTableButtonsActive(flag);
            settlementBtnsVriSuf.gameObject.SetActive(flag);
            Prog_UpdateCancerRoomBtn(flag);
            btnContinueVriSuf.gameObject.SetActive(flag);
        }

        /// <summary>
        /// Showing the leave button always resets its label to the plain text. The per-frame
        /// countdown is attached only while the button is shown and the wait time is not negative.
        /// </summary>
        void Prog_UpdateCancerRoomBtn(bool flag)
        {
            settlementBtnsVriSuf.gameObject.SetActive(flag);
            btnCancerRoomVriSuf.gameObject.SetActive(flag);
            cancerRoomLableTextVriSuf.text = cancerRoomTextVriSuf;
            if (flag && FriendTable.GetPartEndWaitTime() >= 0)
            {
                // Removing before adding keeps at most one subscription, so repeated calls never
                // tick twice a frame.
                Main.updateEvent -= Prog_UpdateCancerRoomTime;
                Main.updateEvent += Prog_UpdateCancerRoomTime;
            }
            else
            {
                Main.updateEvent -= Prog_UpdateCancerRoomTime;
            }
        }

        /// <summary>
        /// Runs every frame from Main.updateEvent and appends the remaining wait, e.g. text plus "
        /// 12". At zero or below it pins the label to " 0" and unsubscribes itself.
        /// </summary>
        void Prog_UpdateCancerRoomTime()
        {
            cancerRoomLableTextVriSuf.text = cancerRoomTextVriSuf + " " + FriendTable.GetPartEndWaitTime();
            if (FriendTable.GetPartEndWaitTime() <= 0)
            {
                cancerRoomLableTextVriSuf.text = cancerRoomTextVriSuf + " " + 0;
                Main.updateEvent -= Prog_UpdateCancerRoomTime;
            }
        }

        /// <summary>
        /// With no seat-0 record nothing changes. Before the first game (count 0) the whole button
        /// bar is hidden. Otherwise seat state 6 hides Continue, and the leave button is always
        /// shown.
        /// </summary>
        public override void Prog_UpdateFTableContinueGameButton()
        {
            TableSite tableSite = FriendTable.GetTableSiteByDSite(0);
            if (tableSite != null)
            {
                if (FriendTable.GetGameCount() == 0)
                {
                    settlementBtnsVriSuf.gameObject.SetActive(false);
                }
                else
                {
                    if (tableSite.g_site_state == (int)USER_STATE.READY)
                    {
                        btnContinueVriSuf.gameObject.SetActive(false);
                    }
                    else
                    {
                        btnContinueVriSuf.gameObject.SetActive(true);
                    }
                    Prog_UpdateCancerRoomBtn(true);
                }
            }
        }

        /// <summary>
        /// Builds the rule line: one "[name]" per special play way, then the cost way on a new
        /// line, then a no-item tag.
        /// </summary>
        public override void Prog_ShowSpecialTips()
        {
            Prog_GASetGameName(true);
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
            // Only cost ways 0..2 have a text ID. Any other value leaves the cost out, so the
            // array cannot be indexed out of range.
            if (FriendTable.GetCurCostWay() < fcostWaySt.Length)
            {
                bottomDes = bottomDes + "\n[" + RALREVANTextManager.Instance.GetByID(fcostWaySt[FriendTable.GetCurCostWay()], FriendTable.GetCurRoomCost().ToString()) + "]";
            }

            if (!FriendTable.CanUseDaoJu())
            {
                // 不启用道具
                bottomDes = bottomDes + "  [" + createRoomProxy.GetCommonPlayWayName(gameId, "NoItem", CommonType.limit) + "]";
            }
            roomidVriSuf.transform.Find("specialLabel").GetComponent<UILabel>().text = bottomDes;
            roomidVriSuf.GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("310005", FriendTable.GetCurFriendTableId());//房号显示
            commonVriSuf.transform.Find("Tips").gameObject.SetActive(true);
        }

        public override void Prog_SeltDeskBg()
        {
            _deskBgVriSuf[0].SetActive(true);
            GameFacade.Instance.SendNotification("DdzDeskMediatorshowbghuabian", 0);
            GameFacade.Instance.SendNotification("DdzDeskMediatorupdatezuodian", 0);
        }

        public override void Prog_CloseFTableSettlement()
        {
            base.Prog_CloseFTableSettlement();
            settlementParentVriSuf.gameObject.SetActive(false);
            // Three seats, matching the fixed three-element success and fail arrays.
            for (int i = 0; i < 3; i++)
            {
                _sucessInfoVriSuf[i].SetActive(false);
                _failInfoVriSuf[i].SetActive(false);
            }
            _youwinParVriSuf.SetActive(false);
            _youWinanmitionVriSuf.SetActive(false);
        }

        public override void Prog_SetSettmentBtnTipsActive(bool flag)
        {
            setttmentBtnTipsVriSuf.SetActive(flag);
        }

        public void Prog_HideRoomInfo()
        {
            if (_view != null)
            {
                commonVriSuf.transform.Find("Tips").gameObject.SetActive(false);
                commonVriSuf.Find("RoomClubInfo").gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// score[4] is a multiplier string. "0" shows scores at once; any other value goes through
        /// the spring animation, which carries the whole array. A non-numeric value throws in
        /// int.Parse.
        /// </summary>
        public override void Prog_ShowSettleMent(string[] score)
        {
            if (_view == null)
                return;
            // The background stays hidden until Prog_ShowScore fades it in, so it never flashes
            // before the animation.
            _bgVriSuf.SetActive(false);
            if (score[4].Equals("0")) Prog_ShowScore(score);
            else
            {
                int mulNum = int.Parse(score[4]);
                if (DalroRiaSettmentScript.Instance != null)
                {
                    DalroRiaSettmentScript.Instance.Prog_StartPlayChuntianAnmition(new PureDdzSettmentInfo(mulNum, score));
                }
            }
            settlementParentVriSuf.SetActive(true);
        }

        public override void Prog_ShowScore(string[] score)
        {
            settlementParentVriSuf.SetActive(true);
            _bgVriSuf.SetActive(true);
            // Resetting tweenFactor to 0 makes the fade restart from transparent on every showing,
            // not only the first.
            _bgVriSuf.GetComponent<TweenAlpha>().tweenFactor = 0;
            _bgVriSuf.GetComponent<TweenAlpha>().PlayForward();
            int type = Convert.ToInt32(score[0]);
            DalroRiaDeskPController deskProxy_DDZ_FriendTable = (GameFacade.Instance.RetrieveProxy("DdzDeskProxy") as DalroRiaDeskPController);
            ElteNo.CBase.GameRoom gameRoom = ElteNo.CBase.GameClient.GetCurGameRoom();
            if (gameRoom != null)
            {
                _bgVriSuf.transform.Find("fengdingLabel").GetComponent<UILabel>().text = "本房封顶：" + gameRoom.max_lose_win;
                // A cap of 0 hides the label, so rooms with no cap show no line.
                _bgVriSuf.transform.Find("fengdingLabel").gameObject.SetActive(gameRoom.max_lose_win != 0);
            }
            bool playSucessSound = false;
            // score[0] is the type and score[1..3] are the per-seat scores. The array must hold at
            // least five entries.
            string[] scoresArray = { score[1], score[2], score[3] };
            for (int i = 0; i < scoresArray.Length; i++)
            {
                _sucessInfoVriSuf[i].SetActive(false);
                _failInfoVriSuf[i].SetActive(false);
                int scoreOfPlayer = int.Parse(scoresArray[i]);
                //胜负效果
                if (scoreOfPlayer > 0)
                {   //胜
                    Prog_SucessEffect(i, scoreOfPlayer);
                }
                else if (scoreOfPlayer == 0)
                {
                    if (i != deskProxy_DDZ_FriendTable.NDizhuSite)
                    {
                        if (type == 1)
                        {
                            Prog_FailEffect(i, scoreOfPlayer);
                        }
                        else
                        {
                            Prog_SucessEffect(i, scoreOfPlayer);
                        }
                    }
                    else
                    {
                        if (type == 1)
                        {
                            Prog_SucessEffect(i, scoreOfPlayer);
                        }
                        else
                        {
                            Prog_FailEffect(i, scoreOfPlayer);
                        }
                    }
                }
                else
                {   //负
                    Prog_FailEffect(i, scoreOfPlayer);
                }
                //声音效果
                if (i == 0)
                {
                    if (scoreOfPlayer > 0)
                    {
                        DalroRiaSoundHelper.instance.Prog_PlayEffectSound("04");
                        playSucessSound = true;
                    }
                    else
                    {
                        DalroRiaSoundHelper.instance.Prog_PlayEffectSound("05");
                        playSucessSound = false;
                    }
                }
            }

            if (RALREVANGamePController.IsFriendTableEnd == false)
            {
                GameFacade.Instance.SendNotification("openluckybox", LuckyType.ToPlayEffect);
            }
            GameFacade.Instance.SendNotification("DdzDeskMediatorupdatemybean");

            if (DalroRiaSettmentScript.Instance != null)
            {
                DalroRiaSettmentScript.Instance.Prog_StartCheckIsWin(playSucessSound);
            }

            // The buttons stay up until an end score exists and the game state reaches 2 or more,
            // the same rule StartEnd uses to close the game.
            Prog_SetFTableButtonsActive(FriendTable.GetFriendEndScore() == null || FriendTable.GetFriendGameState() < 2);
        }
        #endregion
    }
}
