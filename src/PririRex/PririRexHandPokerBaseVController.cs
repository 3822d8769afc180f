/*
 * Shows and manages the player's own hand of cards: it deals the hand card by card, rebuilds it
 * from comma-separated id strings, and turns press-and-drag gestures into a raised selection. The
 * hand itself is the shared list RALREVANPokerManager.instance.lMyPoker. Every method edits that
 * list in place, and each card object's name holds its numeric id as a string. SendPokerForSelf
 * starts the PlayPokerSelf coroutine, which sets isSendPoker and isSendOver for the length of the
 * deal; UpdateMypokers waits on those flags, so a rebuild that arrives during a deal is applied
 * only after the deal ends. Press and drag callbacks share pressGo, isPressPoker, startvector and
 * curvector to highlight a contiguous run of cards. On release they toggle which cards are raised
 * and post whether the selection can be played. Prog_InitView must run first, because it resolves
 * the layout transforms and the card template that the other methods use.
 */
using UnityEngine;
using System;
using DalroRia;
using System.Collections;
using System.Collections.Generic;
using BririBex;
using ElteNo.Jzd;

namespace PririRex
{
    /// <summary>
    /// View controller for the local player's hand. It builds card objects under _pokerpar from the
    /// _pokernomal template and wires their NGUI input events back to the handlers below.
    /// </summary>
    public class PririRexHandPokerBaseVController : RALREVANViewLocalBase
    {
        /// <summary>
        /// Desk proxy fetched in Prog_InitView. Its NWhichtalk, IsEmptyDesk and IsShowDipai values
        /// decide input, dealing and what gets posted after a deal.
        /// </summary>
        public PririRexDeskPController ddzproxy;//获取牌桌信息

        /// <summary>
        /// Invoked once per card revealed during the deal with the running count, so a listener
        /// sees 1, 2, 3 … up to the number of cards.
        /// </summary>
        public Action<int> refreshPokerNum;
        public Action<int, int> refreshJzdFivePokerNum;


        /// <summary>
        /// Card template cloned by CreatePokerById for every new card. It is found under common, so
        /// it is shared by all layouts.
        /// </summary>
        protected GameObject _pokernomal;
        /// <summary>
        /// Parent that new card objects are created under, looked up beneath the active anchor in
        /// InitUI.
        /// </summary>
        protected GameObject _pokerpar;

        /// <summary>
        /// Background frame under the active anchor, hidden at start and toggled only through
        /// SetPokerBox.
        /// </summary>
        protected GameObject _pokerbox;

        /// <summary>
        /// Anchor the hand lives under. InitUI points it at the PC anchor, and _pokerpar and
        /// _pokerbox are then looked up beneath it.
        /// </summary>
        protected Transform _parentObj;
        protected Transform _parentPhone;
        protected Transform _parentPc;//电脑父类

        /// <summary>
        /// Layout roots for different table sizes. Prog_InitView hides all three, and InitUI picks
        /// one as baseParent; InitUI is virtual, so a subclass can choose another.
        /// </summary>
        protected Transform threePeople;
        protected Transform fivePeople;
        protected Transform fourPeople;
        protected Transform baseParent;
        protected Transform common;

        /// <summary>
        /// Card under the pointer when a press began, used as one end of the drag-selection range;
        /// reset to null on release.
        /// </summary>
        private GameObject pressGo = null;
        /// <summary>
        /// True between press and release. The drag handlers return at once while it is false.
        /// </summary>
        private bool isPressPoker = false;

        /// <summary>
        /// Latest nonzero drag delta and the reference delta for the current stroke. A negative
        /// product of their x values means the drag has reversed direction.
        /// </summary>
        protected Vector2 curvector = Vector2.zero;
        protected Vector2 startvector = Vector2.zero;

        public PririRexHandPokerBaseVController(SSWYUIAsset asset) : base(asset)
        {
        }

