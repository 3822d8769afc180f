namespace PririRex
{
    using ElteNo.CBase;
    using BririBex;
    using System;
    using UnityEngine;
    using XLua;

    /// <summary>
    /// Settlement screen for the five-seat table. Seat indexes 0 to 4 map to the anchors center,
    /// rb, rt, lt and lb, in that order, everywhere in this class.
    /// </summary>
    [Hotfix]
    public class PririRexFiveSettlementVController : PririRexSettlementBaseVController
    {
        /// <summary>
        /// Both arrays hold one entry per seat, so any seat index must stay below 5.
        /// </summary>
        public PririRexFiveSettlementVController(SSWYUIAsset asset) : base(asset)
        {
            this._failInfoVriSuf = new GameObject[5];
            this._sucessInfoVriSuf = new GameObject[5];
        }

        protected override void Prog_InitView()
        {
            base.Prog_InitView();
        }

        public override void Prog_InitUI()
        {
            // Every later lookup is relative to the five-player root, so this assignment has to
            // come first.
            this.baseParentVriSuf = this.fivePeopleVriSuf;
            this._settlementVriSuf = this.baseParentVriSuf.transform.Find("settlement").gameObject;
            this.settlementfTableVriSuf = this.baseParentVriSuf.transform.Find("settlemen_fTable").gameObject;
            this.settlementParentVriSuf = this._settlementVriSuf;
            this._anchorcenterVriSuf = this._settlementVriSuf.transform.Find("anchorcenter");
            this._anchorrbVriSuf = this._settlementVriSuf.transform.Find("anchorrb");
            this._anchorrtVriSuf = this._settlementVriSuf.transform.Find("anchorrt");
            this._anchorltVriSuf = this._settlementVriSuf.transform.Find("anchorlt");
            this._anchorlbVriSuf = this._settlementVriSuf.transform.Find("anchorlb");
            this._failInfoVriSuf[0] = this._anchorcenterVriSuf.Find("scorefail").gameObject;
            this._failInfoVriSuf[1] = this._anchorrbVriSuf.Find("scorefail").gameObject;
            this._failInfoVriSuf[2] = this._anchorrtVriSuf.Find("scorefail").gameObject;
            this._failInfoVriSuf[3] = this._anchorltVriSuf.Find("scorefail").gameObject;
            this._failInfoVriSuf[4] = this._anchorlbVriSuf.Find("scorefail").gameObject;
            this._sucessInfoVriSuf[0] = this._anchorcenterVriSuf.Find("scoresucess").gameObject;
            this._sucessInfoVriSuf[1] = this._anchorrbVriSuf.Find("scoresucess").gameObject;
            this._sucessInfoVriSuf[2] = this._anchorrtVriSuf.Find("scoresucess").gameObject;
            this._sucessInfoVriSuf[3] = this._anchorltVriSuf.Find("scoresucess").gameObject;
            this._sucessInfoVriSuf[4] = this._anchorlbVriSuf.Find("scoresucess").gameObject;
            this._youwinParVriSuf = this._anchorcenterVriSuf.Find("effect/youwin").gameObject;
            this._youwinParVriSuf.SetActive(false);
            this._youWinanmitionVriSuf = this._anchorcenterVriSuf.Find("effect/youwin/niyingle").gameObject;
            this._youWinanmitionVriSuf.SetActive(false);
            this._pingjuAnmitationVriSuf = this._anchorcenterVriSuf.Find("effect/pingpai/pingju").gameObject;
            this._pingjuAnmitationVriSuf.SetActive(false);
            this._bgVriSuf = this._settlementVriSuf.transform.Find("background/deskbg").gameObject;
            this._bgVriSuf.SetActive(false);
            this.pingjuParVriSuf = this._anchorcenterVriSuf.Find("effect/pingpai").gameObject;
            this.pingjuParVriSuf.SetActive(false);
            this._pingjuBgVriSuf = this._anchorcenterVriSuf.Find("effect/pingpai/deskbg_pinju").gameObject;
            this._pingjuBgVriSuf.SetActive(false);
            this._chuntianAnmitionVriSuf = this._settlementVriSuf.transform.Find("chuntiananmition/chuntian").gameObject;
            this._chuntianVriSuf = this._chuntianAnmitionVriSuf.transform.Find("chuantian").gameObject;
            this._fanchuntianVriSuf = this._chuntianAnmitionVriSuf.transform.Find("fanchuntian").gameObject;
            // The slots 0 to 5 are filled here, so the desk background array must have at least
            // six entries. Slot 5 must stay the five-player background, because Prog_SeltDeskBg
            // and Prog_ShowSpecialBgEffect rely on the last slot being it.
            this._deskBgsVriSuf = this.commonVriSuf.Find("deskbgpanel").gameObject;
            this._deskBgsVriSuf.SetActive(true);
            this._deskBgVriSuf[0] = this._deskBgsVriSuf.transform.Find("xinshoubg").gameObject;
            this._deskBgVriSuf[1] = this._deskBgsVriSuf.transform.Find("chujibg").gameObject;
            this._deskBgVriSuf[2] = this._deskBgsVriSuf.transform.Find("zhongjibg").gameObject;
            this._deskBgVriSuf[3] = this._deskBgsVriSuf.transform.Find("gaojibg").gameObject;
            this._deskBgVriSuf[4] = this._deskBgsVriSuf.transform.Find("champinshigamebg").gameObject;
            this._deskBgVriSuf[5] = this._deskBgsVriSuf.transform.Find("fivepeople").gameObject;
            foreach (GameObject obj2 in this._deskBgVriSuf)
            {
                obj2.SetActive(false);
                // The handler is removed before it is added, so calling Prog_InitUI again leaves
                // one click handler per background instead of stacking duplicates.
                UIEventListener.Get(obj2).onClick -= new UIEventListener.VoidDelegate(this.Prog_OnClick);
                UIEventListener.Get(obj2).onClick += new UIEventListener.VoidDelegate(this.Prog_OnClick);
            }
            this.settlementBtnsVriSuf = this.baseParentVriSuf.transform.Find("fTablebuttons");
            this.btnCancerRoomVriSuf = this.settlementBtnsVriSuf.Find("btnCancerRoom");
            this.btnContinueVriSuf = this.settlementBtnsVriSuf.Find("btnContinue");
            this.settlementBtnsVriSuf.gameObject.SetActive(false);
            // This runs after the backgrounds are hidden in the loop above, so only the
            // five-player background ends up active.
            this.Prog_SeltDeskBg();
            this.roomidVriSuf = this.commonVriSuf.transform.Find("Tips/Roomid").gameObject;
            this.roomidVriSuf.GetComponent<UILabel>().text = string.Empty;
            this.roomidVriSuf.transform.Find("specialLabel").GetComponent<UILabel>().text = string.Empty;
            // The settlement panels start hidden, but the five-player root stays active so the
            // panels can be shown later without looking them up again.
            this._settlementVriSuf.SetActive(false);
            this.settlementfTableVriSuf.SetActive(false);
            this.baseParentVriSuf.gameObject.SetActive(true);
            this.settlmentEffectVriSuf = this._anchorcenterVriSuf.Find("effect").gameObject;
            if (PririRexSettmentScript.Instance != null)
            {
                PririRexSettmentScript.Instance.SetPrarm(this);
            }
        }

        public override void Prog_SeltDeskBg()
        {
            // Only the last entry is shown and every other entry is hidden. With six entries, that
            // leaves the "fivepeople" background on.
            for (int i = 0; i < this._deskBgVriSuf.Length; i++)
            {
                if (i < (this._deskBgVriSuf.Length - 1))
                {
                    this._deskBgVriSuf[i].SetActive(false);
                }
                else
                {
                    this._deskBgVriSuf[i].SetActive(true);
                }
            }
            GameFacade.Instance.SendNotification("JzdDeskMediatorshowbghuabian", 0);
            GameFacade.Instance.SendNotification("JzdDeskMediatorupdatezuodian", 0);
        }

        public override void Prog_ShowSettleMent(string[] score)
        {
            // The whole screen is skipped until the view exists, because the objects touched below
            // are found only when the UI is built.
            if (this._view != null)
            {
                this.settlementParentVriSuf.SetActive(true);
                // The previous round's overlays are cleared first, so a round that is not drawn
                // never shows the draw background.
                this._bgVriSuf.SetActive(false);
                this._pingjuBgVriSuf.SetActive(false);
                this.settlmentEffectVriSuf.SetActive(false);
                if (this.Prog_PingJu(score))
                {
                    this.Prog_ShowPingju();
                }
                else
                {
                    this.Prog_ShowScore(score);
                }
            }
        }

        public override void Prog_ShowScore(string[] score)
        {
            this._bgVriSuf.SetActive(true);
            // Resetting tweenFactor to 0 before PlayForward restarts the fade from the start each
            // round, instead of resuming from where it ended.
            TweenAlpha component = this._bgVriSuf.GetComponent<TweenAlpha>();
            component.enabled = true;
            component.tweenFactor = 0f;
            component.PlayForward();
            PririRexDeskPController controller = GameFacade.Instance.RetrieveProxy("JzdDeskProxy") as PririRexDeskPController;
            GameRoom curGameRoom = GameClient.GetCurGameRoom();
            if (curGameRoom != null)
            {
                this._bgVriSuf.transform.Find("fengdingLabel").GetComponent<UILabel>().text = "本房封顶：" + curGameRoom.max_lose_win;
                // A limit of 0 hides the label, so it appears only for rooms with a win or loss
                // cap.
                this._bgVriSuf.transform.Find("fengdingLabel").gameObject.SetActive(curGameRoom.max_lose_win != 0);
            }
            // The score must have at least SiteCountVriSuf entries, each parsed with int.Parse,
            // which throws on text that is not a whole number. A seat count above 5 would go past
            // the seat arrays.
            for (int i = 0; i < controller.SiteCountVriSuf; i++)
            {
                int num2 = int.Parse(score[i]);
                this._sucessInfoVriSuf[i].SetActive(false);
                this._failInfoVriSuf[i].SetActive(false);
                // Only seat 0 decides the round sound. A positive score plays "04", and zero or a
                // negative score plays "05".
                if (i == 0)
                {
                    if (num2 > 0)
                    {
                        PririRexSoundHelper.instance.Prog_PlayEffectSound("04");
                    }
                    else
                    {
                        PririRexSoundHelper.instance.Prog_PlayEffectSound("05");
                    }
                }
                // A score of exactly 0 shows neither the win panel nor the loss panel for that
                // seat.
                if (num2 > 0)
                {
                    this.Prog_SucessEffect(i, num2);
                }
                else if (num2 < 0)
                {
                    this.Prog_FailEffect(i, num2);
                }
            }
            if (PririRexSettmentScript.Instance != null)
            {
                PririRexSettmentScript.Instance.Prog_PlayJzdFiveSettleMentEffect(score);
                PririRexSettmentScript.Instance.Prog_StartCheckLuckyBox();
            }
        }

        /// <summary>
        /// The round counts as drawn only if the first five entries are all exactly the string "0".
        /// Text such as "00" or "-0" does not count, and fewer than five entries throws.
        /// </summary>
        private bool Prog_PingJu(string[] data)
        {
            for (int i = 0; i < 5; i++)
            {
                if (!data[i].Equals("0"))
                {
                    return false;
                }
            }
            return true;
        }

        public override void Prog_FailEffect(int i, int nscore)
        {
            this._failInfoVriSuf[i].SetActive(true);
            // A negative score already carries its own minus sign, so no prefix is added. For
            // example, -30 shows as "-30". Only a score of 0 would get the extra "-".
            string str = "-";
            if (nscore != 0)
            {
                str = string.Empty;
            }
            this._failInfoVriSuf[i].transform.Find("Label").GetComponent<UILabel>().text = str + nscore.ToString();
            this._failInfoVriSuf[i].transform.Find("Labelbg").GetComponent<UILabel>().text = str + nscore.ToString();
            // Every tween on both labels is rewound to 0 before any of them plays, so the
            // background and front labels animate in step from the same starting point.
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

        public override void Prog_SucessEffect(int i, int nscore)
        {
            this._sucessInfoVriSuf[i].SetActive(true);
            // Only positive scores reach this method from Prog_ShowScore, so the "+" prefix turns
            // 25 into "+25".
            this._sucessInfoVriSuf[i].transform.Find("Label").GetComponent<UILabel>().text = "+" + nscore.ToString();
            this._sucessInfoVriSuf[i].transform.Find("Labelbg").GetComponent<UILabel>().text = "+" + nscore.ToString();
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

        public override void Prog_ShowPingju()
        {
            // On a draw the effect root is turned back on, because Prog_ShowSettleMent hid it just
            // before.
            this._anchorcenterVriSuf.Find("effect").gameObject.SetActive(true);
            this._pingjuBgVriSuf.SetActive(false);
            this._bgVriSuf.SetActive(true);
            TweenAlpha component = this._bgVriSuf.GetComponent<TweenAlpha>();
            component.enabled = true;
            component.tweenFactor = 0f;
            component.PlayForward();
            this.pingjuParVriSuf.SetActive(true);
            // A draw clears all five seat panels, whatever the room's seat count, so no score from
            // the last round stays visible.
            for (int i = 0; i < 5; i++)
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
            // The flag switches the effect child of the five-player background. Background music
            // restarts only when the effect is turned on.
            this._deskBgVriSuf[5].transform.Find("effect").gameObject.SetActive(flag);
            if (flag)
            {
                PririRexSoundHelper.instance.Prog_PlayBgMusic(true);
            }
        }
    }
}
