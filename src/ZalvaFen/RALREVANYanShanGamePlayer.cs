/*
 * Renders one seat's mahjong pieces for a game variant with kou cards, on top of the base player's
 * hand, discards and down groups. The constructor builds three rows of slot transforms under the
 * seat's hand node: hand slots, face-up kou slots and concealed kou slots. Later methods only
 * show, hide, re-skin and re-shadow those slots. Dealing reveals hand slots in timed batches of up
 * to four, chained through CoroutineManager callbacks that share reSendstartIndex; a later
 * EffectCard call runs the kou reveal chain instead. UpdateCards rebuilds the table from
 * _donwCards, _kouCards and _handcards, and the same-card tip methods collect matching kou pieces
 * and save their materials so the tip can be undone.
 */
using UnityEngine;
using BririBex;
using System.Collections.Generic;
namespace ZalvaFen
{
    /// <summary>
    /// Fills and reads base-class state (_scards, _donwCards, _kouCards, _handcards, _effectCount)
    /// and overrides its display hooks for this variant.
    /// </summary>
    public class RALREVANYanShanGamePlayer : RALREVANGamePlayer
    {
        //盐山
        private RALREVANYanShanMajongPController _yanShanProxy;
        //扣牌发牌索引
        private int kouPaiSendindex = 0;
        //前一位的index
        private int kouSendpreIndex = 0;
        //是否发牌完成
        private bool isSendCardfinsh = false;
        //游戏中重连比发牌多一个索引
        private int reSendstartIndex = 0;
        //扣牌数据
        protected List<Transform> _kouScards;
        protected GameObject _mahjongKou;
        /// <summary>
        /// Slots for concealed kou cards drawn with a back material; in UpdateCards each slot index
        /// fills either this row or _kouScards, never both.
        /// </summary>
        protected List<Transform> _ankouScards;
        protected GameObject _mahjongAnKou;
        //扣牌解决牌重复问题
        protected List<GameObject> sameKoupais = new List<GameObject>();
        /// <summary>
        /// Materials of sameKoupais captured before tinting, at matching indices, so
        /// SetSameCardTip(false) can put each one back.
        /// </summary>
        protected Material[] sameKoupaiMats;
        /// <summary>
        /// Active face-up kou slots matching the tipped card, filled by GetSameHandKouPai.
        /// </summary>
        protected List<GameObject> sameHandKoupais = new List<GameObject>();
        /// <summary>
        /// Original materials of sameHandKoupais at matching indices, used to undo the tip.
        /// </summary>
        protected Material[] sameHandKoupaiMats;

        /// <summary>
        /// Kou card strings that PlayFlopEffect shows when the proxy reports IsAnKou; when this is
        /// null or empty, PlayFlopEffect adds nothing.
        /// </summary>
        public string[] kouCardData;
        public RALREVANYanShanGamePlayer()
        {

        }

