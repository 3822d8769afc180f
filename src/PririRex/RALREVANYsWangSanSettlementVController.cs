using System.Windows.Forms;
using LitJson;
using ElteNo.CBase;
using BririBex;
using DalroRia;
using UnityEngine;


namespace PririRex
{
    public class RALREVANYsWangSanSettlementVController : PririRexSettlementBaseVController
    {
        public RALREVANYsWangSanSettlementVController(SSWYUIAsset asset) : base(asset)
        {
            // Four entries, one per seat; Prog_InitUI fills them and the score methods index them
            // by seat.
            _failInfoVriSuf = new GameObject[4];
            _sucessInfoVriSuf = new GameObject[4];
        }

        protected override void Prog_InitView()
        {
            base.Prog_InitView();
        }

        public override void Prog_InitUI()
        {
            baseParentVriSuf = fourPeople_WSVriSuf;
            _settlementVriSuf = baseParentVriSuf.transform.Find("settlement").gameObject;
            settlementfTableVriSuf = baseParentVriSuf.transform.Find("settlemen_fTable").gameObject;
  
            settlementParentVriSuf = _settlementVriSuf;
            // Index order is seat order: 0 center, 1 right-bottom, 2 right-top, 3 left-top. Score
            // and flag arrays are read with the same index.
            _failInfoVriSuf[0] = _anchorcenterVriSuf.Find("scorefail").gameObject;
            _failInfoVriSuf[1] = _anchorrbVriSuf.Find("scorefail").gameObject;
           _failInfoVriSuf[2] = _anchorrtVriSuf.Find("scorefail").gameObject;
            _failInfoVriSuf[3] = _anchorltVriSuf.Find("scorefail").gameObject;
            _sucessInfoVriSuf[0] = _anchorcenterVriSuf.Find("scoresucess").gameObject;
            _sucessInfoVriSuf[1] = _anchorrbVriSuf.Find("scoresucess").gameObject;
           _sucessInfoVriSuf[2] = _anchorrtVriSuf.Find("scoresucess").gameObject;
            _sucessInfoVriSuf[3] = _anchorltVriSuf.Find("scoresucess").gameObject;

            _youwinParVriSuf = _anchorcenterVriSuf.Find("effect/youwin").gameObject;
            _youwinParVriSuf.SetActive(false);
            _youWinanmitionVriSuf = _anchorcenterVriSuf.Find("effect/youwin/niyingle").gameObject;
            _youWinanmitionVriSuf.SetActive(false);
            _pingjuAnmitationVriSuf = _anchorcenterVriSuf.Find("effect/pingpai/pingju").gameObject;
            _pingjuAnmitationVriSuf.SetActive(false);
            _bgVriSuf = _settlementVriSuf.transform.Find("background/deskbg").gameObject;
            _bgVriSuf.SetActive(false);
            pingjuParVriSuf = _anchorcenterVriSuf.Find("effect/pingpai").gameObject;
            pingjuParVriSuf.SetActive(false);
            _pingjuBgVriSuf = _anchorcenterVriSuf.Find("effect/pingpai/deskbg_pinju").gameObject;
            _pingjuBgVriSuf.SetActive(false);
            _chuntianAnmitionVriSuf = _settlementVriSuf.transform.Find("chuntiananmition/chuntian").gameObject;
            _chuntianVriSuf = _chuntianAnmitionVriSuf.transform.Find("chuantian").gameObject;
            _fanchuntianVriSuf = _chuntianAnmitionVriSuf.transform.Find("fanchuntian").gameObject;
           _deskBgsVriSuf = commonVriSuf.Find("deskbgpanel").gameObject;
            _deskBgsVriSuf.SetActive(true);
            // The names are kept as found; Prog_SeltDeskBg relies on index 5 being the last entry.
            _deskBgVriSuf[0] = _deskBgsVriSuf.transform.Find("xinshoubg").gameObject;
            _deskBgVriSuf[1] = _deskBgsVriSuf.transform.Find("chujibg").gameObject;
            _deskBgVriSuf[2] = _deskBgsVriSuf.transform.Find("zhongjibg").gameObject;
            _deskBgVriSuf[3] = _deskBgsVriSuf.transform.Find("gaojibg").gameObject;
            _deskBgVriSuf[4] = _deskBgsVriSuf.transform.Find("champinshigamebg").gameObject;
            _deskBgVriSuf[5] = _deskBgsVriSuf.transform.Find("fivepeople").gameObject;
            foreach (var desk in _deskBgVriSuf)
            {
                desk.SetActive(false);
                // Removing the handler before adding it keeps one subscription per background when
                // this setup runs more than once; adding alone would fire Prog_OnClick once per
                // earlier run.
                UIEventListener.Get(desk).onClick -= Prog_OnClick;
                UIEventListener.Get(desk).onClick += Prog_OnClick;
            }
           settlementBtnsVriSuf = baseParentVriSuf.transform.Find("fTablebuttons");
           btnCancerRoomVriSuf = settlementBtnsVriSuf.Find("btnCancerRoom");
           btnContinueVriSuf = settlementBtnsVriSuf.Find("btnContinue");
           settlementBtnsVriSuf.gameObject.SetActive(false);
           Prog_SeltDeskBg();
            roomidVriSuf = commonVriSuf.transform.Find("Tips/Roomid").gameObject;
            roomidVriSuf.GetComponent<UILabel>().text = string.Empty;
            roomidVriSuf.transform.Find("specialLabel").GetComponent<UILabel>().text = string.Empty;
            // The result panels start hidden and are shown only when a hand is settled.
            _settlementVriSuf.SetActive(false);
            settlementfTableVriSuf.SetActive(false);
            baseParentVriSuf.gameObject.SetActive(true);
            settlmentEffectVriSuf = _anchorcenterVriSuf.Find("effect").gameObject;
            // The settlement script is optional; when it exists it is given this controller so it
            // can drive the extra effects.
            if (PririRexSettmentScript.Instance != null)
            {
                PririRexSettmentScript.Instance.SetPrarm(this);
            }
        }
        
