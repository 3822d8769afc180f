/*
 * Drives a four-seat settlement screen on top of PririRexSettlementBaseVController. InitUI finds
 * the score panels, effects and desk backgrounds, hides them and hands the controller to
 * PririRexSettmentScript. ShowSettleMent shows the settlement parent, places the effect node from
 * two card-list counts and passes the score strings to ShowScore. ShowScore fades in the
 * background, sends each seat's parsed score to SucessEffect or FailEffect, then starts the
 * script's settlement effect. ShowPingju takes the other path: it hides every seat's score panel
 * and starts the pingju animation. The per-seat arrays made in the constructor must be filled by
 * InitUI before any display method runs.
 */
using System.Windows.Forms;
using LitJson;
using ElteNo.CBase;
using BririBex;
using DalroRia;
using UnityEngine;


namespace PririRex
{
    /// <summary>
    /// The anchors, common, _deskBg, _view and jProxy used here are not declared in this class, so
    /// they come from the base controller; this class only overrides setup and display for the
    /// four-seat layout.
    /// </summary>
    public class RALREVANYsWangSanSettlementVController : PririRexSettlementBaseVController
    {
        public RALREVANYsWangSanSettlementVController(SSWYUIAsset asset) : base(asset)
        {
            // Four entries, one per seat; InitUI fills them and the score methods index them
            // by seat.
            _failInfo = new GameObject[4];
            _sucessInfo = new GameObject[4];
        }

        protected override void Prog_InitView()
        {
            base.Prog_InitView();
        }

        public override void InitUI()
        {
            // baseParent is set first because the settlement, table and button lookups below
            // search under it, while score panels and effects are found under the anchor
            // transforms.
            baseParent = fourPeople_WS;
            _settlement = baseParent.transform.Find("settlement").gameObject;
            settlementfTable = baseParent.transform.Find("settlemen_fTable").gameObject;
  
            settlementParent = _settlement;
            // Seats map to anchors in a fixed order: 0 is center, 1 right-bottom, 2 right-top and
            // 3 left-top, so score index i lights the panel under that anchor.
            _failInfo[0] = _anchorcenter.Find("scorefail").gameObject;
            _failInfo[1] = _anchorrb.Find("scorefail").gameObject;
           _failInfo[2] = _anchorrt.Find("scorefail").gameObject;
            _failInfo[3] = _anchorlt.Find("scorefail").gameObject;
            _sucessInfo[0] = _anchorcenter.Find("scoresucess").gameObject;
            _sucessInfo[1] = _anchorrb.Find("scoresucess").gameObject;
           _sucessInfo[2] = _anchorrt.Find("scoresucess").gameObject;
            _sucessInfo[3] = _anchorlt.Find("scoresucess").gameObject;

            // Win and draw effect nodes start hidden, so no animation shows until a settlement
            // call turns them on.
            _youwinPar = _anchorcenter.Find("effect/youwin").gameObject;
            _youwinPar.SetActive(false);
            _youWinanmition = _anchorcenter.Find("effect/youwin/niyingle").gameObject;
            _youWinanmition.SetActive(false);
            _pingjuAnmitation = _anchorcenter.Find("effect/pingpai/pingju").gameObject;
            _pingjuAnmitation.SetActive(false);
            _bg = _settlement.transform.Find("background/deskbg").gameObject;
            _bg.SetActive(false);
            pingjuPar = _anchorcenter.Find("effect/pingpai").gameObject;
            pingjuPar.SetActive(false);
            _pingjuBg = _anchorcenter.Find("effect/pingpai/deskbg_pinju").gameObject;
            _pingjuBg.SetActive(false);
            _chuntianAnmition = _settlement.transform.Find("chuntiananmition/chuntian").gameObject;
            _chuntian = _chuntianAnmition.transform.Find("chuantian").gameObject;
            _fanchuntian = _chuntianAnmition.transform.Find("fanchuntian").gameObject;
           // The background container is made active so the one chosen by SeltDeskBg can show; its
           // children are hidden one by one in the loop below.
           _deskBgs = common.Find("deskbgpanel").gameObject;
            _deskBgs.SetActive(true);
            // The names are kept as found; SeltDeskBg relies on index 5 being the last entry.
            _deskBg[0] = _deskBgs.transform.Find("xinshoubg").gameObject;
            _deskBg[1] = _deskBgs.transform.Find("chujibg").gameObject;
            _deskBg[2] = _deskBgs.transform.Find("zhongjibg").gameObject;
            _deskBg[3] = _deskBgs.transform.Find("gaojibg").gameObject;
            _deskBg[4] = _deskBgs.transform.Find("champinshigamebg").gameObject;
            _deskBg[5] = _deskBgs.transform.Find("fivepeople").gameObject;
            foreach (var desk in _deskBg)
            {
                desk.SetActive(false);
                // Removing the handler before adding it keeps one subscription per background when
                // this setup runs more than once; adding alone would fire OnClick once per
                // earlier run.
                UIEventListener.Get(desk).onClick -= OnClick;
                UIEventListener.Get(desk).onClick += OnClick;
            }
           settlementBtns = baseParent.transform.Find("fTablebuttons");
           btnCancerRoom = settlementBtns.Find("btnCancerRoom");
           btnContinue = settlementBtns.Find("btnContinue");
           settlementBtns.gameObject.SetActive(false);
           // SeltDeskBg runs only after the loop has hidden every background and attached the
           // click handler, so it just turns index 5 back on.
           SeltDeskBg();
            roomid = common.transform.Find("Tips/Roomid").gameObject;
            roomid.GetComponent<UILabel>().text = string.Empty;
            roomid.transform.Find("specialLabel").GetComponent<UILabel>().text = string.Empty;
            // The settlement view and table stay hidden while baseParent itself is shown, so later
            // calls only need to toggle the children.
            _settlement.SetActive(false);
            settlementfTable.SetActive(false);
            baseParent.gameObject.SetActive(true);
            settlmentEffect = _anchorcenter.Find("effect").gameObject;
            // When the script instance exists it receives this controller through SetPrarm;
            // without it, setup still completes and later effect calls skip it through the same
            // null check.
            if (PririRexSettmentScript.Instance != null)
            {
                PririRexSettmentScript.Instance.SetPrarm(this);
            }
        }
        