        /// <summary>
        /// Builds the seat's scene objects from prefabs: the hand animation models, the three slot
        /// rows and the discard container.
        /// </summary>
        public RALREVANYanShanGamePlayer(UnityEngine.Transform root, UnityEngine.GameObject left, UnityEngine.GameObject right, UnityEngine.GameObject mj, UnityEngine.GameObject dis, int[] alist)
        {
            _root = root;
            // The seat index is parsed from the root's name, so that name must be an integer
            // string; the index also selects from bgName and zaName.
            _site = System.Convert.ToInt32(_root.name);
            _yanShanProxy = BririBex.GameFacade.Instance.RetrieveProxy("MahjongGameProxy") as RALREVANYanShanMajongPController;
            this.strBg = bgName[_site];
            this.strZaBg = zaName[_site];

            // Seats 0 and 2 use the horizontal capacity, the others the vertical one.
            if (_root.name.Equals("0")||_root.name.Equals("2"))
            {
                MaxCount = BririBex.RALREVANConstant.HORIZONTAL;
            }
            else
            {
                MaxCount = BririBex.RALREVANConstant.VERTICAL;
            }

			//ChangeDownPositon
			Transform down = _root.Find ("down");

			// Moves the down-group anchor to a fixed per-seat offset and keeps the other two axes;
			// a seat outside 0 to 3 leaves it where it is.
			switch (_site)
			{
			case 0:
				down.localPosition = new Vector3 (down.localPosition.x, down.localPosition.y, 1.77f);
				break;
			case 1:
				down.localPosition = new Vector3 (0.6f, down.localPosition.y, down.localPosition.z);
				break;
			case 2:
				down.localPosition = new Vector3 (down.localPosition.x, down.localPosition.y, -2.43f);
				break;
			case 3:
				down.localPosition = new Vector3 (-0.6f, down.localPosition.y, down.localPosition.z);
				break;
			}
            _leftHand = NGUITools.AddChild(_root.Find("hand").gameObject, left);
            _rightHand = NGUITools.AddChild(_root.Find("hand").gameObject, right);
            _mahjong = NGUITools.AddChild(_root.Find("hand").gameObject, mj);
            // A second copy of the hand prefab serves as the face-up kou row, shifted 0.4 along x
            // from the hand row.
            _mahjongKou = NGUITools.AddChild(_root.Find("hand").gameObject, mj);
            _mahjongKou.name = "mahjong_kou";
            _mahjongKou.transform.localPosition = new Vector3(0.4f, 0f, 0f);
			_mahjongKou.SetActive (true);

            // The concealed kou row comes from the MJ_skin_kou sibling of the hand prefab, so mj
            // must have a parent holding that child.
            _mahjongAnKou = NGUITools.AddChild(_root.Find("hand").gameObject, mj.transform.parent.Find("MJ_skin_kou").gameObject);
            _mahjongAnKou.name = "mahjong_ankou";
            _mahjongAnKou.transform.localPosition = new Vector3(0.4f, 0f, 0f);
			_mahjongAnKou.SetActive (true);

            // Can run before the slot lists exist because it walks the two kou rows' children
            // directly.
            SetKouMajong();
            _scards = new List<Transform>();
            foreach (Transform item in _mahjong.transform)
            {
                item.gameObject.SetActive(false);
                item.GetComponent<Renderer>().material = RALREVANGameManage.Instance.GetNormalMaterial(strBg);
                _scards.Add(item);
            }
            // Reversing makes slot 0 the last child in hierarchy order; every index used below
            // (start index, kou index, MAXCOUNT checks) counts in this reversed order.
            _scards.Reverse();

            _kouScards = new List<Transform>();
            foreach (Transform item in _mahjongKou.transform)
            {
                item.gameObject.SetActive(false);
                item.GetComponent<Renderer>().material = RALREVANGameManage.Instance.GetNormalMaterial(strBg);
                _kouScards.Add(item);
            }
            _kouScards.Reverse();

            _ankouScards = new List<Transform>();
            foreach (Transform item in _mahjongAnKou.transform)
            {
                item.gameObject.SetActive(false);
                item.GetComponent<Renderer>().material = RALREVANGameManage.Instance.GetNormalMaterial(strBg);
                _ankouScards.Add(item);
            }
            _ankouScards.Reverse();

            _discard = NGUITools.AddChild(_root.Find("discard").gameObject, dis);

            _actionList = alist;

            _discards = new Dictionary<int, List<UnityEngine.GameObject>>();

            _donwCards = new List<RALREVANShowCardInfo>();
            _kouCards = new List<RALREVANShowCardInfo>();

            _lastCard = null;
        }

        /// <summary>
        /// Clears any earlier tip, then collects every piece matching card from the discards, down
        /// groups, kou groups and kou slots, and tints them all with that card's tip material.
        /// </summary>
        public override void ShowSameCardTip(string card)
        {
            HideSameCardTip();
            Material tipMaterial = RALREVANGameManage.Instance.GetTipMaterial(card);

            GetSameDiscard(card);
            GetSameDowncard(card);
            GetSameKouPai(card);
            GetSameHandKouPai(card);
            SetSameCardTip(tipMaterial, true);
            sameCard = card;
        }

        /// <summary>
        /// On true, each collected kou piece gets GetMaterial(current, m, true); on false, it gets
        /// back the material saved at the same index. The saved arrays must therefore still line up
        /// with the lists when the tip is removed.
        /// </summary>
        public override void SetSameCardTip(Material m, bool state)
        {
            base.SetSameCardTip(m, state);
            for (int i = 0; i < sameKoupais.Count; i++)
            {
                // Null entries are skipped both when tinting and when restoring.
                if (sameKoupais[i] != null)
                {
                    if (state)
                    {
                        sameKoupais[i].GetComponent<Renderer>().sharedMaterial = GetMaterial(sameKoupais[i].GetComponent<Renderer>().sharedMaterial, m, state);
                    }
                    else
                    {
                        sameKoupais[i].GetComponent<Renderer>().sharedMaterial = sameKoupaiMats[i];
                    }
                }
            }
            for (int i = 0; i < sameHandKoupais.Count; i++)
            {
                if (sameHandKoupais[i] != null)
                {
                    if (state)
                    {
                        sameHandKoupais[i].GetComponent<Renderer>().sharedMaterial = GetMaterial(sameHandKoupais[i].GetComponent<Renderer>().sharedMaterial, m, state);
                    }
                    else
                    {
                        sameHandKoupais[i].GetComponent<Renderer>().sharedMaterial = sameHandKoupaiMats[i];
                    }
                }
            }
        }

        /// <summary>
        /// After clearing, the loops in SetSameCardTip run zero times, so the nulled material
        /// arrays are never read.
        /// </summary>
        public override void ClearSameCardTipData()
        {
            base.ClearSameCardTipData();
            sameKoupais.Clear();
            sameKoupaiMats = null;
            sameHandKoupais.Clear();
            sameHandKoupaiMats = null;
        }

