/*
 * Runs the backpack screen: it finds its UI nodes under the view root, fills a 12-slot item grid,
 * shows one item's details and rebuilds that item's action buttons whenever a slot is clicked.
 * Most user actions are not handled here but raised as events or through buttonEvent, with the
 * clicked GameObject or a BtnEvent as payload. The give panel reads its limits from the static
 * _dekaron and _items fields of RALREVANBackPackPController, and writes the chosen name and count
 * back into static fields there. Holding "+" or "-" starts a coroutine that moves quantity between
 * the input label and the suishen counter. Recipient names are cached per player nick in
 * PlayerPrefs, up to friendnum entries, with the oldest name dropped first. Prog_InitView must run
 * before the other methods, because they read the Transforms it looks up.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Interfaces;

namespace BririBex
{
    /// <summary>
    /// Nearly every Transform field stays null until Prog_InitView has run. ShowUI handles a
    /// missing view by setting _isShow, ExecutePress does nothing without a view, and
    /// CloseUseBoxPage checks useBoxPanel; the other methods assume init has happened.
    /// </summary>
    public class RALREVANBackPackVController : RALREVANViewBase
    {
        #region 事件

        /// <summary>
        /// Raised with no arguments by both BackOffEvent and ClosePage, so the close button and any
        /// caller of ClosePage reach the same listeners.
        /// </summary>
        public delegate void BackOff();

        public delegate void ClosePageEvent();

        public event BackOff back;

        public delegate void OpenLogEvent(GameObject go);

        /// <summary>
        /// Raised by OpenLog with the log button after its press tween has finished.
        /// </summary>
        public event OpenLogEvent openlog;

        public event ClosePageEvent closepage;            //关闭界面

        public delegate void OpenSafeBoxEvent(GameObject go);

        /// <summary>
        /// Raised by OpenSafeBox with the safe box button, again only after the press tween has
        /// finished.
        /// </summary>
        public event OpenSafeBoxEvent opensafebox;

        public delegate void UsePropsEvent(GameObject go);

        public event UsePropsEvent useGiveProps;

        /// <summary>
        /// Raised by both UseBoxGetBean and UseBoxGetDiamonds, so a listener can tell the two
        /// rewards apart only by the GameObject it receives, which is the button under group 0 or
        /// group 1.
        /// </summary>
        public event UsePropsEvent useBoxProps;

        public delegate void ItemSelectEvent(GameObject go);

        /// <summary>
        /// Raised by ItemEvent with the clicked grid slot, which is the parent of an Item node. It
        /// is raised after the detail icon has been updated.
        /// </summary>
        public event ItemSelectEvent itemevent;

        public delegate void FriendsNextEvent(GameObject go);

        public event FriendsNextEvent friendsnext;

        public delegate void GiveBtnEvent(GameObject go);

        /// <summary>
        /// Raised by GiveBtn only when the quantity is at least MinQuantity and the name is not
        /// empty and has no "^" in it.
        /// </summary>
        public event GiveBtnEvent givebtn;

        /// <summary>
        /// The value name becomes the GameObject name of the action button. ShowBtnItem creates the
        /// buttons in the order Send, Use, Explain, Buy, not in enum order.
        /// </summary>
        public enum BtnType
        {
            Use,            //使用
            Buy,            //购买
            Send,           //赠送
            Explain,        //说明
        }

        /// <summary>
        /// A new instance is stored on each action button's EffectButtonEvent.parameter every time
        /// the buttons are rebuilt. ButtonEvent reads it back and passes it to buttonEvent.
        /// </summary>
        public class BtnEvent
        {
            /// <summary>
            /// 按钮类型
            /// </summary>
            public BtnType btnType;
            /// <summary>
            /// 按钮关联背包数据
            /// </summary>
            public RALREVANItemInfo itemInfo;
        }

        #endregion

        /// <summary>
        /// Set only by ShowUI when it is called before the view exists, and read once near the end
        /// of Prog_InitView. Nothing in this class sets it back to false.
        /// </summary>
        bool _isShow = false;      // 标记该VC是否该被显示

        //游戏中退出入口点击事件
        public System.Action<BtnEvent> buttonEvent;

        /// <summary>
        /// 最大化好友列表ID缓存数量
        /// </summary>
        private int friendnum = 15;

        #region Prog_InitView中初始化

        /// <summary>
        /// 游戏退出界面唯一根节点
        /// </summary>
        Transform BackPackPanel;

        /// <summary>
        /// btnItem按钮容器
        /// </summary>
        Transform btnItem;

        /// <summary>
        /// 日志按钮
        /// </summary>
        Transform LogBtn;

        /// <summary>
        /// 退出界面的按钮
        /// </summary>
        Transform CloseBtn;

        /// <summary>
        /// 银行按钮
        /// </summary>
        Transform SafeBoxBtn;

        /// <summary>
        /// 空白背景
        /// </summary>
        Transform BlankSpace;

        /// <summary>
        /// 赠送物品
        /// </summary>
        Transform GivePanel;//赠送界面

        Transform Give_Add;
        Transform Give_Reductionbtn;
        Transform Give_Input;
        Transform Give_CloseBtn;

        Transform Give_tips;
        Transform Give_Remind;
        Transform Give_Num;
        Transform Give_Btn;

        Transform useBoxPanel;     //使用礼品箱面板
        Transform useBoxClose;     //关闭按钮
        Transform useBoxBeanBtn;   //领取金豆
        Transform useBoxDiamodsBtn;//领取钻石

        #region page1
        /// <summary>
        /// Pool of clones of the btnItem template. Prog_InitView puts three clones in it and
        /// GetBtnItem adds more on demand; nothing removes them.
        /// </summary>
        List<GameObject> btnItems = new List<GameObject>();
        Transform itemParent;

        /// <summary>
        /// Cached recipient names, oldest first. InitFriendsPage copies them into the popup in
        /// reverse, so the newest name comes first there.
        /// </summary>
        List<string> _accounts;
        UIInput Friends_Input;
        UIPopupList FriendsList;

        /// <summary>
        /// 剩余可以被赠送次数
        /// </summary>
        int suishen;
        /// <summary>
        /// 按下矿建是加减
        /// </summary>
        int taskadd;
        /// <summary>
        /// 是否按下按钮
        /// </summary>
        bool flag;

        /// <summary>
        /// 每次 角度 点数
        /// </summary>
        int money;

        /// <summary>
        /// Time.time taken at each repeat tick. It is compared with lasttimer, the time of the
        /// press, to decide when the step starts doubling.
        /// </summary>
        float currtimer;
        float lasttimer;
        #endregion

        #endregion

        #region RefreshData中用

        /// <summary>
        /// One entry per grid cell "BackPackPanel/Grid/0".."11". BackPackDataInit fills them in
        /// dictionary order, so a dictionary with more than 12 entries runs past the array.
        /// </summary>
        readonly Transform[] Item = new Transform[12];

        /// <summary>
        /// Each of these points at the "text" child. RefreshData shows or hides the parent row and
        /// writes into the child.
        /// </summary>
        Transform nametext;
        Transform numtext1;
        Transform numtext2;
        Transform timelimit1;
        Transform timelimit2;
        Transform describe;

        /// <summary>
        /// itemicon is a UISprite used for normal items. itemticon is a UITexture used only when
        /// the clicked slot is named "0".
        /// </summary>
        Transform itemicon;
        Transform itemticon;

        #endregion

        /// <summary>
        /// All node lookups wait until Prog_InitView, because the view does not exist yet when the
        /// constructor runs.
        /// </summary>
        public RALREVANBackPackVController(SSWYUIAsset asset) : base(asset)
        {
        }

        /// <summary>
        /// Prog_InitView and FriendReSorting both replace _accounts with a new list. A list taken
        /// from this getter before either of them runs no longer follows the cache.
        /// </summary>
        public List<string> accounts
        {
            set
            {
                _accounts = value;
            }
            get
            {
                return _accounts;
            }
        }

        /// <summary>
        /// UI界面的初始化,继承父类
        /// </summary>
        protected override void Prog_InitView()
        {
            base.Prog_InitView();

            // The view root serves both as BackPackPanel and as _view.transform, so paths under
            // "BackPackPanel/..." are relative to the root's child of the same name.
            BackPackPanel = base._view.transform;
            ///游戏退出界面唯一根节点
            BackPackPanel.gameObject.SetActive(true);

            // The give panel sits directly under the root, beside the main panel rather than
            // inside it. This lets it be shown on top of the main panel.
            GivePanel = BackPackPanel.Find("GivePanel");

            ///btnItem按钮容器
            btnItem = BackPackPanel.Find("BackPackPanel/BK3/BtnItem");
            // The template is hidden and only its clones are shown. GetBtnItem copies it
            // again when it runs out of clones.
            btnItem.gameObject.SetActive(false);

            itemParent = BackPackPanel.Find("BackPackPanel/BK3");
            // Three action buttons are made up front because ShowBtnItem can show up to four.
            // GetBtnItem clones more when all are in use.
            for (int i = 0; i < 3; i++)
            {
                GameObject _Item = NGUITools.AddChild(itemParent.gameObject, btnItem.gameObject);
                _Item.SetActive(false);
                btnItems.Add(_Item);
            }
            /// 查看日志按钮
            LogBtn = BackPackPanel.Find("BackPackPanel/BK3/LogBtn");

            // The log button calls OpenLog only after its press tween finishes, so the openlog
            // listener runs after the click animation.
            EffectButtonEvent.Get(LogBtn.gameObject).SetTarget(LogBtn.gameObject, LogBtn.gameObject);
            ///点击效果完毕后的操作
            EffectButtonEvent.Get(LogBtn.gameObject).SetPlayTweenFinishCallBackWithObj(OpenLog);

            /// 打开背包保险柜按钮
            SafeBoxBtn = BackPackPanel.Find("BackPackPanel/BK3/SafeBoxBtn");
            EffectButtonEvent.Get(SafeBoxBtn.gameObject).SetTarget(SafeBoxBtn.gameObject, SafeBoxBtn.gameObject);
            ///点击效果完毕后的操作
            EffectButtonEvent.Get(SafeBoxBtn.gameObject).SetPlayTweenFinishCallBackWithObj(OpenSafeBox);

            /// 关闭背包按钮
            CloseBtn = BackPackPanel.Find("BackPackPanel/CloseBtn");
            EffectButtonEvent.Get(CloseBtn.gameObject).SetTarget(CloseBtn.gameObject);
            // The close button gets a single target and no press sound. The give panel's close
            // button gets the same setup further down.
            EffectButtonEvent.Get(CloseBtn.gameObject).SetPlayTweenFinishCallBackWithObj(BackOffEvent);

            EffectButtonEvent.Get(CloseBtn.gameObject).IsPressTruePlaySound = false;
            ///空白背景
            BlankSpace = BackPackPanel.Find("BackPackPanel/BlankSpace");

            // These lookups have no null checks. A renamed node shows up later as a
            // NullReferenceException in RefreshData.
            nametext = BackPackPanel.Find("BackPackPanel/BK3/name/text");
            numtext1 = BackPackPanel.Find("BackPackPanel/BK3/num1/text");
            numtext2 = BackPackPanel.Find("BackPackPanel/BK3/num2/text");
            timelimit1 = BackPackPanel.Find("BackPackPanel/BK3/timelimit1/text");
            timelimit2 = BackPackPanel.Find("BackPackPanel/BK3/timelimit2/text");
            describe = BackPackPanel.Find("BackPackPanel/BK3/describe/text");


            itemicon = BackPackPanel.Find("BackPackPanel/BK3/name/icon");
            itemticon = BackPackPanel.Find("BackPackPanel/BK3/name/ticon");
            //!-------初始化赠送界面----------------

            Give_Add = GivePanel.Find("Add");
            // "+" and "-" use press callbacks with a bool instead of tween-finish callbacks.
            // GiveAdd and GiveReduction need both the press and the release to start and stop the
            // repeat loop.
            EffectButtonEvent.Get(Give_Add.gameObject).SetTarget(Give_Add.gameObject);
            EffectButtonEvent.Get(Give_Add.gameObject).SetPressCallBackBool(GiveAdd);
            Give_Reductionbtn = GivePanel.Find("Reductionbtn");
            EffectButtonEvent.Get(Give_Reductionbtn.gameObject).SetTarget(Give_Reductionbtn.gameObject);
            EffectButtonEvent.Get(Give_Reductionbtn.gameObject).SetPressCallBackBool(GiveReduction);
            Give_Input = GivePanel.Find("Input");

            Give_CloseBtn = GivePanel.Find("CloseBtn");
            EffectButtonEvent.Get(Give_CloseBtn.gameObject).SetTarget(Give_CloseBtn.gameObject);
            EffectButtonEvent.Get(Give_CloseBtn.gameObject).SetPlayTweenFinishCallBackWithObj(CloseGivePage);
            EffectButtonEvent.Get(Give_CloseBtn.gameObject).IsPressTruePlaySound = false;

            Give_tips = GivePanel.Find("tips");
            Give_Remind = GivePanel.Find("Remind");
            Give_Num = GivePanel.Find("num");

            Give_Btn = GivePanel.Find("NextBtn");
            EffectButtonEvent.Get(Give_Btn.gameObject).SetTarget(Give_Btn.gameObject, Give_Btn.gameObject);
            ///点击效果完毕后的操作
            EffectButtonEvent.Get(Give_Btn.gameObject).SetPlayTweenFinishCallBackWithObj(GiveBtn);

            // Choosing an entry in the popup calls OnSelectUser, which copies it into
            // Friends_Input. GiveBtn reads the name from there.
            FriendsList = GivePanel.Find("FriendsList").GetComponent<UIPopupList>();
            FriendsList.trueTypeFont = RALREVANGameFont.Instance.font;
            EventDelegate.Add(FriendsList.onChange, OnSelectUser);

            // A missing or non-numeric text for "100083" throws inside Parse. The empty catch then
            // keeps the default of 15.
            try
            {
                int value = int.Parse(RALREVANTextManager.Instance.GetByID("100083"));//从字符表中获取最大赠送记录上限
                friendnum = value;
            }
            catch (Exception)
            {

            }
            Friends_Input = GivePanel.Find("FriendsInput").GetComponent<UIInput>();
            GivePanel.Find("FriendsInput/tips").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("100079"); ;

            //- ItemClick
            RALREVANInputMng.instance.Add(CloseBtn.gameObject, BackOffEvent);
            // The grid must have child nodes 0..11, each with an Item child, a Collider and a
            // UIToggle. A missing path throws here. Slots start hidden and cannot be clicked until
            // BackPackDataInit fills them.
            for (int i = 0; i < Item.Length; i++)
            {
                Item[i] = BackPackPanel.Find("BackPackPanel/Grid/" + i + "/Item");

                Item[i].gameObject.SetActive(false);
                Item[i].parent.GetComponent<Collider>().enabled = false;
                //通过path找节点，找不到就会报错哦
                UIEventListener.Get(Item[i].parent.gameObject).onClick += ItemEvent;
            }

            //! ----------use gift box panel----------------
            if (_isShow)
                _view.SetActive(true);
            // The cache is made new here, which throws away any list set through accounts before
            // init. GetFriendInfo fills it from PlayerPrefs when the give page opens.
            _accounts = new List<string>();//记录赠送好友cache
            // useBoxPanel is found from _view, which here is the same root as BackPackPanel.
            useBoxPanel = _view.transform.Find("UseBoxPanel");
            useBoxClose = useBoxPanel.Find("btnClose");
            EffectButtonEvent.SetButtonCallBack(useBoxClose.gameObject, false, UseBoxClose);

            // The claim buttons for group 0 and group 1 call the two UseBoxGet handlers.
            // UseBoxProps calls those handlers directly when only one reward is enabled.
            useBoxBeanBtn = useBoxPanel.Find("group/0/button");
            EffectButtonEvent.SetButtonCallBack(useBoxBeanBtn.gameObject, true, UseBoxGetBean);

            useBoxDiamodsBtn = useBoxPanel.Find("group/1/button");
            EffectButtonEvent.SetButtonCallBack(useBoxDiamodsBtn.gameObject, true, UseBoxGetDiamonds);

            // Button captions and group labels come from text IDs and are set once at init, not
            // each time the panel opens.
            UILabel goldLabel = useBoxBeanBtn.Find("Label").GetComponent<UILabel>();
            goldLabel.text = RALREVANTextManager.Instance.GetByID("100090");
            UILabel diamonLabel = useBoxDiamodsBtn.Find("Label").GetComponent<UILabel>();
            diamonLabel.text = RALREVANTextManager.Instance.GetByID("100091");
            UILabel gold0Label = useBoxPanel.Find("group/0/Label").GetComponent<UILabel>();
            UILabel diamon1Label = useBoxPanel.Find("group/1/Label").GetComponent<UILabel>();
            gold0Label.text = RALREVANTextManager.Instance.GetByID("100107");
            diamon1Label.text = RALREVANTextManager.Instance.GetByID("100108");
            //礼物箱界面与使用界面不会同时出现。
            //出现后所有界面按钮无法点击
            SSWYUIMask.Instance.Lock("BackPackMediator", 10);
        }

        /// <summary>
        /// 显示我的物品界面
        /// </summary>
        public void ShowUI()
        {
            // Before Prog_InitView the view is null, so the request is stored in _isShow and
            // Prog_InitView activates the view once it is built.
            if (this._view == null)
            {
                _isShow = true;
                return;
            }
            this._view.SetActive(true);
        }
        /// <summary>
        /// 背包界面的关闭按钮
        /// </summary>
        /// <param name="go"></param>
        public void BackOffEvent(GameObject go)
        {
            if (back != null)
                back();
        }
        /// <summary>
        /// Hides only the pooled clones and leaves the btnItem template alone. This marks every
        /// pooled button as free for GetBtnItem.
        /// </summary>
        void HideBtnItems()
        {
            for (int i = 0; i < btnItems.Count; i++)
            {
                btnItems[i].SetActive(false);
            }
        }
        /// <summary>
        /// Reuses the first inactive button. HideBtnItems must run first, or every selection
        /// would add new buttons.
        /// </summary>
        GameObject GetBtnItem()
        {
            // activeSelf is the "free" marker, so a button counts as taken from SetBtnEvent until
            // the next HideBtnItems.
            for (int i = 0; i < btnItems.Count; i++)
            {
                if (!btnItems[i].activeSelf)
                {
                    return btnItems[i];
                }
            }
            // Grows the pool only when every clone is active. The clone stays inactive until
            // SetBtnEvent activates it.
            GameObject obj = NGUITools.AddChild(itemParent.gameObject, btnItem.gameObject);
            obj.SetActive(false);
            btnItems.Add(obj);
            return obj;
        }
        /// <summary>
        /// 每次选择按钮时的操作
        /// </summary>
        /// <param name="info">需要操作到的数据 数据来源:背包</param>

        void ShowBtnItem(RALREVANItemInfo info)
        {
            // Builds one button per flag that equals 1, in the order Send, Use, Explain, Buy, and
            // lays out only the one- and two-button cases. Example: can_send 1 and can_use 1 put
            // Send at x -68 and Use at x 68, both at y -173. With zero, three or four buttons no
            // position is set here, so reused buttons keep their last position.
            List<GameObject> objs = new List<GameObject>();
            /// 是否可以赠送
            if (info.can_send == 1)
            {
                GameObject obj = SetBtnEvent(info, BtnType.Send);
                objs.Add(obj);
            }
            /// 是否可以使用
            if (info.can_use == 1)
            {
                GameObject obj = SetBtnEvent(info, BtnType.Use);
                objs.Add(obj);
            }

            /// 是否可以说明
            if (info.can_explain == 1)
            {
                GameObject obj = SetBtnEvent(info, BtnType.Explain);
                objs.Add(obj);
            }
            /// 是否可以购买
            if (info.can_buy == 1)
            {
                GameObject obj = SetBtnEvent(info, BtnType.Buy);
                objs.Add(obj);
            }
            if (objs.Count == 1)
            {
                objs[0].transform.localPosition = new Vector3(0, -173, 0);
            }
            else if (objs.Count == 2)
            {
                objs[0].transform.localPosition = new Vector3(-68, -173, 0);
                objs[1].transform.localPosition = new Vector3(68, -173, 0);
            }
        }

        /// <summary>
        /// Takes a free pooled button, activates it, names it after the type, attaches a new
        /// BtnEvent and sets its caption from the text ID for that type.
        /// </summary>
        GameObject SetBtnEvent(RALREVANItemInfo info, BtnType type)
        {
            GameObject obj = GetBtnItem();
            obj.SetActive(true);
            obj.name = type.ToString();
            BtnEvent btnEvent = new BtnEvent();
            btnEvent.btnType = type;
            btnEvent.itemInfo = info;

            ///设置按钮点击效果回调函数
            EffectButtonEvent.SetButtonCallBack(obj, true, ButtonEvent, true);
            // The BtnEvent is stored on the button so that ButtonEvent can read it back from
            // the clicked object. A reused button is given a new payload each time.
            EffectButtonEvent.Get(obj).parameter = btnEvent;

            // Every BtnType value has a case, so the caption only stays empty if a new enum value
            // is added without a case.
            string text = string.Empty;
            switch (type)
            {
                case BtnType.Buy:
                    text = RALREVANTextManager.Instance.GetByID("100141");
                    break;
                case BtnType.Explain:
                    text = RALREVANTextManager.Instance.GetByID("100140");
                    break;
                case BtnType.Use:
                    text = RALREVANTextManager.Instance.GetByID("100153");
                    break;
                case BtnType.Send:
                    text = RALREVANTextManager.Instance.GetByID("100154");
                    break;
            }
            // The button prefab must have a "text" child with a UILabel. A missing child throws
            // here after the button has already been activated.
            obj.transform.Find("text").GetComponent<UILabel>().text = text;
            return obj;
        }

        /// <summary>
        /// Reads the BtnEvent back from the clicked button's parameter. If the parameter is not a
        /// BtnEvent, the "as" cast gives null and null is passed on.
        /// </summary>
        void ButtonEvent(GameObject g)
        {
            BtnEvent btnEvent = (g.GetComponent<EffectButtonEvent>().parameter as BtnEvent);
            if (buttonEvent != null)
            {
                buttonEvent(btnEvent);
            }
        }

        #region 使用章鱼壳管
        /// <summary>
        /// 真正使用章鱼壳管
        /// </summary>
        public void UseBoxProps(GameObject go)
        {
            // Text "260030" is split on ';' and its first two parts act as flags for the bean and
            // diamond rewards. "1;1" opens the chooser panel, "1;0" claims beans at once, "0;1"
            // claims diamonds at once, and any other pair does nothing. Fewer than two parts
            // throws IndexOutOfRangeException.
            string[] stype = RALREVANTextManager.Instance.GetByID("260030").Split(';');
            if (stype[0] == "1" && stype[1] == "1")
            {
                useBoxPanel.gameObject.SetActive(true);
                // 通过输入管理器把界面的可点击物体添加进去
                RALREVANInputMng.instance.Add(useBoxPanel.gameObject, UseBoxClose);
                return;
            }
            if (stype[0] == "1" && stype[1] == "0")
            {
                // 领取奖励
                UseBoxGetBean(useBoxBeanBtn.gameObject);
                return;
            }
            if (stype[0] == "0" && stype[1] == "1")
            {
                // 领取奖励
                UseBoxGetDiamonds(useBoxDiamodsBtn.gameObject);
                return;
            }
        }
        /// <summary>
        /// 章鱼壳管界面的关闭按钮
        /// </summary>
        /// <param name="go"></param>
        public void UseBoxClose(GameObject go)
        {
            // Unlike CloseUseBoxPage, this has no null check. It must not run before
            // Prog_InitView.
            useBoxPanel.gameObject.SetActive(false);
        }
        /// <summary>
        /// 提示界面自动点击选择关闭按钮
        /// </summary>
        public void CloseUseBoxPage()
        {
            // The null check lets this run before Prog_InitView has set useBoxPanel.
            if (useBoxPanel != null)
                useBoxPanel.gameObject.SetActive(false);
        }
        /// <summary>
        /// 选中获得金豆
        /// </summary>
        /// <param name="go"></param>
        public void UseBoxGetBean(GameObject go)
        {
            // The button object is passed on unchanged. Listeners of useBoxProps use it to tell
            // which reward was chosen.
            if (useBoxProps != null)
                useBoxProps(go);
        }
        public void UseBoxGetDiamonds(GameObject go)
        {
            if (useBoxProps != null)
                useBoxProps(go);
        }
        #endregion
        /// <summary>
        /// 背包界面的关闭按钮
        /// </summary>
        /// <param name="go"></param>
        public void ClosePage(GameObject go)
        {
            // Does the same as BackOffEvent. Both exist so that either can serve as a GameObject
            // callback.
            if (back != null)
                back();
        }

        /// <summary>
        /// 查看物品详情/物品赠送记录按钮
        /// </summary>
        public void OpenLog(GameObject go)
        {
            // Does nothing when no listener is attached, even though the press tween has already
            // played.
            if (openlog != null)
                openlog(go);
        }
        /// <summary>
        /// 跳转到个人背包中的保险柜/确认是否开启背包保险柜
        /// </summary>
        public void OpenSafeBox(GameObject go)
        {
            if (opensafebox != null)
                opensafebox(go);
        }

        #region InitFriendsPage

        ///Cache中选中的下拉列选项
        void OnSelectUser()
        {
            // Runs from FriendsList.onChange, registered in Prog_InitView, so the input always
            // shows the last popup choice.
            Friends_Input.value = FriendsList.value;
        }
        void OnSelectionChange()
        {
        }
        void InitFriendsList()
        {
            // Reloads _accounts from PlayerPrefs. It only changes the list when a saved count
            // exists.
            GetFriendInfo();//获取缓存的赠送记录
        }

        #endregion

        /// <summary>
        /// 刷新我的物品界面数据
        /// </summary>
        /// <param name="info">背包数据</param>
        public void RefreshData(RALREVANItemInfo info)
        {
            // Fills the detail area for one item. It toggles the log button, the time-limit rows
            // and the second count row, and moves the description up when there is no second row.
            nametext.GetComponent<UILabel>().text = info.g_name;
            if (info.has_log == 1) LogBtn.gameObject.SetActive(true);
            else LogBtn.gameObject.SetActive(false);
            // This one item name always hides the log button, whatever has_log says.
            if (info.g_name == "挑战券") LogBtn.gameObject.SetActive(false);
            // Caption is the item name followed by text "100003".
            LogBtn.Find("text").GetComponent<UILabel>().text = info.g_name + RALREVANTextManager.Instance.GetByID("100003"); ;
            /// 判断礼物箱数量和显示位置
            int index = Convert.ToInt32(info.index);
            // The first time-limit row is shown only for indexes 0 to 2. Example: index 3 hides
            // it, and because the next test is index > 3, index 3 still shows ex1_num.
            if (index >= 3)
            {
                timelimit1.parent.gameObject.SetActive(false);
            }
            else
            {
                timelimit1.parent.gameObject.SetActive(true);
            }
            /// 物品位置，总持有数、详细
            if (int.Parse(info.all_num) > 0)
            {
                /// 若大于0 判断游戏内外
                if (index > 3)
                    numtext1.GetComponent<UILabel>().text = info.all_num;
                else
                    numtext1.GetComponent<UILabel>().text = info.ex1_num;
                timelimit1.GetComponent<UILabel>().text = info.ex1_date;
                // An empty ex2_num, a zero or a negative value hides the second count and time
                // rows and puts the description at y 24. A positive value shows both rows and
                // moves the description down to y -44.
                if (info.ex2_num != string.Empty)
                {
                    if (int.Parse(info.ex2_num) > 0)
                    {
                        numtext2.GetComponent<UILabel>().text = info.ex2_num;
                        timelimit2.GetComponent<UILabel>().text = info.ex2_date;
                        timelimit2.parent.gameObject.SetActive(true);
                        numtext2.parent.gameObject.SetActive(true);
                        describe.parent.localPosition = new Vector3(-120, -44, 0);
                    }
                    else
                    {
                        numtext2.GetComponent<UILabel>().text = string.Empty;
                        timelimit2.GetComponent<UILabel>().text = string.Empty;
                        numtext2.parent.gameObject.SetActive(false);
                        timelimit2.parent.gameObject.SetActive(false);
                        describe.parent.localPosition = new Vector3(-120, 24, 0);
                    }
                }
                else
                {
                    numtext2.GetComponent<UILabel>().text = string.Empty;
                    timelimit2.GetComponent<UILabel>().text = string.Empty;
                    numtext2.parent.gameObject.SetActive(false);
                    timelimit2.parent.gameObject.SetActive(false);
                    describe.parent.localPosition = new Vector3(-120, 24, 0);
                }
            }
            else
            {
                // With a zero or negative total the count shows "0" and timelimit1's text is
                // cleared. Whether its row is visible was already decided by the index check.
                numtext1.GetComponent<UILabel>().text = "0";
                numtext2.parent.gameObject.SetActive(false);
                timelimit1.GetComponent<UILabel>().text = string.Empty;
                timelimit2.parent.gameObject.SetActive(false);
                describe.parent.localPosition = new Vector3(-120, 24, 0);
            }

            // The description is written on every path, after the layout has been set.
            describe.GetComponent<UILabel>().text = info.describe;
        }

        /// <summary>
        /// item物品点击事件
        /// </summary>
        public void ItemEvent(GameObject go)
        {
            // The icon is updated only while there is an itemevent listener, but the action
            // buttons below are rebuilt either way.
            if (itemevent != null)
            {
                // Slot "0" uses the texture icon with "common_01". Any other slot copies its own
                // grid sprite, with "灰" removed so a zero-count item still shows in colour, and
                // sets it to 88x88.
                itemicon.gameObject.SetActive(!go.name.Equals("0"));
                itemticon.gameObject.SetActive(go.name.Equals("0"));
                if (go.name.Equals("0"))
                {
                    itemticon.GetComponent<UITexture>().mainTexture = RALREVANTextureResManager.Instance.GetCurTextureByName("common_01");
                }
                else
                {
                    itemicon.GetComponent<UISprite>().spriteName = go.transform.Find("Item/icon").GetComponent<UISprite>().spriteName.Replace("灰", string.Empty);
                    itemicon.GetComponent<UISprite>().width = 88;
                    itemicon.GetComponent<UISprite>().height = 88;
                }
                // The listener runs after the icon is set, so it sees the new icon.
                itemevent(go);
            }
            // The pool is cleared before new buttons are made. Otherwise GetBtnItem would find no
            // free button and clone a new one on every click.
            HideBtnItems();
            // The item info comes from the parameter set in BackPackDataInit. A slot that was
            // never filled gives null, and ShowBtnItem would throw on it.
            RALREVANItemInfo info = UIEventListener.Get(go).parameter as RALREVANItemInfo;
            string tag = go.name;
            ShowBtnItem(info);
        }

        //背包->赠送->赠送按钮
        public void GiveBtn(GameObject go)
        {
            // With no givebtn listener the whole method does nothing, including the checks and the
            // alerts.
            if (givebtn != null)
            {
                try
                {
                    // The name and the count are written to the static fields before any check.
                    // They keep these values even when the give is refused below.
                    RALREVANBackPackPController._givename = Friends_Input.value;
                    RALREVANBackPackPController._givenum = Give_Input.Find("text").GetComponent<UILabel>().text;
                    // A non-numeric input or MinQuantity makes Convert.ToInt32 throw. The catch
                    // below logs it and nothing else happens.
                    int _num = Convert.ToInt32(RALREVANBackPackPController._givenum);
                    int _num1 = Convert.ToInt32(RALREVANBackPackPController._dekaron.MinQuantity);
                    // A count below MinQuantity returns silently, with no alert.
                    if (_num < _num1)
                    {
                        return;
                    }

                    // A non-empty name without "^" goes to givebtn. An empty name gets the alert
                    // with body "100085", and a name containing "^" gets the one with "100087".
                    if (Friends_Input.value != string.Empty && Friends_Input.value != string.Empty
                        && !Friends_Input.value.Contains("^"))
                    {
                        givebtn(go);
                    }
                    else if (!Friends_Input.value.Contains("^"))
                    {
                        // The alert goes out as a PureMVC notification named
                        // "AlertMediatorshow_message_public", carrying title, body and button text
                        // IDs.
                        GameFacade.Instance.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("100084"), RALREVANTextManager.Instance.GetByID("100085"), RALREVANTextManager.Instance.GetByID("100086")));
                    }
                    else
                    {
                        GameFacade.Instance.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("100084"), RALREVANTextManager.Instance.GetByID("100087"), RALREVANTextManager.Instance.GetByID("100086")));
                    }
                }
                catch (Exception ee)
                {
                    Debug.Log(ee.ToString());
                }
            }

        }

        /// <summary>
        /// Fills grid slots in the dictionary's enumeration order, so slot i gets the i-th entry
        /// whatever its key. It then selects currSelectedIndex and runs ItemEvent on it. An empty
        /// dictionary returns before any slot is touched. Slots past items.Count are left as they
        /// were.
        /// </summary>
        public void BackPackDataInit(Dictionary<string, RALREVANItemInfo> items, int currSelectedIndex)
        {
            if (items.Count <= 0)
                return;

            // The toggle is set before the loop. currSelectedIndex must lie in 0..11 or this line
            // throws.
            Item[currSelectedIndex].parent.GetComponent<UIToggle>().value = true;
            int index = 0;

            foreach (KeyValuePair<string, RALREVANItemInfo> item in items)
            {
                Transform itemtar = Item[index++];
                itemtar.gameObject.SetActive(true);
                itemtar.parent.GetComponent<Collider>().enabled = true;
                // Stored on the slot's parent, which is the object ItemEvent receives and reads
                // with UIEventListener.Get(go).parameter.
                UIEventListener.Get(itemtar.transform.parent.gameObject).parameter = item.Value;

                RALREVANPlayerPController mRALREVANPlayerPController = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;

                // FN turns "0" into an empty string and the next line turns it back into "0".
                // Example: "1234567" is shown as "1,234,567".
                string allnum = FN(item.Value.all_num);
                allnum = allnum == string.Empty ? "0" : allnum;
                itemtar.Find("TipsOffset/tips/text").GetComponent<UILabel>().text = allnum;

                // The "bottom" marker is shown only for items that can be sent.
                if (item.Value.can_send == 1)
                {
                    itemtar.Find("bottom").gameObject.SetActive(true);
                }
                else
                {
                    itemtar.Find("bottom").gameObject.SetActive(false);
                }

                // Zero-count items show a grey icon. Non-"0" items use the "灰" sprite suffix,
                // which ItemEvent removes later.
                if (int.Parse(item.Value.all_num) == 0)
                {
                    string spriteName = item.Value.index;
                    if (item.Value.index.Equals("0"))
                    {
                        // Zero-count items with index "0" get "common_02" and the others get
                        // "common_01". ItemEvent always uses "common_01" for the detail icon.
                        itemtar.Find("icon").GetComponent<UITexture>().mainTexture = RALREVANTextureResManager.Instance.GetCurTextureByName("common_02");
                    }
                    else
                    {
                        itemtar.Find("icon").GetComponent<UISprite>().spriteName = (spriteName + "灰");
                    }
                    itemtar.Find("TipsOffset/tips").GetComponent<UISprite>().spriteName = "数字底";
                }
                else
                {
                    string spriteName1 = item.Value.index;
                    if (item.Value.index.Equals("0"))
                    {
                        itemtar.Find("icon").GetComponent<UITexture>().mainTexture = RALREVANTextureResManager.Instance.GetCurTextureByName("common_01");
                    }
                    else
                    {
                        itemtar.Find("icon").GetComponent<UISprite>().spriteName = spriteName1;
                    }
                    itemtar.Find("TipsOffset/tips").GetComponent<UISprite>().spriteName = "数字底";
                }
                // An icon using UITexture has no UISprite, so this check skips the resize for it.
                if (itemtar.Find("icon").GetComponent<UISprite>() != null)
                {
                    itemtar.Find("icon").GetComponent<UISprite>().width = 88;
                    itemtar.Find("icon").GetComponent<UISprite>().height = 88;
                }
            }

            // Runs the click handler on the selected slot so that details, events and action
            // buttons match the toggle.
            ItemEvent(Item[currSelectedIndex].parent.gameObject);
        }

        /// <summary>
        /// Puts commas between groups of three digits. Group 1 lazily takes the leading digits so
        /// that the rest splits into whole three-digit groups. Examples: "12345.67" gives "12" +
        /// ",345" + ".67" = "12,345.67", and "999" gives "999". Input with no digits gives an empty
        /// match and so an empty string.
        /// </summary>
        private string FN(string num)
        {
            string _num = string.Empty;
            System.Text.RegularExpressions.Regex rgx = new System.Text.RegularExpressions.Regex(@"(\d+?)(\d{3})*(\.\d+|$)");
            System.Text.RegularExpressions.Match m = rgx.Match(num);
            _num += m.Groups[1].Value;
            for (int i = 0; i < m.Groups[2].Captures.Count; i++)
                _num = _num + "," + m.Groups[2].Captures[i].Value;
            _num += m.Groups[3].Value;
            // Zero becomes empty. The only caller here maps empty back to "0".
            if (_num == "0")
                _num = string.Empty;
            return _num;
        }
        private void CloseBack()
        {
        }

        /// <summary>
        /// Sets only the first slot's toggle. It does not call ItemEvent, so details and action
        /// buttons are not updated.
        /// </summary>
        public void SetItemInit()
        {
            //初始化选中第一条数据
            Item[0].parent.GetComponent<UIToggle>().value = true;
        }

        #region 赠送物品界面
        /// <summary>
        /// 显示赠送界面的
        /// </summary>
        public void InitFriendsPage()
        {
            // Fills the recipient popup from the cache and picks the name for the input. With no
            // cached names the input is cleared and the popup hidden.
            InitFriendsList();
            FriendsList.items.Clear();
            //给下拉列表添加已经缓存过的 赠送记录
            for (int i = _accounts.Count; i > 0; i--)
            {
                FriendsList.items.Add(_accounts[i - 1]);
            }
            if (FriendsList.items.Count > 0)
            {
                // With no current popup value the newest name is used. Otherwise the popup's last
                // choice is kept.
                if (FriendsList.value == string.Empty || FriendsList.value == null)
                {
                    Friends_Input.value = FriendsList.items[0];
                }
                else
                {
                    Friends_Input.value = FriendsList.value;
                }
                FriendsList.gameObject.SetActive(true);
                // A single entry hides the popup, because the input already holds that name and
                // there is nothing else to choose.
                if (FriendsList.items.Count == 1)
                {
                    FriendsList.gameObject.SetActive(false);
                }
                else
                {
                    FriendsList.gameObject.SetActive(true);
                }
            }
            else
            {
                Friends_Input.value = string.Empty;
                FriendsList.gameObject.SetActive(false);
            }
        }
        /// <summary>
        /// 初始化显示赠送和显示细节
        /// </summary>
        public void InitGivePage(int selectIndex)
        {
            // InitDekaron must run before the input is reset so that the +/- state matches a
            // fresh panel. suishen is only set further down.
            InitDekaron();
            /// SP 金豆有范例值
            Give_Input.Find("text").GetComponent<UILabel>().text = RALREVANBackPackPController._dekaron.MinQuantity;
            // The give limit is ItemNumber unless it is above MaxQuantity, in which case it is
            // MaxQuantity - AlreadySent. Example: ItemNumber 50, MaxQuantity 30, AlreadySent 10
            // gives 20. ItemNumber 20 with MaxQuantity 30 also gives 20, and AlreadySent is not
            // used.
            int _num1 = int.Parse(RALREVANBackPackPController._dekaron.ItemNumber);
            int _num2 = int.Parse(RALREVANBackPackPController._dekaron.MaxQuantity) - int.Parse(RALREVANBackPackPController._dekaron.AlreadySent);
            suishen = _num1 > int.Parse(RALREVANBackPackPController._dekaron.MaxQuantity) ? _num2 : _num1;
            // _items is keyed by the index as a string. An index with no entry throws
            // KeyNotFoundException.
            RALREVANItemInfo item = RALREVANBackPackPController._items[selectIndex.ToString()];
            Give_tips.GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("100082",
                                                                                        RALREVANBackPackPController._dekaron.MinQuantity, item.g_name);
            Give_Num.GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("100080",
                                                                                        suishen.ToString(), item.g_name);

            // The amount already in the input is taken off. Example: limit 20 and MinQuantity 5
            // leave suishen 15 for "+" to add.
            suishen = suishen - int.Parse(RALREVANBackPackPController._dekaron.MinQuantity);

            OpenGivePage();
        }
        private void GiveAdd(GameObject go, bool isPress)
        {
            // taskadd is set on both press and release, so the coroutine's next tick still steps
            // in this button's direction.
            taskadd = 1;
            if (isPress)
            {
                flag = true;
                //记录刚按下“+” 或者 “-”的时间
                lasttimer = Time.time;
                // The coroutine runs on Main.instance, not on this view, so it goes on until
                // flag is false. Pressing again before the old loop has seen the release can
                // leave two loops stepping at once.
                Main.instance.StartCoroutine(ExecutePress());
            }
            else
            {
                // Release stops the loop at its next check and resets the multiplier.
                flag = false;
                money = 0;
            }

        }
        private void GiveReduction(GameObject go, bool isPress)
        {
            taskadd = 2;
            if (isPress)
            {
                flag = true;
                //记录刚按下“+” 或者 “-”的时间
                lasttimer = Time.time;
                Main.instance.StartCoroutine(ExecutePress());
            }
            else
            {
                flag = false;
                money = 0;
            }
        }

        /// <summary>
        /// Moves one step, MinQuantity * speed, from suishen into the input. Example: MinQuantity
        /// 5, suishen 15, speed 1 gives delta 5, so the input goes from 5 to 10 and suishen drops
        /// to 10. Then speed 2 gives step 10 = suishen, so delta is 10, the input is 20, suishen is
        /// 0 and "+" greys out.
        /// </summary>
        private void Add(int speed)
        {
            int delta = 0;
            int MinQuantity = int.Parse(RALREVANBackPackPController._dekaron.MinQuantity);
            int MinQuantity1 = int.Parse(RALREVANBackPackPController._dekaron.MinQuantity);

            MinQuantity1 *= speed;
            //随身物品为零时返回
            if (suishen == 0)
            {
                return;
            }
            else if (suishen <= MinQuantity1)
            {
                // With MinQuantity 1 any remainder fits. Example: suishen 3 and step 4 give delta
                // 3, and suishen becomes 0.
                if (MinQuantity == 1)
                {
                    delta = suishen;
                }
                else
                {
                    if (suishen < MinQuantity1)
                    {
                        delta = 0;
                    }
                    else if (suishen == MinQuantity1)
                    {
                        delta = suishen;
                    }
                }
                suishen = 0;
            }
            else
            {
                delta = MinQuantity1;
                suishen -= MinQuantity1;
                // A remainder smaller than one step cannot make a whole multiple of MinQuantity,
                // so it is dropped. Example: MinQuantity 5, suishen 8, step 5 gives delta 5, and
                // the 3 left over is set to 0, which greys out "+".
                if (MinQuantity != 1)
                {
                    if (suishen < MinQuantity1)
                    {
                        suishen = 0;
                    }
                }
            }
            Give_Input.Find("text").GetComponent<UILabel>().text = (int.Parse(Give_Input.Find("text").GetComponent<UILabel>().text) + delta).ToString();
            // "-" is enabled once the input is above the step just added. Example: input 10 after
            // delta 5 enables it.
            if (int.Parse(Give_Input.Find("text").GetComponent<UILabel>().text) <= delta)
            {
                Give_Reductionbtn.GetComponent<UISprite>().spriteName = "减号按下灰";
                Give_Reductionbtn.GetComponent<Collider>().enabled = false;
                flag = false;
            }
            else
            {
                Give_Reductionbtn.GetComponent<UISprite>().spriteName = "减号正常";
                Give_Reductionbtn.GetComponent<Collider>().enabled = true;
            }
            if (suishen == 0)
            {
                Give_Add.GetComponent<UISprite>().spriteName = "加号按下灰";
                Give_Add.GetComponent<Collider>().enabled = false;
                flag = false;
            }
            else
            {
                Give_Add.GetComponent<UISprite>().spriteName = "加号正常";
                Give_Add.GetComponent<Collider>().enabled = true;
            }
        }
        /// <summary>
        /// Reverse of Add. It moves one step from the input back into suishen and never goes below
        /// MinQuantity. At MinQuantity it returns at once and leaves the button states as they are.
        /// </summary>
        public void Reduction(int speed)
        {
            int delta = 0;
            int MinQuantity = int.Parse(RALREVANBackPackPController._dekaron.MinQuantity);
            int MinQuantity1 = int.Parse(RALREVANBackPackPController._dekaron.MinQuantity);
            MinQuantity1 *= speed;
            if (int.Parse(Give_Input.Find("text").GetComponent<UILabel>().text) == MinQuantity)
            {
                return;
            }
            else
            {
                // A step larger than what is above the minimum only goes back to MinQuantity.
                // Example: MinQuantity 5, input 25, speed 8 (step 40) gives delta 20, input 5, and
                // 20 is returned to suishen.
                if (int.Parse(Give_Input.Find("text").GetComponent<UILabel>().text) <= MinQuantity1)
                {
                    int num = int.Parse(Give_Input.Find("text").GetComponent<UILabel>().text);
                    if (num <= MinQuantity1)
                    {
                        delta = num - MinQuantity;
                        suishen += delta;
                    }
                }
                else
                {
                    // A full step fits above the minimum. Example: MinQuantity 5, input 25, step 5
                    // gives input 20 and suishen + 5.
                    delta = MinQuantity1;
                    suishen += MinQuantity1;
                }
            }
            Give_Input.Find("text").GetComponent<UILabel>().text = (int.Parse(Give_Input.Find("text").GetComponent<UILabel>().text) - delta).ToString();
            if (int.Parse(Give_Input.Find("text").GetComponent<UILabel>().text) <= MinQuantity)
            {
                Give_Reductionbtn.GetComponent<UISprite>().spriteName = "减号按下灰";
                Give_Reductionbtn.GetComponent<Collider>().enabled = false;
                flag = false;
            }
            else
            {
                Give_Reductionbtn.GetComponent<UISprite>().spriteName = "减号正常";
                Give_Reductionbtn.GetComponent<Collider>().enabled = true;
            }
            // "+" comes back once suishen holds at least one step at the current speed.
            if (suishen >= MinQuantity1)
            {
                Give_Add.GetComponent<UISprite>().spriteName = "加号正常";
                Give_Add.GetComponent<Collider>().enabled = true;
            }
            else
            {
                Give_Add.GetComponent<UISprite>().spriteName = "加号按下灰";
                Give_Add.GetComponent<Collider>().enabled = false;
                flag = false;
            }
        }
        /// <summary>
        /// Hold-to-repeat for "+" and "-". One step fires at once, then after 0.2 s one step every
        /// 0.1 s while the button is held. After 1.5 s from the press, money doubles on each
        /// tick (2, 4, 8, …), so steps grow fast and can overflow int if the press lasts long
        /// enough. Releasing sets flag false, and so does Add or Reduction when they grey
        /// their button. The loop ends on the next check.
        /// </summary>
        IEnumerator ExecutePress()
        {
            // With no view the coroutine ends without taking a step.
            if (this._view != null)
            {
                float delta = Time.deltaTime;
                float _speed = 1;
                // The first step is always taken with multiplier 1, straight away on press, before
                // the 0.2 s delay.
                money = 1;
                SetAddCumulative(money);
                yield return new WaitForSeconds(0.2f);
                while (flag)
                {
                    //记录现在的时间
                    currtimer = Time.time;
                    //思路：此处计算 var presstime = 现在的时间 - 按下按钮的时间
                    //flag是true  并且 现在的时间跟按下按钮的时间间隔大于上面所设置的需要长按的时间（1.5秒）时执行

                    if (currtimer - lasttimer > 1.5f)
                    {
                        // _speed and delta are updated here but never read. Step size comes only
                        // from money.
                        _speed = 100 * delta;
                        delta += Time.deltaTime;
                        // Example: 1.6 s into a press the multiplier becomes 2, then 4, then 8 on
                        // each 0.1 s tick.
                        money = money + money;
                        SetAddCumulative(Mathf.RoundToInt(money));
                        yield return new WaitForSeconds(0.1f);
                    }
                    else
                    {
                        // Until 1.5 s after the press every repeat step uses multiplier 1.
                        money = 1;
                        SetAddCumulative(money);
                        yield return new WaitForSeconds(0.1f);
                    }
                }
            }
        }
        /// <summary>
        /// taskadd records which button was last pressed, 1 for "+" and 2 for "-". Any other
        /// value means a tick does nothing.
        /// </summary>
        private void SetAddCumulative(int money)
        {
            switch (taskadd)
            {
                case 1:
                    Add(money);
                    break;
                case 2:
                    Reduction(money);
                    break;
            }
        }

        /// <summary>
        /// Shows the give panel, takes its own mask lock and registers its close button with the
        /// input manager.
        /// </summary>
        private void OpenGivePage()
        {
            GivePanel.gameObject.SetActive(true);
            // This lock is separate from the main backpack lock and is released only in
            // CloseGivePage. Any other way of closing the panel leaves it locked.
            SSWYUIMask.Instance.Lock("BackPackMediatorgive", 30);

            RALREVANInputMng.instance.Add(Give_CloseBtn.gameObject, CloseGivePage);
        }
        /// <summary>
        /// 关闭赠送界面面的关闭按钮
        /// </summary>
        /// <param name="go"></param>
        public void CloseGivePage(GameObject go)
        {
            // Closes the popup list as well, so no dropdown stays open over the hidden panel, and
            // releases the give lock taken in OpenGivePage.
            GivePanel.gameObject.SetActive(false);
            FriendsList.CloseSelf();
            SSWYUIMask.Instance.UnLock("BackPackMediatorgive");
        }

        /// <summary>
        /// 缓存赠送好友的名字
        /// </summary>
        /// <param name="username">赠送好友的名字</param>
        public void SaveFriendInfo(string username)
        {
            // The count is taken before the duplicate check. It picks the PlayerPrefs slot for the
            // new name.
            int listcount = _accounts.Count;

            // Names already in the cache are not saved again and do not move in the order, and
            // FriendsList.value stays unchanged.
            foreach (string name in _accounts)
            {
                if (username == name)
                {
                    return;
                }
            }

            // PlayerPrefs keys are made from the player's nick: nick + "friendslist" + i holds the
            // names and nick + "friendscount" holds the count. Example: with two names cached, a
            // new one goes to slot 2 and the count becomes 3.
            RALREVANPlayerPController mRALREVANPlayerPController =
                GameFacade.Instance.RetrieveProxy("PlayerProxy")
                    as RALREVANPlayerPController;
            //如果当前的赠送记录缓存大于等于最大化好友列表ID缓存数量
            if (listcount >= friendnum)
            {
                //去掉最早的一个赠送记录，所有记录依次前移一位，添加上新的好友赠送纪录
                FriendReSorting(username);
            }
            else
            {
                //赠送的好友信息都会写入玩家账号对应的文件
                PlayerPrefs.SetString(mRALREVANPlayerPController.MyInfo.Nick + "friendslist" + listcount, username);
                listcount++;
                PlayerPrefs.SetInt(mRALREVANPlayerPController.MyInfo.Nick + "friendscount", listcount);
                //同时也会更新赠送好友列表的记录数
                _accounts.Add(username);
            }

            // Writes the changed PlayerPrefs to disk on both paths before the popup is updated.
            PlayerPrefs.Save();
            // The new name becomes the popup value, so InitFriendsPage keeps it selected next
            // time.
            FriendsList.value = username;
        }
        /// <summary>
        /// 将之前缓存过的记录赋值到赠送记录  创建以玩家账号为键值  赠送记录为对应值得键值对
        /// </summary>
        void GetFriendInfo()
        {
            // Reads the stored count, then each name slot. GetString gets the last name read as
            // its default, so a missing slot repeats the name before it.
            int countvalue = 0;
            RALREVANPlayerPController mRALREVANPlayerPController = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
            //根据每个账号对应的缓存记录数
            if (PlayerPrefs.HasKey(mRALREVANPlayerPController.MyInfo.Nick + "friendscount"))
            {
                countvalue = PlayerPrefs.GetInt(mRALREVANPlayerPController.MyInfo.Nick + "friendscount");
            }
            // A zero or missing count leaves _accounts as it is, so names cached earlier in
            // this session stay in the list.
            if (countvalue != 0)
            {
                _accounts.Clear();
                string _names = string.Empty;

                for (int i = 0; i < countvalue; i++)
                {
                    _names = PlayerPrefs.GetString(mRALREVANPlayerPController.MyInfo.Nick + "friendslist" + i, _names);
                    _accounts.Add(_names);
                }
            }
        }
        /// <summary>
        /// 每次点击赠送后 计算按钮灰色状态
        /// </summary>
        private void InitDekaron()
        {
            //用于显示赠送界面 "+" 或者 "-" 按钮 是否为灰色的关联条件
            int MinQuantity = int.Parse(RALREVANBackPackPController._dekaron.MinQuantity);
            int ItemNumber = int.Parse(RALREVANBackPackPController._dekaron.ItemNumber);
            //默认情况下"+"和"-"都为灰色
            Give_Reductionbtn.GetComponent<UISprite>().spriteName = "减号按下灰";
            Give_Reductionbtn.GetComponent<Collider>().enabled = false;
            Give_Add.GetComponent<UISprite>().spriteName = "加号按下灰";
            Give_Add.GetComponent<Collider>().enabled = false;

            if (MinQuantity >= ItemNumber)
            {
                //当最小赠送数大于等于持有数量时，"-"和"+"都保持灰色
                Give_Reductionbtn.GetComponent<UISprite>().spriteName = "减号按下灰";
                Give_Reductionbtn.GetComponent<Collider>().enabled = false;
            }
            else if (MinQuantity == 1)
            {
                //赠送的最少数量为1时，默认境况下，"+"显示为正常，"-"赠送为灰色，所以点击事件需要开启，
                Give_Add.GetComponent<UISprite>().spriteName = "加号正常";
                Give_Add.GetComponent<Collider>().enabled = true;
            }
            else
            {
                if (ItemNumber / MinQuantity != 1)
                {
                    //赠送的最少数量为大于1时，如果 当前拥有的商品数量除以最小赠送数 不为1时（为1时表示玩家只持有该商品的赠送数，无法在点击赠送按钮），
                    //赠送按钮可以点击
                    Give_Add.GetComponent<UISprite>().spriteName = "加号正常";
                    Give_Add.GetComponent<Collider>().enabled = true;
                }
            }
        }
        /// <summary>
        /// 好友赠送记录达到上限的时候，则优先将第一个好友ID移除，后续的ID依次向前移
        /// </summary>
        /// <param name="name"></param>
        void FriendReSorting(string name)
        {
            //记录每个账号的名字
            RALREVANPlayerPController mRALREVANPlayerPController =
                    GameFacade.Instance.RetrieveProxy("PlayerProxy")
                        as RALREVANPlayerPController;
            List<string> mlist = new List<string>();
            //给上一层的好友列表重新赋值
            for (int i = 1; i < _accounts.Count; i++)
            {
                mlist.Add(_accounts[i]);
                PlayerPrefs.SetString(mRALREVANPlayerPController.MyInfo.Nick + "friendslist" + (i - 1), _accounts[i]);
            }
            //缓存记录的第一个好友被第二个好友顶掉，新添加的好友放在最后一位。
            PlayerPrefs.SetString(mRALREVANPlayerPController.MyInfo.Nick + "friendslist" + (friendnum - 1), name);

            mlist.Add(name);
            // A new list takes the place of _accounts instead of changing it, so a reference taken
            // earlier through accounts keeps the old names.
            _accounts = mlist;
        }

        #endregion

    }
}
