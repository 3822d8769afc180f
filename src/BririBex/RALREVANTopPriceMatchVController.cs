/*
 * Runs the prize-match screen. It builds the match list from the current match room, opens one
 * match's sign-up page with its award table and start countdown, and passes button presses on to
 * the room, the mediator or alert notifications. ShowSignUp sets the current match id and match
 * object, and the sign-up button, the ticket dialog, the retire prompt and the recharge message
 * read them back later. Two handlers are attached to Main.updateEvent. The clock handler lives
 * from Prog_InitView until DectroyUpdateEvent. The match countdown is added in ShowSignUp and
 * removed by HideUI, or by itself once the start time has passed. Prog_InitView must run before
 * any other view method, because each of them reads child objects that it caches.
 */
namespace BririBex
{
    using ElteNo.CBase;
    using ElteNo.GameHall;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Text;
    using UnityEngine;
    using XLua;

    /// <summary>
    /// View half of the prize-match screen. It switches between the match list, one match's sign-up
    /// page, the advert banner, the description popup and the ticket-code dialog. Work that needs
    /// the server or other screens goes through the mediator set in SetMediator.
    /// </summary>
    [Hotfix]
    public class RALREVANTopPriceMatchVController : RALREVANViewBase
    {
        /// <summary>
        /// Set by SetMediator and null until then. StartMatch, ShowRecharge, ShowMatchDescription
        /// and SignUpLock all go through it, so SetMediator must be called before those buttons can
        /// be pressed.
        /// </summary>
        private RALREVANTopPriceMatchMController topPriceMatchMediator;
        /// <summary>
        /// Optional delegate. When it is set, the list page's back button invokes it before the
        /// match room is closed.
        /// </summary>
        public Action Exit;
        /// <summary>
        /// Receives the current match id when the user confirms the retire prompt. When it is null,
        /// Retire does nothing.
        /// </summary>
        public Action<int> RetrieCallBack;
        /// <summary>
        /// Roots of the five panels and the shared background, found by fixed child names in
        /// Prog_InitView. HideUI switches off every direct child of the view, these included.
        /// </summary>
        private GameObject signUpList;
        private GameObject signUp;
        private GameObject advertisement;
        private GameObject details;
        private GameObject inputMatchTickets;
        private GameObject background;
        private UIGrid signUpListTable;
        private UIGrid signUpRankingListTable;
        private GameObject elementSignUpList;
        private GameObject elementSignUpRankingList;
        private UITableData signUpListTableData;
        private UITableData signUpRankingTableData;
        private UIInput uiInputTickets;
        /// <summary>
        /// startTime and signUpCount are first assigned in ShowSignUp, signUpCount before
        /// startTime. RefreshTime checks startTime for null, so it also never reaches a null
        /// signUpCount.
        /// </summary>
        private GameObject startTimeNode;
        private UILabel startTime;
        private UILabel signUpCount;
        /// <summary>
        /// currentMatchId is set at the top of ShowSignUp even when the match is missing or
        /// blocked. currentMatch is set only after those checks, so the two can refer to different
        /// matches. The sign-up, ticket and retire handlers look matches up by currentMatchId.
        /// </summary>
        private ChampMatchObj currentMatch;
        private int currentMatchId;
        /// <summary>
        /// SetBtnSignUpState uses index 0 for states 0 and 2 and index 1 for state 1.
        /// </summary>
        private string[] btnSignUpSpriteNames = new string[] { "公用-主要操作按钮-绿色-正常", "退-赛" };
        /// <summary>
        /// Index 0 is used for rows showing details or enter, and index 1 for rows already signed
        /// up.
        /// </summary>
        private string[] btnDetailSpriteNames = new string[] { "详-情", "已报名" };
        /// <summary>
        /// Filled from the underscore-separated adbann_setting in BtnDetails_CallBack. adTime is
        /// the number of seconds the advert countdown runs.
        /// </summary>
        private int adTime;
        private string adPicType = string.Empty;
        private string adPicVersion = string.Empty;

        public RALREVANTopPriceMatchVController(SSWYUIAsset asset) : base(asset)
        {
        }

        [Hotfix]
        protected override void Prog_InitView()
        {
            base.Prog_InitView();
            // Every path here is a fixed child name. If one is missing, Find returns null and
            // reading .gameObject or calling GetComponent on it throws.
            this.signUpList = this._view.transform.Find("signUpList").gameObject;
            this.signUpListTable = this.signUpList.transform.Find("list/panel/table").GetComponent<UIGrid>();
            this.elementSignUpList = this.signUpList.transform.Find("list/element").gameObject;
            // Each table pairs its grid with a row template. BindData later fills it with one row
            // per DefaultResource array.
            this.signUpListTableData = new UITableData(this.signUpListTable, this.elementSignUpList, this.signUpListTable.transform);
            this.signUp = this._view.transform.Find("signUp").gameObject;
            this.signUpRankingListTable = this.signUp.transform.Find("list/panel/table").GetComponent<UIGrid>();
            this.elementSignUpRankingList = this.signUp.transform.Find("list/element").gameObject;
            this.signUpRankingTableData = new UITableData(this.signUpRankingListTable, this.elementSignUpRankingList, this.signUpRankingListTable.transform);
            this.advertisement = this._view.transform.Find("Advertisement").gameObject;
            this.details = this._view.transform.Find("Details").gameObject;
            this.inputMatchTickets = this._view.transform.Find("InputMatchTickets").gameObject;
            this.uiInputTickets = this.inputMatchTickets.transform.Find("Input").GetComponent<UIInput>();
            this.background = this._view.transform.Find("background").gameObject;
            // Removing RefreshTime first keeps the start countdown off until a match is
            // opened in ShowSignUp. The clock label handler is attached for the life of the
            // view and detached only by DectroyUpdateEvent.
            Main.updateEvent -= new Action(this.RefreshTime);
            Main.updateEvent += new Action(this.RefreshDateTime);
        }

