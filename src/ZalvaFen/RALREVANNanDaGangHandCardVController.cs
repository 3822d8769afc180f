/*
 * Adds game-specific templates on top of the base hand-card view, then draws the local player's
 * exposed melds and the action buttons from them. Prog_InitView registers the extra button, alert
 * and meld templates and fetches mcProxy, so it must run before the other methods, which read
 * those templates and, for Hu, the proxy. UpdateDownCards walks the player's DownCards in order
 * and clones into each numbered slot the template matching the meld type. It shifts each slot's x
 * by the running sum of DownCardOffset gaps. InitButtonCard fills a button template's card sprites
 * and clones it either into the first grid with room or, for Cancel and Hu, directly under the
 * button root.
 */
using System;
using UnityEngine;
using BririBex;

namespace ZalvaFen {
    public class RALREVANNanDaGangHandCardVController : SSWYHandCardBaseVController {
        private RALREVANNanDaGangMahjongGamePController mcProxy;

        public RALREVANNanDaGangHandCardVController(Transform root) : base(root) {
        }

        /// <summary>
        /// The base setup runs first, and the entries below then add to or overwrite the template
        /// dictionaries by key. The proxy is fetched by name with an as-cast, so mcProxy is null if
        /// the registered proxy is not this type.
        /// </summary>
        public override void Prog_InitView() {
            base.Prog_InitView();

            #region 游戏自定义-按钮

            // The Bian action is bound to the child named "btn_zuan", and its alert to the child
            // "zuan".
            this._btns[RALREVANSendPlayActionType.Bian] = this._btn.Find("btn_zuan");
            this._alerts[RALREVANPlayActionType.Bian] = this._alert.Find("zuan");

            #endregion

            #region 游戏自定义-玩家扣牌

            // The ZUAN meld template comes from the child "za"; ANGANG and MINGGANG get their own
            // templates here.
            this._downcards[RALREVANShowCardType.ZUAN] = this._down.Find("za");
            this._downcards[RALREVANShowCardType.ANGANG] = this._down.Find("angang");
            this._downcards[RALREVANShowCardType.MINGGANG] = this._down.Find("gang");

            #endregion

            #region 游戏自定义-代理

            this.mcProxy = GameFacade.Instance.RetrieveProxy("MahjongGameProxy") as RALREVANNanDaGangMahjongGamePController;

            #endregion
        }

