/*
 * Runs the end-of-round settlement screen for the YanShan mahjong variant on NGUI panels. There is
 * a fan panel listing scoring patterns, a card panel laying out the winner's melds and concealed
 * hand, a score panel with per-seat results, and optional share panels. ShowUI chooses the path:
 * an uninitialised result goes to ShowEnd, a round with no winner and no discarder shows only
 * scores and then calls WaitForEffect, and a won round runs InitFans, InitCards and InitScore in
 * that order. Prog_InitView must run first, because it caches the proxies, panel transforms, card
 * slot sprites and meld templates that every other method reads.
 */
namespace ZalvaFen
{
    using ElteNo.CBase;
    using TordaTia;
    using BririBex;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using UnityEngine;

    /// <summary>
    /// Specialises the base settlement controller. It keeps the base's panel fields (_panelfan,
    /// _panelfen, _panelCard, the _center layouts) but reads YanShan-only data such as HuKouCards,
    /// KouCardSgCoLor, Fans and sifuLaoData from _yanShanProxy, and lays tiles out with the same
    /// hard-coded offsets in three places.
    /// </summary>
    public class RALREVANYanShanSettlementVController : RALREVANSettlementBaseVController
    {
        /// <summary>
        /// Set in Prog_InitView from the proxy registered as "MahjongGameProxy", the same registry
        /// name that fills gProxy. It stays null until then, so FinishKouCard, Finish, InitFans and
        /// InitScore depend on that call having happened.
        /// </summary>
        protected RALREVANYanShanMajongPController _yanShanProxy;

        /// <summary>
        /// Only hands the view root to the base. Every transform and proxy lookup is deferred to
        /// Prog_InitView, so no other member is usable straight after construction.
        /// </summary>
        public RALREVANYanShanSettlementVController(Transform root) : base(root)
        {
        }

        /// <summary>
        /// Animation callback wired to bg_kou in InitAnimationEvent. It fills the "koucard" row
        /// under the card panel from HuKouCards, then activates the object that raised the event.
        /// </summary>
        public void FinishKouCard(GameObject go)
        {
            // HuKouCards is a run of two-character tile codes with no separator, which is why it
            // is cut up by position below rather than split.
            string huKouCards = this._yanShanProxy.HuKouCards;
            string[] strArray = null;
            if (!string.IsNullOrEmpty(huKouCards))
            {
                // Integer division drops a trailing odd character. For example, a 5-character
                // string "abcde" yields two codes, "ab" and "cd", and the "e" is ignored.
                strArray = new string[huKouCards.Length / 2];
                int startIndex = 0;
                for (int i = 0; i < (huKouCards.Length / 2); i++)
                {
                    strArray[i] = huKouCards.Substring(startIndex, 2);
                    startIndex += 2;
                }
            }
            // "koucard" is expected to hold one child per displayable tile plus a "tips" child.
            // The loop below treats every child by index, so "tips" is included in the show/hide
            // pass when its index falls in range.
            Transform transform = base._panelCard.Find("koucard");
            if ((strArray != null) && (strArray.Length > 0))
            {
                // Children beyond the number of codes are hidden. If there are more codes than
                // children, the extra codes are never shown.
                for (int j = 0; j < transform.childCount; j++)
                {
                    Transform child = transform.GetChild(j);
                    if (j < strArray.Length)
                    {
                        child.Find("Sprite").GetComponent<UISprite>().spriteName = strArray[j];
                        // The same tint goes on both the tile frame sprite and the face sprite so
                        // the whole tile takes the KouCardSgCoLor colour.
                        child.GetComponent<UISprite>().color = this._yanShanProxy.KouCardSgCoLor;
                        child.Find("Sprite").GetComponent<UISprite>().color = this._yanShanProxy.KouCardSgCoLor;
                        child.gameObject.SetActive(true);
                    }
                    else
                    {
                        child.gameObject.SetActive(false);
                    }
                }
                // The tips label and the row are shown only when at least one code was parsed.
                // With a null or empty HuKouCards the else branch hides both.
                transform.Find("tips").gameObject.SetActive(true);
                transform.gameObject.SetActive(true);
            }
            else
            {
                transform.Find("tips").gameObject.SetActive(false);
                transform.gameObject.SetActive(false);
            }
            // The animation object that fired the callback is activated in every case, even when
            // nothing was shown in the koucard row.
            go.SetActive(true);
        }

        /// <summary>
        /// Binds animation callbacks on the fan, card and score panels to the base and local finish
        /// handlers. The first block removes each handler and the second adds it back. Because C#
        /// delegates with the same target and method compare equal, this keeps one subscription per
        /// handler even if the method runs more than once.
        /// </summary>
        protected override void InitAnimationEvent()
        {
            AnimationEventListener.Get(base._panelfan.Find("title").gameObject).callBack -= new AnimationEventListener.GameObjectDelegate(this.Finish);
            AnimationEventListener.Get(base._panelfan.Find("bg_top").gameObject).callBack -= new AnimationEventListener.GameObjectDelegate(base.FinishTop);
            AnimationEventListener.Get(base._panelfan.Find("guoguang").gameObject).callBack -= new AnimationEventListener.GameObjectDelegate(this.Finish);
            AnimationEventListener.Get(base._panelCard.Find("card").gameObject).callBack -= new AnimationEventListener.GameObjectDelegate(this.Finish);
            AnimationEventListener.Get(base._panelfan.Find("bg_cebter").gameObject).callBack -= new AnimationEventListener.GameObjectDelegate(this.Finish);
            AnimationEventListener.Get(base._panelfan.Find("bg_down").gameObject).callBack -= new AnimationEventListener.GameObjectDelegate(base.FinishDown);
            // bg_kou is the only object routed to FinishKouCard. Finish also special-cases objects
            // named "bg_kou" when the base or other listeners pass one in.
            AnimationEventListener.Get(base._panelfan.Find("bg_kou").gameObject).callBack -= new AnimationEventListener.GameObjectDelegate(this.FinishKouCard);
            // These two use the parameterless "finish" event rather than the GameObject
            // "callBack", so their handlers get no sender.
            AnimationEventListener.Get(base._panelfan.Find("zimo_2/zimo_2").gameObject).finish -= new AnimationEventListener.VoidDelegate(base.FinishFan);
            AnimationEventListener.Get(base._panelfen.gameObject).finish -= new AnimationEventListener.VoidDelegate(base.MoveFinish);
            AnimationEventListener.Get(base._panelfan.Find("title").gameObject).callBack += new AnimationEventListener.GameObjectDelegate(this.Finish);
            AnimationEventListener.Get(base._panelfan.Find("bg_top").gameObject).callBack += new AnimationEventListener.GameObjectDelegate(base.FinishTop);
            AnimationEventListener.Get(base._panelfan.Find("guoguang").gameObject).callBack += new AnimationEventListener.GameObjectDelegate(this.Finish);
            AnimationEventListener.Get(base._panelCard.Find("card").gameObject).callBack += new AnimationEventListener.GameObjectDelegate(this.Finish);
            AnimationEventListener.Get(base._panelfan.Find("bg_cebter").gameObject).callBack += new AnimationEventListener.GameObjectDelegate(this.Finish);
            AnimationEventListener.Get(base._panelfan.Find("bg_down").gameObject).callBack += new AnimationEventListener.GameObjectDelegate(base.FinishDown);
            AnimationEventListener.Get(base._panelfan.Find("bg_kou").gameObject).callBack += new AnimationEventListener.GameObjectDelegate(this.FinishKouCard);
            AnimationEventListener.Get(base._panelfan.Find("zimo_2/zimo_2").gameObject).finish += new AnimationEventListener.VoidDelegate(base.FinishFan);
            AnimationEventListener.Get(base._panelfen.gameObject).finish += new AnimationEventListener.VoidDelegate(base.MoveFinish);
        }

        /// <summary>
        /// Moves the share and save buttons under the fan panel to fixed local coordinates. It is
        /// called last in Prog_InitView, so these positions override whatever the prefab set.
        /// </summary>
        private void ShareBtnPosition()
        {
            base._panelfan.Find("Container_share/btn_wx").localPosition = new Vector3(-354f, -260f);
            base._panelfan.Find("Container_share/btn_pyq").localPosition = new Vector3(354f, -260f);
            base._panelfan.Find("Container_share/progress").localPosition = new Vector3(200f, -256f);
            base._panelfan.Find("Container_share/Sprite").localPosition = new Vector3(269f, -184f);
            // btn_save and btn_savepc take the same spot as btn_pyq. Only one of these is expected
            // to be visible at a time, since overlapping active buttons would hide each other.
            base._panelfan.Find("Container_save/btn_save").localPosition = new Vector3(354f, -260f);
            base._panelfan.Find("Container_save/btn_savepc").localPosition = new Vector3(354f, -260f);
            base._panelfan.Find("Container_save/progress").localPosition = new Vector3(200f, -256f);
        }