        public override void SeltDeskBg()
        {
            // Only the last background, index 5, ends up active and all others are hidden.
            // ShowSpecialBgEffect also targets index 5, so the special effect lands on the
            // background shown here.
            for (int i = 0; i < _deskBg.Length; i++)
            {
                if (i < _deskBg.Length - 1)
                {
                    _deskBg[i].SetActive(false);
                }
                else
                {
                    _deskBg[i].SetActive(true);
                }
            }
            // Both notifications are sent on every call with 0 as the body, after the background
            // choice is applied.
            GameFacade.Instance.SendNotification("JzdDeskMediatorshowbghuabian", 0);
            GameFacade.Instance.SendNotification("JzdDeskMediatorupdatezuodian", 0);
        }

        public override void ShowSettleMent(string[] score)
        {
            // Returns before touching any object when _view is null, so calling this before the
            // view exists does nothing.
            if (_view == null)
            {
                return;
            }
            settlementParent.SetActive(true);
            _bg.SetActive(false);
            settlmentEffect.SetActive(false);
            int plen = RALREVANPokerManager.instance.lpokerp1send.Count;
            int prusLen = RALREVANPokerManager.instance.lpokerp3send.Count;
            // The effect node's y depends on both card-list counts: only when both are under 7
            // does it sit at 25, otherwise at -58. For example, counts 6 and 8 give -58 because
            // one list reaches 7. x is kept and z is reset to 0.
            if (plen < 7 && prusLen < 7)
            {
                settlmentEffect.transform.localPosition = new Vector3(settlmentEffect.transform.localPosition.x, 25f, 0);
            }
            else
            {
                settlmentEffect.transform.localPosition = new Vector3(settlmentEffect.transform.localPosition.x, -58f, 0);
            }
            ShowScore(score);
        }