        /// <summary>
        /// @function:更新玩家扣牌
        /// @param null
        /// @return null
        /// </summary>
        protected override void UpdateDownCards() {
            // Lays out every exposed meld in slots named "1", "2", ... with x shifted by the sum
            // of gaps from DownCardOffset.
            if (this._gproxy.PlayerModels[RALREVANPlayerSite.MySite].DownCards.Count > 0) {
                //下蛋牌
                int count = this._gproxy.PlayerModels[RALREVANPlayerSite.MySite].DownCards.Count;
                // Slot 1 keeps its scene x, and each later slot n is placed at the sum of the gaps
                // between melds 1..n. Example: PENG, PENG, ZA gives gaps 200 and 186, so slot 2
                // goes to x=200 and slot 3 to x=386.
                int down_offset = 0;
                for (int x = 0; x < count; x++) {
                    RALREVANShowCardInfo info = this._gproxy.PlayerModels[RALREVANPlayerSite.MySite].DownCards[x];

                    //扣牌位置修正
                    Transform item = this._down.Find((x + 1).ToString());
                    if (x > 0) {
                        int offset = DownCardOffset(
                                     this._gproxy.PlayerModels[RALREVANPlayerSite.MySite].DownCards[x - 1].Type,
                                     info.Type
                                 );
                        down_offset += offset;
                        item.localPosition = new Vector3(down_offset, item.localPosition.y, item.localPosition.z);
                    }
                    // The old clone is removed so that redrawing does not stack melds; only the
                    // first child is destroyed.
                    if (item.childCount != 0) {
                        UnityEngine.Object.DestroyImmediate(item.GetChild(0).gameObject);
                    }

                    //扣牌显示
                    GameObject pool = null;
                    // BIAN reuses the ZA template. An optional fourth card entry picks the side:
                    // "0" means left, and any other number means right. Example:
                    // ["01","02","03","0"] shows "02","03","01". Without a fourth entry, no sprite
                    // is changed and the template's sprites stay.
                    if (info.Type == RALREVANShowCardType.BIAN) {
                        pool = NGUITools.AddChild(item.gameObject, this._downcards[RALREVANShowCardType.ZA].gameObject);
                        UISprite[] cards = new UISprite[3];
                        bool is_right = false;
                        bool is_left = false;
                        int wubian = -1;//左边或者右边的扭
                        if (info.Cards.Count > 3) {
                            wubian = Convert.ToInt32(info.Cards[3]);
                        }
                        if (wubian != -1) {
                            if (wubian == 0) {
                                is_left = true;
                            } else {
                                is_right = true;
                            }
                        }
                        for (int c = 0; c < 3; c++) {
                            cards[c] = pool.transform.Find((c + 1).ToString() + "/Sprite").GetComponent<UISprite>();
                        }
                        if (is_left) {
                            cards[0].spriteName = info.Cards[1];
                            cards[1].spriteName = info.Cards[2];
                            cards[2].spriteName = info.Cards[0];
                        } else if (is_right) {
                            cards[0].spriteName = info.Cards[0];
                            cards[1].spriteName = info.Cards[1];
                            cards[2].spriteName = info.Cards[2];
                        }
                    } else if (info.Type == RALREVANShowCardType.ZUAN) {
                        pool = NGUITools.AddChild(item.gameObject, this._downcards[RALREVANShowCardType.ZUAN].gameObject);
                        UISprite card1 = pool.transform.Find("1/Sprite").GetComponent<UISprite>();
                        card1.spriteName = info.Cards[0];
                        UISprite card2 = pool.transform.Find("2/Sprite").GetComponent<UISprite>();
                        card2.spriteName = info.Cards[2];
                        UISprite card3 = pool.transform.Find("3/Sprite").GetComponent<UISprite>();
                        card3.spriteName = info.Cards[1];
                    } else if (info.Type == RALREVANShowCardType.ANGANG) {
                        pool = NGUITools.AddChild(item.gameObject, this._downcards[info.Type].gameObject);
                        for (int c = 0; c < info.Cards.Count; c++) {
                            UISprite card = pool.transform.Find((c + 1).ToString() + "/Sprite").GetComponent<UISprite>();
                            if (c < 3) {
                                card.enabled = false;
                                var sp = pool.transform.Find((c + 1).ToString()).GetComponent<UISprite>();
                                sp.spriteName = "背面";//暗杠3张背面暗杠不显示
                            } else {
                                card.spriteName = info.Cards[c];
                            }
                        }
                    } else if (info.Type == RALREVANShowCardType.ZAANGANG) {
                        // Filling of this template is handed to AnGangZa with the raw card list.
                        pool = NGUITools.AddChild(item.gameObject, this._downcards[info.Type].gameObject);
                        this.AnGangZa(pool, info.Cards);
                    } else {
                        // Any other type uses its own template, and card i goes into child
                        // "i+1/Sprite", so the template needs at least as many children as there
                        // are cards.
                        pool = NGUITools.AddChild(item.gameObject, this._downcards[info.Type].gameObject);
                        for (int c = 0; c < info.Cards.Count; c++) {
                            UISprite card = pool.transform.Find((c + 1).ToString() + "/Sprite").GetComponent<UISprite>();
                            card.spriteName = info.Cards[c];
                        }
                    }
                    // The clone is activated only after its sprites are set.
                    pool.SetActive(true);
                }
            }
        }

