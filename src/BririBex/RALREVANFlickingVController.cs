/*
 * Drives a prize screen with three pages (a receive page with a progress bar, a purchase page with
 * quantity selection, and an activity-ended page) plus a player info strip, all filled from the
 * shared RALREVANFlickingPController.supermarket record. Prog_InitView finds every widget by path
 * and connects button clicks to handlers that call the public back, close, receive, subimt and
 * getverification callbacks. It also registers the pages in _panel so that SetPanelShow shows one
 * page at a time. The InitUI methods and the + and - handlers use the Transforms cached there, so
 * Prog_InitView must run first. On the purchase page the + and - handlers keep the quantity label,
 * the total price and supermarket.BuyPrizeNum in step within 1 and the stock count, and submit
 * sends that quantity. After a purchase succeeds or a verification code is requested, SetTime runs
 * a 300-second countdown from Main.updateEvent and then swaps the sent-code state back to the send
 * button.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BririBex
{
    public class RALREVANFlickingVController : RALREVANViewBase
    {
        /// <summary>
        /// Remembers a ShowUI call made while _view is still null, so that Prog_InitView can
        /// activate the view once it exists.
        /// </summary>
        bool _isShow = false;

        public delegate void ScanningEvent();
        public event ScanningEvent scanning;
        /// <summary>
        /// These callbacks are raised by the click handlers below, and each handler checks for null
        /// first, so a callback left unassigned makes its click do nothing.
        /// </summary>
        public System.Action back;
        public System.Action close;
        /// <summary>
        /// Called on submit with the supermarket ID, the prize ID and the chosen quantity, in that
        /// order, all as strings.
        /// </summary>
        public System.Action<string, string, string> subimt;
        public System.Action receive;
        public System.Action getverification;

        /// <summary>
        /// Seconds elapsed in the verification-code countdown; SetTime counts it up past 300, and
        /// InitRetrievePanel and GetverCodecountdown reset it to 0.
        /// </summary>
        private float timer = 0.0f;//记录时间
        /// <summary>
        /// Gates SetTime: while this is false, per-frame calls do nothing and timer keeps its
        /// value.
        /// </summary>
        private bool timerstart = false;
        /// <summary>
        /// Maps a page name to its root Transform, and SetPanelShow activates the matching entry
        /// and deactivates the rest. MyIonfPage is never added, so page switches leave it as it is.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, Transform> _panel = new Dictionary<string, Transform>();
        private Transform FlickingReceivePage;
        private Transform FlickingPage;

        private Transform EndActivityPage;

        private Transform MyIonfPage;
        
        private Transform FR_BackOff;
        private Transform FR_Close;
        private Transform FR_ProgressBar;
        private Transform FR_Goods;
        private Transform FR_Receive;


        private Transform F_BackOff;
        private Transform F_Close;
        private Transform F_Add;
        private Transform F_Reduction;
        private Transform F_Submit;
        private Transform F_Goods;
        private Transform F_num;

        /// <summary>
        /// T is the clickable send button; F is the sent state, whose text child SetTime rewrites
        /// with the remaining seconds.
        /// </summary>
        private Transform F_GetverCodeT;
        private Transform F_GetverCodeF;
        private Transform E_BackOff;
        private Transform E_Close;
        /// <summary>
        /// Placeholder assigned to the goods icons before the web texture load starts;
        /// Resources.Load yields null if the asset is missing.
        /// </summary>
        private Texture2D loading;

        public RALREVANFlickingVController(SSWYUIAsset asset)
        : base(asset)
        {

        }

        /// <summary>
        /// 初始化界面
        /// </summary>
        protected override void Prog_InitView()
        {
            base.Prog_InitView();
            // Cleared first because Dictionary.Add throws on a key that is already present, which
            // a repeat call would otherwise hit.
            _panel.Clear();

            #region  领取页面

            // Transform.Find returns null for a missing path, so each lookup below that is
            // followed by .gameObject throws if the prefab layout no longer matches these paths.
            FlickingReceivePage = _view.transform.Find("FlickinglPanel/FlickingReceivePage");

            _panel.Add("FlickingReceivePage", FlickingReceivePage);

            // BackOff on all three pages goes to BackOfFlickingCode and Close goes to
            // CloseFlicking, so every page raises the same back and close callbacks.
            FR_BackOff = _view.transform.Find("FlickinglPanel/FlickingReceivePage/TopBorder/BackOff");//返回
            UIEventListener.Get(FR_BackOff.gameObject).onClick += BackOfFlickingCode;

            FR_Close = _view.transform.Find("FlickinglPanel/FlickingReceivePage/TopBorder/Close");//关闭
            UIEventListener.Get(FR_Close.gameObject).onClick += CloseFlicking;

            FR_ProgressBar = _view.transform.Find("FlickinglPanel/FlickingReceivePage/ProgressBar");
            FR_Receive = _view.transform.Find("FlickinglPanel/FlickingReceivePage/Goods/Receive");//领取
            UIEventListener.Get(FR_Receive.gameObject).onClick += ReceiveEventBtn;
            FR_Goods = _view.transform.Find("FlickinglPanel/FlickingReceivePage/Goods");//仓库
            #endregion
            //抢购页面
            FlickingPage = _view.transform.Find("FlickinglPanel/FlickingPage");
            _panel.Add("FlickingPage", FlickingPage);
            F_BackOff = _view.transform.Find("FlickinglPanel/FlickingPage/TopBorder/BackOff");//返回
            UIEventListener.Get(F_BackOff.gameObject).onClick += BackOfFlickingCode;
            F_Close = _view.transform.Find("FlickinglPanel/FlickingPage/TopBorder/Close");//关闭
            UIEventListener.Get(F_Close.gameObject).onClick += CloseFlicking;

            F_Add = _view.transform.Find("FlickinglPanel/FlickingPage/Goods/Change/InputNum/Add");//+数量
            UIEventListener.Get(F_Add.gameObject).onClick += FlickingAddBtnEvent;
            F_Reduction = _view.transform.Find("FlickinglPanel/FlickingPage/Goods/Change/InputNum/Reduction");//-数量
            UIEventListener.Get(F_Reduction.gameObject).onClick += FlickingReductionBtnEvent;
            F_Submit = _view.transform.Find("FlickinglPanel/FlickingPage/Goods/Submit");//提交兑换
            F_Submit.gameObject.SetActive(true);
            UIEventListener.Get(F_Submit.gameObject).onClick += SubmitEventBtn;
            F_Goods = _view.transform.Find("FlickinglPanel/FlickingPage/Goods");
            F_num = _view.transform.Find("FlickinglPanel/FlickingPage/Goods/Change/InputNum/numbk/num");

            F_GetverCodeT = _view.transform.Find("FlickinglPanel/FlickingPage/Goods/GetverCodeT");//可发送验证码
            UIEventListener.Get(F_GetverCodeT.gameObject).onClick += GetverCodeEvent;
            // Both verification-code buttons start hidden; RefreshSuccess, GetverCodecountdown and
            // InitRetrievePanel later decide which of the two is shown.
            F_GetverCodeT.gameObject.SetActive(false);

            F_GetverCodeF = _view.transform.Find("FlickinglPanel/FlickingPage/Goods/GetverCodeF");//已发送验证码
            F_GetverCodeF.gameObject.SetActive(false);

            EndActivityPage = _view.transform.Find("FlickinglPanel/EndActivityPage");//活动结束

            E_BackOff = _view.transform.Find("FlickinglPanel/EndActivityPage/TopBorder/BackOff");//返回
            UIEventListener.Get(E_BackOff.gameObject).onClick += BackOfFlickingCode;

            E_Close = _view.transform.Find("FlickinglPanel/EndActivityPage/TopBorder/Close");//关闭
            UIEventListener.Get(E_Close.gameObject).onClick += CloseFlicking;

            _panel.Add("EndActivityPage", EndActivityPage);

            MyIonfPage = _view.transform.Find("FlickinglPanel/MyIonfPage");
            loading = Resources.Load("load/loading") as Texture2D;
            // ShowUI may have run before the view existed. In that case the request is saved
            // in _isShow and applied here.
            if (_isShow)
            {
                _view.SetActive(true);
            }
            // Subscribes the per-frame countdown. Each call here adds another subscription, and
            // DectroyUpdateEvent removes one.
            Main.updateEvent += SetTime;
        }
        /// <summary>
        ///  删除轮询
        /// </summary>
        public void DectroyUpdateEvent()
        {
            Main.updateEvent -= SetTime;
        }
        #region 操作事件
        public void ShowUI()
        {
            // When the view isn't built yet, this only records the request to show.
            // InitMyInfoPanel still runs straight after and needs MyIonfPage to be set.
            if (_view == null)
            {
                _isShow = true;
            }
            else
            {
                _view.SetActive(true);
            }
            InitMyInfoPanel();
        }

        void ScanningBtnEvent(GameObject go)
        {
            if (scanning != null)
                scanning();
        }
        /// <summary>
        /// 初始化个人信息
        /// </summary>
        public void InitMyInfoPanel()
        {
            // The proxy fetched by name is cast with as, so an object of another type leaves
            // playerProxy null and the next line throws.
            RALREVANPlayerPController playerProxy = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
            MyIonfPage.Find("TopBorder/ID/text").GetComponent<UILabel>().text = playerProxy.MyInfo.Nick;
            // The balance is grouped by FN, so 1234567 shows as 1,234,567.
            MyIonfPage.Find("TopBorder/haveprice/text").GetComponent<UILabel>().text = FN(playerProxy.MyInfo.PangXie.ToString());
        }

        /// <summary>
        ///  显示兑换对话框
        /// </summary>
        public void InitUIExChange()
        {
            RALREVANInputMng.instance.Add(F_BackOff.gameObject, BackOfFlickingCode);//添加这个界面的返回事件

            SetPanelShow("FlickingPage");
            string pic_suffix = string.Empty; ;
            int PrizeIconVer = 0;

            // The characters from index 2 onward must parse as an int and become the icon version
            // passed to the loader, so "1_7" gives 7. A string of two or fewer characters leaves
            // the version at 0, and an empty string makes Substring(0, 1) below throw.
            string PrizeIconVerstr = RALREVANFlickingPController.supermarket.PrizeIconVer;
            if (PrizeIconVerstr.Length > 2)
            {
                PrizeIconVer = int.Parse(PrizeIconVerstr.Remove(0, 2));
            }
            if (PrizeIconVerstr.Substring(0, 1) == "0")
            {
                pic_suffix = ".jpg";
            }
            else if (PrizeIconVerstr.Substring(0, 1) == "1")
            {
                pic_suffix = ".png";
            }

            F_Goods.Find("icon").GetComponent<UITexture>().mainTexture = loading;//设置默认图片

            //加载商品图片
            RALREVANLoadWebTexture.Instance.LoadTexture2D(F_Goods.Find("icon").gameObject,
                RALREVANEntry.getIconPath + "/" + "jpImg" + "/" + RALREVANFlickingPController.supermarket.PrizeID + "/" + "taskicon" + ".png", PrizeIconVer);
            F_Goods.Find("name").GetComponent<UILabel>().text = RALREVANFlickingPController.supermarket.PrizeName;
            // The unit price is grouped by FN here, but the + and - handlers later overwrite this
            // label with an ungrouped product.
            F_Goods.Find("totalprice").Find("text").GetComponent<UILabel>().text = FN(RALREVANFlickingPController.supermarket.PrizeValue);
            F_Goods.Find("inventory").Find("text").GetComponent<UILabel>().text = RALREVANFlickingPController.supermarket.PrizeInventory;
            // SalesTimer is a count of minutes, which ChangeTheMinutesToDay turns into day, hour
            // and minute text.
            F_Goods.Find("Change").Find("overdue").Find("text").GetComponent<UILabel>().text = ChangeTheMinutesToDay(RALREVANFlickingPController.supermarket.SalesTimer);
            // The quantity restarts at 1 in both labels and in BuyPrizeNum, which the submit
            // handler sends, so a value left from an earlier visit is not reused.
            F_Goods.Find("num").Find("text").GetComponent<UILabel>().text = "1";
            F_num.GetComponent<UILabel>().text = "1";
            RALREVANFlickingPController.supermarket.BuyPrizeNum = "1";
            F_Goods.Find("SuccessfulTip").gameObject.SetActive(false);
            F_Goods.Find("Change").gameObject.SetActive(true);
            F_Submit.gameObject.SetActive(true);

            // A value of zero or less clears the tip and enables submit, + and -. A positive value
            // such as 90 appears in the tip as 1小时30分钟, and the buttons are greyed and disabled.
            int time = int.Parse(RALREVANFlickingPController.supermarket.RemainingTimer);

            if (time <= 0)
            {
                F_Goods.Find("Change").Find("tips").GetComponent<UILabel>().text = string.Empty;
                F_Submit.GetComponent<UISprite>().spriteName = "绿钮";
                F_Reduction.GetComponent<UISprite>().spriteName = "-";
                F_Add.GetComponent<UISprite>().spriteName = "+";
                Setlimit(true);
            }
            else
            {
                F_Goods.Find("Change").Find("tips").GetComponent<UILabel>().text = "[777777]本商品还有 "
                + "[ff6611]" + ChangeTheMinutesToDay(time.ToString())
                + "[-]" + "可兑换 [ff6611]" + "[-]";
                F_Submit.GetComponent<UISprite>().spriteName = "灰钮";
                F_Add.GetComponent<UISprite>().spriteName = "+灰";
                F_Reduction.GetComponent<UISprite>().spriteName = "-灰";
                Setlimit(false);
            }
            //设置+-是否能使用
            if (int.Parse(RALREVANFlickingPController.supermarket.PrizeInventory) <= 1)
            {
                // With a stock of 1 or less the quantity cannot rise above its starting 1, so + is
                // greyed and its collider turned off even when Setlimit enabled it.
                F_Add.GetComponent<UISprite>().spriteName = "+灰";
                F_Add.GetComponent<BoxCollider>().enabled = false;
            }
            // The quantity starts at 1, so - always starts disabled, whatever Setlimit set.
            F_Reduction.GetComponent<UISprite>().spriteName = "-灰";
            F_Reduction.GetComponent<BoxCollider>().enabled = false;
        }
        /// <summary>
        /// 设置按钮 是否能点击
        /// </summary>
        /// <param name="b"></param>
        void Setlimit(bool b)
        {
            // Only the colliders are switched here, which turns clicks on or off; the callers set
            // the sprite names.
            F_Submit.GetComponent<Collider>().enabled = b;
            F_Add.GetComponent<Collider>().enabled = b;
            F_Reduction.GetComponent<Collider>().enabled = b;
        }
        /// <summary>
        /// 领取界面
        /// </summary>
        public void InitUIPickTask()
        {
            RALREVANInputMng.instance.Add(FR_BackOff.gameObject, BackOfFlickingCode);//添加这个界面的返回事件
            SetPanelShow("FlickingReceivePage");
            FR_Goods.Find("icon").GetComponent<UITexture>().mainTexture = loading;//设置默认图片

            //加载商品图片
            RALREVANLoadWebTexture.Instance.LoadTexture2D(FR_Goods.Find("icon").gameObject,
                RALREVANEntry.getIconPath + "/" + "taskImg" + "/" + RALREVANFlickingPController.supermarket.PrizeIconVer + ".png", 1);
            FR_Goods.Find("name").GetComponent<UILabel>().text = RALREVANFlickingPController.supermarket.PrizeName;
            FR_Goods.Find("totalprice").Find("text").GetComponent<UILabel>().text = FN(RALREVANFlickingPController.supermarket.PrizeValue);
            FR_Goods.Find("Change").Find("inventory").Find("text").GetComponent<UILabel>().text = RALREVANFlickingPController.supermarket.PrizeInventory;
            FR_Goods.Find("Change").Find("overdue").Find("text").GetComponent<UILabel>().text = ChangeTheMinutesToDay(RALREVANFlickingPController.supermarket.SalesTimer);

            // HaveValue divided by PrizeValue gives the fill fraction, so 250 of 1000 is 0.25 and
            // the label reads 25%. float.Parse throws on a non-numeric string, and a PrizeValue of
            // 0 makes the ratio non-finite.
            float molecular = float.Parse(RALREVANFlickingPController.supermarket.HaveValue);
            float denominator = float.Parse(RALREVANFlickingPController.supermarket.PrizeValue);
            SetProgressBar(FR_ProgressBar.GetComponent<UIProgressBar>(), molecular, denominator);
            float tag = ((molecular / denominator) * 100);
            // The int cast truncates, so 99.9 percent shows as 99%.
            FR_ProgressBar.Find("text").GetComponent<UILabel>().text = ((int)tag).ToString() + "%";
        }

        /// <summary>
        /// 活动结束
        /// </summary>
        public void InitUIEndActivity()
        {
            // Removes and re-adds the click handler, so the button keeps exactly one and a click
            // calls back once.
            UIEventListener.Get(E_BackOff.gameObject).onClick -= BackOfFlickingCode;
            UIEventListener.Get(E_BackOff.gameObject).onClick += BackOfFlickingCode;
            SetPanelShow("EndActivityPage");
            FR_Goods.Find("name").GetComponent<UILabel>().text = RALREVANFlickingPController.supermarket.PrizeName;
            FR_Goods.Find("totalprice").Find("text").GetComponent<UILabel>().text = RALREVANFlickingPController.supermarket.PrizeValue;
            FR_Goods.Find("Change").Find("inventory").Find("text").GetComponent<UILabel>().text = RALREVANFlickingPController.supermarket.PrizeInventory;
        }

        /// <summary>
        /// 设置进度条
        /// </summary>
        /// <param name="pbar"></param>
        /// <param name="molecular"></param>
        /// <param name="denominator"></param>
        void SetProgressBar(UIProgressBar pbar, float molecular, float denominator)
        {
            pbar.value = molecular / denominator;
        }
        /// <summary>
        /// 返回按钮事件
        /// </summary>
        /// <param name="go"></param>
        void BackOfFlickingCode(GameObject go)
        {
            if (back != null)
                back();
        }
        /// <summary>
        /// 关闭按钮
        /// </summary>
        /// <param name="go"></param>
        void CloseFlicking(GameObject go)
        {
            if (close != null)
            {
                close();
            }
        }

        /// <summary>
        /// 领取按钮
        /// </summary>
        /// <param name="go"></param>
        void ReceiveEventBtn(GameObject go)
        {
            if (receive != null)
            {
                receive();
            }
        }
        /// <summary>
        /// 兑换按钮
        /// </summary>
        /// <param name="go"></param>
        void SubmitEventBtn(GameObject go)
        {
            if (subimt != null)
            {
                // BuyPrizeNum is the quantity that the + and - handlers keep in step and that
                // InitUIExChange resets to 1.
                subimt(RALREVANFlickingPController.supermarket.SupermarketID,
                            RALREVANFlickingPController.supermarket.PrizeID,
                            RALREVANFlickingPController.supermarket.BuyPrizeNum);
            }
        }
        /// <summary>
        /// 刷新成功界面
        /// </summary>
        public void RefreshSuccess()
        {
            RALREVANPlayerPController playerProxy = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
            // Replaces the purchase controls with the success tip and shows the sent-code state,
            // whose countdown starts when timerstart is set at the end.
            F_Goods.Find("SuccessfulTip").gameObject.SetActive(true);
            F_Goods.Find("Change").gameObject.SetActive(false);
            F_Submit.gameObject.SetActive(false);
            F_GetverCodeT.gameObject.SetActive(false);
            F_GetverCodeF.gameObject.SetActive(true);
            F_Submit.Find("text").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("140014");//抢购成功

            // The stock and the balance are read again from the shared records, so the labels show
            // their current values.
            F_Goods.Find("inventory/text").GetComponent<UILabel>().text = RALREVANFlickingPController.supermarket.PrizeInventory;
            MyIonfPage.Find("TopBorder/haveprice/text").GetComponent<UILabel>().text = FN(playerProxy.MyInfo.PangXie.ToString());
            // timer is not reset here, so the countdown carries on from its current value. That
            // value is 0 at construction and after InitRetrievePanel or GetverCodecountdown.
            timerstart = true;
        }
        /// <summary>
        /// 显示当前面板
        /// </summary>
        /// <param name="panelname">面板名称</param>
        public void SetPanelShow(string panelname)
        {
            // A name that matches no key hides every page, because only an exact match is
            // activated.
            foreach (var item in _panel)
            {
                if (item.Key == panelname)
                {
                    item.Value.gameObject.SetActive(true);
                }
                else
                {
                    item.Value.gameObject.SetActive(false);
                }
            }
        }
        /// <summary>
        /// + 按钮
        /// </summary>
        /// <param name="go"></param>
        void FlickingAddBtnEvent(GameObject go)
        {
            // The current quantity is read back from the label, which InitUIExChange sets to 1, so
            // the label and BuyPrizeNum must change together.
            int value = int.Parse(F_num.GetComponent<UILabel>().text);

            //设置抢购数量
            if (int.Parse(RALREVANFlickingPController.supermarket.PrizeInventory) > value)
            {
                // The quantity rises only while it is below the stock; with a stock of 3 it goes 1
                // to 2 to 3, and the check below then greys +.
                value++;
                F_num.GetComponent<UILabel>().text = value.ToString();
                // The total is the quantity times the unit price, so 2 times 150 shows 300. It is
                // written without FN grouping, and PrizeValue must parse as an int here.
                F_Goods.Find("totalprice").Find("text").GetComponent<UILabel>().text
                 = (value * int.Parse(RALREVANFlickingPController.supermarket.PrizeValue)).ToString();
                F_Goods.Find("num").Find("text").GetComponent<UILabel>().text = value.ToString();
                RALREVANFlickingPController.supermarket.BuyPrizeNum = value.ToString();
                F_Reduction.GetComponent<UISprite>().spriteName = "-";
                F_Reduction.GetComponent<BoxCollider>().enabled = true;
            }
            // This check runs even when no increment happened, so a click at the limit only
            // applies the disabled state again.
            if (value == int.Parse(RALREVANFlickingPController.supermarket.PrizeInventory))
            {
                F_Add.GetComponent<UISprite>().spriteName = "+灰";
                F_Add.GetComponent<BoxCollider>().enabled = false;
            }
        }
        /// <summary>
        /// - 按钮
        /// </summary>
        /// <param name="go"></param>
        void FlickingReductionBtnEvent(GameObject go)
        {
            int value = int.Parse(F_num.GetComponent<UILabel>().text);
            // The floor is 1; a click at 1 skips the decrement and only applies the greyed,
            // disabled state of - again.
            if (value > 1)
            {
                value--;
                F_num.GetComponent<UILabel>().text = value.ToString();
                F_Goods.Find("totalprice").Find("text").GetComponent<UILabel>().text
                    = (value * int.Parse(RALREVANFlickingPController.supermarket.PrizeValue)).ToString();
                F_Goods.Find("num").Find("text").GetComponent<UILabel>().text = value.ToString();
                RALREVANFlickingPController.supermarket.BuyPrizeNum = value.ToString();
                F_Add.GetComponent<UISprite>().spriteName = "+";
                F_Add.GetComponent<BoxCollider>().enabled = true;
            }
            if (value == 1)
            {
                F_Reduction.GetComponent<UISprite>().spriteName = "-灰";
                F_Reduction.GetComponent<BoxCollider>().enabled = false;
            }
        }
        /// <summary>
        /// 设置倒计时已经发送按钮可使用
        /// </summary>
        void InitRetrievePanel()
        {
            // Called when the countdown has run out: it shows the send button again, hides the
            // sent state and resets timer for the next run.
            F_GetverCodeT.gameObject.SetActive(true);
            F_GetverCodeF.gameObject.SetActive(false);
            timer = 0;
        }
        /// <summary>
        /// 计时回调
        /// </summary>
        void SetTime()
        {
            if (timerstart)
            {
                // The timer only moves while Main.updateEvent calls this method. Removing that
                // subscription in DectroyUpdateEvent freezes the countdown wherever it
                // stopped.
                if (timer <= 300f)
                {
                    // After 12.7 seconds, timer truncates to 12 and the label reads 288秒后重新发送,
                    // counting down to 0.
                    timer += Time.deltaTime;
                    int time = 300 - (int)timer;
                    F_GetverCodeF.Find("text").GetComponent<UILabel>().text = time.ToString() + "秒后重新发送";
                }
                else
                {
                    // Once timer passes 300, the next frame restores the send button and stops the
                    // countdown.
                    InitRetrievePanel();
                    timerstart = false;
                }
            }
        }
        /// <summary>
        /// 获取验证码回调
        /// </summary>
        /// <param name="go"></param>
        void GetverCodeEvent(GameObject go)
        {
            if (getverification != null)
            {
                getverification();
            }
        }

        /// <summary>
        /// 发送倒计时
        /// </summary>
        public void GetverCodecountdown()
        {
            // Starts a new 300-second countdown from 0 and shows the sent state; SetTime then
            // updates its label every frame.
            F_GetverCodeT.gameObject.SetActive(false);
            F_GetverCodeF.gameObject.SetActive(true);
            timer = 0;
            timerstart = true;
        }

        #endregion
        /// <summary>
        /// 这个数值分转换为时间
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        string ChangeTheMinutesToDay(string str)
        {
            int day = 0;
            int Hours = 0;
            int minutes = 0;
            int tag = 0;
            tag = int.Parse(str);

            // Splits a count of minutes into parts; 1530 gives 1 day, then 90 minutes left, which
            // is 1 hour and 30 minutes.
            day = tag / (24 * 60);

            Hours = (tag - (day * 24 * 60)) / 60;

            minutes = tag - (day * 24 * 60) - (Hours * 60);

            str = string.Empty;

            // At most two non-zero units are shown, picked in this order, so 1530 yields 1天1小时 and
            // the 30 minutes are dropped, while 0 yields an empty string. Integer division
            // truncates toward zero, so -90 gives -1小时-30分钟.
            if (day != 0 && Hours != 0)
                str = day + "天" + Hours + "小时";
            else if (day != 0 && minutes != 0)
                str = day + "天" + minutes + "分钟";
            else if (Hours != 0 && minutes != 0)
                str = Hours + "小时" + minutes + "分钟";
            else if (day != 0)
                str = day + "天";
            else if (Hours != 0)
                str = Hours + "小时";
            else if (minutes != 0)
                str = minutes + "分钟";
            return str;
        }
        /// <summary>
        /// 转换数字为千分位格式
        /// 123,456,789
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        string FN(string num)
        {
            string _num = string.Empty;
            //匹配
            System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(@"(\d+?)(\d{3})*(\.\d+|$)");
            System.Text.RegularExpressions.Match mth = reg.Match(num);
            _num += mth.Groups[1].Value;
            // Groups[2].Captures holds every repetition of the three-digit group, not only the
            // last, so each block gets its own comma.
            for (int i = 0; i < mth.Groups[2].Captures.Count; i++)
            {
                _num += "," + mth.Groups[2].Captures[i].Value;
            }
            // Regex.Match returns the first match anywhere in the string, so a leading sign or
            // other non-digit prefix is dropped and -1234 becomes 1,234. Input with no match
            // returns an empty string.
            _num += mth.Groups[3].Value;

            return _num.ToString();
        }

        void BaseInitView()
        {
            // Runs only the base initialization, without this class's lookups, click handlers or
            // _panel setup.
            base.Prog_InitView();
        }
    }
}
