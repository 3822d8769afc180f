/*
 * Drives the result screen shown at the end of a round. Prog_InitView finds the table-size roots
 * under the view, hides them all and calls InitUI, which binds the score panels, backgrounds,
 * animations and buttons under the three-player root and then shows that root. ShowSettleMent is
 * the per-round entry point. It opens settlementParent and routes to ShowPingju when the round is
 * a draw, or to ShowScore, which fills each seat's success or fail panel through SucessEffect and
 * FailEffect and then hands off to PririRexSettmentScript. InitUI must run before any Show method,
 * because every field those methods read is bound there, and the empty virtual hooks are left for
 * subclasses to fill.
 */
using System;
using UnityEngine;
using ElteNo.CBase;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using XLua;
using BririBex;
namespace PririRex
{
    //结算view
    public class PririRexSettlementBaseVController : RALREVANViewLocalBase
    {
        public Transform _anchorlt;
        public Transform _anchorrt;
        public Transform _anchorcenter;
        public Transform _anchorrb;
        public Transform _anchorlb;
        public Transform _anchorbtm;
        /// <summary>
        /// Seat-indexed panels: 0 sits under the bottom anchor, 1 under the right-top anchor and 2
        /// under the left-top anchor. _sucessInfo and both _pochanlogo arrays use the same order,
        /// and ShowScore uses the index of each score entry as the seat index.
        /// </summary>
        protected GameObject[] _failInfo = new GameObject[3];
        protected GameObject[] _sucessInfo = new GameObject[3];
        public GameObject _chuntianAnmition;
        public GameObject _chuntian;
        public GameObject _fanchuntian;
        public GameObject _bg;
        public GameObject _pingjuBg;
        public GameObject pingjuPar;
        public GameObject _settlement;
        public GameObject _deskBgs;
        /// <summary>
        /// Six desk backgrounds in a fixed order, filled in InitUI. Subclasses choose one of
        /// them in SeltDeskBg.
        /// </summary>
        protected GameObject[] _deskBg = new GameObject[6];
        public GameObject _youWinanmition;
        public GameObject _youwinPar;
        public GameObject _pingjuAnmitation;
        /// <summary>
        /// Receives the name of a clicked desk-background object through OnClick.
        /// </summary>
        public Action<string> function;
        public Transform settlementBtns;
        public Transform btnCancerRoom;
        public Transform btnContinue;
        public Action<string> onPressfTableSettleMentButtons;
        public GameObject settlementParent;
        public GameObject settlementfTable;
        public GameObject roomid;
        public Transform threePeople;
        public Transform fivePeople;
        public Transform fourPeople;
        public Transform fourPeople_WS;
        public Transform baseParent;

        public Transform common;
        public GameObject settlmentEffect;
        public GameObject[] _pochanlogo1 = new GameObject[3];
        public GameObject[] _pochanlogo2 = new GameObject[3];
        /// <summary>
        /// Resolved from the facade in the field initializer when the object is built, so it holds
        /// whatever is registered under that name at that moment. The as cast leaves it null if the
        /// registered object has a different type.
        /// </summary>
        public PririRexDeskPController jProxy = GameFacade.Instance.RetrieveProxy("JzdDeskProxy") as PririRexDeskPController;
        public RALREVANCreateRoomPController createRoomProxy;

        public PririRexSettlementBaseVController(SSWYUIAsset asset) : base(asset) { }

        protected override void Prog_InitView()
        {
            base.Prog_InitView();

            createRoomProxy = BririBex.GameFacade.Instance.RetrieveProxy(Proxy.NAME) as RALREVANCreateRoomPController;
            // Transform.Find returns null for a missing child, so the SetActive calls below throw
            // unless all four roots and common exist directly under the view.
            threePeople = _view.transform.Find("ThreePeople");
            fivePeople = _view.transform.Find("FivePeople");
            fourPeople = _view.transform.Find("FourPeople");
            fourPeople_WS = _view.transform.Find("FourPeople_WS");
            common = _view.transform.Find("common");
            // All table-size roots start hidden. InitUI activates only the one it binds,
            // which is the three-player root here.
            threePeople.gameObject.SetActive(false);
            fivePeople.gameObject.SetActive(false);
            fourPeople.gameObject.SetActive(false);
            fourPeople_WS.gameObject.SetActive(false);


            //根据人数来设置不同结算界面的显示情况
            InitUI();
        }

      

