namespace PririRex
{
    using System.Collections.Generic;
    using BririBex;
    using UnityEngine;
    using ElteNo.CBase;
    /// <summary>
    /// Settlement screen for the five-player friend room, showing per-seat gains or losses plus the
    /// room's rules, room number and continue or dismiss buttons.
    /// </summary>
    public class PririRexFiveFriendTableSettlementVController : PririRexFiveSettlementVController
    {
        /// <summary>
        /// Label on the dismiss-room button; its text is rewritten on every countdown tick.
        /// </summary>
        UILabel cancerRoomLableTextVriSuf;
        public GameObject setttmentBtnTipsVriSuf;
        public PririRexFiveFriendTableSettlementVController(SSWYUIAsset asset) : base(asset) {
            cancerRoomTextVriSuf = string.Empty;
        }
        protected override void Prog_InitView()
        {
            base.Prog_InitView();
        }

        string cancerRoomTextVriSuf;
        public override void Prog_InitUI()
        {

            // Everything below is looked up under the five-player parent, so it must be set first
            // and be active.
            baseParentVriSuf = this.fivePeopleVriSuf;
            this.baseParentVriSuf.gameObject.SetActive(true);

             _settlementVriSuf = this.baseParentVriSuf.transform.Find("settlement").gameObject;
            settlementfTableVriSuf = this.baseParentVriSuf.transform.Find("settlemen_fTable").gameObject;
             settlementParentVriSuf = this.settlementfTableVriSuf;



            _anchorcenterVriSuf = settlementParentVriSuf.transform.Find("anchorcenter");
            _anchorrbVriSuf = settlementParentVriSuf.transform.Find("anchorrb");
            _anchorrtVriSuf = settlementParentVriSuf.transform.Find("anchorrt");
            _anchorltVriSuf = settlementParentVriSuf.transform.Find("anchorlt");
            _anchorlbVriSuf = settlementParentVriSuf.transform.Find("anchorlb");
            // Index 0 is the centre anchor, then rb, rt, lt and lb; these indexes are the seat
            // indexes used by the score loop.
            _failInfoVriSuf[0] = _anchorcenterVriSuf.Find("scorefail").gameObject;
            _failInfoVriSuf[1] = _anchorrbVriSuf.Find("scorefail").gameObject;
            _failInfoVriSuf[2] = _anchorrtVriSuf.Find("scorefail").gameObject;
            _failInfoVriSuf[3] = _anchorltVriSuf.Find("scorefail").gameObject;
            _failInfoVriSuf[4] = _anchorlbVriSuf.Find("scorefail").gameObject;
            _sucessInfoVriSuf[0] = _anchorcenterVriSuf.Find("scoresucess").gameObject;
            _sucessInfoVriSuf[1] = _anchorrbVriSuf.Find("scoresucess").gameObject;
            _sucessInfoVriSuf[2] = _anchorrtVriSuf.Find("scoresucess").gameObject;
            _sucessInfoVriSuf[3] = _anchorltVriSuf.Find("scoresucess").gameObject;
            _sucessInfoVriSuf[4] = _anchorlbVriSuf.Find("scoresucess").gameObject;
            _youwinParVriSuf = _anchorcenterVriSuf.Find("effect/youwin").gameObject;
            _youwinParVriSuf.SetActive(false);
            _youWinanmitionVriSuf = _anchorcenterVriSuf.Find("effect/youwin/niyingle").gameObject;
            _youWinanmitionVriSuf.SetActive(false);
            _pingjuAnmitationVriSuf = _anchorcenterVriSuf.Find("effect/pingpai/pingju").gameObject;
            _pingjuAnmitationVriSuf.SetActive(false);
            _bgVriSuf = this.settlementParentVriSuf.transform.Find("background/deskbg").gameObject;
            _bgVriSuf.SetActive(false);
            this.pingjuParVriSuf = _anchorcenterVriSuf.Find("effect/pingpai").gameObject;
            this.pingjuParVriSuf.SetActive(false);
            this._pingjuBgVriSuf = this._anchorcenterVriSuf.Find("effect/pingpai/deskbg_pinju").gameObject;
            this._pingjuBgVriSuf.SetActive(false);

        

             // Six desk backgrounds, all hidden here; only the one chosen afterwards is meant to
             // be shown.
             _deskBgsVriSuf = this.commonVriSuf.Find("deskbgpanel").gameObject;
            _deskBgsVriSuf.SetActive(true);
            _deskBgVriSuf[0] = _deskBgsVriSuf.transform.Find("xinshoubg").gameObject;
            _deskBgVriSuf[1] = _deskBgsVriSuf.transform.Find("chujibg").gameObject;
            _deskBgVriSuf[2] = _deskBgsVriSuf.transform.Find("zhongjibg").gameObject;
            _deskBgVriSuf[3] = _deskBgsVriSuf.transform.Find("gaojibg").gameObject;
            _deskBgVriSuf[4] = _deskBgsVriSuf.transform.Find("champinshigamebg").gameObject;
            _deskBgVriSuf[5] = _deskBgsVriSuf.transform.Find("fivepeople").gameObject;



            for(int i=0;i<this._deskBgVriSuf.Length;i++)
            {
                _deskBgVriSuf[i].SetActive(false);
                // Removing before adding keeps a repeated InitUI from firing Prog_OnClick more
                // than once per click.
                UIEventListener.Get(_deskBgVriSuf[i]).onClick -= Prog_OnClick;
                UIEventListener.Get(_deskBgVriSuf[i]).onClick += Prog_OnClick;
            }


            
              settlementBtnsVriSuf = this.baseParentVriSuf.transform.Find("fTablebuttons");

            btnCancerRoomVriSuf = settlementBtnsVriSuf.Find("btnCancerRoom");
            btnContinueVriSuf = settlementBtnsVriSuf.Find("btnContinue");
            settlementBtnsVriSuf.gameObject.SetActive(false);


            // Runs after every background has been hidden, so the chosen one is not switched off
            // again.
            Prog_SeltDeskBg();

            roomidVriSuf = this.commonVriSuf.Find("Tips/Roomid").gameObject;
            this.commonVriSuf.Find("Tips").transform.localPosition = new Vector3(0f,194f, 0f);
            roomidVriSuf.GetComponent<UILabel>().text = string.Empty;
            roomidVriSuf.transform.Find("specialLabel").GetComponent<UILabel>().text = string.Empty;
            roomidVriSuf.GetComponent<UILabel>().text = string.Empty;
            _settlementVriSuf.SetActive(false);
            settlementfTableVriSuf.SetActive(false);

            this.baseParentVriSuf.gameObject.SetActive(true);

            settlmentEffectVriSuf = this._anchorcenterVriSuf.Find("effect").gameObject;


            setttmentBtnTipsVriSuf = this.btnCancerRoomVriSuf.transform.Find("tips").gameObject;
            setttmentBtnTipsVriSuf .transform.Find("Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("330008");
            setttmentBtnTipsVriSuf.SetActive(false);
            // The dismiss button reports when its press tween has finished, while continue also
            // hides itself through Prog_OnpressFinish.
            EffectButtonEvent.Get(this.btnCancerRoomVriSuf.gameObject).SetTarget(this.btnCancerRoomVriSuf.gameObject, this.btnCancerRoomVriSuf.gameObject); 
            EffectButtonEvent.Get(this.btnCancerRoomVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj(Prog_OnPressfTableSettleMentButtons); 

            EffectButtonEvent.Get(this.btnContinueVriSuf.gameObject).SetTarget(this.btnContinueVriSuf.gameObject, this.btnContinueVriSuf.gameObject); 
            EffectButtonEvent.Get(this.btnContinueVriSuf.gameObject).SetCallBackfinishWithObj(Prog_OnPressfTableSettleMentButtons,Prog_OnpressFinish); 


            if(PririRexSettmentScript.Instance!=null)
            {
                PririRexSettmentScript.Instance.SetPrarm (this);
            }

            // Both the label and its base text must exist before
            // Prog_UpdateFTableContinueGameButton, which writes the label.
            cancerRoomLableTextVriSuf = this.btnCancerRoomVriSuf.transform.Find("Label").GetComponent<UILabel>();
            this._bgVriSuf.transform.Find("fengdingLabel").gameObject.SetActive(false);

            cancerRoomTextVriSuf = RALREVANTextManager.Instance.GetByID("330009");
            Prog_UpdateFTableContinueGameButton();
            Prog_SetGameName(true);
        }

         public void Prog_SetGameName(bool flag)
        {
            commonVriSuf.Find("gametype/Label_gametype").GetComponent<UILabel>().text = "5人尖子顶";
            commonVriSuf.Find("gametype").gameObject.SetActive(flag);
        }

        /// <summary>
        /// Hides the pressed button once its effect has finished, so it cannot be pressed twice.
        /// </summary>
        void Prog_OnpressFinish(GameObject go)
        {
            go.SetActive(false);
        }
        /// <summary>
        /// Builds the rule line from the special play ways, the cost way and the item limit, then
        /// shows the room number.
        /// </summary>
        public override void Prog_ShowSpecialTips()
        {
            
            Prog_SetGameName(true);
          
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
            // With two or more play ways the break comes before the cost text; with exactly one it
            // comes after. For example, ways [a][b] give "[a]  [b]  \n[cost]", while one way gives
            // "[a]  [cost]\n".
            if(_wayType!=null && _wayType.Count>1)
                    _tips = _tips+"\n";
            
            // The cost-way index selects one of three text ids; a value of three or more adds no
            // cost text.
            if(ElteNo.CBase.FriendTable.GetCurCostWay()<_typeText.Length)
                _tips = _tips + "["+RALREVANTextManager.Instance.GetByID(_typeText[ElteNo.CBase.FriendTable.GetCurCostWay()],ElteNo.CBase.FriendTable.GetCurRoomCost().ToString())+"]";
            
            if(_wayType!=null && _wayType.Count ==1)
                    _tips = _tips+"\n";    

            if(!ElteNo.CBase.FriendTable.CanUseDaoJu())
            {
                _tips += "  ["+createRoomProxy.GetCommonPlayWayName(gameid,"NoItem",CommonType.limit)+"]";
            }
            roomidVriSuf.transform.Find("specialLabel").GetComponent<UILabel>().text = _tips;
            roomidVriSuf.GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("310005", ElteNo.CBase.FriendTable.GetCurFriendTableId());
            commonVriSuf.Find("Tips").gameObject.SetActive(true);
        }
      
        /// <summary>
        /// Only touches the Tips and club-info nodes once a view exists.
        /// </summary>
        public override void Prog_HideRoomInfo()
        {
            if(_view!=null)
            {
                commonVriSuf.Find("Tips").gameObject.SetActive(false);
                commonVriSuf.Find("RoomClubInfo").gameObject.SetActive(false);
            }
        }

          /// <summary>
          /// Seat 0 is looked up as the local player's seat. Before the first game the buttons stay
          /// hidden. Afterwards continue is hidden while the seat state is 6, and the dismiss
          /// button and countdown are always refreshed.
          /// </summary>
          public override void Prog_UpdateFTableContinueGameButton()
        {
            TableSite siteInfo;

            siteInfo = ElteNo.CBase.FriendTable.GetTableSiteByDSite(0);
            if(siteInfo != null)
            {
                if (ElteNo.CBase.FriendTable.GetGameCount() == 0)
                {
                    this.settlementBtnsVriSuf.gameObject.SetActive(false);
                }
                else
                {
                    if(siteInfo.g_site_state == (int)USER_STATE.READY)
                    {
                        this.btnContinueVriSuf.gameObject.SetActive(false);
                    }
                    else
                    {
                        this.btnContinueVriSuf.gameObject.SetActive(true);
                    }
                    
                    UpdateCancerRoomBtn (true);
                }//end else
            }//end if
        }
        /// <summary>
        /// No null check is made here, so a handler must be subscribed before either settlement
        /// button can be pressed.
        /// </summary>
        void Prog_OnPressfTableSettleMentButtons(GameObject go)
        {
            onPressfTableSettleMentButtonsVriSuf(go.name);
        }
        
        public override void Prog_ShowSettleMent(string[] score)
        {
             base.Prog_ShowSettleMent(score);
             settlementParentVriSuf.SetActive(true);
            // Buttons show while there is no final score or the game state is below 2, and are
            // hidden otherwise.
            if(ElteNo.CBase.FriendTable.GetFriendEndScore()==null||ElteNo.CBase.FriendTable.GetFriendGameState()<2)
                Prog_SetFTableButtonsActive(true);
            else 
                Prog_SetFTableButtonsActive(false);
        }

     
        public override void Prog_ShowPingju()
        {
            Prog_CloseFTableSettlement();
            base.Prog_ShowPingju();
        }

        /// <summary>
        /// Restarts the background fade from zero, clears any earlier settlement, then shows each
        /// seat's result.
        /// </summary>
        public override void Prog_ShowScore(string[] score)
        {
            _bgVriSuf.SetActive(true);
			_bgVriSuf.GetComponent<TweenAlpha> ().enabled = true;
            _bgVriSuf.GetComponent<TweenAlpha>().tweenFactor = 0;
			_bgVriSuf.GetComponent<TweenAlpha>().PlayForward();
            Prog_CloseFTableSettlement();
            PririRexDeskPController mCtrl = GameFacade.Instance.RetrieveProxy("JzdDeskProxy") as PririRexDeskPController;
            _bgVriSuf.transform.Find("fengdingLabel").gameObject.SetActive(false);
            // Assumes score holds at least SiteCountVriSuf entries that parse as integers, with at
            // most five seats to match the anchor arrays; otherwise Parse or the indexing throws.
            for (int i = 0; i < mCtrl.SiteCountVriSuf; i++)
            {
                int nscore = int.Parse(score[i]);
                _sucessInfoVriSuf[i].SetActive(false);
                _failInfoVriSuf[i].SetActive(false);
                // Only the local seat at index 0 plays a sound: 04 for a gain, 05 for zero or a
                // loss.
                if (i==0){
                    if (nscore>0){
                        PririRexSoundHelper.instance.Prog_PlayEffectSound("04");
                    }else{
                        PririRexSoundHelper.instance.Prog_PlayEffectSound("05");
                    }
                }
                // A zero score shows neither the gain nor the loss label, because both were hidden
                // just above.
                if (nscore>0){
                    this.Prog_SucessEffect(i, nscore);
                }
                else if(nscore < 0)
                {
                    this.Prog_FailEffect(i, nscore);
                }
            }
            if(PririRexSettmentScript.Instance!=null)
            {
                PririRexSettmentScript.Instance.Prog_PlayJzdFiveSettleMentEffect(score);
            }
            
        }
        

        public override void Prog_SetFTableButtonsActive(bool flag)
        {
            this.settlementBtnsVriSuf.gameObject.SetActive(flag);
            this.btnContinueVriSuf.gameObject.SetActive(flag);
             UpdateCancerRoomBtn(flag);
        }

         /// <summary>
         /// Attaches the per-frame countdown only when shown with a wait time of zero or more.
         /// Removing before adding keeps it to a single subscription.
         /// </summary>
         void UpdateCancerRoomBtn(bool flag)
         {
            this.settlementBtnsVriSuf.gameObject.SetActive(flag);
            this.btnCancerRoomVriSuf.gameObject.SetActive(flag);
            cancerRoomLableTextVriSuf.text = cancerRoomTextVriSuf;
            if(flag && ElteNo.CBase.FriendTable.GetPartEndWaitTime()>=0)
            {
                Main.updateEvent-=Prog_UpdateCancerRoomTime;
                Main.updateEvent += Prog_UpdateCancerRoomTime;
            }
            else
            {
                 Main.updateEvent-=Prog_UpdateCancerRoomTime;
            }
         }

        /// <summary>
        /// Called every frame; once the wait time reaches zero or below the label is pinned to 0
        /// and the handler detaches itself.
        /// </summary>
        void Prog_UpdateCancerRoomTime()
        {

            cancerRoomLableTextVriSuf.text = cancerRoomTextVriSuf+" "+(ElteNo.CBase.FriendTable.GetPartEndWaitTime());
            if(ElteNo.CBase.FriendTable.GetPartEndWaitTime()<=0)
            {
                cancerRoomLableTextVriSuf.text =  cancerRoomTextVriSuf+" "+0;
                Main.updateEvent-=Prog_UpdateCancerRoomTime;
            }
        }

        /// <summary>
        /// Hides the settlement and every effect child, so the next result does not replay a
        /// leftover effect.
        /// </summary>
        public override void Prog_CloseFTableSettlement()
        {
            base.Prog_CloseFTableSettlement();
            this.settlementParentVriSuf.gameObject.SetActive(false);
            Prog_SetEffectChildHide();
            this.settlmentEffectVriSuf.SetActive(false);
        }
        void Prog_SetEffectChildHide()
        {
              for(int i=0;i<settlmentEffectVriSuf.transform.childCount;i++)
            {
                settlmentEffectVriSuf.transform.GetChild(i).gameObject.SetActive(false);
            }
        }

         public override void Prog_SetSettmentBtnTipsActive(bool flag)
        {
            setttmentBtnTipsVriSuf.SetActive(flag);
        }

        /// <summary>
        /// Both labels are reset to tween factor 0 before playing forward, so each showing restarts
        /// the animation from the beginning. For example, 5 is shown as "+" followed by the
        /// formatted 5.
        /// </summary>
        public override void Prog_SucessEffect(int i, int nscore)
        {
            _sucessInfoVriSuf[i].SetActive(true);
            _sucessInfoVriSuf[i].transform.Find("Label").GetComponent<UILabel>().text = "+" + SSWYUnitConvert.GetFloatString(nscore);
            _sucessInfoVriSuf[i].transform.Find("Labelbg").GetComponent<UILabel>().text = "+" + SSWYUnitConvert.GetFloatString(nscore);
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

        /// <summary>
        /// The formatted negative value already carries its own minus sign, so the extra "-" is
        /// used only for zero.
        /// </summary>
        public override void Prog_FailEffect(int i,int nscore)
        {
            this._failInfoVriSuf[i].SetActive(true);
            string sign = "-";
            if(nscore != 0)  
                sign = "";
            _failInfoVriSuf[i].transform.Find("Label").GetComponent<UILabel>().text = sign + SSWYUnitConvert.GetFloatString(nscore);
            _failInfoVriSuf[i].transform.Find("Labelbg").GetComponent<UILabel>().text = sign + SSWYUnitConvert.GetFloatString(nscore);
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
            
       
    }
}