        /// <summary>
        /// Clones a meld template (three- or four-tile) under parent and assigns face sprites.
        /// Children of the template are looked up by name as "1", "2", … up to childCount, each
        /// with a "Sprite" child. spriteNames must therefore have at least childCount entries,
        /// except that the last entry is not read when cardType is "3".
        /// </summary>
        protected override GameObject CreateCard(GameObject target, string[] spriteNames, Transform parent, string cardType)
        {
            GameObject obj2 = UnityEngine.Object.Instantiate<GameObject>(target);
            obj2.transform.parent = parent;
            obj2.SetActive(true);
            int childCount = obj2.transform.childCount;
            for (int i = 0; i < childCount; i++)
            {
                // Names are one-based, so child i of the loop is found as (i + 1). For a four-tile
                // template this reads "1/Sprite" through "4/Sprite".
                Transform transform = obj2.transform.Find((i + 1) + "/Sprite");
                UISprite component = transform.GetComponent<UISprite>();
                // A meld whose type field is "3" shows its last tile face down. The face sprite is
                // disabled and the tile frame is switched to the "背面" sprite instead of receiving
                // a code.
                if ((cardType == "3") && (i == (childCount - 1)))
                {
                    component.enabled = false;
                    component.transform.parent.GetComponent<UISprite>().spriteName = "背面";
                }
                else
                {
                    component.spriteName = spriteNames[i];
                }
            }
            return obj2;
        }

        /// <summary>
        /// Extends the base Finish for the bg_kou object. Before delegating, it sets the tint alpha
        /// of the material on bg_kou's child "3" so that the effect is visible only when there are
        /// HuKouCards.
        /// </summary>
        protected override void Finish(GameObject go)
        {
            if ((go != null) && go.name.Equals("bg_kou"))
            {
                Transform parent = base._panelfan.Find("bg_kou");
                MeshRenderer component = parent.Find("3").GetComponent<MeshRenderer>();
                // HuKouCards counts as present only when it is non-empty and not the literal "0".
                // Both null and "0" take the else branch.
                if ((!string.IsNullOrEmpty(this._yanShanProxy.HuKouCards) && (this._yanShanProxy.HuKouCards.Length > 0)) && !this._yanShanProxy.HuKouCards.Equals("0"))
                {
                    // Alpha 255 makes the tint fully opaque. The else branch uses alpha 1, which
                    // leaves it almost invisible. sharedMaterials is changed in place, so every
                    // renderer sharing that material picks up the new tint too.
                    component.sharedMaterials[0].SetColor("_tintColor", new Color32(0xff, 0xff, 0xff, 0xff));
                }
                else
                {
                    component.sharedMaterials[0].SetColor("_tintColor", new Color32(0xff, 0xff, 0xff, 1));
                }
            }
            // The base handler runs for every object, bg_kou included, after the tint step.
            base.Finish(go);
        }

