/*
 * Builds the local player's mahjong hand view for this rule set. It adds extra action buttons,
 * alert nodes and meld templates to the base hand controller, draws the player's exposed melds,
 * and creates the clickable action buttons. Prog_InitView must run first: it registers the
 * templates and fetches mcProxy, which the KouZa, KouGangZa and win-point code reads.
 * UpdateButtons destroys the previous buttons and reorders the action list, then calls
 * InitButtonCard and the per-card helpers. Each of these clones a template into the first of three
 * grids holding fewer than three buttons. UpdateDownCards reads the player's down cards from
 * _gproxy and places each group in a numbered slot, spaced by DownCardOffset.
 */
using UnityEngine;
using System;
using XLua;
using System.Collections.Generic;

namespace ZalvaFen
{
    [Hotfix]
    [LuaCallCSharp]
    public class RALREVANZhjHandCardVController : SSWYHandCardBaseVController
    {
        #region 变量

        /// <summary>
        /// Game proxy cast to this rule set's controller type. It is read for the KouZa and
        /// KouGangZa card lists and for the IsZiMoFanDi flag that sets the win-point label.
        /// </summary>
        private RALREVANZhjMahjongGamePController mcProxy;

        #endregion

        #region 构造函数
        public RALREVANZhjHandCardVController(Transform root)
            : base(root)
        {
        }

        #endregion
        #region 方法
        /// <summary>
        /// 本地玩家View初始化
        /// </summary>
        public override void Prog_InitView()
        {
            // The base call runs first, because the lines below read and extend the alert, button
            // and down-card dictionaries and their root transforms.
            base.Prog_InitView();

            // Indexer assignment adds a key or replaces an existing one, so these four lines
            // overwrite any entry under the same key. The Bian alert and button are bound to the
            // "zuan" nodes.
            _alerts[RALREVANPlayActionType.Bian] = _alert.Find("zuan");
            _btns[RALREVANSendPlayActionType.Bian] = _btn.Find("btn_zuan");
            _downcards[RALREVANShowCardType.ANGANG] = _down.Find("angang");
            _downcards[RALREVANShowCardType.MINGGANG] = _down.Find("gang");
            _downcards[RALREVANShowCardType.KOUZA] = _down.Find("za");
            _downcards[RALREVANShowCardType.KOUGANGZA] = _down.Find("angangza");

            // Dictionary.Add throws if the key already exists. These four keys must therefore not
            // be registered before this point, and this block can run only once per set of
            // dictionaries.
            _btns.Add(RALREVANSendPlayActionType.KouGangZa, _btn.Find("btn_gangza"));
            _btns.Add(RALREVANSendPlayActionType.KouZa, _btn.Find("btn_za"));
            _alerts.Add(RALREVANPlayActionType.KOUZA, _alert.Find("za"));
            _alerts.Add(RALREVANPlayActionType.KOUGANGZA, _alert.Find("zagang"));
            // The proxy has to be a RALREVANZhjMahjongGamePController. Any other type leaves
            // mcProxy null, and the KouZa, KouGangZa and win point code then fails.
            mcProxy = BririBex.GameFacade.Instance.RetrieveProxy("MahjongGameProxy") as RALREVANZhjMahjongGamePController;
        }