        //本方法中初始化结算界面用到的UI
        public virtual void InitUI()
        {
            // The three-player root is fixed here, and every later Find is relative to it or to
            // common. Overriding InitUI is how a different table layout gets bound.
            baseParent = threePeople;
            _settlement = baseParent.transform.Find("settlement").gameObject;
            settlementfTable = baseParent.transform.Find("settlemen_fTable").gameObject;
            settlementParent = _settlement;
            _anchorlt = _settlement.transform.Find("anchorlt");
            _anchorrt = _settlement.transform.Find("anchorrt");
            _anchorcenter = _settlement.transform.Find("anchorcenter");
            _anchorbtm = _settlement.transform.Find("anchorbtm");
            // Both panels for a seat live under the same anchor, so FailEffect and SucessEffect
            // can switch a seat by index alone.
            _failInfo[0] = _anchorbtm.Find("scorefail").gameObject;
            _failInfo[1] = _anchorrt.Find("scorefail").gameObject;
            _failInfo[2] = _anchorlt.Find("scorefail").gameObject;
            _sucessInfo[0] = _anchorbtm.Find("scoresucess").gameObject;
            _sucessInfo[1] = _anchorrt.Find("scoresucess").gameObject;
            _sucessInfo[2] = _anchorlt.Find("scoresucess").gameObject;
            _youwinPar = _anchorcenter.Find("youwin").gameObject;
            _youwinPar.SetActive(false);
            // The win animation is a child of the youwin parent. Both are hidden so that neither
            // shows until something turns them on.
            _youWinanmition = _anchorcenter.Find("youwin/niyingle").gameObject;
            _youWinanmition.SetActive(false);
            _pingjuAnmitation = _settlement.transform.Find("anchorcenter/pingpai/pingju").gameObject;
            _pingjuAnmitation.SetActive(false);
            _bg = _settlement.transform.Find("background/deskbg").gameObject;
            _bg.SetActive(false);
            pingjuPar = _settlement.transform.Find("anchorcenter/pingpai").gameObject;
            pingjuPar.SetActive(false);
            _pingjuBg = _settlement.transform.Find("anchorcenter/pingpai/deskbg_pinju").gameObject;
            _pingjuBg.SetActive(false);
            _chuntianAnmition = _settlement.transform.Find("chuntiananmition/chuntian").gameObject;
            _chuntian = _chuntianAnmition.transform.Find("chuantian").gameObject;
            _fanchuntian = _chuntianAnmition.transform.Find("fanchuntian").gameObject;

            // The desk backgrounds hang under common rather than under the table root, so they
            // exist whatever table layout is bound. The panel stays active while each child is
            // hidden, which lets SeltDeskBg show exactly one of them.
            _deskBgs = common.Find("deskbgpanel").gameObject;
            _deskBgs.SetActive(true);
            _deskBg[0] = _deskBgs.transform.Find("xinshoubg").gameObject;
            _deskBg[1] = _deskBgs.transform.Find("chujibg").gameObject;
            _deskBg[2] = _deskBgs.transform.Find("zhongjibg").gameObject;
            _deskBg[3] = _deskBgs.transform.Find("gaojibg").gameObject;
            _deskBg[4] = _deskBgs.transform.Find("champinshigamebg").gameObject;
            _deskBg[5] = _deskBgs.transform.Find("fivepeople").gameObject;
            foreach (var item in _deskBg)
            {
                item.SetActive(false);
                // Removing the handler before adding it keeps a single subscription if InitUI
                // runs more than once on the same objects.
                UIEventListener.Get(item).onClick -= OnClick;
                UIEventListener.Get(item).onClick += OnClick;
            }
            settlementBtns = baseParent.transform.Find("fTablebuttons");

            btnCancerRoom = settlementBtns.Find("btnCancerRoom");
            btnContinue = settlementBtns.Find("btnContinue");
            settlementBtns.gameObject.SetActive(false);
            // Runs only after _deskBg is filled and every entry is hidden, so an override can
            // safely activate one entry.
            SeltDeskBg();

            roomid = common.transform.Find("Tips/Roomid").gameObject;
            // Both room-id labels are cleared here, so no text from a previous room remains until
            // something writes them again.
            roomid.GetComponent<UILabel>().text = string.Empty;
            roomid.transform.Find("specialLabel").GetComponent<UILabel>().text = string.Empty;

            if (BririBex.PririRexSettmentScript.Instance != null)
            {
                // Gives the settlement script a reference to this view so it can call back into
                // it. This is skipped when no script instance exists.
                BririBex.PririRexSettmentScript.Instance.SetPrarm(this);
            }
            // Both panels stay hidden until ShowSettleMent activates settlementParent.
            _settlement.SetActive(false);
            settlementfTable.SetActive(false);

            // Each seat's score panel has a pochan child. The two arrays follow the seat order of
            // _failInfo and _sucessInfo.
            _pochanlogo1[0] = _anchorbtm.FindChild("scorefail").FindChild("pochan").gameObject;
            _pochanlogo1[1] = _anchorrt.FindChild("scorefail").FindChild("pochan").gameObject;
            _pochanlogo1[2] = _anchorlt.FindChild("scorefail").FindChild("pochan").gameObject;
            _pochanlogo2[0] = _anchorbtm.FindChild("scoresucess").FindChild("pochan").gameObject;
            _pochanlogo2[1] = _anchorrt.FindChild("scoresucess").FindChild("pochan").gameObject;
            _pochanlogo2[2] = _anchorlt.FindChild("scoresucess").FindChild("pochan").gameObject;
            // The loop bound comes from _pochanlogo1 alone and indexes both arrays, which relies
            // on their equal size of three.
            for (int i = 0; i < _pochanlogo1.Length; i++)
            {
                _pochanlogo1[i].SetActive(false);
                _pochanlogo2[i].SetActive(false);
            }
            // The root is shown last, after every child under it has been bound and hidden.
            baseParent.gameObject.SetActive(true);
        }