        /// <summary>
        /// Runs the base setup, caches the desk proxy and the layout roots, hides every root, then
        /// calls InitUI. InitUI reads common and the roots, so it must come last.
        /// </summary>
        protected override void Prog_InitView()
        {
            base.Prog_InitView();

            ddzproxy = GameFacade.Instance.RetrieveProxy("JzdDeskProxy") as PririRexDeskPController;

            threePeople = _view.transform.Find("ThreePeople");
            fivePeople = _view.transform.Find("FivePeople");
            fourPeople = _view.transform.Find("FourPeople");
            common = _view.transform.Find("common");

            threePeople.gameObject.SetActive(false);
            fivePeople.gameObject.SetActive(false);
            fourPeople.gameObject.SetActive(false);

            InitUI();
        }

        /// <summary>
        /// Chooses the three-player root and its PC anchor, then resolves the card parent, template
        /// and background beneath it. The anchor has to be chosen before the Find calls on
        /// _parentObj.
        /// </summary>
        protected virtual void InitUI()
        {
            baseParent = threePeople;

            _parentPhone = baseParent.transform.Find("anchorbtm");
            _parentPc = baseParent.transform.Find("anchorbtmpc");
            _parentPhone.gameObject.SetActive(false);
            _parentPc.gameObject.SetActive(false);

            _parentObj = _parentPc;
            _parentPc.gameObject.SetActive(true);

            // Removing the handler before adding it leaves a single subscription even if InitUI
            // runs again. Without this, each right-click would post the notification more than
            // once.
            Main.updateEvent -= HandPokerViewUpdate;
            Main.updateEvent += HandPokerViewUpdate;

            _pokernomal = common.Find("poker/cardnomal").gameObject;
            _pokerpar = _parentObj.Find("mypoker").gameObject;
            _pokerbox = _parentObj.Find("pokerbg").gameObject;
            _pokerbox.SetActive(false);
        }

        /// <summary>
        /// Returns null while no view instance exists, so callers must check the result.
        /// </summary>
        public Transform GetSceneTransform()
        {
            if (_view != null)
            {
                return _view.transform;
            }
            return null;
        }

        /// <summary>
        /// Called every frame through Main.updateEvent. A right mouse click posts
        /// "JzdMenuMediatorSendPokers" only when NWhichtalk equals TalkType.none.
        /// </summary>
        public virtual void HandPokerViewUpdate()
        {
            if (Input.GetMouseButtonDown(1))
            {
                if (ddzproxy.NWhichtalk == (int)TalkType.none)
                {
                    GameFacade.Instance.SendNotification("JzdMenuMediatorSendPokers");
                }
            }
        }

        public virtual void SetPokerBox(bool active)
        {
            _pokerbox.SetActive(active);
        }

        /// <summary>
        /// poker[0] is the id list used to lay out and reveal the cards. poker[1] is reversed by
        /// arrSort and later written onto the cards as their final faces. Example: "3,8,12" becomes
        /// ["12","8","3"]. The floor cards and the hand are cleared before the coroutine starts, so
        /// the deal begins with an empty lMyPoker and every valid id is created fresh.
        /// </summary>
        public virtual void SendPokerForSelf(string[] poker)
        {
            string[] cover = poker[0].Split(',');
            string[] pokers = poker[1].Split(',');
            pokers = arrSort(pokers);
            //清理地牌
            GameFacade.Instance.SendNotification("JzdPokerMediatorcleardipai");
            //清理手牌
            ClearMyHandPoker();
            Main.instance.StartCoroutine(PlayPokerSelf(cover, pokers));
        }

        /// <summary>
        /// 排序
        /// </summary>
        public string[] arrSort(string[] arr)
        {
            if (arr == null || arr.Length == 0)
            {
                return null;
            }
            int len = arr.Length;
            string[] arrayDesOrder = new string[len];
            int index = 0;
            for (int i = len - 1; i >= 0; i--)
            {
                arrayDesOrder[index] = arr[i];
                index++;
            }

            return arrayDesOrder;
        }