        /// <summary>
        /// 本地玩家更新面牌
        /// </summary>
        protected override void UpdateDownCards()
        {
            // With no down cards nothing is drawn, and whatever the slots already hold stays in
            // place.
            if (_gproxy.PlayerModels[BririBex.RALREVANPlayerSite.MySite].DownCards.Count != 0)
            {
                int len = _gproxy.PlayerModels[BririBex.RALREVANPlayerSite.MySite].DownCards.Count;
                // Running x position of the current slot, built up from DownCardOffset for each
                // neighbouring pair of groups.
                var offset = 0;
                for (int i = 0; i < len; i++)
                {
                    var info = _gproxy.PlayerModels[BririBex.RALREVANPlayerSite.MySite].DownCards[i];
                    // Slots are child transforms named "1", "2", … under _down, one per down-card
                    // group in list order.
                    Transform tf = _down.Find((i + 1).ToString());
                    // The first slot keeps the x position from its prefab. Later slots get an
                    // absolute x equal to the sum of the offsets so far. Example: three PENG
                    // groups put slot 2 at x = 186 and slot 3 at x = 372.
                    if (i > 0)
                    {
                        var ro = DownCardOffset(_gproxy.PlayerModels[BririBex.RALREVANPlayerSite.MySite].DownCards[i - 1].Type, info.Type);
                        offset += ro;
                        Vector3 pos = new Vector3(offset, tf.localPosition.y, tf.localPosition.z);
                        tf.localPosition = pos;
                    }
                    // DestroyImmediate removes the previous group before the new clone is added,
                    // so GetChild(0) and later lookups in the same frame see only the new card.
                    if (tf.childCount != 0) GameObject.DestroyImmediate(tf.GetChild(0).gameObject);
                    GameObject card = null;
                    // BIAN is drawn with the ZUAN template. All three faces start hidden on the 背面
                    // sprite, then slot 2 is switched to the "big" frame and shows the single card
                    // chosen in the loop.
                    if (info.Type == RALREVANShowCardType.BIAN)
                    {
                        card = NGUITools.AddChild(tf.gameObject, _downcards[RALREVANShowCardType.ZUAN].gameObject);
                        var name = "02";
                        for (int j = 0; j < info.Cards.Count; j++)
                        {
                            var sp1 = card.transform.Find((j + 1) + "/Sprite").GetComponent<UISprite>();
                            var sp2 = card.transform.Find((j + 1).ToString()).GetComponent<UISprite>();
                            sp2.spriteName = "背面";
                            sp2.enabled = true;
                            sp1.enabled = false;
                            var cardvalue = info.Cards[j];
                            // The chosen card starts as "02". A card containing 02, 12 or 22
                            // switches it to Cards[2], and one containing 06, 16 or 26 switches it
                            // to Cards[0]; a later match overwrites an earlier one. Example:
                            // {"11","12","13"} matches at "12" and shows "13".
                            if (cardvalue.Contains("02") || cardvalue.Contains("12") || cardvalue.Contains("22"))
                            {
                                name = info.Cards[2];
                            }
                            if (cardvalue.Contains("06") || cardvalue.Contains("16") || cardvalue.Contains("26"))
                            {
                                name = info.Cards[0];
                            }
                        }
                        // This branch reads Cards[0] and Cards[2] and fills slots 1–3, so it
                        // relies on three cards.
                        var sp = card.transform.Find("2/Sprite").GetComponent<UISprite>();

                        var sp3 = card.transform.Find("2").GetComponent<UISprite>();
                        sp3.spriteName = "big";
                        sp.spriteName = name;
                        sp.enabled = true;
                    }
                    else if (info.Type == RALREVANShowCardType.ZUAN)
                    {
                        // Every slot's face is set, but only slot 2 stays visible. The other slots
                        // hide their face and show the 背面 sprite instead.
                        card = NGUITools.AddChild(tf.gameObject, _downcards[RALREVANShowCardType.ZUAN].gameObject);
                        for (int j = 0; j < info.Cards.Count; j++)
                        {
                            var sp = card.transform.Find((j + 1) + "/Sprite").GetComponent<UISprite>();
                            var name = info.Cards[j];
                            sp.spriteName = name;
                            if (j + 1 != 2)
                            {
                                sp.enabled = false;
                                UISprite sp3 = card.transform.Find((j + 1).ToString()).GetComponent<UISprite>();
                                sp3.spriteName = "背面";
                            }
                        }
                    }
                    else if (info.Type == RALREVANShowCardType.KOUZA)
                    {
                        // KOUZA uses the same ZUAN template and the same single-visible-middle
                        // layout as ZUAN.
                        card = NGUITools.AddChild(tf.gameObject, _downcards[RALREVANShowCardType.ZUAN].gameObject);
                        for (int j = 0; j < info.Cards.Count; j++)
                        {
                            var sp = card.transform.Find((j + 1) + "/Sprite").GetComponent<UISprite>();
                            var name = info.Cards[j];
                            sp.spriteName = name;
                            if (j + 1 != 2)
                            {
                                sp.enabled = false;
                                UISprite sp3 = card.transform.Find((j + 1).ToString()).GetComponent<UISprite>();
                                sp3.spriteName = "背面";

                            }
                        }
                    }
                    else if (info.Type == RALREVANShowCardType.ANGANG)
                    {
                        // For a concealed kong the first three faces are hidden behind the 背面
                        // sprite, and only the fourth card (j = 3) shows its face.
                        card = NGUITools.AddChild(tf.gameObject, _downcards[info.Type].gameObject);
                        for (int j = 0; j < info.Cards.Count; j++)
                        {
                            var sp = card.transform.Find((j + 1) + "/Sprite").GetComponent<UISprite>();

                            if (j < 3)
                            {
                                sp.enabled = false;
                                UISprite sp3 = card.transform.Find((j + 1).ToString()).GetComponent<UISprite>();
                                sp3.spriteName = "背面";

                            }
                            else
                            {
                                sp.spriteName = info.Cards[j];
                            }
                        }
                    }
                    else if (info.Type == RALREVANShowCardType.ZAANGANG)
                    {
                        // ZAANGANG groups are filled entirely by AnGangZa rather than by the
                        // per-slot loop.
                        card = NGUITools.AddChild(tf.gameObject, _downcards[info.Type].gameObject);
                        AnGangZa(card, info.Cards);
                    }
                    else
                    {
                        // Every other type must have a template key in _downcards, and its faces
                        // show Cards in order, one per numbered child.
                        card = NGUITools.AddChild(tf.gameObject, _downcards[info.Type].gameObject);
                        for (int j = 0; j < info.Cards.Count; j++)
                        {
                            var sp = card.transform.Find((j + 1) + "/Sprite").GetComponent<UISprite>();
                            sp.spriteName = info.Cards[j];
                        }
                    }
                    // The clone is activated explicitly, so a hidden template still gives a
                    // visible group.
                    card.SetActive(true);
                }
            }

        }
        /// <summary>
        /// 设置每个特殊按钮可点的牌
        /// </summary>
        /// <param name="type">类型</param>
        /// <param name="card">牌</param>
        protected override void InitButtonCard(RALREVANSendPlayActionType type, string card)
        {
            Debug.Log("InitButtonCard:" + card + ",type:" + type);
            // The template's name is set to "<action int>_<card>". Each clone below copies it, so
            // the button carries both the action and its card.
            _btns[type].name = (int)type + "_" + card;
            switch (type)
            {
                case RALREVANSendPlayActionType.Gang:
                case RALREVANSendPlayActionType.GangZa:
                case RALREVANSendPlayActionType.KouGangZa:
                    // Kong-style buttons show the same card on all four faces. Peng-style buttons
                    // below show it on three.
                    for (int i = 1; i <= 4; i++)
                    {
                        var sp = _btns[type].Find(i + "/Sprite").GetComponent<UISprite>();
                        sp.spriteName = card;
                    }
                    break;
                case RALREVANSendPlayActionType.Peng:
                case RALREVANSendPlayActionType.Za:
                case RALREVANSendPlayActionType.KouZa:
                    for (int i = 1; i <= 3; i++)
                    {
                        var sp = _btns[type].Find(i + "/Sprite").GetComponent<UISprite>();
                        sp.spriteName = card;
                    }
                    break;
                // The card string must parse as an integer. Faces show value-1, value and value+1,
                // zero-padded to two digits. Example: "05" gives "04", "05", "06".
                case RALREVANSendPlayActionType.Zuan:
                    var cardvalue = Convert.ToInt32(card);
                    var sp1 = _btns[type].Find("1/Sprite").GetComponent<UISprite>();
                    var sp2 = _btns[type].Find("2/Sprite").GetComponent<UISprite>();
                    var sp3 = _btns[type].Find("3/Sprite").GetComponent<UISprite>();
                    sp1.spriteName = (cardvalue - 1).ToString().PadLeft(2, '0');
                    sp2.spriteName = (cardvalue).ToString().PadLeft(2, '0');
                    sp3.spriteName = (cardvalue + 1).ToString().PadLeft(2, '0');
                    break;
                case RALREVANSendPlayActionType.Bian:
                    var cardvalue1 = Convert.ToInt32(card);
                    var sp11 = _btns[type].Find("1/Sprite").GetComponent<UISprite>();
                    var sp22 = _btns[type].Find("2/Sprite").GetComponent<UISprite>();
                    var sp33 = _btns[type].Find("3/Sprite").GetComponent<UISprite>();
                    // A value ending in 2 shows value-2, value, value-1. Example: "12" gives "10",
                    // "12", "11". Any other value shows value+1, value, value+2. Example: "07"
                    // gives "08", "07", "09".
                    if (cardvalue1 % 10 == 2)
                    {
                        sp11.spriteName = (cardvalue1 - 2).ToString().PadLeft(2, '0');
                        sp22.spriteName = (cardvalue1).ToString().PadLeft(2, '0');
                        sp33.spriteName = (cardvalue1 - 1).ToString().PadLeft(2, '0');
                    }
                    else
                    {
                        sp11.spriteName = (cardvalue1 + 1).ToString().PadLeft(2, '0');
                        sp22.spriteName = (cardvalue1).ToString().PadLeft(2, '0');
                        sp33.spriteName = (cardvalue1 + 2).ToString().PadLeft(2, '0');
                    }
                    break;
            }
            // Action buttons go into the first grid with fewer than three children. If all grids
            // are full, no button is created for this action.
            if (type != RALREVANSendPlayActionType.Cancel && type != RALREVANSendPlayActionType.Hu)
            {
                foreach (UIGrid item in _grid)
                {
                    if (item.transform.childCount < 3)
                    {
                        GameObject go = NGUITools.AddChild(item.gameObject, _btns[type].gameObject);
                        go.name = _btns[type].name;
                        EffectButtonEvent.SetButtonCallBack(go, true, ClickAction);
                        _gangs.Add(go);
                        go.SetActive(true);
                        break;
                    }
                }
            }
            else
            {
                //取消 和胡牌 不再牌组里显示
                GameObject go = NGUITools.AddChild(_btn.gameObject, _btns[type].gameObject);
                go.name = _btns[type].name;
                if (type == RALREVANSendPlayActionType.Cancel)
                {
                    // The Cancel clone is moved under the btn_guo node and reset to zero position
                    // and unit scale, so it sits exactly on that anchor.
                    go.transform.parent = _btn.transform.Find("btn_guo_position/btn_guo");
                    go.transform.localPosition = Vector3.zero;
                    go.transform.localScale = Vector3.one;
                }
                else
                {
                    // The Hu clone keeps its template's local position under _btn.
                    go.transform.localPosition = _btns[type].transform.localPosition;
                }
                EffectButtonEvent.SetButtonCallBack(go, true, ClickAction);
                _gangs.Add(go);
                go.SetActive(true);
                if (type == RALREVANSendPlayActionType.Hu)
                {
                    // Flag is true when the hand count leaves remainder 2 on division by 3 (for
                    // example 14 cards). In that case the zimo overlay, its effect and the button
                    // sound are shown.
                    var flag = _gproxy.GetHandCardCount % 3 == 2;
                    var ziMoEffect = go.transform.Find("zimo_effect").gameObject;

                    var text = go.transform.Find("bai_uv/fan_di/fanLabel").GetComponent<UILabel>();
                    int fann = 0;
                    // When IsZiMoFanDi is false and flag is set, the shown value doubles HuFan:
                    // HuFan 3 becomes "6番". Otherwise HuFan is shown as is.
                    if(!mcProxy.IsZiMoFanDi)
                    {
                        fann = (flag ? _gproxy.HuFan * 2 : _gproxy.HuFan);

                    }
                    else
                    {
                        fann = (_gproxy.HuFan);

                    }
                    text.text = fann + "番";
                    if (flag)
                    {
                        _zimo.gameObject.SetActive(true);
                        ziMoEffect.SetActive(true);
                        // The tingpai effect is turned off so it does not show together with the
                        // zimo effect.
                        _view.transform.Find("Panel/tingpai_effect").gameObject.SetActive(false);
                        BririBex.ZalvaFenSoundPlay.Instance.PlayGameEffectSound(BririBex.ZalvaFenSoundPlay.EffectType.WinByOwnDrawButtonLight);
                    }
                    else
                    {
                        ziMoEffect.SetActive(false);
                    }
                }
            }
        }