        //点击事件处理
        public void OnClick(GameObject go)
        {
            if (go != null)
            {
                // function must be assigned before any desk background can be clicked. The
                // object's name is the key the handler receives.
                function(go.name);
            }
        }

        //请求切换结算界面的背景图
        public virtual void SeltDeskBg()
        {
        }

        //显示结算内容
        public virtual void ShowSettleMent(string[] score)
        {
            // Returns quietly when the view has already been torn down, so late result messages do
            // nothing.
            if (_view == null)
            {
                return;
            }
            settlementParent.SetActive(true);
            _bg.SetActive(false);
            _pingjuBg.SetActive(false);
            // score needs at least four entries. Entry 3 decides the branch by an exact string
            // compare: "0" means a draw, and anything else, even "00", goes to ShowScore.
            if (score[3] == "0")
            {
                ShowPingju();
            }
            else
            {
                ShowScore(score);
            }
        }

        //赢牌结算
        public virtual void ShowScore(string[] score)
        {
            // Setting tweenFactor to 0 before PlayForward restarts the fade-in from the beginning
            // each round instead of resuming where the last one stopped.
            _bg.SetActive(true);
            _bg.GetComponent<TweenAlpha>().enabled = true;
            _bg.GetComponent<TweenAlpha>().tweenFactor = 0;
            _bg.GetComponent<TweenAlpha>().PlayForward();

            var proxy = BririBex.GameFacade.Instance.RetrieveProxy("JzdDeskProxy") as PririRexDeskPController;

            var room = GameClient.GetCurGameRoom();
            if (room != null)
            {
                // The cap label shows the room's max_lose_win and is visible only when that value
                // is non-zero. With no current room the label keeps its earlier text and
                // visibility.
                _bg.transform.Find("fengdingLabel").GetComponent<UILabel>().text = "本房封顶：" + room.max_lose_win;
                _bg.transform.Find("fengdingLabel").gameObject.SetActive(room.max_lose_win != 0);

            }

            bool flag = false;
            // Convert.ToInt32 throws on non-numeric text, and a null entry gives 0.
            int huNum = Convert.ToInt32(score[3]);
            // The last entry is the huNum value, not a seat, so only the first Length-1 entries
            // are seat scores. With more than four entries, i reaches 3 and the three-slot panel
            // arrays throw.
            for (int i = 0; i < score.Length - 1; i++)
            {
                var score1 = int.Parse(score[i]);
                // Both panels are hidden before one is chosen, so a seat never keeps the panel
                // from a previous round.
                _sucessInfo[i].SetActive(false);
                _failInfo[i].SetActive(false);

                // Only seat 0 picks the sound and sets flag, which is later passed to
                // StartCheckIswin. For ["12","-6","-6","1"], seat 0 plays "04", flag becomes true
                // and seats 1 and 2 go to FailEffect. A zero score for seat 0 counts as not
                // winning: "05" plays and flag is false.
                if (i == 0)
                {
                    if (score1 > 0)
                    {
                        PririRexSoundHelper.instance.PlayEffectSound("04");
                        flag = true;
                    }
                    else
                    {
                        PririRexSoundHelper.instance.PlayEffectSound("05");
                        flag = false;
                    }
                }
                if (score1 > 0)
                {
                    SucessEffect(i, score1);
                }
                else if (score1 < 0)
                {
                    FailEffect(i, score1);
                }
                else if (score1 == 0)
                {
                    // A zero score has no sign, so the side is taken from the role instead. The
                    // seat at NDizhuSite is placed on the success side when huNum is 1 and
                    // on the fail side otherwise. Every other seat gets the opposite.
                    if (i != proxy.NDizhuSite)
                    {
                        // Example: for ["0","0","0","2"] with NDizhuSite 1, seats 0 and 2 go to
                        // SucessEffect and seat 1 goes to FailEffect. With huNum 1 the three seats
                        // swap sides.
                        if (huNum == 1)
                            FailEffect(i, score1);
                        else
                            SucessEffect(i, score1);
                    }
                    else
                    {
                        if(huNum == 1)
                            SucessEffect(i, score1);
                        else
                            FailEffect(i, score1);
                    }
                }
            }

            // Sent once, after every seat panel has been updated.
            BririBex.GameFacade.Instance.SendNotification("JzdDeskMediatorupdatemybean");

            if (BririBex.PririRexSettmentScript.Instance != null)
            {
                // Runs after the panels are set, with the result taken from seat 0's score.
                BririBex.PririRexSettmentScript.Instance.StartCheckIswin(flag);
                BririBex.PririRexSettmentScript.Instance.StartCheckLuckyBox();
            }
        }

