/*
 * Builds and plays the end-of-round settlement screen for a four-seat table. InitUI must run
 * first: it finds each seat's win and lose score nodes under the four anchors, hides the effect
 * nodes, picks the desk background and registers this controller with PririRexSettmentScript.
 * ShowSettleMent is the entry point. It places the effect node by hand size, then either shows the
 * draw animation when every score is zero or hands the scores to ShowScore. ShowScore plays
 * per-seat tweens through SucessEffect and FailEffect, and hands the rest of the effects to the
 * settlement script.
 */
namespace PririRex
{
    using ElteNo.CBase;
    using LitJson;
    using DalroRia;
    using BririBex;
    using System;
    using UnityEngine;
    using XLua;
    using Object = UnityEngine.Object;

    /// <summary>
    /// XLua's Hotfix attribute marks this class as patchable from Lua at runtime.
    /// </summary>
    [Hotfix]
    public class PririRexFourSettlementVController : PririRexSettlementBaseVController
    {
        /// <summary>
        /// The info arrays are indexed by seat: 0 center, 1 right-bottom, 2 right-top, 3 left-top,
        /// matching InitUI.
        /// </summary>
        public PririRexFourSettlementVController(SSWYUIAsset asset) : base(asset)
        {
            // SucessEffect, FailEffect and ShowScore index these arrays by seat number, so a seat
            // index of 4 or more throws IndexOutOfRangeException.
            this._failInfo = new GameObject[4];
            this._sucessInfo = new GameObject[4];
        }

        /// <summary>
        /// This override adds no steps of its own beyond the base initialization.
        /// </summary>
        protected override void Prog_InitView()
        {
            base.Prog_InitView();
        }

        /// <summary>
        /// Expects fourPeople, common and the four anchor transforms to be set already:
        /// Transform.Find returns null for a missing child, and the .gameObject call on it then
        /// throws NullReferenceException.
        /// </summary>
        public override void InitUI()
        {
            // baseParent is assigned first because the settlement, table and button lookups below
            // all search under it.
            this.baseParent = this.fourPeople;
            this._settlement = this.baseParent.transform.Find("settlement").gameObject;
            this.settlementfTable = this.baseParent.transform.Find("settlemen_fTable").gameObject;
            this.settlementParent = this._settlement;
            this._failInfo[0] = this._anchorcenter.Find("scorefail").gameObject;
            this._failInfo[1] = this._anchorrb.Find("scorefail").gameObject;
            this._failInfo[2] = this._anchorrt.Find("scorefail").gameObject;
            this._failInfo[3] = this._anchorlt.Find("scorefail").gameObject;
            this._sucessInfo[0] = this._anchorcenter.Find("scoresucess").gameObject;
            this._sucessInfo[1] = this._anchorrb.Find("scoresucess").gameObject;
            this._sucessInfo[2] = this._anchorrt.Find("scoresucess").gameObject;
            this._sucessInfo[3] = this._anchorlt.Find("scoresucess").gameObject;
            // The win, draw and background nodes start hidden so nothing shows before
            // ShowSettleMent or ShowPingju turns them on.
            this._youwinPar = this._anchorcenter.Find("effect/youwin").gameObject;
            this._youwinPar.SetActive(false);
            this._youWinanmition = this._anchorcenter.Find("effect/youwin/niyingle").gameObject;
            this._youWinanmition.SetActive(false);
            this._pingjuAnmitation = this._anchorcenter.Find("effect/pingpai/pingju").gameObject;
            this._pingjuAnmitation.SetActive(false);
            this._bg = this._settlement.transform.Find("background/deskbg").gameObject;
            this._bg.SetActive(false);
            this.pingjuPar = this._anchorcenter.Find("effect/pingpai").gameObject;
            this.pingjuPar.SetActive(false);
            this._pingjuBg = this._anchorcenter.Find("effect/pingpai/deskbg_pinju").gameObject;
            this._pingjuBg.SetActive(false);
            this._chuntianAnmition = this._settlement.transform.Find("chuntiananmition/chuntian").gameObject;
            this._chuntian = this._chuntianAnmition.transform.Find("chuantian").gameObject;
            this._fanchuntian = this._chuntianAnmition.transform.Find("fanchuntian").gameObject;
            this._deskBgs = this.common.Find("deskbgpanel").gameObject;
            this._deskBgs.SetActive(true);
            // _deskBg is allocated elsewhere and must hold at least six slots, filled here
            // in a fixed order that SeltDeskBg and ShowSpecialBgEffect depend on.
            this._deskBg[0] = this._deskBgs.transform.Find("xinshoubg").gameObject;
            this._deskBg[1] = this._deskBgs.transform.Find("chujibg").gameObject;
            this._deskBg[2] = this._deskBgs.transform.Find("zhongjibg").gameObject;
            this._deskBg[3] = this._deskBgs.transform.Find("gaojibg").gameObject;
            this._deskBg[4] = this._deskBgs.transform.Find("champinshigamebg").gameObject;
            this._deskBg[5] = this._deskBgs.transform.Find("fivepeople").gameObject;
            // Every desk background starts hidden. SeltDeskBg then chooses the one to show.
            for (int i = 0; i < this._deskBg.Length; i++)
            {
                GameObject gameObject = this._deskBg[i];
                gameObject.SetActive(false);
                // Removing the handler before adding it keeps exactly one OnClick subscription per
                // background, even if InitUI runs more than once.
                UIEventListener.Get(gameObject).onClick -= new UIEventListener.VoidDelegate(this.OnClick);
                UIEventListener.Get(gameObject).onClick += new UIEventListener.VoidDelegate(this.OnClick);
            }
            this.settlementBtns = this.baseParent.transform.Find("fTablebuttons");
            this.btnCancerRoom = this.settlementBtns.Find("btnCancerRoom");
            this.btnContinue = this.settlementBtns.Find("btnContinue");
            this.settlementBtns.gameObject.SetActive(false);
            // Runs after the loop above so its choice of visible background is not hidden again.
            this.SeltDeskBg();
            this.roomid = this.common.transform.Find("Tips/Roomid").gameObject;
            // The room id label and its special label start blank.
            this.roomid.GetComponent<UILabel>().text = string.Empty;
            this.roomid.transform.Find("specialLabel").GetComponent<UILabel>().text = string.Empty;
            this._settlement.SetActive(false);
            this.settlementfTable.SetActive(false);
            this.baseParent.gameObject.SetActive(true);
            this.settlmentEffect = this._anchorcenter.Find("effect").gameObject;
            // Registering this controller lets the settlement script call back into it; when no
            // script instance exists, that step is skipped.
            if (PririRexSettmentScript.Instance != null)
            {
                PririRexSettmentScript.Instance.SetPrarm(this);
            }
        }

