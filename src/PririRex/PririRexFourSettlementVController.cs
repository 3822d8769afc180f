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

    [Hotfix]
    public class PririRexFourSettlementVController : PririRexSettlementBaseVController
    {
        /// <summary>
        /// The info arrays are indexed by seat: 0 center, 1 right-bottom, 2 right-top, 3 left-top,
        /// matching Prog_InitUI.
        /// </summary>
        public PririRexFourSettlementVController(SSWYUIAsset asset) : base(asset)
        {
            this._failInfoVriSuf = new GameObject[4];
            this._sucessInfoVriSuf = new GameObject[4];
        }

        protected override void Prog_InitView()
        {
            base.Prog_InitView();
        }

        public override void Prog_InitUI()
        {
            // The four-player layout root must be assigned first, because every lookup below
            // resolves through it.
            this.baseParentVriSuf = this.fourPeopleVriSuf;
            this._settlementVriSuf = this.baseParentVriSuf.transform.Find("settlement").gameObject;
            this.settlementfTableVriSuf = this.baseParentVriSuf.transform.Find("settlemen_fTable").gameObject;
            this.settlementParentVriSuf = this._settlementVriSuf;
            this._failInfoVriSuf[0] = this._anchorcenterVriSuf.Find("scorefail").gameObject;
            this._failInfoVriSuf[1] = this._anchorrbVriSuf.Find("scorefail").gameObject;
            this._failInfoVriSuf[2] = this._anchorrtVriSuf.Find("scorefail").gameObject;
            this._failInfoVriSuf[3] = this._anchorltVriSuf.Find("scorefail").gameObject;
            this._sucessInfoVriSuf[0] = this._anchorcenterVriSuf.Find("scoresucess").gameObject;
            this._sucessInfoVriSuf[1] = this._anchorrbVriSuf.Find("scoresucess").gameObject;
            this._sucessInfoVriSuf[2] = this._anchorrtVriSuf.Find("scoresucess").gameObject;
            this._sucessInfoVriSuf[3] = this._anchorltVriSuf.Find("scoresucess").gameObject;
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
            this._deskBgsVriSuf = this.commonVriSuf.Find("deskbgpanel").gameObject;
            this._deskBgsVriSuf.SetActive(true);
            // _deskBgVriSuf is allocated elsewhere and must hold at least six slots, filled here
            // in a fixed order that Prog_SeltDeskBg and Prog_ShowSpecialBgEffect depend on.
            this._deskBgVriSuf[0] = this._deskBgsVriSuf.transform.Find("xinshoubg").gameObject;
            this._deskBgVriSuf[1] = this._deskBgsVriSuf.transform.Find("chujibg").gameObject;
            this._deskBgVriSuf[2] = this._deskBgsVriSuf.transform.Find("zhongjibg").gameObject;
            this._deskBgVriSuf[3] = this._deskBgsVriSuf.transform.Find("gaojibg").gameObject;
            this._deskBgVriSuf[4] = this._deskBgsVriSuf.transform.Find("champinshigamebg").gameObject;
            this._deskBgVriSuf[5] = this._deskBgsVriSuf.transform.Find("fivepeople").gameObject;
            // Every desk background starts hidden. Prog_SeltDeskBg then chooses the one to show.
            for (int i = 0; i < this._deskBgVriSuf.Length; i++)
            {
                GameObject gameObject = this._deskBgVriSuf[i];
                gameObject.SetActive(false);
                // Removing the handler before adding it keeps exactly one click handler per
                // background when this method runs more than once.
                UIEventListener.Get(gameObject).onClick -= new UIEventListener.VoidDelegate(this.Prog_OnClick);
                UIEventListener.Get(gameObject).onClick += new UIEventListener.VoidDelegate(this.Prog_OnClick);
            }
            this.settlementBtnsVriSuf = this.baseParentVriSuf.transform.Find("fTablebuttons");
            this.btnCancerRoomVriSuf = this.settlementBtnsVriSuf.Find("btnCancerRoom");
            this.btnContinueVriSuf = this.settlementBtnsVriSuf.Find("btnContinue");
            this.settlementBtnsVriSuf.gameObject.SetActive(false);
            this.Prog_SeltDeskBg();
            this.roomidVriSuf = this.commonVriSuf.transform.Find("Tips/Roomid").gameObject;
            this.roomidVriSuf.GetComponent<UILabel>().text = string.Empty;
            this.roomidVriSuf.transform.Find("specialLabel").GetComponent<UILabel>().text = string.Empty;
            this._settlementVriSuf.SetActive(false);
            this.settlementfTableVriSuf.SetActive(false);
            this.baseParentVriSuf.gameObject.SetActive(true);
            this.settlmentEffectVriSuf = this._anchorcenterVriSuf.Find("effect").gameObject;
            // The settlement script gets this controller only after every object above has been
            // found, so its callbacks see a fully built view.
            if (PririRexSettmentScript.Instance != null)
            {
                PririRexSettmentScript.Instance.SetPrarm(this);
            }
        }

        public override void Prog_SeltDeskBg()
        {
            // Only the last background, index 5, stays visible. All the others are hidden.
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
            // Both notifications are sent after the background changes, with an argument of 0.
            GameFacade.Instance.SendNotification("JzdDeskMediatorshowbghuabian", 0);
            GameFacade.Instance.SendNotification("JzdDeskMediatorupdatezuodian", 0);
        }

        /// <summary>
        /// Returns early when the view is missing. Otherwise the settlement parent is shown, then
        /// the background, draw background and effect are reset before one of the two branches
        /// turns the right ones back on.
        /// </summary>
        public override void Prog_ShowSettleMent(string[] score)
        {
            if (this._view == null)
            {
                return;
            }
            this.settlementParentVriSuf.SetActive(true);
            this._bgVriSuf.SetActive(false);
            this._pingjuBgVriSuf.SetActive(false);
            this.settlmentEffectVriSuf.SetActive(false);
            int num = RALREVANPokerManager.instance.lpokerp1sendVriSuf.Count;
            int num2 = RALREVANPokerManager.instance.lpokerp3sendVriSuf.Count;
            // The effect is raised to y = 25 only when both send lists hold fewer than 7 cards. If
            // either holds 7 or more it drops to y = -53, keeping x as it is.
            if ((num < 7) && (num2 < 7))
            {
                this.settlmentEffectVriSuf.transform.localPosition = new Vector3(this.settlmentEffectVriSuf.transform.localPosition.x, 25f, 0f);
            }
            else
            {
                this.settlmentEffectVriSuf.transform.localPosition = new Vector3(this.settlmentEffectVriSuf.transform.localPosition.x, -53f, 0f);
            }
            if (this.PingJu(score))
            {
                this.Prog_ShowPingju();
            }
            else
            {
                this.Prog_ShowScore(score);
            }
        }

        public override void Prog_ShowScore(string[] score)
        {
            this._bgVriSuf.SetActive(true);
            // Enabling the tween and rewinding it to 0 makes the background fade in again each
            // time it is shown.
            this._bgVriSuf.GetComponent<TweenAlpha>().enabled = true;
            this._bgVriSuf.GetComponent<TweenAlpha>().tweenFactor = 0f;
            this._bgVriSuf.GetComponent<TweenAlpha>().PlayForward();
            PririRexDeskPController controller = GameFacade.Instance.RetrieveProxy("JzdDeskProxy") as PririRexDeskPController;
            GameRoom curGameRoom = GameClient.GetCurGameRoom();
            if (curGameRoom != null)
            {
                this._bgVriSuf.transform.Find("fengdingLabel").GetComponent<UILabel>().text = "本房封顶：" + curGameRoom.max_lose_win;
                // A cap of 0 hides the label. For example, a cap of 100 shows "本房封顶：100".
                this._bgVriSuf.transform.Find("fengdingLabel").gameObject.SetActive(curGameRoom.max_lose_win != 0);
            }
            // The seat count comes from the desk proxy. It must not exceed 4, the size of the info
            // arrays, or the score array length.
            for (int i = 0; i < controller.SiteCountVriSuf; i++)
            {
                // int.Parse throws on a non-numeric entry. Each entry is a signed point change for
                // that seat.
                int num2 = int.Parse(score[i]);
                this._sucessInfoVriSuf[i].SetActive(false);
                this._failInfoVriSuf[i].SetActive(false);
                // Only seat 0 picks the sound: "04" when it gained points, "05" otherwise, which
                // includes a zero score.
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
                // A seat with exactly zero points shows neither label, because both were hidden
                // just above.
                if (num2 > 0)
                {
                    this.Prog_SucessEffect(i, num2);
                }
                else if (num2 < 0)
                {
                    this.Prog_FailEffect(i, num2);
                }
            }
            // The settlement effect and lucky box check run only when the settlement script
            // instance exists, after all seats have been shown.
            if (PririRexSettmentScript.Instance != null)
            {
                PririRexSettmentScript.Instance.Prog_PlayJzdFourSettleMentEffect(score);
                PririRexSettmentScript.Instance.Prog_StartCheckLuckyBox();
            }
        }

        /// <summary>
        /// A round is a draw only when the first five entries are all exactly "0", so score needs
        /// at least five entries or this throws. The string is compared, not parsed, so "00" or "
        /// 0" does not count as zero.
        /// </summary>
        private bool PingJu(string[] data)
        {
            // This checks five entries while the score loop reads SiteCountVriSuf entries, so each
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
        /// Only called for negative scores, so the prefix below is always cleared and the minus
        /// sign comes from ToString. For example, -30 shows "-30".
        /// </summary>
        public override void Prog_FailEffect(int i, int nscore)
        {
            this._failInfoVriSuf[i].SetActive(true);
            string str = "-";
            if (nscore != 0)
            {
                str = string.Empty;
            }
            this._failInfoVriSuf[i].transform.Find("Label").GetComponent<UILabel>().text = str + nscore.ToString();
            this._failInfoVriSuf[i].transform.Find("Labelbg").GetComponent<UILabel>().text = str + nscore.ToString();
            // Each tween factor is reset to 0 before PlayForward, so the animation replays from
            // its start every round instead of staying at its end.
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
            this._sucessInfoVriSuf[i].transform.Find("Label").GetComponent<UILabel>().text = "+" + nscore.ToString();
            this._sucessInfoVriSuf[i].transform.Find("Labelbg").GetComponent<UILabel>().text = "+" + nscore.ToString();
            // Each tween factor is reset to 0 so the gain animation restarts from the beginning on
            // every settlement.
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
            // In a draw all score labels are hidden, and the draw animation is left to the
            // settlement script when one exists.
            this._anchorcenterVriSuf.Find("effect").gameObject.SetActive(true);
            this._pingjuBgVriSuf.SetActive(false);
            this._bgVriSuf.SetActive(true);
            this._bgVriSuf.GetComponent<TweenAlpha>().enabled = true;
            this._bgVriSuf.GetComponent<TweenAlpha>().tweenFactor = 0f;
            this._bgVriSuf.GetComponent<TweenAlpha>().PlayForward();
            this.pingjuParVriSuf.SetActive(true);
            for (int i = 0; i < this._sucessInfoVriSuf.Length; i++)
            {
                this._sucessInfoVriSuf[i].SetActive(false);
                this._failInfoVriSuf[i].SetActive(false);
            }
            if (PririRexSettmentScript.Instance != null)
            {
                PririRexSettmentScript.Instance.Prog_StartPlayPingjuAnmition();
            }
        }

        /// <summary>
        /// The effect child of background 5 is toggled. Background music starts only when it is
        /// switched on, and nothing stops it when it is switched off.
        /// </summary>
        public override void Prog_ShowSpecialBgEffect(bool flag)
        {
            this._deskBgVriSuf[5].transform.Find("effect").gameObject.SetActive(flag);
            if (flag)
            {
                PririRexSoundHelper.instance.Prog_PlayBgMusic(true);
            }
        }
    }
}