        /// <summary>
        /// 更新特殊动作点牌
        /// </summary>
        /// <param name="myList">指令列表(没含吃)</param>
        public override void UpdateButtons(List<RALREVANSendPlayActionType> myList)
        {
            // The cancel click counter is reset each time a new set of actions arrives.
            CancleClickCount = 0;
            // Works on a copy, so the caller's list is never changed by the Ting reordering below.
            List<RALREVANSendPlayActionType> myListNoShanChi = new List<RALREVANSendPlayActionType>(myList);
            _cancelTing.Find("item").gameObject.SetActive(false);
            if (myListNoShanChi.Contains(RALREVANSendPlayActionType.Ting))
            {
                // The reused _curlist is cleared here, not reallocated. This is possible because
                // it only ever holds this class's own copy from an earlier call.
                if (_curlist == null) _curlist = new List<RALREVANSendPlayActionType>();
                else _curlist.Clear();
                // Ting is kept, and moved to the front, only when the hand count leaves remainder
                // 2 on division by 3. Otherwise it is dropped from the list.
                var flag = _gproxy.GetHandCardCount % 3 == 2;
                if (flag)
                {
                    _curlist.Add(RALREVANSendPlayActionType.Ting);
                }
                myListNoShanChi.Remove(RALREVANSendPlayActionType.Ting);
                _curlist.AddRange(myListNoShanChi);
                myListNoShanChi = _curlist;
            }
            // The final list is stored so that InitGangCard and InitGangZaCard can check which
            // kong actions are allowed.
            _curlist = myListNoShanChi;

            if (myListNoShanChi.Count > 0)
            {
                _btn.gameObject.SetActive(true);
                // Buttons from the previous call are destroyed immediately, so the grid child
                // counts below start from only the templates' grids.
                if (_gangs == null) _gangs = new List<GameObject>();
                else
                {
                    for (int i = 0; i < _gangs.Count; i++)
                    {
                        GameObject.DestroyImmediate(_gangs[i]);
                    }
                    _gangs.Clear();
                }
                // With exactly one candidate card, every action is built with that card, except
                // Ting, which always gets "0". The KouZa and KouGangZa buttons are then added from
                // the proxy lists.
                if (_gproxy.OtherCurCard.Count == 1)
                {
                    foreach (var item in myListNoShanChi)
                    {
                        if (item == RALREVANSendPlayActionType.Ting)
                        {
                            InitButtonCard(item, "0");
                        }
                        else
                        {
                            InitButtonCard(item, _gproxy.OtherCurCard[0]);

                        }
                    }
                    SetKouZaButtonCard();
                    SetKouGangzaButtonCard();
                }
                else
                {
                    if (_gproxy.OtherCurCard == null)
                    {
                        foreach (var item in myListNoShanChi)
                        {
                            InitButtonCard(item, "0");

                        }
                    }
                    else
                    {
                        foreach (var type in myListNoShanChi)
                        {
                            // In the multi-card path, Gang and GangZa are not built here. They are
                            // created per card by the loops further down.
                            if (type != RALREVANSendPlayActionType.Gang && type != RALREVANSendPlayActionType.GangZa)
                            {
                                if (type == RALREVANSendPlayActionType.Ting)
                                {
                                    InitButtonCard(type, "0");
                                }
                                else if (type == RALREVANSendPlayActionType.Cancel && myListNoShanChi.Contains(RALREVANSendPlayActionType.Ting))
                                {
                                    if (_gproxy.OtherCurCard.Count == 0)
                                    {
                                        InitButtonCard(type, "0");
                                    }
                                    else
                                    {
                                        InitButtonCard(type, _gproxy.OtherCurCard[0]);
                                    }
                                }
                                else
                                {
                                    if (_gproxy.OtherCurCard.Count == 0)
                                    {
                                        InitButtonCard(type, "0");
                                    }
                                    else
                                    {
                                        InitButtonCard(type, _gproxy.OtherCurCard[0]);
                                    }
                                }
                            }
                        }
                    }
                    // KouZa and KouGangZa buttons are added before the GangZa loop. InitGangZaCard
                    // skips any card already in the proxy's KouGangZa list, so one card never gets
                    // both buttons.
                    SetKouZaButtonCard();
                    SetKouGangzaButtonCard();

                    // Both loops start at index 1; index 0 was used for the general actions above.
                    // With a count of 0 or 1 they add nothing.
                    for (int i = 1; i < _gproxy.OtherCurCard.Count; i++)
                    {
                        InitGangZaCard(_gproxy.OtherCurCard[i]);
                    }
                    for (int i = 1; i < _gproxy.OtherCurCard.Count; i++)
                    {
                        InitGangCard(_gproxy.OtherCurCard[i]);
                    }
                }
                _btn.Find("Grid").gameObject.SetActive(true);
                // Each grid cell is 260 wide and its background gets 190 of padding. Example: two
                // buttons give a background width of 190 + 260 × 2 = 710, and an empty grid's
                // background is hidden.
                var width = 190;
                var cWidth = 260;

                for (int j = 0; j < 3; j++)
                {
                    int childCount = _grid[j].transform.childCount;
                    _grid[j].cellWidth = cWidth;
                    _grid[j].Reposition();
                    if (childCount > 0)
                    {
                        _bggrid[j].gameObject.SetActive(true);
                        _bggrid[j].width = width + cWidth * childCount;
                    }
                    else
                    {
                        _bggrid[j].gameObject.SetActive(false);
                    }
                }
            }

            // Ting heads the list, so its button is normally the first child of grid 0. Moving it
            // to the last sibling puts it at the end once the grid repositions.
            if (myListNoShanChi.Contains(RALREVANSendPlayActionType.Ting) && _grid[0].transform.childCount > 0)
            {
                var tf = _grid[0].transform.GetChild(0);
                tf.SetSiblingIndex(_grid[0].transform.childCount - 1);
                _grid[0].Reposition();

            }
            // When Hu is available, the action grid and the tingpai effect are hidden, leaving the
            // Hu and Cancel buttons parented directly under _btn.
            if (myListNoShanChi.Contains(RALREVANSendPlayActionType.Hu))
            {
                _btn.Find("Grid").gameObject.SetActive(false);
                _view.transform.Find("Panel/tingpai_effect").gameObject.SetActive(false);

            }
            // In auto state the whole button panel is hidden, whatever was built above.
            if (_autoState) _btn.gameObject.SetActive(!_autoState);
        }

