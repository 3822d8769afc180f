/*
 * Drives the end-of-round settlement screen for a five-seat table. InitUI must run first: it finds
 * every child object under the five-player root, fills the per-seat win and loss arrays in anchor
 * order center, rb, rt, lt, lb, hides the result layers and shows the last desk background.
 * ShowSettleMent then sends each round's score strings either to ShowPingju, when the first five
 * are all "0", or to ShowScore, which starts per-seat tweens through SucessEffect and FailEffect.
 * When its instance exists, PririRexSettmentScript receives this controller in InitUI and is later
 * asked to play the remaining effects.
 */
namespace PririRex
{
    using ElteNo.CBase;
    using BririBex;
    using System;
    using UnityEngine;
    using XLua;

    [Hotfix]
    public class PririRexFiveSettlementVController : PririRexSettlementBaseVController
    {
        /// <summary>
        /// Both seat arrays hold five slots, one per anchor. InitUI fills them, so any call that
        /// indexes a seat before InitUI finds null entries.
        /// </summary>
        public PririRexFiveSettlementVController(SSWYUIAsset asset) : base(asset)
        {
            this._failInfo = new GameObject[5];
            this._sucessInfo = new GameObject[5];
        }

        protected override void Prog_InitView()
        {
            base.Prog_InitView();
        }

        public override void InitUI()
        {
            // The settlement root and the table root are both looked up under fivePeople, so
            // fivePeople must be set before InitUI runs. settlementParent is the same object as
            // _settlement, which ShowSettleMent later turns on.
            this.baseParent = this.fivePeople;
            this._settlement = this.baseParent.transform.Find("settlement").gameObject;
            this.settlementfTable = this.baseParent.transform.Find("settlemen_fTable").gameObject;
            this.settlementParent = this._settlement;
            this._anchorcenter = this._settlement.transform.Find("anchorcenter");
            this._anchorrb = this._settlement.transform.Find("anchorrb");
            this._anchorrt = this._settlement.transform.Find("anchorrt");
            this._anchorlt = this._settlement.transform.Find("anchorlt");
            this._anchorlb = this._settlement.transform.Find("anchorlb");
            // Seat index maps to anchor as 0 center, 1 rb, 2 rt, 3 lt, 4 lb. Score entry i is
            // drawn at that anchor, so seat 0 sits at the center, and its score also picks the
            // result sound in ShowScore.
            this._failInfo[0] = this._anchorcenter.Find("scorefail").gameObject;
            this._failInfo[1] = this._anchorrb.Find("scorefail").gameObject;
            this._failInfo[2] = this._anchorrt.Find("scorefail").gameObject;
            this._failInfo[3] = this._anchorlt.Find("scorefail").gameObject;
            this._failInfo[4] = this._anchorlb.Find("scorefail").gameObject;
            this._sucessInfo[0] = this._anchorcenter.Find("scoresucess").gameObject;
            this._sucessInfo[1] = this._anchorrb.Find("scoresucess").gameObject;
            this._sucessInfo[2] = this._anchorrt.Find("scoresucess").gameObject;
            this._sucessInfo[3] = this._anchorlt.Find("scoresucess").gameObject;
            this._sucessInfo[4] = this._anchorlb.Find("scoresucess").gameObject;
            // The win and draw effects and both backgrounds start hidden. ShowScore and ShowPingju
            // each turn on only the layers their result needs.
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
            // The slots 0 to 5 are filled here, so the desk background array must have at least
            // six entries. Slot 5 must stay the five-player background, because SeltDeskBg
            // and ShowSpecialBgEffect rely on the last slot being it.
            this._deskBgs = this.common.Find("deskbgpanel").gameObject;
            this._deskBgs.SetActive(true);
            this._deskBg[0] = this._deskBgs.transform.Find("xinshoubg").gameObject;
            this._deskBg[1] = this._deskBgs.transform.Find("chujibg").gameObject;
            this._deskBg[2] = this._deskBgs.transform.Find("zhongjibg").gameObject;
            this._deskBg[3] = this._deskBgs.transform.Find("gaojibg").gameObject;
            this._deskBg[4] = this._deskBgs.transform.Find("champinshigamebg").gameObject;
            this._deskBg[5] = this._deskBgs.transform.Find("fivepeople").gameObject;
            // Every background starts hidden and gets OnClick. SeltDeskBg below then turns only
            // the last one back on.
            foreach (GameObject obj2 in this._deskBg)
            {
                obj2.SetActive(false);
                // The handler is removed before it is added, so calling InitUI again leaves
                // one click handler per background instead of stacking duplicates.
                UIEventListener.Get(obj2).onClick -= new UIEventListener.VoidDelegate(this.OnClick);
                UIEventListener.Get(obj2).onClick += new UIEventListener.VoidDelegate(this.OnClick);
            }
            this.settlementBtns = this.baseParent.transform.Find("fTablebuttons");
            this.btnCancerRoom = this.settlementBtns.Find("btnCancerRoom");
            this.btnContinue = this.settlementBtns.Find("btnContinue");
            this.settlementBtns.gameObject.SetActive(false);
            // Runs after the array is filled, because it calls SetActive on every slot and would
            // fail on an empty one.
            this.SeltDeskBg();
            // Both room id labels are cleared so no text from an earlier room shows until they are
            // set again.
            this.roomid = this.common.transform.Find("Tips/Roomid").gameObject;
            this.roomid.GetComponent<UILabel>().text = string.Empty;
            this.roomid.transform.Find("specialLabel").GetComponent<UILabel>().text = string.Empty;
            // The settlement and table layers are hidden while their root stays active, so later
            // calls only need to toggle these children.
            this._settlement.SetActive(false);
            this.settlementfTable.SetActive(false);
            this.baseParent.gameObject.SetActive(true);
            this.settlmentEffect = this._anchorcenter.Find("effect").gameObject;
            // Passes this controller to the settlement script when one exists. If InitUI runs
            // before the script instance is set, no handoff happens here.
            if (PririRexSettmentScript.Instance != null)
            {
                PririRexSettmentScript.Instance.SetPrarm(this);
            }
        }

