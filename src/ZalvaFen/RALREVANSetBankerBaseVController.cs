/*
 * Runs a timed choice panel inside the "setbanker" child of a given root. It shows one of four
 * option layouts with a countdown, and turns a button press or a timeout into a list of integers
 * handed to the dBanker callback. The constructor only finds and hides the view. Prog_InitView
 * must run next to look up the three proxies, wire the fixed buttons and build the per-seat
 * Element slots; ShowUI then picks a layout from the game proxy flags and the banker proxy's
 * current set code. The _isSelect flag is shared across the class: ShowUI clears it, and a sent
 * choice, a timeout or a hide call sets it. While it is false the auto-pick timers can still fire
 * and incoming result messages stay queued. After a choice, ShowWaitingTip and ShowTip draw
 * per-seat results on two overlay layers, and ShowInfo schedules HideView to clear them and raise
 * alertFinish eight seconds later.
 */
using System;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using PureMVC.Core;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ElteNo.CBase;
using BririBex;
using TordaTia;

namespace ZalvaFen
{
    public class RALREVANSetBankerBaseVController
    {
        /// <summary>
        /// Receives the chosen values. A plain choice sends one entry, ClickXian's combined buttons
        /// send two and ClickZhuang's combined buttons send three. Every handler sets _isSelect
        /// only when this is non-null, so with no subscriber the panel stays unselected.
        /// </summary>
        public Action<List<int>> dBanker;

        /// <summary>
        /// Raised by HideView, which ShowInfo schedules eight seconds after it is called.
        /// </summary>
        public Action alertFinish;

        /// <summary>
        /// Fixed-choice layout whose six buttons all go to ClickXian; shown by ShowZuoPaoOptionUI
        /// only when IsHhmj is set.
        /// </summary>
        private Transform _normal;

        /// <summary>
        /// Reused layout whose btn_pao0 to btn_pao2 buttons are relabelled and rewired each time
        /// ShowUI runs, both for friend tables and for the non-Hhmj path of ShowZuoPaoOptionUI.
        /// </summary>
        private Transform _normalFriend;

        /// <summary>
        /// Fixed-choice layout for the isBanker: true case under IsHhmj; its buttons go to
        /// ClickZhuang. Its title texture is also borrowed by _normalFriend.
        /// </summary>
        private Transform _banker;

        /// <summary>
        /// Layout for the case where the current set code is neither "0" nor "1"; InitLa fills its
        /// buttons from the proxy's la arrays.
        /// </summary>
        private Transform _labanker;

        /// <summary>
        /// Container whose numbered children become the waits slots, used for results drawn from
        /// queued messages.
        /// </summary>
        private Transform _wait;

        /// <summary>
        /// Container whose numbered children become the waitings slots, used for the dimmed
        /// per-seat state drawn from the proxy.
        /// </summary>
        private Transform _waiting;

        /// <summary>
        /// Supplies friendTablePaoInfo, the title text for a friend-table type "0" result.
        /// </summary>
        private ZalvaFenGamePController _gProxy;

        /// <summary>
        /// Its flags (IsFriendTable, IsHhmj, IsMcmj, IsYsmj) choose both the layout to show and the
        /// text rules for results.
        /// </summary>
        private RALREVANGamePController gameProxy;

        /// <summary>
        /// Supplies the wait time, current set code, la state and la values, plus the per-seat
        /// SelectState and BankerInfos maps.
        /// </summary>
        private RALREVANBankerPController _proxy;

        /// <summary>
        /// True once a choice was sent, a timeout fired or a hide method ran. It blocks AutoZhuang
        /// and AutoXian, stops the countdown coroutine at its next check, and lets ShowTip drain
        /// the message queue. Only ShowUI sets it back to false.
        /// </summary>
        private bool _isSelect;

        /// <summary>
        /// Countdown length in seconds; the divisor for the progress bar value.
        /// </summary>
        private float _time = 1f;

        /// <summary>
        /// Seconds left, recomputed each frame by UpdateProgress.
        /// </summary>
        private float _curTime = 1f;

        /// <summary>
        /// Realtime stamp taken when the countdown starts; UpdateProgress measures elapsed time
        /// from it.
        /// </summary>
        private float _curStartTime;

        /// <summary>
        /// Set when ShowUI finds no current game room, so Prog_InitView can replay ShowUI once
        /// setup is done.
        /// </summary>
        private bool _isShow;

        /// <summary>
        /// Result slots indexed by seat number; index i is the child named i under _wait.
        /// </summary>
        private List<Element> waits = new List<Element>();

        /// <summary>
        /// Dimmed state slots indexed the same way as waits, built from the children of _waiting.
        /// </summary>
        private List<Element> waitings = new List<Element>();

        /// <summary>
        /// Comma-separated result messages held in arrival order until _isSelect allows ShowTip to
        /// draw them.
        /// </summary>
        private Queue<string> messages = new Queue<string>();

        private GameObject _view;

        /// <summary>
        /// Transform.Find returns null when the child is missing, so a root without "setbanker"
        /// throws here on .gameObject.
        /// </summary>
        public RALREVANSetBankerBaseVController(Transform root)
        {
            _view = root.Find("setbanker").gameObject;
            _view.SetActive(false);
        }

