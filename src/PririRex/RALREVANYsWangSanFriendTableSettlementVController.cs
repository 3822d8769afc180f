/*
 * Drives the four-seat settlement screen of a friend-table game: InitUI looks up and wires the
 * score slots, desk backgrounds, room tips and the leave and continue buttons, and must run first
 * since most other methods read the objects it stores. ShowScore parses the per-seat score strings
 * and hands each nonzero score to SucessEffect or FailEffect, which fill and replay that seat's
 * tweened labels. Button visibility comes from FriendTable state through
 * UpdateFTableContinueGameButton and SetFTableButtonsActive, both ending in UpdateCancerRoomBtn,
 * which hooks a per-frame countdown into Main.updateEvent until the wait time reaches zero.
 */
using System.Collections.Generic;
using ElteNo.CBase;
using BririBex;
using UnityEngine;

namespace PririRex
{
    public class RALREVANYsWangSanFriendTableSettlementVController : RALREVANYsWangSanSettlementVController
    {
        /// <summary>
        /// Label of the leave-room button, rewritten by UpdateCancerRoomBtn and every frame by the
        /// countdown.
        /// </summary>
        private UILabel cancerRoomLableText;
        public GameObject setttmentBtnTips;
        /// <summary>
        /// Base text for that label; the countdown appends the remaining wait after a space.
        /// </summary>
        private string cancerRoomText;

        public RALREVANYsWangSanFriendTableSettlementVController(SSWYUIAsset asset) : base(asset)
        {
            cancerRoomText = string.Empty;
        }

        protected override void Prog_InitView()
        {
            base.Prog_InitView();
        }