        /// <summary>
        /// Returns at once for seat 0 and leaves sameKoupais and its materials from any earlier
        /// call. Otherwise the list is emptied and each kou group is handed the shared list to add
        /// its matching pieces.
        /// </summary>
        public void GetSameKouPai(string card)
        {
            if (_site == 0)
            {
                return;
            }
            sameKoupais.Clear();
            for (int i = 0; i < _kouCards.Count; i++)
            {
                RALREVANShowCardInfo info = _kouCards[i];
                info.GetCard(card, sameKoupais);
            }
            // This snapshot is taken before SetSameCardTip tints anything, so it holds the
            // originals to restore.
            sameKoupaiMats = new Material[sameKoupais.Count];
            for (int i = 0; i < sameKoupais.Count; i++)
            {
                if (sameKoupais[i] != null)
                {
                    sameKoupaiMats[i] = sameKoupais[i].GetComponent<Renderer>().sharedMaterial;
                }
            }
        }

        /// <summary>
        /// Scans only active face-up kou slots; concealed slots in _ankouScards are never checked.
        /// The match is a substring test on the material name, so a card string contained in
        /// another material's name also matches.
        /// </summary>
        public void GetSameHandKouPai(string card)
        {
            if (_site == 0)
            {
                return;
            }
            if (_kouScards == null)
            {
                return;
            }
            sameHandKoupais.Clear();
            for (int i = 0; i < _kouScards.Count; i++)
            {
                if (_kouScards[i].gameObject.activeSelf)
                {
                    Transform prefab = _kouScards[i];
                    if (prefab.GetComponent<Renderer>().sharedMaterial.name.Contains(card))
                    {
                        sameHandKoupais.Add(prefab.gameObject);
                    }
                }
            }
            sameHandKoupaiMats = new Material[sameHandKoupais.Count];
            for (int i = 0; i < sameHandKoupais.Count; i++)
            {
                if (sameHandKoupais[i] != null)
                {
                    sameHandKoupaiMats[i] = sameHandKoupais[i].GetComponent<Renderer>().sharedMaterial;
                }
            }
        }
        /// <summary>
        /// Resets the kou rows before a refill. Each face-up kou slot is moved to a fixed height
        /// and depth with x kept, then rotated to exactly 180 degrees about x, which replaces any
        /// earlier rotation, and hidden. Concealed slots are only hidden.
        /// </summary>
        public override void SetKouMajong()
        {
            for (int i = 0; i < _mahjongKou.transform.childCount; i++)
            {
                Transform item = _mahjongKou.transform.GetChild(i);

                item.localPosition = new Vector3(item.localPosition.x, 4.869997f, 6.375f);

                Quaternion quaternion = item.localRotation;
                quaternion.eulerAngles = new Vector3(180, 0, 0);
                item.localRotation = quaternion;
                item.gameObject.SetActive(false);
            }


            for (int i = 0; i < _mahjongAnKou.transform.childCount; i++)
            {
                Transform item = _mahjongAnKou.transform.GetChild(i);
                item.gameObject.SetActive(false);
            }

        }

        /// <summary>
        /// Prepares for a new deal; kouSendpreIndex is left alone because WaitForEffectStart
        /// recomputes it.
        /// </summary>
        public override void ReSetIndexInfo()
        {
            kouPaiSendindex = 0; //扣牌发牌索引
            isSendCardfinsh = false; //是否发牌完成
            reSendstartIndex = 0; //游戏中重连比发牌多一个索引
        }

        /// <summary>
        /// The previous-index argument is ignored.
        /// </summary>
        public override void SinglePlayerEffectCard(int count, int preindex)
        {
            SinglePlayerEffectCard(count);
        }

        /// <summary>
        /// A count of zero hides the whole hand row; otherwise every slot is hidden and its shadow
        /// refreshed before the reveal.
        /// </summary>
        public override void SinglePlayerEffectCard(int count)
        {
            if (count == 0)
            {
                _mahjong.SetActive(false);
                return;
            }
            if (!_mahjong.activeSelf)
            {
                _mahjong.SetActive(true);
            }
            for (int i = 0; i < _scards.Count; i++)
            {
                _scards[i].gameObject.SetActive(false);
                this.RefreshHandCardShadow(i);
            }
            _effectCount = count;
            this.WaitForEffectStart();
        }

        /// <summary>
        /// Shows count slots at once, starting after this seat's down cards. Example: 3 down cards
        /// and a count of 11 give end 14 and show slots 3 to 13; a count of 12 gives end 15, which
        /// is over 14, so end falls back to the start and no slot is shown.
        /// </summary>
        private void WaitForEffectStart()
        {
            kouSendpreIndex = _yanShanProxy.GetDownCardsCount((BririBex.RALREVANPlayerSite)_site);
            int cnt = _effectCount;
            int end = kouSendpreIndex+cnt;
            kouPaiSendindex = kouSendpreIndex;
            if (end > 14)
            {
                end = kouSendpreIndex;
            }
            for (int i = kouSendpreIndex; i < end; i++)
            {
                this._scards[i].gameObject.SetActive(true);
                this.RefreshHandCardShadow(i);
            }
        }