        [Hotfix]
        public void SetMediator(RALREVANTopPriceMatchMController mediator)
        {
            this.topPriceMatchMediator = mediator;
        }

        [Hotfix]
        public void DectroyUpdateEvent()
        {
            // Removes only the clock handler. The match countdown handler is removed in HideUI or
            // in RefreshTime.
            Main.updateEvent -= new Action(this.RefreshDateTime);
        }

        [Hotfix]
        public void DownDescriptionPic(string type, string iconid, string version)
        {
            // The loading indicator and the mask are both keyed "DownDescriptionPic".
            // ShowAdvertisement releases both under the same key on success and on failure alike.
            SSWYUILoading.Instance.Show("DownDescriptionPic");
            SSWYUIMask.Instance.Lock("DownDescriptionPic", MaskDepthEnum.LockDepth);
            // Type "0" maps to .jpg and "1" to .png. Any other type leaves the name without an
            // extension.
            string str = string.Empty;
            switch (type)
            {
                case "0":
                    str = ".jpg";
                    break;

                case "1":
                    str = ".png";
                    break;
            }
            // The texture path is the icon root plus "/hall_img/champ_match/", the id and the
            // extension. For example, id "12" with type "1" gives
            // ".../hall_img/champ_match/12.png". The version goes through int.Parse, which throws
            // on non-numeric text. The loader's int result goes to ShowAdvertisement, where 1
            // means success.
            RALREVANLoadWebTexture.Instance.LoadTexture2D(this.advertisement.transform.Find("Texture").GetComponent<UITexture>().gameObject, RALREVANEntry.getIconPath + "/hall_img/champ_match/" + iconid + str, int.Parse(version), new Action<int>(this.ShowAdvertisement), null);
        }

        [Hotfix]
        private string GetAwardDescription(int type, int val, string description)
        {
            // Type 0 shows the server's own text. Types 1 and 2 show the amount through
            // ConvertUnits plus a unit name, so type 1 with 20000 gives "2万 快乐豆". Any other type
            // shows an empty string.
            if (type == 0)
            {
                return description;
            }
            if (type == 1)
            {
                return (this.ConvertUnits(val) + " 快乐豆");
            }
            if (type == 2)
            {
                return (this.ConvertUnits(val) + " 螃蟹");
            }
            return string.Empty;
        }

        [Hotfix]
        public void HideInputTickets(GameObject g)
        {
            // Only hides the dialog. The typed text stays until ShowInputMatchTickets clears it.
            this.inputMatchTickets.SetActive(false);
        }

        [Hotfix]
        public void HideUI()
        {
            // Stops the match countdown first and then hides every direct child and the root.
            // ShowSignUpList relies on this and reactivates only the list and the background.
            Main.updateEvent -= new Action(this.RefreshTime);
            if (this._view != null)
            {
                for (int i = 0; i < this._view.transform.childCount; i++)
                {
                    this._view.transform.GetChild(i).gameObject.SetActive(false);
                }
                this._view.SetActive(false);
            }
        }

        [Hotfix]
        private string GetRankingIconName(int ranking)
        {
            // Ranks 1 to 3 map to medal sprite names. Any other rank returns an empty string, and
            // ShowSignUp uses that to hide the icon.
            if (ranking == 1)
            {
                return "第-1-名";
            }
            if (ranking == 2)
            {
                return "第-2-名";
            }
            if (ranking == 3)
            {
                return "第-3-名";
            }
            return string.Empty;
        }

        [Hotfix]
        private string GetSignUpMode(int state, int count)
        {
            string str = string.Empty;
            // Called with bm_type and bm_value. Types 0 and 1 return fixed texts. Types 2 and 3
            // put the cost through ConvertUnits, so 50000 appears as "5万". Any other type returns
            // an empty string.
            switch (state)
            {
                case 0:
                    return RALREVANTextManager.Instance.GetByID("250098");

                case 1:
                    str = RALREVANTextManager.Instance.GetByID("250106");
                    break;

                case 2:
                    return (str + RALREVANTextManager.Instance.GetByID("250099", new object[] { this.ConvertUnits(count) }));

                case 3:
                    return (str + RALREVANTextManager.Instance.GetByID("250100", new object[] { this.ConvertUnits(count) }));

                default:
                    return str;
            }
            return str;
        }

        [Hotfix]
        private string GetSignUpModeIcon(int state)
        {
            string str = string.Empty;
            // Maps bm_type to a sprite name. Type 3 takes its name from the text table, and
            // unknown types give an empty name.
            switch (state)
            {
                case 0:
                    return "免费";

                case 1:
                    str = "门票";
                    break;

                case 2:
                    return "快乐豆";

                case 3:
                    return RALREVANTextManager.Instance.GetByID("260009");

                default:
                    return str;
            }
            return str;
        }

        [Hotfix]
        private IEnumerator DelayHideAdvertisement(int second)
        {
            // Each step writes the seconds left and then waits one second. With 5, the label reads
            // 4, 3, 2, 1 and 0, and the banner hides one second after 0. A value of 0 or less
            // skips the loop and hides the banner at once.
            for (int i = 0; i < second; i++)
            {
                // If the banner object is destroyed during the countdown, input is restarted and
                // the coroutine stops, so input is not left paused.
                if (this.advertisement == null)
                {
                    RALREVANInputMng.instance.Start();
                    yield break;
                }
                this.advertisement.transform.Find("lb_count").GetComponent<UILabel>().text = (second - (i + 1)).ToString();
                yield return new WaitForSeconds(1f);
            }
            if (this.advertisement != null)
            {
                // Restarts input before hiding the banner, ending the pause begun in
                // BtnDetails_CallBack.
                RALREVANInputMng.instance.Start();
                this.advertisement.SetActive(false);
            }
        }