        public void Prog_InitView()
        {
            // Proxies are fetched by registered name, and the casts yield null if a proxy of
            // another type is registered under that name.
            _proxy = GameFacade.Instance.RetrieveProxy("BankerProxy") as RALREVANBankerPController;
            _gProxy = GameFacade.Instance.RetrieveProxy("MahjongGameProxy") as ZalvaFenGamePController;
            gameProxy = GameFacade.Instance.RetrieveProxy("GameProxy") as RALREVANGamePController;
            _normal = _view.transform.Find("normal");
            _normal.gameObject.SetActive(value: false);
            // All six buttons share one handler, and ClickXian tells them apart by GameObject
            // name, so scene object names must match its case labels exactly.
            EffectButtonEvent.SetButtonCallBack(_normal.Find("btn_pao10").gameObject, isHuXi: true, ClickXian, isPlayPressSound: false);
            EffectButtonEvent.SetButtonCallBack(_normal.Find("btn_pao20").gameObject, isHuXi: true, ClickXian, isPlayPressSound: false);
            EffectButtonEvent.SetButtonCallBack(_normal.Find("btn_liang5").gameObject, isHuXi: true, ClickXian, isPlayPressSound: false);
            EffectButtonEvent.SetButtonCallBack(_normal.Find("btn_sa5").gameObject, isHuXi: true, ClickXian, isPlayPressSound: false);
            EffectButtonEvent.SetButtonCallBack(_normal.Find("btn_liang10").gameObject, isHuXi: true, ClickXian, isPlayPressSound: false);
            EffectButtonEvent.SetButtonCallBack(_normal.Find("btn_none").gameObject, isHuXi: true, ClickXian, isPlayPressSound: false);
            _normalFriend = _view.transform.Find("normalfriend");
            EffectButtonEvent.SetButtonCallBack(_normalFriend.Find("btn_none").gameObject, isHuXi: true, ClickXian, isPlayPressSound: false);
            _banker = _view.transform.Find("banker");
            _banker.gameObject.SetActive(value: false);
            // These buttons share ClickZhuang. btn_sa5 also exists under _normal but is wired to
            // ClickXian there, so the same name sends [10,5] from one panel and [10,0,5] from the
            // other.
            EffectButtonEvent.SetButtonCallBack(_banker.Find("btn_zuo10").gameObject, isHuXi: true, ClickZhuang, isPlayPressSound: false);
            EffectButtonEvent.SetButtonCallBack(_banker.Find("btn_zuo20").gameObject, isHuXi: true, ClickZhuang, isPlayPressSound: false);
            EffectButtonEvent.SetButtonCallBack(_banker.Find("btn_zuo30").gameObject, isHuXi: true, ClickZhuang, isPlayPressSound: false);
            EffectButtonEvent.SetButtonCallBack(_banker.Find("btn_lia5").gameObject, isHuXi: true, ClickZhuang, isPlayPressSound: false);
            EffectButtonEvent.SetButtonCallBack(_banker.Find("btn_sa5").gameObject, isHuXi: true, ClickZhuang, isPlayPressSound: false);
            EffectButtonEvent.SetButtonCallBack(_banker.Find("btn_lia10").gameObject, isHuXi: true, ClickZhuang, isPlayPressSound: false);
            EffectButtonEvent.SetButtonCallBack(_banker.Find("btn_sa10").gameObject, isHuXi: true, ClickZhuang, isPlayPressSound: false);
            _labanker = _view.transform.Find("labanker");
            _labanker.gameObject.SetActive(value: false);
            EffectButtonEvent.SetButtonCallBack(_labanker.Find("btn_la18").gameObject, isHuXi: true, ClickLa, isPlayPressSound: false);
            EffectButtonEvent.SetButtonCallBack(_labanker.Find("btn_la64").gameObject, isHuXi: true, ClickLa, isPlayPressSound: false);
            EffectButtonEvent.SetButtonCallBack(_labanker.Find("btn_bula").gameObject, isHuXi: true, ClickLa, isPlayPressSound: false);
            EffectButtonEvent.SetButtonCallBack(_labanker.Find("btn_la128").gameObject, isHuXi: true, ClickLa, isPlayPressSound: false);
            _wait = _view.transform.Find("wait");
            _wait.gameObject.SetActive(value: false);
            _waiting = _view.transform.Find("waiting");
            _waiting.gameObject.SetActive(value: false);
            // Clearing first keeps a repeated Prog_InitView from appending a second set of slots,
            // which would break the seat-number indexing.
            waits.Clear();
            waitings.Clear();
            // The loop bound comes from _wait alone, so _waiting needs the same children "0", "1"
            // and so on; otherwise Find returns null and the following lines throw.
            for (int i = 0; i < _wait.childCount; i++)
            {
                Element element = new Element();
                element.parent = _wait.Find(i.ToString());
                element.parent.gameObject.SetActive(value: false);
                element.bg = element.parent.Find("bg").GetComponent<UISprite>();
                element.title = element.parent.Find("Label_title").GetComponent<UILabel>();
                element.msg = element.parent.Find("Label_msg").GetComponent<UILabel>();
                element.pos = element.parent.Find("pos");
                waits.Add(element);
                Element element2 = new Element();
                element2.parent = _waiting.Find(i.ToString());
                element2.parent.gameObject.SetActive(value: false);
                element2.bg = element2.parent.Find("bg").GetComponent<UISprite>();
                element2.title = element2.parent.Find("Label_title").GetComponent<UILabel>();
                element2.msg = element2.parent.Find("Label_msg").GetComponent<UILabel>();
                element2.pos = element2.parent.Find("pos");
                waitings.Add(element2);
            }
            // If ShowUI was requested before the view was set up (no room yet), it is
            // replayed here once setup is done.
            if (_isShow)
            {
                _isShow = false;
                ShowUI();
            }
        }

        private void SetSelected(bool val)
        {
            _isSelect = val;
        }