        /// <summary>
        /// The first call after ReSetIndexInfo deals the hand. Every later call only schedules the
        /// kou material sequence 0.15 s ahead, and only when HandKouCards has entries, then
        /// returns.
        /// </summary>
        public override void EffectCard(BririBex.RALREVANPlayerSite site, int count)
        {
            if (isSendCardfinsh)
            {
                if (HandKouCards != null && HandKouCards.Length > 0)
                {
                    BririBex.CoroutineManager.Instance.Play(0.15f, this.WaitForKouPaiBgEffectFinish);
                }
                
                return;
            }

            if (count == 0)
            {
                _mahjong.SetActive(false);
                return;
            }
            if (!_mahjong.activeSelf)
            {
                _mahjong.SetActive(true);
            }
            _effectCount = count;

            for (int i = 0; i < _scards.Count; i++)
            {
                _scards[i].gameObject.SetActive(false);
                this.RefreshHandCardShadow(i);
            }
            
            this.WaitForEffect(site);
            // Set as soon as WaitForEffect returns, while the later reveal steps still run on
            // their timers.
            isSendCardfinsh = true;
        }

        /// <summary>
        /// First of four staged reveal steps chained through CoroutineManager with 0.15 s gaps.
        /// Each step shows the slots of its band from reSendstartIndex and schedules the next step,
        /// or calls it at once when the index is already past the band.
        /// </summary>
        private void WaitForEffect(BririBex.RALREVANPlayerSite site)
        {
            // The starting slot is this seat's down-card count, so bands already covered by down
            // cards are skipped without delay.
            reSendstartIndex = _yanShanProxy.GetDownCardsCount(site);
            if (reSendstartIndex>=0&&reSendstartIndex<4)
            {
                // The for counter only bounds the passes, and the inner band test stops reveals at
                // slot 3. Example: a start of 1 shows slots 1, 2 and 3 and leaves the index at 4.
                for (int i = reSendstartIndex; i < _scards.Count; i++)
                {
                    if (reSendstartIndex >= 0 && reSendstartIndex < 4)
                    {
                        Debug.Log("_scards[reSendstartIndex].name:" + _scards[reSendstartIndex].name );
                        _scards[reSendstartIndex].gameObject.SetActive(true);
                        this.RefreshHandCardShadow(reSendstartIndex);
                        reSendstartIndex++;
                    }
                }
                CoroutineManager.Instance.Play(0.15f, WaitForEffectStepOne, site);
            }
            else
            {
                WaitForEffectStepOne(site);
            }
        }

        /// <summary>
        /// The site arrives as object through the coroutine callback and is passed on unchanged. At
        /// least 8 slots are needed, or the chain ends here.
        /// </summary>
        private void WaitForEffectStepOne(object site)
        {
            if (_scards == null || _scards.Count < 8)
            {
                return;
            }

            // Example: an index of 4 shows slots 4 to 7, and a start of 6 shows only 6 and 7;
            // either way the index ends at 8.
            if (reSendstartIndex > 3 && reSendstartIndex < 8)
            {
                for (int i = reSendstartIndex; i < _scards.Count; i++)
                {
                    if (reSendstartIndex > 3 && reSendstartIndex < 8)
                    {
                        Debug.Log("_scards[reSendstartIndex].name:" + _scards[reSendstartIndex].name);
                        _scards[reSendstartIndex].gameObject.SetActive(true);
                        this.RefreshHandCardShadow(reSendstartIndex);
                        reSendstartIndex++;
                    }
                }
                CoroutineManager.Instance.Play(0.15f, WaitForEffectStepTwo, site);
            }
            else
            {
                WaitForEffectStepTwo(site);
            }
        }

        /// <summary>
        /// Same pattern for slots 8 to 11, needing at least 12 slots.
        /// </summary>
        private void WaitForEffectStepTwo(object site)
        {
            if (_scards == null || _scards.Count < 12)
            {
                return;
            }

            if (reSendstartIndex > 7 && reSendstartIndex < 12)
            {
                for (int i = reSendstartIndex; i < _scards.Count; i++)
                {
                    if (reSendstartIndex > 7 && reSendstartIndex < 12)
                    {
                        Debug.Log("_scards[reSendstartIndex].name:" + _scards[reSendstartIndex].name);
                        _scards[reSendstartIndex].gameObject.SetActive(true);
                        this.RefreshHandCardShadow(reSendstartIndex);
                        reSendstartIndex++;
                    }
                }
                CoroutineManager.Instance.Play(0.15f, WaitForEffectFinish, site);
            }
            else
            {
                WaitForEffectFinish(site);
            }
        }

