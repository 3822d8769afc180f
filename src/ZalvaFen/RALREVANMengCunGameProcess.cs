/*
 * Builds the MengCun variant's friend-table menu and hand-card views. Each M controller creates
 * its V controller in InitViewComponent, and Mc_ViewComponent casts the shared m_viewComponent
 * field back to that concrete type. The menu view fills the friend-table header. The hand-card
 * view lays out the player's melds left to right using DownCardOffset, and builds action buttons
 * whose card sprites come from the card code. Prog_InitView must run before UpdateDownCards or
 * InitButtonCard, because it registers the ANGANG and MINGGANG templates and fetches mcProxy.
 */
using System;
using UnityEngine;
using BririBex;
using ElteNo.CBase;
using TordaTia;
using PureMVC.Interfaces;
using PureMVC.Patterns;

namespace ZalvaFen
{
    public class RALREVANMengCunGameMenuMController:RALREVANGameMenuMController
    {
        /// <summary>
        /// Binds this controller to the MengCun menu view built over the given root transform.
        /// </summary>
        public override void InitViewComponent(Transform root)
        {
            ViewComponent = new RALREVANMengCunGameMenuVController(root);
        }

        /// <summary>
        /// Hides the base property with the concrete type. The getter casts whatever
        /// m_viewComponent holds, so any other view type throws InvalidCastException, while null
        /// passes through as null.
        /// </summary>
        public new RALREVANMengCunGameMenuVController Mc_ViewComponent
        {
            get
            {
                return (RALREVANMengCunGameMenuVController)m_viewComponent;
            }
            set
            {
                m_viewComponent = value;
            }
        }

