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
        public Transform _anchorltVriSuf;
        public Transform _anchorrtVriSuf;
        public Transform _anchorcenterVriSuf;
        public Transform _anchorrbVriSuf;
        public Transform _anchorlbVriSuf;
        public Transform _anchorbtmVriSuf;
        /// <summary>
        /// Indexed by seat: 0 is anchorbtm, 1 is anchorrt, 2 is anchorlt. The same order is used
        /// for the success array and both pochan logo arrays.
        /// </summary>
        protected GameObject[] _failInfoVriSuf = new GameObject[3];
        protected GameObject[] _sucessInfoVriSuf = new GameObject[3];
        public GameObject _chuntianAnmitionVriSuf;
        public GameObject _chuntianVriSuf;
        public GameObject _fanchuntianVriSuf;
        public GameObject _bgVriSuf;
        public GameObject _pingjuBgVriSuf;
        public GameObject pingjuParVriSuf;
        public GameObject _settlementVriSuf;
        public GameObject _deskBgsVriSuf;
        /// <summary>
        /// Six desk backgrounds in a fixed order, filled in Prog_InitUI. Subclasses choose one of
        /// them in Prog_SeltDeskBg.
        /// </summary>
        protected GameObject[] _deskBgVriSuf = new GameObject[6];
        public GameObject _youWinanmitionVriSuf;
        public GameObject _youwinParVriSuf;
        public GameObject _pingjuAnmitationVriSuf;
        public Action<string> functionVriSuf;
        public Transform settlementBtnsVriSuf;
        public Transform btnCancerRoomVriSuf;
        public Transform btnContinueVriSuf;
        public Action<string> onPressfTableSettleMentButtonsVriSuf;
        public GameObject settlementParentVriSuf;
        public GameObject settlementfTableVriSuf;
        public GameObject roomidVriSuf;
        public Transform threePeopleVriSuf;
        public Transform fivePeopleVriSuf;
        public Transform fourPeopleVriSuf;
        public Transform fourPeople_WSVriSuf;
        public Transform baseParentVriSuf;

        public Transform commonVriSuf;
        public GameObject settlmentEffectVriSuf;
        public GameObject[] _pochanlogo1VriSuf = new GameObject[3];
        public GameObject[] _pochanlogo2VriSuf = new GameObject[3];
        /// <summary>
        /// Set by a field initializer, so it is read when the object is built, before Prog_InitView
        /// runs.
        /// </summary>
        public PririRexDeskPController jProxyVriSuf = GameFacade.Instance.RetrieveProxy("JzdDeskProxy") as PririRexDeskPController;
        public RALREVANCreateRoomPController createRoomProxy;

        public PririRexSettlementBaseVController(SSWYUIAsset asset) : base(asset) { }

        protected override void Prog_InitView()
        {
            base.Prog_InitView();

            createRoomProxy = BririBex.GameFacade.Instance.RetrieveProxy(Proxy.NAME) as RALREVANCreateRoomPController;
            threePeopleVriSuf = _view.transform.Find("ThreePeople");
            fivePeopleVriSuf = _view.transform.Find("FivePeople");
            fourPeopleVriSuf = _view.transform.Find("FourPeople");
            fourPeople_WSVriSuf = _view.transform.Find("FourPeople_WS");
            commonVriSuf = _view.transform.Find("common");
            // All table-size roots start hidden. Prog_InitUI activates only the one it binds,
            // which is the three-player root here.
            threePeopleVriSuf.gameObject.SetActive(false);
            fivePeopleVriSuf.gameObject.SetActive(false);
            fourPeopleVriSuf.gameObject.SetActive(false);
            fourPeople_WSVriSuf.gameObject.SetActive(false);


            //根据人数来设置不同结算界面的显示情况
            Prog_InitUI();
        }

      

        //本方法中初始化结算界面用到的UI
        public virtual void Prog_InitUI()
        {
            // Every Find below expects this exact hierarchy under the chosen root and under
            // common. A missing child fails with a null dereference here, not later.
            baseParentVriSuf = threePeopleVriSuf;
            _settlementVriSuf = baseParentVriSuf.transform.Find("settlement").gameObject;
            settlementfTableVriSuf = baseParentVriSuf.transform.Find("settlemen_fTable").gameObject;
            settlementParentVriSuf = _settlementVriSuf;
            _anchorltVriSuf = _settlementVriSuf.transform.Find("anchorlt");
            _anchorrtVriSuf = _settlementVriSuf.transform.Find("anchorrt");
            _anchorcenterVriSuf = _settlementVriSuf.transform.Find("anchorcenter");
            _anchorbtmVriSuf = _settlementVriSuf.transform.Find("anchorbtm");
            _failInfoVriSuf[0] = _anchorbtmVriSuf.Find("scorefail").gameObject;
            _failInfoVriSuf[1] = _anchorrtVriSuf.Find("scorefail").gameObject;
            _failInfoVriSuf[2] = _anchorltVriSuf.Find("scorefail").gameObject;
            _sucessInfoVriSuf[0] = _anchorbtmVriSuf.Find("scoresucess").gameObject;
            _sucessInfoVriSuf[1] = _anchorrtVriSuf.Find("scoresucess").gameObject;
            _sucessInfoVriSuf[2] = _anchorltVriSuf.Find("scoresucess").gameObject;
            _youwinParVriSuf = _anchorcenterVriSuf.Find("youwin").gameObject;
            _youwinParVriSuf.SetActive(false);
            _youWinanmitionVriSuf = _anchorcenterVriSuf.Find("youwin/niyingle").gameObject;
            _youWinanmitionVriSuf.SetActive(false);
            _pingjuAnmitationVriSuf = _settlementVriSuf.transform.Find("anchorcenter/pingpai/pingju").gameObject;
            _pingjuAnmitationVriSuf.SetActive(false);
            _bgVriSuf = _settlementVriSuf.transform.Find("background/deskbg").gameObject;
            _bgVriSuf.SetActive(false);
            pingjuParVriSuf = _settlementVriSuf.transform.Find("anchorcenter/pingpai").gameObject;
            pingjuParVriSuf.SetActive(false);
            _pingjuBgVriSuf = _settlementVriSuf.transform.Find("anchorcenter/pingpai/deskbg_pinju").gameObject;
            _pingjuBgVriSuf.SetActive(false);
            _chuntianAnmitionVriSuf = _settlementVriSuf.transform.Find("chuntiananmition/chuntian").gameObject;
            _chuntianVriSuf = _chuntianAnmitionVriSuf.transform.Find("chuantian").gameObject;
            _fanchuntianVriSuf = _chuntianAnmitionVriSuf.transform.Find("fanchuntian").gameObject;

            _deskBgsVriSuf = commonVriSuf.Find("deskbgpanel").gameObject;
            _deskBgsVriSuf.SetActive(true);
            _deskBgVriSuf[0] = _deskBgsVriSuf.transform.Find("xinshoubg").gameObject;
            _deskBgVriSuf[1] = _deskBgsVriSuf.transform.Find("chujibg").gameObject;
            _deskBgVriSuf[2] = _deskBgsVriSuf.transform.Find("zhongjibg").gameObject;
            _deskBgVriSuf[3] = _deskBgsVriSuf.transform.Find("gaojibg").gameObject;
            _deskBgVriSuf[4] = _deskBgsVriSuf.transform.Find("champinshigamebg").gameObject;
            _deskBgVriSuf[5] = _deskBgsVriSuf.transform.Find("fivepeople").gameObject;
            foreach (var item in _deskBgVriSuf)
            {
                item.SetActive(false);
                // Removing the handler before adding it keeps a single subscription if Prog_InitUI
                // runs more than once on the same objects.
                UIEventListener.Get(item).onClick -= Prog_OnClick;
                UIEventListener.Get(item).onClick += Prog_OnClick;
            }
            settlementBtnsVriSuf = baseParentVriSuf.transform.Find("fTablebuttons");

            btnCancerRoomVriSuf = settlementBtnsVriSuf.Find("btnCancerRoom");
            btnContinueVriSuf = settlementBtnsVriSuf.Find("btnContinue");
            settlementBtnsVriSuf.gameObject.SetActive(false);
            // Called after the desk backgrounds are gathered and hidden, so an override can switch
            // one on.
            Prog_SeltDeskBg();

            roomidVriSuf = commonVriSuf.transform.Find("Tips/Roomid").gameObject;
            roomidVriSuf.GetComponent<UILabel>().text = string.Empty;
            roomidVriSuf.transform.Find("specialLabel").GetComponent<UILabel>().text = string.Empty;

            // The hall script receives this view only if it already exists. It has no reference to
            // this view if it is created later.
            if (BririBex.PririRexSettmentScript.Instance != null)
            {
                BririBex.PririRexSettmentScript.Instance.SetPrarm(this);
            }
            // Both panels stay hidden until Prog_ShowSettleMent activates settlementParentVriSuf.
            _settlementVriSuf.SetActive(false);
            settlementfTableVriSuf.SetActive(false);

            _pochanlogo1VriSuf[0] = _anchorbtmVriSuf.FindChild("scorefail").FindChild("pochan").gameObject;
            _pochanlogo1VriSuf[1] = _anchorrtVriSuf.FindChild("scorefail").FindChild("pochan").gameObject;
            _pochanlogo1VriSuf[2] = _anchorltVriSuf.FindChild("scorefail").FindChild("pochan").gameObject;
            _pochanlogo2VriSuf[0] = _anchorbtmVriSuf.FindChild("scoresucess").FindChild("pochan").gameObject;
            _pochanlogo2VriSuf[1] = _anchorrtVriSuf.FindChild("scoresucess").FindChild("pochan").gameObject;
            _pochanlogo2VriSuf[2] = _anchorltVriSuf.FindChild("scoresucess").FindChild("pochan").gameObject;
            for (int i = 0; i < _pochanlogo1VriSuf.Length; i++)
            {
                _pochanlogo1VriSuf[i].SetActive(false);
                _pochanlogo2VriSuf[i].SetActive(false);
            }
            // The root is activated only after every child is bound and hidden, so nothing shows
            // half set up.
            baseParentVriSuf.gameObject.SetActive(true);
        }

        //点击事件处理
        public void Prog_OnClick(GameObject go)
        {
            if (go != null)
            {
                // functionVriSuf must be assigned before any desk background can be clicked. The
                // object's name is the key the handler receives.
                functionVriSuf(go.name);
            }
        }

        //请求切换结算界面的背景图
        public virtual void Prog_SeltDeskBg()
        {
        }

        //显示结算内容
        public virtual void Prog_ShowSettleMent(string[] score)
        {
            // Returns early if the view was never built or is already gone.
            if (_view == null)
            {
                return;
            }
            settlementParentVriSuf.SetActive(true);
            // Both backgrounds are hidden first, so only the branch taken below shows one.
            _bgVriSuf.SetActive(false);
            _pingjuBgVriSuf.SetActive(false);
            // score[3] is the hu count. Exactly "0" means a draw and skips all per-seat scores.
            // The caller must pass at least four entries, otherwise this index throws.
            if (score[3] == "0")
            {
                Prog_ShowPingju();
            }
            else
            {
                Prog_ShowScore(score);
            }
        }

        //赢牌结算
        public virtual void Prog_ShowScore(string[] score)
        {
            _bgVriSuf.SetActive(true);
            // tweenFactor is set back to 0 before PlayForward, so the fade replays from the start
            // on every round, not only the first.
            _bgVriSuf.GetComponent<TweenAlpha>().enabled = true;
            _bgVriSuf.GetComponent<TweenAlpha>().tweenFactor = 0;
            _bgVriSuf.GetComponent<TweenAlpha>().PlayForward();

            var proxy = BririBex.GameFacade.Instance.RetrieveProxy("JzdDeskProxy") as PririRexDeskPController;

            var room = GameClient.GetCurGameRoom();
            if (room != null)
            {
                _bgVriSuf.transform.Find("fengdingLabel").GetComponent<UILabel>().text = "本房封顶：" + room.max_lose_win;
                // A cap of 0 means the room has no cap, so the label is hidden.
                _bgVriSuf.transform.Find("fengdingLabel").gameObject.SetActive(room.max_lose_win != 0);

            }

            bool flag = false;
            int huNum = Convert.ToInt32(score[3]);
            // The last entry of score is the hu count, not a seat score, so only seats 0 to
            // Length-2 are shown. With the usual four entries, seats 0, 1 and 2 are read and
            // score[3] is skipped.
            for (int i = 0; i < score.Length - 1; i++)
            {
                // int.Parse throws on a non-numeric entry. Seat scores must be plain integer
                // strings.
                var score1 = int.Parse(score[i]);
                _sucessInfoVriSuf[i].SetActive(false);
                _failInfoVriSuf[i].SetActive(false);

                // Only seat 0 decides the win or lose sound and the flag passed to the hall's win
                // check. Seat 0 is the bottom anchor, the local player. Any score of 0 or below
                // counts as a loss there.
                if (i == 0)
                {
                    if (score1 > 0)
                    {
                        PririRexSoundHelper.instance.Prog_PlayEffectSound("04");
                        flag = true;
                    }
                    else
                    {
                        PririRexSoundHelper.instance.Prog_PlayEffectSound("05");
                        flag = false;
                    }
                }
                if (score1 > 0)
                {
                    Prog_SucessEffect(i, score1);
                }
                else if (score1 < 0)
                {
                    Prog_FailEffect(i, score1);
                }
                else if (score1 == 0)
                {
                    // A zero score has no sign, so the side is taken from the role instead. The
                    // seat at NDizhuSiteVriSuf is placed on the success side when huNum is 1 and
                    // on the fail side otherwise. Every other seat gets the opposite.
                    if (i != proxy.NDizhuSiteVriSuf)
                    {
                        if (huNum == 1)
                            Prog_FailEffect(i, score1);
                        else
                            Prog_SucessEffect(i, score1);
                    }
                    else
                    {
                        if(huNum == 1)
                            Prog_SucessEffect(i, score1);
                        else
                            Prog_FailEffect(i, score1);
                    }
                }
            }

            // The bean update is sent after all seats are shown, whether the local player won or
            // lost.
            BririBex.GameFacade.Instance.SendNotification("JzdDeskMediatorupdatemybean");

            // The win check and the lucky-box check run only when the hall script instance exists.
            // Otherwise they are skipped.
            if (BririBex.PririRexSettmentScript.Instance != null)
            {
                BririBex.PririRexSettmentScript.Instance.Prog_StartCheckIswin(flag);
                BririBex.PririRexSettmentScript.Instance.Prog_StartCheckLuckyBox();
            }
        }

        //输牌结算
        public virtual void Prog_FailEffect(int i, int nscore)
        {
            _failInfoVriSuf[i].SetActive(true);
            string signs = "-";
            // A negative score already carries its minus sign from ToString. Only a zero loss gets
            // the "-" prefix, so it shows as "-0" in the fail style.
            if (nscore != 0)
            {
                signs = string.Empty;
            }
            _failInfoVriSuf[i].transform.Find("Label").GetComponent<UILabel>().text = signs + nscore.ToString();
            _failInfoVriSuf[i].transform.Find("Labelbg").GetComponent<UILabel>().text = signs + nscore.ToString();
            // All six tweens are reset to 0 and then started, so both labels animate in step from
            // the beginning.
            _failInfoVriSuf[i].transform.Find("Labelbg").GetComponent<TweenAlpha>().tweenFactor = 0;
            _failInfoVriSuf[i].transform.Find("Labelbg").GetComponent<TweenPosition>().tweenFactor = 0;
            _failInfoVriSuf[i].transform.Find("Labelbg").GetComponent<TweenScale>().tweenFactor = 0;
            _failInfoVriSuf[i].transform.Find("Label").GetComponent<TweenAlpha>().tweenFactor = 0;
            _failInfoVriSuf[i].transform.Find("Label").GetComponent<TweenPosition>().tweenFactor = 0;
            _failInfoVriSuf[i].transform.Find("Label").GetComponent<TweenScale>().tweenFactor = 0;
            _failInfoVriSuf[i].transform.Find("Labelbg").GetComponent<TweenAlpha>().PlayForward();
            _failInfoVriSuf[i].transform.Find("Labelbg").GetComponent<TweenPosition>().PlayForward();
            _failInfoVriSuf[i].transform.Find("Labelbg").GetComponent<TweenScale>().PlayForward();
            _failInfoVriSuf[i].transform.Find("Label").GetComponent<TweenAlpha>().PlayForward();
            _failInfoVriSuf[i].transform.Find("Label").GetComponent<TweenPosition>().PlayForward();
            _failInfoVriSuf[i].transform.Find("Label").GetComponent<TweenScale>().PlayForward();
        }
        //胜利结算
        public virtual void Prog_SucessEffect(int i, int nscore)
        {
            _sucessInfoVriSuf[i].SetActive(true);
            // A "+" is always added. A zero placed on the success side shows as "+0".
            _sucessInfoVriSuf[i].transform.Find("Label").GetComponent<UILabel>().text = "+" + nscore.ToString();
            _sucessInfoVriSuf[i].transform.Find("Labelbg").GetComponent<UILabel>().text = "+" + nscore.ToString();
            // Each tween is reset to 0 before it plays, so a repeated settlement starts the
            // animation from the beginning.
            _sucessInfoVriSuf[i].transform.Find("Labelbg").GetComponent<TweenAlpha>().tweenFactor = 0;
            _sucessInfoVriSuf[i].transform.Find("Labelbg").GetComponent<TweenPosition>().tweenFactor = 0;
            _sucessInfoVriSuf[i].transform.Find("Labelbg").GetComponent<TweenScale>().tweenFactor = 0;
            _sucessInfoVriSuf[i].transform.Find("Label").GetComponent<TweenAlpha>().tweenFactor = 0;
            _sucessInfoVriSuf[i].transform.Find("Label").GetComponent<TweenPosition>().tweenFactor = 0;
            _sucessInfoVriSuf[i].transform.Find("Label").GetComponent<TweenScale>().tweenFactor = 0;
            _sucessInfoVriSuf[i].transform.Find("Labelbg").GetComponent<TweenAlpha>().PlayForward();
            _sucessInfoVriSuf[i].transform.Find("Labelbg").GetComponent<TweenPosition>().PlayForward();
            _sucessInfoVriSuf[i].transform.Find("Labelbg").GetComponent<TweenScale>().PlayForward();
            _sucessInfoVriSuf[i].transform.Find("Label").GetComponent<TweenAlpha>().PlayForward();
            _sucessInfoVriSuf[i].transform.Find("Label").GetComponent<TweenPosition>().PlayForward();
            _sucessInfoVriSuf[i].transform.Find("Label").GetComponent<TweenScale>().PlayForward();
        }

        //平局结算
        public virtual void Prog_ShowPingju()
        {
            _pingjuBgVriSuf.SetActive(true);
            _pingjuBgVriSuf.GetComponent<TweenAlpha>().enabled = true;
            _pingjuBgVriSuf.GetComponent<TweenAlpha>().tweenFactor = 0;
            _pingjuBgVriSuf.GetComponent<TweenAlpha>().PlayForward();
            pingjuParVriSuf.SetActive(true);
            // This loop uses a fixed count of 3 and assumes the three-seat arrays. In a draw, no
            // seat shows a score.
            for (int i = 0; i < 3; i++)
            {
                _sucessInfoVriSuf[i].SetActive(false);
                _failInfoVriSuf[i].SetActive(false);
            }
            if (BririBex.PririRexSettmentScript.Instance != null)
            {
                BririBex.PririRexSettmentScript.Instance.Prog_StartPlayPingjuAnmition();
            }
        }


        //关闭房卡结算界面；
        public virtual void Prog_CloseFTableSettlement()
        {
        }

        //设置房卡结算界面的button状态
        public virtual void Prog_SetFTableButtonsActive(bool flag)
        {
            // Shows or hides the room-card buttons, btnCancerRoom and btnContinue, as a group.
            settlementBtnsVriSuf.gameObject.SetActive(flag);
        }

        //切换结算房卡界面的继续游戏按钮的内容
        public virtual void Prog_UpdateFTableContinueGameButton()
        {
        }

        //关闭金币场结算界面
        public virtual void Prog_Closesettlement()
        {
            // Guards against calls after the view is gone or before Prog_InitUI has bound the
            // panel.
            if (_view != null && _settlementVriSuf != null)
            {
                _settlementVriSuf.SetActive(false);
            }
        }

        //切换结算界面背景
        public virtual void Prog_ShowSpecialBgEffect(bool flag)
        {
        }

        //显示特殊的提示信息
        public virtual void Prog_ShowSpecialTips()
        {
          
        }

        //设置结算界面的tips的状态；
        public virtual void Prog_SetSettmentBtnTipsActive(bool flag)
        {
        }

        public virtual void Prog_HideRoomInfo()
        {
        }
    }
}
