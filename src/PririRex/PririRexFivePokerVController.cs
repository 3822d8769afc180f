/*
 * Drives the five-seat table view. InitUI resolves the anchors and their children into arrays
 * indexed by seat, and every later method reads those arrays. Played cards go through ShowCard,
 * then ShowSendCard, which clears the seat and creates card objects in the seat's grid and in the
 * matching RALREVANPokerManager list. The TweenPoker coroutine then slides the grid from the
 * seat's "start" to its "end" and plays the end effect. For the friend-card choice,
 * ShowSeltFriendCardUI subscribes RefreshTime to Main.updateEvent, and a click, a timeout or
 * CancerSeltFriendCard unsubscribes it and reports the result through onSeltCardId or
 * seltTimeOver.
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
    /// Table view for the five-seat layout. Every per-seat array below is indexed by seat 0 to 4,
    /// in the order center, rb, rt, lt, lb, which matches the anchors in InitUI.
    /// </summary>
    public class PririRexFivePokerVController : PririRexPokerBaseVController
    {
        /// <summary>
        /// Each seat's "send" transform has "start" and "end" children. The clear methods put the
        /// seat grid back at "start", TweenPoker slides it from "start" to "end", and
        /// ShowLastCardByData places it at "end" directly.
        /// </summary>
        private Transform[] send = new Transform[5];
        /// <summary>
        /// Each entry has a "gird" child that ShowMingPai fills. ShowMingPai returns early for seat
        /// 0, and its hide branch only walks seats 1 to 4.
        /// </summary>
        private Transform[] mingpai = new Transform[5];
        /// <summary>
        /// The template that ShowMingPai clones twelve times into a seat's grid the first time that
        /// grid is empty.
        /// </summary>
        private GameObject mingpaiItem;


        //选择好友牌
        private GameObject seltFriendCard;
        /// <summary>
        /// The countdown display on the choice panel. RefreshTime writes to its "Label" child every
        /// frame.
        /// </summary>
        private GameObject _timer;
        /// <summary>
        /// ShowSeltFriendCardUI replaces this with the offered ids, and its length bounds the loop
        /// in PlaySeltCard. Until the first replacement, that loop runs over 8 children.
        /// </summary>
        private string[] cardData = new string[8];
        //好友牌
        private Transform[] friendCard = new Transform[5];
        /// <summary>
        /// The single friend-card slot in the top bar, apart from the per-seat friendCard slots.
        /// </summary>
        private Transform friendCardInTop;

        /// <summary>
        /// Remaining time rounded to the nearest whole second by RefreshTime. persecone keeps the
        /// last value it saw.
        /// </summary>
        protected int currsecond;
        protected int persecone;
        /// <summary>
        /// Seconds left as a float. It is seeded from ddzproxy.ExpTime and reduced by
        /// Time.deltaTime on each update.
        /// </summary>
        private float curTime;

        public PririRexFivePokerVController(SSWYUIAsset asset)
            : base(asset)
        {
            // The base class arrays for bomb and rocket anchors and card grids are sized here for
            // five seats before InitUI fills them by seat index.
            _zhadanpar = new GameObject[5];
            _roketPar = new GameObject[5];
            pokergird = new Transform[5];
        }

        #region 界面初始化

        protected override void Prog_InitView()
        {
            base.Prog_InitView();
            // baseParent has to point at the five-player root before it is activated,
            // because InitUI looks up every anchor and child under it.
            baseParent = fivePeople;
            baseParent.gameObject.SetActive(true);
        }

        /// <summary>
        /// The five-player hierarchy must contain every named path under each anchor and under
        /// common. Transform.Find returns null for a missing path, so the .gameObject or array use
        /// that follows would throw.
        /// </summary>
        protected override void InitUI()
        {
            // Assigning baseParent here as well keeps the lookups below from depending on whether
            // Prog_InitView has already set it.
            baseParent = fivePeople;
            _anchorCenter = baseParent.transform.Find("anchorcenter");
            _anchorrb = baseParent.transform.Find("anchorrb");
            _anchorrt = baseParent.transform.Find("anchorrt");
            _anchorlt = baseParent.transform.Find("anchorlt");
            _anchorlb = baseParent.transform.Find("anchorlb");

            // One bomb-animation anchor per seat. The shared templates _zhadan, _roket and _feiji
            // come from common, not from a seat.
            _zhadanpar[0] = _anchorCenter.Find("zhadanAnmition").gameObject;
            _zhadanpar[1] = _anchorrb.Find("zhadanAnmition").gameObject;
            _zhadanpar[2] = _anchorrt.Find("zhadanAnmition").gameObject;
            _zhadanpar[3] = _anchorlt.Find("zhadanAnmition").gameObject;
            _zhadanpar[4] = _anchorlb.Find("zhadanAnmition").gameObject;

            _zhadan = common.Find("zhadan").gameObject;
            _zhadan.SetActive(false);


            _roketPar[0] = _anchorCenter.Find("huojianAnmition").gameObject;
            _roketPar[1] = _anchorrb.Find("huojianAnmition").gameObject;
            _roketPar[2] = _anchorrt.Find("huojianAnmition").gameObject;
            _roketPar[3] = _anchorlt.Find("huojianAnmition").gameObject;
            _roketPar[4] = _anchorlb.Find("huojianAnmition").gameObject;

            _roket = common.Find("huojian").gameObject;
            _feiji = common.Find("feiji").gameObject;


            // The template is hidden so it never shows on the table itself. ShowSendCard and
            // CreateLastCard clone it only for ids 53 and 54, and use _pokernomalFive for ids 1 to
            // 52.
            _pokernomal = common.Find("poker/cardnomal").gameObject;
            _pokernomal.SetActive(false);
            // Each seat's played cards are parented to its grid. TweenPoker moves the grid as a
            // whole, and the clear methods reset its local position.
            pokergird[0] = _anchorCenter.Find("card/gird");
            pokergird[1] = _anchorrb.Find("card/gird");
            pokergird[2] = _anchorrt.Find("card/gird");
            pokergird[3] = _anchorlt.Find("card/gird");
            pokergird[4] = _anchorlb.Find("card/gird");
            send[0] = _anchorCenter.Find("send");
            send[1] = _anchorrb.Find("send");
            send[2] = _anchorrt.Find("send");
            send[3] = _anchorlt.Find("send");
            send[4] = _anchorlb.Find("send");

            mingpai[0] = _anchorCenter.Find("card_mingPai");
            mingpai[1] = _anchorrb.Find("card_mingPai");
            mingpai[2] = _anchorrt.Find("card_mingPai");
            mingpai[3] = _anchorlt.Find("card_mingPai");
            mingpai[4] = _anchorlb.Find("card_mingPai");

            mingpaiItem = common.transform.Find("poker/cardsmingpai").gameObject;

            // The choice panel. Its "cardList" children are filled by index in
            // ShowSeltFriendCardUI and read by the same index in PlaySeltCard.
            seltFriendCard = baseParent.transform.Find("chooseFriendCard").gameObject;

            _timer = seltFriendCard.transform.Find("time").gameObject;

            // Per-seat slots that ShowSeltFriendCard shows or hides.
            friendCard[0] = _anchorCenter.Find("friendcard");
            friendCard[1] = _anchorrb.Find("friendcard");
            friendCard[2] = _anchorrt.Find("friendcard");
            friendCard[3] = _anchorlt.Find("friendcard");
            friendCard[4] = _anchorlb.Find("friendcard");

            _pokernomalFive = common.Find("poker/cardnomalfive").gameObject;
            _pokernomalFive.SetActive(false);

            // The top friend-card slot starts hidden, and so does its parent.
            // ShowSeltFriendCardInTop shows and hides both together.
            friendCardInTop = baseParent.Find("top/friendcard/cardnomalfive");
            friendCardInTop.gameObject.SetActive(false);
            friendCardInTop.transform.parent.gameObject.SetActive(false);
        }

        #endregion


        #region 选好友牌

        /**
     * 展示可供选择的牌
     */
        public override void ShowSeltFriendCardUI(string[] data)
        {
            // The countdown starts from the proxy's remaining time. From here on, RefreshTime
            // lowers it every frame.
            this.curTime = this.ddzproxy.ExpTime;
            this.seltFriendCard.SetActive(true);
            this.cardData = data;
            // Removing before adding keeps exactly one RefreshTime subscription, even when the
            // panel is shown again before the countdown ends.
            Main.updateEvent -= this.RefreshTime;
            Main.updateEvent += this.RefreshTime;

            RALREVANPokerManager spm = RALREVANPokerManager.instance;

            // GetChild(i) needs cardList to have at least data.Length children.
            for (int i = 0; i < data.Length; i++)
            {
                GameObject card = this.seltFriendCard.transform.Find("cardList").GetChild(i).gameObject;
                // The card object is renamed to its id. OnClickCard and PlaySeltCard use
                // the name to identify the clicked card.
                card.name = data[i];
                // Every offered card gets the same face texture. Only the suit and point textures
                // below depend on the id.
                card.GetComponent<UITexture>().mainTexture = RALREVANPokerResManager.Instance.GetCurTextureByName(spm.GetPrefixTextureName() + "牌白底");
                card.transform.Find("type").GetComponent<UITexture>().mainTexture = RALREVANPokerResManager.Instance.GetCurTextureByName(spm.GetPokerType(Convert.ToInt32(data[i])));
                card.transform.Find("num").GetComponent<UITexture>().mainTexture = RALREVANPokerResManager.Instance.GetCurTextureByName(spm.GetPokerPoint(Convert.ToInt32(data[i])));
                card.transform.Find("effect/selected").gameObject.SetActive(false);
                card.transform.Find("effect/unselected").gameObject.SetActive(false);
                spm.SetPokerPointColor(card, Convert.ToInt32(data[i]));
                // The same remove-then-add step stops repeated calls from stacking several
                // OnClickCard handlers on one card.
                UIEventListener.Get(card).onClick -= this.OnClickCard;
                UIEventListener.Get(card).onClick += this.OnClickCard;

                // Both clips are sampled at time 0 so that each card starts from a neutral pose
                // before a choice is played.
                Main.instance.AnimationSample(card.GetComponent<Animation>(), "chooseFirendCard_selected", 0);
                Main.instance.AnimationSample(card.GetComponent<Animation>(), "chooseFirendCard_unselected", 0);
            }
        }

        /**
     * 点击选择可供选择的牌
     */
        private void OnClickCard(GameObject go)
        {
            // Unsubscribing first means the countdown cannot also report a timeout after the
            // player has picked a card.
            Main.updateEvent -= this.RefreshTime;
            // The card's name holds the id that ShowSeltFriendCardUI assigned, so the id goes out
            // as a string.
            this.onSeltCardId(go.name);
        }

        /**
     * 播放选择的动画
     */
        public override void PlaySeltCard(string id)
        {
            // This walks the same cardList children that ShowSeltFriendCardUI filled. One
            // card plays the selected clip and every other card plays the unselected clip.
            for (int i = 0; i < this.cardData.Length; i++)
            {
                GameObject card = this.seltFriendCard.transform.Find("cardList").GetChild(i).gameObject;
                if (card.name == id)
                {
                    // Sampling at frame 0 before Play restarts the clip from its start, even if it
                    // played before.
                    Main.instance.AnimationSample(card.GetComponent<Animation>(), "chooseFirendCard_selected", 0);
                    card.GetComponent<Animation>().Play("chooseFirendCard_selected");
                }
                else
                {
                    Main.instance.AnimationSample(card.GetComponent<Animation>(), "chooseFirendCard_unselected", 0);
                    card.GetComponent<Animation>().Play("chooseFirendCard_unselected");
                }
            }
        }

        /**
     * 关闭可供选择的牌界面
     */
        public override void CloseSletCardUI()
        {
            // Only the panel is hidden. Stopping the countdown is done separately, by the callers
            // OnClickCard, RefreshTime and CancerSeltFriendCard.
            if (this._view != null)
            {
                this.seltFriendCard.SetActive(false);
            }
        }

        #endregion


        #region process

        protected void RefreshTime()
        {
            try
            {
                this.curTime -= Time.deltaTime;
                // This rounds to the nearest second. For example, curTime 2.6 gives (int)3.1 = 3,
                // and curTime 0.4 gives (int)0.9 = 0, which ends the countdown.
                this.currsecond = (int)(this.curTime + 0.5);
                if (this.currsecond != this.persecone)
                {
                    this.persecone = this.currsecond;
                }
                // The label never shows a negative value. Any value below zero is shown as "0".
                if (this.currsecond >= 0)
                {
                    this._timer.transform.Find("Label").GetComponent<UILabel>().text = this.currsecond.ToString();
                }
                else
                {
                    this._timer.transform.Find("Label").GetComponent<UILabel>().text = "0";
                }
                // This fires as soon as curTime drops below 0.5. It reports "0" through
                // seltTimeOver, then unsubscribes so the timeout is reported once.
                if (this.currsecond <= 0)
                {
                    this.seltTimeOver(0.ToString());
                    Main.updateEvent -= this.RefreshTime;
                }
            }
            catch
            {
            }
        }

        public override void ShowCard(PokerInfo pinfo)
        {
            // pinfo.Nsite indexes the per-seat arrays directly, so it must be 0 to 4.
            Transform par = this.pokergird[pinfo.Nsite];
            // The grid is made fully visible before the new cards are added.
            par.GetComponent<UIWidget>().alpha = 1;
            this.ShowSendCard(par, pinfo.Nsite, pinfo.Data, pinfo.Hvalue);
        }

        public override void ShowSendCard(Transform par, int nsite, string data, int hval)
        {
            try
            {
                RALREVANPokerManager spm = RALREVANPokerManager.instance;
                // The list is fetched before the clear. For seats 0 to 4, ClearPokerBySite empties
                // this same list, destroys its cards and moves the grid back to "start", so the
                // new cards go into an empty list.
                List<GameObject> parList = this.GetCurParentPokerList(nsite);
                this.ClearPokerBySite(nsite);
                // Each seat gets a band of 50 depths, and card i adds i. For example, seat 2's
                // third card (i = 2) gets 50 + 100 + 2 = 152.
                int depth = 50 + nsite * 50;
                if (!string.IsNullOrEmpty(data))
                {
                    // Only the part before the first ';' is used, as comma-separated card ids.
                    // When data is empty, the seat is just cleared and no slide starts.
                    string[] list = data.Split(';');
                    string[] cardList = list[0].Split(',');
                    for (int i = 0; i < cardList.Length; i++)
                    {
                        int id = Convert.ToInt32(cardList[i]);
                        // Ids outside 1 to 54 are skipped. Ids 53 and 54 use the _pokernomal
                        // template, and all the others use the five-seat template.
                        if (id > 0 && id < 55)
                        {
                            GameObject par2;
                            if (id > 52)
                            {
                                par2 = spm.CreatePokerById(id, par, this._pokernomal);
                            }
                            else
                            {
                                par2 = spm.CreateJzdFiveSendPokerById(id, par, this._pokernomalFive);
                            }
                            // The colliders are turned off so that played cards do not respond to
                            // clicks.
                            par2.GetComponent<Collider>().enabled = false;
                            spm.SetPokerDepth(par2, depth + i);
                            spm.ShowDizhuPokerIcon(nsite, cardList, i, par2);
                            parList.Add(par2);
                        }
                    }
                    // The grid lays out the new children. The slide coroutine runs on
                    // Main.instance.
                    par.GetComponent<UIGrid>().repositionNow = true;
                    Main.instance.StartCoroutine(this.TweenPoker(par.gameObject, nsite, hval));
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Maps a seat to its RALREVANPokerManager list. Any seat outside 0 to 4 gives null.
        /// </summary>
        public override List<GameObject> GetCurParentPokerList(int site)
        {
            RALREVANPokerManager spm = RALREVANPokerManager.instance;
            if (site == 0)
            {
                return spm.lpokerMySend;
            }
            if (site == 1)
            {
                return spm.lpokerp1send;
            }
            if (site == 2)
            {
                return spm.lpokerp2send;
            }
            if (site == 3)
            {
                return spm.lpokerp3send;
            }
            if (site == 4)
            {
                return spm.lpokerp4send;
            }
            return null;
        }

        public override IEnumerator TweenPoker(GameObject go, int nsite, int hval)
        {
            // The short wait means the tween is configured only after this frame's grid reposition
            // request.
            yield return new WaitForSeconds(0.01f);
            try
            {
                TweenPosition tp = go.GetComponent<TweenPosition>();
                tp.tweenFactor = 0f;
                // The grid is snapped to "start" before from and to are set, so the slide always
                // begins at the seat's start point.
                tp.transform.position = this.send[nsite].transform.Find("start").position;
                tp.from = this.send[nsite].transform.Find("start").position;
                tp.to = this.send[nsite].transform.Find("end").position;
                tp.worldSpace = true;
                tp.PlayForward();
                TweenScale ts = go.GetComponent<TweenScale>();
                ts.tweenFactor = 0f;
                ts.PlayForward();
            }
            catch (Exception)
            {
            }
            // Each step has its own try, so a failure while setting up the tween still lets the
            // end effect run 0.16 seconds later.
            yield return new WaitForSeconds(0.16f);
            try
            {
                this.PlaySendPokerEndEffect(go, nsite, hval);
            }
            catch (Exception)
            {
            }
            yield break;
        }

        public override void PlaySendPokerEndEffect(GameObject go, int nsite, int hval)
        {
            try
            {
                Main.instance.AnimationSample(go.GetComponent<Animation>(), "send_p5", 0);
                go.GetComponent<Animation>().Play("send_p5");
                // The clip's length is stored in sendLendlength. Then the seat and hval go to
                // PlayZhaDanAnimition inside an AnmitionInfo.
                this.sendLendlength = go.GetComponent<Animation>()["send_p5"].clip.length;
                this.PlayZhaDanAnimition(new AnmitionInfo(nsite, hval));
            }
            catch
            {
            }
        }

        public override void ClearMySendPoker()
        {
            if (this._view == null)
            {
                return;
            }
            RALREVANPokerManager spm = RALREVANPokerManager.instance;
            // Each card object is destroyed before the list is cleared. The grid is then moved
            // back to "start" for the next slide. The four methods after this one repeat the same
            // steps for seats 1 to 4.
            if (spm.lpokerMySend != null && spm.lpokerMySend.Count > 0)
            {
                foreach (GameObject go in spm.lpokerMySend)
                {
                    NGUITools.Destroy(go);
                }
                spm.lpokerMySend.Clear();
            }
            this._anchorCenter.Find("card/gird").localPosition = this.send[0].transform.Find("start").localPosition;
        }

        /// <summary>
        /// Any seat other than 0 to 4 matches no case and clears nothing.
        /// </summary>
        public override void ClearPokerBySite(int site)
        {
            switch (site)
            {
                case 0:
                    this.ClearMySendPoker();
                    break;

                case 1:
                    this.Clearp1SendPoker();
                    break;

                case 2:
                    this.Clearp2SendPoker();
                    break;

                case 3:
                    this.Clearp3SendPoker();
                    break;

                case 4:
                    this.Clearp4SendPoker();
                    break;
            }
        }

        public override void Clearp1SendPoker()
        {
            if (this._view == null)
            {
                return;
            }
            RALREVANPokerManager spm = RALREVANPokerManager.instance;
            if (spm.lpokerp1send != null && spm.lpokerp1send.Count > 0)
            {
                foreach (GameObject go in spm.lpokerp1send)
                {
                    NGUITools.Destroy(go);
                }
                spm.lpokerp1send.Clear();
            }
            this._anchorrb.Find("card/gird").localPosition = this.send[1].transform.Find("start").localPosition;
        }

        public override void Clearp2SendPoker()
        {
            if (this._view == null)
            {
                return;
            }
            RALREVANPokerManager spm = RALREVANPokerManager.instance;
            if (spm.lpokerp2send != null && spm.lpokerp2send.Count > 0)
            {
                foreach (GameObject go in spm.lpokerp2send)
                {
                    NGUITools.Destroy(go);
                }
                spm.lpokerp2send.Clear();
            }
            this._anchorrt.Find("card/gird").localPosition = this.send[2].transform.Find("start").localPosition;
        }

        public override void Clearp3SendPoker()
        {
            if (this._view == null)
            {
                return;
            }
            RALREVANPokerManager spm = RALREVANPokerManager.instance;
            if (spm.lpokerp3send != null && spm.lpokerp3send.Count > 0)
            {
                foreach (GameObject go in spm.lpokerp3send)
                {
                    NGUITools.Destroy(go);
                }
                spm.lpokerp3send.Clear();
            }
            this._anchorlt.Find("card/gird").localPosition = this.send[3].transform.Find("start").localPosition;
        }

        public override void Clearp4SendPoker()
        {
            if (this._view == null)
            {
                return;
            }
            RALREVANPokerManager spm = RALREVANPokerManager.instance;
            if (spm.lpokerp4send != null && spm.lpokerp4send.Count > 0)
            {
                foreach (GameObject go in spm.lpokerp4send)
                {
                    NGUITools.Destroy(go);
                }
                spm.lpokerp4send.Clear();
            }
            this._anchorlb.Find("card/gird").localPosition = this.send[4].transform.Find("start").localPosition;
        }

        /// <summary>
        /// Left empty, so a call does nothing in the five-seat layout. The same holds for
        /// SetTopDiPaiActive and ShowDipai.
        /// </summary>
        public override void ClearDipai()
        {
        }

        public override void SetTopDiPaiActive(bool active)
        {
        }

        public override void ShowLastCardByData(int site, string data)
        {
            // These defaults are the seat 0 grid and list. They stay in place when site matches no
            // case below.
            Transform par = this._anchorCenter.Find("card/gird").transform;
            List<GameObject> list = DalroRia.RALREVANPokerManager.instance.lpokerMySend;
            switch (site)
            {
                case 0:
                    par = this._anchorCenter.Find("card/gird").transform;
                    list = DalroRia.RALREVANPokerManager.instance.lpokerMySend;
                    break;

                case 1:
                    par = this._anchorrb.Find("card/gird").transform;
                    list = DalroRia.RALREVANPokerManager.instance.lpokerp1send;
                    break;

                case 2:
                    par = this._anchorrt.Find("card/gird").transform;
                    list = DalroRia.RALREVANPokerManager.instance.lpokerp2send;
                    break;

                case 3:
                    par = this._anchorlt.Find("card/gird").transform;
                    list = DalroRia.RALREVANPokerManager.instance.lpokerp3send;
                    break;

                case 4:
                    par = this._anchorlb.Find("card/gird").transform;
                    list = DalroRia.RALREVANPokerManager.instance.lpokerp4send;
                    break;
            }
            // The grid is placed straight at "end" with a fixed scale and no slide, unlike
            // ShowSendCard.
            par.localPosition = this.send[site].transform.Find("end").localPosition;
            par.localScale = new Vector3(0.525f, 0.5f, 1f);
            // The list is not cleared first, so these cards are added after any that are already
            // in it.
            this.CreateLastCard(par, site, list, data);
        }

        public override void CreateLastCard(Transform par, int site, List<GameObject> list, string data)
        {
            // The depth band matches ShowSendCard but steps by 2 with an offset of 5. For
            // example, seat 1 with i = 3 gives 100 + 6 + 5 = 111.
            int dep = 50 + site * 50;
            par.GetComponent<UIWidget>().alpha = 1f;
            if (!string.IsNullOrEmpty(data))
            {
                string[] cards = data.Split(';');
                string[] cardsp = cards[0].Split(',');
                for (int i = 0; i < cardsp.Length; i++)
                {
                    int id = Convert.ToInt32(cardsp[i]);
                    if (id > 0 && id < 55)
                    {
                        GameObject par2;
                        if (id > 52)
                        {
                            par2 = DalroRia.RALREVANPokerManager.instance.CreatePokerById(id, par, this._pokernomal);
                        }
                        else
                        {
                            par2 = DalroRia.RALREVANPokerManager.instance.CreateJzdFiveSendPokerById(id, par, this._pokernomalFive);
                        }
                        // The icon child is hidden before ShowDizhuPokerIcon decides whether
                        // this card should show it.
                        par2.transform.Find("icon").gameObject.SetActive(false);
                        par2.GetComponent<Collider>().enabled = false;
                        DalroRia.RALREVANPokerManager.instance.SetPokerDepth(par2, dep + i * 2 + 5);
                        DalroRia.RALREVANPokerManager.instance.ShowDizhuPokerIcon(site, cardsp, i, par2);
                        // Each created card is tracked in the seat's manager list, so the clear
                        // methods can destroy it later.
                        list.Add(par2);
                    }
                }
            }
            // The grid is asked to reposition even when data is empty.
            par.GetComponent<UIGrid>().repositionNow = true;
        }

        public override void ShowDipai()
        {
        }

        public override void ShowMingPai(PokerInfo pinfo)
        {
            if (pinfo != null)
            {
                // Seat 0 and negative seats are ignored.
                if (pinfo.Nsite <= 0)
                {
                    return;
                }
                Transform gird = this.mingpai[pinfo.Nsite].Find("gird");
                // The first call creates twelve hidden items. Later calls reuse the existing
                // children and hide them all before new data is shown.
                if (gird.childCount == 0)
                {
                    for (int i = 0; i < 12; i++)
                    {
                        GameObject go = NGUITools.AddChild(gird.gameObject, this.mingpaiItem);
                        go.SetActive(false);
                    }
                }
                else
                {
                    for (int j = 0; j < gird.childCount; j++)
                    {
                        GameObject go2 = gird.GetChild(j).gameObject;
                        go2.SetActive(false);
                    }
                }
                if (pinfo.mingpaiData != null)
                {
                    // mingpaiData cannot be longer than the grid's child count, which is twelve
                    // after the first creation. Each item's sprite is "s" followed by the id, and
                    // its name is the id.
                    for (int k = 0; k < pinfo.mingpaiData.Length; k++)
                    {
                        GameObject go3 = gird.GetChild(k).gameObject;
                        go3.transform.Find("pokers").GetComponent<UISprite>().spriteName = "s" + pinfo.mingpaiData[k];
                        go3.name = pinfo.mingpaiData[k].ToString();
                        go3.SetActive(true);
                    }
                }
                gird.GetComponent<UIGrid>().repositionNow = true;
            }
            else
            {
                // A null pinfo hides every item for seats 1 to 4.
                for (int k = 1; k < 5; k++)
                {
                    Transform gird2 = this.mingpai[k].Find("gird");
                    if (gird2.childCount > 0)
                    {
                        for (int j = 0; j < gird2.childCount; j++)
                        {
                            GameObject go4 = gird2.GetChild(j).gameObject;
                            go4.SetActive(false);
                        }
                    }
                }
            }
        }

        public override void PlayGetBombPokerAnmition(string msg)
        {
            if (!string.IsNullOrEmpty(msg))
            {
                // msg is "a,b". The first value is put into the clip name, and the second selects
                // the seat whose grid is cloned and cleared. For example, "2,4" clones seat 4's
                // grid and plays clip "4_2_p5".
                string[] ms = msg.Split(',');
                int site = int.Parse(ms[0]);
                int pokenum = int.Parse(ms[1]);
                this.ChangePlayerCardDepthBySite(pokenum);
                Transform par = this.pokergird[pokenum];
                // Only one clone exists at a time. Any earlier clone is destroyed first.
                if (this.bombCloneObj != null)
                {
                    NGUITools.Destroy(this.bombCloneObj);
                }
                // The clone is added as a sibling of the seat grid, with the grid's position and
                // scale, and copies its cards. The animation plays on that copy while the real
                // grid's cards are cleared.
                this.bombCloneObj = NGUITools.AddChild(par.parent.gameObject, par.gameObject);
                this.bombCloneObj.transform.localPosition = par.transform.localPosition;
                this.bombCloneObj.transform.localScale = par.transform.localScale;
                string clipName = pokenum + "_" + site + "_p5";
                Main.instance.AnimationSample(this.bombCloneObj.GetComponent<Animation>(), clipName, 0f);
                this.bombCloneObj.GetComponent<Animation>().Play(clipName);
                this.ClearPokerBySite(pokenum);
            }
        }

        public override void ShowHeiTao4Animition(int site)
        {
            // The s4 object of all five seats is hidden first. A negative site stops here, with
            // everything hidden.
            for (int i = 0; i < 5; i++)
            {
                this.baseParent.transform.Find("s_4/" + i + "/s4").gameObject.SetActive(false);
            }
            if (site >= 0)
            {
                Main.instance.StartCoroutine(this.PlayHeiTao4Anmitation(site));
            }
        }

        public IEnumerator PlayHeiTao4Anmitation(int site)
        {
            Animation ani = this.baseParent.transform.Find("s_4/" + site + "/s4").GetComponent<Animation>();
            // The clip is named "s4_<site>_5p". After half a second, a notification carries a
            // HeroInfo for that seat.
            Main.instance.AnimationSample(ani, "s4_" + site + "_5p", 0f);
            this.baseParent.transform.Find("s_4/" + site + "/s4").gameObject.SetActive(true);
            ani.Play("s4_" + site + "_5p");
            yield return new WaitForSeconds(0.5f);
            BririBex.GameFacade.Instance.SendNotification("JzdMenuMediatorshowintertinglabel", new HeroInfo(site, "我先出"));
            yield break;
        }

        public override void ShowFriendCardAnimition(RALREVANDeskInfo dinfo)
        {
            // With a seat of 0 or more and an id from 1 to 54, that seat's sprite becomes "s" plus
            // the id and its fcard clip plays. Otherwise all five fcard objects are reset to frame
            // 0 and hidden.
            if (dinfo.Nsite >= 0 && dinfo.Pokernum > 0 && dinfo.Pokernum < 55)
            {
                this.baseParent.transform.Find("s_4/" + dinfo.Nsite + "/fcard/Sprite").GetComponent<UISprite>().spriteName = "s" + dinfo.Pokernum;
                this.baseParent.transform.Find("s_4/" + dinfo.Nsite + "/fcard/Sprite").GetComponent<UISprite>().MakePixelPerfect();
                Animation ani = this.baseParent.transform.Find("s_4/" + dinfo.Nsite + "/fcard").GetComponent<Animation>();
                Main.instance.AnimationSample(ani, "fcard_" + dinfo.Nsite + "_5p", 0f);
                this.baseParent.transform.Find("s_4/" + dinfo.Nsite + "/fcard").gameObject.SetActive(true);
                ani.Play("fcard_" + dinfo.Nsite + "_5p");
            }
            else
            {
                for (int i = 0; i < 5; i++)
                {
                    Animation ani = this.baseParent.transform.Find("s_4/" + i + "/fcard").GetComponent<Animation>();
                    Main.instance.AnimationSample(ani, "fcard_" + i + "_5p", 0f);
                    this.baseParent.transform.Find("s_4/" + i + "/fcard").gameObject.SetActive(false);
                }
            }
        }

        public override void ShowSeltFriendCard(RALREVANDeskInfo dinfo)
        {
            // Uses the same guard as ShowFriendCardAnimition. A call that fails it hides the
            // friend-card slot of every seat.
            if (dinfo.Nsite >= 0 && dinfo.Pokernum > 0 && dinfo.Pokernum < 55)
            {
                this.friendCard[dinfo.Nsite].Find("cardnomal/num").GetComponent<UITexture>().mainTexture = BririBex.RALREVANPokerResManager.Instance.GetCurTextureByName(DalroRia.RALREVANPokerManager.instance.GetPokerPoint(dinfo.Pokernum));
                DalroRia.RALREVANPokerManager.instance.SetPokerPointColor(this.friendCard[dinfo.Nsite].Find("cardnomal").gameObject, dinfo.Pokernum);
                this.friendCard[dinfo.Nsite].Find("cardnomal/type").GetComponent<UITexture>().mainTexture = BririBex.RALREVANPokerResManager.Instance.GetCurTextureByName(DalroRia.RALREVANPokerManager.instance.GetPokerType(dinfo.Pokernum));
                this.friendCard[dinfo.Nsite].Find("cardnomal/num").GetComponent<UITexture>().MakePixelPerfect();
                this.friendCard[dinfo.Nsite].Find("cardnomal/type").GetComponent<UITexture>().MakePixelPerfect();
                // MakePixelPerfect sizes each texture to its native size first. The scales then
                // make the point 1.2 times larger and the suit 0.9 times as large.
                this.friendCard[dinfo.Nsite].Find("cardnomal/num").localScale = new Vector3(1.2f, 1.2f, 1f);
                this.friendCard[dinfo.Nsite].Find("cardnomal/type").localScale = new Vector3(0.9f, 0.9f, 1f);
                this.friendCard[dinfo.Nsite].Find("cardnomal").gameObject.SetActive(true);
                this.friendCard[dinfo.Nsite].gameObject.SetActive(true);
            }
            else
            {
                for (int i = 0; i < this.friendCard.Length; i++)
                {
                    this.friendCard[i].Find("cardnomal").gameObject.SetActive(false);
                    this.friendCard[i].gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Mirrors ShowSeltFriendCard for the top bar. It uses Acticve instead of a seat
        /// and shows or hides the parent together with the card.
        /// </summary>
        public override void ShowSeltFriendCardInTop(RALREVANDeskInfo dinfo)
        {
            if (this._view == null)
            {
                return;
            }
            if (dinfo.Acticve && dinfo.Pokernum > 0 && dinfo.Pokernum < 55)
            {
                // The top slot's icon is always hidden while a card is shown there.
                this.friendCardInTop.Find("icon").gameObject.SetActive(false);
                this.friendCardInTop.Find("num").GetComponent<UITexture>().mainTexture = BririBex.RALREVANPokerResManager.Instance.GetCurTextureByName(DalroRia.RALREVANPokerManager.instance.GetPokerPoint(dinfo.Pokernum));
                DalroRia.RALREVANPokerManager.instance.SetPokerPointColor(this.friendCardInTop.gameObject, dinfo.Pokernum);
                this.friendCardInTop.Find("type").GetComponent<UITexture>().mainTexture = BririBex.RALREVANPokerResManager.Instance.GetCurTextureByName(DalroRia.RALREVANPokerManager.instance.GetPokerType(dinfo.Pokernum));
                this.friendCardInTop.Find("num").GetComponent<UITexture>().MakePixelPerfect();
                this.friendCardInTop.Find("type").GetComponent<UITexture>().MakePixelPerfect();
                this.friendCardInTop.Find("num").localScale = new Vector3(1.2f, 1.2f, 1f);
                this.friendCardInTop.Find("type").localScale = new Vector3(0.9f, 0.9f, 1f);
                this.friendCardInTop.gameObject.SetActive(true);
                this.friendCardInTop.transform.parent.gameObject.SetActive(true);
            }
            else
            {
                // Hiding the parent also hides the card. The card itself is hidden as well, so it
                // starts hidden the next time the parent is shown.
                this.friendCardInTop.transform.parent.gameObject.SetActive(false);
                this.friendCardInTop.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Closes the choice panel, stops the countdown, and reports cardid through the timeout
        /// callback, which RefreshTime uses with "0" when time runs out.
        /// </summary>
        public override void CancerSeltFriendCard(int cardid)
        {
            this.CloseSletCardUI();
            Main.updateEvent -= this.RefreshTime;
            this.seltTimeOver(cardid.ToString());
        }
        #endregion
    }
}
