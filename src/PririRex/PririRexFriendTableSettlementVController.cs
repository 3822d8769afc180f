/*
 * Drives the friend-table settlement screen of a three-seat game. Prog_InitView binds scene
 * objects once; the other methods then show per-seat scores, draw results, room rules and the
 * end-of-round buttons. Seat panels sit in index-aligned arrays: index 0 under the bottom anchor,
 * 1 under the right-top and 2 under the left-top, and ShowScore, ShowPingju, SucessEffect and
 * FailEffect all address seats by that index. Win and draw animations are handed to the
 * PririRexSettmentScript singleton, which gets this controller during init. The dismiss button's
 * label runs a countdown fed by Main.updateEvent.
 */
using System;
using System.Collections.Generic;
using XLua;
using UnityEngine;
using ElteNo.CBase;
using UnityEngine.SceneManagement;
using System.Security;
using BririBex;

namespace PririRex
{
    [SecuritySafeCritical, XLua.LuaCallCSharp, XLua.ReflectionUse, XLua.Hotfix]
    public  class PririRexFriendTableSettlementVController : PririRexSettlementBaseVController
    {
        #region 补丁字段列表
        /// <summary>
        /// Cached label of the dismiss-room button. UpdateCancerRoomBtn and UpdateCancerRoomTime
        /// write it, so it must be set in Prog_InitView before either runs.
        /// </summary>
        private UILabel cancerRoomLableText;
        /// <summary>
        /// Tip object under the dismiss button. It starts hidden, and SetSettmentBtnTipsActive
        /// toggles it.
        /// </summary>
        public GameObject setttmentBtnTips;
        /// <summary>
        /// Text placed before the countdown number on the dismiss button. It is empty until
        /// Prog_InitView loads it from the text manager.
        /// </summary>
        private string cancerRoomText;
        #endregion

        #region 补丁构造函数
        /// <summary>
        /// Initializes cancerRoomText to empty so the countdown code never concatenates a null
        /// before Prog_InitView has run.
        /// </summary>
        [XLua.LuaCallCSharp, XLua.ReflectionUse]
        public PririRexFriendTableSettlementVController(SSWYUIAsset asset) : base(asset) {  cancerRoomText =string.Empty; }
        #endregion