        /// <summary>
        /// With the six slots that InitUI fills, indices 0 to 4 are hidden and only index 5, the
        /// "fivepeople" node, is shown. The two notifications to the desk mediator are then sent
        /// with a body of 0.
        /// </summary>
        public override void SeltDeskBg()
        {
            for (int i = 0; i < this._deskBg.Length; i++)
            {
                if (i < (this._deskBg.Length - 1))
                {
                    this._deskBg[i].SetActive(false);
                }
                else
                {
                    this._deskBg[i].SetActive(true);
                }
            }
            GameFacade.Instance.SendNotification("JzdDeskMediatorshowbghuabian", 0);
            GameFacade.Instance.SendNotification("JzdDeskMediatorupdatezuodian", 0);
        }

        /// <summary>
        /// Does nothing when _view is null. Otherwise it resets the background and effect nodes
        /// before either branch turns the needed ones back on.
        /// </summary>
        public override void ShowSettleMent(string[] score)
        {
            if (this._view == null)
            {
                return;
            }
            this.settlementParent.SetActive(true);
            this._bg.SetActive(false);
            this._pingjuBg.SetActive(false);
            this.settlmentEffect.SetActive(false);
            int num = RALREVANPokerManager.instance.lpokerp1send.Count;
            int num2 = RALREVANPokerManager.instance.lpokerp3send.Count;
            // Example: hands of 6 and 3 cards are both under 7, so the effect sits at y 25. If
            // either hand holds 7 or more cards, it drops to y -53. The x position is kept and z
            // is forced to 0.
            if ((num < 7) && (num2 < 7))
            {
                this.settlmentEffect.transform.localPosition = new Vector3(this.settlmentEffect.transform.localPosition.x, 25f, 0f);
            }
            else
            {
                this.settlmentEffect.transform.localPosition = new Vector3(this.settlmentEffect.transform.localPosition.x, -53f, 0f);
            }
            // A draw needs each checked entry to equal the exact string "0", so a value such as
            // "00" or " 0" counts as a nonzero score.
            if (this.PingJu(score))
            {
                this.ShowPingju();
            }
            else
            {
                this.ShowScore(score);
            }
        }