        public override void InitUI()
        {
            // This controller always uses the four-player layout as its root.
            baseParent = fourPeople_WS;
            baseParent.gameObject.SetActive(true);
            settlementfTable = baseParent.transform.Find("settlemen_fTable").gameObject;

            //分数面板
            settlementParent = settlementfTable;
            // Slots 0 to 3 are filled by index, so ShowScore must never loop past four seats
            // or these arrays give null entries.
            _failInfo[0] = settlementParent.transform.Find("0/scorefail").gameObject;
            _failInfo[1] = settlementParent.transform.Find("1/scorefail").gameObject;
            _failInfo[2] = settlementParent.transform.Find("2/scorefail").gameObject;
            _failInfo[3] = settlementParent.transform.Find("3/scorefail").gameObject;

            _sucessInfo[0] = settlementParent.transform.Find("0/scoresucess").gameObject;
            _sucessInfo[1] = settlementParent.transform.Find("1/scoresucess").gameObject;
            _sucessInfo[2] = settlementParent.transform.Find("2/scoresucess").gameObject;
            _sucessInfo[3] = settlementParent.transform.Find("3/scoresucess").gameObject;

            _youwinPar = settlementParent.transform.Find("0/effect/youwin").gameObject;
            _youwinPar.SetActive(false);

            _youWinanmition = settlementParent.transform.Find("0/effect/youwin/niyingle").gameObject;
            _youWinanmition.SetActive(false);

            _bg = settlementParent.transform.Find("background/deskbg").gameObject;
            _bg.SetActive(false);

            //底面板
            _deskBgs = common.Find("deskbgpanel").gameObject;
            _deskBgs.SetActive(true);
            // Six desk backgrounds; index 5 is the one ShowSpecialBgEffect reaches into, so
            // its order must stay fixed.
            _deskBg[0] = _deskBgs.transform.Find("xinshoubg").gameObject;
            _deskBg[1] = _deskBgs.transform.Find("chujibg").gameObject;
            _deskBg[2] = _deskBgs.transform.Find("zhongjibg").gameObject;
            _deskBg[3] = _deskBgs.transform.Find("gaojibg").gameObject;
            _deskBg[4] = _deskBgs.transform.Find("champinshigamebg").gameObject;
            _deskBg[5] = _deskBgs.transform.Find("fivepeople").gameObject;
            foreach (var bg in _deskBg)
            {
                bg.SetActive(false);
                // Removing before adding keeps one handler per background even when InitUI
                // runs more than once.
                UIEventListener.Get(bg).onClick -= OnClick;
                UIEventListener.Get(bg).onClick += OnClick;
            }

            // The button row starts hidden; settlement state decides later whether it shows.
            settlementBtns = baseParent.transform.Find("fTablebuttons");
            btnCancerRoom = settlementBtns.Find("btnCancerRoom");
            btnContinue = settlementBtns.Find("btnContinue");
            settlementBtns.gameObject.SetActive(false);

            SeltDeskBg();

            roomid = common.transform.Find("Tips/Roomid").gameObject;
            // Sets the tips panel's starting render queue to 1100 and moves it 116 units up.
            common.transform.Find("Tips").GetComponent<UIPanel>().startingRenderQueue = 1100;
            common.transform.Find("Tips").transform.localPosition = new Vector3(0, 116, 0);
            // Room id and play-way texts start empty; ShowSpecialTips fills them.
            roomid.GetComponent<UILabel>().text = string.Empty;
            roomid.transform.Find("specialLabel").GetComponent<UILabel>().text = string.Empty;

            roomid.GetComponent<UILabel>().text  = string.Empty;
            // settlementfTable is the same object as settlementParent, so the score table stays
            // hidden until ShowSettleMent turns it on.
            settlementfTable.SetActive(false);
            baseParent.gameObject.SetActive(true);

            settlmentEffect =    settlementParent.transform.Find("0/effect").gameObject;

            //cancer room
            setttmentBtnTips     = btnCancerRoom.transform.Find("tips").gameObject;
            setttmentBtnTips.transform.Find("Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("330008");
            setttmentBtnTips.SetActive(false);

            // Both buttons send the pressed object to OnPressfTableSettleMentButtons; Continue
            // also registers OnpressFinish, which deactivates it.
            EffectButtonEvent.Get(btnCancerRoom.gameObject).SetTarget(btnCancerRoom.gameObject, btnCancerRoom.gameObject);
            EffectButtonEvent.Get(btnCancerRoom.gameObject).SetPlayTweenFinishCallBackWithObj(OnPressfTableSettleMentButtons);

            EffectButtonEvent.Get(btnContinue.gameObject).SetTarget(btnContinue.gameObject, btnContinue.gameObject);
            EffectButtonEvent.Get(btnContinue.gameObject).SetCallBackfinishWithObj(OnPressfTableSettleMentButtons, OnpressFinish);

            // The settlement effect script receives this controller only if its instance exists at
            // this point.
            if (null!= PririRexSettmentScript.Instance)
            {
                PririRexSettmentScript.Instance.SetPrarm(this);
            }

            cancerRoomLableText = btnCancerRoom.transform.Find("Label").GetComponent<UILabel>();

            _bg.transform.Find("fengdingLabel").gameObject.SetActive(false);

            // The label text must be loaded before UpdateFTableContinueGameButton, which
            // writes it into the leave-room button.
            cancerRoomText = RALREVANTextManager.Instance.GetByID("330009");
            UpdateFTableContinueGameButton();

            SetGameName(true);
        }

        public void SetGameName(bool flag)
        {
            common.Find("gametype/Label_gametype").GetComponent<UILabel>().text = "盐山王三";
            common.Find("gametype").gameObject.SetActive(true);
        }

        private void OnpressFinish(GameObject go)
        {
            // Deactivates whatever object the Continue button's event passes in.
            go.SetActive(false);
        }

        public override void ShowSpecialTips()
        {
            SetGameName(true);

            List<int> temList = FriendTable.GetSpePlayWays();
            string[] temCostlabelTexts  = new[] { "340009", "340010", "340011" };

            string tmpStr = string.Empty;
            string tmpGameID = RALREVANConstant.GAMEID_WANGSAN;

            if (null!= temList)
            {
                for (int i = 0; i < temList.Count; i++)
                {
                    int temrange = temList[i];
                    // Two play-way tags per line: a newline goes before index 2, 4 and so on, e.g.
                    // three ways give "[a]  [b]  " then "\n[c]  ".
                    if (i > 0 && i% 2 == 0)
                    {
                        tmpStr += "\n";
                    }
                    tmpStr += "[" + createRoomProxy.GetPlayWayName(tmpGameID, temrange.ToString()) + "]  ";
                }
            }

            // With exactly two ways the cost tag starts a second line; with three it follows [c],
            // and the no-item tag below then moves to a third line.
            if (null != temList && temList.Count == 2)
            {
                tmpStr += "\n";
            }

            // Cost way 0, 1 or 2 picks one of the three text IDs, filled with the room cost;
            // larger values add no cost tag.
            if (FriendTable.GetCurCostWay() < temCostlabelTexts.Length)
            {
                tmpStr += "[" + RALREVANTextManager.Instance.GetByID(temCostlabelTexts[FriendTable.GetCurCostWay()], FriendTable.GetCurRoomCost().ToString()) + "]";
            }

            if (!FriendTable.CanUseDaoJu())
            {
                if (null != temList && temList.Count == 3)
                {
                    tmpStr += "\n";
                }
                tmpStr += "  [" + createRoomProxy.GetCommonPlayWayName(tmpGameID, "NoItem", CommonType.limit) + "]";
            }

            roomid.transform.Find("specialLabel").GetComponent<UILabel>().text = tmpStr;
            roomid.GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("310005", FriendTable.GetCurFriendTableId());

            common.transform.Find("Tips").gameObject.SetActive(true);
        }

        public override void HideRoomInfo()
        {
            // Room info is hidden only once the view exists.
            if (_view != null)
            {
                common.transform.Find("Tips").gameObject.SetActive(false);
                common.Find("RoomClubInfo").gameObject.SetActive(false);
            }
        }


        public override void UpdateFTableContinueGameButton()
        {
            // Reads display seat 0; when FriendTable has no such seat, no button changes.
            int Site = 0;
            TableSite tmp = FriendTable.GetTableSiteByDSite(Site);
            if (null != tmp)
            {
                // Before any game has been counted the whole button row stays hidden.
                if (FriendTable.GetGameCount() == 0)
                {
                    settlementBtns.gameObject.SetActive(false);
                }
                else
                {
                    // A seat already in READY state gets no Continue button.
                    if (tmp.g_site_state == (int)ElteNo.CBase.USER_STATE.READY)
                    {
                        btnContinue.gameObject.SetActive(false);
                    }
                    else
                    {
                        btnContinue.gameObject.SetActive(true);
                    }

                    // This also turns the button row back on and restarts the leave-room
                    // countdown.
                    UpdateCancerRoomBtn(true);
                }
            }
        }

        private void OnPressfTableSettleMentButtons(GameObject go)
        {
            // Handlers tell the buttons apart by their GameObject name.
            onPressfTableSettleMentButtons(go.name);
        }

        public override void ShowSettleMent(string[] score)
        {
            base.ShowSettleMent(score);
            settlementParent.SetActive(true);

            // Buttons show while there is no final score or the friend-game state is below 2;
            // state 2 with a final score hides them.
            SetFTableButtonsActive(ElteNo.CBase.FriendTable.GetFriendEndScore() == null || ElteNo.CBase.FriendTable.GetFriendGameState() < 2);
        }

        public override void ShowScore(string[] score)
        {
            // Resetting tweenFactor to 0 before PlayForward replays the background fade from its
            // start each round.
            _bg.SetActive(true);
            _bg.GetComponent<TweenAlpha>().enabled = true;
            _bg.GetComponent<TweenAlpha>().tweenFactor = 0.0f;
            _bg.GetComponent<TweenAlpha>().PlayForward();
            // Clears effects left from the previous round before new ones play.
            CloseFTableSettlement();

            // The desk proxy's SiteCount sets how many entries of score are read.
            PririRexDeskPController temProxy = GameFacade.Instance.RetrieveProxy("JzdDeskProxy") as PririRexDeskPController;

            _bg.transform.Find("fengdingLabel").gameObject.SetActive(false);

            for (int i = 0; i < temProxy.SiteCount; i++)
            {
                int sscore = 0;
                if (i== 0)
                {
                    // Seat 0's string carries one leading character that is dropped before
                    // parsing, e.g. "x30" gives 30; other seats parse whole, and a non-numeric
                    // string throws FormatException.
                    sscore = int.Parse(score[i].Substring(1));
                }
                else
                {
                    sscore = int.Parse(score[i]);
                }

                _sucessInfo[i].SetActive(false);
                _failInfo[i].SetActive(false);
                if (i == 0)
                {
                    // Sound 04 plays for a positive score at seat 0, sound 05 otherwise, including
                    // zero.
                    if (sscore > 0)
                    {
                        PririRexSoundHelper.instance.PlayEffectSound("04");
                    }
                    else
                    {
                        PririRexSoundHelper.instance.PlayEffectSound("05");
                    }
                }

                // A zero score leaves both panels of that seat hidden.
                if (sscore > 0)
                {
                    SucessEffect(i, sscore);
                }
                else if (sscore < 0)
                {
                    FailEffect(i, sscore);
                }
            }

            if (null != PririRexSettmentScript.Instance)
            {
                PririRexSettmentScript.Instance.PlayWangSanSettleMentEffect(score);
            }
        }

        public override void SetFTableButtonsActive(bool flag)
        {
            settlementBtns.gameObject.SetActive(flag);

            btnContinue.gameObject.SetActive(flag);
            UpdateCancerRoomBtn(flag);
        }

        private void UpdateCancerRoomBtn(bool flag)
        {
            settlementBtns.gameObject.SetActive(flag);
            btnCancerRoom.gameObject.SetActive(flag);

            cancerRoomLableText.text = this.cancerRoomText;
            // The countdown is hooked only when the button is shown and the wait time is 0 or
            // more; removing before adding keeps one subscription across repeated calls, and
            // hiding always unhooks it.
            if (flag && FriendTable.GetPartEndWaitTime() >= 0)
            {
                Main.updateEvent -= UpdateCancerRoomTime;
                Main.updateEvent += UpdateCancerRoomTime;
            }
            else
            {
                Main.updateEvent -= UpdateCancerRoomTime;
            }
        }

        private void UpdateCancerRoomTime()
        {
            // Runs every frame; a wait of 3 shows the base text then " 3", and at 0 or below the
            // text is pinned to " 0" and the handler unhooks itself.
            cancerRoomLableText.text = cancerRoomText + " " + FriendTable.GetPartEndWaitTime();

            if (FriendTable.GetPartEndWaitTime() <= 0)
            {
                cancerRoomLableText.text = cancerRoomText + " 0";
                Main.updateEvent -= UpdateCancerRoomTime;
            }
        }

        public override void CloseFTableSettlement()
        {
            base.CloseFTableSettlement();
            settlementParent.gameObject.SetActive(false);
            // Each effect child is hidden before the effect root, so none is still active when the
            // root is shown again.
            SetEffectChildHide();
            settlmentEffect.SetActive(false);
        }

        private void SetEffectChildHide()
        {
            for (int i = 0; i < settlmentEffect.transform.childCount; i++)
            {
                settlmentEffect.transform.GetChild(i).gameObject.SetActive(false);
            }
        }

        public override void SetSettmentBtnTipsActive(bool flag)
        {
            setttmentBtnTips.SetActive(flag);
        }

        public override void ShowPingju()
        {

        }

        public override void ShowSpecialBgEffect(bool flag)
        {
            // Toggles the effect under background index 5; music starts only when turning on, and
            // turning off leaves it as it is.
            _deskBg[5].transform.Find("effect").gameObject.SetActive(flag);
            if (flag)
            {
                PririRexSoundHelper.instance.PlayBgMusic(true);
            }
        }

        public override void FailEffect(int i, int nscore)
        {
            _failInfo[i].SetActive(true);
            // The minus sign is added only for a zero score; ShowScore passes only negative scores
            // here, whose formatted text already carries the sign.
            string tmpStr = "-";
            if (nscore != 0)
            {
                tmpStr = string.Empty;
            }

            _failInfo[i].transform.Find("Label").GetComponent<UILabel>().text   = tmpStr + SSWYUnitConvert.GetFloatString(nscore);
            _failInfo[i].transform.Find("Labelbg").GetComponent<UILabel>().text = tmpStr + SSWYUnitConvert.GetFloatString(nscore);

            // Factors go back to 0 before PlayForward so both labels replay their fade, move and
            // scale from the start every round.
            _failInfo[i].transform.Find("Labelbg").GetComponent<TweenAlpha>().tweenFactor   = 0;
            _failInfo[i].transform.Find("Labelbg").GetComponent<TweenPosition>().tweenFactor = 0;
            _failInfo[i].transform.Find("Labelbg").GetComponent<TweenScale>().tweenFactor    = 0;

            _failInfo[i].transform.Find("Label").GetComponent<TweenAlpha>().tweenFactor   = 0;
            _failInfo[i].transform.Find("Label").GetComponent<TweenPosition>().tweenFactor = 0;
            _failInfo[i].transform.Find("Label").GetComponent<TweenScale>().tweenFactor    = 0;

            _failInfo[i].transform.Find("Labelbg").GetComponent<TweenAlpha>().PlayForward();
            _failInfo[i].transform.Find("Labelbg").GetComponent<TweenPosition>().PlayForward();
            _failInfo[i].transform.Find("Labelbg").GetComponent<TweenScale>().PlayForward();

            _failInfo[i].transform.Find("Label").GetComponent<TweenAlpha>().PlayForward();
            _failInfo[i].transform.Find("Label").GetComponent<TweenPosition>().PlayForward();
            _failInfo[i].transform.Find("Label").GetComponent<TweenScale>().PlayForward();

            // The tianchuai marker shows only when that seat's TianChuaiValue is the string "1".
            _failInfo[i].transform.Find("tianchuai_fail").gameObject.SetActive(jProxy.TianChuaiValue[i] == "1");
        }

        public override void SucessEffect(int i, int nscore)
        {
            _sucessInfo[i].SetActive(true);

            // Positive scores get an explicit plus, e.g. 20 shows as "+" followed by the converted
            // value.
            _sucessInfo[i].transform.Find("Label").GetComponent<UILabel>().text   = "+" +  SSWYUnitConvert.GetFloatString(nscore);
            _sucessInfo[i].transform.Find("Labelbg").GetComponent<UILabel>().text = "+" +  SSWYUnitConvert.GetFloatString(nscore);

            // Same reset-then-play order as FailEffect, so repeated wins animate from the start.
            _sucessInfo[i].transform.Find("Labelbg").GetComponent<TweenAlpha>().tweenFactor   = 0;
            _sucessInfo[i].transform.Find("Labelbg").GetComponent<TweenPosition>().tweenFactor = 0;
            _sucessInfo[i].transform.Find("Labelbg").GetComponent<TweenScale>().tweenFactor    = 0;

            _sucessInfo[i].transform.Find("Label").GetComponent<TweenAlpha>().tweenFactor   = 0;
            _sucessInfo[i].transform.Find("Label").GetComponent<TweenPosition>().tweenFactor = 0;
            _sucessInfo[i].transform.Find("Label").GetComponent<TweenScale>().tweenFactor    = 0;

            _sucessInfo[i].transform.Find("Labelbg").GetComponent<TweenAlpha>().PlayForward();
            _sucessInfo[i].transform.Find("Labelbg").GetComponent<TweenPosition>().PlayForward();
            _sucessInfo[i].transform.Find("Labelbg").GetComponent<TweenScale>().PlayForward();

            _sucessInfo[i].transform.Find("Label").GetComponent<TweenAlpha>().PlayForward();
            _sucessInfo[i].transform.Find("Label").GetComponent<TweenPosition>().PlayForward();
            _sucessInfo[i].transform.Find("Label").GetComponent<TweenScale>().PlayForward();

            // Same marker rule as for a loss, keyed on seat i.
            _sucessInfo[i].transform.Find("tianchuai_sucess").gameObject.SetActive(jProxy.TianChuaiValue[i] == "1");
        }
    }
}