        public override void Prog_SeltDeskBg()
        {
            // Only the last background, index 5, ends up active and all others are hidden.
            // Prog_ShowSpecialBgEffect also targets index 5, so the special effect lands on the
            // background shown here.
            for (int i = 0; i < _deskBgVriSuf.Length; i++)
            {
                if (i < _deskBgVriSuf.Length - 1)
                {
                    _deskBgVriSuf[i].SetActive(false);
                }
                else
                {
                    _deskBgVriSuf[i].SetActive(true);
                }
            }
            GameFacade.Instance.SendNotification("JzdDeskMediatorshowbghuabian", 0);
            GameFacade.Instance.SendNotification("JzdDeskMediatorupdatezuodian", 0);
        }

        public override void Prog_ShowSettleMent(string[] score)
        {
            // Without a view none of the panels are usable, so the whole settlement display is
            // skipped.
            if (_view == null)
            {
                return;
            }
            settlementParentVriSuf.SetActive(true);
            _bgVriSuf.SetActive(false);
            settlmentEffectVriSuf.SetActive(false);
            int plen = RALREVANPokerManager.instance.lpokerp1sendVriSuf.Count;
            int prusLen = RALREVANPokerManager.instance.lpokerp3sendVriSuf.Count;
            // The effect panel sits higher (y = 25) only when both tracked card lists hold fewer
            // than 7 cards; if either holds 7 or more it moves down to y = -58. The x position is
            // kept as it was.
            if (plen < 7 && prusLen < 7)
            {
                settlmentEffectVriSuf.transform.localPosition = new Vector3(settlmentEffectVriSuf.transform.localPosition.x, 25f, 0);
            }
            else
            {
                settlmentEffectVriSuf.transform.localPosition = new Vector3(settlmentEffectVriSuf.transform.localPosition.x, -58f, 0);
            }
            Prog_ShowScore(score);
        }