        /// <summary>
        /// Deal coroutine. It reconciles lMyPoker with data0, reveals the cards left to right at
        /// 0.03 s intervals, then repaints them from data1 with a flip. isSendPoker and isSendOver
        /// are restored on every exit path shown below so that a waiting UpdateMypokers can
        /// continue.
        /// </summary>
        public virtual IEnumerator PlayPokerSelf(string[] data0, string[] data1)
        {
            RALREVANPokerManager pokerMgr = RALREVANPokerManager.instance;
            // These two flags mark a deal in progress. UpdateMypokers waits on them.
            pokerMgr.isSendOver = false;
            pokerMgr.isSendPoker = true;
            // Per-card spacing supplied by the manager for this card count. It feeds the centring
            // formula used below.
            float offsetx = pokerMgr.UpdateCellwidthByPokercount(data0.Length);

            //清理不是本轮的牌
            if (ddzproxy.IsEmptyDesk)
            {
                ClearMyHandPoker();
                PririRexSoundHelper.instance.StopEffectSound("07");
                pokerMgr.isSendOver = true;
                pokerMgr.isSendPoker = false;
                yield break;
            }

            try
            {
                // Destroys cards whose id is absent from data0. The i-- keeps the loop on the
                // element that RemoveAt shifted into slot i.
                for (int i = 0; i < pokerMgr.lMyPoker.Count; i++)
                {
                    string iName = pokerMgr.lMyPoker[i].name;
                    int cid = int.Parse(iName);
                    int index = pokerMgr.GetCardPosi(data0, cid);
                    //删除不符合的牌
                    if (index < 0)
                    {
                        GameObject.Destroy(pokerMgr.lMyPoker[i]);
                        pokerMgr.lMyPoker.RemoveAt(i);
                        i--;
                    }
                }

                // placed counts the ids accepted so far. Ids outside 1..54 are skipped and take no
                // slot, so "0,12,60,7" fills slots 0 and 1 with cards 12 and 7.
                int placed = 0;
                for (int i = 0; i < data0.Length; i++)
                {
                    int _id = int.Parse(data0[i]);
                    if (_id > 0 && _id < 55)
                    {
                        int finded = 0;
                        for (int k = 0; k < pokerMgr.lMyPoker.Count; k++)
                        {
                            int currid = int.Parse(pokerMgr.lMyPoker[k].name);
                            if (currid == _id)
                            {
                                finded = 1;
                                break;
                            }
                        }

                        //添加手牌中没有的牌
                        if (finded == 0)
                        {
                            // Inserting after the cards placed so far keeps the list in the same
                            // order as data0. Later indexes, depths and positions all depend on
                            // that order.
                            pokerMgr.lMyPoker.Insert(placed, pokerMgr.CreatePokerById(_id, _pokerpar.transform, _pokernomal));
                        }

                        // Each placed card stays hidden until the reveal loop below switches it
                        // on.
                        pokerMgr.lMyPoker[placed].gameObject.SetActive(false);
                        placed++;
                    }
                }

            }
            catch
            {

            }

            // Lays out and reveals one card per iteration, yielding 0.03 s between cards to
            // produce the dealing effect.
            for (int i = 0; i < pokerMgr.lMyPoker.Count; i++)
            {
                try
                {
                    GameObject poker = pokerMgr.lMyPoker[i];
                    // Centres the row on x = 0. With offsetx 40 and 3 cards: i=0 gives 0 - 60 + 20
                    // = -40, i=1 gives 0, and i=2 gives 40.
                    poker.transform.localPosition = new Vector3(offsetx * i - offsetx * data0.Length / 2 + offsetx / 2, 0, 0);
                    // Depth grows with the index (1, 3, 5 …), so each card's depth is above its
                    // left neighbour's.
                    pokerMgr.SetPokerDepth(poker, i * 2 + 1);
                    pokerMgr.SetPokerColor(poker, false);
                    //解绑新绑端子平台交互事件
                    UIEventListener.Get(poker).onDragOver = null;
                    UIEventListener.Get(poker).onPress = null;
                    UIEventListener.Get(poker).onDragOut = null;
                    UIEventListener.Get(poker).onDrag = null;
                    UIEventListener.Get(poker).onPress += Onpress;
                    UIEventListener.Get(poker).onDragOver += OnDragoverPoker;
                    UIEventListener.Get(poker).onDragOut += OnDragOutPoker;
                    UIEventListener.Get(poker).onDrag += OnDragPoker;

                    refreshPokerNum(i + 1);
                    poker.SetActive(true);
                }
                catch
                {

                }
                yield return new WaitForSeconds(0.03f);
            }
            yield return new WaitForSeconds(0.03f);

            try
            {
                // The desk is checked again after the reveal, since it can empty while the
                // coroutine is waiting. In that case the hand is cleared instead of repainted.
                if (ddzproxy.IsEmptyDesk)
                {
                    ClearMyHandPoker();
                    pokerMgr.isSendOver = true;
                    pokerMgr.isSendPoker = false;
                    yield break;
                }
                else
                {
                    // Writes the final ids from data1 onto the revealed cards by position and
                    // plays the flip animation.
                    ReFreshMypoker(data1);
                }
            }
            catch
            {

            }


            // Posts "JzdPokerMediatorshowdipaiback" only while the proxy reports IsShowDipai as
            // false.
            if (ddzproxy.IsShowDipai==false)
            GameFacade.Instance.SendNotification("JzdPokerMediatorshowdipaiback");

            // Marks the deal finished, which releases any UpdateMypokers coroutine polling these
            // flags.
            pokerMgr.isSendOver = true;
            pokerMgr.isSendPoker = false;
        }