        /// <summary>
        /// Clears the selection, hides both result layers and shows exactly one option layout. A
        /// countdown coroutine and an auto-pick timer start together, both lasting the proxy's
        /// _curWaitTime seconds.
        /// </summary>
        public void ShowUI()
        {
            if (_view == null)
            {
                return;
            }
            GameRoom curGameRoom = GameClient.GetCurGameRoom();
            if (_view == null || curGameRoom == null)
            {
                _isShow = true;
                return;
            }
            _view.SetActive(value: true);
            SetSelected(val: false);
            // The same wait time drives the visible countdown and the auto-pick delay, so the bar
            // reaches zero about one second before the auto pick fires, because UpdateProgress
            // takes a second off.
            int curWaitTime = _proxy._curWaitTime;
            string curSet = _proxy._curSet;
            _wait.gameObject.SetActive(value: false);
            _waiting.gameObject.SetActive(value: false);
            // The friend-table check comes before the set code, so friend tables always get the
            // _normalFriend layout and AutoXian whatever _curSet holds.
            if (gameProxy.IsFriendTable)
            {
                _normalFriend.gameObject.SetActive(value: true);
                string[] getPaos = GetPaos;
                // Hides all three value buttons first, so a shorter GetPaos list leaves the unused
                // ones hidden. For example, a two-entry list shows btn_pao0 and btn_pao1 only.
                for (int i = 0; i < 3; i++)
                {
                    Transform transform = _normalFriend.Find("btn_pao" + i);
                    transform.gameObject.SetActive(value: false);
                }
                if (getPaos != null)
                {
                    for (int j = 0; j < getPaos.Length; j++)
                    {
                        Transform transform2 = _normalFriend.Find("btn_pao" + j);
                        transform2.gameObject.SetActive(value: true);
                        transform2.Find("Label").GetComponent<UILabel>().text = "跑" + getPaos[j];
                        // Rewiring to ClickXian replaces any CommonZupPaoClick set by
                        // ShowZuoPaoOptionUI on the same buttons. ClickXian then reads the value
                        // again from GetPaos at the button's index.
                        EffectButtonEvent.SetButtonCallBack(transform2.gameObject, isHuXi: true, ClickXian, isPlayPressSound: false);
                    }
                }
                Main.instance.StartCoroutine(WaitForTime(curWaitTime));
                // AutoXian sends [0] when the time runs out unless a choice has already set
                // _isSelect.
                CoroutineManager.Instance.Play(curWaitTime, AutoXian);
            }
            else if (curSet.Equals("0"))
            {
                Main.instance.StartCoroutine(WaitForTime(curWaitTime));
                CoroutineManager.Instance.Play(curWaitTime, AutoZhuang);
                ShowZuoPaoOptionUI(isBanker: true);
            }
            else if (curSet.Equals("1"))
            {
                ShowZuoPaoOptionUI(isBanker: false);
                Main.instance.StartCoroutine(WaitForTime(curWaitTime));
                CoroutineManager.Instance.Play(curWaitTime, AutoXian);
            }
            else
            {
                InitLa();
                _labanker.gameObject.SetActive(value: true);
                Main.instance.StartCoroutine(WaitForTime(curWaitTime));
                CoroutineManager.Instance.Play(curWaitTime, AutoXian);
            }
        }

        /// <summary>
        /// Under IsHhmj it only shows the fixed _banker or _normal layout. Otherwise it fills
        /// _normalFriend from a comma-separated text, borrows the title texture of the matching
        /// fixed layout, and gives each button its value as a string parameter.
        /// </summary>
        private void ShowZuoPaoOptionUI(bool isBanker)
        {
            string text = string.Empty;
            GameObject gameObject = null;
            if (gameProxy.IsHhmj)
            {
                gameObject = ((!isBanker) ? _normal.gameObject : _banker.gameObject);
                gameObject.SetActive(value: true);
                return;
            }
            gameObject = _normalFriend.gameObject;
            // If both IsMcmj and IsYsmj are set, the IsYsmj text wins because it is assigned
            // second.
            if (gameProxy.IsMcmj)
            {
                text = ((!isBanker) ? RALREVANTextManager.Instance.GetByID("280139") : RALREVANTextManager.Instance.GetByID("280138"));
            }
            if (gameProxy.IsYsmj)
            {
                text = ((!isBanker) ? RALREVANTextManager.Instance.GetByID("280137") : RALREVANTextManager.Instance.GetByID("280136"));
            }
            UITexture component = gameObject.transform.Find("title").GetComponent<UITexture>();
            if (isBanker)
            {
                // The isBanker: true layout hides btn_none, so only value buttons are offered.
                _normalFriend.Find("btn_none").gameObject.SetActive(value: false);
                component.mainTexture = _banker.Find("title").GetComponent<UITexture>().mainTexture;
            }
            else
            {
                component.mainTexture = _normal.Find("title").GetComponent<UITexture>().mainTexture;
                _normalFriend.Find("btn_none").gameObject.SetActive(value: true);
            }
            component.MakePixelPerfect();
            // Each comma-separated entry becomes one button. For example, a text "5,10" shows
            // btn_pao0 and btn_pao1 with parameters "5" and "10".
            string[] array = text.Split(',');
            for (int i = 0; i < array.Length; i++)
            {
                Transform transform = gameObject.transform.Find("btn_pao" + i);
                transform.gameObject.SetActive(value: true);
                if (isBanker)
                {
                    transform.Find("Label").GetComponent<UILabel>().text = "座" + array[i];
                }
                else
                {
                    transform.Find("Label").GetComponent<UILabel>().text = "跑" + array[i];
                }
                transform.GetComponent<UISprite>().spriteName = ((!isBanker) ? "绿" : "蓝");
                // Replaces the ClickXian callback with CommonZupPaoClick, which reads the value
                // from the button's stored parameter instead of from the name.
                EffectButtonEvent.SetButtonCallBack(transform.gameObject, isHuXi: true, CommonZupPaoClick, isPlayPressSound: false);
                EffectButtonEvent.Get(transform.gameObject).parameter = array[i];
            }
            gameObject.SetActive(value: true);
        }