        public override void SeltDeskBg()
        {
            // With six slots, indexes 0 to 4 are hidden and index 5 is shown. The choice is by
            // position, not by name, so whatever object sits last is the one displayed.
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
            // Both notifications are sent with 0 on every call, after the background switch.
            GameFacade.Instance.SendNotification("JzdDeskMediatorshowbghuabian", 0);
            GameFacade.Instance.SendNotification("JzdDeskMediatorupdatezuodian", 0);
        }

        public override void ShowSettleMent(string[] score)
        {
            // Does nothing when _view is null. Otherwise the settlement layer is shown, and the
            // fade background, draw background and effect root are hidden first, so a result from
            // the previous round does not stay visible under the new one.
            if (this._view != null)
            {
                this.settlementParent.SetActive(true);
                this._bg.SetActive(false);
                this._pingjuBg.SetActive(false);
                this.settlmentEffect.SetActive(false);
                if (this.PingJu(score))
                {
                    this.ShowPingju();
                }
                else
                {
                    this.ShowScore(score);
                }
            }
        }

        public override void ShowScore(string[] score)
        {
            this._bg.SetActive(true);
            // Setting tweenFactor back to 0 before PlayForward restarts the fade from its start
            // each round instead of leaving it at its end state.
            TweenAlpha component = this._bg.GetComponent<TweenAlpha>();
            component.enabled = true;
            component.tweenFactor = 0f;
            component.PlayForward();
            PririRexDeskPController controller = GameFacade.Instance.RetrieveProxy("JzdDeskProxy") as PririRexDeskPController;
            GameRoom curGameRoom = GameClient.GetCurGameRoom();
            // The cap label is hidden when max_lose_win is 0; otherwise it shows that value after
            // a fixed caption. With no current room, the label keeps whatever state it had.
            if (curGameRoom != null)
            {
                this._bg.transform.Find("fengdingLabel").GetComponent<UILabel>().text = "本房封顶：" + curGameRoom.max_lose_win;
                this._bg.transform.Find("fengdingLabel").gameObject.SetActive(curGameRoom.max_lose_win != 0);
            }
            // The score must have at least SiteCount entries, each parsed with int.Parse,
            // which throws on text that is not a whole number. A seat count above 5 would go past
            // the seat arrays.
            for (int i = 0; i < controller.SiteCount; i++)
            {
                // Both result objects of a seat are hidden before one is chosen, so a seat scoring
                // exactly 0 shows neither. For example, {"12","-5","0","-7","0"} plays sound "04"
                // for seat 0, shows +12 at center, -5 at rb and -7 at lt.
                int num2 = int.Parse(score[i]);
                this._sucessInfo[i].SetActive(false);
                this._failInfo[i].SetActive(false);
                // Only seat 0 picks the sound: any positive score plays "04", and zero or a loss
                // plays "05".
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
            // The whole score array is handed on, so the script gets the same strings that were
            // parsed here.
            if (PririRexSettmentScript.Instance != null)
            {
                PririRexSettmentScript.Instance.PlayJzdFiveSettleMentEffect(score);
                PririRexSettmentScript.Instance.StartCheckLuckyBox();
            }
        }

        private bool PingJu(string[] data)
        {
            // Compares the first five strings exactly with "0", so the array needs at least five
            // entries. Text such as "00" or " 0" counts as not a draw, even though int.Parse in
            // ShowScore reads it as 0.
            for (int i = 0; i < 5; i++)
            {
                if (!data[i].Equals("0"))
                {
                    return false;
                }
            }
            return true;
        }

        public override void FailEffect(int i, int nscore)
        {
            this._failInfo[i].SetActive(true);
            // The prefix is empty for any nonzero score, so the sign comes from ToString and -7
            // becomes "-7". Only 0 keeps the "-" prefix, which would show as "-0".
            string str = "-";
            if (nscore != 0)
            {
                str = string.Empty;
            }
            // Label and Labelbg get the same text. All six tweens are set back to factor 0 before
            // any is played, so both labels restart their alpha, position and scale animations
            // together.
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

        public override void SucessEffect(int i, int nscore)
        {
            this._sucessInfo[i].SetActive(true);
            // Only positive scores reach this method from ShowScore, so the "+" prefix turns
            // 25 into "+25".
            this._sucessInfo[i].transform.Find("Label").GetComponent<UILabel>().text = "+" + nscore.ToString();
            this._sucessInfo[i].transform.Find("Labelbg").GetComponent<UILabel>().text = "+" + nscore.ToString();
            // Same order as FailEffect: all six tweens are reset to 0 first and then played, so
            // the two labels stay in step.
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

        public override void ShowPingju()
        {
            // On a draw the effect root is turned back on, because ShowSettleMent hid it just
            // before.
            this._anchorcenter.Find("effect").gameObject.SetActive(true);
            // The draw background stays hidden while its parent pingjuPar is shown, and the main
            // background fades in from 0 as it does in ShowScore.
            this._pingjuBg.SetActive(false);
            this._bg.SetActive(true);
            TweenAlpha component = this._bg.GetComponent<TweenAlpha>();
            component.enabled = true;
            component.tweenFactor = 0f;
            component.PlayForward();
            this.pingjuPar.SetActive(true);
            // Uses a fixed five rather than SiteCount, so every seat's win and loss info is hidden
            // and no score from an earlier round remains.
            for (int i = 0; i < 5; i++)
            {
                this._sucessInfo[i].SetActive(false);
                this._failInfo[i].SetActive(false);
            }
            if (PririRexSettmentScript.Instance != null)
            {
                PririRexSettmentScript.Instance.StartPlayPingjuAnmition();
            }
        }

        public override void ShowSpecialBgEffect(bool flag)
        {
            // Always uses slot 5, the five-player background filled in InitUI. Turning the effect
            // off does not stop or change the music; only true starts it.
            this._deskBg[5].transform.Find("effect").gameObject.SetActive(flag);
            if (flag)
            {
                PririRexSoundHelper.instance.PlayBgMusic(true);
            }
        }
    }
}