        /// <summary>
        /// 初始化可口上扣的牌
        /// </summary>
        private void SetKouGangzaButtonCard()
        {
            // One KouGangZa button is created for each card in the proxy's current list, in list
            // order.
            for (int i = 0; i < mcProxy.CurKouGangZaCard.Count; i++)
            {
                var card = mcProxy.CurKouGangZaCard[i];
                this.InitKouGangZaKard(card);
            }
        }

        /// <summary>
        /// 初始化可口上扣的牌
        /// </summary>
        private void SetKouZaButtonCard()
        {
            // Each card in the proxy's current KouZa list goes through InitButtonCard, which names
            // and fills the shared KouZa template before cloning it.
            for (int i = 0; i < mcProxy.CurKouZaCard.Count; i++)
            {
                var card = mcProxy.CurKouZaCard[i];
                this.InitButtonCard(RALREVANSendPlayActionType.KouZa, card);
            }
        }

        /// <summary>
        /// 初始化扣杠按钮上得牌
        /// </summary>
        /// <param name="card">那张牌</param>
        public void InitKouGangZaKard(string card)
        {
            // Unlike InitButtonCard, this leaves the template untouched. It fills the clone's
            // faces through SetName and then names the clone "<action int>_<card>" itself.
            foreach (var item in _grid)
            {
                if (item.transform.childCount < 3)
                {
                    var go = NGUITools.AddChild(item.gameObject, _btns[RALREVANSendPlayActionType.KouGangZa].gameObject);
                    EffectButtonEvent.SetButtonCallBack(go, true, ClickAction);
                    go.SetActive(true);
                    SetName(go.transform, card);
                    go.name = SendPlayActionTypeConvert.ToInt(RALREVANSendPlayActionType.KouGangZa) + "_" + card;
                    _gangs.Add(go);
                    break;
                }
            }
        }