        /// <summary>
        /// Sends the button's stored parameter parsed as a single integer, so a parameter "10"
        /// sends [10]. The waiting tip is shown even when no subscriber exists.
        /// </summary>
        private void CommonZupPaoClick(GameObject go)
        {
            string s = EffectButtonEvent.Get(go).parameter.ToString();
            List<int> list = new List<int>();
            list.Add(Convert.ToInt32(s));
            if (dBanker != null)
            {
                SetSelected(val: true);
                dBanker(list);
            }
            ShowWaitingTip();
        }

        /// <summary>
        /// Rebuilt on every read. The first special play way with a non-empty pao name decides the
        /// result, and the three names matched in the switch each map to a comma-separated list
        /// from the text manager. No match, or no play ways, gives an empty array.
        /// </summary>
        private string[] GetPaos
        {
            get
            {
                RALREVANCreateRoomPController ralreVanCreateRoomPController = GameFacade.Instance.RetrieveProxy(Proxy.NAME) as RALREVANCreateRoomPController;
                string[] array = new string[0];
                List<int> spePlayWays = FriendTable.GetSpePlayWays();
                string text = string.Empty;
                string gAME_ID = GlobalVar.GAME_ID;
                if (spePlayWays != null && spePlayWays.Count > 0)
                {
                    for (int i = 0; i < spePlayWays.Count; i++)
                    {
                        int num = spePlayWays[i];
                        text = ralreVanCreateRoomPController.GetPlayWayPaoFenName(gAME_ID, num.ToString());
                        // Later play ways are ignored once one name is found.
                        if (text != string.Empty)
                        {
                            break;
                        }
                    }
                }
                switch (text)
                {
                    case "上庄2":
                        array = RALREVANTextManager.Instance.GetByID("280133").Split(',');
                        break;
                    case "上庄5":
                        array = RALREVANTextManager.Instance.GetByID("280134").Split(',');
                        break;
                    case "上庄10":
                        array = RALREVANTextManager.Instance.GetByID("280135").Split(',');
                        break;
                }
                return array;
            }
        }

        /// <summary>
        /// Each of the three la buttons is shown only when the matching _laState entry is "1", and
        /// is labelled from the same index of _laMsg. Both arrays need at least three entries.
        /// btn_bula is not touched here.
        /// </summary>
        private void InitLa()
        {
            if (_view == null)
            {
                return;
            }
            Transform transform = _labanker.Find("btn_la18");
            transform.gameObject.SetActive(_proxy._laState[0].Equals("1"));
            UILabel component = transform.Find("Label").GetComponent<UILabel>();
            component.text = "拉" + _proxy._laMsg[0];
            Transform transform2 = _labanker.Find("btn_la64");
            transform2.gameObject.SetActive(_proxy._laState[1].Equals("1"));
            UILabel component2 = transform2.Find("Label").GetComponent<UILabel>();
            component2.text = "拉" + _proxy._laMsg[1];
            Transform transform3 = _labanker.Find("btn_la128");
            transform3.gameObject.SetActive(_proxy._laState[2].Equals("1"));
            UILabel component3 = transform3.Find("Label").GetComponent<UILabel>();
            component3.text = "拉一半" + _proxy._laMsg[2];
        }

        /// <summary>
        /// Fired by the CoroutineManager timer started in ShowUI. It does nothing if a choice was
        /// already made or the view was destroyed; otherwise it sends [10].
        /// </summary>
        private void AutoZhuang()
        {
            if (!_isSelect && dBanker != null && !(_view == null))
            {
                SetSelected(val: true);
                List<int> list = new List<int>();
                list.Add(10);
                dBanker(list);
                ShowWaitingTip();
            }
        }

        /// <summary>
        /// Timeout counterpart sending [0], the same list btn_none sends.
        /// </summary>
        private void AutoXian()
        {
            if (!_isSelect && dBanker != null && !(_view == null))
            {
                SetSelected(val: true);
                List<int> list = new List<int>();
                list.Add(0);
                dBanker(list);
                ShowWaitingTip();
            }
        }

        /// <summary>
        /// Maps a button name to its value list. The combined buttons send three entries with 0 in
        /// the middle; for example, btn_lia10 sends [10,0,10]. A name not in the switch sends an
        /// empty list.
        /// </summary>
        private void ClickZhuang(GameObject go)
        {
            List<int> list = new List<int>();
            switch (go.name)
            {
                case "btn_zuo10":
                    list.Add(10);
                    break;
                case "btn_zuo20":
                    list.Add(20);
                    break;
                case "btn_zuo30":
                    list.Add(30);
                    break;
                case "btn_lia5":
                    list.Add(5);
                    list.Add(0);
                    list.Add(5);
                    break;
                case "btn_sa5":
                    list.Add(10);
                    list.Add(0);
                    list.Add(5);
                    break;
                case "btn_lia10":
                    list.Add(10);
                    list.Add(0);
                    list.Add(10);
                    break;
                case "btn_sa10":
                    list.Add(20);
                    list.Add(0);
                    list.Add(10);
                    break;
            }
            if (dBanker != null)
            {
                SetSelected(val: true);
                dBanker(list);
            }
            ShowWaitingTip();
        }