        public void ShowAdvertisement(int sucess)
        {
            // These keys match the ones locked in DownDescriptionPic, so both are released before
            // the result is checked.
            SSWYUILoading.Instance.Hide("DownDescriptionPic");
            SSWYUIMask.Instance.UnLock("DownDescriptionPic");
            if (sucess == 1)
            {
                this.advertisement.SetActive(true);
                this.advertisement.transform.Find("lb_count").GetComponent<UILabel>().text = this.adTime.ToString();
                // The countdown runs as a coroutine on Main.instance, starting from adTime as
                // parsed in BtnDetails_CallBack.
                Main.instance.StartCoroutine(this.DelayHideAdvertisement(this.adTime));
            }
            else
            {
                // On a failed load the banner stays hidden. Input stopped in
                // BtnDetails_CallBack is restarted here, since the countdown coroutine
                // does not run on this path.
                RALREVANInputMng.instance.Start();
                this.advertisement.SetActive(false);
            }
        }

        [Hotfix]
        private void InputTicketsSelect(GameObject g, bool state)
        {
            // Focusing the ticket field hides an earlier error message. Losing focus leaves the
            // message as it is.
            if (state)
            {
                this.inputMatchTickets.transform.Find("lb_errorTip").GetComponent<UILabel>().gameObject.SetActive(false);
            }
        }

