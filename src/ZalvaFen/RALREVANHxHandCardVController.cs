/*
 * Draws the local player's exposed melds and the action buttons offered during play. Prog_InitView
 * registers the concealed-kong and exposed-kong templates and fetches the game proxy whose
 * IsZiMoFanDi flag InitButtonCard reads, so it must run first. UpdateDownCards walks the player's
 * DownCards, clones the matching template into numbered slots under _down and spaces them with
 * DownCardOffset. InitButtonCard fills a button template's tile sprites, clones it into the first
 * grid with room (or, for Cancel and Hu, under the button root) and records every clone in _gangs.
 */
using System;
using System.Linq;
using PureMVC.Patterns;
using UnityEngine;
using BririBex;
using PureMVC.Interfaces;
using LitJson;
using ElteNo.CBase;


namespace ZalvaFen
{
    /// <summary>
    /// 河南环南宁GameObject视图类
    /// </summary>
    public class RALREVANHxHandCardVController : SSWYHandCardBaseVController
    {
        /// <summary>
        /// Set in Prog_InitView; a null here would make InitButtonCard fail when it builds a Hu
        /// button.
        /// </summary>
        private RALREVANHxMahjongGamePController mcProxy;

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="root"></param>
        public RALREVANHxHandCardVController(Transform root)
            : base(root)
        {

        }

        /// <summary>
        /// 初始化视图
        /// </summary>
        public override void Prog_InitView()
        {
            base.Prog_InitView();
            // The base setup runs first, and then these two entries point at the "angang" and
            // "gang" children, so UpdateDownCards clones those templates for ANGANG and MINGGANG
            // melds.
            _downcards[RALREVANShowCardType.ANGANG] = _down.Find("angang");
            _downcards[RALREVANShowCardType.MINGGANG] = _down.Find("gang");

            mcProxy = GameFacade.Instance.RetrieveProxy("MahjongGameProxy") as RALREVANHxMahjongGamePController;
        }

