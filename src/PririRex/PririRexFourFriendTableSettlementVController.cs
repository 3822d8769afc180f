using ElteNo.CBase;
using BririBex;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace PririRex
{
    public class PririRexFourFriendTableSettlementVController : PririRexFourSettlementVController
    {

        public PririRexFourFriendTableSettlementVController(SSWYUIAsset asset) : base(asset)
        {
            this.cancerRoomText = string.Empty;
        }

        protected override void Prog_InitView()
        {
            base.Prog_InitView();
        }

        public override void Prog_InitUI()
        {
            // The four-player layout becomes the parent for every lookup below, and the
            // friend-table settlement node is used as the settlement parent.
            this.baseParentVriSuf = this.fourPeopleVriSuf;
            this.baseParentVriSuf.gameObject.SetActive(true);
            this._settlementVriSuf = this.baseParentVriSuf.transform.Find("settlement").gameObject;
            this.settlementfTableVriSuf = this.baseParentVriSuf.transform.Find("settlemen_fTable").gameObject;
            this.settlementParentVriSuf = this.settlementfTableVriSuf;
            // Slots 0 to 3 map to the child nodes named "0" to "3". Index 0 is the seat whose win
            // or draw effects live under "0/effect".
            this._failInfoVriSuf[0] = this.settlementParentVriSuf.transform.Find("0/scorefail").gameObject;
            this._failInfoVriSuf[1] = this.settlementParentVriSuf.transform.Find("1/scorefail").gameObject;
            this._failInfoVriSuf[2] = this.settlementParentVriSuf.transform.Find("2/scorefail").gameObject;
            this._failInfoVriSuf[3] = this.settlementParentVriSuf.transform.Find("3/scorefail").gameObject;
            this._sucessInfoVriSuf[0] = this.settlementParentVriSuf.transform.Find("0/scoresucess").gameObject;
            this._sucessInfoVriSuf[1] = this.settlementParentVriSuf.transform.Find("1/scoresucess").gameObject;
            this._sucessInfoVriSuf[2] = this.settlementParentVriSuf.transform.Find("2/scoresucess").gameObject;
            this._sucessInfoVriSuf[3] = this.settlementParentVriSuf.transform.Find("3/scoresucess").gameObject;
            this._youwinParVriSuf = this.settlementParentVriSuf.transform.Find("0/effect/youwin").gameObject;
            this._youwinParVriSuf.SetActive(false);
            this._youWinanmitionVriSuf = this.settlementParentVriSuf.transform.Find("0/effect/youwin/niyingle").gameObject;
            this._youWinanmitionVriSuf.SetActive(false);
            this._pingjuAnmitationVriSuf = this.settlementParentVriSuf.transform.Find("0/effect/pingpai/pingju").gameObject;
            this._pingjuAnmitationVriSuf.SetActive(false);
            this._bgVriSuf = this.settlementParentVriSuf.transform.Find("background/deskbg").gameObject;
            this._bgVriSuf.SetActive(false);
            this.pingjuParVriSuf = this.settlementParentVriSuf.transform.Find("0/effect/pingpai").gameObject;
            this.pingjuParVriSuf.SetActive(false);
            this._pingjuBgVriSuf = this.settlementParentVriSuf.transform.Find("0/effect/pingpai/deskbg_pinju").gameObject;
            this._pingjuBgVriSuf.SetActive(false);
            this._deskBgsVriSuf = this.commonVriSuf.Find("deskbgpanel").gameObject;
            this._deskBgsVriSuf.SetActive(true);
            // The order of these backgrounds sets their index. Index 5 is the one
            // Prog_ShowSpecialBgEffect reads.
            this._deskBgVriSuf[0] = this._deskBgsVriSuf.transform.Find("xinshoubg").gameObject;
            this._deskBgVriSuf[1] = this._deskBgsVriSuf.transform.Find("chujibg").gameObject;
            this._deskBgVriSuf[2] = this._deskBgsVriSuf.transform.Find("zhongjibg").gameObject;
            this._deskBgVriSuf[3] = this._deskBgsVriSuf.transform.Find("gaojibg").gameObject;
            this._deskBgVriSuf[4] = this._deskBgsVriSuf.transform.Find("champinshigamebg").gameObject;
            this._deskBgVriSuf[5] = this._deskBgsVriSuf.transform.Find("fivepeople").gameObject;
            foreach (GameObject gameObject in this._deskBgVriSuf)
            {
                gameObject.SetActive(false);
                UIEventListener uieventListener = UIEventListener.Get(gameObject);
                // The handler is removed before it is added. If this method runs again on the same
                // backgrounds, each click still reaches Prog_OnClick only once.
                uieventListener.onClick = (UIEventListener.VoidDelegate)Delegate.Remove(uieventListener.onClick, new UIEventListener.VoidDelegate(this.Prog_OnClick));
                UIEventListener uieventListener2 = UIEventListener.Get(gameObject);
                uieventListener2.onClick = (UIEventListener.VoidDelegate)Delegate.Combine(uieventListener2.onClick, new UIEventListener.VoidDelegate(this.Prog_OnClick));
            }
            this.settlementBtnsVriSuf = this.baseParentVriSuf.transform.Find("fTablebuttons");
            this.btnCancerRoomVriSuf = this.settlementBtnsVriSuf.Find("btnCancerRoom");
            this.btnContinueVriSuf = this.settlementBtnsVriSuf.Find("btnContinue");
            this.settlementBtnsVriSuf.gameObject.SetActive(false);
            this.Prog_SeltDeskBg();
            this.roomidVriSuf = this.commonVriSuf.transform.Find("Tips/Roomid").gameObject;
            // The tips panel is moved and given render queue 1100 so that it draws at this
            // position and order on the settlement screen.
            this.commonVriSuf.transform.Find("Tips").transform.localPosition = new Vector3(0f, 116f, 0f);
            this.commonVriSuf.transform.Find("Tips").GetComponent<UIPanel>().startingRenderQueue = 1100;
            this.roomidVriSuf.GetComponent<UILabel>().text = string.Empty;
            this.roomidVriSuf.transform.Find("specialLabel").GetComponent<UILabel>().text = string.Empty;
            this.roomidVriSuf.GetComponent<UILabel>().text = string.Empty;
            this._settlementVriSuf.SetActive(false);
            this.settlementfTableVriSuf.SetActive(false);
            this.baseParentVriSuf.gameObject.SetActive(true);
            this.settlmentEffectVriSuf = this.settlementParentVriSuf.transform.Find("0/effect").gameObject;
            this.setttmentBtnTips = this.btnCancerRoomVriSuf.transform.Find("tips").gameObject;
            this.setttmentBtnTips.transform.Find("Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("330008");
            this.setttmentBtnTips.SetActive(false);
            EffectButtonEvent.Get(this.btnCancerRoomVriSuf.gameObject).SetTarget(this.btnCancerRoomVriSuf.gameObject, this.btnCancerRoomVriSuf.gameObject);
            EffectButtonEvent.Get(this.btnCancerRoomVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj(new ButtonEvent.VoidDelegatePressFinish(this.OnPressfTableSettleMentButtons));
            EffectButtonEvent.Get(this.btnContinueVriSuf.gameObject).SetTarget(this.btnContinueVriSuf.gameObject, this.btnContinueVriSuf.gameObject);
            EffectButtonEvent.Get(this.btnContinueVriSuf.gameObject).SetCallBackfinishWithObj(new ButtonEvent.VoidDelegateObj(this.OnPressfTableSettleMentButtons), new ButtonEvent.VoidDelegatePressFinish(this.OnpressFinish));
            // The settlement script is optional. When it exists it gets a reference to this
            // controller.
            if (PririRexSettmentScript.Instance != null)
            {
                PririRexSettmentScript.Instance.SetPrarm(this);
            }
            this.cancerRoomLableTextVriSuf = this.btnCancerRoomVriSuf.transform.Find("Label").GetComponent<UILabel>();
            this._bgVriSuf.transform.Find("fengdingLabel").gameObject.SetActive(false);
            // The leave-room base text is cached here. The countdown appends the remaining time to
            // it rather than replacing it.
            this.cancerRoomText = RALREVANTextManager.Instance.GetByID("330009");
            this.Prog_UpdateFTableContinueGameButton();
            this.SetGameName(true);
        }

        public void SetGameName(bool flag)
        {
            this.commonVriSuf.Find("gametype/Label_gametype").GetComponent<UILabel>().text = "4人尖子顶";
            this.commonVriSuf.Find("gametype").gameObject.SetActive(true);
            GameId_Type gameIdType = GlobalVar.GetGameIdType(GlobalVar.GAME_ID);
            if (gameIdType == GameId_Type.AAJZD)
            {
                // The label for the A rule is set only when the special play ways are present and
                // non-empty. Play way 3 takes priority over 4, and having neither clears the
                // label.
                List<int> spePlayWays = FriendTable.GetSpePlayWays();
                if (spePlayWays != null && spePlayWays.Count > 0)
                {
                    if (spePlayWays.Contains(3))
                    {
                        this.commonVriSuf.Find("Tip_A/Label_A").GetComponent<UILabel>().text = "明A";
                    }
                    else if (spePlayWays.Contains(4))
                    {
                        this.commonVriSuf.Find("Tip_A/Label_A").GetComponent<UILabel>().text = "暗A";
                    }
                    else
                    {
                        this.commonVriSuf.Find("Tip_A/Label_A").GetComponent<UILabel>().text = string.Empty;
                    }
                }
            }
        }

        private void OnpressFinish(GameObject go)
        {
            // The object that finished its press tween is hidden.
            go.SetActive(false);
        }

        public override void Prog_ShowSpecialTips()
        {
            this.SetGameName(true);
            List<int> spePlayWays = FriendTable.GetSpePlayWays();
            string[] array = new string[]
            {
                "340009",
                "340010",
                "340011"
            };
            string text = string.Empty;
            string gameID = RALREVANConstant.GAMEID_JZDFOUR;
            if (spePlayWays != null)
            {
                for (int i = 0; i < spePlayWays.Count; i++)
                {
                    int num = spePlayWays[i];
                    // Items go two per row: a line break comes before every even index after the
                    // first. With five play ways the rows are 0 and 1, then 2 and 3, then 4.
                    if (spePlayWays.Count > 1 && i > 0 && i % 2 == 0)
                    {
                        text += "\n";
                    }
                    text = text + "[" + this.createRoomProxy.GetPlayWayName(gameID, num.ToString()) + "]  ";
                }
            }
            // With exactly two play ways the loop adds no break, so one is added here to put the
            // cost entry on its own line.
            if (spePlayWays != null && spePlayWays.Count == 2)
            {
                text += "\n";
            }
            // The cost way is used as an index into the text-ID array, so only values below its
            // length get a cost entry. Any other value leaves the cost out.
            if (FriendTable.GetCurCostWay() < array.Length)
            {
                string text2 = text;
                // The current room cost is passed to the text lookup as its argument.
                text = text2 + "[" + RALREVANTextManager.Instance.GetByID(array[FriendTable.GetCurCostWay()], FriendTable.GetCurRoomCost().ToString()) + "]";
            }
            if (!FriendTable.CanUseDaoJu())
            {
                // With one or three play ways the last row holds a single item, so a break is
                // added first to keep the no-item entry off that row.
                if (spePlayWays != null && (spePlayWays.Count == 1 || spePlayWays.Count == 3))
                {
                    text += "\n";
                }
                text = text + "  [" + this.createRoomProxy.GetCommonPlayWayName(gameID, "NoItem", CommonType.limit) + "]";
            }
            this.roomidVriSuf.transform.Find("specialLabel").GetComponent<UILabel>().text = text;
            this.roomidVriSuf.GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("310005", FriendTable.GetCurFriendTableId());
            this.commonVriSuf.transform.Find("Tips").gameObject.SetActive(true);
        }

        public override void Prog_HideRoomInfo()
        {
            // The lookups run only while a view exists.
            if (this._view != null)
            {
                this.commonVriSuf.transform.Find("Tips").gameObject.SetActive(false);
                this.commonVriSuf.Find("RoomClubInfo").gameObject.SetActive(false);
            }
        }

        public override void Prog_UpdateFTableContinueGameButton()
        {
            // Nothing changes when seat 0 has no table site.
            TableSite tableSiteByDSite = FriendTable.GetTableSiteByDSite(0);
            if (tableSiteByDSite != null)
            {
                // Before any game has been counted the whole button bar stays hidden, and the
                // continue and leave-room logic below is skipped.
                if (FriendTable.GetGameCount() == 0)
                {
                    this.settlementBtnsVriSuf.gameObject.SetActive(false);
                }
                else
                {
                    // Seat state 6 hides only the continue button. The leave-room button is still
                    // refreshed.
                    if (tableSiteByDSite.g_site_state == (int)USER_STATE.READY)
                    {
                        this.btnContinueVriSuf.gameObject.SetActive(false);
                    }
                    else
                    {
                        this.btnContinueVriSuf.gameObject.SetActive(true);
                    }
                    this.UpdateCancerRoomBtn(true);
                }
            }
        }

        private void OnPressfTableSettleMentButtons(GameObject go)
        {
            // The pressed button's GameObject name is what gets passed on, so renaming a button
            // node changes what the handler receives.
            this.onPressfTableSettleMentButtonsVriSuf(go.name);
        }

        public override void Prog_ShowSettleMent(string[] score)
        {
            base.Prog_ShowSettleMent(score);
            this.settlementParentVriSuf.SetActive(true);
            // The buttons are shown while there is no final end score, or while the game state is
            // below 2.
            this.Prog_SetFTableButtonsActive(FriendTable.GetFriendEndScore() == null || FriendTable.GetFriendGameState() < 2);
        }

        public override void Prog_ShowScore(string[] score)
        {
            this._bgVriSuf.SetActive(true);
            this._bgVriSuf.GetComponent<TweenAlpha>().enabled = true;
            this._bgVriSuf.GetComponent<TweenAlpha>().tweenFactor = 0f;
            this._bgVriSuf.GetComponent<TweenAlpha>().PlayForward();
            // Closing hides the settlement parent and every effect child, so leftovers from a
            // previous hand are gone before new results are drawn.
            this.Prog_CloseFTableSettlement();
            PririRexDeskPController pririrexDeskPController = GameFacade.Instance.RetrieveProxy("JzdDeskProxy") as PririRexDeskPController;
            this._bgVriSuf.transform.Find("fengdingLabel").gameObject.SetActive(false);
            // The score array must hold at least SiteCountVriSuf entries. Each entry must parse as
            // an int, or int.Parse throws and stops the remaining seats.
            for (int i = 0; i < pririrexDeskPController.SiteCountVriSuf; i++)
            {
                int num = int.Parse(score[i]);
                this._sucessInfoVriSuf[i].SetActive(false);
                this._failInfoVriSuf[i].SetActive(false);
                // Only seat 0 picks the sound: "04" for a positive score, "05" for zero or a
                // negative score.
                if (i == 0)
                {
                    if (num > 0)
                    {
                        PririRexSoundHelper.instance.Prog_PlayEffectSound("04");
                    }
                    else
                    {
                        PririRexSoundHelper.instance.Prog_PlayEffectSound("05");
                    }
                }
                // A zero score shows neither the success label nor the fail label, because both
                // were just hidden above.
                if (num > 0)
                {
                    this.Prog_SucessEffect(i, num);
                }
                else if (num < 0)
                {
                    this.Prog_FailEffect(i, num);
                }
            }
            if (PririRexSettmentScript.Instance != null)
            {
                PririRexSettmentScript.Instance.Prog_PlayJzdFourSettleMentEffect(score);
            }
        }

        public override void Prog_SetFTableButtonsActive(bool flag)
        {
            this.settlementBtnsVriSuf.gameObject.SetActive(flag);
            this.btnContinueVriSuf.gameObject.SetActive(flag);
            this.UpdateCancerRoomBtn(flag);
        }

        private void UpdateCancerRoomBtn(bool flag)
        {
            this.settlementBtnsVriSuf.gameObject.SetActive(flag);
            this.btnCancerRoomVriSuf.gameObject.SetActive(flag);
            this.cancerRoomLableTextVriSuf.text = this.cancerRoomText;
            // The countdown runs only while the buttons are shown and the wait time is not
            // negative. Any other case detaches it, so a hidden button does not keep updating.
            if (flag && FriendTable.GetPartEndWaitTime() >= 0)
            {
                // The handler is unsubscribed before it is subscribed, so repeated calls never
                // stack more than one countdown tick per frame.
                Main.updateEvent -= this.UpdateCancerRoomTime;
                Main.updateEvent += this.UpdateCancerRoomTime;
            }
            else
            {
                Main.updateEvent -= this.UpdateCancerRoomTime;
            }
        }

        private void UpdateCancerRoomTime()
        {
            this.cancerRoomLableTextVriSuf.text = this.cancerRoomText + " " + FriendTable.GetPartEndWaitTime();
            // Once the wait time reaches zero or below, the label is pinned to 0 and the tick is
            // detached. A negative value is never shown here.
            if (FriendTable.GetPartEndWaitTime() <= 0)
            {
                this.cancerRoomLableTextVriSuf.text = this.cancerRoomText + " 0";
                Main.updateEvent -= this.UpdateCancerRoomTime;
            }
        }

        public override void Prog_CloseFTableSettlement()
        {
            base.Prog_CloseFTableSettlement();
            this.settlementParentVriSuf.gameObject.SetActive(false);
            this.SetEffectChildHide();
            this.settlmentEffectVriSuf.SetActive(false);
        }

        private void SetEffectChildHide()
        {
            // Only direct children of the effect root are hidden. Their own children keep their
            // active state.
            for (int i = 0; i < this.settlmentEffectVriSuf.transform.childCount; i++)
            {
                this.settlmentEffectVriSuf.transform.GetChild(i).gameObject.SetActive(false);
            }
        }

        public override void Prog_SetSettmentBtnTipsActive(bool flag)
        {
            this.setttmentBtnTips.SetActive(flag);
        }

        public override void Prog_ShowPingju()
        {
            this.Prog_CloseFTableSettlement();
            // The effect root is switched back on right after Prog_CloseFTableSettlement hid it,
            // so the draw effect can show. Its children stay hidden except the draw parent enabled
            // below.
            this.settlementParentVriSuf.transform.Find("0/effect").gameObject.SetActive(true);
            this._pingjuBgVriSuf.SetActive(false);
            this._bgVriSuf.SetActive(true);
            this._bgVriSuf.GetComponent<TweenAlpha>().enabled = true;
            // The alpha tween is reset to its start before playing, so the fade runs in full even
            // when the background is already visible.
            this._bgVriSuf.GetComponent<TweenAlpha>().tweenFactor = 0f;
            this._bgVriSuf.GetComponent<TweenAlpha>().PlayForward();
            this.pingjuParVriSuf.SetActive(true);
            // This loop assumes exactly four seats, matching the four fixed result slots filled in
            // Prog_InitUI.
            for (int i = 0; i < 4; i++)
            {
                this._sucessInfoVriSuf[i].SetActive(false);
                this._failInfoVriSuf[i].SetActive(false);
            }
            if (PririRexSettmentScript.Instance != null)
            {
                PririRexSettmentScript.Instance.Prog_StartPlayPingjuAnmition();
            }
        }

        public override void Prog_ShowSpecialBgEffect(bool flag)
        {
            // The effect child of background index 5 is toggled, and background music starts only
            // when the effect is turned on.
            this._deskBgVriSuf[5].transform.Find("effect").gameObject.SetActive(flag);
            if (flag)
            {
                PririRexSoundHelper.instance.Prog_PlayBgMusic(true);
            }
        }

        public override void Prog_SucessEffect(int i, int nscore)
        {
            this._sucessInfoVriSuf[i].SetActive(true);
            // The label and its background copy get the same text so they stay in step during the
            // tweens.
            this._sucessInfoVriSuf[i].transform.Find("Label").GetComponent<UILabel>().text = "+" + SSWYUnitConvert.GetFloatString(nscore);
            this._sucessInfoVriSuf[i].transform.Find("Labelbg").GetComponent<UILabel>().text = "+" + SSWYUnitConvert.GetFloatString(nscore);
            // Every tween factor is reset to 0 before the tweens play, so each win label starts
            // its animation from the beginning each time.
            this._sucessInfoVriSuf[i].transform.Find("Labelbg").GetComponent<TweenAlpha>().tweenFactor = 0f;
            this._sucessInfoVriSuf[i].transform.Find("Labelbg").GetComponent<TweenPosition>().tweenFactor = 0f;
            this._sucessInfoVriSuf[i].transform.Find("Labelbg").GetComponent<TweenScale>().tweenFactor = 0f;
            this._sucessInfoVriSuf[i].transform.Find("Label").GetComponent<TweenAlpha>().tweenFactor = 0f;
            this._sucessInfoVriSuf[i].transform.Find("Label").GetComponent<TweenPosition>().tweenFactor = 0f;
            this._sucessInfoVriSuf[i].transform.Find("Label").GetComponent<TweenScale>().tweenFactor = 0f;
            this._sucessInfoVriSuf[i].transform.Find("Labelbg").GetComponent<TweenAlpha>().PlayForward();
            this._sucessInfoVriSuf[i].transform.Find("Labelbg").GetComponent<TweenPosition>().PlayForward();
            this._sucessInfoVriSuf[i].transform.Find("Labelbg").GetComponent<TweenScale>().PlayForward();
            this._sucessInfoVriSuf[i].transform.Find("Label").GetComponent<TweenAlpha>().PlayForward();
            this._sucessInfoVriSuf[i].transform.Find("Label").GetComponent<TweenPosition>().PlayForward();
            this._sucessInfoVriSuf[i].transform.Find("Label").GetComponent<TweenScale>().PlayForward();
        }

        public override void Prog_FailEffect(int i, int nscore)
        {
            this._failInfoVriSuf[i].SetActive(true);
            string text = "-";
            // A negative score already carries its own minus sign, so the prefix is dropped. Only
            // a zero score gets the explicit "-".
            if (nscore != 0)
            {
                text = string.Empty;
            }
            this._failInfoVriSuf[i].transform.Find("Label").GetComponent<UILabel>().text = text + SSWYUnitConvert.GetFloatString(nscore);
            this._failInfoVriSuf[i].transform.Find("Labelbg").GetComponent<UILabel>().text = text + SSWYUnitConvert.GetFloatString(nscore);
            // Every tween factor is reset to 0 before the tweens play, so each loss label starts
            // its animation from the beginning each time.
            this._failInfoVriSuf[i].transform.Find("Labelbg").GetComponent<TweenAlpha>().tweenFactor = 0f;
            this._failInfoVriSuf[i].transform.Find("Labelbg").GetComponent<TweenPosition>().tweenFactor = 0f;
            this._failInfoVriSuf[i].transform.Find("Labelbg").GetComponent<TweenScale>().tweenFactor = 0f;
            this._failInfoVriSuf[i].transform.Find("Label").GetComponent<TweenAlpha>().tweenFactor = 0f;
            this._failInfoVriSuf[i].transform.Find("Label").GetComponent<TweenPosition>().tweenFactor = 0f;
            this._failInfoVriSuf[i].transform.Find("Label").GetComponent<TweenScale>().tweenFactor = 0f;
            this._failInfoVriSuf[i].transform.Find("Labelbg").GetComponent<TweenAlpha>().PlayForward();
            this._failInfoVriSuf[i].transform.Find("Labelbg").GetComponent<TweenPosition>().PlayForward();
            this._failInfoVriSuf[i].transform.Find("Labelbg").GetComponent<TweenScale>().PlayForward();
            this._failInfoVriSuf[i].transform.Find("Label").GetComponent<TweenAlpha>().PlayForward();
            this._failInfoVriSuf[i].transform.Find("Label").GetComponent<TweenPosition>().PlayForward();
            this._failInfoVriSuf[i].transform.Find("Label").GetComponent<TweenScale>().PlayForward();
        }

        private UILabel cancerRoomLableTextVriSuf;

        public GameObject setttmentBtnTips;

        private string cancerRoomText;
    }
}