        /// <summary>
        /// Renames and repaints each card in list order from data, so data[i] becomes the id of the
        /// i-th card. data needs at least as many entries as the list has cards. Each card starts
        /// turned -180° on Y and rotates back to zero over 0.3 s, giving a flip. Spacing is
        /// recomputed from data.Length.
        /// </summary>
        protected void ReFreshMypoker(string[] data)
        {
            if (data != null)
            {
                if (data.Length > 0)
                {
                    RALREVANPokerManager pokerMgr = RALREVANPokerManager.instance;
                    float offsetx = pokerMgr.UpdateCellwidthByPokercount(data.Length);

                    for (int i = 0; i < pokerMgr.lMyPoker.Count; i++)
                    {
                        GameObject poker = pokerMgr.lMyPoker[i];
                        poker.SetActive(true);
                        poker.transform.localRotation = Quaternion.Euler(new Vector3(0, -180, 0));
                        TweenRotation.Begin(poker, 0.3f, Quaternion.Euler(Vector3.zero));
                        poker.name = data[i];
                        int id = int.Parse(poker.name);
                        pokerMgr.UpdatePokerById(poker, id);

                        poker.transform.localPosition = new Vector3(offsetx * i - offsetx * data.Length / 2 + offsetx / 2, 0, 0);
                    }
                }
            }
        }

        /// <summary>
        /// On press, records the card and highlights it. On release, every card whose press icon is
        /// showing toggles height: raised cards (y &gt; 0) drop to 0 and lowered ones rise to 25.
        /// Then all highlights are cleared and the drag state is reset. The manager's
        /// DidPokerCanSend result is posted so the play button can be enabled or dimmed.
        /// </summary>
        protected void Onpress(GameObject go, bool ispress)
        {
            isPressPoker = ispress;
            RALREVANPokerManager pokerMgr = RALREVANPokerManager.instance;
            if (ispress == false)
            {
                int k = 0;
                for (int i = 0; i < pokerMgr.lMyPoker.Count; i++)
                {
                    GameObject poker = pokerMgr.lMyPoker[i] as GameObject;
                    Transform ts = poker.transform;
                    bool _ispress = pokerMgr.IsPokerPressIconShow(ts);

                    if (_ispress)
                    {
                        if (ts.localPosition.y > 0)
                        {
                            ts.localPosition = new Vector3(ts.localPosition.x, 0, ts.localPosition.z);
                        }
                        else
                        {
                            ts.localPosition = new Vector3(ts.localPosition.x, 25, ts.localPosition.z);
                            // k counts only cards newly raised by this release. Lowering a card
                            // does not add to it.
                            k = k + 1;

                        }
                    }
                    pokerMgr.SetPokerColor(ts.gameObject, false);
                }
                // When exactly one card went up, the hint lookup uses go, the card where the press
                // started, and may raise further cards that match it.
                if (k == 1)
                {
                    //如果只选中了一张牌给提示
                    SetPokerUpByTips(go.name);
                }

                pressGo = null;
                curvector = Vector2.zero;
                startvector = Vector2.zero;

                bool isOkSelt = pokerMgr.DidPokerCanSend();
                GameFacade.Instance.SendNotification("JzdMenuMediatorsetbtnchupaialpha", isOkSelt);
            }
            else
            {
                pressGo = go;
                pokerMgr.SetPokerColor(go, ispress);
            }
        }