        /// <summary>
        /// Single buttons send one entry and the liang and sa buttons send two; for example,
        /// btn_liang5 sends [5,5]. btn_pao0 to btn_pao2 parse the GetPaos entry at the button's
        /// index, so they match the labels ShowUI set if the room settings have not changed since.
        /// </summary>
        private void ClickXian(GameObject go)
        {
            List<int> list = new List<int>();
            switch (go.name)
            {
                case "btn_pao10":
                    list.Add(10);
                    break;
                case "btn_pao20":
                    list.Add(20);
                    break;
                case "btn_liang5":
                    list.Add(5);
                    list.Add(5);
                    break;
                case "btn_sa5":
                    list.Add(10);
                    list.Add(5);
                    break;
                case "btn_liang10":
                    list.Add(10);
                    list.Add(10);
                    break;
                case "btn_none":
                    list.Add(0);
                    break;
                case "btn_pao0":
                    list.Add(Convert.ToInt32(GetPaos[0]));
                    break;
                case "btn_pao1":
                    list.Add(Convert.ToInt32(GetPaos[1]));
                    break;
                case "btn_pao2":
                    list.Add(Convert.ToInt32(GetPaos[2]));
                    break;
            }
            if (dBanker != null)
            {
                SetSelected(val: true);
                dBanker(list);
            }
            ShowWaitingTip();
        }

        /// <summary>
        /// The la buttons send the _laMsg value at the index InitLa used for their label; for
        /// example, btn_la64 sends _laMsg[1] parsed as an integer. Any other name, such as
        /// btn_bula, sends [0].
        /// </summary>
        private void ClickLa(GameObject go)
        {
            List<int> list = new List<int>();
            string name = go.name;
            int num = 0;
            if (name.Equals("btn_la18"))
            {
                num = Convert.ToInt32(_proxy._laMsg[0]);
                list.Add(num);
            }
            else if (name.Equals("btn_la64"))
            {
                num = Convert.ToInt32(_proxy._laMsg[1]);
                list.Add(num);
            }
            else if (name.Equals("btn_la128"))
            {
                num = Convert.ToInt32(_proxy._laMsg[2]);
                list.Add(num);
            }
            else
            {
                list.Add(0);
            }
            if (dBanker != null)
            {
                SetSelected(val: true);
                dBanker(list);
            }
            ShowWaitingTip();
        }

        /// <summary>
        /// Shows both result layers. For each seat in SelectState it hides that seat's waits slot,
        /// then draws a waitings slot either as a bare marker (state "8" or "9") or as a dimmed
        /// result built from BankerInfos. Seats matching neither case keep the slot as it was.
        /// Queued messages are drawn last through ShowTip.
        /// </summary>
        public void ShowWaitingTip()
        {
            ZalvaFenGamePController zalvaFenGamePController = GameFacade.Instance.RetrieveProxy("MahjongGameProxy") as ZalvaFenGamePController;
            RALREVANPlayerSite bankerPositiion = zalvaFenGamePController.BankerPositiion;
            _view.SetActive(value: true);
            _waiting.gameObject.SetActive(value: true);
            _wait.gameObject.SetActive(value: true);
            foreach (KeyValuePair<RALREVANPlayerSite, string> selectState in _proxy.SelectState)
            {
                // The enum value is used directly as a list index, unlike ShowTip, which remaps
                // through GetSeat.
                int key = (int)selectState.Key;
                waits[key].parent.gameObject.SetActive(value: false);
                if (selectState.Value == "8" || selectState.Value == "9")
                {
                    Element element = waitings[key];
                    element.bg.gameObject.SetActive(value: true);
                    element.parent.gameObject.SetActive(value: true);
                    element.msg.gameObject.SetActive(value: false);
                    element.title.gameObject.SetActive(value: false);
                    element.pos.gameObject.SetActive(value: true);
                    // A fixed width of 127 for the marker, since no text is shown to size it
                    // through SetPosition.
                    element.bg.width = 127;
                    UIPanel component = element.parent.GetComponent<UIPanel>();
                    if (component != null)
                    {
                        component.alpha = 1f;
                    }
                    continue;
                }
                RALREVANBankerInfo ralreVanBankerInfo = null;
                if (_proxy.BankerInfos.ContainsKey(selectState.Key))
                {
                    ralreVanBankerInfo = _proxy.BankerInfos[selectState.Key];
                    // Builds a message in the same "seat,type,..." form that ReceiveZuoLaPaoTiInfo
                    // gets, so ShowZuoLaPaoTiInfo can draw both kinds the same way.
                    string text = key + ",";
                    // With La "0" the type field is "0" for the seat equal to BankerPositiion and
                    // "1" otherwise, followed by Zuo, Pao and Ti. For example, seat 2 off the
                    // banker position with Zuo 0, Pao 10, Ti 5 gives "2,1,0,10,5". Otherwise the
                    // type is "2" with La in the third field, as in "2,2,18,0,0".
                    if (ralreVanBankerInfo.La == "0")
                    {
                        text = ((bankerPositiion != selectState.Key) ? (text + "1,") : (text + "0,"));
                        text = text + ralreVanBankerInfo.Zuo + "," + ralreVanBankerInfo.Pao + "," + ralreVanBankerInfo.Ti;
                    }
                    else
                    {
                        text += "2,";
                        text += ralreVanBankerInfo.La + ",0,0";
                    }
                    Element element2 = waitings[key];
                    element2.bg.gameObject.SetActive(value: true);
                    element2.parent.gameObject.SetActive(value: true);
                    element2.msg.gameObject.SetActive(value: true);
                    element2.title.gameObject.SetActive(value: true);
                    element2.pos.gameObject.SetActive(value: false);
                    UIPanel component2 = element2.parent.GetComponent<UIPanel>();
                    if (component2 != null)
                    {
                        // Seats whose result came from BankerInfos stay dimmed to 0.35 alpha in
                        // the waiting layer. The full-alpha result is drawn in the waits layer by
                        // ShowTip.
                        component2.alpha = 0.35f;
                    }
                    ShowZuoLaPaoTiInfo(element2, text);
                }
            }
            ShowTip();
        }