        [Hotfix]
        public bool IsCurrentMatch(int matchid)
        {
            // Returns true only while the sign-up page is visible and the match attached to its
            // button by ShowSignUp has the given id. On the list page, or with the view hidden, it
            // returns false.
            if (this.signUp.activeSelf)
            {
                GameObject g = this.signUp.transform.Find("right/BtnSignUp").gameObject;
                object parameter = EffectButtonEvent.Get(g).parameter;
                if (parameter != null)
                {
                    ChampMatchObj obj3 = parameter as ChampMatchObj;
                    if (obj3.match_id == matchid)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        [Hotfix]
        private string MinuteToHour(int minutes)
        {
            // Exactly 60 minutes stays in minutes ("60分钟"). 90 minutes becomes 90 / 60f, giving
            // "1.5小时".
            if (minutes > 60)
            {
                return (minutes / 60f) + "小时";
            }
            return (minutes + "分钟");
        }

        [Hotfix]
        public void RefreshDateTime()
        {
            // Writes the local 24-hour time to both page headers on every frame, whichever page is
            // visible.
            DateTime now = DateTime.Now;
            this.signUp.transform.Find("background_head/time/lb_tip").GetComponent<UILabel>().text = now.ToString("HH:mm");
            this.signUpList.transform.Find("background_head/time/lb_tip").GetComponent<UILabel>().text = now.ToString("HH:mm");
        }

        [Hotfix]
        public void RefreshGold()
        {
            // Reads the bean count from the player proxy and writes it to the header gold labels
            // on both pages.
            RALREVANPlayerPController controller = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
            UILabel component = this.signUp.transform.Find("background_head/rightTop/gold/Label").GetComponent<UILabel>();
            UILabel local2 = this.signUpList.transform.Find("background_head/rightTop/gold/Label").GetComponent<UILabel>();
            Debug.Log("RefreshGold" + controller.MyInfo.MyBean);
            component.text = controller.MyInfo.MyBean.ToString();
            local2.text = controller.MyInfo.MyBean.ToString();
        }

        [Hotfix]
        private void RefreshTime()
        {
            if ((this.startTime != null) && (this.currentMatch != null))
            {
                // A negative value marks a start that has passed. DateDiff turns the raw value
                // into the countdown text.
                int startLeaveTime = this.currentMatch.GetStartLeaveTime();
                this.startTime.text = RALREVANDateConvert.DateDiff(startLeaveTime);
                // The sign-up count is re-read from currentMatch on every frame and replaces the
                // text-table wording set in ShowSignUp with a bare coloured number.
                this.signUpCount.text = this.StringToColor(this.currentMatch.bm_user_count.ToString());
                // Once the start time has passed, the countdown row is hidden and the handler
                // removes itself. It runs again only after ShowSignUp re-adds it.
                if (startLeaveTime < 0)
                {
                    this.signUp.transform.Find("right/StartTime").gameObject.SetActive(false);
                    Main.updateEvent -= new Action(this.RefreshTime);
                    return;
                }
            }
        }

        [Hotfix]
        public void ShowSignUpList()
        {
            // The view is always hidden first. If there is no current match room, it stays hidden
            // and nothing is built.
            this.HideUI();
            MatchRoom room = XDataMessage.m_GameClient.curMatchRoom;
            if (room == null)
            {
                return;
            }
            this._view.SetActive(true);
            this.signUpList.SetActive(true);
            this.background.SetActive(true);
            string title = string.Empty;
            // The header sprite depends on the room's game type. JZDFIVE and JZDFOUR leave the
            // sprite name empty, and unknown types fall back to the mahjong title.
            switch (GlobalVar.GetGameIdType(room.GetCurGameId()))
            {
                case GameId_Type.MJ:
                case GameId_Type.HHMJ:
                    title = "麻将";
                    break;

                case GameId_Type.YSMJ:
                case GameId_Type.YSMJ_MATCH:
                    title = "盐山";
                    break;

                case GameId_Type.MCMJ:
                case GameId_Type.MCMJ_MATCH:
                    title = "孟村";
                    break;

                case GameId_Type.HXMJ:
                    title = "海兴";
                    break;

                case GameId_Type.NDGMJ:
                    title = "南大港";
                    break;

                case GameId_Type.ZJMJ:
                    title = "中捷";
                    break;

                case GameId_Type.DDZ:
                    title = "斗地主";
                    break;

                case GameId_Type.JZD:
                    title = "尖子顶";
                    break;

                case GameId_Type.JZDFIVE:
                    break;

                case GameId_Type.JZDFOUR:
                    break;

                default:
                    title = "麻将";
                    break;
            }
            GameObject btnBack = this.signUpList.transform.Find("background_head/leftTop/Btnback").gameObject;
            EffectButtonEvent.SetButtonCallBack(btnBack, false, new ButtonEvent.VoidDelegatePressFinish(this.BtnBack_CallBack), false);
            UISprite titleSprite = this.signUpList.transform.Find("background_head/title").GetComponent<UISprite>();
            titleSprite.spriteName = title;
            titleSprite.MakePixelPerfect();
            GameObject btnRecharge = this.signUpList.transform.Find("background_head/rightTop/gold/BtnRecharge").gameObject;
            EffectButtonEvent.SetButtonCallBack(btnRecharge, false, new ButtonEvent.VoidDelegatePressFinish(this.BtnRecharge_CallBack), true);
            UILabel goldLabel = this.signUpList.transform.Find("background_head/rightTop/gold/Label").GetComponent<UILabel>();
            RALREVANPlayerPController controller = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
            goldLabel.text = controller.MyInfo.MyBean.ToString();
            // The back button is also registered with RALREVANInputMng against the same handler.
            RALREVANInputMng.instance.Add(btnBack, new Action<GameObject>(this.BtnBack_CallBack));
            GameObject tip = this.signUpList.transform.Find("list/lb_tip").gameObject;
            tip.SetActive(false);
            List<ChampMatchObj> matchList = room.GetChampMatchList();
            // This first tip state reflects the raw list. The check after the loop overwrites it
            // using the rows actually built.
            if (matchList == null || matchList.Count == 0)
            {
                tip.SetActive(true);
            }
            else
            {
                tip.SetActive(false);
            }
            List<DefaultResource[]> rows = new List<DefaultResource[]>();
            for (int i = 0; matchList != null && i < matchList.Count; i++)
            {
                ChampMatchObj match = matchList[i];
                // Matches whose start time has passed are left out of the list.
                if (match.GetStartLeaveTime() < 0)
                {
                    continue;
                }
                // Row slots are title, award text, countdown event, cost label, details button, id
                // label, background and mode icon. Slot 4 is filled only when bm_state is 0 or 1.
                DefaultResource[] row = new DefaultResource[8];
                row[0] = new LabelResource { uiName = "lb_title", val = match.match_name, active = true };
                row[1] = new LabelResource { uiName = "lb_description", val = "[e81f1e]【" + match.award_desc + "】[-]", active = true };
                // Binding this row runs Time_event with the match, which starts the row's start
                // countdown.
                row[2] = new EventResource { uiName = "time", rowEvent = new EventResource.RowEventDelegate(this.Time_event), parameter = match, active = true };
                // Only bean-cost (2) and type-3 matches show a cost amount, formatted by
                // ConvertUnits. Other types hide the label.
                if (match.bm_type == 3 || match.bm_type == 2)
                {
                    row[3] = new LabelResource { uiName = "signUpMode/lb_count", val = "[312e1c]" + this.ConvertUnits(match.bm_value) + "[-]", active = true };
                }
                else
                {
                    row[3] = new LabelResource { uiName = "signUpMode/lb_count", val = string.Empty, active = false };
                }
                row[7] = new SpriteResource { uiName = "signUpMode/icon", val = this.GetSignUpModeIcon(match.bm_type), isPixelPerfect = true, active = true };
                // A set_to_top value above 0 gives the row the alternate background sprite.
                if (match.set_to_top > 0)
                {
                    row[6] = new SpriteResource { uiName = "bg", val = "条目-底1", active = true };
                }
                else
                {
                    row[6] = new SpriteResource { uiName = "bg", val = "条目-底", active = true };
                }
                // The label text picked here decides what BtnDetails_CallBack does. "进入" starts
                // the match, and any other label opens the match.
                if (match.bm_state == 0)
                {
                    row[4] = this.CreateDetailsButton(this.btnDetailSpriteNames[0], "详情");
                }
                else if (match.bm_state == 1)
                {
                    if (match.GetStartLeaveTime() < 0)
                    {
                        row[4] = this.CreateDetailsButton(this.btnDetailSpriteNames[0], "进入");
                    }
                    else
                    {
                        row[4] = this.CreateDetailsButton(this.btnDetailSpriteNames[1], "已报名");
                    }
                }
                // Holds the match id as text. BtnDetails_CallBack finds this label as a sibling of
                // the pressed button and parses it back.
                row[5] = new LabelResource { uiName = "lb_id", val = match.match_id.ToString() };
                rows.Add(row);
            }
            // All matches being filtered out also shows the empty-list tip. For example, a list
            // whose every match has started ends with no rows.
            if (rows.Count == 0)
            {
                tip.SetActive(true);
            }
            else
            {
                tip.SetActive(false);
            }
            this.signUpListTableData.BindData(rows);
        }

        private ButtonResource CreateDetailsButton(string spriteName, string text)
        {
            // Every details button shares BtnDetails_CallBack, which tells the actions apart only
            // by btnTextValue.
            return new ButtonResource
            {
                uiName = "BtnDetails",
                defaultButton = false,
                isHuXi = true,
                btnSpriteUiName = "BtnDetails",
                btnSpriteValue = spriteName,
                btnTextUiName = "Label",
                btnTextValue = text,
                callBack = new ButtonResource.VoidDelegate(this.BtnDetails_CallBack),
                active = true
            };
        }

        [Hotfix]
        private void Time_event(GameObject g, object obj)
        {
            // The countdown length comes from the text table and goes through Convert.ToInt32,
            // which throws if the entry is not numeric.
            int countDown = Convert.ToInt32(RALREVANTextManager.Instance.GetByID("250047"));
            ChampMatchObj match = obj as ChampMatchObj;
            string date = string.Empty;
            DateTime startTime = DateTime.Now;
            // If parsing the start time fails, the error is swallowed and the date stays empty.
            // The countdown still starts with an empty coloured date.
            try
            {
                startTime = Convert.ToDateTime(match.match_start_time);
                date = this.ConvertDate(startTime);
            }
            catch (Exception)
            {
            }
            // The countdown component sits on the row's time object and reports the match id to
            // CountDownCompleteCallBack when it finishes.
            TopPriceCountDown.Get(g).StartTimer(match, countDown, "[3fbb2f]" + date + "[-]", new TopPriceCountDown.Complete(this.CountDownCompleteCallBack));
        }

        [Hotfix]
        private void CountDownCompleteCallBack(int matchid)
        {
            // When a match's countdown ends and the user is not signed up, the whole list is
            // rebuilt, and the filter in ShowSignUpList then drops that match. Signed-up users
            // keep the list as it is.
            MatchRoom room = XDataMessage.m_GameClient.curMatchRoom;
            ChampMatchObj match = room.GetMatchObj(matchid);
            if (match.bm_state != 1)
            {
                this.ShowSignUpList();
            }
        }

        [Hotfix]
        public string ConvertDate(DateTime dt)
        {
            // Each branch appends a space and the 24-hour time to the day text from
            // ConvertDateToString. A start at 14:30 today becomes that day text followed by "
            // 14:30".
            string str = RALREVANDateConvert.ConvertDateToString(dt);
            if (str == "今天" || str == "明天")
            {
                str = str + " " + dt.ToString("HH:mm");
            }
            else if (str.Contains("本周") || str.Contains("下周"))
            {
                str = str + " " + dt.ToString("HH:mm");
            }
            else
            {
                str = str + " " + dt.ToString("HH:mm");
            }
            return str;
        }

        [Hotfix]
        public string ConvertUnits(int number)
        {
            string str = string.Empty;
            // Values from 10000 up are shown in units of 10000 with "万": 15000 gives "1.5万" and
            // 10000 gives "1万". 9999 is shown as "9999".
            if (number >= 10000)
            {
                str = (number / 10000f) + "万";
            }
            else
            {
                str = number.ToString();
            }
            return str;
        }

        [Hotfix]
        private void BtnDetails_CallBack(GameObject g)
        {
            // The row's own label decides the action, and its sibling lb_id supplies the match id.
            UILabel label = g.transform.Find("Label").GetComponent<UILabel>();
            UILabel idLabel = g.transform.parent.Find("lb_id").GetComponent<UILabel>();
            if (label.text == "进入")
            {
                // A started match the user has joined is entered straight away through the
                // mediator.
                this.topPriceMatchMediator.StartMatch(Convert.ToInt32(idLabel.text));
            }
            else
            {
                MatchRoom room = XDataMessage.m_GameClient.curMatchRoom;
                int matchid = Convert.ToInt32(idLabel.text);
                if (room != null)
                {
                    // Asks the room to view the match. The loading indicator and mask locked at
                    // the end of this branch are not released anywhere in this class.
                    room.ViewChampMatch(matchid);
                }
                ChampMatchObj match = this.GetChampMatch(matchid);
                // The advert is shown only when the match has a banner setting and its start is
                // more than 60 of GetStartLeaveTime's units away.
                if (match != null && !string.IsNullOrEmpty(match.adbann_setting) && match.GetStartLeaveTime() > 60)
                {
                    // The setting reads as seconds, picture type and version, joined by
                    // underscores. For example, "5_1_3" gives a 5-second countdown for a .png at
                    // version 3. Fewer than three parts shows no advert, and extra parts are
                    // ignored. A non-numeric first part makes Convert.ToInt32 throw.
                    string[] settings = match.adbann_setting.Split(new char[] { '_' });
                    if (settings.Length >= 3)
                    {
                        this.adTime = Convert.ToInt32(settings[0]);
                        this.adPicType = settings[1];
                        this.adPicVersion = settings[2];
                        this.DownDescriptionPic(this.adPicType, idLabel.text, this.adPicVersion);
                        // Input is paused while the advert loads and shows. The countdown
                        // coroutine, or a failed load, restarts it.
                        RALREVANInputMng.instance.Stop();
                    }
                }
                SSWYUILoading.Instance.Show("TopPriceMatchMediatorshow sign up");
                SSWYUIMask.Instance.Lock("TopPriceMatchMediatorshow sign up", MaskDepthEnum.LockDepth);
            }
        }

        [Hotfix]
        private void BtnRecharge_CallBack(GameObject g)
        {
            this.topPriceMatchMediator.ShowRecharge();
        }

        [Hotfix]
        private void BtnBack_CallBack(GameObject g)
        {
            // Exit runs first. Then the match room is closed and the lobby is notified.
            if (this.Exit != null)
            {
                this.Exit();
            }
            XDataMessage.m_GameClient.CloseChampMatchRoom();
            GameFacade.Instance.SendNotification("LobbyMediatorSetBtnStartHide");
        }

        [Hotfix]
        private ChampMatchObj GetChampMatch(int matchid)
        {
            // A linear search of the current room's list by id. It returns null when there is no
            // room or no match has the id.
            MatchRoom room = XDataMessage.m_GameClient.curMatchRoom;
            if (room != null)
            {
                List<ChampMatchObj> matchList = room.GetChampMatchList();
                for (int i = 0; i < matchList.Count; i++)
                {
                    if (matchList[i].match_id == matchid)
                    {
                        return matchList[i];
                    }
                }
            }
            return null;
        }

        [Hotfix]
        public void ShowSignUp(int matchid)
        {
            // Set before any check, so later handlers target this id even when the page does not
            // open.
            this.currentMatchId = matchid;
            MatchRoom room = XDataMessage.m_GameClient.curMatchRoom;
            ChampMatchObj match = room.GetMatchObj(matchid);
            if (match == null)
            {
                return;
            }
            // A user_mstate of 7 or above blocks the page. The alert's confirm action returns to
            // the list through BtnBackSignUp_CallBack.
            if ((int) match.user_mstate >= 7)
            {
                GameFacade.Instance.SendNotification("AlertMediatorshow message", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("250096"), RALREVANTextManager.Instance.GetByID("250092"), RALREVANTextManager.Instance.GetByID("250097"), new Action(this.AlertMatchLoginFail_CallBack)));
                return;
            }
            this.currentMatch = match;
            // Moves from the list to the sign-up page and keeps the background on. Other panels
            // are not touched.
            this.signUpList.SetActive(false);
            this.background.SetActive(true);
            this.signUp.SetActive(true);
            GameObject btnBack = this.signUp.transform.Find("background_head/leftTop/Btnback").gameObject;
            EffectButtonEvent.SetButtonCallBack(btnBack, false, new ButtonEvent.VoidDelegatePressFinish(this.BtnBackSignUp_CallBack), false);
            UILabel title = this.signUp.transform.Find("background_head/title").GetComponent<UILabel>();
            title.text = match.match_name;
            GameObject btnRecharge = this.signUp.transform.Find("background_head/rightTop/gold/BtnRecharge").gameObject;
            EffectButtonEvent.SetButtonCallBack(btnRecharge, false, new ButtonEvent.VoidDelegatePressFinish(this.BtnRecharge_CallBack), true);
            UILabel goldLabel = this.signUp.transform.Find("background_head/rightTop/gold/Label").GetComponent<UILabel>();
            RALREVANPlayerPController controller = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
            goldLabel.text = controller.MyInfo.MyBean.ToString();
            GameObject btnDescription = this.signUp.transform.Find("background_head/leftTop/BtnDescription").gameObject;
            EffectButtonEvent.SetButtonCallBack(btnDescription, false, new ButtonEvent.VoidDelegatePressFinish(this.BtnDescription_CallBack), true);
            GameObject btnSignUp = this.signUp.transform.Find("right/BtnSignUp").gameObject;
            // The match object is attached as the button parameter, and IsCurrentMatch reads
            // it back from there.
            EffectButtonEvent.SetButtonCallBack(btnSignUp, true, new ButtonEvent.VoidDelegatePressFinish(this.BtnSignUp_CallBack), true);
            EffectButtonEvent.Get(btnSignUp).parameter = match;
            // The button label set here is what BtnSignUp_CallBack compares against. The
            // label text and the handler's string checks must stay in step.
            if (match.bm_state == 0)
            {
                // bm_state 0 shows "报名". bm_state 1 shows "进入" once the start has passed and "退赛"
                // before it. Any other bm_state leaves the button as it was.
                this.SetBtnSignUpState(0);
            }
            else if (match.bm_state == 1)
            {
                if (match.GetStartLeaveTime() < 0)
                {
                    this.SetBtnSignUpState(2);
                }
                else
                {
                    this.SetBtnSignUpState(1);
                }
            }
            RALREVANInputMng.instance.Add(btnBack, new Action<GameObject>(this.BtnBackSignUp_CallBack));
            this.signUp.transform.Find("right/MatchTime/Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("250008");
            this.signUp.transform.Find("right/MatchTimeLength/Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("250009");
            this.signUp.transform.Find("right/SignUpCount/Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("250010");
            this.signUp.transform.Find("right/SignUpFree/Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("250011");
            this.signUp.transform.Find("right/StartTime/Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("250012");
            UILabel matchTime = this.signUp.transform.Find("right/MatchTime/Label_time").GetComponent<UILabel>();
            string date = string.Empty;
            DateTime startTime = DateTime.Now;
            try
            {
                startTime = Convert.ToDateTime(match.match_start_time);
                date = this.ConvertDate(startTime);
            }
            catch (Exception)
            {
            }
            matchTime.text = RALREVANTextManager.Instance.GetByID("250105", date);
            UILabel matchTimeLength = this.signUp.transform.Find("right/MatchTimeLength/Label_time").GetComponent<UILabel>();
            matchTimeLength.text = RALREVANTextManager.Instance.GetByID("250104", match.GetMatchTimeLong().ToString());
            // Cached for RefreshTime, which rewrites this label on each frame after this first
            // text.
            this.signUpCount = this.signUp.transform.Find("right/SignUpCount/Label_count").GetComponent<UILabel>();
            this.signUpCount.text = RALREVANTextManager.Instance.GetByID("250103", match.bm_user_count.ToString());
            UILabel signUpFree = this.signUp.transform.Find("right/SignUpFree/Label_free").GetComponent<UILabel>();
            signUpFree.text = this.GetSignUpMode(match.bm_type, match.bm_value);
            // The start row is reactivated because RefreshTime may have hidden it for an earlier
            // match.
            this.startTimeNode = this.signUp.transform.Find("right/StartTime").gameObject;
            this.startTimeNode.SetActive(true);
            this.signUp.transform.Find("right/StartTime").gameObject.SetActive(true);
            this.startTime = this.signUp.transform.Find("right/StartTime/lb_time").GetComponent<UILabel>();
            int startLeaveTime = match.GetStartLeaveTime();
            this.startTime.text = RALREVANDateConvert.DateDiff(startLeaveTime);
            // Removing the handler before adding it keeps exactly one subscription when ShowSignUp
            // is called again for another match.
            Main.updateEvent -= new Action(this.RefreshTime);
            Main.updateEvent += new Action(this.RefreshTime);
            List<Match_Award_Item> awardList = match.awarditemList;
            List<DefaultResource[]> rows = new List<DefaultResource[]>();
            for (int i = 0; i < awardList.Count; i++)
            {
                Match_Award_Item award = awardList[i];
                DefaultResource[] row = new DefaultResource[6];
                string iconName = string.Empty;
                string ranking = string.Empty;
                // Ranks starting at 1 to 3 get a medal icon and no text. From 4 up, a text range
                // such as "4~10" appears instead. An mc_start below 1 gets neither, since both
                // values stay empty.
                if (award.mc_start < 4)
                {
                    iconName = this.GetRankingIconName(award.mc_start);
                }
                else
                {
                    ranking = award.mc_start + "~" + award.mc_end;
                }
                row[0] = new LabelResource { uiName = "lb_ranking", val = ranking, active = ranking != string.Empty };
                row[1] = new LabelResource { uiName = "lb_reward", val = this.GetAwardDescription(award.aw_type, award.aw_value, award.aw_desc), active = true };
                row[2] = new SpriteResource { uiName = "icon", val = iconName, active = iconName != string.Empty };
                bool even = false;
                // Rows at indexes 0, 2, 4 and so on show lines and a background, which produces
                // alternating stripes.
                if (i % 2 == 0)
                {
                    even = true;
                }
                row[3] = new ObjectResource { uiName = "topLine", active = even };
                row[4] = new ObjectResource { uiName = "bottomLine", active = even };
                row[5] = new ObjectResource { uiName = "bg", active = even };
                rows.Add(row);
            }
            this.signUpRankingTableData.BindData(rows);
        }

        [Hotfix]
        private void AlertMatchLoginFail_CallBack()
        {
            // Confirming the blocked-match alert goes back through the list refresh path.
            this.BtnBackSignUp_CallBack(null);
        }

        [Hotfix]
        public void UpdateMatchList()
        {
            // Asks the room to refresh its match list and locks the screen under "toppricematch".
            // This class does not release that key.
            MatchRoom room = XDataMessage.m_GameClient.curMatchRoom;
            room.UpdateChampMatchList();
            SSWYUILoading.Instance.Show("toppricematch");
            SSWYUIMask.Instance.Lock("toppricematch", MaskDepthEnum.LockDepth);
        }

        [Hotfix]
        public void BtnBackSignUp_CallBack(GameObject g)
        {
            // The refresh is requested only while the view is showing. A hidden view ignores the
            // back press.
            if (this._view != null && this._view.activeSelf)
            {
                this.UpdateMatchList();
            }
        }

        [Hotfix]
        private void BtnSignUp_CallBack(GameObject g)
        {
            // The texts compared below are the ones written by SetBtnSignUpState.
            UILabel label = g.transform.Find("Label").GetComponent<UILabel>();
            MatchRoom room = XDataMessage.m_GameClient.curMatchRoom;
            ChampMatchObj match = room.GetMatchObj(this.currentMatchId);
            if (label.text == "报名")
            {
                // A value of 0 means sign-up is open. A positive value means it has not opened
                // yet, and the alert shows when it opens. A negative value means it has closed,
                // and the late alert leads back to the list.
                int signUpLeaveTime = match.GetSignUpLeaveTime();
                if (signUpLeaveTime == 0)
                {
                    // Ticket matches (bm_type 1) need a code from the dialog. Every other type
                    // signs up with a null code.
                    if (match.bm_type == 1)
                    {
                        this.ShowInputMatchTickets();
                    }
                    else
                    {
                        this.SignUp(null);
                    }
                }
                else if (signUpLeaveTime > 0)
                {
                    this.AlertNotSignUpTime();
                }
                else
                {
                    GameFacade.Instance.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), RALREVANTextManager.Instance.GetByID("250024"), RALREVANTextManager.Instance.GetByID("250088"), new Action(this.AlertSignUpLate_CallBack)));
                }
            }
            else if (label.text == "退赛")
            {
                // A confirmation alert with two actions. The ClickLept action retires from the
                // match through Retire.
                GameFacade.Instance.SendNotification("AlertMediatorshow message", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("250109"), RALREVANTextManager.Instance.GetByID("250110"), RALREVANTextManager.Instance.GetByID("250112"), RALREVANTextManager.Instance.GetByID("250111"), new Action(this.ClickRight), new Action(this.ClickLept), BtnColor.red, BtnColor.green, false));
            }
            else if (label.text == "进入")
            {
                this.topPriceMatchMediator.StartMatch(this.currentMatchId);
            }
        }

        [Hotfix]
        private void ClickLept()
        {
            this.Retire(this.currentMatchId);
        }

        [Hotfix]
        private void ClickRight()
        {
        }

        [Hotfix]
        public void SignUp(string tickets)
        {
            MatchRoom room = XDataMessage.m_GameClient.curMatchRoom;
            // Sends the current match id and the ticket code (null for non-ticket matches) to the
            // room, then asks the mediator to lock sign-up.
            room.ClickMatchSignUp(this.currentMatchId, tickets);
            this.topPriceMatchMediator.SignUpLock();
        }

        [Hotfix]
        public void Retire(int matchid)
        {
            // Retiring goes entirely through RetrieCallBack. This method makes no room call of its
            // own.
            if (this.RetrieCallBack != null)
            {
                this.RetrieCallBack(matchid);
            }
        }

        [Hotfix]
        public void ShowRecharge(int matchid)
        {
            MatchRoom room = XDataMessage.m_GameClient.curMatchRoom;
            // Looks the match up by currentMatchId and shows the message only for bean-cost
            // matches, with the cost put into text 250046.
            ChampMatchObj match = room.GetMatchObj(this.currentMatchId);
            if (match.bm_type != 2)
            {
                return;
            }
            int value = match.bm_value;
            XDataMessage.clientMsgEvent.On_MessageBox(7, 0, "快乐豆不足", RALREVANTextManager.Instance.GetByID("250046", value.ToString()), "2", "10000");
        }

        [Hotfix]
        public void SetBtnSignUpState(int state)
        {
            UISprite sprite = this.signUp.transform.Find("right/BtnSignUp").GetComponent<UISprite>();
            UILabel label = this.signUp.transform.Find("right/BtnSignUp/Label").GetComponent<UILabel>();
            // States 0 and 2 use the first sprite and turn the button effect on. State 1 uses the
            // second sprite and turns it off. Any other state changes nothing.
            if (state == 0)
            {
                sprite.spriteName = this.btnSignUpSpriteNames[0];
                EffectButtonEvent.Get(sprite.gameObject).ToggleHuXiEffect(true);
                label.text = "报名";
            }
            else if (state == 1)
            {
                sprite.spriteName = this.btnSignUpSpriteNames[1];
                EffectButtonEvent.Get(sprite.gameObject).ToggleHuXiEffect(false);
                label.text = "退赛";
            }
            else if (state == 2)
            {
                sprite.spriteName = this.btnSignUpSpriteNames[0];
                EffectButtonEvent.Get(sprite.gameObject).ToggleHuXiEffect(true);
                label.text = "进入";
            }
        }

        [Hotfix]
        public void AlertNotSignUpTime()
        {
            MatchRoom room = XDataMessage.m_GameClient.curMatchRoom;
            ChampMatchObj match = room.GetMatchObj(this.currentMatchId);
            // GetStartSignUpTime is passed through MinuteToHour, so 90 appears as 1.5 hours in the
            // alert.
            GameFacade.Instance.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), RALREVANTextManager.Instance.GetByID("250023", this.MinuteToHour(match.GetStartSignUpTime())), RALREVANTextManager.Instance.GetByID("250088"), new Action(this.AlertConfirm_CallBack)));
        }