        /// <summary>
        /// Last step; the chain stops if fewer slots exist than the requested count. The boxed site
        /// is unboxed here, so it must be a RALREVANPlayerSite.
        /// </summary>
        private void WaitForEffectFinish(object site)
        {
            if (_scards == null || _scards.Count < _effectCount)
            {
                return;
            }
            int count = 0;
            //庄家14个,闲是13个
            if (_yanShanProxy.BankerPositiion == (BririBex.RALREVANPlayerSite)site)
            {
                count = 14;
            }
            else
            {
                count = 13;
            }
            // The banker seat fills to 14 slots, the others to 13. Example: an index of 12 shows
            // slots 12 and 13 for the banker and only slot 12 for the others.
            if (reSendstartIndex > 11 && reSendstartIndex < count)
            {
                for (int i = reSendstartIndex; i < _scards.Count; i++)
                {
                    if (reSendstartIndex > 11 && reSendstartIndex < count)
                    {
                        _scards[reSendstartIndex].gameObject.SetActive(true);
                        this.RefreshHandCardShadow(reSendstartIndex);
                        reSendstartIndex++;
                    }
                }
            }
        }
        /// <summary>
        /// Runs only when the proxy reports IsMingKou. It switches each kou group to its kou
        /// background, plays the arrangement sound and fills in the card faces 0.15 s later.
        /// </summary>
        private void WaitForKouPaiBgEffectFinish()
        {
            if (_yanShanProxy.IsMingKou == false)
            {
                return;
            }
            if (KouCards.Count != 0)
            {
                for (int ix = 0; ix < KouCards.Count; ix++)
                {
                    // The as-cast needs each entry to be a RALREVANYanShanShowCardInfo; any other
                    // type gives null here.
                    RALREVANYanShanShowCardInfo st = KouCards[ix] as RALREVANYanShanShowCardInfo;
                    st.SetKouPaiBg();
                }
            }
            BririBex.ZalvaFenSoundPlay.Instance.PlayGameEffectSound(BririBex.ZalvaFenSoundPlay.EffectType.ArrangementCard);
            BririBex.CoroutineManager.Instance.Play(0.15f, WaitForKouPaiEffectFinish);
        }