        public override void Prog_ShowScore(string[] score)
        {
            _bgVriSuf.SetActive(true);
            _bgVriSuf.GetComponent<TweenAlpha>().enabled = true;
            // Setting the factor to 0 before PlayForward restarts the fade from the beginning on
            // every hand; otherwise a tween that already finished would stay at its end state.
            _bgVriSuf.GetComponent<TweenAlpha>().tweenFactor = 0;
            _bgVriSuf.GetComponent<TweenAlpha>().PlayForward();
            PririRexDeskPController _jzdproxy = GameFacade.Instance.RetrieveProxy("JzdDeskProxy") as PririRexDeskPController;
            GameRoom gameroom = GameClient.GetCurGameRoom();
            if (gameroom != null)
            {
                _bgVriSuf.transform.Find("fengdingLabel").GetComponent<UILabel>().text = "本房封顶：" + gameroom.max_lose_win;

                // A cap of 0 hides the cap label, so its text is only visible when the room has a
                // nonzero limit.
                _bgVriSuf.transform.Find("fengdingLabel").gameObject.SetActive(gameroom.max_lose_win != 0);
            }
            for (int i = 0; i < _jzdproxy.SiteCountVriSuf; i++)
            {
                // Score strings are read by seat index, so score must hold at least
                // SiteCountVriSuf entries, and int.Parse throws on empty or non-numeric text. The
                // panel arrays hold four seats, so a site count above 4 fails at the array lookups
                // below.
                int nscore = int.Parse(score[i]);
                _sucessInfoVriSuf[i].SetActive(false);
                _failInfoVriSuf[i].SetActive(false);
                if (i == 0)
                {
                    // The sound follows seat 0 alone: a positive score plays "04", while zero or a
                    // loss plays "05".
                    if (nscore > 0)
                    {
                        PririRexSoundHelper.instance.Prog_PlayEffectSound("04");
                    }
                    else
                    {
                        PririRexSoundHelper.instance.Prog_PlayEffectSound("05");
                    }
                }
                // A score of exactly 0 shows neither panel, because both were hidden just above
                // and neither branch runs.
                if (nscore > 0)
                {
                    Prog_SucessEffect(i, nscore);
                }
                else if (nscore < 0)
                {
                    Prog_FailEffect(i, nscore);
                }
            }
            if (PririRexSettmentScript.Instance != null)
            {
                PririRexSettmentScript.Instance.Prog_PlayJzdFourSettleMentEffect(score);
            }
           
        }

        public override void Prog_FailEffect(int i, int nscore)
        {
            _failInfoVriSuf[i].SetActive(true);
            string strsymbol = "-";
            // Only negative scores reach this method from Prog_ShowScore, and their ToString
            // already carries the minus sign, so the prefix is cleared. The "-" prefix is kept
            // only when nscore is 0, e.g. -30 shows as "-30" and 0 shows as "-0".
            if (nscore != 0)
            {
                strsymbol = string.Empty;
            }
            _failInfoVriSuf[i].transform.Find("Label").GetComponent<UILabel>().text = strsymbol + nscore.ToString();
            _failInfoVriSuf[i].transform.Find("Labelbg").GetComponent<UILabel>().text = strsymbol + nscore.ToString();
            // Every tween is reset to its start before any of them plays, so the score label and
            // its background animate in step from the beginning each hand.
            _failInfoVriSuf[i].transform.Find("Labelbg").GetComponent<TweenAlpha>().tweenFactor = 0f;
            _failInfoVriSuf[i].transform.Find("Labelbg").GetComponent<TweenPosition>().tweenFactor = 0f;
            _failInfoVriSuf[i].transform.Find("Labelbg").GetComponent<TweenScale>().tweenFactor = 0f;
            _failInfoVriSuf[i].transform.Find("Label").GetComponent<TweenAlpha>().tweenFactor = 0f;
            _failInfoVriSuf[i].transform.Find("Label").GetComponent<TweenPosition>().tweenFactor = 0f;
            _failInfoVriSuf[i].transform.Find("Label").GetComponent<TweenScale>().tweenFactor = 0f;
            _failInfoVriSuf[i].transform.Find("Labelbg").GetComponent<TweenAlpha>().PlayForward();
            _failInfoVriSuf[i].transform.Find("Labelbg").GetComponent<TweenPosition>().PlayForward();
            _failInfoVriSuf[i].transform.Find("Labelbg").GetComponent<TweenScale>().PlayForward();
            _failInfoVriSuf[i].transform.Find("Label").GetComponent<TweenAlpha>().PlayForward();
            _failInfoVriSuf[i].transform.Find("Label").GetComponent<TweenPosition>().PlayForward();
            _failInfoVriSuf[i].transform.Find("Label").GetComponent<TweenScale>().PlayForward();
            // The marker is shown only when this seat's flag is exactly "1"; any other value hides
            // it.
            _failInfoVriSuf[i].transform.Find("tianchuai_fail").gameObject.SetActive(jProxyVriSuf.TianChuaiValueVriSuf[i] == "1");

        }

