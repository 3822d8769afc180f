/*
 * Drives the settlement screen for five-seat friend-table games, layered on the shared five-seat
 * settlement controller. InitUI looks up the anchors, score markers, desk backgrounds and the two
 * buttons (dismiss room and continue), hides them, and wires their callbacks. After InitUI,
 * ShowScore plays per-seat win or loss animations, ShowSettleMent reveals the panel, and the
 * button state is derived from FriendTable data. The dismiss button label is rewritten every frame
 * through Main.updateEvent while a wait time remains, so the countdown subscription is added and
 * removed in UpdateCancerRoomBtn and UpdateCancerRoomTime.
 */
namespace PririRex
{
    using System.Collections.Generic;
    using BririBex;
    using UnityEngine;
    using ElteNo.CBase;
    public class PririRexFiveFriendTableSettlementVController : PririRexFiveSettlementVController
    {
        /// <summary>
        /// Label on the dismiss button; the countdown rewrites its text every frame while
        /// subscribed.
        /// </summary>
        UILabel cancerRoomLableText;
        public GameObject setttmentBtnTips;
        /// <summary>
        /// The dismiss text stays empty until InitUI loads it from the text table.
        /// </summary>
        public PririRexFiveFriendTableSettlementVController(SSWYUIAsset asset) : base(asset) {
            cancerRoomText = string.Empty;
        }
        protected override void Prog_InitView()
        {
            base.Prog_InitView();
        }