        /// <summary>
        /// While pressing, highlights the card being entered unless it is the starting card or the
        /// drag has reversed. A zero on either x counts as not reversed. CheckPokerColor then
        /// recolours the whole range between the starting card and this one.
        /// </summary>
        protected void OnDragoverPoker(GameObject go)
        {
            if (isPressPoker == false)
            {
                return;
            }

            if (pressGo != null && pressGo.name != go.name && curvector.x * startvector.x >= 0)
            {
                RALREVANPokerManager.instance.SetPokerColor(go, true);
            }
            CheckPokerColor(go);
        }

        /// <summary>
        /// Leaving the starting card sets startvector to the current delta, which fixes the
        /// direction of this stroke. Leaving any other card after a reversal clears that card's
        /// highlight before the range is recoloured.
        /// </summary>
        protected void OnDragOutPoker(GameObject go)
        {
            if (isPressPoker == false)
            {
                return;
            }

            if (pressGo != null && pressGo.name == go.name)
            {
                startvector = curvector;
            }
            else if (startvector.x * curvector.x < 0)
            {
                RALREVANPokerManager.instance.SetPokerColor(go, false);
            }
            CheckPokerColor(go);
        }

        /// <summary>
        /// Records only deltas with horizontal movement, so purely vertical motion does not change
        /// direction tracking. The first such delta of a stroke also becomes startvector.
        /// </summary>
        protected void OnDragPoker(GameObject go, Vector2 vector)
        {
            if (isPressPoker == false)
            {
                return;
            }

            if (vector.x != 0)
            {
                curvector = vector;
                if (startvector.x == 0)
                {
                    startvector = curvector;
                }
            }
        }

        /// <summary>
        /// Highlights exactly the cards between pressGo and go, inclusive, in either order, and
        /// clears all the others. Example: pressGo at index 5 and go at index 2 highlights indexes
        /// 2..5. If pressGo is not in the list, startIndex is -1 and the range starts at 0. If go
        /// is not in the list, nothing changes.
        /// </summary>
        protected void CheckPokerColor(GameObject go)
        {
            RALREVANPokerManager pokerMgr = RALREVANPokerManager.instance;
            int startIndex = pokerMgr.lMyPoker.IndexOf(pressGo);
            int endIndex = pokerMgr.lMyPoker.IndexOf(go);
            if (endIndex == -1)
            {
                return;
            }

            int tempStart = endIndex <= startIndex ? endIndex : startIndex;
            int tempEnd = endIndex <= startIndex ? startIndex : endIndex;

            for (int i = 0; i < pokerMgr.lMyPoker.Count; i++)
            {
                if (i < tempStart || i > tempEnd)
                {
                    pokerMgr.SetPokerColor(pokerMgr.lMyPoker[i], false);
                }
                else
                {
                    pokerMgr.SetPokerColor(pokerMgr.lMyPoker[i], true);
                }
            }
        }