        /// <summary>
        /// 初始化杠按钮上得牌
        /// </summary>
        /// <param name="card">那张牌</param>
        public override void InitGangCard(string card)
        {
            // A Gang button is added only if Gang survived into the current action list. Like the
            // others, it goes into the first grid holding fewer than three buttons.
            if (_curlist.Contains(RALREVANSendPlayActionType.Gang))
            {
                foreach (var item in _grid)
                {
                    if (item.transform.childCount < 3)
                    {
                        var go = NGUITools.AddChild(item.gameObject, _btns[RALREVANSendPlayActionType.Gang].gameObject);
                        EffectButtonEvent.SetButtonCallBack(go, true, ClickAction);
                        go.SetActive(true);
                        SetName(go.transform, card);
                        go.name = SendPlayActionTypeConvert.ToInt(RALREVANSendPlayActionType.Gang) + "_" + card;
                        _gangs.Add(go);
                        break;
                    }
                }
            }

        }

        /// <summary>
        /// 初始化杠按钮上得牌
        /// </summary>
        /// <param name="card">那张牌</param>
        public void InitGangZaCard(string card)
        {
            if (_curlist.Contains(RALREVANSendPlayActionType.GangZa))
            {
                // A card that already has a KouGangZa button returns early, so no GangZa button is
                // added for it.
                for (int i = 0; i < mcProxy.CurKouGangZaCard.Count; i++)
                {
                    var c = mcProxy.CurKouGangZaCard[i];
                    if (card == c) return;
                }
                foreach (var item in _grid)
                {
                    if (item.transform.childCount < 3)
                    {
                        var go = NGUITools.AddChild(item.gameObject, _btns[RALREVANSendPlayActionType.GangZa].gameObject);
                        EffectButtonEvent.SetButtonCallBack(go, true, ClickAction);
                        go.SetActive(true);
                        SetName(go.transform, card);
                        go.name = SendPlayActionTypeConvert.ToInt(RALREVANSendPlayActionType.GangZa) + "_" + card;
                        _gangs.Add(go);
                        break;
                    }
                }
            }
        }


