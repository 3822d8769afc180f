/*
 * Drives the table view for a four-seat poker game. InitUI binds each seat's objects (bomb and
 * rocket anchors, played-card grid, "send" start and end markers, shown-hand slot and friend-card
 * slot) from a fixed hierarchy under fourPeople_WS, and binds shared card templates from common.
 * ShowCard passes a seat's grid to ShowSendCard, which clears that seat's earlier cards, builds
 * the new ones into a per-seat list and starts TweenPoker. TweenPoker slides the grid from the
 * seat's start marker to its end marker and then plays the send animation and the bomb effect.
 * ShowLastCardByData places a seat's last hand straight at the end marker without a tween. The
 * card lists are held by the RALREVANPokerManager singleton, so creating and clearing here change
 * state that the manager also holds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DalroRia;
using BririBex;

namespace PririRex
{
    /// <summary>
    /// Seats 0 to 3 index every per-seat array in this class, and InitUI fills each slot by looking
    /// up the child named after the seat number.
    /// </summary>
    public class RALREVANYsWangSanPokerVController : PririRexPokerBaseVController
    {
        /// <summary>
        /// Each seat's "send" object holds the "start" and "end" child markers. TweenPoker moves
        /// the grid between them, the clear methods reset the grid to "start", and
        /// ShowLastCardByData places the grid at "end".
        /// </summary>
        private Transform[] send = new Transform[4];
        private Transform[] mingpai = new Transform[4];
        private GameObject mingpaiItem;
        private GameObject seltFriendCard;
        /// <summary>
        /// The countdown object under the chooseFriendCard panel; RefreshTime writes the remaining
        /// seconds into its "Label" child.
        /// </summary>
        private GameObject _timer;

        private string[] cardData = new string[8];
        private Transform[] friendCard = new Transform[4];
        private Transform friendCardInTop;

        /// <summary>
        /// currsecond is curTime rounded to whole seconds, and persecone keeps the last whole
        /// second seen. RefreshTime reads and updates both.
        /// </summary>
        protected int currsecond;
        protected int persecone;
        /// <summary>
        /// RefreshTime subtracts the frame time from this on every call. It starts at 0 unless set,
        /// and from 0 the first call rounds to 0 and ends the countdown at once.
        /// </summary>
        private float curTime;

        public RALREVANYsWangSanPokerVController(SSWYUIAsset asset)
            : base(asset)
        {
            // The base arrays are sized for four seats, numbered 0 to 3, before InitUI fills
            // them.
            _zhadanpar = new GameObject[4];
            _roketPar = new GameObject[4];
            pokergird = new Transform[4];
        }

        protected override void Prog_InitView()
        {
            // Relies on InitUI having already assigned baseParent. If baseParent were still null,
            // the SetActive line would throw.
            base.Prog_InitView();
            baseParent.gameObject.SetActive(true);
        }
        
        protected override void InitUI()//初始化UI
        {
            // Every Find below is relative to this panel, which needs children named "0" to "3"
            // and "top". A missing path makes Find return null, and the chained .gameObject access
            // then throws.
            baseParent = fourPeople_WS;//四张牌面板
            //自己的炸弹集散地
            _zhadanpar[0] = baseParent.Find("0/zhadanAnmition").gameObject;
            //上家的炸弹集散地
            _zhadanpar[1] = baseParent.Find("1/zhadanAnmition").gameObject;
            //对家的炸弹集散地
            _zhadanpar[2] = baseParent.Find("2/zhadanAnmition").gameObject;
            //下家的炸弹集散地
            _zhadanpar[3] = baseParent.Find("3/zhadanAnmition").gameObject;

            // The bomb, rocket and plane effects come from common and are shared by all seats,
            // unlike the per-seat anchors around them.
            _zhadan = common.Find("zhadan").gameObject;
            _zhadan.SetActive(false);
            //自己的火箭集散地
            _roketPar[0] = baseParent.Find("0/huojianAnmition").gameObject;
            //上家的火箭集散地
            _roketPar[1] = baseParent.Find("1/huojianAnmition").gameObject;
            //对家的火箭集散地
            _roketPar[2] = baseParent.Find("2/huojianAnmition").gameObject;
            //下家的火箭集散地
            _roketPar[3] = baseParent.Find("3/huojianAnmition").gameObject;
            _roket = common.Find("huojian").gameObject;
            //飞机的预设
            _feiji = common.Find("feiji").gameObject;
            //普通的牌
            _pokernomal = common.Find("poker/cardnomal").gameObject;
            // The template is hidden so that only the copies made from it appear on the table.
            _pokernomal.SetActive(false);
            //自己的摆牌集散地
            pokergird[0] = baseParent.Find("0/card/gird");
            pokergird[1] = baseParent.Find("1/card/gird");
            pokergird[2] = baseParent.Find("2/card/gird");
            pokergird[3] = baseParent.Find("3/card/gird");
            //发牌填充区父类
            send[0] = baseParent.Find("0/send");
            send[1] = baseParent.Find("1/send");
            send[2] = baseParent.Find("2/send");
            send[3] = baseParent.Find("3/send");
            //明牌
            mingpai[0] = baseParent.Find("0/card_mingPai");
            mingpai[1] = baseParent.Find("1/card_mingPai");
            mingpai[2] = baseParent.Find("2/card_mingPai");
            mingpai[3] = baseParent.Find("3/card_mingPai");

            mingpaiItem = common.transform.Find("poker/cardsmingpai").gameObject;

            seltFriendCard = baseParent.transform.Find("chooseFriendCard").gameObject;

            _timer = seltFriendCard.transform.Find("time").gameObject;
            
            friendCard[0] = baseParent.Find("0/friendcard");
            friendCard[1] = baseParent.Find("1/friendcard");
            friendCard[2] = baseParent.Find("2/friendcard");
            friendCard[3] = baseParent.Find("3/friendcard");


            // The "cardFour" template is stored in _pokernomalFive. ShowSendCard uses it for every
            // card, and CreateLastCard uses it for ids 1 to 52.
            _pokernomalFive = common.Find("poker/cardFour").gameObject;
            _pokernomalFive.SetActive(false);
            


            // Both the top friend card and its parent container are hidden, so showing it later
            // needs both turned back on.
            friendCardInTop = baseParent.Find("top/friendcard/cardnomalfive");
            friendCardInTop.gameObject.SetActive(false);
            friendCardInTop.transform.parent.gameObject.SetActive(false);
        }

        /// <summary>
        /// This override, like the other empty overrides below it, does nothing in this controller.
        /// </summary>
        public override void ShowSeltFriendCardUI(string[] data)
        {
        }

        public override void PlaySeltCard(string id)
        {
        }

        /// <summary>
        /// 关闭选择好友牌
        /// </summary>
        public override void CloseSletCardUI()
        {
        }
        
        /// <summary>
        /// 更新时间
        /// </summary>
        protected void RefreshTime()
        {
            // Any exception, for example a missing "Label" child or a null seltTimeOver, is
            // swallowed. Because the handler returns before it unsubscribes, it stays on
            // Main.updateEvent and runs again the next frame.
            try
            {
                curTime -= Time.deltaTime;
                // Adding 0.5 before the cast rounds to the nearest second: 2.4 gives 2 and 2.6
                // gives 3. The cast truncates toward zero, so -0.7 also gives 0. The count
                // therefore reaches 0 once curTime drops below 0.5.
                currsecond = (int)(curTime + 0.5);
                if (currsecond != persecone)
                {
                    persecone = currsecond;
                }
                // The label never shows a negative number, because anything below zero is written
                // as "0".
                if (currsecond >= 0)
                    _timer.transform.Find("Label").GetComponent<UILabel>().text = currsecond.ToString();
                else
                    _timer.transform.Find("Label").GetComponent<UILabel>().text = "0";
                // At zero the timeout callback fires with "0" and the handler removes itself from
                // Main.updateEvent, so each subscription fires the callback once.
                if (currsecond <= 0)
                {
                    seltTimeOver.Invoke("0");
                    Main.updateEvent -= RefreshTime;
                    return;
                }
            }
            catch
            {

            }
        }
        
        
        /// <summary>
        /// 显示出牌
        /// </summary>
        public override void ShowCard(PokerInfo pinfo)
        {
            // Nsite must be 0 to 3, because pokergird has four slots.
            Transform par = pokergird[pinfo.Nsite];
            // Alpha is restored to full so that a grid faded out earlier shows the new cards.
            par.GetComponent<UIWidget>().alpha = 1f;
            ShowSendCard(par, pinfo.Nsite, pinfo.Data, pinfo.Hvalue);
        }

        /// <summary>
        /// 显示服务器下发的牌
        /// </summary>
        /// <param name="nsite">Nsite.</param>
        /// <param name="data">Data.</param>
        public override void ShowSendCard(Transform par, int nsite, string data, int hval)
        {
            try
            {
                DalroRia.RALREVANPokerManager poker = DalroRia.RALREVANPokerManager.instance;
                // The list is fetched before the clear. ClearPokerBySite empties this same list
                // object rather than replacing it, so the new cards are added to the list the
                // manager holds.
                List<GameObject> pokers = this.GetCurParentPokerList(nsite);
                // Clearing also moves the seat's grid back to its "start" marker, which is where
                // TweenPoker begins.
                this.ClearPokerBySite(nsite);
                // Each seat gets a band of 50 depths: seat 0 starts at 50 and seat 3 at 200. Card
                // i gets depths + i, so the third card (i = 2) for seat 2 sits at 152.
                int depths = 50 + nsite * 50;
                if (!String.IsNullOrEmpty(data))
                {
                    // Only the text before the first ';' is read, as comma-separated card ids. For
                    // "3,17,54;x" the cards are 3, 17 and 54.
                    string[] datasp = data.Split(';');
                        string[] firstp = datasp[0].Split(',');
                        for (int i = 0; i < firstp.Length; i++)
                        {
                            // A non-numeric id throws a FormatException, which the outer catch
                            // swallows. Cards made before it stay in the list, and the tween is
                            // not started.
                            int pcid = System.Convert.ToInt32(firstp[i]);
                            // Ids of zero or below are skipped but still use up an index i, which
                            // leaves a gap in the depth sequence.
                            if (pcid > 0)
                            {
                                GameObject go;
                                // Ids above 52 use CreatePokerById and everything from 1 to
                                // 52 uses the five-card creator. Unlike CreateLastCard, there
                                // is no upper bound on the id here.
                                if (pcid > 52)
                                {
                                    go = poker.CreatePokerById(pcid, par, _pokernomalFive);
                                }
                                else
                                {
                                    go = poker.CreateJzdFiveSendPokerById(pcid, par, _pokernomalFive);
                                }
                                // The collider is turned off so that played cards cannot be
                                // touched.
                                go.GetComponent<Collider>().enabled = false;
                                poker.SetPokerDepth(go, depths + i);
                                // The manager gets the whole id array and this card's index, so it
                                // can pick the marker from the card's place in the hand.
                                poker.ShowDizhuPokerIcon(nsite, firstp, i, go);
                                pokers.Add(go);
                            }
                        }
                        // Asks the NGUI grid to lay out its children again on its next update.
                        par.GetComponent<UIGrid>().repositionNow = true;
                        // The coroutine runs on Main.instance. When data is empty, the seat is
                        // only cleared and nothing is animated.
                        Main.instance.StartCoroutine(
                            this.TweenPoker(par.gameObject, nsite, hval));
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// 获取当前位置所对应的列表
        /// </summary>
        /// <returns>The cur parent poker list.</returns>
        /// <param name="site">Site.</param>
        public override List<GameObject> GetCurParentPokerList(int site)
        {
            // Maps seats 0 to 4 onto the manager's lists. Any other seat returns null.
            DalroRia.RALREVANPokerManager poker = DalroRia.RALREVANPokerManager.instance;
            if (site == 0)
            {
                return poker.lpokerMySend;
            }
            if (site == 1)
            {
                return poker.lpokerp1send;
            }
            if (site == 2)
            {
                return poker.lpokerp2send;
            }
            if (site == 3)
            {
                return poker.lpokerp3send;
            }
            if (site == 4)
            {
                return poker.lpokerp4send;
            }
            return null;
        }

        /// <summary>
        /// 牌的位移动画
        /// </summary>
        /// <returns>The poker.</returns>
        /// <param name="go">Go.</param>
        /// <param name="nsite">Nsite.</param>
        /// <param name="hval">Hval.</param>
        public override IEnumerator TweenPoker(GameObject go, int nsite, int hval)
        {
            // A short wait comes first, so the tween starts after ShowSendCard has asked the grid
            // to reposition.
            yield return new WaitForSeconds(0.01f);

            try
            {
                TweenPosition pst = go.GetComponent<TweenPosition>();
                // Resetting tweenFactor to 0 restarts the tween from the beginning when the same
                // grid is animated again.
                pst.tweenFactor = 0;
                // The grid is snapped to the world position of the "start" marker and tweens to
                // the "end" marker in world space. The clear methods reset it with local positions
                // instead.
                pst.transform.position = send[nsite].transform.Find("start").position;
                pst.from = send[nsite].transform.Find("start").position;
                pst.to = send[nsite].transform.Find("end").position;
                pst.worldSpace = true;
                pst.PlayForward();

                TweenScale twcale = go.GetComponent<TweenScale>();
                twcale.tweenFactor = 0;
                twcale.PlayForward();
            }
            catch (Exception)
            {

            }

            // The end effect follows after a fixed 0.16 seconds, whether or not the tweens have
            // finished.
            yield return new WaitForSeconds(0.16f);

            try
            {
                PlaySendPokerEndEffect(go, nsite, hval);
            }
            catch (Exception)
            {

            }
        }

        public override void PlaySendPokerEndEffect(GameObject go, int nsite, int hval) {
            try
            {
                // Sampling the clip at time 0 before playing makes "send_p4" start from its first
                // frame even if it played before. Its length is stored in sendLendlength.
                Main.instance.AnimationSample(go.GetComponent<Animation>(), "send_p4", 0f);
                go.GetComponent<Animation>().Play("send_p4");
                sendLendlength = go.GetComponent<Animation>()["send_p4"].clip.length;
                // The bomb effect gets the seat and hval passed down from ShowCard through
                // ShowSendCard and TweenPoker.
                PlayZhaDanAnimition(new AnmitionInfo(nsite, hval));
            }
            catch
            {

            }
        }

        /// <summary>
        /// 清空自己打出去的牌
        /// </summary>
        public override void ClearMySendPoker()
        {
            // Without a view nothing is cleared, and the manager's list keeps its cards.
            if (_view == null)
            {
                return;
            }
            DalroRia.RALREVANPokerManager poker = DalroRia.RALREVANPokerManager.instance;
            if (poker.lpokerMySend != null && poker.lpokerMySend.Count > 0)
            {
                foreach (GameObject go in poker.lpokerMySend)
                {
                    // Each card is destroyed and then the list is emptied, so the list never keeps
                    // references to destroyed objects.
                    NGUITools.Destroy(go);
                }

                poker.lpokerMySend.Clear();
            }
            // The grid is reset to the "start" marker even when there were no cards to clear.
            baseParent.Find("0/card/gird").localPosition = send[0].transform.Find("start").localPosition;
        }

        /// <summary>
        /// 清空某位置打出去的牌
        /// </summary>
        /// <param name="site"> 位置</param>
        public override void ClearPokerBySite(int site)
        {
            // Seat 4 goes to Clearp4SendPoker. Values outside 0 to 4 clear nothing.
            switch (site)
            {
                case 0:
                    //自己
                    ClearMySendPoker();
                    break;
                case 1:
                    //自己的左手边儿
                    Clearp1SendPoker();
                    break;
                case 2:
                    //自己的对面
                    Clearp2SendPoker();
                    break;
                case 3:
                    //自己的右手边
                    Clearp3SendPoker();
                    break;
                case 4:
                    Clearp4SendPoker();
                    break;
            }
        }

        /// <summary>
        /// 清空玩家1的牌
        /// </summary>
        public override void Clearp1SendPoker()
        {
            // Follows the same steps as ClearMySendPoker, using seat 1's list and grid.
            if (_view == null)
            {
                return;
            }
            DalroRia.RALREVANPokerManager poker = DalroRia.RALREVANPokerManager.instance;
            if (poker.lpokerp1send != null && poker.lpokerp1send.Count > 0)
            {
                foreach (GameObject go in poker.lpokerp1send)
                {
                    NGUITools.Destroy(go);
                }

                poker.lpokerp1send.Clear();
            }
            baseParent.Find("1/card/gird").localPosition = send[1].transform.Find("start").localPosition;
        }

        /// <summary>
        ///清空玩家2的牌
        /// </summary>
        public override void Clearp2SendPoker()
        {
            // Follows the same steps as ClearMySendPoker, using seat 2's list and grid.
            if (_view == null)
            {
                return;
            }
            DalroRia.RALREVANPokerManager poker = DalroRia.RALREVANPokerManager.instance;
            if (poker.lpokerp2send != null && poker.lpokerp2send.Count > 0)
            {
                foreach (GameObject go in poker.lpokerp2send)
                {
                    NGUITools.Destroy(go);
                }

                poker.lpokerp2send.Clear();
            }
            baseParent.Find("2/card/gird").localPosition = send[2].transform.Find("start").localPosition;
        }

        /// <summary>
        ///清空玩家3的牌
        /// </summary>
        public override void Clearp3SendPoker()
        {
            // Follows the same steps as ClearMySendPoker, using seat 3's list and grid.
            if (_view == null)
            {
                return;
            }
            DalroRia.RALREVANPokerManager poker = DalroRia.RALREVANPokerManager.instance;
            if (poker.lpokerp3send != null && poker.lpokerp3send.Count > 0)
            {
                foreach (GameObject go in poker.lpokerp3send)
                {
                    NGUITools.Destroy(go);
                }

                poker.lpokerp3send.Clear();
            }
            baseParent.Find("3/card/gird").localPosition = send[3].transform.Find("start").localPosition;
        }

        /// <summary>
        /// 清空地主公共牌
        /// </summary>
        public override void ClearDipai()
        {
        }

        /// <summary>
        /// 设置显示顶部地牌
        /// </summary>
        /// <param name="active">If set to <c>true</c> active.</param>
        public override void SetTopDiPaiActive(bool active)
        {
        }

        /// <summary>
        /// 根据服务器下发数据显示最后一手牌
        /// </summary>
        /// <param name="site">Site.</param>
        /// <param name="data">Data.</param>
        public override void ShowLastCardByData(int site, string data)
        {
            // These defaults for seat 0 stay in place for any site the switch does not match. A
            // site of 4 or more then throws at send[site].
            Transform par = baseParent.Find("0/card/gird").transform;
            List<GameObject> listgo = DalroRia.RALREVANPokerManager.instance.lpokerMySend;
            switch (site)
            {
                case 0:
                    par = baseParent.Find("0/card/gird").transform;
                    listgo = DalroRia.RALREVANPokerManager.instance.lpokerMySend;
                    break;
                case 1:
                    par = baseParent.Find("1/card/gird").transform;
                    listgo = DalroRia.RALREVANPokerManager.instance.lpokerp1send;
                    break;
                case 2:
                    par = baseParent.Find("2/card/gird").transform;
                    listgo = DalroRia.RALREVANPokerManager.instance.lpokerp2send;
                    break;
                case 3:
                    par = baseParent.Find("3/card/gird").transform;
                    listgo = DalroRia.RALREVANPokerManager.instance.lpokerp3send;
                    break;
            }
            // The hand is placed directly at the "end" marker with no tween, unlike ShowSendCard.
            par.localPosition = send[site].transform.Find("end").localPosition;
            // The width scale is slightly larger than the height scale, so restored cards appear a
            // little wider than tall.
            par.localScale = new Vector3(0.525f, 0.5f, 1.0f);
            // The seat's earlier cards are not cleared here, so CreateLastCard adds the new cards
            // to whatever the list already holds.
            CreateLastCard(par, site, listgo, data);

        }

        /// <summary>
        /// 创建最后一手牌
        /// </summary>
        /// <param name="par">Par.</param>
        /// <param name="site">Site.</param>
        /// <param name="list">List.</param>
        /// <param name="data">Data.</param>
        public override void CreateLastCard(Transform par, int site, List<GameObject> list, string data)
        {
            // For example, site 1 is remapped to s = 3, which gives a base depth of 50 + 3 * 50 =
            // 200.
            int s = site;
            // The depth band here uses seat 3 for seat 1 and seat 1 for seat 3, while
            // ShowSendCard uses the seat as given. Both share the formula 50 + s * 50, so a
            // last hand from seat 1 lands in the band 200 to 249 instead of 100 to 149.
            if (site == 1)
            {
                s = 3;
            }
            else if (site == 3)
            {
                s = 1;
            }
            int depths = 50 + s * 50;
            par.GetComponent<UIWidget>().alpha = 1f;
            if (!String.IsNullOrEmpty(data))
            {
                string[] datasp = data.Split(';');
                string[] firstp = datasp[0].Split(',');
                for (int i = 0; i < firstp.Length; i++)
                {
                    int pcid = System.Convert.ToInt32(firstp[i]);
                    // Only ids 1 to 54 are built. Zero, negative values and ids above 54 are
                    // skipped, and a non-numeric id throws, because this method has no catch.
                    if (pcid > 0 && pcid < 55)
                    {
                        GameObject go;
                        // Ids 53 and 54 go through CreatePokerById with the normal card
                        // prefab. Ids 1 to 52 go through the five-card creator with the four-card
                        // prefab.
                        if (pcid > 52)
                        {
                            go = RALREVANPokerManager.instance.CreatePokerById(pcid, par, _pokernomal);
                        }
                        else
                        {
                            go = DalroRia.RALREVANPokerManager.instance.CreateJzdFiveSendPokerById(pcid, par, _pokernomalFive);
                        }
                        // The card's icon child is hidden before ShowDizhuPokerIcon decides
                        // what marker to show.
                        go.transform.Find("icon").gameObject.SetActive(false);
                        // The collider is turned off so that the restored cards cannot be touched.
                        go.GetComponent<Collider>().enabled = false;
                        // Card i sits at depths + i * 2 + 5. For site 2 (s = 2, base 150), the
                        // fourth card (i = 3) gets depth 161.
                        DalroRia.RALREVANPokerManager.instance.SetPokerDepth(go, depths + i * 2 + 5);
                        // The real site is passed here, not the remapped s, so only the depth band
                        // is swapped.
                        DalroRia.RALREVANPokerManager.instance.ShowDizhuPokerIcon(site, firstp, i, go);
                        list.Add(go);
                    }
                }
            }
            // The grid is repositioned even when data is empty.
            par.GetComponent<UIGrid>().repositionNow = true;
        }

        /// <summary>
        /// 显示底牌
        /// </summary>
        public override void ShowDipai()
        {
        }

        /// <summary>
        /// 显示明牌
        /// </summary>
        /// <param name="pinfo">Pinfo.</param>
        public override void ShowMingPai(PokerInfo pinfo)
        {
        }

        /// <summary>
        /// 播放获得3大或者4大的动画
        /// </summary>
        /// <param name="msg">Message.</param>
        public override void PlayGetBombPokerAnmition(string msg)
        {
        }
        
        /// <summary>
        /// 播放黑桃4的动画
        /// </summary>
        public override void ShowHeiTao4Animition(int site)
        {
        }
        
        /// <summary>
        /// 播放获得好友牌的动画
        /// </summary>
        /// <param name="dinfo">Dinfo.</param>
        public override void ShowFriendCardAnimition(DalroRia.RALREVANDeskInfo dinfo)
        {
        }
        
        /// <summary>
        /// 选择好友牌
        /// </summary>
        /// <param name="dinfo">Dinfo.</param>
        public override void ShowSeltFriendCard(DalroRia.RALREVANDeskInfo dinfo)
        {
        }

        /// <summary>
        ///选择在顶部好友牌
        /// </summary>
        /// <param name="dinfo">Dinfo.</param>
        public override void ShowSeltFriendCardInTop(DalroRia.RALREVANDeskInfo dinfo)
        {
        }

        /// <summary>
        /// 立刻取消选择好友牌
        /// </summary>
        /// <param name="cardid">Cardid.</param>
        public override void CancerSeltFriendCard(int cardid)
        {
        }

        /// <summary>
        /// 显示缩小的红A
        /// </summary>
        /// <param name="body">Body.</param>
        /// <param name="site">Site.</param>
        public override void ShowSmallBackAanimation(string[] body, string site)
        {
        }

        /// <summary>
        /// 显示缩小的红A
        /// </summary>
        /// <param name="body">Body.</param>
        /// <param name="site">Site.</param>
        public override void ShowSmallBackANoanimation(string[] body, string site)
        {
        }

        /// <summary>
        /// 清除小的红A
        /// </summary>
        /// <param name="site">Site.</param>
        public override void ClearBackA(int site)
        {
        }

        /// <summary>
        /// 显示小红A（播放动画）
        /// </summary>
        /// <param name="site">Site.</param>
        /// <param name="type">Type.</param>
        public override void ShowRedAAnimation(string site, string type)
        {
        }

        /// <summary>
        /// 显示小红的A（无动画）
        /// </summary>
        /// <param name="site">Site.</param>
        /// <param name="type">Type.</param>
        public override void ShowRedANoAnimation(string site, string type)
        {
        }

        /// <summary>
        /// 清理小红A
        /// </summary>
        /// <param name="site">Site.</param>
        public override void ClearRedA(string site)
        {
        }
    }
}