        [Hotfix]
        private void AlertConfirm_CallBack()
        {
        }

        [Hotfix]
        public void AlertSignUpLate_CallBack()
        {
            this.BtnBackSignUp_CallBack(null);
        }

        [Hotfix]
        private void BtnDescription_CallBack(GameObject g)
        {
            this.topPriceMatchMediator.ShowMatchDescription(this.currentMatchId.ToString());
        }

        [Hotfix]
        private string StringToColor(string str)
        {
            // Wraps the text in an NGUI colour tag, so "12" becomes "[3a9a2c]12[-]".
            StringBuilder builder = new StringBuilder();
            builder.Append("[3a9a2c]");
            builder.Append(str);
            builder.Append("[-]");
            return builder.ToString();
        }

        [Hotfix]
        public void ShowDescription(string msg)
        {
            // Only the part after the first comma is shown, so "5,rules" displays "rules". A
            // message with no comma makes parts[1] throw, and text after a second comma is
            // dropped.
            string[] parts = msg.Split(new char[] { ',' });
            this.details.SetActive(true);
            GameObject btnClose = this.details.transform.Find("BtnClose").gameObject;
            EffectButtonEvent.SetButtonCallBack(btnClose, false, new ButtonEvent.VoidDelegatePressFinish(this.BtnCloseDescription_CallBack), false);
            UILabel message = this.details.transform.Find("Lb_message").GetComponent<UILabel>();
            RALREVANInputMng.instance.Add(btnClose, new Action<GameObject>(this.BtnCloseDescription_CallBack));
            message.gameObject.SetActive(true);
            message.text = parts[1];
        }