        public override void ShowScore(string[] score)
        {
            // The fade restarts each time: the tween is re-enabled, its factor reset to 0 and
            // played forward, so a second settlement fades in again instead of staying at full
            // alpha.
            _bg.SetActive(true);
            _bg.GetComponent<TweenAlpha>().enabled = true;
            _bg.GetComponent<TweenAlpha>().tweenFactor = 0;
            _bg.GetComponent<TweenAlpha>().PlayForward();
            // The proxy is cast with as and used below without a null check, so SiteCount needs a
            // PririRexDeskPController registered under that name.
            PririRexDeskPController _jzdproxy = GameFacade.Instance.RetrieveProxy("JzdDeskProxy") as PririRexDeskPController;
            GameRoom gameroom = GameClient.GetCurGameRoom();
            if (gameroom != null)
            {
                // The label shows max_lose_win after a fixed prefix and is hidden when that value
                // is 0.
                _bg.transform.Find("fengdingLabel").GetComponent<UILabel>().text = "本房封顶：" + gameroom.max_lose_win;

                _bg.transform.Find("fengdingLabel").gameObject.SetActive(gameroom.max_lose_win != 0);
            }
            for (int i = 0; i < _jzdproxy.SiteCount; i++)
            {
                // Score strings are read by seat index, so score must hold at least
                // SiteCount entries, and int.Parse throws on empty or non-numeric text. The
                // panel arrays hold four seats, so a site count above 4 fails at the array lookups
                // below.
                int nscore = int.Parse(score[i]);
                _sucessInfo[i].SetActive(false);
                _failInfo[i].SetActive(false);
                // Only seat 0 picks a sound: effect 04 for a positive score and 05 otherwise,
                // including a score of 0.
                if (i == 0)
                {
                    if (nscore > 0)
                    {
                        PririRexSoundHelper.instance.PlayEffectSound("04");
                    }
                    else
                    {
                        PririRexSoundHelper.instance.PlayEffectSound("05");
                    }
                }
                // A score of exactly 0 shows neither panel, since both were hidden just above.
                if (nscore > 0)
                {
                    SucessEffect(i, nscore);
                }
                else if (nscore < 0)
                {
                    FailEffect(i, nscore);
                }
            }
            if (PririRexSettmentScript.Instance != null)
            {
                // The script receives the raw score strings, not the parsed values.
                PririRexSettmentScript.Instance.PlayJzdFourSettleMentEffect(score);
            }
           
        }

        public override void FailEffect(int i, int nscore)
        {
            _failInfo[i].SetActive(true);
            string strsymbol = "-";
            // Only negative scores reach this method from ShowScore, and their ToString
            // already carries the minus sign, so the prefix is cleared. The "-" prefix is kept
            // only when nscore is 0, e.g. -30 shows as "-30" and 0 shows as "-0".
            if (nscore != 0)
            {
                strsymbol = string.Empty;
            }
            _failInfo[i].transform.Find("Label").GetComponent<UILabel>().text = strsymbol + nscore.ToString();
            _failInfo[i].transform.Find("Labelbg").GetComponent<UILabel>().text = strsymbol + nscore.ToString();
            // Every tween on Label and Labelbg is reset to factor 0 before any PlayForward, so the
            // whole animation replays from its start on each settlement and not from where an
            // earlier run stopped.
            _failInfo[i].transform.Find("Labelbg").GetComponent<TweenAlpha>().tweenFactor = 0f;
            _failInfo[i].transform.Find("Labelbg").GetComponent<TweenPosition>().tweenFactor = 0f;
            _failInfo[i].transform.Find("Labelbg").GetComponent<TweenScale>().tweenFactor = 0f;
            _failInfo[i].transform.Find("Label").GetComponent<TweenAlpha>().tweenFactor = 0f;
            _failInfo[i].transform.Find("Label").GetComponent<TweenPosition>().tweenFactor = 0f;
            _failInfo[i].transform.Find("Label").GetComponent<TweenScale>().tweenFactor = 0f;
            _failInfo[i].transform.Find("Labelbg").GetComponent<TweenAlpha>().PlayForward();
            _failInfo[i].transform.Find("Labelbg").GetComponent<TweenPosition>().PlayForward();
            _failInfo[i].transform.Find("Labelbg").GetComponent<TweenScale>().PlayForward();
            _failInfo[i].transform.Find("Label").GetComponent<TweenAlpha>().PlayForward();
            _failInfo[i].transform.Find("Label").GetComponent<TweenPosition>().PlayForward();
            _failInfo[i].transform.Find("Label").GetComponent<TweenScale>().PlayForward();
            // The tianchuai_fail marker shows only when this seat's TianChuaiValue entry is
            // exactly the string "1"; any other value hides it.
            _failInfo[i].transform.Find("tianchuai_fail").gameObject.SetActive(jProxy.TianChuaiValue[i] == "1");

        }