        /// <summary>
        /// 刷新 手牌
        /// </summary>
        protected override void UpdateDownCards()
        {
            // With no melds nothing is redrawn, so any slot contents from an earlier call stay as
            // they are.
            if (_gproxy.PlayerModels[RALREVANPlayerSite.MySite].DownCards.Count == 0) return;

            int count = _gproxy.PlayerModels[RALREVANPlayerSite.MySite].DownCards.Count;

            int offset = 0;
            for (int i = 0; i < count; i++)
            {
                RALREVANShowCardInfo card = _gproxy.PlayerModels[RALREVANPlayerSite.MySite].DownCards[i];
                // Meld i goes into the child of _down named i+1, so the view needs one numbered
                // slot per meld.
                Transform downparent = _down.Find((i + 1).ToString());
                //定位
                if (i > 0)
                {
                    // Each slot's x is the running sum of gaps between consecutive melds. Example:
                    // PENG followed by ZA gives 186, then ZA followed by MINGGANG adds 200, so the
                    // third slot sits at x = 386. The first slot keeps its own position.
                    int offsetcur = DownCardOffset(_gproxy.PlayerModels[RALREVANPlayerSite.MySite].DownCards[i - 1].Type, card.Type);
                    offset += offsetcur;
                    downparent.localPosition = new Vector3(offset, downparent.localPosition.y, downparent.localPosition.z);
                }

                //防止多层级
                if (downparent.childCount > 0)
                {
                    // A refresh would otherwise stack a new clone on the old one. Only the first
                    // child is removed, immediately, so childCount is already correct for this
                    // pass.
                    GameObject.DestroyImmediate(downparent.GetChild(0).gameObject);
                }

                GameObject gocurr = null;
                //偏
                if (card.Type == RALREVANShowCardType.BIAN)
                {
                    // BIAN melds reuse the ZA template, and all three tiles start face down.
                    gocurr = NGUITools.AddChild(downparent.gameObject, _downcards[RALREVANShowCardType.ZA].gameObject);

                    // Default face for the shown tile when no card matches a rule below.
                    string zhong = "02";
                    for (int j = 0; j < card.Cards.Count; j++)
                    {
                        UISprite face = gocurr.transform.Find((j + 1).ToString() + "/Sprite").GetComponent<UISprite>();
                        UISprite back = gocurr.transform.Find((j + 1).ToString()).GetComponent<UISprite>();
                        back.spriteName = "背面";
                        back.enabled = true;
                        face.enabled = false;

                        string bianface = card.Cards[j];
                        // The checks use substring matching, and later matches override earlier
                        // ones, including those from earlier cards. Example: Cards
                        // ["04","05","06"] leaves zhong = "04" because "06" matches at j = 2. A
                        // match reads Cards[2] or Cards[0], so the list needs at least three
                        // entries.
                        if (bianface.Contains("02") || bianface.Contains("12") || bianface.Contains("22"))
                        {
                            zhong = card.Cards[2];
                        }
                        if (bianface.Contains("06") || bianface.Contains("16") || bianface.Contains("26"))
                        {
                            zhong = card.Cards[0];
                        }
                        if (bianface.Contains("42"))
                        {
                            zhong = card.Cards[2];
                        }
                    }
                    // Only tile 3 is turned face up: its back sprite becomes "big" and its face
                    // shows zhong.
                    UISprite child = gocurr.transform.Find("3/Sprite").GetComponent<UISprite>();
                    gocurr.transform.Find("3").GetComponent<UISprite>().spriteName = "big";
                    child.spriteName = zhong;
                    child.enabled = true;
                }
                else if (card.Type == RALREVANShowCardType.ZUAN)
                {
                    gocurr = NGUITools.AddChild(downparent.gameObject, _downcards[RALREVANShowCardType.ZA].gameObject);
                    // Slot 2 shows Cards[2] and slot 3 shows Cards[1], so the middle list entry is
                    // drawn last.
                    UISprite child1 = gocurr.transform.Find("1/Sprite").GetComponent<UISprite>();
                    child1.spriteName = card.Cards[0];
                    UISprite child2 = gocurr.transform.Find("2/Sprite").GetComponent<UISprite>();
                    child2.spriteName = card.Cards[2];
                    UISprite child3 = gocurr.transform.Find("3/Sprite").GetComponent<UISprite>();
                    child3.spriteName = card.Cards[1];
                }
                else if (card.Type == RALREVANShowCardType.ANGANG)
                {
                    gocurr = NGUITools.AddChild(downparent.gameObject, _downcards[card.Type].gameObject);
                    for (int j = 0; j < card.Cards.Count; j++)
                    {
                        UISprite face = gocurr.transform.Find((j + 1).ToString() + "/Sprite").GetComponent<UISprite>();
                        // The first three tiles keep the back sprite with their face hidden, and
                        // any tile from the fourth onward shows its card.
                        if (j < 3)
                        {
                            face.enabled = false;
                            UISprite back = gocurr.transform.Find((j + 1).ToString()).GetComponent<UISprite>();
                            back.spriteName = "背面";
                        }
                        else
                        {
                            face.spriteName = card.Cards[j];
                        }
                    }
                }
                else if (card.Type == RALREVANShowCardType.ZAANGANG)
                {
                    gocurr = NGUITools.AddChild(downparent.gameObject, _downcards[card.Type].gameObject);
                    // AnGangZa receives the whole card list and the new clone to fill.
                    AnGangZa(gocurr, card.Cards);
                }
                else
                {
                    // Every other type looks up its template by its own type. Each card j sets the
                    // face sprite under the template child named j+1.
                    gocurr = NGUITools.AddChild(downparent.gameObject, _downcards[card.Type].gameObject);
                    for (int j = 0; j < card.Cards.Count; j++)
                    {
                        UISprite fice = gocurr.transform.Find((j + 1).ToString() + "/Sprite").GetComponent<UISprite>();
                        fice.spriteName = card.Cards[j];
                    }
                }
                // Activated explicitly so the clone shows whatever state the template was in.
                gocurr.SetActive(true);
            }
        }