        /// <summary>
        /// 断线重连的时候自动向上提醒可以出的牌
        /// </summary>
        /// <param name="msg"></param>
        public void UpdateClickPoker(string msg)
        {
            // For each comma-separated id, raises the first card with that id to y = 25 and posts
            // the enable-button notification once per match. Cards not named in msg keep their
            // current height.
            if (string.IsNullOrEmpty(msg) == false)
            {
                RALREVANPokerManager pokerMgr = RALREVANPokerManager.instance;
                string[] datas = msg.Split(',');

                for (int i = 0; i < datas.Length; i++)
                {
                    for (int j = 0; j < pokerMgr.lMyPoker.Count; j++)
                    {
                        int first = Convert.ToInt32(datas[i]);
                        int curr = Convert.ToInt32(pokerMgr.lMyPoker[j].name);
                        if (first == curr)
                        {
                            pokerMgr.lMyPoker[j].transform.localPosition =
                                new Vector3(pokerMgr.lMyPoker[j].transform.localPosition.x, 25, pokerMgr.lMyPoker[j].transform.localPosition.z);

                            GameFacade.Instance.SendNotification("JzdMenuMediatorsetbtnchupaialpha", true);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 所有相同的牌遍历一边上提
        /// </summary>
        public virtual void SetPokerUpByTips(string id)
        {
            RALREVANPokerManager pokerMgr = RALREVANPokerManager.instance;
            int _Id = int.Parse(id);

            string resetr = string.Empty;
            string currdata = pokerMgr.GetSeltPokers();
            resetr = TableWin.GetNotifyCards(_Id, currdata);

            if (string.IsNullOrEmpty(resetr) == false)
            {
                ResetAllPokerPositionForSelf();
                string[] poker = resetr.Split(',');
                if (pokerMgr.lMyPoker != null && pokerMgr.lMyPoker.Count > 0)
                {
                    for (int i = 0; i < poker.Length; i++)
                    {
                        string pid = poker[i];
                        for (int j = 0; j < pokerMgr.lMyPoker.Count; j++)
                        {
                            string mypid = pokerMgr.lMyPoker[j].name;
                            GameObject pokeritem = pokerMgr.lMyPoker[j];
                            // Names are compared as strings, so an id only matches a card whose
                            // name has exactly the same text.
                            if (pid == mypid)
                            {
                                pokeritem.transform.localPosition = new Vector3(pokeritem.transform.localPosition.x,
                                                                                25,
                                                                                pokeritem.transform.localPosition.z);
                            }
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Returns true if any card in the hand is named with the decimal text of id. The loop
        /// keeps scanning after the first match, which does not change the result.
        /// </summary>
        private bool GetIsSamePokerId(int id)
        {
            bool isfinded = false;
            if (RALREVANPokerManager.instance.lMyPoker != null && RALREVANPokerManager.instance.lMyPoker.Count > 0)
            {
                foreach (GameObject item in RALREVANPokerManager.instance.lMyPoker)
                {
                    if (item.name == id.ToString())
                    {
                        isfinded = true;
                    }
                }

            }
            return isfinded;
        }

        /// <summary>
        /// Lowers every card to y = 0 and posts a false to the play-button notification. With a
        /// null or empty hand, nothing moves and nothing is posted.
        /// </summary>
        public void ResetAllPokerPositionForSelf()
        {
            if (RALREVANPokerManager.instance.lMyPoker != null && RALREVANPokerManager.instance.lMyPoker.Count > 0)
            {
                foreach (GameObject item in RALREVANPokerManager.instance.lMyPoker)
                {
                    item.transform.localPosition = new Vector3(item.transform.localPosition.x,
                                                                0,
                                                                item.transform.localPosition.z);
                }
                GameFacade.Instance.SendNotification("JzdMenuMediatorsetbtnchupaialpha", false);

            }
        }

        /// <summary>
        /// 清理我的手牌
        /// </summary>
        public void ClearMyHandPoker()
        {
            // Destroy takes effect at the end of the frame, but the list is cleared immediately.
            // Code running afterwards in the same frame therefore sees an empty hand even though
            // the objects still exist.
            if (RALREVANPokerManager.instance.lMyPoker != null && RALREVANPokerManager.instance.lMyPoker.Count > 0)
            {
                foreach (var item in RALREVANPokerManager.instance.lMyPoker)
                {
                    GameObject.Destroy(item);
                }
                RALREVANPokerManager.instance.lMyPoker.Clear();
            }
        }

        /// <summary> 
        /// 刷新手牌 杀跑胡的时候显示手牌用
        /// </summary>
        /// <param name="data"></param>
        public void UpdateMypoker(string data)
        {
            // The coroutine is started only while a view exists, and it also stops polling if the
            // view goes away while it waits.
            if (_view != null)
            {
                Main.instance.StartCoroutine(UpdateMypokers(data));
            }
        }

        /// <summary>
        /// Waits one frame at a time while a deal is running, then applies data once and exits. "0"
        /// empties the hand. Any other value reconciles the list with the reversed ids, removing
        /// missing cards and inserting new ones by position. New ids are recorded in lAddPokers,
        /// and the whole row is then re-laid out with short slide tweens.
        /// </summary>
        public virtual IEnumerator UpdateMypokers(string data)
        {
            while (_view != null)
            {
                RALREVANPokerManager pokerMgr = RALREVANPokerManager.instance;
                if (pokerMgr.isSendOver == false && pokerMgr.isSendPoker == true)
                {
                    yield return 0;
                }
                else
                {
                    if (data.Length == 1 && data == "0")
                    {
                        ClearMyHandPoker();
                    }
                    else
                    {
                        if (_view == null)
                        {
                            yield break;
                        }

                        try
                        {
                            pokerMgr.lAddPokers.Clear();

                            string[] datas = data.Split(',');
                            datas = arrSort(datas);
                            for (int i = 0; i < pokerMgr.lMyPoker.Count; i++)
                            {
                                // A destroyed card compares equal to null in Unity, and hitting
                                // one ends the scan early.
                                if (pokerMgr.lMyPoker[i] == null)
                                {
                                    break;
                                }
                                string iName = pokerMgr.lMyPoker[i].name;
                                int cid = int.Parse(iName);
                                int index = pokerMgr.GetCardPosi(datas, cid);
                                //删除不符合的牌
                                if (index < 0)
                                {
                                    GameObject.Destroy(pokerMgr.lMyPoker[i]);
                                    pokerMgr.lMyPoker.RemoveAt(i);
                                    i--;
                                }
                            }
                            int placed = 0;
                            for (int i = 0; i < datas.Length; i++)
                            {
                                int _id = int.Parse(datas[i]);
                                // Ids below 1 are skipped without taking a slot, so placed
                                // advances only for real cards.
                                if (_id < 1)
                                {
                                    continue;
                                }

                                int finded = 0;

                                for (int k = 0; k < pokerMgr.lMyPoker.Count; k++)
                                {
                                    if (pokerMgr.lMyPoker[k] == null)
                                    {
                                        break;
                                    }
                                    int currid = int.Parse(pokerMgr.lMyPoker[k].name);
                                    if (currid == _id)
                                    {
                                        finded = 1;
                                        break;
                                    }
                                }

                                //添加手牌中没有的牌
                                if (finded == 0)
                                {
                                    // New ids are recorded so PlayInsertPokerAnmition can find and
                                    // lift them afterwards.
                                    pokerMgr.lAddPokers.Add(_id.ToString());
                                    pokerMgr.lMyPoker.Insert(placed, pokerMgr.CreatePokerById(_id, _pokerpar.transform, _pokernomal));
                                }
                                placed++;
                            }
                            float offsetx = pokerMgr.UpdateCellwidthByPokercount(pokerMgr.lMyPoker.Count);
                            for (int i = 0; i < pokerMgr.lMyPoker.Count; i++)
                            {
                                GameObject poker = pokerMgr.lMyPoker[i];
                                pokerMgr.SetPokerColor(poker, false);
                                pokerMgr.SetPokerDepth(poker, i * 2 + 1);
                                // Any earlier position tween is removed first, so a single new
                                // tween drives the card.
                                if (poker.GetComponent(typeof(TweenPosition)) != null)
                                {
                                    GameObject.Destroy(poker.GetComponent(typeof(TweenPosition)));
                                }
                                TweenPosition tween = poker.AddComponent<TweenPosition>();
                                // Cards slide into place from a small offset: 10 units normally,
                                // or 0.5 when more than 17 cards are held.
                                float len = 10;
                                if (pokerMgr.lMyPoker.Count > 17)
                                {
                                    len = 0.5f;
                                }

                                // Cards in the left half start left of their slot and the rest
                                // start right of it, so the row closes in from both sides. With 20
                                // cards, indexes 0..10 come from the left.
                                if (i <= pokerMgr.lMyPoker.Count / 2)
                                {
                                    tween.from = new Vector3(offsetx * i - offsetx * datas.Length / 2 + offsetx / 2 - len, 0, 0);
                                }
                                else
                                {
                                    tween.from = new Vector3(offsetx * i - offsetx * datas.Length / 2 + offsetx / 2 + len, 0, 0);
                                }

                                tween.to = new Vector3(offsetx * i - offsetx * datas.Length / 2 + offsetx / 2, 0, 0);
                                tween.duration = 0.3f;
                                pokerMgr.ShowDizhuPokerIcon(0, datas, i, poker);
                                //解绑新绑端子平台交互事件
                                UIEventListener.Get(poker).onDragOver = null;
                                UIEventListener.Get(poker).onPress = null;
                                UIEventListener.Get(poker).onDragOut = null;
                                UIEventListener.Get(poker).onDrag = null;
                                UIEventListener.Get(poker).onPress += Onpress;
                                UIEventListener.Get(poker).onDragOver += OnDragoverPoker;
                                UIEventListener.Get(poker).onDragOut += OnDragOutPoker;
                                UIEventListener.Get(poker).onDrag += OnDragPoker;
                            }
                            // Only a rebuild that adds exactly three new cards plays the
                            // lift-and-drop insert animation.
                            if (pokerMgr.lAddPokers.Count == 3)
                            {
                                Main.instance.StartCoroutine(PlayInsertPokerAnmition());
                            }

                        }
                        catch
                        {

                        }
                    }
                    yield break;

                }
            }
        }
        //播放插入牌动画
        public IEnumerator PlayInsertPokerAnmition()
        {
            RALREVANPokerManager pokerMgr = RALREVANPokerManager.instance;
            if (pokerMgr.lAddPokers == null && pokerMgr.lAddPokers.Count == 0)
            {
                yield break;
            }
            yield return new WaitForSeconds(0.3f);

            try
            {
                for (int i = 0; i < pokerMgr.lAddPokers.Count; i++)
                {
                    for (int j = 0; j < pokerMgr.lMyPoker.Count; j++)
                    {
                        if (pokerMgr.lMyPoker[j].name == pokerMgr.lAddPokers[i])
                        {
                            pokerMgr.lMyPoker[j].transform.localPosition = new Vector3(pokerMgr.lMyPoker[j].transform.localPosition.x, 50, pokerMgr.lMyPoker[j].transform.localPosition.z);
                        }
                    }
                }

            }
            catch
            {

            }

            yield return new WaitForSeconds(0.5f);

            try
            {
                if (pokerMgr.lAddPokers != null && pokerMgr.lAddPokers.Count > 0)
                {
                    for (int j = 0; j < pokerMgr.lMyPoker.Count; j++)
                    {
                        // Cards are selected by exact height, so cards raised by a selection (y =
                        // 25) are not pulled down.
                        if (pokerMgr.lMyPoker[j].transform.localPosition.y == 50)
                        {
                            TweenPosition.Begin(pokerMgr.lMyPoker[j], 0.5f, new Vector3(pokerMgr.lMyPoker[j].transform.localPosition.x, 0, pokerMgr.lMyPoker[j].transform.localPosition.z));
                        }
                    }
                }
                pokerMgr.lAddPokers.Clear();
            }
            catch
            {

            }

        }

        /// <summary>
        /// Reapplies each card's face from its own name without reordering or moving it, and
        /// refreshes the icon that ShowDizhuPokerIcon draws. The names are copied before the loop,
        /// so that list is passed unchanged for every card.
        /// </summary>
        public virtual void RefreshMyPoker()
        {
            RALREVANPokerManager pokerMgr = RALREVANPokerManager.instance;
            if (pokerMgr.lMyPoker.Count > 0)
            {
                string[] data = new string[pokerMgr.lMyPoker.Count];
                for (int i = 0; i < data.Length; i++)
                {
                    data[i] = pokerMgr.lMyPoker[i].name;
                }

                for (int i = 0; i < pokerMgr.lMyPoker.Count; i++)
                {
                    GameObject poker = pokerMgr.lMyPoker[i];
                    poker.SetActive(true);
                    poker.name = data[i];
                    int id = int.Parse(poker.name);
                    pokerMgr.UpdatePokerById(poker, id);
                    pokerMgr.ShowDizhuPokerIcon(0, data, i, poker);
                }
            }
        }
    }
}