        public override void SucessEffect(int i, int nscore)
        {
            _sucessInfo[i].SetActive(true);
            // Positive scores get an explicit plus sign on both labels, e.g. 30 shows as "+30".
            _sucessInfo[i].transform.Find("Label").GetComponent<UILabel>().text = "+" + nscore.ToString();
            _sucessInfo[i].transform.Find("Labelbg").GetComponent<UILabel>().text = "+" + nscore.ToString();
            // Same reset-then-play order as FailEffect, so the success animation also restarts
            // from its start.
            _sucessInfo[i].transform.Find("Labelbg").GetComponent<TweenAlpha>().tweenFactor = 0f;
            _sucessInfo[i].transform.Find("Labelbg").GetComponent<TweenPosition>().tweenFactor = 0f;
            _sucessInfo[i].transform.Find("Labelbg").GetComponent<TweenScale>().tweenFactor = 0f;
            _sucessInfo[i].transform.Find("Label").GetComponent<TweenAlpha>().tweenFactor = 0f;
            _sucessInfo[i].transform.Find("Label").GetComponent<TweenPosition>().tweenFactor = 0f;
            _sucessInfo[i].transform.Find("Label").GetComponent<TweenScale>().tweenFactor = 0f;
            _sucessInfo[i].transform.Find("Labelbg").GetComponent<TweenAlpha>().PlayForward();
            _sucessInfo[i].transform.Find("Labelbg").GetComponent<TweenPosition>().PlayForward();
            _sucessInfo[i].transform.Find("Labelbg").GetComponent<TweenScale>().PlayForward();
            _sucessInfo[i].transform.Find("Label").GetComponent<TweenAlpha>().PlayForward();
            _sucessInfo[i].transform.Find("Label").GetComponent<TweenPosition>().PlayForward();
            _sucessInfo[i].transform.Find("Label").GetComponent<TweenScale>().PlayForward();
            // Uses the same seat-indexed "1" check as FailEffect, here on the tianchuai_sucess
            // marker.
            _sucessInfo[i].transform.Find("tianchuai_sucess").gameObject.SetActive(jProxy.TianChuaiValue[i] == "1");
        }

        public override void ShowPingju()
        {
            // Unlike ShowSettleMent, this turns the effect node on and keeps the pingju background
            // hidden while the main background fades in.
            _anchorcenter.Find("effect").gameObject.SetActive(true);
            _pingjuBg.SetActive(false);
            _bg.SetActive(true);
            _bg.GetComponent<TweenAlpha>().enabled = true;
            _bg.GetComponent<TweenAlpha>().tweenFactor = 0;
            _bg.GetComponent<TweenAlpha>().PlayForward();
            pingjuPar.SetActive(true);
            // All four seats' panels are cleared by fixed count rather than SiteCount, so panels
            // left from an earlier score display never show over the pingju effect.
            for (int i = 0; i < 4; i++)
            {
                _sucessInfo[i].SetActive(false);
                _failInfo[i].SetActive(false);
            }

            if (PririRexSettmentScript.Instance != null)
            {
                // The pingju animation is started only through the script, so without an instance
                // only the static panels above change.
                PririRexSettmentScript.Instance.StartPlayPingjuAnmition();
            }
        }

        public override void ShowSpecialBgEffect(bool flag)
        {
            // The flag toggles the effect under background 5 and, only when true, starts
            // background music with true; false hides the effect without calling the sound helper.
            _deskBg[5].transform.Find("effect").gameObject.SetActive(flag);
            if (flag)
            {
                PririRexSoundHelper.instance.PlayBgMusic(true);
            }
            return;
        }
    }
}