        //输牌结算
        public virtual void FailEffect(int i, int nscore)
        {
            _failInfo[i].SetActive(true);
            // A negative score already carries its own minus sign from ToString, so no prefix is
            // added. Only zero gets a "-": -6 shows as "-6" and 0 shows as "-0".
            string signs = "-";
            if (nscore != 0)
            {
                signs = string.Empty;
            }
            _failInfo[i].transform.Find("Label").GetComponent<UILabel>().text = signs + nscore.ToString();
            _failInfo[i].transform.Find("Labelbg").GetComponent<UILabel>().text = signs + nscore.ToString();
            // Every tween on both labels is reset to factor 0 before it plays, so each of them
            // replays from the start every round. SucessEffect follows the same pattern.
            _failInfo[i].transform.Find("Labelbg").GetComponent<TweenAlpha>().tweenFactor = 0;
            _failInfo[i].transform.Find("Labelbg").GetComponent<TweenPosition>().tweenFactor = 0;
            _failInfo[i].transform.Find("Labelbg").GetComponent<TweenScale>().tweenFactor = 0;
            _failInfo[i].transform.Find("Label").GetComponent<TweenAlpha>().tweenFactor = 0;
            _failInfo[i].transform.Find("Label").GetComponent<TweenPosition>().tweenFactor = 0;
            _failInfo[i].transform.Find("Label").GetComponent<TweenScale>().tweenFactor = 0;
            _failInfo[i].transform.Find("Labelbg").GetComponent<TweenAlpha>().PlayForward();
            _failInfo[i].transform.Find("Labelbg").GetComponent<TweenPosition>().PlayForward();
            _failInfo[i].transform.Find("Labelbg").GetComponent<TweenScale>().PlayForward();
            _failInfo[i].transform.Find("Label").GetComponent<TweenAlpha>().PlayForward();
            _failInfo[i].transform.Find("Label").GetComponent<TweenPosition>().PlayForward();
            _failInfo[i].transform.Find("Label").GetComponent<TweenScale>().PlayForward();
        }
        //胜利结算
        public virtual void SucessEffect(int i, int nscore)
        {
            _sucessInfo[i].SetActive(true);
            // The "+" is always prepended, so 12 shows as "+12" and a zero score placed on the
            // success side shows as "+0".
            _sucessInfo[i].transform.Find("Label").GetComponent<UILabel>().text = "+" + nscore.ToString();
            _sucessInfo[i].transform.Find("Labelbg").GetComponent<UILabel>().text = "+" + nscore.ToString();
            _sucessInfo[i].transform.Find("Labelbg").GetComponent<TweenAlpha>().tweenFactor = 0;
            _sucessInfo[i].transform.Find("Labelbg").GetComponent<TweenPosition>().tweenFactor = 0;
            _sucessInfo[i].transform.Find("Labelbg").GetComponent<TweenScale>().tweenFactor = 0;
            _sucessInfo[i].transform.Find("Label").GetComponent<TweenAlpha>().tweenFactor = 0;
            _sucessInfo[i].transform.Find("Label").GetComponent<TweenPosition>().tweenFactor = 0;
            _sucessInfo[i].transform.Find("Label").GetComponent<TweenScale>().tweenFactor = 0;
            _sucessInfo[i].transform.Find("Labelbg").GetComponent<TweenAlpha>().PlayForward();
            _sucessInfo[i].transform.Find("Labelbg").GetComponent<TweenPosition>().PlayForward();
            _sucessInfo[i].transform.Find("Labelbg").GetComponent<TweenScale>().PlayForward();
            _sucessInfo[i].transform.Find("Label").GetComponent<TweenAlpha>().PlayForward();
            _sucessInfo[i].transform.Find("Label").GetComponent<TweenPosition>().PlayForward();
            _sucessInfo[i].transform.Find("Label").GetComponent<TweenScale>().PlayForward();
        }