        /// <summary>
        /// 碰杠的偏移位置计算
        /// </summary>
        /// <param name="type">需要计算的牌</param>
        /// <param name="myType">用来参考的牌</param>
        /// <returns></returns>
        protected override int DownCardOffset(RALREVANShowCardType type, RALREVANShowCardType myType)
        {
            // Returns the x gap between the group of the given type and the next group: 200
            // normally, 186 for some pairings, and 0 for types not listed.
            var offset = 200;
            switch (type)
            {
                case RALREVANShowCardType.PENG:
                case RALREVANShowCardType.ZA:
                case RALREVANShowCardType.ZAGANG:
                case RALREVANShowCardType.ZAANGANG:
                case RALREVANShowCardType.ZUAN:
                case RALREVANShowCardType.BIAN:
                case RALREVANShowCardType.KOUZA:
                case RALREVANShowCardType.KOUGANGZA:
                    // A three-card group is followed by 186 unless the next group is BIAN, ZUAN,
                    // Chi, MINGGANG or ANGANG. Example: PENG then PENG gives 186; PENG then ANGANG
                    // gives 200.
                    if (myType != RALREVANShowCardType.BIAN &&
                        myType != RALREVANShowCardType.ZUAN &&
                        myType != RALREVANShowCardType.Chi &&
                        myType != RALREVANShowCardType.MINGGANG &&
                        myType != RALREVANShowCardType.ANGANG)
                    {
                        offset -= 14;
                    }
                    break;
                case RALREVANShowCardType.MINGGANG:
                case RALREVANShowCardType.ANGANG:
                    // A kong group is followed by 186 unless the next group is Chi or another
                    // kong. Example: MINGGANG then PENG gives 186; MINGGANG then ANGANG gives 200.
                    if (myType != RALREVANShowCardType.Chi &&
                        myType != RALREVANShowCardType.MINGGANG &&
                        myType != RALREVANShowCardType.ANGANG)
                    {
                        offset -= 14;
                    }
                    break;
                default:
                    // Types not listed, such as Chi, return 0, so the next slot's x equals the
                    // running total before it.
                    offset = 0;
                    break;
            }
            return offset;
        }
        #endregion
    }
}