        /// <summary>
        /// Faces come from HandKouCards in order through one counter shared by all groups, so it
        /// needs at least as many entries as the groups' card counts summed. Example: groups of 3
        /// and 4 cards use entries 0 to 2 and then 3 to 6.
        /// </summary>
        private void WaitForKouPaiEffectFinish()
        {
            if (KouCards.Count != 0)
            {
                int cardsindex = 0;
                for (int i = 0; i < KouCards.Count; i++)
                {
                    RALREVANYanShanShowCardInfo info = KouCards[i] as RALREVANYanShanShowCardInfo;
                    Transform down = info.Down;
                    int index = 0;
                    foreach (Transform card in down)
                    {
                        // Only children whose names contain Mahjong count as card pieces; the
                        // first info.Cards.Count of them are shown and the rest hidden.
                        if (card.name.Contains("Mahjong"))
                        {
                            if (index < info.Cards.Count)
                            {
                                // Assigning through .material gives this renderer its own material
                                // instance, so the colour calls below tint only this piece.
                                card.GetComponent<Renderer>().material = RALREVANGameManage.Instance.GetNormalMaterial(HandKouCards[cardsindex++]);
                                card.GetComponent<Renderer>().material.SetColor("_MainColor", _yanShanProxy.KouCardSgCoLor);
                                card.GetComponent<Renderer>().material.SetColor("_CustomColor", _yanShanProxy.KouCardSgCoLor);
                                Quaternion quaternion = card.localRotation;
                                // Sets z to 180 and keeps x and y.
                                quaternion.eulerAngles = new Vector3(quaternion.eulerAngles.x, quaternion.eulerAngles.y, 180f);
                                card.localRotation = quaternion;
                                card.gameObject.SetActive(true);
                            }
                            else
                            {
                                card.gameObject.SetActive(false);
                            }
                            index++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Lays out kou groups as table pieces under the seat's koupai node. Each group gets a
        /// numbered anchor, created when missing, and anchors are spaced along z by the summed
        /// Distance of the groups before them. Example: distances of 2 and 3 put the anchors at 0,
        /// 2 and 5.
        /// </summary>
        public override void UpdateOtherPlayerKouCard()
        {
            if (_kouCards.Count != 0)
            {
                float distance = 0f;
                Transform koupai = _root.Find("koupai");
                for (int i = 0; i < _kouCards.Count; i++)
                {
                    Transform pos = koupai.Find(i.ToString());
                    if (pos == null)
                    {
                        GameObject game = new GameObject();
                        pos = game.transform;
                        pos.parent = koupai;
                        pos.name = i.ToString();
                        pos.localScale = Vector3.one;
                        pos.localRotation = Quaternion.identity;
                    }
                    _kouCards[i].Down.parent = pos;
                    pos.localPosition = new Vector3(0, 0, distance);
                    _kouCards[i].Down.localScale = Vector3.one;
                    _kouCards[i].Down.localRotation = Quaternion.identity;
                    // Only the newest group plays the arrival effect, starting from a fixed
                    // offset; clearing the flag makes later refreshes place it at its anchor.
                    if (i == _kouCards.Count - 1 && _PlayDownCardEffect)
                    {
                        _kouCards[i].Down.localPosition = new Vector3(-0.5855f, 0f, -5.4663f);
                        _kouCards[i].Down.gameObject.SetActive(false);
                        _kouCards[_kouCards.Count - 1].PlayEffect();
                        _PlayDownCardEffect = false;
                        _kouCards[i].Down.gameObject.SetActive(true);
                    }
                    else
                    {
                        _kouCards[i].Down.localPosition = Vector3.zero;
                        _kouCards[i].Down.gameObject.SetActive(true);
                    }
                    // Unlike UpdateCards, this spacing is not scaled by DISTANCEFACTOR.
                    distance = distance + _kouCards[i].Distance;
                }
            }
        }

        /// <summary>
        /// Hides every slot, then shows count plain-backed slots starting at the proxy's hand start
        /// index for this seat; slots at or past MAXCOUNT are skipped. Example: a start of 3 and a
        /// count of 11 show slots 3 to 13 when MAXCOUNT is above 13.
        /// </summary>
        public override void InitCard(int count)
        {
            if (!_mahjong.activeSelf)
            {
                _mahjong.SetActive(true);
            }
            int handcardStartIndex = 0;
            handcardStartIndex = _yanShanProxy.GetHandcardStartIndex((BririBex.RALREVANPlayerSite)_site);

            if (_scards != null)
            {
                for (int i = 0; i < _scards.Count; i++)
                {
                    _scards[i].gameObject.SetActive(false);
                }
            }

            for (int i = 0; i < count; i++)
            {
                if (_scards.Count > 0 && i + handcardStartIndex < RALREVANConstant.MAXCOUNT)
                {
                    _scards[i + handcardStartIndex].GetComponent<Renderer>().material = RALREVANGameManage.Instance.GetNormalMaterial(strBg);
                    _scards[i + handcardStartIndex].gameObject.SetActive(true);
                    this.RefreshHandCardShadow(i + handcardStartIndex);
                }
            }
        }

        /// <summary>
        /// Rebuilds the seat's table. When there are down groups, they are laid out like kou groups
        /// but with spacing scaled by DISTANCEFACTOR, and kou cards go into the kou slot rows. When
        /// there are none, the kou groups are laid out under koupai instead.
        /// </summary>
        public override void UpdateCards()
        {
            int handcardStartIndex = _yanShanProxy.GetHandcardStartIndex((BririBex.RALREVANPlayerSite)_site);
            if (_donwCards.Count != 0)
            {
                float distance = 0f;
                Transform down = _root.Find("down");
                for (int i = 0; i < _donwCards.Count; i++)
                {
                    Transform pos = down.Find(i.ToString());
                    if (pos == null)
                    {
                        GameObject game = new GameObject();
                        pos = game.transform;
                        pos.parent = down;
                        pos.name = i.ToString();
                        pos.localScale = Vector3.one;
                        pos.localRotation = Quaternion.identity;
                    }
                    _donwCards[i].Down.parent = pos;
                    pos.localPosition = new Vector3(0, 0, distance);
                    _donwCards[i].Down.localScale = Vector3.one;
                    _donwCards[i].Down.localRotation = Quaternion.identity;
                    if (i == _donwCards.Count - 1 && _PlayDownCardEffect)
                    {
                        _donwCards[i].Down.localPosition = new Vector3(-0.5855f, 0f, -5.4663f);
                        _donwCards[i].Down.gameObject.SetActive(false);
                        _donwCards[_donwCards.Count - 1].PlayEffect();
                        _PlayDownCardEffect = false;
                        _donwCards[i].Down.gameObject.SetActive(true);
                    }
                    else
                    {
                        _donwCards[i].Down.localPosition = Vector3.zero;
                        _donwCards[i].Down.gameObject.SetActive(true);
                    }
                    distance = distance + _donwCards[i].Distance * BririBex.RALREVANConstant.DISTANCEFACTOR;
                }

                SetKouMajong();

                // Kou slots begin three slots per down group in. Example: 2 down groups and a kou
                // group of [A, KOUPAIDATA, B] use face-up slot 6, concealed slot 7 and face-up
                // slot 8.
                int kouindex = _donwCards.Count * 3; //扣牌开始位置
                if (_kouCards.Count != 0)
                {
                    for (int i = 0; i < _kouCards.Count; i++)
                    {
                        RALREVANYanShanShowCardInfo info = _kouCards[i] as RALREVANYanShanShowCardInfo;
                        for (int j = 0; j < info.Cards.Count; j++)
                        {
                            // KOUPAIDATA marks a concealed card. It is drawn with a back material
                            // chosen by the group's seat: MySite and Right take the _r back, the
                            // other seats the _l back.
                            if (info.Cards[j] == RALREVANConstant.KOUPAIDATA)
                            {
                                if (info.Site == RALREVANPlayerSite.MySite || info.Site == RALREVANPlayerSite.Right)
                                {
                                    _ankouScards[kouindex].GetComponent<Renderer>().material = RALREVANGameManage.Instance.GetNormalMaterial("bg_info_blue_r");
                                }
                                else
                                {
                                    _ankouScards[kouindex].GetComponent<Renderer>().material = RALREVANGameManage.Instance.GetNormalMaterial("bg_info_blue_l");
                                }
                                this.ChangeKouPaiShadow(kouindex, _ankouScards);
                                _ankouScards[kouindex++].gameObject.SetActive(true);
                            }
                            else
                            {
                                _kouScards[kouindex].GetComponent<Renderer>().material = RALREVANGameManage.Instance.GetNormalMaterial(info.Cards[j]);
                                _kouScards[kouindex].GetComponent<Renderer>().material.SetColor("_MainColor", _yanShanProxy.KouCardSgCoLor);
                                _kouScards[kouindex].GetComponent<Renderer>().material.SetColor("_CustomColor", _yanShanProxy.KouCardSgCoLor);
                                this.ChangeKouPaiShadow(kouindex, _kouScards);
                                _kouScards[kouindex++].gameObject.SetActive(true);
                            }
                        }

                    }
                }
            }
            else
            {
                UpdateOtherPlayerKouCard();
            }

            // Hides slots before the hand start index, shows the next _handcards.Length slots and
            // hides the rest. The loop runs to MAXCOUNT, so _scards needs at least that many
            // entries. Example: a start of 3 with 11 cards shows slots 3 to 13.
            if (_handcards != null)
            {
                for (int i = 0; i < RALREVANConstant.MAXCOUNT; i++)
                {
                    if (i < handcardStartIndex)
                    {
                        _scards[i].gameObject.SetActive(false);
                    }
                    else if (i - handcardStartIndex < _handcards.Length)
                    {
                        _scards[i].gameObject.SetActive(true);
                        this.RefreshHandCardShadow(i);
                    }
                    else
                    {
                        _scards[i].gameObject.SetActive(false);
                    }
                }
            }
        }

        /// <summary>
        /// With no down groups, cards are split four per kou group and each group re-inits itself.
        /// Otherwise all cards fill consecutive face-up kou slots starting three per down group in,
        /// tinted with the proxy's kou colour.
        /// </summary>
        public void ShowKouPaiData(string[] cards)
        {
            if (_donwCards.Count == 0)
            {
                if (_kouCards.Count != 0)
                {
                    for (int ix = 0; ix < _kouCards.Count; ix++)
                    {
                        // Example: two groups and six cards give the first group cards 0 to 3 and
                        // the second cards 4 and 5; a group whose start is past the end gets an
                        // empty list.
                        _kouCards[ix].Cards = GetKouCard(ix * 4, cards);
                        _kouCards[ix].Init();
                    }
                }
            }
            else
            {
                SetKouMajong();
                int kouindex = _donwCards.Count * 3; //扣牌开始位置
                for (int i = 0; i < cards.Length; i++)
                {
                    _kouScards[kouindex].GetComponent<Renderer>().material = RALREVANGameManage.Instance.GetNormalMaterial(cards[i]);
                    _kouScards[kouindex].GetComponent<Renderer>().material.SetColor("_MainColor", _yanShanProxy.KouCardSgCoLor);
                    _kouScards[kouindex].GetComponent<Renderer>().material.SetColor("_CustomColor", _yanShanProxy.KouCardSgCoLor);
                    this.ChangeKouPaiShadow(kouindex, _kouScards);
                    _kouScards[kouindex++].gameObject.SetActive(true);
                }
            }

        }

        /// <summary>
        /// Returns up to four cards from index, clamped to the array end; an index at or past the
        /// end gives an empty list.
        /// </summary>
        private List<string> GetKouCard(int index, string[] cards)
        {
            List<string> list = new List<string>();
            int end = index + 4;
            if (end > cards.Length)
            {
                end = cards.Length;
            }
            for (int ix = index; ix < end; ix++)
            {
                list.Add(cards[ix]);
            }
            return list;
        }

        /// <summary>
        /// After the base flop effect, shows kouCardData when the proxy reports IsAnKou.
        /// </summary>
        public override void PlayFlopEffect()
        {
            base.PlayFlopEffect();
            if (_yanShanProxy.IsAnKou)
            {
                if (kouCardData != null && kouCardData.Length > 0)
                {
                    ShowKouPaiData(kouCardData);
                }
            }
        }

        /// <summary>
        /// Turns off every shadow under the slot's shadows node, then turns on one variant chosen
        /// by seat and by how close the slot is to MAXCOUNT. Left uses one variant for the last two
        /// slots, MySite has separate ones for the last and the second-last slot, and Opposite and
        /// Right each have one for the last slot. A seat outside these four cases keeps all shadows
        /// off.
        /// </summary>
        private void ChangeKouPaiShadow(int index, List<Transform> list)
        {
            foreach (Transform item in list[index].FindChild("shadows"))
            {
                item.gameObject.SetActive(false);
            }
            switch ((BririBex.RALREVANPlayerSite)_site)
            {
                case BririBex.RALREVANPlayerSite.Left:
                    if (index >= RALREVANConstant.MAXCOUNT - 2)
                    {
                        list[index].FindChild("shadows/Mahjong_shadow_H_3_1").gameObject.SetActive(true);
                    }
                    else
                    {
                        list[index].FindChild("shadows/Mahjong_shadow_H_3_2").gameObject.SetActive(true);
                    }
                    break;
                case BririBex.RALREVANPlayerSite.MySite:
                    if (index == RALREVANConstant.MAXCOUNT - 1)
                    {
                        list[index].FindChild("shadows/Mahjong_shadow_H_0_2").gameObject.SetActive(true);
                    }
                    else if (index == RALREVANConstant.MAXCOUNT - 2)
                    {
                        list[index].FindChild("shadows/Mahjong_shadow_H_0_3").gameObject.SetActive(true);
                    }
                    else
                    {
                        list[index].FindChild("shadows/Mahjong_shadow_H_0_1").gameObject.SetActive(true);
                    }
                    break;
                case BririBex.RALREVANPlayerSite.Opposite:
                    if (index == RALREVANConstant.MAXCOUNT - 1)
                    {
                        list[index].FindChild("shadows/Mahjong_shadow_H_2_1").gameObject.SetActive(true);
                    }
                    else
                    {
                        list[index].FindChild("shadows/Mahjong_shadow_H_2_2").gameObject.SetActive(true);
                    }
                    break;
                case BririBex.RALREVANPlayerSite.Right:
                    if (index == RALREVANConstant.MAXCOUNT - 1)
                    {
                        list[index].FindChild("shadows/Mahjong_shadow_H_1_3").gameObject.SetActive(true);
                    }
                    else
                    {
                        list[index].FindChild("shadows/Mahjong_shadow_H_1_1").gameObject.SetActive(true);
                    }
                    break; 
            }
        }

        /// <summary>
        /// Plays the hand-push animation, sized to the hand, and does nothing without hand cards or
        /// models. The length drops by one when HandCardsCount % 3 == 2. Example: a HandCardsCount
        /// of 14 (remainder 2) with 11 entries in _handcards gives a length of 10, which picks the
        /// 01 clips.
        /// </summary>
        public override void ShowAnimtion()
        {
            if (_handcards == null
                || _handcards.Length == 0
                || _aniModels == null
                )
            {
                return;
            }
            isHu = false;
            float waittime = 0;
            Animation animation = _aniModels.GetComponent<Animation>();
            int length = _handcards.Length;
            bool isCheckTing = HandCardsCount % 3 == 2;
            if (isCheckTing)
            {
                length--;
            }
            _leftHand.gameObject.SetActive(true);
            if (length >= 10 && _aniModels != null)
            {
                _rightHand.transform.localPosition = new Vector3(0, 0, 0);
                _leftHand.transform.localPosition = new Vector3(0, 0, 0);
                _aniModels.GetComponent<Animation>().Play("01_MJ");
                _leftHand.GetComponent<Animation>().Play("01_L");
                _rightHand.GetComponent<Animation>().Play("01_R");
                waittime = animation.GetClip("01_MJ").length;
            }
            else if (length > 1 && _aniModels != null)
            {
                _rightHand.transform.localPosition = new Vector3(-1, 0, 0);
                if (length >= 7)
                {
                    _leftHand.transform.localPosition = new Vector3(-1.2f, 0, 0);
                }
                else if (length > 4)
                {
                    _leftHand.transform.localPosition = new Vector3(-3, 0, 0);
                }
                else if (length >= 3)
                {
                    _leftHand.transform.localPosition = new Vector3(-3.6f, 0, 0);
                }
                else if (length >= 2)
                {
                    _leftHand.transform.localPosition = new Vector3(-4.2f, 0, 0);
                }
                _aniModels.transform.GetComponent<Animation>().Play("02_MJ");
                _leftHand.transform.GetComponent<Animation>().Play("02_L");
                _rightHand.transform.GetComponent<Animation>().Play("02_R");
                waittime = animation.GetClip("02_MJ").length;
            }
            else if (length == 1)
            {
                _rightHand.transform.localPosition = new Vector3(0, 0, 0);
                _leftHand.transform.localPosition = new Vector3(0, 0, 0);
                if (_aniModels != null)
                    _aniModels.transform.GetComponent<Animation>().Play("04_MJ");
                _rightHand.transform.GetComponent<Animation>().Play("04_R");
                waittime = animation.GetClip("04_MJ").length;
            }
            // HuFinish is timed from the chosen model clip's length plus 0.3 s.
            Main.instance.StartCoroutine(PlayPushCard());
            CoroutineManager.Instance.Play(0.5f, ChangeCardMatrial);
            CoroutineManager.Instance.Play(waittime + 0.3f, HuFinish);
        }

        /// <summary>
        /// Counts the hand cards plus each kou group's GetKouPaiCount. Example: 10 entries in
        /// HandCards and one group reporting 4 give 14.
        /// </summary>
        public override int HandCardsCount
        {
            get
            {
                int count = 0;
                int ouCardCount = 0;
                for (int i = 0; i < KouCards.Count; i++)
                {
                    ouCardCount += KouCards[i].GetKouPaiCount;
                }
                count = HandCards.Length + ouCardCount;
                return count;
            }
        }
    }
}