        [Hotfix]
        private void BtnCloseDescription_CallBack(GameObject g)
        {
            this.details.SetActive(false);
        }

        [Hotfix]
        public void ShowInputMatchTickets()
        {
            // Each opening shows bm_notify when it is set, hides any earlier error, rewires the
            // close and submit buttons and clears the field.
            this.inputMatchTickets.SetActive(true);
            MatchRoom room = XDataMessage.m_GameClient.curMatchRoom;
            ChampMatchObj match = room.GetMatchObj(this.currentMatchId);
            GameObject tip = this.inputMatchTickets.transform.Find("lb_tip").gameObject;
            UILabel inputTip = this.inputMatchTickets.transform.Find("lb_inputTip").GetComponent<UILabel>();
            inputTip.text = RALREVANTextManager.Instance.GetByID("250014");
            UILabel tipLabel = tip.GetComponent<UILabel>();
            if (string.IsNullOrEmpty(match.bm_notify))
            {
                tip.SetActive(false);
            }
            else
            {
                tip.SetActive(true);
                tipLabel.text = match.bm_notify;
            }
            this.inputMatchTickets.transform.Find("lb_errorTip").gameObject.SetActive(false);
            GameObject btnClose = this.inputMatchTickets.transform.Find("BtnClose").gameObject;
            RALREVANInputMng.instance.Add(btnClose, new Action<GameObject>(this.HideInputTickets));
            EffectButtonEvent.SetButtonCallBack(btnClose, false, new ButtonEvent.VoidDelegatePressFinish(this.HideInputTickets), true);
            GameObject btnSubmit = this.inputMatchTickets.transform.Find("BtnSubmit").gameObject;
            EffectButtonEvent.SetButtonCallBack(btnSubmit, true, new ButtonEvent.VoidDelegatePressFinish(this.BtnSubmit_CallBack), true);
            // onSelect is assigned rather than added to, so reopening the dialog does not stack
            // handlers.
            UIEventListener.Get(this.uiInputTickets.gameObject).onSelect = new UIEventListener.BoolDelegate(this.InputTicketsSelect);
            this.uiInputTickets.value = string.Empty;
        }

        [Hotfix]
        private void BtnSubmit_CallBack(GameObject g)
        {
            GameObject errorTip = this.inputMatchTickets.transform.Find("lb_errorTip").gameObject;
            UILabel errorLabel = errorTip.GetComponent<UILabel>();
            // The trimmed code must be exactly six characters of any kind. For example, " 12345 "
            // trims to five characters and shows the error.
            if (this.uiInputTickets.value.Trim() == string.Empty || this.uiInputTickets.value.Trim().Length != 6)
            {
                errorTip.SetActive(true);
                errorLabel.text = RALREVANTextManager.Instance.GetByID("250017");
                return;
            }
            // The trimmed code is sent and the dialog stays open. A rejected code comes back
            // through ShowInputTicketsError.
            this.SignUp(this.uiInputTickets.value.Trim());
        }

        [Hotfix]
        public void ShowInputTicketsError(string msg)
        {
            // Reopens the dialog with the given error and keeps the typed code, so the user can
            // correct it.
            this.inputMatchTickets.SetActive(true);
            UILabel errorLabel = this.inputMatchTickets.transform.Find("lb_errorTip").GetComponent<UILabel>();
            errorLabel.gameObject.SetActive(true);
            errorLabel.text = msg;
        }
    }
}