        /// <summary>
        /// Base text for the dismiss button, to which the countdown value is appended.
        /// </summary>
        string cancerRoomText;
        public override void InitUI()
        {

            baseParent = this.fivePeople;
            this.baseParent.gameObject.SetActive(true);

             _settlement = this.baseParent.transform.Find("settlement").gameObject;
            settlementfTable = this.baseParent.transform.Find("settlemen_fTable").gameObject;
             settlementParent = this.settlementfTable;



            // The five anchors fix the seat order used by the score arrays: 0 center, 1 rb, 2 rt,
            // 3 lt, 4 lb, so seat index i in ShowScore maps to these slots.
            _anchorcenter = settlementParent.transform.Find("anchorcenter");
            _anchorrb = settlementParent.transform.Find("anchorrb");
            _anchorrt = settlementParent.transform.Find("anchorrt");
            _anchorlt = settlementParent.transform.Find("anchorlt");
            _anchorlb = settlementParent.transform.Find("anchorlb");
            _failInfo[0] = _anchorcenter.Find("scorefail").gameObject;
            _failInfo[1] = _anchorrb.Find("scorefail").gameObject;
            _failInfo[2] = _anchorrt.Find("scorefail").gameObject;
            _failInfo[3] = _anchorlt.Find("scorefail").gameObject;
            _failInfo[4] = _anchorlb.Find("scorefail").gameObject;
            _sucessInfo[0] = _anchorcenter.Find("scoresucess").gameObject;
            _sucessInfo[1] = _anchorrb.Find("scoresucess").gameObject;
            _sucessInfo[2] = _anchorrt.Find("scoresucess").gameObject;
            _sucessInfo[3] = _anchorlt.Find("scoresucess").gameObject;
            _sucessInfo[4] = _anchorlb.Find("scoresucess").gameObject;
            // Win, draw and background effects start hidden, so only ShowScore or ShowPingju make
            // them visible.
            _youwinPar = _anchorcenter.Find("effect/youwin").gameObject;
            _youwinPar.SetActive(false);
            _youWinanmition = _anchorcenter.Find("effect/youwin/niyingle").gameObject;
            _youWinanmition.SetActive(false);
            _pingjuAnmitation = _anchorcenter.Find("effect/pingpai/pingju").gameObject;
            _pingjuAnmitation.SetActive(false);
            _bg = this.settlementParent.transform.Find("background/deskbg").gameObject;
            _bg.SetActive(false);
            this.pingjuPar = _anchorcenter.Find("effect/pingpai").gameObject;
            this.pingjuPar.SetActive(false);
            this._pingjuBg = this._anchorcenter.Find("effect/pingpai/deskbg_pinju").gameObject;
            this._pingjuBg.SetActive(false);

        

             // The panel with all six desk backgrounds is active, but each background inside it is
             // hidden in the loop below until SeltDeskBg runs.
             _deskBgs = this.common.Find("deskbgpanel").gameObject;
            _deskBgs.SetActive(true);
            _deskBg[0] = _deskBgs.transform.Find("xinshoubg").gameObject;
            _deskBg[1] = _deskBgs.transform.Find("chujibg").gameObject;
            _deskBg[2] = _deskBgs.transform.Find("zhongjibg").gameObject;
            _deskBg[3] = _deskBgs.transform.Find("gaojibg").gameObject;
            _deskBg[4] = _deskBgs.transform.Find("champinshigamebg").gameObject;
            _deskBg[5] = _deskBgs.transform.Find("fivepeople").gameObject;



            for(int i=0;i<this._deskBg.Length;i++)
            {
                _deskBg[i].SetActive(false);
                // Removing before adding keeps a repeated InitUI from firing OnClick more
                // than once per click.
                UIEventListener.Get(_deskBg[i]).onClick -= OnClick;
                UIEventListener.Get(_deskBg[i]).onClick += OnClick;
            }


            
              // The button group starts hidden; ShowSettleMent and UpdateFTableContinueGameButton
              // decide later whether it shows.
              settlementBtns = this.baseParent.transform.Find("fTablebuttons");

            btnCancerRoom = settlementBtns.Find("btnCancerRoom");
            btnContinue = settlementBtns.Find("btnContinue");
            settlementBtns.gameObject.SetActive(false);


            SeltDeskBg();

            roomid = this.common.Find("Tips/Roomid").gameObject;
            // Moves the room info block to a fixed height, then blanks its texts until
            // ShowSpecialTips fills them.
            this.common.Find("Tips").transform.localPosition = new Vector3(0f,194f, 0f);
            roomid.GetComponent<UILabel>().text = string.Empty;
            roomid.transform.Find("specialLabel").GetComponent<UILabel>().text = string.Empty;
            roomid.GetComponent<UILabel>().text = string.Empty;
            _settlement.SetActive(false);
            settlementfTable.SetActive(false);

            this.baseParent.gameObject.SetActive(true);

            settlmentEffect = this._anchorcenter.Find("effect").gameObject;


            setttmentBtnTips = this.btnCancerRoom.transform.Find("tips").gameObject;
            setttmentBtnTips .transform.Find("Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("330008");
            setttmentBtnTips.SetActive(false);
            // The dismiss button reports when its press tween has finished, while continue also
            // hides itself through OnpressFinish.
            EffectButtonEvent.Get(this.btnCancerRoom.gameObject).SetTarget(this.btnCancerRoom.gameObject, this.btnCancerRoom.gameObject); 
            EffectButtonEvent.Get(this.btnCancerRoom.gameObject).SetPlayTweenFinishCallBackWithObj(OnPressfTableSettleMentButtons); 

            EffectButtonEvent.Get(this.btnContinue.gameObject).SetTarget(this.btnContinue.gameObject, this.btnContinue.gameObject); 
            EffectButtonEvent.Get(this.btnContinue.gameObject).SetCallBackfinishWithObj(OnPressfTableSettleMentButtons,OnpressFinish); 


            // Hands this controller to the settlement effect script when one exists, so it can
            // reach these views.
            if(PririRexSettmentScript.Instance!=null)
            {
                PririRexSettmentScript.Instance.SetPrarm (this);
            }

            // Both the label and its base text must exist before
            // UpdateFTableContinueGameButton, which writes the label.
            cancerRoomLableText = this.btnCancerRoom.transform.Find("Label").GetComponent<UILabel>();
            this._bg.transform.Find("fengdingLabel").gameObject.SetActive(false);

            cancerRoomText = RALREVANTextManager.Instance.GetByID("330009");
            UpdateFTableContinueGameButton();
            SetGameName(true);
        }

         public void SetGameName(bool flag)
        {
            // The game title is fixed text; flag only controls whether the title group is visible.
            common.Find("gametype/Label_gametype").GetComponent<UILabel>().text = "5人尖子顶";
            common.Find("gametype").gameObject.SetActive(flag);
        }

        /// <summary>
        /// Used as the finish callback for the continue button, so the button hides itself once its
        /// press effect ends.
        /// </summary>
        void OnpressFinish(GameObject go)
        {
            go.SetActive(false);
        }
        public override void ShowSpecialTips()
        {
            
            SetGameName(true);
          
            // Builds the room info text from the FriendTable settings. Example: play ways [3, 7]
            // with cost way 1 give "[name3]  [name7]  \n[cost text]", while a single play way puts
            // the line break after the cost text instead. A cost way of 3 or more adds no cost
            // text, because only three text ids exist.
            string _tips = string.Empty;
            string _settleIds = string.Empty;
            string gameid = BririBex.RALREVANConstant.GAMEID_JZDFIVE;
            List<int> _wayType;
            _wayType = ElteNo.CBase.FriendTable.GetSpePlayWays();
            string[] _typeText = {"340009","340010","340011"}; 
            if(_wayType!=null)
                {
                    for(int i = 0;i<_wayType.Count;i++){
                        string item = _wayType[i].ToString();
                        _tips += "[" +createRoomProxy.GetPlayWayName(gameid,item) + "]"+"  ";
                    }
                }
            if(_wayType!=null && _wayType.Count>1)
                    _tips = _tips+"\n";
            
            if(ElteNo.CBase.FriendTable.GetCurCostWay()<_typeText.Length)
                _tips = _tips + "["+RALREVANTextManager.Instance.GetByID(_typeText[ElteNo.CBase.FriendTable.GetCurCostWay()],ElteNo.CBase.FriendTable.GetCurRoomCost().ToString())+"]";
            
            if(_wayType!=null && _wayType.Count ==1)
                    _tips = _tips+"\n";    

            // When props are not allowed in the room, a bracketed limit tag is appended at the
            // end.
            if(!ElteNo.CBase.FriendTable.CanUseDaoJu())
            {
                _tips += "  ["+createRoomProxy.GetCommonPlayWayName(gameid,"NoItem",CommonType.limit)+"]";
            }
            roomid.transform.Find("specialLabel").GetComponent<UILabel>().text = _tips;
            // The room id goes into its own label, and only then is the Tips group shown.
            roomid.GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("310005", ElteNo.CBase.FriendTable.GetCurFriendTableId());
            common.Find("Tips").gameObject.SetActive(true);
        }
      
        public override void HideRoomInfo()
        {
            // Does nothing until a view exists, because the common lookups need it.
            if(_view!=null)
            {
                common.Find("Tips").gameObject.SetActive(false);
                common.Find("RoomClubInfo").gameObject.SetActive(false);
            }
        }

          /// <summary>
          /// Uses the table site at index 0. With no games played, the whole button group is
          /// hidden. Otherwise continue is shown only when that site is not READY, and
          /// UpdateCancerRoomBtn(true) turns the group back on and starts the countdown. When
          /// GetTableSiteByDSite returns null, nothing changes.
          /// </summary>
          public override void UpdateFTableContinueGameButton()
        {
            TableSite siteInfo;

            siteInfo = ElteNo.CBase.FriendTable.GetTableSiteByDSite(0);
            if(siteInfo != null)
            {
                if (ElteNo.CBase.FriendTable.GetGameCount() == 0)
                {
                    this.settlementBtns.gameObject.SetActive(false);
                }
                else
                {
                    if(siteInfo.g_site_state == (int)USER_STATE.READY)
                    {
                        this.btnContinue.gameObject.SetActive(false);
                    }
                    else
                    {
                        this.btnContinue.gameObject.SetActive(true);
                    }
                    
                    UpdateCancerRoomBtn (true);
                }//end else
            }//end if
        }
        /// <summary>
        /// Passes on only the button's GameObject name, so handlers tell the dismiss and continue
        /// buttons apart by name.
        /// </summary>
        void OnPressfTableSettleMentButtons(GameObject go)
        {
            onPressfTableSettleMentButtons(go.name);
        }
        
        public override void ShowSettleMent(string[] score)
        {
             // After the base display, the buttons appear only while there is no final score yet
             // or the game state is below 2; otherwise the room is over and they stay hidden.
             base.ShowSettleMent(score);
             settlementParent.SetActive(true);
            if(ElteNo.CBase.FriendTable.GetFriendEndScore()==null||ElteNo.CBase.FriendTable.GetFriendGameState()<2)
                SetFTableButtonsActive(true);
            else 
                SetFTableButtonsActive(false);
        }

     
        public override void ShowPingju()
        {
            // Clears any open settlement panel and its effects before the draw display runs.
            CloseFTableSettlement();
            base.ShowPingju();
        }

        public override void ShowScore(string[] score)
        {
            // Each tween is reset to factor 0 before PlayForward, so the fade replays from the
            // start on each round instead of staying at its end.
            _bg.SetActive(true);
			_bg.GetComponent<TweenAlpha> ().enabled = true;
            _bg.GetComponent<TweenAlpha>().tweenFactor = 0;
			_bg.GetComponent<TweenAlpha>().PlayForward();
            CloseFTableSettlement();
            PririRexDeskPController mCtrl = GameFacade.Instance.RetrieveProxy("JzdDeskProxy") as PririRexDeskPController;
            _bg.transform.Find("fengdingLabel").gameObject.SetActive(false);
            // Assumes score holds at least SiteCount entries that parse as integers, with at
            // most five seats to match the anchor arrays; otherwise Parse or the indexing throws.
            for (int i = 0; i < mCtrl.SiteCount; i++)
            {
                int nscore = int.Parse(score[i]);
                // Both markers are hidden first, so a seat with score 0 shows neither.
                _sucessInfo[i].SetActive(false);
                _failInfo[i].SetActive(false);
                // Only seat 0 picks the sound: "04" for a positive score, "05" for zero or
                // negative.
                if (i==0){
                    if (nscore>0){
                        PririRexSoundHelper.instance.PlayEffectSound("04");
                    }else{
                        PririRexSoundHelper.instance.PlayEffectSound("05");
                    }
                }
                if (nscore>0){
                    this.SucessEffect(i, nscore);
                }
                else if(nscore < 0)
                {
                    this.FailEffect(i, nscore);
                }
            }
            if(PririRexSettmentScript.Instance!=null)
            {
                PririRexSettmentScript.Instance.PlayJzdFiveSettleMentEffect(score);
            }
            
        }
        

        /// <summary>
        /// Continue and dismiss are switched together with the group; the dismiss state also starts
        /// or stops the countdown.
        /// </summary>
        public override void SetFTableButtonsActive(bool flag)
        {
            this.settlementBtns.gameObject.SetActive(flag);
            this.btnContinue.gameObject.SetActive(flag);
             UpdateCancerRoomBtn(flag);
        }

         /// <summary>
         /// Resets the label to its base text, then subscribes the countdown only when showing and
         /// the wait time is 0 or more. Removing before adding keeps a single subscription across
         /// repeated calls, and hiding always unsubscribes.
         /// </summary>
         void UpdateCancerRoomBtn(bool flag)
         {
            this.settlementBtns.gameObject.SetActive(flag);
            this.btnCancerRoom.gameObject.SetActive(flag);
            cancerRoomLableText.text = cancerRoomText;
            if(flag && ElteNo.CBase.FriendTable.GetPartEndWaitTime()>=0)
            {
                Main.updateEvent-=UpdateCancerRoomTime;
                Main.updateEvent += UpdateCancerRoomTime;
            }
            else
            {
                 Main.updateEvent-=UpdateCancerRoomTime;
            }
         }

        /// <summary>
        /// Runs every frame while subscribed. Example: a wait time of 12 shows "base 12". Once the
        /// time reaches 0 or below, the label is pinned to "base 0" and the method unsubscribes
        /// itself.
        /// </summary>
        void UpdateCancerRoomTime()
        {

            cancerRoomLableText.text = cancerRoomText+" "+(ElteNo.CBase.FriendTable.GetPartEndWaitTime());
            if(ElteNo.CBase.FriendTable.GetPartEndWaitTime()<=0)
            {
                cancerRoomLableText.text =  cancerRoomText+" "+0;
                Main.updateEvent-=UpdateCancerRoomTime;
            }
        }

        public override void CloseFTableSettlement()
        {
            base.CloseFTableSettlement();
            // Hides the panel, then each effect child and then the effect root, so no child stays
            // active when the root is shown again.
            this.settlementParent.gameObject.SetActive(false);
            SetEffectChildHide();
            this.settlmentEffect.SetActive(false);
        }
        void SetEffectChildHide()
        {
              for(int i=0;i<settlmentEffect.transform.childCount;i++)
            {
                settlmentEffect.transform.GetChild(i).gameObject.SetActive(false);
            }
        }

         public override void SetSettmentBtnTipsActive(bool flag)
        {
            setttmentBtnTips.SetActive(flag);
        }

        /// <summary>
        /// The score is written to both the label and its background copy with a "+" prefix (5
        /// becomes "+" plus GetFloatString(5)). All six tweens are set to factor 0 before playing,
        /// so the pop-up replays from the start.
        /// </summary>
        public override void SucessEffect(int i, int nscore)
        {
            _sucessInfo[i].SetActive(true);
            _sucessInfo[i].transform.Find("Label").GetComponent<UILabel>().text = "+" + SSWYUnitConvert.GetFloatString(nscore);
            _sucessInfo[i].transform.Find("Labelbg").GetComponent<UILabel>().text = "+" + SSWYUnitConvert.GetFloatString(nscore);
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

        /// <summary>
        /// A "-" prefix is added only for a score of 0. ShowScore calls this only with negative
        /// scores, so there the text is just GetFloatString's output. The tweens are reset and
        /// replayed the same way as in SucessEffect.
        /// </summary>
        public override void FailEffect(int i,int nscore)
        {
            this._failInfo[i].SetActive(true);
            string sign = "-";
            if(nscore != 0)  
                sign = "";
            _failInfo[i].transform.Find("Label").GetComponent<UILabel>().text = sign + SSWYUnitConvert.GetFloatString(nscore);
            _failInfo[i].transform.Find("Labelbg").GetComponent<UILabel>().text = sign + SSWYUnitConvert.GetFloatString(nscore);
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
            
       
    }
}
