/*
 * Runs the four-seat friend-table settlement screen. InitUI must run first: it looks up every
 * child object these methods use under the four-people root and the shared common root, wires the
 * click and button callbacks, hides the result parts and loads label texts. ShowScore then fades
 * in the background and shows each seat's gain or loss with a sound and tweens. ShowSettleMent
 * shows or hides the continue and cancel-room buttons from the friend-table state, and ShowPingju
 * shows the draw effect instead of scores. The cancel-room button can show a countdown, driven by
 * a handler on Main.updateEvent that removes itself when the wait time reaches zero or the buttons
 * are hidden.
 */
using ElteNo.CBase;
using BririBex;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace PririRex
{
    public class PririRexFourFriendTableSettlementVController : PririRexFourSettlementVController
    {

        /// <summary>
        /// The cancel-room text starts empty here. InitUI replaces it with localized text before
        /// its first call to UpdateFTableContinueGameButton writes it to the button label.
        /// </summary>
        public PririRexFourFriendTableSettlementVController(SSWYUIAsset asset) : base(asset)
        {
            this.cancerRoomText = string.Empty;
        }

        protected override void Prog_InitView()
        {
            base.Prog_InitView();
        }

        /// <summary>
        /// Binds fields by path in the scene hierarchy. Transform.Find returns null for a missing
        /// path, so any missing child throws here when .gameObject is read, and later methods would
        /// then find their fields unset.
        /// </summary>
        public override void InitUI()
        {
            this.baseParent = this.fourPeople;
            this.baseParent.gameObject.SetActive(true);
            this._settlement = this.baseParent.transform.Find("settlement").gameObject;
            this.settlementfTable = this.baseParent.transform.Find("settlemen_fTable").gameObject;
            // settlementParent points at the friend-table layout, not at "settlement". The seat
            // slots, the win and draw effects and the background all come from that layout.
            this.settlementParent = this.settlementfTable;
            // Slots 0 to 3 are indexed by seat. ShowScore, ShowPingju, SucessEffect and FailEffect
            // all index these arrays by seat number, so any seat index must stay within 0 to 3.
            this._failInfo[0] = this.settlementParent.transform.Find("0/scorefail").gameObject;
            this._failInfo[1] = this.settlementParent.transform.Find("1/scorefail").gameObject;
            this._failInfo[2] = this.settlementParent.transform.Find("2/scorefail").gameObject;
            this._failInfo[3] = this.settlementParent.transform.Find("3/scorefail").gameObject;
            this._sucessInfo[0] = this.settlementParent.transform.Find("0/scoresucess").gameObject;
            this._sucessInfo[1] = this.settlementParent.transform.Find("1/scoresucess").gameObject;
            this._sucessInfo[2] = this.settlementParent.transform.Find("2/scoresucess").gameObject;
            this._sucessInfo[3] = this.settlementParent.transform.Find("3/scoresucess").gameObject;
            this._youwinPar = this.settlementParent.transform.Find("0/effect/youwin").gameObject;
            this._youwinPar.SetActive(false);
            this._youWinanmition = this.settlementParent.transform.Find("0/effect/youwin/niyingle").gameObject;
            this._youWinanmition.SetActive(false);
            this._pingjuAnmitation = this.settlementParent.transform.Find("0/effect/pingpai/pingju").gameObject;
            this._pingjuAnmitation.SetActive(false);
            this._bg = this.settlementParent.transform.Find("background/deskbg").gameObject;
            this._bg.SetActive(false);
            this.pingjuPar = this.settlementParent.transform.Find("0/effect/pingpai").gameObject;
            this.pingjuPar.SetActive(false);
            this._pingjuBg = this.settlementParent.transform.Find("0/effect/pingpai/deskbg_pinju").gameObject;
            this._pingjuBg.SetActive(false);
            this._deskBgs = this.common.Find("deskbgpanel").gameObject;
            this._deskBgs.SetActive(true);
            // The order of these backgrounds sets their index. Index 5 is the one
            // ShowSpecialBgEffect reads.
            this._deskBg[0] = this._deskBgs.transform.Find("xinshoubg").gameObject;
            this._deskBg[1] = this._deskBgs.transform.Find("chujibg").gameObject;
            this._deskBg[2] = this._deskBgs.transform.Find("zhongjibg").gameObject;
            this._deskBg[3] = this._deskBgs.transform.Find("gaojibg").gameObject;
            this._deskBg[4] = this._deskBgs.transform.Find("champinshigamebg").gameObject;
            this._deskBg[5] = this._deskBgs.transform.Find("fivepeople").gameObject;
            // Every desk background starts hidden here. SeltDeskBg runs only after this loop and
            // the button lookups.
            foreach (GameObject gameObject in this._deskBg)
            {
                gameObject.SetActive(false);
                UIEventListener uieventListener = UIEventListener.Get(gameObject);
                // The handler is removed before it is added. If this method runs again on the same
                // backgrounds, each click still reaches OnClick only once.
                uieventListener.onClick = (UIEventListener.VoidDelegate)Delegate.Remove(uieventListener.onClick, new UIEventListener.VoidDelegate(this.OnClick));
                UIEventListener uieventListener2 = UIEventListener.Get(gameObject);
                uieventListener2.onClick = (UIEventListener.VoidDelegate)Delegate.Combine(uieventListener2.onClick, new UIEventListener.VoidDelegate(this.OnClick));
            }
            // The button container starts hidden. Only UpdateFTableContinueGameButton,
            // SetFTableButtonsActive or UpdateCancerRoomBtn turn it back on.
            this.settlementBtns = this.baseParent.transform.Find("fTablebuttons");
            this.btnCancerRoom = this.settlementBtns.Find("btnCancerRoom");
            this.btnContinue = this.settlementBtns.Find("btnContinue");
            this.settlementBtns.gameObject.SetActive(false);
            this.SeltDeskBg();
            this.roomid = this.common.transform.Find("Tips/Roomid").gameObject;
            this.common.transform.Find("Tips").transform.localPosition = new Vector3(0f, 116f, 0f);
            this.common.transform.Find("Tips").GetComponent<UIPanel>().startingRenderQueue = 1100;
            this.roomid.GetComponent<UILabel>().text = string.Empty;
            this.roomid.transform.Find("specialLabel").GetComponent<UILabel>().text = string.Empty;
            this.roomid.GetComponent<UILabel>().text = string.Empty;
            this._settlement.SetActive(false);
            this.settlementfTable.SetActive(false);
            this.baseParent.gameObject.SetActive(true);
            this.settlmentEffect = this.settlementParent.transform.Find("0/effect").gameObject;
            this.setttmentBtnTips = this.btnCancerRoom.transform.Find("tips").gameObject;
            this.setttmentBtnTips.transform.Find("Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("330008");
            this.setttmentBtnTips.SetActive(false);
            // The cancel button calls OnPressfTableSettleMentButtons once its press tween
            // finishes. The continue button registers that handler together with OnpressFinish,
            // which deactivates the object it receives.
            EffectButtonEvent.Get(this.btnCancerRoom.gameObject).SetTarget(this.btnCancerRoom.gameObject, this.btnCancerRoom.gameObject);
            EffectButtonEvent.Get(this.btnCancerRoom.gameObject).SetPlayTweenFinishCallBackWithObj(new ButtonEvent.VoidDelegatePressFinish(this.OnPressfTableSettleMentButtons));
            EffectButtonEvent.Get(this.btnContinue.gameObject).SetTarget(this.btnContinue.gameObject, this.btnContinue.gameObject);
            EffectButtonEvent.Get(this.btnContinue.gameObject).SetCallBackfinishWithObj(new ButtonEvent.VoidDelegateObj(this.OnPressfTableSettleMentButtons), new ButtonEvent.VoidDelegatePressFinish(this.OnpressFinish));
            // If the settlement script singleton is absent, it never receives this controller.
            // ShowScore and ShowPingju also skip its effects in that case.
            if (PririRexSettmentScript.Instance != null)
            {
                PririRexSettmentScript.Instance.SetPrarm(this);
            }
            this.cancerRoomLableText = this.btnCancerRoom.transform.Find("Label").GetComponent<UILabel>();
            this._bg.transform.Find("fengdingLabel").gameObject.SetActive(false);
            this.cancerRoomText = RALREVANTextManager.Instance.GetByID("330009");
            this.UpdateFTableContinueGameButton();
            this.SetGameName(true);
        }

        /// <summary>
        /// Writes the fixed game-type text and shows its panel. For the AAJZD game type, the Tip_A
        /// label depends on the special play ways: 3 takes priority over 4. For example, [4, 3]
        /// gives the first A text, [4] gives the second, and [1] clears the label. A null or empty
        /// list leaves the label as it was.
        /// </summary>
        public void SetGameName(bool flag)
        {
            this.common.Find("gametype/Label_gametype").GetComponent<UILabel>().text = "4人尖子顶";
            this.common.Find("gametype").gameObject.SetActive(true);
            GameId_Type gameIdType = GlobalVar.GetGameIdType(GlobalVar.GAME_ID);
            if (gameIdType == GameId_Type.AAJZD)
            {
                List<int> spePlayWays = FriendTable.GetSpePlayWays();
                if (spePlayWays != null && spePlayWays.Count > 0)
                {
                    if (spePlayWays.Contains(3))
                    {
                        this.common.Find("Tip_A/Label_A").GetComponent<UILabel>().text = "明A";
                    }
                    else if (spePlayWays.Contains(4))
                    {
                        this.common.Find("Tip_A/Label_A").GetComponent<UILabel>().text = "暗A";
                    }
                    else
                    {
                        this.common.Find("Tip_A/Label_A").GetComponent<UILabel>().text = string.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// Hides whichever object the press-finish callback passes in.
        /// </summary>
        private void OnpressFinish(GameObject go)
        {
            go.SetActive(false);
        }

        /// <summary>
        /// Builds the room-rules label from three parts in order: the play-way names, the cost
        /// item, and the no-item tag. Each play-way name is bracketed and followed by two spaces. A
        /// null list skips the names and also skips every newline rule that depends on the list.
        /// </summary>
        public override void ShowSpecialTips()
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
                    // A newline goes before every even index after 0, which gives two names per
                    // line. For example, ways [1, 2, 3] give "[a]  [b]  \n[c]  ".
                    if (spePlayWays.Count > 1 && i > 0 && i % 2 == 0)
                    {
                        text += "\n";
                    }
                    text = text + "[" + this.createRoomProxy.GetPlayWayName(gameID, num.ToString()) + "]  ";
                }
            }
            // With exactly two names, no newline was added inside the loop. This one starts the
            // cost item on its own line.
            if (spePlayWays != null && spePlayWays.Count == 2)
            {
                text += "\n";
            }
            // Cost ways 0, 1 and 2 select text ids 340009, 340010 and 340011, formatted with the
            // current room cost. A cost way of 3 or higher adds no cost item.
            if (FriendTable.GetCurCostWay() < array.Length)
            {
                string text2 = text;
                text = text2 + "[" + RALREVANTextManager.Instance.GetByID(array[FriendTable.GetCurCostWay()], FriendTable.GetCurRoomCost().ToString()) + "]";
            }
            if (!FriendTable.CanUseDaoJu())
            {
                // With one or three names, the cost item shares the last line with names, so a
                // newline puts the no-item tag on a fresh line. With two names, the newline at 158
                // already did this.
                if (spePlayWays != null && (spePlayWays.Count == 1 || spePlayWays.Count == 3))
                {
                    text += "\n";
                }
                text = text + "  [" + this.createRoomProxy.GetCommonPlayWayName(gameID, "NoItem", CommonType.limit) + "]";
            }
            this.roomid.transform.Find("specialLabel").GetComponent<UILabel>().text = text;
            // Sets the room id text from id 310005 and the friend table id, then shows the Tips
            // panel holding both labels.
            this.roomid.GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("310005", FriendTable.GetCurFriendTableId());
            this.common.transform.Find("Tips").gameObject.SetActive(true);
        }

        public override void HideRoomInfo()
        {
            // Does nothing while _view is null.
            if (this._view != null)
            {
                this.common.transform.Find("Tips").gameObject.SetActive(false);
                this.common.Find("RoomClubInfo").gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Refreshes the buttons from the seat returned for site 0. If that seat is null, nothing
        /// changes. A game count of zero hides the whole button container. Otherwise the continue
        /// button is hidden only while that seat's state is READY, and UpdateCancerRoomBtn(true)
        /// makes the container and cancel button visible again.
        /// </summary>
        public override void UpdateFTableContinueGameButton()
        {
            TableSite tableSiteByDSite = FriendTable.GetTableSiteByDSite(0);
            if (tableSiteByDSite != null)
            {
                if (FriendTable.GetGameCount() == 0)
                {
                    this.settlementBtns.gameObject.SetActive(false);
                }
                else
                {
                    if (tableSiteByDSite.g_site_state == (int)USER_STATE.READY)
                    {
                        this.btnContinue.gameObject.SetActive(false);
                    }
                    else
                    {
                        this.btnContinue.gameObject.SetActive(true);
                    }
                    this.UpdateCancerRoomBtn(true);
                }
            }
        }

        /// <summary>
        /// Passes on only the pressed button's object name, so the base handler receives
        /// "btnCancerRoom" or "btnContinue" rather than the object.
        /// </summary>
        private void OnPressfTableSettleMentButtons(GameObject go)
        {
            this.onPressfTableSettleMentButtons(go.name);
        }

        public override void ShowSettleMent(string[] score)
        {
            base.ShowSettleMent(score);
            this.settlementParent.SetActive(true);
            // The buttons show while there is no final friend score yet or the friend game state
            // is below 2. Once both a final score exists and the state is 2 or more, they are
            // hidden.
            this.SetFTableButtonsActive(FriendTable.GetFriendEndScore() == null || FriendTable.GetFriendGameState() < 2);
        }

        public override void ShowScore(string[] score)
        {
            // The background fade is reset to factor 0 before PlayForward, so it replays from
            // fully transparent each time instead of staying at its last value.
            this._bg.SetActive(true);
            this._bg.GetComponent<TweenAlpha>().enabled = true;
            this._bg.GetComponent<TweenAlpha>().tweenFactor = 0f;
            this._bg.GetComponent<TweenAlpha>().PlayForward();
            // Closing the previous settlement first hides every effect child and the settlement
            // parent, so nothing from an earlier round stays on screen.
            this.CloseFTableSettlement();
            // The proxy is cast with "as", so if "JzdDeskProxy" is missing or of another type,
            // reading SiteCount throws.
            PririRexDeskPController pririrexDeskPController = GameFacade.Instance.RetrieveProxy("JzdDeskProxy") as PririRexDeskPController;
            this._bg.transform.Find("fengdingLabel").gameObject.SetActive(false);
            // The score array must hold at least SiteCount entries. Each entry must parse as
            // an int, or int.Parse throws and stops the remaining seats.
            for (int i = 0; i < pririrexDeskPController.SiteCount; i++)
            {
                // Both result slots are hidden before one is chosen. A score of exactly 0 leaves
                // both hidden. For example, ["3","-1","0","-2"] shows +3, a loss, nothing, and a
                // loss.
                int num = int.Parse(score[i]);
                this._sucessInfo[i].SetActive(false);
                this._failInfo[i].SetActive(false);
                // Only seat 0 picks the sound: "04" for a positive score, and "05" for zero or a
                // negative score.
                if (i == 0)
                {
                    if (num > 0)
                    {
                        PririRexSoundHelper.instance.PlayEffectSound("04");
                    }
                    else
                    {
                        PririRexSoundHelper.instance.PlayEffectSound("05");
                    }
                }
                if (num > 0)
                {
                    this.SucessEffect(i, num);
                }
                else if (num < 0)
                {
                    this.FailEffect(i, num);
                }
            }
            if (PririRexSettmentScript.Instance != null)
            {
                PririRexSettmentScript.Instance.PlayJzdFourSettleMentEffect(score);
            }
        }

        /// <summary>
        /// The container and the continue button follow flag. UpdateCancerRoomBtn then sets the
        /// container again with the same flag, and also handles the cancel button and its
        /// countdown.
        /// </summary>
        public override void SetFTableButtonsActive(bool flag)
        {
            this.settlementBtns.gameObject.SetActive(flag);
            this.btnContinue.gameObject.SetActive(flag);
            this.UpdateCancerRoomBtn(flag);
        }

        private void UpdateCancerRoomBtn(bool flag)
        {
            // The label is reset to the plain cancel text each time. A countdown restarts only
            // when the buttons are shown and the part-end wait time is 0 or more.
            this.settlementBtns.gameObject.SetActive(flag);
            this.btnCancerRoom.gameObject.SetActive(flag);
            this.cancerRoomLableText.text = this.cancerRoomText;
            if (flag && FriendTable.GetPartEndWaitTime() >= 0)
            {
                // The handler is removed before it is added, so repeated calls leave exactly one
                // subscription and the countdown text is not written twice per update.
                Main.updateEvent -= this.UpdateCancerRoomTime;
                Main.updateEvent += this.UpdateCancerRoomTime;
            }
            else
            {
                // When the buttons are hidden or no wait time applies, the handler is removed so
                // the hidden label stops updating.
                Main.updateEvent -= this.UpdateCancerRoomTime;
            }
        }

        /// <summary>
        /// On each update event, appends the current wait time to the cancel text. For example,
        /// text "T" with wait 5 shows "T 5". At 0 or below, it shows "T 0" and unsubscribes, so
        /// negative values never appear.
        /// </summary>
        private void UpdateCancerRoomTime()
        {
            this.cancerRoomLableText.text = this.cancerRoomText + " " + FriendTable.GetPartEndWaitTime();
            if (FriendTable.GetPartEndWaitTime() <= 0)
            {
                this.cancerRoomLableText.text = this.cancerRoomText + " 0";
                Main.updateEvent -= this.UpdateCancerRoomTime;
            }
        }

        /// <summary>
        /// After base cleanup, hides the settlement parent, every effect child and then the effect
        /// root. Hiding the children matters because ShowPingju turns the root back on and expects
        /// only the draw parent to show.
        /// </summary>
        public override void CloseFTableSettlement()
        {
            base.CloseFTableSettlement();
            this.settlementParent.gameObject.SetActive(false);
            this.SetEffectChildHide();
            this.settlmentEffect.SetActive(false);
        }

        private void SetEffectChildHide()
        {
            for (int i = 0; i < this.settlmentEffect.transform.childCount; i++)
            {
                this.settlmentEffect.transform.GetChild(i).gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Shows or hides the tips object under the cancel button, whose text is id 330008.
        /// </summary>
        public override void SetSettmentBtnTipsActive(bool flag)
        {
            this.setttmentBtnTips.SetActive(flag);
        }

        public override void ShowPingju()
        {
            this.CloseFTableSettlement();
            // The effect root is switched back on right after CloseFTableSettlement hid it,
            // so the draw effect can show. Its children stay hidden except the draw parent enabled
            // below.
            this.settlementParent.transform.Find("0/effect").gameObject.SetActive(true);
            this._pingjuBg.SetActive(false);
            this._bg.SetActive(true);
            this._bg.GetComponent<TweenAlpha>().enabled = true;
            this._bg.GetComponent<TweenAlpha>().tweenFactor = 0f;
            this._bg.GetComponent<TweenAlpha>().PlayForward();
            this.pingjuPar.SetActive(true);
            // This loop assumes exactly four seats, matching the four fixed result slots filled in
            // InitUI.
            for (int i = 0; i < 4; i++)
            {
                this._sucessInfo[i].SetActive(false);
                this._failInfo[i].SetActive(false);
            }
            if (PririRexSettmentScript.Instance != null)
            {
                PririRexSettmentScript.Instance.StartPlayPingjuAnmition();
            }
        }

        /// <summary>
        /// Toggles the effect child of desk background index 5. Background music is started only
        /// when flag is true. Passing false hides the effect but does not stop music.
        /// </summary>
        public override void ShowSpecialBgEffect(bool flag)
        {
            this._deskBg[5].transform.Find("effect").gameObject.SetActive(flag);
            if (flag)
            {
                PririRexSoundHelper.instance.PlayBgMusic(true);
            }
        }

        /// <summary>
        /// Both the label and its shadow label get "+" and the formatted score. All six tweens are
        /// reset to factor 0 before PlayForward, so each showing replays from the start. The index
        /// i must be 0 to 3.
        /// </summary>
        public override void SucessEffect(int i, int nscore)
        {
            this._sucessInfo[i].SetActive(true);
            this._sucessInfo[i].transform.Find("Label").GetComponent<UILabel>().text = "+" + SSWYUnitConvert.GetFloatString(nscore);
            this._sucessInfo[i].transform.Find("Labelbg").GetComponent<UILabel>().text = "+" + SSWYUnitConvert.GetFloatString(nscore);
            this._sucessInfo[i].transform.Find("Labelbg").GetComponent<TweenAlpha>().tweenFactor = 0f;
            this._sucessInfo[i].transform.Find("Labelbg").GetComponent<TweenPosition>().tweenFactor = 0f;
            this._sucessInfo[i].transform.Find("Labelbg").GetComponent<TweenScale>().tweenFactor = 0f;
            this._sucessInfo[i].transform.Find("Label").GetComponent<TweenAlpha>().tweenFactor = 0f;
            this._sucessInfo[i].transform.Find("Label").GetComponent<TweenPosition>().tweenFactor = 0f;
            this._sucessInfo[i].transform.Find("Label").GetComponent<TweenScale>().tweenFactor = 0f;
            this._sucessInfo[i].transform.Find("Labelbg").GetComponent<TweenAlpha>().PlayForward();
            this._sucessInfo[i].transform.Find("Labelbg").GetComponent<TweenPosition>().PlayForward();
            this._sucessInfo[i].transform.Find("Labelbg").GetComponent<TweenScale>().PlayForward();
            this._sucessInfo[i].transform.Find("Label").GetComponent<TweenAlpha>().PlayForward();
            this._sucessInfo[i].transform.Find("Label").GetComponent<TweenPosition>().PlayForward();
            this._sucessInfo[i].transform.Find("Label").GetComponent<TweenScale>().PlayForward();
        }

        public override void FailEffect(int i, int nscore)
        {
            this._failInfo[i].SetActive(true);
            // The "-" prefix is used only when nscore is 0. ShowScore calls this only for negative
            // scores, so there the prefix is empty and the formatted value is shown as is.
            string text = "-";
            if (nscore != 0)
            {
                text = string.Empty;
            }
            this._failInfo[i].transform.Find("Label").GetComponent<UILabel>().text = text + SSWYUnitConvert.GetFloatString(nscore);
            this._failInfo[i].transform.Find("Labelbg").GetComponent<UILabel>().text = text + SSWYUnitConvert.GetFloatString(nscore);
            this._failInfo[i].transform.Find("Labelbg").GetComponent<TweenAlpha>().tweenFactor = 0f;
            this._failInfo[i].transform.Find("Labelbg").GetComponent<TweenPosition>().tweenFactor = 0f;
            this._failInfo[i].transform.Find("Labelbg").GetComponent<TweenScale>().tweenFactor = 0f;
            this._failInfo[i].transform.Find("Label").GetComponent<TweenAlpha>().tweenFactor = 0f;
            this._failInfo[i].transform.Find("Label").GetComponent<TweenPosition>().tweenFactor = 0f;
            this._failInfo[i].transform.Find("Label").GetComponent<TweenScale>().tweenFactor = 0f;
            this._failInfo[i].transform.Find("Labelbg").GetComponent<TweenAlpha>().PlayForward();
            this._failInfo[i].transform.Find("Labelbg").GetComponent<TweenPosition>().PlayForward();
            this._failInfo[i].transform.Find("Labelbg").GetComponent<TweenScale>().PlayForward();
            this._failInfo[i].transform.Find("Label").GetComponent<TweenAlpha>().PlayForward();
            this._failInfo[i].transform.Find("Label").GetComponent<TweenPosition>().PlayForward();
            this._failInfo[i].transform.Find("Label").GetComponent<TweenScale>().PlayForward();
        }

        /// <summary>
        /// The cancel button's label. UpdateCancerRoomBtn and the countdown rewrite it.
        /// </summary>
        private UILabel cancerRoomLableText;

        /// <summary>
        /// Tips object under the cancel button. It starts hidden, and SetSettmentBtnTipsActive
        /// toggles it.
        /// </summary>
        public GameObject setttmentBtnTips;

        /// <summary>
        /// The base cancel-room text. The countdown appends the wait time to it.
        /// </summary>
        private string cancerRoomText;
    }
}