        //平局结算
        public virtual void ShowPingju()
        {
            // The draw background restarts its fade from factor 0, as the win background does in
            // ShowScore.
            _pingjuBg.SetActive(true);
            _pingjuBg.GetComponent<TweenAlpha>().enabled = true;
            _pingjuBg.GetComponent<TweenAlpha>().tweenFactor = 0;
            _pingjuBg.GetComponent<TweenAlpha>().PlayForward();
            pingjuPar.SetActive(true);
            // A draw shows no seat scores. All three seats are hidden with a fixed count that
            // matches the panel arrays.
            for (int i = 0; i < 3; i++)
            {
                _sucessInfo[i].SetActive(false);
                _failInfo[i].SetActive(false);
            }
            if (BririBex.PririRexSettmentScript.Instance != null)
            {
                BririBex.PririRexSettmentScript.Instance.StartPlayPingjuAnmition();
            }
        }


        //关闭房卡结算界面；
        public virtual void CloseFTableSettlement()
        {
        }

        //设置房卡结算界面的button状态
        public virtual void SetFTableButtonsActive(bool flag)
        {
            // settlementBtns is bound in InitUI, so calling this before InitUI throws.
            settlementBtns.gameObject.SetActive(flag);
        }

        //切换结算房卡界面的继续游戏按钮的内容
        public virtual void UpdateFTableContinueGameButton()
        {
        }

        //关闭金币场结算界面
        public virtual void Closesettlement()
        {
            // Guards against calls after the view is gone or before InitUI has bound the
            // panel.
            if (_view != null && _settlement != null)
            {
                // Only the main panel is hidden; settlementfTable is left as it is.
                _settlement.SetActive(false);
            }
        }

        //切换结算界面背景
        public virtual void ShowSpecialBgEffect(bool flag)
        {
        }

        //显示特殊的提示信息
        public virtual void ShowSpecialTips()
        {
          
        }

        //设置结算界面的tips的状态；
        public virtual void SetSettmentBtnTipsActive(bool flag)
        {
        }

        public virtual void HideRoomInfo()
        {
        }
    }
}