        /// <summary>
        /// 点击按钮
        /// </summary>
        /// <param name="type"></param>
        /// <param name="card"></param>
        protected override void InitButtonCard(RALREVANSendPlayActionType type, string card)
        {
            // The name encodes the numeric action type and the card, for example "3_15", and is
            // copied onto each clone below, so the clicked object carries both.
            _btns[type].name = ((int)type) + "_" + card;
            switch (type)
            {
                case RALREVANSendPlayActionType.Gang: case RALREVANSendPlayActionType.GangZa:
                    // Kong-style buttons show the same card on four tiles; Peng and Za show it on
                    // three.
                    for (int i = 1; i <= 4; i++)
                    {
                        UISprite sprite = _btns[type].Find(i.ToString() + "/Sprite").GetComponent<UISprite>();
                        sprite.spriteName = card;
                    }
                    break;
                case RALREVANSendPlayActionType.Peng: case RALREVANSendPlayActionType.Za:
                    for (int i = 1; i <= 3; i++)
                    {
                        UISprite sprite = _btns[type].Find(i.ToString() + "/Sprite").GetComponent<UISprite>();
                        sprite.spriteName = card;
                    }
                    break;
                case RALREVANSendPlayActionType.Zuan:
                    {
                        // Card is parsed as an integer and throws on non-numeric text. A value of
                        // 15 shows "14","15","16"; 5 shows "04","05","06" because of the two-digit
                        // padding.
                        int cardvalue = Convert.ToInt32(card);
                        UISprite sprite1 = _btns[type].Find("1/Sprite").GetComponent<UISprite>();
                        UISprite sprite2 = _btns[type].Find("2/Sprite").GetComponent<UISprite>();
                        UISprite sprite3 = _btns[type].Find("3/Sprite").GetComponent<UISprite>();
                        sprite1.spriteName = (cardvalue - 1).ToString().PadLeft(2, '0');
                        sprite2.spriteName = cardvalue.ToString().PadLeft(2, '0');
                        sprite3.spriteName = (cardvalue + 1).ToString().PadLeft(2, '0');
                    }
                    break;
                case RALREVANSendPlayActionType.Bian:
                    {
                        int cardvalue = Convert.ToInt32(card);
                        UISprite sprite1 = _btns[type].Find("1/Sprite").GetComponent<UISprite>();
                        UISprite sprite2 = _btns[type].Find("2/Sprite").GetComponent<UISprite>();
                        UISprite sprite3 = _btns[type].Find("3/Sprite").GetComponent<UISprite>();
                        // A value ending in 2 counts down, for example 12 gives "10","11","12".
                        // Any other value counts up, for example 16 gives "18","17","16". The
                        // given card always lands on tile 3.
                        if ((cardvalue % 10) == 2)
                        {
                            sprite1.spriteName = (cardvalue - 2).ToString().PadLeft(2, '0');
                            sprite2.spriteName = (cardvalue - 1).ToString().PadLeft(2, '0');
                            sprite3.spriteName = cardvalue.ToString().PadLeft(2, '0');
                        }
                        else
                        {
                            sprite1.spriteName = (cardvalue + 2).ToString().PadLeft(2, '0');
                            sprite2.spriteName = (cardvalue + 1).ToString().PadLeft(2, '0');
                            sprite3.spriteName = cardvalue.ToString().PadLeft(2, '0');
                        }
                    }
                    break;
            }
            // Cancel and Hu skip the sprite switch above and are cloned under the button root
            // rather than into a grid.
            if (type == RALREVANSendPlayActionType.Cancel || type == RALREVANSendPlayActionType.Hu)
            {
                GameObject o = NGUITools.AddChild(_btn.gameObject, _btns[type].gameObject);
                o.name = _btns[type].name;
                if (type == RALREVANSendPlayActionType.Cancel)
                {
                    // Setting transform.parent keeps the world transform, so position and scale
                    // are reset to sit exactly on the btn_guo anchor.
                    o.transform.parent = _btn.transform.Find("btn_guo_position/btn_guo");
                    o.transform.localPosition = Vector3.zero;
                    o.transform.localScale = Vector3.one;
                }
                else
                {
                    // Hu keeps the template's local offset under the button root.
                    o.transform.localPosition = _btns[type].transform.localPosition;
                }
                EffectButtonEvent.SetButtonCallBack(o, true, ClickAction, false);
                _gangs.Add(o);
                o.SetActive(true);
                //是否有自摸
                if (type == RALREVANSendPlayActionType.Hu)
                {
                    // A hand count of 2 mod 3 is treated as self-drawn: 14 tiles gives 2, so ziMo
                    // is true; 13 gives 1, so it is false.
                    bool ziMo = _gproxy.GetHandCardCount % 3 == 2;

                    GameObject zimo_new = o.transform.Find("zimo_effect").gameObject;
                    UILabel labfan = o.transform.Find("bai_uv/fan_di/fanLabel").GetComponent<UILabel>();
                    int faninfo = 0;
                    // When IsZiMoFanDi is false, a self-drawn win doubles HuFan, so 3 becomes
                    // "6番". Otherwise the label shows HuFan unchanged.
                    if (!mcProxy.IsZiMoFanDi)
                    {
                        faninfo = ziMo ? _gproxy.HuFan * 2 : _gproxy.HuFan;
                    }
                    else
                    {
                        faninfo = _gproxy.HuFan;
                    }
                    labfan.text = faninfo + "番";
                    if (ziMo)
                    {
                        _zimo.gameObject.SetActive(true);
                        zimo_new.SetActive(true);
                        // Self-draw also shows _zimo and the button's own effect and plays the
                        // button-light sound.
                        _view.transform.Find("Panel/tingpai_effect").gameObject.SetActive(false);     //界面上的闪烁边框关闭，防止能胡的时候就有
                        ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.WinByOwnDrawButtonLight);
                    }
                    else
                    {
                        zimo_new.SetActive(false);
                    }
                }
            }
            else
            {
                // The button goes into the first grid holding fewer than three children. If every
                // grid is full, no button is created for this action.
                foreach (UIGrid grid in _grid)
                {
                    if (grid.transform.childCount < 3)
                    {
                        GameObject o = NGUITools.AddChild(grid.gameObject, _btns[type].gameObject);
                        o.name = _btns[type].name;
                        EffectButtonEvent.SetButtonCallBack(o, true, ClickAction, false);
                        _gangs.Add(o);
                        o.SetActive(true);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 选项几张牌
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        protected override int DownCardOffset(RALREVANShowCardType type, RALREVANShowCardType myType)
        {
            // type is the previous meld and myType the current one. The gap is 200, or 186 for the
            // combinations below, and 0 when the previous type is not listed, so the next slot
            // then shares the previous x.
            int off = 200;
            switch (type)
            {
                case RALREVANShowCardType.PENG: case RALREVANShowCardType.ZA: case RALREVANShowCardType.ZAGANG:
                case RALREVANShowCardType.ZAANGANG:case RALREVANShowCardType.ZUAN: case RALREVANShowCardType.BIAN:
                    // After a three-tile-style meld, the gap shrinks by 14 unless the current meld
                    // is BIAN, ZUAN, PENG, MINGGANG or ANGANG.
                    if (myType != RALREVANShowCardType.BIAN && myType != RALREVANShowCardType.ZUAN && myType != RALREVANShowCardType.PENG
                        && myType != RALREVANShowCardType.MINGGANG && myType != RALREVANShowCardType.ANGANG)
                    {
                        off = off - 14;
                    }
                    break;
                case RALREVANShowCardType.MINGGANG: case RALREVANShowCardType.ANGANG:
                    // After a kong, the gap shrinks by 14 unless the current meld is PENG,
                    // MINGGANG or ANGANG.
                    if (myType != RALREVANShowCardType.PENG && myType != RALREVANShowCardType.MINGGANG && myType != RALREVANShowCardType.ANGANG)
                    {
                        off = off - 14;
                    }
                    break;
                default:
                    off = 0;
                    break;
            }
            return off;
        }
    }
}