        /// <summary>
        /// Hides every layout and both result layers and sets _isSelect, so pending auto picks do
        /// nothing and the countdown coroutine stops. If Prog_InitView never ran, _normal is null
        /// and only the root view is hidden.
        /// </summary>
        public void Hide()
        {
            if (_normal != null)
            {
                _normalFriend.gameObject.SetActive(value: false);
                _normal.gameObject.SetActive(value: false);
                _banker.gameObject.SetActive(value: false);
                _labanker.gameObject.SetActive(value: false);
                _wait.gameObject.SetActive(value: false);
                _waiting.gameObject.SetActive(value: false);
                SetSelected(val: true);
            }
            if (_view != null)
            {
                _view.SetActive(value: false);
            }
        }

        /// <summary>
        /// Hides only the option layouts and leaves the result layers visible. Setting _isSelect
        /// lets later ReceiveZuoLaPaoTiInfo calls draw at once.
        /// </summary>
        public void HideBankerWindow()
        {
            if (_normal != null)
            {
                _normalFriend.gameObject.SetActive(value: false);
                _normal.gameObject.SetActive(value: false);
                _banker.gameObject.SetActive(value: false);
                _labanker.gameObject.SetActive(value: false);
                SetSelected(val: true);
            }
        }

        /// <summary>
        /// The message is drawn immediately only when a selection is already recorded; otherwise it
        /// waits in the queue until ShowWaitingTip calls ShowTip.
        /// </summary>
        public void ReceiveZuoLaPaoTiInfo(string info)
        {
            messages.Enqueue(info);
            ShowTip();
        }

        /// <summary>
        /// Draws queued messages in arrival order. Each one hides that seat's dimmed waitings slot
        /// and draws the full result on the waits slot for the same seat.
        /// </summary>
        private void ShowTip()
        {
            if (_isSelect)
            {
                while (messages.Count > 0)
                {
                    string text = messages.Dequeue();
                    // Each message is a comma list with the seat index first.
                    // ShowZuoLaPaoTiInfo reads indexes 0 to 4, so a message with fewer than
                    // five fields throws there.
                    string[] array = text.Split(',');
                    // The seat is remapped through GetSeat before indexing, so in a two-seat game
                    // a message for seat "1" lands in slot 2.
                    int seat = GetSeat(array[0]);
                    waitings[seat].parent.gameObject.SetActive(value: false);
                    ShowZuoLaPaoTiInfo(waits[seat], text);
                }
            }
        }

        /// <summary>
        /// Converts a seat string to an index. Only when SelectState has exactly two entries is
        /// index 1 turned into 2; for example, "1" gives 2 with two seats and stays 1 with three or
        /// four. Every other value is unchanged.
        /// </summary>
        private int GetSeat(string seat)
        {
            int num = Convert.ToInt32(seat);
            if (_proxy.SelectState.Count == 2 && num == 1)
            {
                num = 2;
            }
            return num;
        }

        /// <summary>
        /// Plays the effect sound on every call, including each seat drawn by ShowWaitingTip. It
        /// reads five fields: seat, type, then fields 2 to 4. Field 2 is passed as both Zuo and La.
        /// It picks the friend-table, Hhmj or other text rules, then lays out the slot for the
        /// remapped seat.
        /// </summary>
        public void ShowZuoLaPaoTiInfo(Element e, string info)
        {
            ZalvaFenSoundPlay.Instance.PlayGameEffectSound(ZalvaFenSoundPlay.EffectType.ZuoPaoTip);
            string[] array = info.Split(',');
            int seat = GetSeat(array[0]);
            string text = array[1];
            string text2 = string.Empty;
            string text3 = string.Empty;
            string text4 = string.Empty;
            string text5 = string.Empty;
            UILabel title = e.title;
            UILabel msg = e.msg;
            UISprite bg = e.bg;
            e.parent.gameObject.SetActive(value: true);
            text2 = array[2];
            text3 = array[3];
            text4 = array[4];
            text5 = array[2];
            if (gameProxy.IsFriendTable)
            {
                // On friend tables, all three value fields being "0" always gives the empty-result
                // text, whatever the type.
                if (text3.Equals("0") && text4.Equals("0") && text2.Equals("0"))
                {
                    title.text = "没事";
                    msg.text = string.Empty;
                }
                else if (text == "0")
                {
                    if (text2 != "0")
                    {
                        // The type "0" title shows friendTablePaoInfo from the mahjong game proxy,
                        // not the field value. The field only decides whether anything is shown.
                        title.text = "座 " + _gProxy.friendTablePaoInfo;
                        msg.text = string.Empty;
                    }
                    else
                    {
                        title.text = "没事";
                        msg.text = string.Empty;
                    }
                }
                else if (text == "1")
                {
                    if (text3 != "0")
                    {
                        title.text = "跑 " + text3;
                        msg.text = string.Empty;
                    }
                    else
                    {
                        title.text = "没事";
                        msg.text = string.Empty;
                    }
                }
                else
                {
                    title.text = "没事";
                    msg.text = string.Empty;
                }
            }
            else if (gameProxy.IsHhmj)
            {
                ShowHhmjPaoFenInfo(title, msg, text, text2, text3, text4, text5);
            }
            else
            {
                ShowOtherPaoFenInfo(title, msg, text, text2, text3, text4, text5);
            }
            SetPosition(seat, bg, title, msg, e.pos);
        }