        #region 补丁方法
        [XLua.LuaCallCSharp, XLua.ReflectionUse]
        protected override void Prog_InitView()
        {
            // The base initialization runs first; settlementfTable, settlementBtns, the buttons
            // and the panel arrays used below are all inherited members.
            base.Prog_InitView();
            settlementParent = settlementfTable;
            settlementBtns.gameObject.SetActive(true);
            _anchorlt =settlementfTable.transform.Find("anchorlt");
            _anchorrt =settlementfTable.transform.Find("anchorrt");
            _anchorcenter =settlementfTable.transform.Find("anchorcenter");
            _anchorbtm =settlementfTable.transform.Find("anchorbtm");
            // Failure and success panels are filled in seat order: bottom, right-top, left-top.
            // Every per-seat loop in this class relies on this index mapping.
            _failInfo[0] =_anchorbtm.Find("scorefail").gameObject;
            _failInfo[1] =_anchorrt.Find("scorefail").gameObject;
            _failInfo[2] =_anchorlt.Find("scorefail").gameObject;
            _sucessInfo[0] =_anchorbtm.Find("scoresucess").gameObject;
            _sucessInfo[1] =_anchorrt.Find("scoresucess").gameObject;
            _sucessInfo[2] =_anchorlt.Find("scoresucess").gameObject;
            _youwinPar =_anchorcenter.Find("youwin").gameObject;
            // The win, draw and background objects all start hidden; ShowScore and ShowPingju fade
            // them in later.
            _youwinPar.SetActive(false);
            _youWinanmition = _anchorcenter.Find("youwin/niyingle").gameObject;
            _youWinanmition.SetActive(false);
            _pingjuAnmitation = settlementfTable.transform.Find("anchorcenter/pingpai/pingju").gameObject;
            _pingjuAnmitation.SetActive(false);
            _bg = settlementfTable.transform.Find("background/deskbg").gameObject;
            _bg.SetActive(false);            
            pingjuPar =settlementfTable.transform.Find("anchorcenter/pingpai").gameObject;
            pingjuPar.SetActive(false);
            _pingjuBg =settlementfTable.transform.Find("anchorcenter/pingpai/deskbg_pinju").gameObject; 
            _pingjuBg.SetActive(false);
            _chuntianAnmition =_settlement.transform.Find("chuntiananmition/chuntian").gameObject;
            _chuntian = _chuntianAnmition.transform.Find("chuantian").gameObject;
            _fanchuntian = _chuntianAnmition.transform.Find("fanchuntian").gameObject;

            setttmentBtnTips = btnCancerRoom.transform.Find("tips").gameObject;
            setttmentBtnTips.transform.Find("Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("330008");
            setttmentBtnTips.SetActive(false);

            // Both buttons route their tween-finish callback to the same handler, which passes
            // only the GameObject name on, so the buttons are told apart by name.
            EffectButtonEvent.Get(btnCancerRoom.gameObject).SetTarget(btnCancerRoom.gameObject,btnCancerRoom.gameObject);
            EffectButtonEvent.Get(btnCancerRoom.gameObject).SetPlayTweenFinishCallBackWithObj(OnPressfTableSettleMentButtons);

            EffectButtonEvent.Get(btnContinue.gameObject).SetTarget(btnContinue.gameObject, btnContinue.gameObject);
            EffectButtonEvent.Get(btnContinue.gameObject).SetPlayTweenFinishCallBackWithObj(OnPressfTableSettleMentButtons);
            
            // Hands this controller to the animation script when it exists; ShowScore and
            // ShowPingju likewise skip it when the instance is null.
            if (PririRexSettmentScript.Instance != null)
            {
                PririRexSettmentScript.Instance.SetPrarm(this);
            }

            // Room id and rule labels start empty and are filled only by ShowSpecialTips.
            common.transform.Find("Tips").transform.localPosition = new Vector3(0, 160f, 0);
            roomid.transform.Find("specialLabel").GetComponent<UILabel>().text = string.Empty;
            roomid.GetComponent<UILabel>().text = string.Empty;

            // The label must be cached before UpdateFTableContinueGameButton, which may write
            // the countdown text into it.
            cancerRoomLableText = btnCancerRoom.transform.Find("Label").GetComponent<UILabel>();
            _bg.transform.Find("fengdingLabel").gameObject.SetActive(false);

            cancerRoomText = RALREVANTextManager.Instance.GetByID("330009");
            
            // Runs last, after the label and its prefix text are ready, because it may start the
            // countdown through UpdateCancerRoomBtn.
            UpdateFTableContinueGameButton();
            SetGameName(true);
        }

        /// <summary>
        /// Writes a fixed game-type caption and shows or hides the game-type group by the flag.
        /// </summary>
        public void SetGameName(bool flag)
        {
            common.Find("gametype/Label_gametype").GetComponent<UILabel>().text = "3人尖子顶";
            common.Find("gametype").gameObject.SetActive(flag);
        }

        private void OnPressfTableSettleMentButtons(UnityEngine.GameObject go)
        {
            onPressfTableSettleMentButtons(go.name);
        }

        /// <summary>
        /// Builds the multi-line room rules label and the room id label, then shows the Tips
        /// object. Play ways come two per line, since a break goes before every even index after
        /// the first. Example with three ways a, b, c, cost way 0, and items forbidden:
        /// "[a][b]\n[c]  [cost]\n  [NoItem]". The extra break before NoItem is added only for one
        /// or three ways.
        /// </summary>
        public override void ShowSpecialTips()
        {
            SetGameName(true);

            List<int> specialWays =ElteNo.CBase.FriendTable.GetSpePlayWays();
            string[] costShow = new string[] { "340009", "340010", "340011" };
            string roomText = string.Empty;
            string friendModulId = RALREVANConstant.GAMEID_JZD;
            if (specialWays != null)
            {
                for (int i = 0; i < specialWays.Count; i++)
                {
                    int way = specialWays[i];
                    // The count check is redundant with i > 0, because i can only be above 0 when
                    // there are at least two entries. For five ways, breaks go before index 2 and
                    // index 4.
                    if (specialWays.Count > 1 && i > 0 && i % 2 == 0)
                    {
                        roomText += "\n";
                    }
                    roomText += "[" + createRoomProxy.GetPlayWayName(friendModulId, way.ToString()) + "]";
                }
            }

            int curCostWay =ElteNo.CBase.FriendTable.GetCurCostWay();
            // The cost text is appended only when the cost way indexes into the three IDs of
            // costShow; for a larger value it is left out.
            if (ElteNo.CBase.FriendTable.GetCurCostWay() < costShow.Length)
            {
                roomText += "  [" + RALREVANTextManager.Instance.GetByID(costShow[ElteNo.CBase.FriendTable.GetCurCostWay()],ElteNo.CBase.FriendTable.GetCurRoomCost().ToString()) + "]";
            }
            if (!ElteNo.CBase.FriendTable.CanUseDaoJu())
            {
                if (specialWays != null)
                {
                    if (specialWays.Count == 1 || specialWays.Count == 3)
                    {
                        roomText += "\n";
                    }
                }
                roomText += "  [" + createRoomProxy.GetCommonPlayWayName(friendModulId, "NoItem", CommonType.limit) + "]";
            }

            roomid.transform.Find("specialLabel").GetComponent<UILabel>().text = roomText;
            roomid.GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("310005",ElteNo.CBase.FriendTable.GetCurFriendTableId());
            
            common.transform.Find("Tips").gameObject.SetActive(true);
        }
        
        /// <summary>
        /// Does nothing when _view is null; otherwise it hides both the rules tips and the club
        /// info group.
        /// </summary>
        public override void HideRoomInfo()
        {
            if (_view != null)
            {
                common.transform.Find("Tips").gameObject.SetActive(false);
                common.Find("RoomClubInfo").gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Shows only the first desk background and sends both desk notifications with 0.
        /// </summary>
        public override void SeltDeskBg()
        {
            _deskBg[0].SetActive(true);

            GameFacade.Instance.SendNotification("JzdDeskMediatorshowbghuabian",0);
            GameFacade.Instance.SendNotification("JzdDeskMediatorupdatezuodian", 0);
        }

        public override void ShowSettleMent(string[] score)
        {
            base.ShowSettleMent(score);
            settlementParent.SetActive(true);
            // The buttons are shown while no final score exists or while the friend game state is
            // below 2.
            SetFTableButtonsActive(ElteNo.CBase.FriendTable.GetFriendEndScore()==null|| ElteNo.CBase.FriendTable.GetFriendGameState() < 2);
        }

        /// <summary>
        /// Fades in the background, then fills each seat's panel from score. The last array element
        /// is not a seat score; score[3] is read as the banker flag. So with four entries, indices
        /// 0 to 2 are scores for seats bottom, right-top and left-top. Positive scores show success
        /// and negative scores show failure. Seat 0's sign alone picks the sound and whether a win
        /// animation is requested.
        /// </summary>
        public override void ShowScore(string[] score)
        {
            _bg.SetActive(true);
            _bg.GetComponent<TweenAlpha>().enabled = true;
            _bg.GetComponent<TweenAlpha>().tweenFactor = 0f;
            _bg.GetComponent<TweenAlpha>().PlayForward();

            PririRexDeskPController jzdDeskPController = GameFacade.Instance.RetrieveProxy("JzdDeskProxy") as PririRexDeskPController;
            _bg.transform.Find("fengdingLabel").gameObject.SetActive(false);
                
            bool ifplaywinanimtion = false;
            // Convert.ToInt32 throws when score has fewer than four elements, and int.Parse below
            // throws on non-numeric entries.
            int zhuang =Convert.ToInt32(score[3]);
            for (int i = 0; i < score.Length - 1; i++)
            {
                int nscore = int.Parse(score[i]);
                // Both panels are hidden first so that, whatever the outcome, exactly one of them
                // is shown per seat.
                _sucessInfo[i].SetActive(false);
                _failInfo[i].SetActive(false);
                // Only seat 0's score sets ifplaywinanimtion. A zero score at seat 0 counts as a
                // loss for the sound and the animation, even if its panel later shows success.
                if (i == 0)
                {
                    if (nscore > 0)
                    {
                        PririRexSoundHelper.instance.PlayEffectSound("04");
                        ifplaywinanimtion = true;
                    }
                    else
                    {
                        PririRexSoundHelper.instance.PlayEffectSound("05");
                        ifplaywinanimtion = false;
                    }
                }
                if (nscore > 0)
                {
                    SucessEffect(i, nscore);
                }
                else if (nscore < 0)
                {
                    FailEffect(i, nscore);
                }
                else if (nscore == 0)
                {
                    // A zero score still shows a win or loss panel. Whether it counts as a win
                    // depends on the banker flag and on whether this seat is the one stored in
                    // NChuaiSite: with the flag at 1 only that seat shows success, otherwise
                    // only that seat shows failure.
                    if (i != jzdDeskPController.NChuaiSite)
                    {
                        //不是我开的窜
                        if (zhuang == 1)
                        {
                            FailEffect(i, nscore);
                        }
                        else
                        {
                            SucessEffect(i, nscore);
                        }
                    }
                    else
                    {
                        //自已开的窜
                        if (zhuang == 1)
                        {
                            SucessEffect(i, nscore);
                        }
                        else
                        {
                            FailEffect(i, nscore);
                        }
                    }
                }
            }
            // Sent once after every seat panel is updated.
            GameFacade.Instance.SendNotification("JzdDeskMediatorupdatemybean");

            if (PririRexSettmentScript.Instance != null)
            {
                PririRexSettmentScript.Instance.StartCheckIswin(ifplaywinanimtion);
            }
            
        }

        /// <summary>
        /// Fades in the draw background, shows the draw group and hides all three seat panels. The
        /// fixed count of 3 matches the three entries set in Prog_InitView.
        /// </summary>
        public override void ShowPingju()
        {
            _pingjuBg.SetActive(true);
            _pingjuBg.GetComponent<TweenAlpha>().enabled = true;
            _pingjuBg.GetComponent<TweenAlpha>().tweenFactor = 0f;
            _pingjuBg.GetComponent<TweenAlpha>().PlayForward();

            pingjuPar.SetActive(true);
            for (int i = 0; i < 3; i++)
            {
                _sucessInfo[i].SetActive(false);
                _failInfo[i].SetActive(false);
            }
            if (PririRexSettmentScript.Instance != null)
            {
                PririRexSettmentScript.Instance.StartPlayPingjuAnmition();
            }
        }

        /// <summary>
        /// Besides the base close, it hides the table root and the win and draw animations, so the
        /// next ShowScore or ShowPingju starts from hidden objects.
        /// </summary>
        public override void CloseFTableSettlement()
        {
            base.CloseFTableSettlement();
            settlementParent.gameObject.SetActive(false);
            _youwinPar.SetActive(false);
            _youWinanmition.SetActive(false);
            _pingjuAnmitation.SetActive(false);
        }

        /// <summary>
        /// The dismiss button's state and countdown follow the same flag as the whole button group.
        /// </summary>
        public override void SetFTableButtonsActive(bool flag)
        {
            base.SetFTableButtonsActive(flag);
            settlementBtns.gameObject.SetActive(flag);
            UpdateCancerRoomBtn(flag);
            btnContinue.gameObject.SetActive(flag);
        }

        /// <summary>
        /// Also re-shows the whole settlementBtns group, so a call with true undoes the hide done
        /// for a game count of zero. The label is reset to the bare prefix before any countdown
        /// tick adds the number.
        /// </summary>
        private void UpdateCancerRoomBtn(bool flag)
        {
            settlementBtns.gameObject.SetActive(flag);
            btnCancerRoom.gameObject.SetActive(flag);
            cancerRoomLableText.text = cancerRoomText;
            // The countdown is attached only while the buttons are shown and the wait time is not
            // negative. Removing before adding keeps exactly one subscription when this runs
            // repeatedly, since SetFTableButtonsActive and
            // UpdateFTableContinueGameButton both call it.
            if (flag && ElteNo.CBase.FriendTable.GetPartEndWaitTime() >= 0)
            {
                Main.updateEvent -= UpdateCancerRoomTime;
                Main.updateEvent += UpdateCancerRoomTime;
            }
            else
            {
                Main.updateEvent -= UpdateCancerRoomTime;
            }
        }

        /// <summary>
        /// Runs on each update tick while subscribed and shows the prefix followed by the remaining
        /// wait time. Once the time reaches zero or below, it writes " 0" and unsubscribes, so the
        /// label settles at zero instead of showing negatives.
        /// </summary>
        private void UpdateCancerRoomTime()
        {
            cancerRoomLableText.text = cancerRoomText + " " + ElteNo.CBase.FriendTable.GetPartEndWaitTime();
            if (ElteNo.CBase.FriendTable.GetPartEndWaitTime() <= 0)
            {
                cancerRoomLableText.text = cancerRoomText + " 0";
                Main.updateEvent -= UpdateCancerRoomTime;
            }
        }

        /// <summary>
        /// Uses the table site for display seat 0. With no site, nothing changes. With no games
        /// played, the button group is hidden and the countdown is left as it was. Otherwise
        /// Continue is hidden only while that seat is READY, and the dismiss button and its
        /// countdown are turned on.
        /// </summary>
        public override void UpdateFTableContinueGameButton()
        {
            ElteNo.CBase.TableSite tsl =ElteNo.CBase.FriendTable.GetTableSiteByDSite(0);
            if (tsl != null)
            {
                if (ElteNo.CBase.FriendTable.GetGameCount()==0)
                {
                    settlementBtns.gameObject.SetActive(false);
                }
                else 
                {
                    if (tsl.g_site_state == (int)USER_STATE.READY)
                    {
                        btnContinue.gameObject.SetActive(false);
                    }
                    else
                    {
                        btnContinue.gameObject.SetActive(true);
                    }
                    UpdateCancerRoomBtn(true);
                }
            }
        }

        public override void SetSettmentBtnTipsActive(bool flag)
        {
            setttmentBtnTips.SetActive(flag);
        }

        /// <summary>
        /// Shows the seat's failure panel, writes the score into both Label and Labelbg, rewinds
        /// all six tweens to factor 0 and replays them from the start.
        /// </summary>
        public override void FailEffect(int i, int nscore)
        {
            _failInfo[i].SetActive(true);
            // The minus prefix is added only for a zero score, so a zero loss still reads as
            // negative; nonzero scores go to GetFloatString with no prefix.
            string zhengfu = "-";
            if (nscore != 0)
            {
                zhengfu = string.Empty;
            }
            _failInfo[i].transform.Find("Label").GetComponent<UILabel>().text = zhengfu + SSWYUnitConvert.GetFloatString(nscore);
            _failInfo[i].transform.Find("Labelbg").GetComponent<UILabel>().text = zhengfu + SSWYUnitConvert.GetFloatString(nscore);

            // Factors are reset before PlayForward so that a panel shown again replays from the
            // start.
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
        }

        /// <summary>
        /// Same sequence as FailEffect, but it always prefixes "+", so a zero-score success reads
        /// "+" followed by the zero string.
        /// </summary>
        public override void SucessEffect(int i, int nscore)
        {
            _sucessInfo[i].SetActive(true);
             
            _sucessInfo[i].transform.Find("Label").GetComponent<UILabel>().text = "+" + SSWYUnitConvert.GetFloatString(nscore);
            _sucessInfo[i].transform.Find("Labelbg").GetComponent<UILabel>().text = "+" + SSWYUnitConvert.GetFloatString(nscore);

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
        }
        #region 基类方法包装
        /// <summary>
        /// Each private Base* method below only calls the base-class version of the matching
        /// override; none of them is called within this class.
        /// </summary>
        private void BaseInitView()
        {
            base.Prog_InitView();
        }

        private void BaseShowSpecialTips()
        {
            base.ShowSpecialTips();
        }

        private void BaseHideRoomInfo()
        {
            base.HideRoomInfo();
        }

        private void BaseSeltDeskBg()
        {
            base.SeltDeskBg();
        }

        private void BaseShowSettleMent(string[] P0)
        {
            base.ShowSettleMent(P0);
        }

        private void BaseShowScore(string[] P0)
        {
            base.ShowScore(P0);
        }

        private void BaseShowPingju()
        {
            base.ShowPingju();
        }

        private void BaseCloseFTableSettlement()
        {
            base.CloseFTableSettlement();
        }

        private void BaseSetFTableButtonsActive(bool P0)
        {
            base.SetFTableButtonsActive(P0);
        }

        private void BaseUpdateFTableContinueGameButton()
        {
            base.UpdateFTableContinueGameButton();
        }

        private void BaseSetSettmentBtnTipsActive(bool P0)
        {
            base.SetSettmentBtnTipsActive(P0);
        }

        private void BaseFailEffect(int P0, int P1)
        {
            base.FailEffect(P0, P1);
        }

        private void BaseSucessEffect(int P0, int P1)
        {
            base.SucessEffect(P0, P1);
        }

        #endregion
        #endregion
    }
}