        public override void Prog_SucessEffect(int i, int nscore)
        {
            _sucessInfoVriSuf[i].SetActive(true);
            _sucessInfoVriSuf[i].transform.Find("Label").GetComponent<UILabel>().text = "+" + nscore.ToString();
            _sucessInfoVriSuf[i].transform.Find("Labelbg").GetComponent<UILabel>().text = "+" + nscore.ToString();
            _sucessInfoVriSuf[i].transform.Find("Labelbg").GetComponent<TweenAlpha>().tweenFactor = 0f;
            _sucessInfoVriSuf[i].transform.Find("Labelbg").GetComponent<TweenPosition>().tweenFactor = 0f;
            _sucessInfoVriSuf[i].transform.Find("Labelbg").GetComponent<TweenScale>().tweenFactor = 0f;
            _sucessInfoVriSuf[i].transform.Find("Label").GetComponent<TweenAlpha>().tweenFactor = 0f;
            _sucessInfoVriSuf[i].transform.Find("Label").GetComponent<TweenPosition>().tweenFactor = 0f;
            _sucessInfoVriSuf[i].transform.Find("Label").GetComponent<TweenScale>().tweenFactor = 0f;
            _sucessInfoVriSuf[i].transform.Find("Labelbg").GetComponent<TweenAlpha>().PlayForward();
            _sucessInfoVriSuf[i].transform.Find("Labelbg").GetComponent<TweenPosition>().PlayForward();
            _sucessInfoVriSuf[i].transform.Find("Labelbg").GetComponent<TweenScale>().PlayForward();
            _sucessInfoVriSuf[i].transform.Find("Label").GetComponent<TweenAlpha>().PlayForward();
            _sucessInfoVriSuf[i].transform.Find("Label").GetComponent<TweenPosition>().PlayForward();
            _sucessInfoVriSuf[i].transform.Find("Label").GetComponent<TweenScale>().PlayForward();
            // Same rule as the loss panel: the marker is shown only for a flag of exactly "1".
            _sucessInfoVriSuf[i].transform.Find("tianchuai_sucess").gameObject.SetActive(jProxyVriSuf.TianChuaiValueVriSuf[i] == "1");
        }

        public override void Prog_ShowPingju()
        {
            _anchorcenterVriSuf.Find("effect").gameObject.SetActive(true);
            _pingjuBgVriSuf.SetActive(false);
            _bgVriSuf.SetActive(true);
            _bgVriSuf.GetComponent<TweenAlpha>().enabled = true;
            _bgVriSuf.GetComponent<TweenAlpha>().tweenFactor = 0;
            _bgVriSuf.GetComponent<TweenAlpha>().PlayForward();
            pingjuParVriSuf.SetActive(true);
            // A drawn game hides every seat's gain and loss panel so no result from an earlier
            // hand stays on screen.
            for (int i = 0; i < 4; i++)
            {
                _sucessInfoVriSuf[i].SetActive(false);
                _failInfoVriSuf[i].SetActive(false);
            }

            if (PririRexSettmentScript.Instance != null)
            {
                PririRexSettmentScript.Instance.Prog_StartPlayPingjuAnmition();
            }
        }

        public override void Prog_ShowSpecialBgEffect(bool flag)
        {
            _deskBgVriSuf[5].transform.Find("effect").gameObject.SetActive(flag);
            // Background music starts only when the effect is turned on; turning it off leaves the
            // music as it is.
            if (flag)
            {
                PririRexSoundHelper.instance.Prog_PlayBgMusic(true);
            }
            return;
        }
    }
}