        /// <summary>
        /// Type "0" tests Zuo in the order "5", "30", "10". Any other Zuo, including "0", falls to
        /// the combined 20/10 text when Ti or Pao is "10". Next comes the plain "20" branch, then
        /// the empty-result text. For example, Zuo "20" with Ti "10" gives the combined text. Any
        /// type other than "0", "1" or "2" leaves the labels' earlier text in place.
        /// </summary>
        private void ShowHhmjPaoFenInfo(UILabel title, UILabel msg, string type, string Zuo, string Pao, string Ti, string La)
        {
            if (type == "0")
            {
                if (Zuo.Equals("5"))
                {
                    title.text = "俩 5";
                    msg.text = "座5提5";
                }
                else if (Zuo.Equals("30"))
                {
                    title.text = "座 30";
                    msg.text = string.Empty;
                }
                else if (Zuo.Equals("10"))
                {
                    if (Ti.Equals("0"))
                    {
                        title.text = "座 10";
                        msg.text = string.Empty;
                    }
                    else if (Ti.Equals("5"))
                    {
                        title.text = "仨 5";
                        msg.text = "座10提5";
                    }
                    else
                    {
                        title.text = "俩幺";
                        msg.text = "座10提10";
                    }
                }
                else if (Ti.Equals("10") || Pao.Equals("10"))
                {
                    title.text = "仨幺";
                    msg.text = "座20提10";
                }
                else if (Zuo.Equals("20"))
                {
                    title.text = "座 20";
                    msg.text = string.Empty;
                }
                else
                {
                    title.text = "没事";
                    msg.text = string.Empty;
                }
            }
            else if (type == "1")
            {
                // Type "1" gives the empty-result text only when both Pao and Ti are "0". Any Pao
                // other than "0", "5" or "10" reaches the final branch with the fixed 20 title.
                if (Pao.Equals("0") && Ti.Equals("0"))
                {
                    title.text = "没事";
                    msg.text = string.Empty;
                }
                else if (Pao.Equals("5"))
                {
                    title.text = "俩 5";
                    msg.text = "跑5提5";
                }
                else if (Pao.Equals("10"))
                {
                    if (Ti.Equals("0"))
                    {
                        title.text = "跑 10";
                        msg.text = string.Empty;
                    }
                    else if (Ti.Equals("5"))
                    {
                        title.text = "仨 5";
                        msg.text = "跑10提5";
                    }
                    else
                    {
                        title.text = "俩幺";
                        msg.text = "跑10提10";
                    }
                }
                else
                {
                    title.text = "跑 20";
                    msg.text = string.Empty;
                }
            }
            else if (type == "2")
            {
                if (La.Equals("0"))
                {
                    title.text = "没事";
                    msg.text = string.Empty;
                }
                else
                {
                    title.text = "拉 " + La;
                    msg.text = string.Empty;
                }
            }
        }

        /// <summary>
        /// Only the type, Zuo and Pao decide the text; La is not read. Type "2" results therefore
        /// always get the empty-result text here, and all three value fields being "0" gives it for
        /// any type.
        /// </summary>
        private void ShowOtherPaoFenInfo(UILabel title, UILabel msg, string type, string Zuo, string Pao, string Ti, string La)
        {
            if (Pao.Equals("0") && Ti.Equals("0") && Zuo.Equals("0"))
            {
                title.text = "没事";
                msg.text = string.Empty;
            }
            else if (type == "0")
            {
                if (Zuo != "0")
                {
                    title.text = "座 " + Zuo;
                    msg.text = string.Empty;
                }
                else
                {
                    title.text = "没事";
                    msg.text = string.Empty;
                }
            }
            else if (type == "1")
            {
                if (Pao != "0")
                {
                    title.text = "跑 " + Pao;
                    msg.text = string.Empty;
                }
                else
                {
                    title.text = "没事";
                    msg.text = string.Empty;
                }
            }
            else
            {
                title.text = "没事";
                msg.text = string.Empty;
            }
        }

        /// <summary>
        /// Forces the waiting display if no choice was made yet, hides the option layouts, and
        /// schedules HideView after 8 seconds. HideView raises alertFinish only if the view still
        /// exists at that point.
        /// </summary>
        public void ShowInfo()
        {
            if (_view == null)
            {
                return;
            }
            if (!_isSelect)
            {
                SetSelected(val: true);
                ShowWaitingTip();
            }
            _normalFriend.gameObject.SetActive(value: false);
            _normal.gameObject.SetActive(value: false);
            _banker.gameObject.SetActive(value: false);
            _labanker.gameObject.SetActive(value: false);
            CoroutineManager.Instance.Play(8f, HideView);
        }

        /// <summary>
        /// Sizes the background to the combined width of the non-empty labels plus 87, and places
        /// the labels relative to the pos marker. Seats 0 and 2 centre the pair on pos, seat 1
        /// starts at pos, and seat 3 puts msg at pos with the title before it. Any other seat moves
        /// nothing and only resizes the background.
        /// </summary>
        private void SetPosition(int seat, UISprite bg, UILabel title, UILabel msg, Transform pos)
        {
            Vector3 localPosition = pos.localPosition;
            int num = 0;
            if (title.text != string.Empty)
            {
                num += title.width;
            }
            if (msg.text != string.Empty)
            {
                num += msg.width;
            }
            if (seat == 0 || seat == 2)
            {
                // Integer halving, with a 3-unit gap before msg. For example, a title width of 60
                // and a msg width of 40 give num 100: the title goes to pos.x - 50, msg to pos.x +
                // 13, and the background width is 187.
                int num2 = num / 2;
                Vector3 localPosition2 = title.transform.localPosition;
                localPosition2.x = localPosition.x - num2;
                title.transform.localPosition = localPosition2;
                if (msg.text != string.Empty)
                {
                    Vector3 localPosition3 = msg.transform.localPosition;
                    localPosition3.x = localPosition2.x + title.width + 3f;
                    msg.transform.localPosition = localPosition3;
                }
            }
            else if (seat == 1)
            {
                Vector3 localPosition4 = title.transform.localPosition;
                localPosition4.x = localPosition.x;
                title.transform.localPosition = localPosition4;
                if (msg.text != string.Empty)
                {
                    Vector3 localPosition5 = msg.transform.localPosition;
                    localPosition5.x = localPosition4.x + title.width + 3f;
                    msg.transform.localPosition = localPosition5;
                }
            }
            else if (seat == 3)
            {
                if (msg.text != string.Empty)
                {
                    Vector3 localPosition6 = msg.transform.localPosition;
                    localPosition6.x = localPosition.x;
                    msg.transform.localPosition = localPosition6;
                    Vector3 localPosition7 = title.transform.localPosition;
                    localPosition7.x = localPosition6.x - msg.width - 3f;
                    title.transform.localPosition = localPosition7;
                }
                else
                {
                    Vector3 localPosition8 = title.transform.localPosition;
                    localPosition8.x = localPosition.x;
                    title.transform.localPosition = localPosition8;
                }
            }
            bg.width = num + 87;
        }