        /// <summary>
        /// @function:初始化牌按钮
        /// @param RALREVANSendPlayActionType 玩家发送动作类型
        /// @param string 原牌
        /// @return null
        /// </summary>
        protected override void InitButtonCard(RALREVANSendPlayActionType type, string card) {
            // The name is "<action as int>_<card>", and the clones made below copy it.
            this._btns[type].name = (int)type + "_" + card;
            switch (type) {
                case RALREVANSendPlayActionType.Gang:
                case RALREVANSendPlayActionType.GangZa://杠或扎杠
                    // Both kong actions show the same card in four slots; Peng and Za below show
                    // it in three.
                    for (int c = 1; c <= 4; c++) {
                        UISprite sp = this._btns[type].Find(c.ToString() + "/Sprite").GetComponent<UISprite>();
                        sp.spriteName = card;
                    }
                    break;
                case RALREVANSendPlayActionType.Peng:
                case RALREVANSendPlayActionType.Za://碰和扎
                    for (int c = 1; c <= 3; c++) {
                        UISprite sp = this._btns[type].Find(c.ToString() + "/Sprite").GetComponent<UISprite>();
                        sp.spriteName = card;
                    }
                    break;
                case RALREVANSendPlayActionType.Zuan://钻
                    // Zuan shows the run around the card, each number zero-padded to two digits.
                    // Example: "05" gives "04","05","06".
                    int number = Convert.ToInt32(card);
                    UISprite card1 = this._btns[type].Find("1/Sprite").GetComponent<UISprite>();
                    UISprite card2 = this._btns[type].Find("2/Sprite").GetComponent<UISprite>();
                    UISprite card3 = this._btns[type].Find("3/Sprite").GetComponent<UISprite>();
                    card1.spriteName = (number - 1).ToString().PadLeft(2, '0');
                    card2.spriteName = number.ToString().PadLeft(2, '0');
                    card3.spriteName = (number + 1).ToString().PadLeft(2, '0');
                    break;
                case RALREVANSendPlayActionType.Bian://扭
                    int cardNumber = Convert.ToInt32(card);
                    UISprite cardSmall = this._btns[type].Find("1/Sprite").GetComponent<UISprite>();
                    UISprite CardBig = this._btns[type].Find("2/Sprite").GetComponent<UISprite>();
                    UISprite cardOne = this._btns[type].Find("3/Sprite").GetComponent<UISprite>();
                    // When the units digit is 2, the two lower numbers are shown. Example: 12
                    // gives "10","12","11". Otherwise the two higher ones are shown: 18 gives
                    // "19","18","20".
                    if (cardNumber % 10 == 2) {
                        cardSmall.spriteName = (cardNumber - 2).ToString().PadLeft(2, '0');
                        CardBig.spriteName = (cardNumber).ToString().PadLeft(2, '0');
                        cardOne.spriteName = (cardNumber - 1).ToString().PadLeft(2, '0');
                    } else {
                        cardSmall.spriteName = (cardNumber + 1).ToString().PadLeft(2, '0');
                        CardBig.spriteName = (cardNumber).ToString().PadLeft(2, '0');
                        cardOne.spriteName = (cardNumber + 2).ToString().PadLeft(2, '0');
                    }
                    break;
            }

            // Each ordinary button goes into the first grid holding fewer than three children. If
            // every grid is full, no clone is made.
            if (type != RALREVANSendPlayActionType.Cancel && type != RALREVANSendPlayActionType.Hu) {
                foreach (UIGrid grid in this._grid) {
                    if (grid.transform.childCount < 3) {
                        GameObject item = NGUITools.AddChild(grid.gameObject, this._btns[type].gameObject);
                        item.name = this._btns[type].name;
                        EffectButtonEvent.SetButtonCallBack(item, true, this.ClickAction, false);
                        this._gangs.Add(item);
                        item.SetActive(true);
                        break;
                    }
                }
            } else {
                GameObject item = NGUITools.AddChild(this._btn.gameObject, this._btns[type].gameObject);
                item.name = this._btns[type].name;
                if (type == RALREVANSendPlayActionType.Cancel) {
                    // Cancel is moved under btn_guo, and its position and scale are reset so it
                    // sits exactly at that anchor. Hu instead keeps the template's local position.
                    item.transform.parent = this._btn.transform.Find("btn_guo_position/btn_guo");
                    item.transform.localPosition = Vector3.zero;
                    item.transform.localScale = Vector3.one;
                } else {
                    item.transform.localPosition = this._btns[type].transform.localPosition;
                }
                EffectButtonEvent.SetButtonCallBack(item, true, this.ClickAction, false);
                this._gangs.Add(item);
                item.SetActive(true);

                #region 游戏自定义

                if (type == RALREVANSendPlayActionType.Hu) {
                    //是否自摸胡
                    bool isZimo = this._gproxy.GetHandCardCount % 3 == 2;
                    GameObject zimo_effect = item.transform.Find("zimo_effect").gameObject;
                    UILabel fanLabel = item.transform.Find("bai_uv/fan_di/fanLabel").GetComponent<UILabel>();
                    int hu_fan = 0;
                    // The fan is doubled only for a self-drawn win when IsZiMoFanDi is false.
                    // Example: HuFan 3 shown as "6番"; otherwise it stays 3.
                    if (this.mcProxy.IsZiMoFanDi == false) {
                        if (isZimo) {
                            hu_fan = this._gproxy.HuFan * 2;
                        } else {
                            hu_fan = this._gproxy.HuFan;
                        }
                    } else {
                        hu_fan = this._gproxy.HuFan;
                    }
                    fanLabel.text = hu_fan + "番";

                    // A self-drawn win also shows _zimo and the button effect, hides the listening
                    // effect and plays the button sound.
                    if (isZimo) {
                        this._zimo.gameObject.SetActive(true);
                        zimo_effect.SetActive(true);
                        this._view.transform.Find("Panel/tingpai_effect").gameObject.SetActive(false);
                        ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.WinByOwnDrawButtonLight);
                    } else {
                        zimo_effect.SetActive(false);
                    }
                }

                #endregion
            }
        }