        /// <summary>
        /// Reads the share address and table data, then shows a public message alert built from two
        /// text entries. Any exception raised on the way is caught and dropped, so no alert appears
        /// in that case.
        /// </summary>
        protected override void InviteFriend()
        {
            try
            {
                var mahjongGameProxy = Facade.RetrieveProxy("MahjongGameProxy") as ZalvaFenGamePController;
                // The server config is indexed by this fixed key; a failed lookup ends in the
                // empty catch below.
                var svrConfig = RALREVANAssetsManager.Instance.SvrConfig[100100026];
                var url = svrConfig.url;
                var platform = FriendTable.cur_chat_platform;

                // The address is a plain concatenation: url "U", platform "P" and table id "123"
                // give "Uroom=P123".
                var shareUrl = url + "room=" + platform + FriendTable.GetCurFriendTableId();
                var shareTitle = string.Empty;
                var shareMessage = string.Empty;
                var sharefun = string.Empty;

                SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), RALREVANTextManager.Instance.GetByID("280026")));
            }
            catch (Exception)
            {
            }
        }

    }

    /// <summary>
    /// Menu view that, for friend tables, switches the header to a single round-count label plus
    /// room number and base score.
    /// </summary>
    public class RALREVANMengCunGameMenuVController: RALREVANGameMenuBaseVController
    {
        public RALREVANMengCunGameMenuVController(Transform root) : base(root)
        {
        }

        /// <summary>
        /// Fills the friend-table header from FriendTable and the game proxy. The total and current
        /// round labels are hidden in favour of one label showing the maximum game count. Any
        /// missing child path makes Find return null and throws here.
        /// </summary>
        public override void SetFriendTableInfo()
        {
            var mahjongProxy = GameFacade.Instance.RetrieveProxy("MahjongGameProxy") as ZalvaFenGamePController;

            _fTableInfoTop.SetActive(true);

            var diFen = TordaTia.RALREVANGamePController.GetCurDiFenByFriend();
            var costWay = FriendTable.GetCurCostWay();
            var tableId = FriendTable.GetCurFriendTableId();
            var cost = FriendTable.GetCurRoomCost();
            var daoju = FriendTable.CanUseDaoJu();
            
            // The path is relative to _panelFriend, so the prefab must contain topleft/bg_jushu
            // with Label_all, Label_cur and Label children.
            var bg_jushu = _panelFriend.Find("topleft/bg_jushu");
            bg_jushu.gameObject.SetActive(true);
            bg_jushu.Find("Label_all").gameObject.SetActive(false);
            bg_jushu.Find("Label_cur").gameObject.SetActive(false);

            bg_jushu.Find("Label").gameObject.SetActive(true);
            var label_2 = bg_jushu.Find("Label").GetComponent<UILabel>();
            label_2.text = FriendTable.GetMaxGameCount().ToString();
            
            //局数 房间号
            _fRoomNumber.text = tableId;

            //获取底分
            _fDiFen.text = diFen.ToString();

            // The extra info line is both hidden and emptied, so stale text cannot reappear if
            // another path shows it again.
            _fInfo.gameObject.SetActive(false);
            _fInfo.text = string.Empty;

            // 规则
            InitRuler();


            // The play-rule label is hidden, but its click handler and underline are still
            // prepared so that showing it later needs no further setup.
            _fWanFa.gameObject.SetActive(false);
            UILabel tw_10 = _fWanFa.transform.Find("lbline").GetComponent<UILabel>();
            UIEventListener.Get(_fWanFa.gameObject).onClick = ShowWanFaFanXing;
            // The underline is NGUI [u] markup over spaces, with width set by text length times 4.
            // The loop starts at 1, so a 3-character text gives 12 and adds 11 spaces. An empty
            // text gives "[u][/u]".
            int fTableIdLength = _fWanFa.text.Length * 4;
            string title7Space = "[u]";
            for (int i = 1; i < fTableIdLength; i++)
            {
                title7Space += " ";
            }
            tw_10.text = title7Space + "[/u]";
        }
    }


    /// <summary>
    /// Hand-card controller for the variant; it only swaps in the MengCun hand-card view.
    /// </summary>
    public class RALREVANMengCunHandCardMController : SSWYHandCardMController
    {
        public override void InitViewComponent(Transform root)
        {
            ViewComponent = new RALREVANMengCunHandCardVController(root);
        }

        public new RALREVANMengCunHandCardVController Mc_ViewComponent
        {
            get
            {
                return (RALREVANMengCunHandCardVController)m_viewComponent;
            }
            set
            {
                m_viewComponent = value;
            }
        }
    }

    /// <summary>
    /// Hand-card view that draws the local player's melds and the action buttons offered to them.
    /// </summary>
    public class RALREVANMengCunHandCardVController : SSWYHandCardBaseVController
    {
        /// <summary>
        /// Stays null until Prog_InitView runs, or if the registered proxy is not this type; the Hu
        /// branch of InitButtonCard dereferences it.
        /// </summary>
        private RALREVANMengCunMahjongGamePController mcProxy;
            
        public RALREVANMengCunHandCardVController(Transform root) : base(root)
        {
        }

        /// <summary>
        /// After base setup, points the ANGANG and MINGGANG templates at the "angang-1" and
        /// "gang-1" children of _down, replacing whatever the base registered.
        /// </summary>
        public override void Prog_InitView()
        {
            base.Prog_InitView();

            _downcards[RALREVANShowCardType.ANGANG] = _down.Find("angang-1");
            _downcards[RALREVANShowCardType.MINGGANG] = _down.Find("gang-1");

            mcProxy = GameFacade.Instance.RetrieveProxy("MahjongGameProxy") as RALREVANMengCunMahjongGamePController;
        }

        /// <summary>
        /// Redraws each meld of MySite into the _down slot named by its 1-based index. Slot 1 keeps
        /// its layout position. Each later slot is placed at the running sum of DownCardOffset
        /// between neighbouring melds. Each slot's old card prefab is replaced by a fresh clone of
        /// the template chosen by meld type.
        /// </summary>
        protected override void UpdateDownCards()
        {
            //刷新下牌
            if (_gproxy.PlayerModels[RALREVANPlayerSite.MySite].DownCards.Count != 0)
            {
                int iCount = _gproxy.PlayerModels[RALREVANPlayerSite.MySite].DownCards.Count;
                int downCardOffset = 0;
                for (int i = 0; i < iCount; i++)
                {
                    var downCard = _gproxy.PlayerModels[RALREVANPlayerSite.MySite].DownCards[i];
                    // Slots are looked up as "1", "2", …, so _down needs at least as many numbered
                    // children as there are melds.
                    Transform tran_child = _down.Find((i+1).ToString());

                    // Example: PENG then PENG gives 200, so slot 2 sits at x=200. A following ZA
                    // gives 200-14=186, so slot 3 sits at x=386.
                    if (i > 0)
                    {
                        int offset = DownCardOffset(_gproxy.PlayerModels[RALREVANPlayerSite.MySite].DownCards[i - 1].Type, downCard.Type);

                        downCardOffset += offset;
                        tran_child.localPosition = new Vector3(downCardOffset, tran_child.localPosition.y, tran_child.localPosition.z);
                    }

                    //刷新牌的时候销毁原来的Prefab
                    if (tran_child.childCount != 0)
                    {
                        // DestroyImmediate removes the child at once rather than at frame end, so
                        // the slot holds only the new clone afterwards. Only child 0 is removed,
                        // so each slot is expected to hold at most one prefab.
                        GameObject.DestroyImmediate(tran_child.GetChild(0).gameObject);
                    }

                    //加载新的Prefab
                    GameObject newDownCardGrid = null;
                    //辨
                    if (downCard.Type == RALREVANShowCardType.BIAN)
                    {
                        // BIAN reuses the PENG template. Any card whose code is in the listed set
                        // is drawn face down: its face sprite is disabled and its frame switches
                        // to the "背面" sprite. All other cards show their code as the sprite name.
                        newDownCardGrid = NGUITools.AddChild(tran_child.gameObject, _downcards[RALREVANShowCardType.PENG].gameObject);
                        for (int k = 0; k < downCard.Cards.Count; k++)
                        {
                            UISprite tran_DownCard = newDownCardGrid.transform.Find((k + 1) + "/Sprite").GetComponent<UISprite>();
                            string name = downCard.Cards[k];
                            if (name == "02" || name == "06" || name == "12" || name == "16" || name == "22" || name == "26")
                            {
                                tran_DownCard.enabled = false;
                                var tran_DownCardFace = newDownCardGrid.transform.Find((k + 1) + "").GetComponent<UISprite>();
                                tran_DownCardFace.spriteName = "背面";
                            }
                            else
                            {
                                tran_DownCard.spriteName = name;
                            }
                        }
                    }
                    //钻
                    else if (downCard.Type == RALREVANShowCardType.ZUAN)
                    {
                        // ZUAN also reuses the PENG template, but face-down is chosen by position:
                        // only the second card (k == 1) is hidden.
                        newDownCardGrid = NGUITools.AddChild(tran_child.gameObject, _downcards[RALREVANShowCardType.PENG].gameObject);
                        for (int k = 0; k < downCard.Cards.Count; k++)
                        {
                            UISprite tran_DownCard = newDownCardGrid.transform.Find((k + 1) + "/Sprite").GetComponent<UISprite>();
                            string name = downCard.Cards[k];
                            if (k == 1)
                            {
                                tran_DownCard.enabled = false;
                                var tran_DownCardFace = newDownCardGrid.transform.Find((k + 1) + "").GetComponent<UISprite>();
                                tran_DownCardFace.spriteName = "背面";
                            }
                            else
                            {
                                tran_DownCard.spriteName = name;
                            }
                        }
                    }
                    //暗杠
                    else if (downCard.Type == RALREVANShowCardType.ANGANG)
                    {
                        // The first three cards of a concealed kong are drawn face down and only
                        // the fourth is shown. A list shorter than four leaves every card face
                        // down.
                        newDownCardGrid = NGUITools.AddChild(tran_child.gameObject, _downcards[downCard.Type].gameObject);

                        for (int k = 0; k < downCard.Cards.Count; k++)
                        {
                            UISprite tran_DownCard = newDownCardGrid.transform.Find((k + 1) + "/Sprite").GetComponent<UISprite>();
                            if (k < 3)
                            {
                                tran_DownCard.enabled = false;
                                var tran_DownCardFace = newDownCardGrid.transform.Find((k + 1) + "").GetComponent<UISprite>();
                                tran_DownCardFace.spriteName = "背面";
                            }
                            else
                            {
                                tran_DownCard.spriteName = downCard.Cards[k];
                            }
                        }
                    }
                    //扎
                    else if (downCard.Type == RALREVANShowCardType.ZAANGANG)
                    {
                        // This meld type gets its own template, and the sprite filling is handed
                        // to AnGangZa along with the card list.
                        newDownCardGrid = NGUITools.AddChild(tran_child.gameObject, _downcards[downCard.Type].gameObject);
                        AnGangZa(newDownCardGrid, downCard.Cards);
                    }
                    else
                    {
                        // Remaining types use the template registered for their type and show
                        // every card face up, one sprite per numbered child.
                        newDownCardGrid = NGUITools.AddChild(tran_child.gameObject, _downcards[downCard.Type].gameObject);
                        for (int k = 0; k < downCard.Cards.Count; k++)
                        {
                            UISprite tran_DownCard = newDownCardGrid.transform.Find((k + 1) + "/Sprite").GetComponent<UISprite>();
                            tran_DownCard.spriteName = downCard.Cards[k];
                        }
                    }

                    // The clone is activated explicitly so it shows regardless of the template's
                    // own active state.
                    newDownCardGrid.SetActive(true);
                }
            }
        }

        /// <summary>
        /// Prepares the button template for one action, filling its card sprites from the card
        /// code. It then clones the template either into the first free action grid or, for Cancel
        /// and Hu, into the fixed button area.
        /// </summary>
        protected override void InitButtonCard(RALREVANSendPlayActionType type, string card)
        {
            //初始化按钮中的牌
            _btns[type].name = ((int)type) + "_" + card;

            //switch中判断语句相同的合并代码
            switch(type)
            {
                // Kong buttons show the same card four times, while Peng and Za show it three
                // times.
                case RALREVANSendPlayActionType.Gang:
                case RALREVANSendPlayActionType.GangZa:
                    //刷新杠牌
                    for (int i = 1; i <= 4; i++)
                    {
                        var mg_card = _btns[type].Find(i + "/Sprite").GetComponent<UISprite>();
                        mg_card.spriteName = card;
                    }
                    break;
                case RALREVANSendPlayActionType.Peng:
                case RALREVANSendPlayActionType.Za:
                    for (int i = 1; i <= 3; i++)
                    {
                        var mg_card = _btns[type].Find(i + "/Sprite").GetComponent<UISprite>();
                        mg_card.spriteName = card;
                    }
                    break;
                // The given card is the middle of the run: "15" gives sprites "14", "15", "16".
                // PadLeft keeps two digits, so 5 becomes "04", "05", "06".
                case RALREVANSendPlayActionType.Zuan:
                    int zuanCard = Convert.ToInt32(card);
                    var zuanCard1 = _btns[type].Find("1/Sprite").GetComponent<UISprite>();
                    var zuanCard2 = _btns[type].Find("2/Sprite").GetComponent<UISprite>();
                    var zuanCard3 = _btns[type].Find("3/Sprite").GetComponent<UISprite>();
                    zuanCard1.spriteName = (zuanCard - 1).ToString().PadLeft(2, '0');
                    zuanCard2.spriteName = zuanCard.ToString().PadLeft(2, '0');
                    zuanCard3.spriteName = (zuanCard + 1).ToString().PadLeft(2, '0');
                    break;
                // When the ones digit is 2, the run extends downward: 12 gives "10", "11", "12".
                // Otherwise it extends upward: 17 gives "19", "18", "17". The given card always
                // ends up in the third sprite.
                case RALREVANSendPlayActionType.Bian:
                    int bianCard = Convert.ToInt32(card);
                    var bianCard1 = _btns[type].Find("1/Sprite").GetComponent<UISprite>();
                    var bianCard2 = _btns[type].Find("2/Sprite").GetComponent<UISprite>();
                    var bianCard3 = _btns[type].Find("3/Sprite").GetComponent<UISprite>();
                    if (bianCard % 10 == 2)
                    {
                        bianCard1.spriteName = (bianCard - 2).ToString().PadLeft(2, '0');
                        bianCard2.spriteName = (bianCard - 1).ToString().PadLeft(2, '0');
                        bianCard3.spriteName = bianCard.ToString().PadLeft(2, '0');
                    }
                    else
                    {
                        bianCard1.spriteName = (bianCard + 2).ToString().PadLeft(2, '0');
                        bianCard2.spriteName = (bianCard + 1).ToString().PadLeft(2, '0');
                        bianCard3.spriteName = bianCard.ToString().PadLeft(2, '0');
                    }
                    break;
            }

            //在正确位置生成Prefab   过、胡要特殊处理
            if (type != RALREVANSendPlayActionType.Cancel && type != RALREVANSendPlayActionType.Hu)
            {
                foreach (var grid in _grid)
                {
                    if (grid.transform.childCount < 3)
                    {
                        GameObject gangsObj = NGUITools.AddChild(grid.gameObject, _btns[type].gameObject);
                        gangsObj.name = _btns[type].name;
                        EffectButtonEvent.SetButtonCallBack(gangsObj, true, ClickAction, false);
                        _gangs.Add(gangsObj);
                        gangsObj.SetActive(true);
                        break;
                    }
                }
            }
            else
            {
                // Cancel is reparented under btn_guo_position/btn_guo with its position and scale
                // reset, so it takes the holder's layout. Hu keeps the template's local position
                // inside _btn.
                GameObject gangsObj = NGUITools.AddChild(_btn.gameObject, _btns[type].gameObject);
                gangsObj.name = _btns[type].name;
                if (type == RALREVANSendPlayActionType.Cancel)
                {
                  gangsObj.transform.parent = _btn.transform.Find("btn_guo_position/btn_guo");
                  gangsObj.transform.localPosition = Vector3.zero;
                  gangsObj.transform.localScale = Vector3.one;
                }
                else
                {
                  gangsObj.transform.localPosition = _btns[type].transform.localPosition;
                }
                EffectButtonEvent.SetButtonCallBack(gangsObj, true, ClickAction, false);
                _gangs.Add(gangsObj);
                gangsObj.SetActive(true);

                if(type == RALREVANSendPlayActionType.Hu)
                {
                    //自摸的翻数
                    bool isZiMo = (_gproxy.GetHandCardCount % 3 == 2);
                    var zimoEffect = gangsObj.transform.Find("zimo_effect").gameObject;
                    var zimoFanLabel = gangsObj.transform.Find("bai_uv/fan_di/fanLabel").GetComponent<UILabel>();
                    int zimoFan = 0;
                    // Without IsZiMoFanDi, a self-draw doubles the fan (HuFan 3 shows "6番"); with
                    // it, the label shows HuFan unchanged. A null mcProxy throws here.
                    if(!mcProxy.IsZiMoFanDi)
                    {
                        zimoFan = isZiMo ? _gproxy.HuFan * 2 : _gproxy.HuFan;
                    }
                    else
                    {
                        zimoFan = _gproxy.HuFan;
                    }                    
                    zimoFanLabel.text = zimoFan + "番";
                    // On self-draw, the zimo marker and button effect turn on, the ting effect
                    // turns off and the win-by-own-draw sound plays.
                    if (isZiMo)
                    {
                        _zimo.gameObject.SetActive(true);
                        zimoEffect.SetActive(true);
                        _view.transform.Find("Panel/tingpai_effect").gameObject.SetActive(false);
                        ZalvaFenSoundPlay.Instance.PlayGameEffectSound(BririBex.ZalvaFenSoundPlay.EffectType.WinByOwnDrawButtonLight);
                    }
                    else
                    {
                        zimoEffect.SetActive(false);
                    }            
                }
            }
        }

        /// <summary>
        /// Returns the horizontal step from the previous meld (type) to the current one (myType).
        /// The step starts at 200 and drops by 7*addRatio = 14 for some pairs. The caller adds each
        /// step to a running sum, so the steps accumulate along the row.
        /// </summary>
        protected override int DownCardOffset(RALREVANShowCardType type, RALREVANShowCardType myType)
        {
            int addRatio = 2;
          int downCardOffset = 200;  

          switch (type)
          {
            case RALREVANShowCardType.PENG:
            case RALREVANShowCardType.ZA:
            case RALREVANShowCardType.ZAGANG:
            case RALREVANShowCardType.ZAANGANG:
            case RALREVANShowCardType.ZUAN:
            case RALREVANShowCardType.BIAN:
              // After a three-card style meld, the step stays 200 only if the current meld is
              // BIAN, ZUAN, PENG, MINGGANG or ANGANG. Example: ZUAN then ZA gives 186.
              if (myType != RALREVANShowCardType.BIAN && 
                  myType != RALREVANShowCardType.ZUAN &&
                  myType != RALREVANShowCardType.PENG &&
                  myType != RALREVANShowCardType.MINGGANG && 
                  myType != RALREVANShowCardType.ANGANG)
              {
                downCardOffset -= 7*addRatio;
              }
              break;
            case RALREVANShowCardType.MINGGANG:
            case RALREVANShowCardType.ANGANG:
              // After a kong, the full 200 is kept only for a following PENG or kong. Example:
              // MINGGANG then BIAN gives 186.
              if (myType != RALREVANShowCardType.PENG &&
                  myType != RALREVANShowCardType.MINGGANG &&
                  myType != RALREVANShowCardType.ANGANG)
              {
                downCardOffset -= 7 * addRatio;
              }
              break;
            default:
              // A previous type outside these cases gives a step of 0, so the current meld lands
              // at the same x as the one before it.
              downCardOffset = 0;
              break;
          }
          return downCardOffset;
        }
    }
}