        /// <summary>
        /// Clears both result layers and marks the panel selected, but leaves the root view active;
        /// raising alertFinish is left to the subscriber.
        /// </summary>
        private void HideView()
        {
            if (!(_view == null))
            {
                SetSelected(val: true);
                _wait.gameObject.SetActive(value: false);
                _waiting.gameObject.SetActive(value: false);
                if (alertFinish != null)
                {
                    alertFinish();
                }
            }
        }

        /// <summary>
        /// Resets the countdown state and the labels on all four layouts, then hooks UpdateProgress
        /// into Main.updateEvent. Removing the handler before adding it keeps a repeated ShowUI
        /// from registering it twice.
        /// </summary>
        private IEnumerator WaitForTime(int time)
        {
            _time = time;
            _curTime = time;
            // realtimeSinceStartup ignores Time.timeScale, so the countdown keeps running while
            // the game is paused or slowed.
            _curStartTime = Time.realtimeSinceStartup;
            _normalFriend.Find("progress/Label").GetComponent<UILabel>().text = time + "秒";
            _normal.Find("progress/Label").GetComponent<UILabel>().text = time + "秒";
            _banker.Find("progress/Label").GetComponent<UILabel>().text = time + "秒";
            _labanker.Find("progress/Label").GetComponent<UILabel>().text = time + "秒";
            Main.updateEvent -= UpdateProgress;
            Main.updateEvent += UpdateProgress;
            // Checks _isSelect once a second so the update hook is removed soon after a choice is
            // made. It runs time-1 times, matching the one-second head start taken off in
            // UpdateProgress.
            for (int i = time - 1; i > 0; i--)
            {
                if (_isSelect)
                {
                    Main.updateEvent -= UpdateProgress;
                    yield break;
                }
                yield return new WaitForSeconds(1f);
            }
            if (!_isSelect)
            {
                Main.updateEvent -= UpdateProgress;
            }
        }

        /// <summary>
        /// Called every frame while hooked. Remaining time is _time minus elapsed minus one. For
        /// example, with _time 10 and 4.2 seconds elapsed, 4.8 remains, the bar gets 0.48, and the
        /// label shows Math.Ceiling as 5. Once the value reaches zero or below, the label shows 0.
        /// All four layouts are updated whichever one is visible.
        /// </summary>
        private void UpdateProgress()
        {
            if (!(_view == null))
            {
                _curTime = _time - (Time.realtimeSinceStartup - _curStartTime) - 1f;
                float value = _curTime / _time;
                _normalFriend.Find("progress").GetComponent<UIProgressBar>().value = value;
                _normal.Find("progress").GetComponent<UIProgressBar>().value = value;
                _banker.Find("progress").GetComponent<UIProgressBar>().value = value;
                _labanker.Find("progress").GetComponent<UIProgressBar>().value = value;
                if ((double)_curTime > 0.0)
                {
                    _normalFriend.Find("progress/Label").GetComponent<UILabel>().text = Math.Ceiling(_curTime) + "秒";
                    _normal.Find("progress/Label").GetComponent<UILabel>().text = Math.Ceiling(_curTime) + "秒";
                    _banker.Find("progress/Label").GetComponent<UILabel>().text = Math.Ceiling(_curTime) + "秒";
                    _labanker.Find("progress/Label").GetComponent<UILabel>().text = Math.Ceiling(_curTime) + "秒";
                }
                else
                {
                    _normalFriend.Find("progress/Label").GetComponent<UILabel>().text = 0 + "秒";
                    _normal.Find("progress/Label").GetComponent<UILabel>().text = 0 + "秒";
                    _banker.Find("progress/Label").GetComponent<UILabel>().text = 0 + "秒";
                    _labanker.Find("progress/Label").GetComponent<UILabel>().text = 0 + "秒";
                }
            }
        }

        /// <summary>
        /// Hides only the option layouts and does not touch _isSelect or the timers, so an auto
        /// pick started by ShowUI can still fire afterwards.
        /// </summary>
        public void HideAndWait()
        {
            if (_view != null)
            {
                _normalFriend.gameObject.SetActive(value: false);
                _normal.gameObject.SetActive(value: false);
                _banker.gameObject.SetActive(value: false);
                _labanker.gameObject.SetActive(value: false);
            }
        }

        /// <summary>
        /// One seat's result slot. SetPosition moves title and msg relative to the local x of pos
        /// and resizes bg to fit them; parent is switched on and off as a whole.
        /// </summary>
        public class Element
        {
            public Transform parent;

            public UISprite bg;

            public UILabel title;

            public UILabel msg;

            public Transform pos;
        }
    }
}