        /// <summary>
        /// Each score string is parsed as an int. A positive score shows the seat's success label,
        /// a negative score shows the fail label, and zero leaves both hidden.
        /// </summary>
        public override void ShowScore(string[] score)
        {
            this._bg.SetActive(true);
            // Setting tweenFactor to 0 before PlayForward restarts the fade from the beginning
            // each round instead of resuming where it last stopped.
            this._bg.GetComponent<TweenAlpha>().enabled = true;
            this._bg.GetComponent<TweenAlpha>().tweenFactor = 0f;
            this._bg.GetComponent<TweenAlpha>().PlayForward();
            // The proxy must be a PririRexDeskPController, since SiteCount is read without a null
            // check. score must also hold at least SiteCount entries.
            PririRexDeskPController controller = GameFacade.Instance.RetrieveProxy("JzdDeskProxy") as PririRexDeskPController;
            GameRoom curGameRoom = GameClient.GetCurGameRoom();
            if (curGameRoom != null)
            {
                this._bg.transform.Find("fengdingLabel").GetComponent<UILabel>().text = "本房封顶：" + curGameRoom.max_lose_win;
                // Example: a max_lose_win of 200 shows the cap label with 200 appended, while 0
                // hides it.
                this._bg.transform.Find("fengdingLabel").gameObject.SetActive(curGameRoom.max_lose_win != 0);
            }
            for (int i = 0; i < controller.SiteCount; i++)
            {
                // int.Parse throws FormatException for text that is not an integer.
                int num2 = int.Parse(score[i]);
                this._sucessInfo[i].SetActive(false);
                this._failInfo[i].SetActive(false);
                // Only seat 0 gets a sound: "04" when its score is positive, and "05" when it is
                // zero or negative.
                if (i == 0)
                {
                    if (num2 > 0)
                    {
                        PririRexSoundHelper.instance.PlayEffectSound("04");
                    }
                    else
                    {
                        PririRexSoundHelper.instance.PlayEffectSound("05");
                    }
                }
                if (num2 > 0)
                {
                    this.SucessEffect(i, num2);
                }
                else if (num2 < 0)
                {
                    this.FailEffect(i, num2);
                }
            }
            // The settlement script receives the same raw score array after the seat labels are
            // set, then starts its lucky-box check.
            if (PririRexSettmentScript.Instance != null)
            {
                PririRexSettmentScript.Instance.PlayJzdFourSettleMentEffect(score);
                PririRexSettmentScript.Instance.StartCheckLuckyBox();
            }
        }

        private bool PingJu(string[] data)
        {
            // This checks five entries while the score loop reads SiteCount entries, so each
            // caller's array must cover both counts.
            for (int i = 0; i < 5; i++)
            {
                if (!data[i].Equals("0"))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Fills both the label and its "Labelbg" copy with the score text. For any nonzero score
        /// the prefix is empty, so -30 renders as "-30". All six tweens are rewound to factor 0
        /// before any of them plays, so the label and its background animate in step from the
        /// start.
        /// </summary>
        public override void FailEffect(int i, int nscore)
        {
            this._failInfo[i].SetActive(true);
            string str = "-";
            if (nscore != 0)
            {
                str = string.Empty;
            }
            this._failInfo[i].transform.Find("Label").GetComponent<UILabel>().text = str + nscore.ToString();
            this._failInfo[i].transform.Find("Labelbg").GetComponent<UILabel>().text = str + nscore.ToString();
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
        /// Prepends "+" to the score, so 30 renders as "+30" on both the label and its "Labelbg"
        /// copy. As in FailEffect, all six tweens are rewound first, then played forward together.
        /// </summary>
        public override void SucessEffect(int i, int nscore)
        {
            this._sucessInfo[i].SetActive(true);
            this._sucessInfo[i].transform.Find("Label").GetComponent<UILabel>().text = "+" + nscore.ToString();
            this._sucessInfo[i].transform.Find("Labelbg").GetComponent<UILabel>().text = "+" + nscore.ToString();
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

        /// <summary>
        /// Turns the effect node back on, since ShowSettleMent hid it. Then it fades in the
        /// background and clears every seat's score labels. The loop bound comes from _sucessInfo
        /// but also indexes _failInfo; both hold four slots from the constructor.
        /// </summary>
        public override void ShowPingju()
        {
            this._anchorcenter.Find("effect").gameObject.SetActive(true);
            this._pingjuBg.SetActive(false);
            this._bg.SetActive(true);
            this._bg.GetComponent<TweenAlpha>().enabled = true;
            this._bg.GetComponent<TweenAlpha>().tweenFactor = 0f;
            this._bg.GetComponent<TweenAlpha>().PlayForward();
            this.pingjuPar.SetActive(true);
            for (int i = 0; i < this._sucessInfo.Length; i++)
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
        /// Toggles only the "effect" child of desk background slot 5. Background music is started
        /// when flag is true, and the false path does not touch it.
        /// </summary>
        public override void ShowSpecialBgEffect(bool flag)
        {
            this._deskBg[5].transform.Find("effect").gameObject.SetActive(flag);
            if (flag)
            {
                PririRexSoundHelper.instance.PlayBgMusic(true);
            }
        }
    }
}