        /// <summary>
        /// Lays out the winner's hand on the card panel from gProxy.CurInfo.Cards. Melds are
        /// instantiated from templates into _downGroup left to right, the concealed tiles fill the
        /// numbered slot sprites in _cards, and slot "14" receives the winning tile but is left
        /// hidden. Nothing happens when there is no winner.
        /// </summary>
        protected override void InitCards()
        {
            // Layout constants in local units: 62 is the start x, 126 the y of the meld row, 130
            // the width step for a three-tile meld, 102 the width step for a four-tile meld, 5 the
            // gap between melds and 15 the extra spacing applied around groups with four fields.
            int num = 0x3e;
            int num2 = 0x7e;
            int num3 = 130;
            int num4 = 0x66;
            int num5 = 5;
            int num6 = 15;
            int x = 0;
            int num8 = 0;
            float num9 = base._threeCard.transform.localScale.x;
            // WinSite of -1 means no winner, so the card panel keeps whatever it showed before.
            if (this.gProxy.CurInfo.WinSite != -1)
            {
                // Cards holds groups separated by '_'. Every group but the last is "type,tiles",
                // with tiles as a run of two-character codes. The last group is the concealed hand
                // as comma-separated codes.
                string[] strArray = this.gProxy.CurInfo.Cards.Split(new char[] { '_' });
                int num10 = 0;
                string str = string.Empty;
                // Clears melds from a previous round. Object.Destroy is deferred to the end of the
                // frame, so childCount stays stable while the loop runs.
                for (int i = 0; i < base._downGroup.transform.childCount; i++)
                {
                    UnityEngine.Object.Destroy(base._downGroup.transform.GetChild(i).gameObject);
                }
                // Re-enables all hand slots, since the previous call hid the ones covered by
                // melds.
                foreach (UISprite current in this._cards.Values)
                {
                    current.transform.parent.gameObject.SetActive(true);
                }
                for (int j = 0; j < strArray.Length; j++)
                {
                    string[] str2;
                    string[] strArray2 = strArray[j].Split(new char[] { ',' });
                    // Only the final group is the concealed hand. Every earlier group is a meld.
                    if (j != (strArray.Length - 1))
                    {
                        str = strArray2[0];
                        string str3 = strArray2[1];
                        // The tile run is cut into two-character codes. For example, "aabbcc"
                        // gives three codes and "aabbccdd" gives four, which selects the four-tile
                        // template below.
                        str2 = new string[strArray2[1].Length / 2];
                        for (int k = 0; k < str2.Length; k++)
                        {
                            str2[k] = str3.Substring(k * 2, 2);
                        }
                        // Each meld takes the place of three concealed-hand slots. The first meld
                        // hides slots 1–3, the second 4–6, and so on, and num10 records how many
                        // slots are used up.
                        for (int m = num10 + 1; m < (num10 + 4); m++)
                        {
                            this._cards[Convert.ToString(m)].transform.parent.gameObject.SetActive(false);
                        }
                        num10 += 3;
                        num8 = num3;
                        GameObject target = base._threeCard;
                        // The template and width step follow the number of tile codes, whereas the
                        // extra 15-unit spacing below follows the number of comma fields in the
                        // group (strArray2.Length).
                        if ((strArray2[1].Length / 2) == 4)
                        {
                            target = base._fourCard;
                            num8 = num4;
                        }
                        GameObject obj2 = this.CreateCard(target, str2, base._downGroup.transform, str);
                        obj2.transform.localScale = target.transform.localScale;
                        // x of 0 marks the first meld. Example with three-tile melds: the first is
                        // placed at 62 and x becomes 62 + 130 = 192. The second is placed at 192 +
                        // 5 = 197 and x becomes 327. The third is placed at 332.
                        if (x == 0)
                        {
                            obj2.transform.localPosition = new Vector3(num, num2, 0f);
                            // A group with four comma fields reserves 15 extra units after the
                            // first meld. A later such group is shifted right by 15 and reserves
                            // 30 extra in total, i.e. 15 on each side.
                            if (strArray2.Length == 4)
                            {
                                x = (num + num8) + num6;
                            }
                            else
                            {
                                x = num + num8;
                            }
                        }
                        else if (strArray2.Length == 4)
                        {
                            obj2.transform.localPosition = new Vector3((x + num5) + num6, num2, 0f);
                            x = ((x + num5) + num8) + (num6 * 2);
                        }
                        else
                        {
                            obj2.transform.localPosition = new Vector3(x + num5, num2, 0f);
                            x = (x + num5) + num8;
                        }
                    }
                    else
                    {
                        // List.Remove drops only the first occurrence of the winning tile, so a
                        // duplicate held tile stays in the hand. The remaining tiles fill slots
                        // num10 + 1 onward. For example, after two melds they start at slot 7.
                        List<string> list2 = new List<string>(strArray2);
                        list2.Remove(this.gProxy.CurInfo.CurCard);
                        for (int n = 1; n <= list2.Count; n++)
                        {
                            this._cards[Convert.ToString(num10 + n)].spriteName = list2[n - 1];
                        }
                    }
                }
                // Slot "14" holds the winning tile, and both it and the card panel start hidden
                // here. Revealing them is left to the animation callbacks.
                this._cards["14"].spriteName = this.gProxy.CurInfo.CurCard;
                base._panelCard.gameObject.SetActive(false);
                this._cards["14"].transform.parent.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Builds the list of scoring patterns on the fan panel. It picks a centre layout sized to
        /// the number of fans, instantiates one item per fan into numbered slots, links the items
        /// for sequential animation, totals the fan value into _allFan, and then may open a share
        /// panel. ResetFan runs first so items from a previous round are gone.
        /// </summary>
        protected override void InitFans()
        {
            this.ResetFan();
            Vector3 localPosition = base._panelfan.Find("space").localPosition;
            GameObject obj2 = null;
            int item = 0;
            this._allFan = 0;
            GameObject item12 = base._panelfan.Find("item12").gameObject;
            GameObject item15 = base._panelfan.Find("item15").gameObject;
            GameObject item18 = base._panelfan.Find("item18").gameObject;
            GameObject item21 = base._panelfan.Find("item21").gameObject;
            GameObject item20 = item12;
            // The layout is chosen from _yanShanProxy.Fans.Count while the loop below reads
            // gProxy.Fans. Counts up to 12 use center12, 13–15 center15, 16–18 center18, and 19 or
            // more center21 with its item prefab.
            int count = this._yanShanProxy.Fans.Count;
            if (count < 13)
            {
                base._center = base._center12;
                item20 = item12;
            }
            else if ((count > 12) && (count < 0x10))
            {
                base._center = base._center15;
                item20 = item15;
            }
            else if ((count > 15) && (count < 0x13))
            {
                base._center = base._center18;
                item20 = item18;
            }
            else
            {
                base._center = base._center21;
                item20 = item21;
            }
            int num4 = 0;
            AnimationEventListener listener = null;
            // The arrow object's callback goes to FinishArrow.
            AnimationEventListener.Get(base._panelfan.Find("arrow").gameObject).callBack += new AnimationEventListener.GameObjectDelegate(this.FinishArrow);
            // Fan keys are visited in dictionary order, which is also the order they are placed
            // into slots "item0", "item1", ….
            foreach (string key in this.gProxy.Fans.Keys)
            {
                // When fans outnumber slots, the method returns immediately. It then skips the
                // total, the sound and the share checks below, so _allFan stays 0.
                if (num4 > (base._center.childCount - 1))
                {
                    return;
                }
                base._center.gameObject.SetActive(true);
                // NGUITools.AddChild instantiates the chosen item prefab under the slot. The item
                // is renamed to the fan key so it can be identified later.
                GameObject t = NGUITools.AddChild(base._center.Find("item" + num4).gameObject, item20);
                t.name = key;
                AnimationEventListener listener2 = t.transform.Find("fan_effect").GetComponent<AnimationEventListener>();
                // Removing before adding keeps a single Finish subscription on the fan_effect
                // listener.
                AnimationEventListener.Get(listener2.gameObject).callBack -= new AnimationEventListener.GameObjectDelegate(this.Finish);
                AnimationEventListener.Get(listener2.gameObject).callBack += new AnimationEventListener.GameObjectDelegate(this.Finish);
                listener2.gameObject.SetActive(true);
                t.transform.parent.gameObject.SetActive(true);
                // Links the items in display order. bg_cebter's listener list holds the first item
                // plus the centre, and each item's fan_effect list holds the item after it. The
                // last item's list is left as the prefab had it.
                if (listener == null)
                {
                    listener = listener2;
                    AnimationEventListener local2 = base._panelfan.Find("bg_cebter").GetComponent<AnimationEventListener>();
                    local2.list.Clear();
                    local2.list.Add(t);
                    local2.list.Add(base._center.gameObject);
                }
                else
                {
                    listener.list.Clear();
                    listener.list.Add(t);
                    listener = listener2;
                }
                string str2 = this.gProxy.Fans[key];
                // Keys have the form "name count", split on a space. A key with no space leaves
                // Label_count empty.
                string[] strArray = key.Split(new char[] { ' ' });
                UILabel component = t.transform.Find("item/Label_name").GetComponent<UILabel>();
                component.text = strArray[0];
                UILabel label2 = t.transform.Find("item/Label_count").GetComponent<UILabel>();
                label2.text = (strArray.Length > 1) ? strArray[1] : string.Empty;
                UILabel label3 = t.transform.Find("item/Label_fan").GetComponent<UILabel>();
                // The fan label text comes from text id "240013" formatted with the raw value. The
                // same value is parsed with Convert.ToInt32 below, so it must be an integer
                // string.
                label3.text = RALREVANTextManager.Instance.GetByID("240013", str2);
                int num5 = Convert.ToInt32(this.gProxy.Fans[key]);
                item += num5;
                obj2 = t;
                // Items start inactive and are revealed through the animation chain linked above.
                t.SetActive(false);
                num4++;
            }
            UILabel label6 = base._panelfan.Find("Label_totle").GetComponent<UILabel>();
            TweenScale tween = label6.GetComponent<TweenScale>();
            tween.ResetToBeginning();
            tween.enabled = true;
            // A LoseSite of -1 (self-drawn win) doubles the total. For example, fans worth 2 and 3
            // sum to 5, and a self-draw shows 10.
            if (this.gProxy.CurInfo.LoseSite == -1)
            {
                item *= 2;
            }
            this._allFan = item;
            // The fan sound is played by a coroutine started on Main, with a delay argument of
            // 0.3.
            Main.instance.StartCoroutine(this.PlayFamsSound(0.3f));
            this.gRoom = GameClient.GetCurGameRoom();
            // A friend room and a missing room get no share panel.
            if ((this.gRoom == null) || (this.gRoom.room_Type == (int)RALREVANGameRoomType.Friend))
            {
                return;
            }
            // Outside match rooms, the normal share panel is prepared only when the total reaches
            // MahjongShareLimit and the winner is at site 0. In match rooms other than
            // championship, the match share panel is prepared only once the match has ended with
            // last_paiming[0] equal to 1.
            if (!this.gRoom.IsMatchRoom())
            {
                if ((this._allFan >= this.gProxy.MahjongShareLimit) && (this.gProxy.CurInfo.WinSite == 0))
                {
                    this.InitShareNormal();
                }
            }
            else if (this.gRoom.room_Type != (int)RALREVANGameRoomType.Championship)
            {
                MatchInfo curMatchInfo = GameClient.GetCurMatchInfo();
                if (curMatchInfo.IsEnd && (curMatchInfo.last_paiming[0] == 1))
                {
                    this.InitShareMatch();
                }
            }
        }

        /// <summary>
        /// Fills the score panel: an optional room cap line, the winner highlight effect, and
        /// per-seat name, balance, score font, banker or extra text, bankruptcy marks and avatars.
        /// In normal rooms it also fills the local player's info box. It runs for both drawn and
        /// won rounds, so each part that needs a winner checks WinSite itself.
        /// </summary>
        public override void InitScore()
        {
            // The cap label is shown only in Normal game type, and only for rounds with a winner.
            bool flag = this.proxy.GameType == (int)RALREVANGameRoomType.Normal;
            base.ToggleFenBg(true);
            UIFont bitmapFont = base._panelfen.Find("Label_win").GetComponent<UILabel>().bitmapFont;
            UIFont font2 = base._panelfen.Find("Label_lose").GetComponent<UILabel>().bitmapFont;
            UILabel component = base._panelfen.Find("Label_fengding").GetComponent<UILabel>();
            this._isRoll = false;
            int num = 0;
            // The cap value is element 12 of score_para. It stays 0, which leaves the label empty,
            // when the array is null or has 12 or fewer entries.
            if ((GameClient.score_para != null) && (GameClient.score_para.Length > 12))
            {
                num = GameClient.score_para[12];
            }
            // The banker text comes from the proxy registered as "BankerProxy". It is used only
            // outside championship rooms.
            RALREVANBankerPController controller = GameFacade.Instance.RetrieveProxy("BankerProxy") as RALREVANBankerPController;
            if (this.gProxy.CurInfo.WinSite != -1)
            {
                component.gameObject.SetActive(flag);
                if (num > 0)
                {
                    component.text = "[888890]本房封顶:" + num + "[-]";
                }
                else
                {
                    component.text = string.Empty;
                }
                Transform transform2 = base._panelfen.Find("Panel_effect");
                if (transform2 != null)
                {
                    transform2.gameObject.SetActive(false);
                    // The winner highlight under Panel_effect is a child named after the winner's
                    // site number. It is shown only when that site's score is positive. Every
                    // other child is hidden.
                    int num2 = Convert.ToInt32(this.gProxy.Scores[this.gProxy.CurInfo.WinSite]);
                    foreach (Transform current in transform2)
                    {
                        if (current.name.Equals(this.gProxy.CurInfo.WinSite.ToString()) && (num2 > 0))
                        {
                            current.gameObject.SetActive(true);
                            GameRoom curGameRoom = GameClient.GetCurGameRoom();
                            // Two-seat rooms hide the effect's "R_D" and "L_D" parts.
                            if ((curGameRoom != null) && (curGameRoom.site_count == 2))
                            {
                                current.Find("R_D").gameObject.SetActive(false);
                                current.Find("L_D").gameObject.SetActive(false);
                            }
                        }
                        else
                        {
                            current.gameObject.SetActive(false);
                        }
                    }
                }
            }
            // One entry per RALREVANPlayerSite, built in Prog_InitView. Each pass resets all
            // indicators to hidden and then fills only seats that have a player. Seats without a
            // player are hidden entirely at the end.
            foreach (KeyValuePair<RALREVANPlayerSite, Transform> current2 in this._tScore)
            {
                current2.Value.gameObject.SetActive(true);
                Transform transform3 = current2.Value.Find("win");
                Transform transform4 = current2.Value.Find("lose");
                Transform transform5 = current2.Value.Find("zimo");
                GameObject obj3 = current2.Value.Find("bankruptcy").gameObject;
                GameObject obj4 = current2.Value.Find("unbankruptcy").gameObject;
                obj3.SetActive(false);
                obj4.SetActive(false);
                transform3.gameObject.SetActive(false);
                transform4.gameObject.SetActive(false);
                transform5.gameObject.SetActive(false);
                // Exactly one of bgWin and bgNor is active: bgWin for the winner's seat, bgNor for
                // the rest. With no winner (-1), every seat gets bgNor.
                current2.Value.Find("bgWin").gameObject.SetActive((int) current2.Key == this.gProxy.CurInfo.WinSite);
                current2.Value.Find("bgNor").gameObject.SetActive((int) current2.Key != this.gProxy.CurInfo.WinSite);
                if (this.gProxy.Players.ContainsKey(current2.Key))
                {
                    int num3 = Convert.ToInt32(this.gProxy.Scores[(int) current2.Key]);
                    UILabel label2 = current2.Value.Find("Label_name").GetComponent<UILabel>();
                    label2.text = this.gProxy.Players[current2.Key].username;
                    UILabel label3 = current2.Value.Find("Label_lv").GetComponent<UILabel>();
                    label3.text = string.Empty;
                    UILabel label4 = current2.Value.Find("Label_gold").GetComponent<UILabel>();
                    label4.gameObject.SetActive(false);
                    // The gold label, which stays hidden here, is current money minus this round's
                    // score. For example, money 1500 with a score of 300 shows 1200.
                    label4.text = (this.gProxy.Players[current2.Key].getCurMoney() - num3).ToString();
                    UILabel label5 = current2.Value.Find("Label_+-").GetComponent<UILabel>();
                    label5.text = "0";
                    label5.gameObject.SetActive(true);
                    label5.transform.localPosition = new Vector3(54f, 45f, 0f);
                    UILabel label6 = current2.Value.Find("Label_down").GetComponent<UILabel>();
                    int num4 = Convert.ToInt32(this.gProxy.Scores[(int) current2.Key]);
                    // A score containing "-" uses the losing font, a positive score the winning
                    // font, and zero also falls back to the losing font.
                    if (this.gProxy.Scores[(int) current2.Key].Contains("-"))
                    {
                        label5.bitmapFont = font2;
                    }
                    else if (num4 > 0)
                    {
                        label5.bitmapFont = bitmapFont;
                    }
                    else
                    {
                        label5.bitmapFont = font2;
                    }
                    string str = string.Empty;
                    // Championship rooms leave str empty and hide both friend labels, so
                    // Label_down ends up with colour tags only.
                    if (this.proxy.GameType != (int)RALREVANGameRoomType.Championship)
                    {
                        str = controller.GetString(current2.Key, current2.Key == this.gProxy.BankerPositiion);
                    }
                    else
                    {
                        UILabel label7 = current2.Value.Find("Label_friend_green").GetComponent<UILabel>();
                        label7.gameObject.SetActive(false);
                        UILabel label8 = current2.Value.Find("Label_friend_red").GetComponent<UILabel>();
                        label8.gameObject.SetActive(false);
                    }
                    // With a winner, the banker text and the 四副落 line are joined by a newline. The
                    // newline is dropped when the banker text is empty, so the bonus line is not
                    // pushed down.
                    if (this.gProxy.CurInfo.WinSite != -1)
                    {
                        string str2 = "\n";
                        if (str.Equals(string.Empty))
                        {
                            str2 = string.Empty;
                        }
                        string siFuFaiData;
                        this._yanShanProxy.sifuLaoData.TryGetValue(current2.Key, out siFuFaiData);
                        // "0", empty or missing (a settlement without field 15) means no 四副落 bonus
                        // for that site.
                        if (!string.IsNullOrEmpty(siFuFaiData) && (siFuFaiData != "0"))
                        {
                            label6.text = "[888890]" + str + str2 + "四副落 包吊" + siFuFaiData + "番" + "[-]";
                        }
                        else
                        {
                            label6.text = "[888890]" + str + str2 + "[-]";
                        }
                    }
                    else
                    {
                        label6.text = "[888890]" + str + "[-]";
                    }
                    // BankruptcyInfo is indexed by the site number. A value matching neither state
                    // leaves both markers hidden.
                    if ((this.gProxy.CurInfo.BankruptcyInfo != null) && (this.gProxy.CurInfo.BankruptcyInfo.Count > 0))
                    {
                        switch (this.gProxy.CurInfo.BankruptcyInfo[(int) current2.Key])
                        {
                            case (int)RALREVANBankruptcyState.bankruptcy:
                                obj3.SetActive(true);
                                break;

                            case (int)RALREVANBankruptcyState.unbankruptcy:
                                obj4.SetActive(true);
                                break;
                        }
                    }
                    // A head_img of "0" means no chosen avatar. A default is picked by sex
                    // instead: 1 when userSex is 1, otherwise 0.
                    string str3 = this.gProxy.Players[current2.Key].head_img.ToString();
                    if (str3.Equals("0"))
                    {
                        string s = base.SetHeadIcon((this.gProxy.Players[current2.Key].userSex == 1) ? 1 : 0);
                        // Avatar ids are left-padded with zeros to nine characters before lookup,
                        // e.g. "123" becomes "000000123".
                        s = s.PadLeft(9, '0');
                        Texture2D mainTexture = RALREVANHeadPortraitVController.FindHeadIconToID(s);
                        current2.Value.Find("icon").GetComponent<UITexture>().mainTexture = mainTexture;
                    }
                    else
                    {
                        str3 = str3.PadLeft(9, '0');
                        current2.Value.Find("icon").GetComponent<UITexture>().mainTexture = RALREVANHeadPortraitVController.FindHeadIconToID(str3);
                    }
                    // Friend rooms replace the built-in avatar with iconfriend. It shows the
                    // default texture until the web image at wx_userimg loads, and the load is
                    // skipped when that value is empty or "-".
                    if (this.proxy.GameType == (int)RALREVANGameRoomType.Friend)
                    {
                        current2.Value.Find("icon").gameObject.SetActive(false);
                        UITexture texture2 = current2.Value.Find("iconfriend").GetComponent<UITexture>();
                        texture2.mainTexture = this._defaulticon;
                        string userImage = this.gProxy.Players[current2.Key].wx_userimg;
                        if (!string.IsNullOrEmpty(userImage) && !userImage.Equals("-"))
                        {
                            RALREVANLoadWebTexture.Instance.LoadTexture2D(texture2.gameObject, userImage, -1, null, null);
                        }
                    }
                }
                else
                {
                    current2.Value.gameObject.SetActive(false);
                }
            }
            base._myInfo.gameObject.SetActive(false);
            // The local info box shows Scores[0] subtracted from MySite's current money, and the
            // value of settlementFontCarb.
            if (this.proxy.GameType == (int)RALREVANGameRoomType.Normal)
            {
                base._myInfo.gameObject.SetActive(true);
                UILabel label9 = base._myInfo.Find("Label_gold").GetComponent<UILabel>();
                int num5 = Convert.ToInt32(this.gProxy.Scores[0]);
                int num6 = this.gProxy.Players[RALREVANPlayerSite.MySite].getCurMoney() - num5;
                label9.text = num6.ToString();
                UILabel label10 = base._myInfo.Find("Label_huafei").GetComponent<UILabel>();
                label10.text = this.gProxy.settlementFontCarb.ToString();
            }
        }

        /// <summary>
        /// Prepares the share panel for a won match from the current MatchInfo. champion_windata[0]
        /// is the fan count, [1] the winning tile, and [2] the hand. The texts depend on room type
        /// (INVITEGAME or ZLS). Its tile layout matches InitCards but parses a different hand
        /// format, and it relies on gRoom having been set by InitFans.
        /// </summary>
        protected override void InitShareMatch()
        {
            UIPanel component = base._panelShare.GetComponent<UIPanel>();
            component.depth = 12;
            // The panel is moved to depth 12 so it draws above the settlement panels before its
            // contents are refreshed.
            this.UpdateShareValue();
            RALREVANGameRoomType normal = RALREVANGameRoomType.Normal;
            UILabel label = base._panelShare.transform.Find("logo/Label").GetComponent<UILabel>();
            normal = (RALREVANGameRoomType) this.gRoom.room_Type;
            MatchInfo curMatchInfo = GameClient.GetCurMatchInfo();
            UILabel label2 = base._panelShare.Find("Label_fan").GetComponent<UILabel>();
            label2.text = curMatchInfo.champion_windata[0] + "番";
            UILabel label3 = base._panelShare.Find("Label_alert").GetComponent<UILabel>();
            UILabel label4 = base._panelShare.Find("bg_down/Label_title").GetComponent<UILabel>();
            UILabel label5 = base._panelShare.Find("bg_down/Label").GetComponent<UILabel>();
            GameObject target = base._panelShare.Find("bg_down/icon").gameObject;
            // Only INVITEGAME and ZLS set the logo, title and alert texts. Other match types leave
            // those labels as they were.
            if (normal == RALREVANGameRoomType.INVITEGAME)
            {
                base._panelShare.transform.Find("logo/friend").gameObject.SetActive(true);
                label.text = string.Empty;
                label.transform.localPosition = new Vector3(163f, -1f, 0f);
                label4.text = "赢得话费  :";
                label5.text = "hf" + curMatchInfo.cur_game_room.match_award_desc;
                label3.text = string.Concat(new object[] { 
                    "【", this.gProxy.Players[RALREVANPlayerSite.MySite].username, "】称霸 [F3A603]话费邀请赛[-]，打败了 ", this.gProxy.Players[RALREVANPlayerSite.Right].username, "、", this.gProxy.Players[RALREVANPlayerSite.Opposite].username, "、", this.gProxy.Players[RALREVANPlayerSite.Left].username, 
                    "，赢得比赛！"
                 });
            }
            else if (normal == RALREVANGameRoomType.ZLS)
            {
                base._panelShare.transform.Find("logo/zls").gameObject.SetActive(true);
                label.text = string.Empty;
                label4.text = "赢得奖金  :";
                label5.text = curMatchInfo.award_value.ToString("N0");
                UITexture texture = target.GetComponent<UITexture>();
                UISprite sprite = target.GetComponent<UISprite>();
                texture.enabled = false;
                sprite.enabled = false;
                // The award icon follows match_award_type. Both the texture and the sprite are
                // disabled first, so an unknown type shows no icon.
                switch (curMatchInfo.cur_game_room.match_award_type)
                {
                    case (int)RALREVANMatchAwardType.kld:
                        sprite.enabled = true;
                        sprite.spriteName = "快乐豆";
                        sprite.MakePixelPerfect();
                        break;

                    case (int)RALREVANMatchAwardType.xsj:
                        texture.enabled = true;
                        texture.mainTexture = RALREVANTextureResManager.Instance.GetCurTextureByName("common_05");
                        break;

                    case (int)RALREVANMatchAwardType.zuanshi:
                        sprite.enabled = true;
                        sprite.spriteName = "分享界面钻石";
                        sprite.MakePixelPerfect();
                        break;
                }
                label3.text = RALREVANTextManager.Instance.GetByID("2301121", this.gProxy.Players[RALREVANPlayerSite.MySite].username, this.gProxy.Players[RALREVANPlayerSite.Right].username, this.gProxy.Players[RALREVANPlayerSite.Opposite].username, this.gProxy.Players[RALREVANPlayerSite.Left].username);
            }
            Transform transform2 = base._panelShare.Find("card/card");
            Transform transform3 = base._panelShare.Find("card/down");
            // Maps each share-panel slot name ("1"…"14") to its face sprite, the same way _cards
            // does for the card panel.
            Dictionary<string, UISprite> dictionary = new Dictionary<string, UISprite>();
            foreach (Transform current in transform2)
            {
                dictionary.Add(current.name, current.Find("Sprite").GetComponent<UISprite>());
            }
            // champion_windata[2] is comma-separated. The first entry is the concealed hand as a
            // run of two-character codes, and each later entry is a meld with a one-character
            // prefix followed by its codes.
            List<string> collection = new List<string>(curMatchInfo.champion_windata[2].Split(new char[] { ',' }));
            string str3 = collection[0];
            // Inserts commas from the right. For example, "aabbcc" becomes "aabb,cc" and then
            // "aa,bb,cc". A hand shorter than four characters is left as is.
            for (int i = (str3.Length / 2) - 1; i > 0; i--)
            {
                str3 = str3.Substring(0, i * 2) + "," + str3.Remove(0, i * 2);
            }
            collection.RemoveAt(0);
            // Each meld drops its first character and then has commas inserted. "xaabbcc" becomes
            // "aa,bb,cc". An 8-character body such as "aabbccdd" first becomes "aabbcc,dd" and
            // ends as "aa,bb,cc,dd".
            for (int j = 0; j < collection.Count; j++)
            {
                string str4 = collection[j];
                str4 = str4.Remove(0, 1);
                int length = str4.Length;
                if (length == 8)
                {
                    str4 = str4.Substring(0, 6) + "," + str4.Remove(0, 6);
                }
                str4 = str4.Substring(0, 4) + "," + str4.Remove(0, 4);
                str4 = str4.Substring(0, 2) + "," + str4.Remove(0, 2);
                collection[j] = str4;
            }
            // The hand is moved to the end so the layout loop treats the last entry as the
            // concealed hand, as in InitCards.
            collection.Add(str3);
            // Same layout constants as InitCards: start x 62, row y 126, widths 130 and 102, gap
            // 5, extra 15.
            int x = 0x3e;
            int num7 = 0x7e;
            int num8 = 130;
            int num9 = 0x66;
            int num10 = 5;
            int num11 = 15;
            int num12 = 0;
            int num13 = 0;
            float num14 = base._threeCard.transform.localScale.x;
            int num15 = 0;
            for (int k = 0; k < transform3.childCount; k++)
            {
                UnityEngine.Object.Destroy(transform3.GetChild(k).gameObject);
            }
            foreach (UISprite current2 in dictionary.Values)
            {
                current2.transform.parent.gameObject.SetActive(true);
            }
            for (int m = 0; m < collection.Count; m++)
            {
                // RemoveEmptyEntries drops blanks, so a trailing comma does not create an empty
                // tile. Here the tile count decides both the template and the extra spacing.
                string[] strArray3 = collection[m].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                if (m != (collection.Count - 1))
                {
                    for (int n = num15 + 1; n < (num15 + 4); n++)
                    {
                        dictionary[Convert.ToString(n)].transform.parent.gameObject.SetActive(false);
                    }
                    num15 += 3;
                    num13 = num8;
                    GameObject obj3 = base._threeCard;
                    if (strArray3.Length == 4)
                    {
                        obj3 = base._fourCard;
                        num13 = num9;
                    }
                    // This call passes no meld type, so no tile is turned face down here.
                    GameObject obj4 = this.CreateCard(obj3, strArray3, transform3);
                    obj4.transform.localScale = obj3.transform.localScale;
                    if (num12 == 0)
                    {
                        obj4.transform.localPosition = new Vector3(x, num7, 0f);
                        if (strArray3.Length == 4)
                        {
                            num12 = (x + num13) + num11;
                        }
                        else
                        {
                            num12 = x + num13;
                        }
                    }
                    else if (strArray3.Length == 4)
                    {
                        obj4.transform.localPosition = new Vector3((num12 + num10) + num11, num7, 0f);
                        num12 = ((num12 + num10) + num13) + (num11 * 2);
                    }
                    else
                    {
                        obj4.transform.localPosition = new Vector3(num12 + num10, num7, 0f);
                        num12 = (num12 + num10) + num13;
                    }
                }
                else
                {
                    List<string> list2 = new List<string>(strArray3);
                    // As in InitCards, only the first copy of the winning tile is removed before
                    // the hand fills the free slots.
                    list2.Remove(curMatchInfo.champion_windata[1]);
                    for (int num19 = 1; num19 <= list2.Count; num19++)
                    {
                        dictionary[Convert.ToString(num15 + num19)].spriteName = list2[num19 - 1];
                    }
                }
            }
            dictionary["14"].spriteName = curMatchInfo.champion_windata[1];
            GameObject btnWx = base._panelShare.Find("Container_share/btn_wx").gameObject;
            GameObject btnPyq = base._panelShare.Find("Container_share/btn_pyq").gameObject;
            base._panelShare.Find("Container_photo/logo").gameObject.SetActive(true);
            base._panelShare.Find("Container_share/btn_savepc").gameObject.SetActive(true);
            base._panelShare.Find("Container_share/btn_save").gameObject.SetActive(false);
            // The WeChat buttons are shown only when WeChat is installed and supports sending. The
            // save-to-PC button is always shown and the plain save button always hidden.
            if (Main.instance.IsInstallWechat() && Main.instance.IsSuportSendToWechat())
            {
                btnWx.SetActive(true);
                btnPyq.SetActive(true);
            }
            else
            {
                btnWx.SetActive(false);
                btnPyq.SetActive(false);
            }
            // The role information is filled into this panel's Container_photo by the base.
            base.InitRoleInfo(base._panelShare.Find("Container_photo"));
        }

        /// <summary>
        /// Prepares the normal (non-match) share panel: the first-share reward hint, the 2- or
        /// 4-player logo, the room grade title, the fan total, the hand layout as in InitCards, the
        /// score, and a fan grid sized to the number of fans. It reads gRoom.room_grade without a
        /// null check, so it depends on InitFans having set gRoom, which InitFans checks before
        /// calling it.
        /// </summary>
        protected override void InitShareNormal()
        {
            UIPanel component = base._panelNormal.GetComponent<UIPanel>();
            component.depth = 12;
            // The "+1000" label and its sprite show only for a first share, and are also hidden
            // when hall_userinfo[share_reward] is 1.
            bool flag = ElteNo.CBase.MyTableInfo.IsFirstWxShare();
            UILabel label = base._panelfan.Find("Container_share/Label").GetComponent<UILabel>();
            label.text = "分享 +1000";
            if (!flag)
            {
                label.text = string.Empty;
                base._panelfan.Find("Container_share/Sprite").gameObject.SetActive(false);
            }
            else
            {
                base._panelfan.Find("Container_share/Sprite").gameObject.SetActive(true);
            }
            if (GameClient.hall_userinfo[(int)RALREVANHallUserInfo.share_reward] == 1)
            {
                label.text = string.Empty;
                base._panelfan.Find("Container_share/Sprite").gameObject.SetActive(false);
            }
            // The four-player logo shows when isTwoPeople is false. Otherwise the two-player logo
            // shows.
            bool flag2 = !this.gProxy.isTwoPeople;
            GameObject obj3 = base._panelNormal.Find("logo/4").gameObject;
            GameObject obj4 = base._panelNormal.Find("logo/2").gameObject;
            obj3.SetActive(flag2);
            obj4.SetActive(!flag2);
            UILabel label2 = base._panelNormal.Find("logo/Label").GetComponent<UILabel>();
            string str = string.Empty;
            GameRoom curGameRoom = GameClient.GetCurGameRoom();
            if ((curGameRoom != null) && (curGameRoom.room_Type == (int)RALREVANGameRoomType.Speed))
            {
                str = "挑战";
            }
            // Grades 0–4 map to fixed titles, with "挑战" inserted for Speed rooms. Any other grade
            // leaves the title empty.
            if (this.gRoom.room_grade == 0)
            {
                label2.text = "（新手" + str + "场）";
            }
            else if (this.gRoom.room_grade == 1)
            {
                label2.text = "（初级" + str + "场）";
            }
            else if (this.gRoom.room_grade == 2)
            {
                label2.text = "（中级" + str + "场）";
            }
            else if (this.gRoom.room_grade == 3)
            {
                label2.text = "（高级" + str + "场）";
            }
            else if (this.gRoom.room_grade == 4)
            {
                label2.text = "（大师" + str + "场）";
            }
            else
            {
                label2.text = string.Empty;
            }
            UILabel label3 = base._panelNormal.Find("label_rank").GetComponent<UILabel>();
            label3.text = this._allFan.ToString() + "番";
            Transform transform2 = base._panelNormal.Find("card/card");
            Transform transform3 = base._panelNormal.Find("card/down");
            Dictionary<string, UISprite> dictionary = new Dictionary<string, UISprite>();
            foreach (Transform current in transform2)
            {
                dictionary.Add(current.name, current.Find("Sprite").GetComponent<UISprite>());
            }
            // The zimo mark shows only for a win with no discarder, the same condition under which
            // InitFans doubled the total.
            if ((this.gProxy.CurInfo.WinSite != -1) && (this.gProxy.CurInfo.LoseSite == -1))
            {
                base._panelNormal.Find("zimo").gameObject.SetActive(true);
            }
            else
            {
                base._panelNormal.Find("zimo").gameObject.SetActive(false);
            }
            int x = 0x3e;
            int num5 = 0x7e;
            int num6 = 130;
            int num7 = 0x66;
            int num8 = 15;
            int num9 = 5;
            int num10 = 0;
            int num11 = 0;
            float num12 = base._threeCard.transform.localScale.x;
            // Parses the same '_'-separated Cards string as InitCards and uses the same
            // slot-hiding and meld-placement rules. The meld type in field 0 is passed to
            // CreateCard, so type "3" turns a tile face down here too.
            string[] strArray = this.gProxy.CurInfo.Cards.Split(new char[] { '_' });
            int num13 = 0;
            for (int j = 0; j < transform3.childCount; j++)
            {
                UnityEngine.Object.Destroy(transform3.GetChild(j).gameObject);
            }
            foreach (UISprite current2 in dictionary.Values)
            {
                current2.transform.parent.gameObject.SetActive(true);
            }
            for (int k = 0; k < strArray.Length; k++)
            {
                string[] strArray2 = strArray[k].Split(new char[] { ',' });
                if (k != (strArray.Length - 1))
                {
                    for (int m = num13 + 1; m < (num13 + 4); m++)
                    {
                        dictionary[Convert.ToString(m)].transform.parent.gameObject.SetActive(false);
                    }
                    num13 += 3;
                    num11 = num6;
                    string[] tiles = new string[strArray2[1].Length / 2];
                    for (int p = 0; p < tiles.Length; p++)
                    {
                        tiles[p] = strArray2[1].Substring(p * 2, 2);
                    }
                    GameObject target = base._threeCard;
                    if (tiles.Length == 4)
                    {
                        target = base._fourCard;
                        num11 = num7;
                    }
                    GameObject obj6 = this.CreateCard(target, tiles, transform3, strArray2[0]);
                    obj6.transform.localScale = target.transform.localScale;
                    if (num10 == 0)
                    {
                        obj6.transform.localPosition = new Vector3(x, num5, 0f);
                        // As in InitCards, the extra 15-unit spacing follows the number of comma
                        // fields in the group, not the number of tiles.
                        if (strArray2.Length == 4)
                        {
                            num10 = (x + num11) + num8;
                        }
                        else
                        {
                            num10 = x + num11;
                        }
                    }
                    else if (strArray2.Length == 4)
                    {
                        obj6.transform.localPosition = new Vector3((num10 + num9) + num8, num5, 0f);
                        num10 = ((num10 + num9) + num11) + (num8 * 2);
                    }
                    else
                    {
                        obj6.transform.localPosition = new Vector3(num10 + num9, num5, 0f);
                        num10 = (num10 + num9) + num11;
                    }
                }
                else
                {
                    List<string> list2 = new List<string>(strArray2);
                    list2.Remove(this.gProxy.CurInfo.CurCard);
                    for (int num16 = 1; num16 <= list2.Count; num16++)
                    {
                        dictionary[Convert.ToString(num13 + num16)].spriteName = list2[num16 - 1];
                    }
                }
            }
            dictionary["14"].spriteName = this.gProxy.CurInfo.CurCard;
            UILabel label5 = base._panelNormal.Find("bg_right/Label").GetComponent<UILabel>();
            // This score text is set even though bg_right is hidden on the next lines.
            // SetShareFanData sets the same text on the chosen grid.
            label5.text = "kld  " + this.gProxy.Scores[0];
            base._panelNormal.Find("bg_left").gameObject.SetActive(false);
            base._panelNormal.Find("bg_right").gameObject.SetActive(false);
            base._panelNormal.Find("Grid").gameObject.SetActive(false);
            // The grid and item prefab follow gProxy.Fans.Count: 1–3 use Grid3, 4–6 Grid6 (both
            // with item3_6), 7–9 Grid9, 10–12 Grid12, 13–15 Grid15, and both 0 and 16 or more fall
            // through to Grid20.
            int num17 = this.gProxy.Fans.Count;
            GameObject obj7 = base._panelNormal.Find("Grid3").gameObject;
            GameObject obj8 = base._panelNormal.Find("Grid6").gameObject;
            GameObject obj9 = base._panelNormal.Find("Grid9").gameObject;
            GameObject obj10 = base._panelNormal.Find("Grid12").gameObject;
            GameObject obj11 = base._panelNormal.Find("Grid15").gameObject;
            GameObject obj12 = base._panelNormal.Find("Grid20").gameObject;
            obj7.SetActive(false);
            obj8.SetActive(false);
            obj9.SetActive(false);
            obj10.SetActive(false);
            obj11.SetActive(false);
            obj12.SetActive(false);
            GameObject item3_ = base._panelNormal.Find("item3_6").gameObject;
            GameObject gItem = base._panelNormal.Find("item9").gameObject;
            GameObject obj15 = base._panelNormal.Find("item12").gameObject;
            GameObject obj16 = base._panelNormal.Find("item15").gameObject;
            GameObject obj17 = base._panelNormal.Find("item20").gameObject;
            item3_.SetActive(false);
            gItem.SetActive(false);
            obj15.SetActive(false);
            obj16.SetActive(false);
            obj17.SetActive(false);
            if ((num17 > 0) && (num17 < 4))
            {
                this.SetShareFanData(obj7, item3_);
            }
            else if ((num17 > 3) && (num17 < 7))
            {
                this.SetShareFanData(obj8, item3_);
            }
            else if ((num17 > 6) && (num17 < 10))
            {
                this.SetShareFanData(obj9, gItem);
            }
            else if ((num17 > 9) && (num17 < 13))
            {
                this.SetShareFanData(obj10, obj15);
            }
            else if ((num17 > 12) && (num17 < 0x10))
            {
                this.SetShareFanData(obj11, obj16);
            }
            else
            {
                this.SetShareFanData(obj12, obj17);
            }
            base.InitRoleInfo(base._panelNormal.Find("Container_photo"));
        }

        /// <summary>
        /// Returns the fan and card panels to their pre-animation state. It destroys items
        /// instantiated into the centre slots, hides every centre layout and the fan panel, and
        /// turns the fan panel's children off except title, background and space. It also hides the
        /// card panel, its koucard row and slot 14.
        /// </summary>
        protected override void ResetFan()
        {
            this.HideChild(base._center12);
            this.HideChild(base._center15);
            this.HideChild(base._center18);
            this.HideChild(base._center21);
            base._center12.gameObject.SetActive(false);
            base._center15.gameObject.SetActive(false);
            base._center18.gameObject.SetActive(false);
            base._center21.gameObject.SetActive(false);
            base._panelfan.gameObject.SetActive(false);
            // Iterating a Transform visits its direct children only, so deeper objects keep their
            // own active flags.
            foreach (Transform current in base._panelfan)
            {
                if ((current.name.Equals("title") || current.name.Equals("background")) || current.name.Equals("space"))
                {
                    current.gameObject.SetActive(true);
                }
                else
                {
                    current.gameObject.SetActive(false);
                }
            }
            base._panelCard.gameObject.SetActive(false);
            base._panelCard.transform.Find("koucard").gameObject.SetActive(false);
            base._panelCard.Find("card/14").gameObject.SetActive(false);
        }

        /// <summary>
        /// Entry point for showing the settlement. It first hides every panel and the give-up
        /// button, then branches on CurInfo: not initialised goes to ShowEnd, no winner and no
        /// loser shows scores only, and anything else shows the full fan, card and score sequence.
        /// </summary>
        public override void ShowUI()
        {
            this.SetGiveUpButtonState(false);
            base._panelfan.gameObject.SetActive(false);
            base._panelfen.gameObject.SetActive(false);
            base._panelNormal.gameObject.SetActive(false);
            base._panelShare.gameObject.SetActive(false);
            base._panelLiu.gameObject.SetActive(false);
            base._panelCard.gameObject.SetActive(false);
            base._view.SetActive(true);
            if (!base.gProxy.CurInfo.IsInit)
            {
                base.ShowEnd();
            }
            else if ((base.gProxy.CurInfo.WinSite == -1) && (base.gProxy.CurInfo.LoseSite == -1))
            {
                // A drawn round shows no fan or card panel. WaitForEffect then hands off to the
                // friend-room draw view or the next callback.
                base.ToggleFenBg(false);
                this.InitScore();
                base._panelfan.gameObject.SetActive(false);
                base._panelCard.gameObject.SetActive(false);
                this.WaitForEffect();
            }
            else
            {
                // The winner label reads "胡牌者" when there is a discarder. If LoseSite is -1 it is
                // rewritten as "自摸者", and the loser label is cleared.
                UILabel component = base._panelfan.Find("Label_win").GetComponent<UILabel>();
                if (base.gProxy.CurInfo.WinSite != -1)
                {
                    RALREVANPlayerSite site = (RALREVANPlayerSite) base.gProxy.CurInfo.WinSite;
                    string username = base.gProxy.Players[site].username;
                    component.text = "胡牌者：" + username;
                }
                UILabel label2 = base._panelfan.Find("Label_lose").GetComponent<UILabel>();
                if (base.gProxy.CurInfo.LoseSite != -1)
                {
                    RALREVANPlayerSite site2 = (RALREVANPlayerSite) base.gProxy.CurInfo.LoseSite;
                    string str2 = base.gProxy.Players[site2].username;
                    label2.text = "放炮者：" + str2;
                }
                else
                {
                    label2.text = string.Empty;
                    RALREVANPlayerSite site3 = (RALREVANPlayerSite) base.gProxy.CurInfo.WinSite;
                    string str3 = base.gProxy.Players[site3].username;
                    component.text = "自摸者：" + str3;
                }
                // Fans run before cards and scores, because InitFans resets the fan and card
                // panels.
                this.InitFans();
                this.InitCards();
                ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.SettlementTitleCardShape);
                this.InitScore();
                // The fan panel is shown and the score panel kept hidden. The score panel is
                // revealed later by the animation callbacks wired in InitAnimationEvent.
                base._panelfan.gameObject.SetActive(true);
                base._panelfen.gameObject.SetActive(false);
                base._panelfen.Find("Container_friend").gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// One-time setup. It caches the proxies, calls InitUI, finds the panels and buttons and
        /// wires their callbacks, builds the slot map and templates for the card panel, records
        /// each seat's score transform and start position, and binds the animation events. Every
        /// other method reads these fields, so this must run before ShowUI.
        /// </summary>
        public override void Prog_InitView()
        {
            // _yanShanProxy and gProxy are both taken from the "MahjongGameProxy" registration,
            // cast to different types. A failed cast leaves that field null.
            this._yanShanProxy = GameFacade.Instance.RetrieveProxy("MahjongGameProxy") as RALREVANYanShanMajongPController;
            this._tScore = new Dictionary<RALREVANPlayerSite, Transform>();
            this._tPosition = new Dictionary<RALREVANPlayerSite, Vector3>();
            this.pProxy = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
            this.gProxy = GameFacade.Instance.RetrieveProxy("MahjongGameProxy") as ZalvaFenGamePController;
            this.proxy = GameFacade.Instance.RetrieveProxy("GameProxy") as RALREVANGamePController;
            // InitUI runs before any lookup under _panelfan, _panelfen or _panelCard, which are
            // read from the next lines on.
            this.InitUI();
            base._panelLiu = base._view.transform.Find("Panel_liu");
            base._panelNormal = base._view.transform.Find("Panel_share_normal");
            base._panelShare = base._view.transform.Find("Panel_share");
            UILabel label = base._panelfen.Find("0/Label_gold").GetComponent<UILabel>();
            label.text = string.Empty;
            base.BtnGoon = base._view.transform.Find("Panel_common/btn_goon").gameObject;
            UILabel uILabel = base.BtnGoon.transform.Find("Label").GetComponent<UILabel>();
            uILabel.SetAnchor(base.BtnGoon.transform);
            EffectButtonEvent event2 = EffectButtonEvent.Get(base.BtnGoon);
            event2.IsPressTruePlaySound = false;
            event2.SetTarget(base.BtnGoon, base.BtnGoon);
            event2.SetPlayTweenFinishCallBackWithObj(new ButtonEvent.VoidDelegatePressFinish(this.Continue));
            base.BtnGoon.SetActive(false);
            base.BtnReturn = base._view.transform.Find("Panel_common/btn_return").gameObject;
            UILabel label2 = base.BtnReturn.transform.Find("Label").GetComponent<UILabel>();
            label2.SetAnchor(base.BtnReturn.transform);
            EffectButtonEvent event3 = EffectButtonEvent.Get(base.BtnReturn);
            event3.IsPressTruePlaySound = false;
            event3.SetTarget(base.BtnReturn, base.BtnReturn);
            event3.SetPlayTweenFinishCallBackWithObj(new ButtonEvent.VoidDelegatePressFinish(this.BackHall));
            base.BtnReturn.gameObject.SetActive(false);
            // Slot names come from the children of card (such as "1" to "14"), and each maps to
            // its first child's sprite. InitCards and ResetFan look slots up by these names.
            base._cards = new Dictionary<string, UISprite>();
            foreach (Transform current in base._panelCard.Find("card"))
            {
                this._cards.Add(current.name, current.GetChild(0).GetComponent<UISprite>());
            }
            base._downGroup = base._panelCard.Find("down").gameObject;
            base._threeCard = base._panelCard.Find("3card").gameObject;
            base._threeCard_bian = base._panelCard.Find("3card_bian").gameObject;
            base._fourCard = base._panelCard.Find("4card").gameObject;
            // Only the first "background" child that has children gets its inner sprite anchored
            // to the fan panel.
            foreach (Transform current2 in base._panelfan)
            {
                if (current2.name.Equals("background") && (current2.childCount != 0))
                {
                    current2.Find("background").GetComponent<UISprite>().SetAnchor(base._panelfan.gameObject, 0, 0, 0, 0);
                    break;
                }
            }
            base._itemZm = base._panelfan.Find("item_zimo").gameObject;
            base._center12 = base._panelfan.Find("center12");
            base._center15 = base._panelfan.Find("center15");
            base._center18 = base._panelfan.Find("center18");
            base._center21 = base._panelfan.Find("center21");
            base._center12.gameObject.SetActive(false);
            base._center15.gameObject.SetActive(false);
            base._center18.gameObject.SetActive(false);
            base._center21.gameObject.SetActive(false);
            base._center = base._center12;
            // Each seat's score block is the child of _panelfen named after the seat's numeric
            // value. Every enum value needs a matching child, or item is null on the next line.
            foreach (RALREVANPlayerSite current3 in Enum.GetValues(typeof(RALREVANPlayerSite)))
            {
                int num = (int) current3;
                Transform item = base._panelfen.Find(num.ToString());
                this._tScore.Add(current3, item);
                this._tPosition.Add(current3, item.localPosition);
            }
            // Animation events are bound only after all panel fields above are assigned, since the
            // bindings look up objects under them.
            this.InitAnimationEvent();
            base._panelfenBg = base._panelfen.transform.Find("background");
            base._panelfenBg.Find("bg").GetComponent<UISprite>().SetAnchor(base._panelfen.gameObject, 0, 0, 0, 0);
            // Fan-panel share and save buttons route to NormalShare, while share-panel buttons
            // (including exit) route to ClickShare.
            GameObject wxbtn = base._panelfan.Find("Container_share/btn_wx").gameObject;
            EffectButtonEvent.SetButtonCallBack(wxbtn, true, new ButtonEvent.VoidDelegatePressFinish(this.NormalShare), false);
            GameObject pyqbtn = base._panelfan.Find("Container_share/btn_pyq").gameObject;
            EffectButtonEvent.SetButtonCallBack(pyqbtn, true, new ButtonEvent.VoidDelegatePressFinish(this.NormalShare), false);
            GameObject btnWx2 = base._panelShare.Find("Container_share/btn_wx").gameObject;
            EffectButtonEvent.SetButtonCallBack(btnWx2, true, new ButtonEvent.VoidDelegatePressFinish(this.ClickShare), false);
            GameObject btnPyq2 = base._panelShare.Find("Container_share/btn_pyq").gameObject;
            EffectButtonEvent.SetButtonCallBack(btnPyq2, true, new ButtonEvent.VoidDelegatePressFinish(this.ClickShare), false);
            GameObject btnSave = base._panelShare.Find("Container_share/btn_save").gameObject;
            EffectButtonEvent.SetButtonCallBack(btnSave, true, new ButtonEvent.VoidDelegatePressFinish(this.ClickShare), false);
            GameObject btnSavepc2 = base._panelShare.Find("Container_share/btn_savepc").gameObject;
            EffectButtonEvent.SetButtonCallBack(btnSavepc2, true, new ButtonEvent.VoidDelegatePressFinish(this.ClickShare), false);
            GameObject btnExit = base._panelShare.Find("Container_share/btn_exit").gameObject;
            EffectButtonEvent.SetButtonCallBack(btnExit, true, new ButtonEvent.VoidDelegatePressFinish(this.ClickShare), false);
            GameObject btnSave2 = base._panelfan.Find("Container_save/btn_save").gameObject;
            EffectButtonEvent.SetButtonCallBack(btnSave2, true, new ButtonEvent.VoidDelegatePressFinish(this.NormalShare), false);
            GameObject btnSavepc1 = base._panelfan.Find("Container_save/btn_savepc").gameObject;
            EffectButtonEvent.SetButtonCallBack(btnSavepc1, true, new ButtonEvent.VoidDelegatePressFinish(this.NormalShare), false);
            this._myInfo = base._panelfen.Find("Container_normal");
            this._myInfo.gameObject.SetActive(false);
            this._myInfo.Find("icon_huafei").GetComponent<UITexture>().mainTexture = RALREVANTextureResManager.Instance.GetCurTextureByName("common_01");
            base._panelfen.Find("Label_fengding").gameObject.SetActive(false);
            // The QR code texture is generated once from the server config entry with key
            // 100100025.
            this._code = Main.instance.Texture2dQrCode(RALREVANAssetsManager.Instance.SvrConfig[100100025u].url);
            this.fgiveup = base._panelfen.Find("Container_friend/btn_giveup").gameObject;
            EffectButtonEvent.SetButtonCallBack(this.fgiveup, false, new ButtonEvent.VoidDelegatePressFinish(this.ClickGiveUp), false);
            GameObject btnready = base._panelfen.Find("Container_friend/btn_ready").gameObject;
            EffectButtonEvent.SetButtonCallBack(btnready, false, new ButtonEvent.VoidDelegatePressFinish(this.ClickReady), false);
            this._lbGiveUp = this.fgiveup.transform.Find("Label").GetComponent<UILabel>();
            this._defaulticon = base._view.transform.Find("default_icon").GetComponent<UITexture>().mainTexture;
            // Runs last so its fixed positions are the final ones for these buttons.
            this.ShareBtnPosition();
        }

        /// <summary>
        /// Finishes a round shown without the fan sequence. It hides the draw panel and every
        /// centre layout with its slots, clears SettlementPlaying, then either shows the
        /// friend-room draw view or invokes next when one is set.
        /// </summary>
        protected override void WaitForEffect()
        {
            base._panelLiu.gameObject.SetActive(false);
            int childCount = base._center12.childCount;
            for (int i = 0; i < childCount; i++)
            {
                base._center12.GetChild(i).gameObject.SetActive(false);
            }
            childCount = base._center15.childCount;
            for (int j = 0; j < childCount; j++)
            {
                base._center15.GetChild(j).gameObject.SetActive(false);
            }
            childCount = base._center18.childCount;
            for (int k = 0; k < childCount; k++)
            {
                base._center18.GetChild(k).gameObject.SetActive(false);
            }
            childCount = base._center21.childCount;
            for (int m = 0; m < childCount; m++)
            {
                base._center21.GetChild(m).gameObject.SetActive(false);
            }
            base._center12.gameObject.SetActive(false);
            base._center15.gameObject.SetActive(false);
            base._center18.gameObject.SetActive(false);
            base._center21.gameObject.SetActive(false);
            // SettlementPlaying is cleared before handing off, so whatever runs next sees the
            // settlement as finished.
            this.gProxy.SettlementPlaying = false;
            this.gRoom = GameClient.GetCurGameRoom();
            // Friend rooms take priority. next is only called outside friend rooms, and only when
            // it is not null.
            if ((this.gRoom != null) && (this.gRoom.room_Type == (int)RALREVANGameRoomType.Friend))
            {
                this.ShowFriendLiuJu();
            }
            else if (this.next != null)
            {
                this.next();
            }
        }

        /// <summary>
        /// Walks each slot under par and destroys the objects placed under it with
        /// NGUITools.DestroyImmediate, leaving the slot transforms in place for reuse by AddChild.
        /// </summary>
        private void HideChild(Transform par)
        {
            int childCount = par.childCount;
            for (int i = 0; i < childCount; i++)
            {
                Transform child = par.GetChild(i);
                for (int j = 0; j < child.childCount; j++)
                {
                    NGUITools.DestroyImmediate(child.GetChild(j).gameObject);
                }
            }
        }

        /// <summary>
        /// Fills a share-panel fan grid. It clears the grid's item slots, instantiates gItem into
        /// "item0", "item1", … in the order of gProxy.Fans, sets name and value labels (value via
        /// text id "160047"), then shows the score and activates the grid.
        /// </summary>
        private void SetShareFanData(GameObject tgird, GameObject gItem)
        {
            this.HideChild(tgird.transform.Find("item"));
            int num = 0;
            base._panelNormal.Find("item").gameObject.SetActive(false);
            foreach (string current in this.gProxy.Fans.Keys)
            {
                // When fans outnumber slots, the method returns right away, leaving the grid's
                // score label unset and the grid inactive.
                if (num > (tgird.transform.Find("item").childCount - 1))
                {
                    return;
                }
                GameObject obj2 = NGUITools.AddChild(tgird.transform.Find("item").Find("item" + num).gameObject, gItem);
                string[] strArray = current.Split(new char[] { ' ' });
                obj2.transform.Find("Label_name").GetComponent<UILabel>().text = strArray[0];
                obj2.transform.Find("Label_fan").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("160047", this.gProxy.Fans[current]);
                obj2.transform.gameObject.SetActive(true);
                num++;
            }
            // The score text uses Scores[0], the same value InitShareNormal writes into bg_right.
            UILabel label = tgird.transform.Find("bg/bg_right/Label").GetComponent<UILabel>();
            label.text = "kld  " + this.gProxy.Scores[0];
            tgird.SetActive(true);
        }
    }
}