        /// <summary>
        /// @function:扣牌的偏移
        /// @param RALREVANShowCardType 前一组扣牌类型
        /// @param RALREVANShowCardType 当前扣牌类型
        /// @return int 偏移量
        /// </summary>
        protected override int DownCardOffset(RALREVANShowCardType type, RALREVANShowCardType myType) {
            // The gap before a meld starts at 200 and drops by 14 to 186 for some pairs. Example:
            // ZA then ZA gives 186, while ZA then ZUAN stays 200. After MINGGANG or ANGANG, only
            // PENG and the two kong types keep 200, so MINGGANG then ZUAN gives 186. A previous
            // type not listed gives 0, so the next meld is not shifted.
            int pool = 200;
            switch (type) {
                case RALREVANShowCardType.PENG:
                case RALREVANShowCardType.ZA:
                case RALREVANShowCardType.ZAGANG:
                case RALREVANShowCardType.ZAANGANG:
                case RALREVANShowCardType.ZUAN:
                case RALREVANShowCardType.BIAN:
                    if (myType != RALREVANShowCardType.BIAN && myType != RALREVANShowCardType.ZUAN && myType != RALREVANShowCardType.PENG && myType != RALREVANShowCardType.MINGGANG && myType != RALREVANShowCardType.ANGANG) {
                        pool -= 14;
                    }
                    break;
                case RALREVANShowCardType.MINGGANG:
                case RALREVANShowCardType.ANGANG:
                    if (myType != RALREVANShowCardType.PENG && myType != RALREVANShowCardType.MINGGANG && myType != RALREVANShowCardType.ANGANG) {
                        pool -= 14;
                    }
                    break;
                default:
                    pool = 0;
                    break;
            }
            return pool;
        }
    }
}
