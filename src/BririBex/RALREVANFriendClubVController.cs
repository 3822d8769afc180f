using System.Collections.Generic;
using UnityEngine;
using TordaTia;
using ElteNo.CBase;
using System;
using Json = LitJson;

namespace BririBex
{
    /// <summary>
    /// View half of the club screen: it renders data and raises events, and it never changes club
    /// data itself. Every lookup below uses a fixed child path, so renaming a prefab child makes
    /// the matching Find return null and fails at the first use.
    /// </summary>
    public class RALREVANFriendClubVController:RALREVANViewBase
    {
        private int defaultClub;//朋友圈约局房的关闭界面前的当前俱乐部
        private int topClubid = -1;//俱乐部列表中置顶俱乐部
        private Transform clubList;
        private Transform clubBaseItem;
        private Transform clubgrid;

        private Transform Btn_JoinClub;
        private Transform Btn_clubSetting;
        private Transform Btn_Back;

        private Transform noClubTips;//没有俱乐部-提示
        private Transform agentclubroomEmpty;//朋友圈约局俱乐部-玩法为空的时候
        private Transform nomalClubroomEmpty;//普通会员-玩法为空的时候

        private Transform btnCreateCustomRoom;  //朋友圈约局俱乐部-自定义房间
        private Transform btnCreateAutoRoom;
        private Transform btnAutoRoomRule;
        private Transform agentWechat;//朋友圈约局俱乐部-微信展示
        private Transform btnCopyWx;//朋友圈约局俱乐部-微信复制
        private Transform btnRank;   //俱乐部排行榜入口
        private Transform btnScore;  //记分器
        private Transform btnSet;   //设置
        private Transform btnFlush;//刷新
        private Transform btnOnlineList;    //成员
        private Transform btncloseOnlineList;
        private Transform uiClostOnlineList;
        private Transform MemberList;   //成员展示
        private Transform onlinePlayer;//成员展示-单个游戏玩家
        private Transform onLineGrid;
        private Transform RuleShowWnd;  //朋友圈约局俱乐部-规则说明
        private Transform btnCloseRule;
        private Transform btnJoinGame;
        /// <summary>
        /// Scroll view of the member panel; its drag start and drag end callbacks are assigned in
        /// ShowCurClubOnLinePlayer, not here.
        /// </summary>
        private UIScrollView onLinePlayerScrollview;//成員列表
        private UIScrollBar OnLinePlayerScrollBar;
        /// <summary>
        /// Hint object under the member list whose UIPlayTween is played forward or in reverse by
        /// the drag callbacks and by the per-frame listener.
        /// </summary>
        private GameObject onLinePlayerMorTips;
        private Transform gamebaseitem;//俱乐部游戏列表
        private Transform roomGrid;
        private Transform AutoTableWnd;//朋友圈约局俱乐部-自动房
        private Transform GameRecordWnd;   //朋友圈对局记录
        private Transform SettingPanel;

        /// <summary>
        /// Receives every header button routed through OnPressButtons, and the owner tells them
        /// apart by the GameObject passed in. It is invoked without a null check, so it must be
        /// assigned before the first click or a NullReferenceException follows.
        /// </summary>
        public Action<UnityEngine.GameObject> function;//点击任何按钮响应接口
        public Action<GameObject> leaveClub;            //退出俱乐部
        /// <summary>
        /// Besides receiving the room to join, this delegate also gates OnSlectRoom: while it is
        /// null, clicks on room tiles do nothing at all.
        /// </summary>
        public Action<FrdClubRoom> onSelcetRoom;           //选择桌子接口
        /// <summary>
        /// Raised from OnSlectRoom for rooms whose gamestate is 1 or more; it is called without a
        /// null check.
        /// </summary>
        public Action<FrdClubRoom> onGetRuntimeScore;
        /// <summary>
        /// Receives the room tile's name, which SetroomInfo sets to room_num, so the argument is a
        /// room number string.
        /// </summary>
        public Action<string> onCancerRoom;
        /// <summary>
        /// Receives the club_id parsed from the clicked tile's name; it is invoked without a null
        /// check.
        /// </summary>
        public Action<int> onSlectClub;                   //主界面内选择俱乐部响应
        /// <summary>
        /// Receives the clicked auto-room button itself (close, change, add, or a delete button
        /// once the delete is confirmed), so the receiver has to branch on the object it gets.
        /// </summary>
        public Action<GameObject> onModifyAutoRoomRule;
        /// <summary>
        /// Raised when a drag on the member list ends at the bottom of the scroll bar, so the owner
        /// can fetch more members.
        /// </summary>
        public Action onUpdateOnLinePlayer;

        /// <summary>
        /// Both proxies are fetched once in Prog_InitView. createRoomproxy turns game ids and
        /// option indexes into label text, and frdClubProxy supplies the current club id and the
        /// selected club.
        /// </summary>
        private RALREVANCreateRoomPController createRoomproxy;
        private RALREVANFriendClubPController frdClubProxy;
        /// <summary>
        /// Room shown in the rules window. It is set by ShowRoomRules and read by OnClickToogle to
        /// know which club and atID the preference toggle belongs to.
        /// </summary>
        private FrdClubRoom curroom;
        /// <summary>
        /// True only between OpenOnListFinish and CLoseOnListFinish; Init reads it so that it does
        /// not bring back the open button while the list is slid out.
        /// </summary>
        private bool isOnLineListOpen;
        /// <summary>
        /// Button from the last OnModifyClubAutoPlaySet call, kept so that ConfirmDelete can
        /// forward it once the confirm dialog returns.
        /// </summary>
        private GameObject curDelete;

        public RALREVANFriendClubVController(SSWYUIAsset asset) : base(asset)
        {
        }

        /// <summary>
        /// Resolves all child transforms and registers the fixed button callbacks; per-item
        /// callbacks are registered later, each time a list item is built. The three empty-state
        /// hints are hidden here so nothing shows before Init decides which one applies.
        /// </summary>
        protected override void Prog_InitView()
        {
            base.Prog_InitView();
            // Both lookups use as, so a proxy registered under that name but of another type
            // yields null, and the first later use then throws.
            createRoomproxy = GameFacade.Instance.RetrieveProxy(PureMVC.Patterns.Proxy.NAME) as RALREVANCreateRoomPController;
             frdClubProxy = GameFacade.Instance.RetrieveProxy("FriendClubProxy") as RALREVANFriendClubPController;
            //约局房界面
            clubList = _view.transform.Find("BgPanel/ClubList");
            clubBaseItem = clubList.Find("Panel/ClubList/BaseItem");
            clubgrid = clubList.Find("Panel/ClubList/Grid");
            noClubTips = clubList.Find("Panel/NoClubTip");
            noClubTips.gameObject.SetActive(false);
            nomalClubroomEmpty = clubList.Find("Panel/NoAutoTable");
            nomalClubroomEmpty.gameObject.SetActive(false);
            agentclubroomEmpty = clubList.Find("Panel/SetAutoTable");
            agentclubroomEmpty.gameObject.SetActive(false);

            Btn_JoinClub = _view.transform.Find("BgPanel/Btn_JoinClub");
            Btn_Back = _view.transform.Find("BgPanel/Btn_Back");
            Btn_clubSetting= _view.transform.Find("BgPanel/Btn_ClubSetting");

            // Header and toolbar buttons all share OnPressButtons, so adding a button here only
            // needs a matching branch in the owner's function handler.
            EffectButtonEvent.SetButtonCallBack(Btn_JoinClub.gameObject, false, OnPressButtons, true);
            EffectButtonEvent.SetButtonCallBack(Btn_Back.gameObject, false, OnPressButtons, true);
            EffectButtonEvent.SetButtonCallBack(Btn_clubSetting.gameObject, false, OnPressButtons, true);


            btnCreateAutoRoom = _view.transform.Find("BgPanel/Btn_AutoTableSetting");
            btnCreateCustomRoom = _view.transform.Find("BgPanel/Btn_CustomTable");
            btnAutoRoomRule = _view.transform.Find("BgPanel/Btn_AutoRule");
            agentWechat = _view.transform.Find("BgPanel/ClubInfo/id");
            btnCopyWx = _view.transform.Find("BgPanel/ClubInfo/Btn_copy");
            btnScore = _view.transform.Find("BgPanel/Btn_PlayRecord");
            btnSet = _view.transform.Find("BgPanel/Btn_Setting");
            btnRank = _view.transform.Find("BgPanel/Btn_Rank");
            MemberList = _view.transform.Find("BgPanel/MemberList");
            btnFlush = MemberList.Find("Panel/Btn_Refresh");
            btnOnlineList = MemberList.Find("OnlineList/Btn_CheckMember");
            uiClostOnlineList= MemberList.Find("OnlineList/Btn_CloseTab");
            btncloseOnlineList = MemberList.Find("Panel/mask");
            onlinePlayer = MemberList.Find("OnlineList/ScrollView/item");
            onLineGrid = MemberList.Find("OnlineList/ScrollView/Grid");

            onLinePlayerScrollview = MemberList.Find("OnlineList/ScrollView").GetComponent<UIScrollView>();
            OnLinePlayerScrollBar = MemberList.Find("OnlineList/Scroll Bar").GetComponent<UIScrollBar>();
            // The hint is kept as a GameObject, because later code only toggles it and fetches its
            // UIPlayTween.
            onLinePlayerMorTips =((MemberList).transform.Find("OnlineList/MoreTip")).gameObject;
            EffectButtonEvent.SetButtonCallBack(btnCreateAutoRoom.gameObject, false, OnPressButtons, true);
            EffectButtonEvent.SetButtonCallBack(btnCreateCustomRoom.gameObject, false, OnPressButtons, true);
            EffectButtonEvent.SetButtonCallBack(btnAutoRoomRule.gameObject, false, OnPressButtons, true);

            EffectButtonEvent.SetButtonCallBack(btnScore.gameObject, false, OnPressButtons, true);
            EffectButtonEvent.SetButtonCallBack(btnRank.gameObject, false, OnPressButtons, true);
            EffectButtonEvent.SetButtonCallBack(btnSet.gameObject, false, OnPressButtons, true);
            EffectButtonEvent.SetButtonCallBack(btnCopyWx.gameObject, false, OnPressButtons, true);
            EffectButtonEvent.SetButtonCallBack(btnOnlineList.gameObject, false, OnPressButtons, true);

            // The mask behind the open member list uses a plain UIEventListener click, but it
            // still ends up in function like the other buttons.
            UIEventListener.Get(btncloseOnlineList.gameObject).onClick = OnPressButtons;
            EffectButtonEvent.SetButtonCallBack(btnFlush.gameObject, false, OnPressButtons, true);

            gamebaseitem = _view.transform.Find("BgPanel/GameTable/Panel/gamebase");
            roomGrid = _view.transform.Find("BgPanel/GameTable/Panel/Grid");
            RuleShowWnd = _view.transform.Find("RuleShowWnd");
            btnCloseRule = RuleShowWnd.Find("Btn_Close");
            btnJoinGame = RuleShowWnd.Find("Btn_JoinGame");
            AutoTableWnd = _view.transform.Find("AutoTableWnd");
            GameRecordWnd = _view.transform.Find("GameRecordWnd");
            SettingPanel = _view.transform.Find("SettingPanel");

            // The settings panel's glass mask and quit button are handled inside this class: the
            // mask only closes the panel, and quit first raises leaveClub, then closes the panel.
            UIEventListener.Get(SettingPanel.Find("GlassMask").gameObject).onClick = OnCloseSetting;
            UIEventListener.Get(SettingPanel.Find("BtnList/Btn_ClubQuit").gameObject).onClick = OnLeaveClub;
        }

        /// <summary>
        /// Recomputes the header state from the selected club. Most club controls need all three of
        /// these: currentClubID is not 0, GetCurSlectClub returned a club, and that club's vstate
        /// is not 3. Init runs from ShowUI and again from every ShowClubRoom(FrdClubObj), so it has
        /// to give the same result when run more than once.
        /// </summary>
        private void Init()
        {
            FrdClubObj curfobj = frdClubProxy.GetCurSlectClub();
            // The auto-room create button and the auto-room rule button depend on the same club
            // test but on opposite tests of FriendYhCode.tg_code. With a valid club and a
            // non-empty tg_code only the create button shows; with no tg_code only the rule button
            // shows.
            btnCreateAutoRoom.gameObject.SetActive(!string.IsNullOrEmpty(FriendYhCode.tg_code) && frdClubProxy.currentClubID != 0 && curfobj != null && curfobj.vstate != 3);
            btnAutoRoomRule.gameObject.SetActive(string.IsNullOrEmpty(FriendYhCode.tg_code) && frdClubProxy.currentClubID != 0 && curfobj != null && curfobj.vstate != 3);
            // Btn_Back is also registered with RALREVANInputMng, so it reaches OnPressButtons
            // through that manager as well as through its own button callback.
            RALREVANInputMng.instance.Add(Btn_Back.gameObject, OnPressButtons);
            _view.transform.Find("BgPanel/ClubInfo").gameObject.SetActive(frdClubProxy.currentClubID != 0 && curfobj != null && curfobj.vstate != 3);
            btnCreateCustomRoom.gameObject.SetActive(frdClubProxy.currentClubID != 0 && curfobj != null && curfobj.vstate != 3);
            // The rank button also depends on text entry 260057: an entry that is empty or exactly
            // "0" hides it, and any other value, for example "1", lets the club test decide.
            string skillname = RALREVANTextManager.Instance.GetByID("260057");
            bool isshow = true;
            if (string.IsNullOrEmpty(skillname) || (!string.IsNullOrEmpty(skillname) && skillname == "0"))
            {
                isshow = false;
            }
            btnRank.gameObject.SetActive(frdClubProxy.currentClubID != 0 && curfobj != null && curfobj.vstate!=3 && isshow);
            btnScore.gameObject.SetActive(frdClubProxy.currentClubID != 0 && curfobj != null && curfobj.vstate != 3);
            btnSet.gameObject.SetActive(frdClubProxy.currentClubID != 0 && curfobj != null && curfobj.vstate != 3);
            btnFlush.gameObject.SetActive(frdClubProxy.currentClubID != 0 && curfobj != null && curfobj.vstate != 3);
            // The member button has three cases. With no usable club, both the open button and its
            // close tab are hidden. With a usable club and the list closed, only the open button
            // shows. With the list open, neither is touched, so the state set by OpenOnListFinish
            // stays.
            if (frdClubProxy.currentClubID == 0 || (curfobj!=null && curfobj.vstate == 3))
            {
                btnOnlineList.gameObject.SetActive(false);
                uiClostOnlineList.gameObject.SetActive(false);
            }
            else if(!isOnLineListOpen)
            {
                btnOnlineList.gameObject.SetActive(true);
                uiClostOnlineList.gameObject.SetActive(false);
            }
            // Agents, as FriendClubTool.GetisAgent reports them, get the club-setting button.
            // Non-agents get the join button only when Main.instance.IsInstallWechat is true.
            Btn_clubSetting.gameObject.SetActive(FriendClubTool.GetisAgent());
            Btn_JoinClub.gameObject.SetActive(!FriendClubTool.GetisAgent()&&Main.instance.IsInstallWechat());
            // The no-club tip shows only when GetCLubRoomCount returns exactly 0.
            int rooms = GetCLubRoomCount();
            noClubTips.gameObject.SetActive(rooms==0);
            noClubTips.transform.Find("Texture1_JoinClub").gameObject.SetActive(!FriendClubTool.GetisAgent() && Main.instance.IsInstallWechat());
            noClubTips.transform.Find("Texture1_CreateClub").gameObject.SetActive(FriendClubTool.GetisAgent());
            noClubTips.transform.Find("Texture1_JoinClub").gameObject.SetActive(false);
            noClubTips.transform.Find("Texture1_CreateClub").gameObject.SetActive(false);
            // Both empty-room hints are cleared first, so at most one of them is turned back on
            // below.
            nomalClubroomEmpty.gameObject.SetActive(false);
            agentclubroomEmpty.gameObject.SetActive(false);
            if (curfobj != null)
            {
                List<FrdClubRoom> roomls = curfobj.GetRoomList();
                // An empty-room hint appears only when the no-club tip is hidden and the selected
                // club's room list is null or empty. Non-agents get nomalClubroomEmpty and agents
                // get agentclubroomEmpty.
                nomalClubroomEmpty.gameObject.SetActive(!noClubTips.gameObject.activeSelf && (roomls == null || (roomls != null && roomls.Count == 0)) && !FriendClubTool.GetisAgent());
                agentclubroomEmpty.gameObject.SetActive(!noClubTips.gameObject.activeSelf && (roomls == null || (roomls != null && roomls.Count == 0)) && FriendClubTool.GetisAgent());
            }

            //反查返回俱乐部
            if (curfobj != null && curfobj.vstate == 3)
            {
                GameFacade.Instance.SendNotification("CreateRoomMediatorHide");
            }
        }

        /// <summary>
        /// Entry point for showing the screen, and a no-op while _view is null. Init runs first, so
        /// the header reflects the selected club before the lists are rebuilt; ShowClubRoom then
        /// runs Init again with the room data in place. The room scroll bar is reset last.
        /// </summary>
        public void ShowUI(int defclubid)
        {
            defaultClub = defclubid;
            if (_view!=null)
            {
                _view.SetActive(true);
                Init();
                ShowClubList();
                ShowClubRoom();
                ResetClubRoomScollBar();
            }
        }

        /// <summary>
        /// Forwards the click as it is; which button was pressed is decided by the subscriber.
        /// </summary>
        void OnPressButtons(GameObject go)
        {
            function(go);
        }

        #region 俱乐部列表
        //显示俱乐部列表，默认显示第一个俱乐部信息，并选中
        public void ShowClubList()
        {
            if (_view == null)
            {
                return;
            }
            List<FrdClubObj> fls = FrdClub.GetClubList();
            if (fls != null && fls.Count > 0)
            {
                //当前列表里没有俱乐部
                if (clubgrid.childCount == 0)
                {
                    for (int i = 0; i < fls.Count; i++)
                    {
                        SetClubListInfo(fls[i], false, -1);
                    }
                }
                else if (clubgrid.childCount > 0 && clubgrid.childCount <= fls.Count)
                {
                    // num ends at the last reused index, so the second loop continues with the
                    // first club that has no tile. With 3 tiles and 5 clubs, j runs over 3 and 4.
                    int num = 0;
                    for (int i = 0; i < clubgrid.childCount; i++)
                    {
                        SetClubListInfo(fls[i], true, i);
                        num = i;
                    }
                    for (int j = num + 1; j < fls.Count; j++)
                    {
                        SetClubListInfo(fls[j], false, j);
                    }
                }
                else if (clubgrid.childCount > fls.Count)
                {
                    // Surplus tiles are hidden from the end back to the one just after the last
                    // club, so children keep their indexes for later reuse.
                    int num1 = 0;
                    int num2 = clubgrid.childCount;
                    for (int i = 0; i < fls.Count; i++)
                    {
                        SetClubListInfo(fls[i], true, i);
                        num1 = i;
                    }
                    for (int j = num2 - 1; j >= num1 + 1; j--)
                    {
                        clubgrid.GetChild(j).gameObject.SetActive(false);
                    }
                }
                // Asks UIGrid to lay out again, so that hidden and newly added tiles are
                // rearranged.
                clubgrid.GetComponent<UIGrid>().repositionNow = true;
            }
            else
            {
                ClearClubList();
            }
            UpdateAgentWechat();
        }

        /// <summary>
        /// Puts the club list's scroll bar back to value 0 whenever a view exists.
        /// </summary>
        public void ResetClubListScollBar()
        {
            if (_view != null)
            {
                clubList.Find("Panel/Scroll Bar").GetComponent<UIScrollBar>().value = 0;
            }
        }

        private void InitClubToggle()
        {
            if (_view != null && clubgrid.childCount > 0)
            {
                for (int i = 0; i < clubgrid.childCount; i++)
                {
                    Transform clubgameobject = clubgrid.GetChild(i);
                    if (clubgameobject != null)
                    {
                        UIToggle uiToggle = clubgameobject.Find("Toggle").GetComponent<UIToggle>();
                        if (uiToggle != null)
                        {
                            UIToggle.list.Add(uiToggle);
                            uiToggle.Start();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Does something only when the grid has children: it passes the grid to
        /// FriendClubTool.HideChild and resets the scroll bar. The tiles stay under the grid, ready
        /// for ShowClubList to reuse.
        /// </summary>
        public void ClearClubList()
        {
            if (_view != null && clubgrid.childCount > 0)
            {
                FriendClubTool.HideChild(clubgrid);
                ResetClubListScollBar();
            }
        }

        /// <summary>
        /// With isUpdate, the tile at index is reused; otherwise clubBaseItem is cloned under the
        /// grid with NGUITools.AddChild and index is ignored. onClick is assigned rather than
        /// added, so reusing a tile does not stack handlers. The final SetActive(true) brings back
        /// a tile that an earlier shrink had hidden.
        /// </summary>
        private void SetClubListInfo(FrdClubObj fobj, bool isUpdate, int index)
        {
            var tmpobj = clubgrid.gameObject;
            GameObject go;
            if (isUpdate)
            {
                go = clubgrid.GetChild(index).gameObject;
            }
            else
            {
                go = NGUITools.AddChild(tmpobj, clubBaseItem.gameObject);
            }
            SetSingleClub(fobj, go);
            UIEventListener.Get(go.transform.Find("Toggle").gameObject).onClick = OnSlectClub;
            go.SetActive(true);
        }
        /// <summary>
        /// The tile name becomes the club_id text, and OnSlectClub and UpDateClubList depend on it.
        /// codeid is padded to four digits, so 7 shows as "0007" and 12345 stays as it is. The
        /// online count appears only for vstate 2, and vstate 3 swaps the toggle for the Dismiss
        /// child. Checkmark and Background are switched by whether this club is currentClubID, so
        /// only one of them shows.
        /// </summary>
        private void SetSingleClub(FrdClubObj fobj, GameObject go)
        {
            go.name = fobj.club_id.ToString();
            go.transform.Find("Toggle/Background/ClubName").GetComponent<UILabel>().text = fobj.club_name;
            go.transform.Find("Toggle/Background/id").GetComponent<UILabel>().text = (fobj.codeid).ToString().PadLeft(4, '0');
            go.transform.Find("Toggle/Background/Online").GetComponent<UILabel>().text = fobj.cur_ucount + "人在线";
            go.transform.Find("Toggle/Checkmark/ClubName").GetComponent<UILabel>().text = fobj.club_name;
            go.transform.Find("Toggle/Checkmark/id").GetComponent<UILabel>().text = (fobj.codeid).ToString().PadLeft(4, '0');
            go.transform.Find("Toggle/Checkmark/Online").GetComponent<UILabel>().text = fobj.cur_ucount + "人在线";
            go.transform.Find("Toggle/Background/Online").gameObject.SetActive(fobj.vstate == 2);
            go.transform.Find("Toggle/Checkmark/Online").gameObject.SetActive(fobj.vstate == 2);
            go.transform.Find("Dismiss").gameObject.SetActive(fobj.vstate == 3);
            go.transform.Find("Dismiss/ClubName").GetComponent<UILabel>().text = fobj.club_name;
            go.transform.Find("Dismiss/id").GetComponent<UILabel>().text = (fobj.codeid).ToString().PadLeft(4, '0');
            go.transform.Find("Toggle").gameObject.SetActive(fobj.vstate != 3);
            go.transform.Find("Toggle/Checkmark").gameObject.SetActive(fobj.club_id == frdClubProxy.currentClubID);
            go.transform.Find("Toggle/Background").gameObject.SetActive(fobj.club_id != frdClubProxy.currentClubID);
        }

        void OnSlectClub(GameObject go)
        {
            // The click lands on the Toggle child, so its parent is the tile named after club_id.
            // Convert.ToInt32 throws a FormatException if that name is not a number.
            int club_id = Convert.ToInt32(go.transform.parent.name);
            onSlectClub(club_id);
        }

        /// <summary>
        /// Refreshes tiles that already exist by matching each tile name to a club_id. It never
        /// adds or removes tiles, and clubs without a tile are skipped. A null child ends the
        /// method early, which also skips FlushOnlineBtn.
        /// </summary>
        public void UpDateClubList()
        {
            if (_view == null)
            {
                return;
            }
            if (clubgrid.childCount > 0)
            {
                List<FrdClubObj> cbls = FrdClub.GetClubList();
                if (cbls != null && cbls.Count > 0)
                {
                    for (int i = 0; i < clubgrid.childCount; i++)
                    {
                        var gameobj = clubgrid.GetChild(i);
                        if (gameobj == null)
                        {
                            return;
                        }
                        for (int j = 0; j < cbls.Count; j++)
                        {
                            string str = cbls[j].club_id.ToString();
                            if (gameobj.name == str)
                            {
                                SetSingleClub(cbls[j], gameobj.gameObject);
                            }
                        }
                    }
                }
            }
            FlushOnlineBtn();
        }
        /// <summary>
        /// Shows the selected club's wx_id, or the placeholder text when it is null, empty or "-".
        /// The copy button is hidden every time this runs.
        /// </summary>
        private void UpdateAgentWechat()
        {
            if (_view != null)
            {
                FrdClubObj frdobj = frdClubProxy.GetCurSlectClub();
                if (frdobj != null)
                {
                    string wxstr = frdobj.wx_id;
                    if (string.IsNullOrEmpty(wxstr) || wxstr.Equals("-"))
                    {
                        wxstr = "未填写";
                    }
                    btnCopyWx.gameObject.SetActive(false);
                    agentWechat.GetComponent<UILabel>().text = wxstr;
                }
            }
        }

        #endregion

        #region 桌子列表
        /// <summary>
        /// Looks up the club for currentClubID. If there is none, the overload below clears the
        /// room grid.
        /// </summary>
        public void ShowClubRoom()
        {
            var curobj = FrdClub.GetClubObj(frdClubProxy.currentClubID);
            ShowClubRoom(curobj);
        }
        //显示当前选中俱乐部桌子列表
        public void ShowClubRoom(FrdClubObj frdobj)
        {
            if (frdobj == null)
            {
                ClearRoomGrid();
                return;
            }
            Init();
            UpdateAgentWechat();
            var rls = frdobj.GetRoomList();
            if (rls != null && rls.Count > 0)
            {
                if (roomGrid.childCount == 0)
                {
                    for (int i = 0; i < rls.Count; i++)
                    {
                        SetroomInfo(rls[i], false, -1);
                    }
                }
                else if (roomGrid.childCount > 0 && roomGrid.childCount <= rls.Count)
                {
                    int num = 0;
                    for (int i = 0; i < roomGrid.childCount; i++)
                    {
                        SetroomInfo(rls[i], true, i);
                        num = i;
                    }
                    for (int j = num + 1; j < rls.Count; j++)
                    {
                        SetroomInfo(rls[j], false, j);
                    }
                }
                else if (roomGrid.childCount > rls.Count)
                {
                    int num1 = 0;
                    int num2 = roomGrid.childCount;
                    for (int i = 0; i < rls.Count; i++)
                    {
                        SetroomInfo(rls[i], true, i);
                        num1 = i;
                    }
                    for (int j = num2 - 1; j >= num1 + 1; j--)
                    {
                        roomGrid.GetChild(j).gameObject.SetActive(false);
                    }
                }
                roomGrid.GetComponent<UIGrid>().repositionNow = true;
            }
            else
            {
                ClearRoomGrid();
            }
            FlushOnlineBtn();
        }

        /// <summary>
        /// Puts the room grid's scroll bar back to value 0 whenever a view exists.
        /// </summary>
        public void ResetClubRoomScollBar()
        {
            if (_view != null)
            {
                _view.transform.Find("BgPanel/GameTable/Scroll Bar").GetComponent<UIScrollBar>().value = 0;
            }
        }

        /// <summary>
        /// Writes the selected club's cur_ucount, followed by "人", onto the member button's label.
        /// </summary>
        private void FlushOnlineBtn()
        {
            if (_view != null)
            {
                FrdClubObj frdobj = frdClubProxy.GetCurSlectClub();
                if (frdobj != null)
                {
                    ((btnOnlineList).transform.Find("Background/Label_Member")).GetComponent<UILabel>().text = frdobj.cur_ucount.ToString()+"人";
                }
            }
        }

     

        //加载单个桌子对象
        private void SetroomInfo(FrdClubRoom room, bool isUpdate, int index)
        {
            var tmpobj = roomGrid.gameObject;
            GameObject go=null;
            if (isUpdate)
            {
                go = roomGrid.GetChild(index).gameObject;
            }
            else
            {
                go = NGUITools.AddChild(tmpobj, gamebaseitem.gameObject);
            }
            go.name = room.room_num.ToString();
            SetSingleRoom(room, go);
            UIEventListener.Get(go.transform.Find("joinbg").gameObject).onClick = OnSlectRoom;
            EffectButtonEvent.SetButtonCallBack(go.transform.Find("table/btncancerroom").gameObject, false, OnCancerRoom, true);
            go.SetActive(true);
        }
        /// <summary>
        /// Fills one room tile. The turn text is game_count_max plus "局", but when game_count_max
        /// is 0 it is the turn option name for part_select_index. Once gamestate is above 0, the
        /// base score label gives way to the playing label, and the turn text becomes the remaining
        /// count: max 8 with cur 3 gives 8 - 3 + 1 = 6.
        /// </summary>
        private void SetSingleRoom(FrdClubRoom room, GameObject go)
        {
            go.transform.Find("table/game").GetComponent<UISprite>().spriteName = FriendClubTool.GetGameTitleSpriteName(room.gameid, room.gamestate);
            go.transform.Find("table/game").GetComponent<UISprite>().MakePixelPerfect();
            string turn = room.game_count_max + "局";
            string difen = createRoomproxy.GetDiFen(room.gameid, room.roomPlaySet.di_select_index) + " 底分";
            if (room.game_count_max == 0)
            {
                turn = createRoomproxy.GetCommonPlayWayName(room.gameid, room.roomPlaySet.part_select_index.ToString(), CommonType.turn);
            }
            go.transform.Find("table/score").GetComponent<UILabel>().text = difen;
            go.transform.Find("table/score").gameObject.SetActive(room.gamestate == 0);
            go.transform.Find("table/Playing").gameObject.SetActive(room.gamestate > 0);
            FriendClubTool.SetPlayingLabelColor(room.gameid, go.transform.Find("table/Playing").GetComponent<UILabel>());
            go.transform.Find("table/num").GetComponent<UILabel>().text = turn;
            if (room.gamestate > 0)
            {
                int cturn = room.game_count_max - room.cur_game_count + 1;
                // The square-bracket tokens are NGUI color markup; [-] ends the colored run.
                go.transform.Find("table/num").GetComponent<UILabel>().text = "剩[E1C908]" + (cturn) + "[-]局";
            }
            //桌子玩法操作
            if (room.atID == 0 && room.is_tg_createroom)
            {
                go.transform.Find("joinbg").GetComponent<UISprite>().spriteName = "桌底1";
            }
            else
            {
                go.transform.Find("joinbg").GetComponent<UISprite>().spriteName = "桌底";
            }
            go.transform.Find("table/customTag").gameObject.SetActive(room.atID == 0);
            go.transform.Find("table/btncancerroom").gameObject.SetActive(room.atID == 0 && FriendClubTool.GetisAgent() && room.gamestate == 0);
            go.transform.Find("table/table").GetComponent<UISprite>().spriteName = FriendClubTool.GetTableSpriteName(room.gameid, room.gamestate);
            go.transform.Find("table/table").GetComponent<UISprite>().MakePixelPerfect();
            //头像
            Transform head = go.transform.Find("head");
            // The head node holds a layout for each seat count, named by user_count_max, for
            // example "head/4". All layouts are hidden first, and then only the matching one is
            // filled.
            FriendClubTool.HideChild(head);//隐藏所有子对象-七个位置布局
            Transform headPos = go.transform.Find("head/" + room.user_count_max);
            // transarr has user_count_max slots and is filled from the layout's children, so the
            // layout must not have more children than user_count_max. site_userimg is read in seat
            // order, and images load only when that array is non-empty.
            Transform[] transarr = new Transform[room.user_count_max];
            for (int j = 0; j < headPos.childCount; j++)
            {
                transarr[j] = headPos.GetChild(j);
                if (room.site_userimg != null && room.site_userimg.Length > 0)
                {
                    var imgobj = transarr[j].Find("head/headimg").gameObject;
                    PureSingleton<RALREVANUtilityTools>.Instance.LoadClubRoomHeadImg(room.site_userimg[j], imgobj, IMGSIZE.Min);
                }
                headPos.gameObject.SetActive(true);
            }
        }

        #endregion

        #region 清除桌子列表

        /// <summary>
        /// Does nothing without a view or children. Otherwise it hands roomGrid to
        /// FriendClubTool.HideChild and resets the room scroll bar, and the tiles stay in place for
        /// reuse.
        /// </summary>
        public void ClearRoomGrid()
        {
            if (_view == null)
            {
                return;
            }
            if (roomGrid.childCount > 0)
            {
                FriendClubTool.HideChild(roomGrid);
                ResetClubRoomScollBar();
            }
        }

        #endregion

        /// <summary>
        /// The click target is joinbg, so its parent is the tile named room_num; the room is looked
        /// up in the selected club. A room that has not started (gamestate below 1) opens the rules
        /// window. A room in play asks the owner for live scores. A missing club or room ends the
        /// handler quietly.
        /// </summary>
        private void OnSlectRoom(GameObject go)
        {
            if (onSelcetRoom != null)
            {
                var curobj = frdClubProxy.GetCurSlectClub();
                if (curobj == null)
                {
                    return;
                }
                FrdClubRoom room = curobj.GetFrdClubRoom(go.transform.parent.name);
                if (room == null)
                {
                    return;
                }
                if (room.gamestate < 1)
                {
                    ShowRoomRules(room);
                }
                else
                {
                    onGetRuntimeScore(room);
                }
            }
        }

        /// <summary>
        /// Fills the score window for a room in play. The five player slots are hidden first, and
        /// then one is filled per entry of site_userid, up to five. site_username, site_userimg and
        /// site_score are read at the same index, so they must be at least as long as site_userid.
        /// The window closes through its button, the input manager or the mask.
        /// </summary>
        public void ShowRunTimeScore(FrdClubRoom room)
        {
            if (_view == null)
            {
                return;
            }
            if (room == null)
            {
                return;
            }
            Transform[] arr = new Transform[5];//房间内最多5个人
            for (int k = 0; k < arr.Length; k++)
            {
                // Slots are looked up by name, player0 to player4, to match the fixed size of the
                // array.
                arr[k] = GameRecordWnd.Find("player" + k);
                arr[k].gameObject.SetActive(false);
            }
            GameRecordWnd.Find("TableNum/TableNum").GetComponent<UILabel>().text = room.room_num;
            GameRecordWnd.Find("Turn/Turn_current").GetComponent<UILabel>().text = room.cur_game_count.ToString();
            GameRecordWnd.Find("Turn/Turn_total").GetComponent<UILabel>().text = room.game_count_max.ToString()+"局";
            EffectButtonEvent.SetButtonCallBack(GameRecordWnd.Find("Btn_Close").gameObject, false, OnCloseRuntimeScore, true);
            RALREVANInputMng.instance.Add(GameRecordWnd.Find("Btn_Close").gameObject, OnCloseRuntimeScore);
            UIEventListener.Get(GameRecordWnd.Find("mask").gameObject).onClick = OnCloseRuntimeScore;
            if (room.site_userid != null && room.site_userid.Length > 0)
            {
                for (int i = 0; i < arr.Length; i++)
                {
                    if (i < room.site_userid.Length)
                    {
                        arr[i].Find("name").GetComponent<UILabel>().text = room.site_username[i];
                        arr[i].Find("id").GetComponent<UILabel>().text = room.site_userid[i].ToString();
                        arr[i].Find("Spr_owner").gameObject.SetActive(room.owner_uid == room.site_userid[i]);
                        PureSingleton<RALREVANUtilityTools>.Instance.LoadHeadImg(room.site_userimg[i], arr[i].Find("HeadIcon/headimg").gameObject, IMGSIZE.Min);
                        // The score text comes from SSWYUnitConvert.GetPlayBackFloatString. A
                        // positive score gets one color tag and a leading plus sign, a negative
                        // score gets another color tag, and 0 is shown unformatted.
                        int curscore = room.site_score[i];
                        string scorestr = SSWYUnitConvert.GetPlayBackFloatString(curscore);
                        if (curscore > 0)
                        {
                            scorestr = "[6EF047]+" + scorestr;
                        }
                        else if (curscore < 0)
                        {
                            scorestr = "[FF8E8E]" + scorestr;
                        }
                        arr[i].Find("score").GetComponent<UILabel>().text = scorestr;
                        arr[i].gameObject.SetActive(true);
                    }
                }
            }
            GameRecordWnd.gameObject.SetActive(true);
        }

        void OnCloseRuntimeScore(GameObject go)
        {
            CloseRuntimeScore();
        }

        public void CloseRuntimeScore()
        {
            if (_view == null)
            {
                return;
            }
            GameRecordWnd.gameObject.SetActive(false);
        }

        /// <summary>
        /// The cancel button sits at table/btncancerroom inside the tile, so going up two parents
        /// reaches the tile named room_num.
        /// </summary>
        void OnCancerRoom(GameObject go)
        {
            if (onCancerRoom != null)
            {
                onCancerRoom(go.transform.parent.parent.name);
            }
        }
        /// <summary>
        /// Finds the tile whose name equals room.room_num and rewrites it in place. If no tile
        /// matches, nothing is added.
        /// </summary>
        public void UpdateClubRoom(FrdClubRoom room)
        {
            if (_view != null && room != null && roomGrid.childCount > 0)
            {
                for (int i = 0; i < roomGrid.childCount; i++)
                {
                    var subgrid = roomGrid.GetChild(i);
                    if (subgrid.name.Equals(room.room_num))
                    {
                        SetSingleRoom(room, subgrid.gameObject);
                    }
                }
            }
        }

        /// <summary>
        /// Opens the rules window for a room that has not started, unless the saved preference lets
        /// it skip. The room is stored in curroom before anything else. If GetHasPrefer returns
        /// this room's non-zero atID and text entry 260056 is empty or "0", onSelcetRoom fires
        /// straight away and no window opens. For example, atID 7 with saved preference 7 and entry
        /// "0" joins at once, while entry "1" shows the window.
        /// </summary>
        public void ShowRoomRules(FrdClubRoom room)
        {
            if (_view == null || room == null)
            {
                return;
            }
            string skip = RALREVANTextManager.Instance.GetByID("260056");
            //玩法规则展示房间
            curroom = room;
            int hasprefer = FriendClubTool.GetHasPrefer(room.club_id, room.atID);
            if (hasprefer != -1 && hasprefer == room.atID&&room.atID!=0)
            {
                if (!string.IsNullOrEmpty(skip))
                {
                    if (skip.Equals("0"))
                    {
                        onSelcetRoom(room);
                        return;
                    }
                }
                else
                {
                    onSelcetRoom(room);
                    return;
                }
            }
            // Same turn text rule as SetSingleRoom, but the base score here ends in "分" instead of
            // " 底分".
            string turn = room.game_count_max + "局";
            string difen = createRoomproxy.GetDiFen(room.gameid, room.roomPlaySet.di_select_index) + "分";
            if (room.game_count_max == 0)
            {
                turn = createRoomproxy.GetCommonPlayWayName(room.gameid, room.roomPlaySet.part_select_index.ToString(), CommonType.turn);
            }
            RuleShowWnd.Find("Label_FangFei").GetComponent<UILabel>().text = createRoomproxy.GetCostWayString(room.gameid, room.roomPlaySet.cost_way.ToString(), room.roomPlaySet.part_select_index.ToString());
            RuleShowWnd.Find("Label_DiFen").GetComponent<UILabel>().text = difen;
            RuleShowWnd.Find("Label_turn").GetComponent<UILabel>().text = turn;
            // All labels under WanFaBG are hidden first; the ones used are then found by the names
            // "Label (1)", "Label (2)" and so on. num counts the labels used. For example, two
            // special ways plus room_options [1, 0] fill Label (1) and Label (2) with the ways and
            // Label (3) with the NoItem limit.
            Transform wanfalabel = RuleShowWnd.Find("WanFaBG");
            for (int i = 0; i < wanfalabel.childCount; i++)
            {
                wanfalabel.GetChild(i).gameObject.SetActive(false);
            }
            int num = 0;
            if (room.roomPlaySet != null && room.roomPlaySet.speplay_ways != null && room.roomPlaySet.speplay_ways.Count > 0)
            {
                for (int i = 0; i < room.roomPlaySet.speplay_ways.Count; i++)
                {
                    num = i + 1;
                    Debug.Log(wanfalabel.childCount);
                    // Special ways are written only while num is below the child count, so ways
                    // beyond the labels available are left out.
                    if (num < wanfalabel.childCount)
                    {
                        var curlabbel = wanfalabel.Find("Label (" + num + ")").GetComponent<UILabel>();
                        curlabbel.text = createRoomproxy.GetPlayWayName(room.gameid, room.roomPlaySet.speplay_ways[i].ToString());
                        curlabbel.gameObject.SetActive(true);
                    }
                }
                if (room.roomPlaySet.room_options[0] == 1)
                {
                    num = num + 1;
                    var curlabbel = wanfalabel.Find("Label (" + num + ")").GetComponent<UILabel>();
                    curlabbel.text = createRoomproxy.GetCommonPlayWayName(room.gameid, "NoItem", CommonType.limit);
                    curlabbel.gameObject.SetActive(true);
                }
                if (room.roomPlaySet.room_options[1] == 1)
                {
                    num = num + 1;
                    var curlabbel = wanfalabel.Find("Label (" + num + ")").GetComponent<UILabel>();
                    curlabbel.text = createRoomproxy.GetCommonPlayWayName(room.gameid, "MobileNum", CommonType.limit);
                    curlabbel.gameObject.SetActive(true);
                }
            }
            // The club name comes from the selected club, not from room.club_id, so
            // GetCurSlectClub must return a club here.
            RuleShowWnd.Find("ClubName").GetComponent<UILabel>().text = frdClubProxy.GetCurSlectClub().club_name;
            // The room number is stored in the join button's RoomID label, and OnPressRuleJoinGame
            // reads it back to find the room.
            btnJoinGame.Find("RoomID").GetComponent<UILabel>().text = room.room_num;
            EffectButtonEvent.SetButtonCallBack(btnCloseRule.gameObject, false, OnPressRuleClose, true);
            RALREVANInputMng.instance.Add(btnCloseRule.gameObject, OnPressRuleClose);
            EffectButtonEvent.SetButtonCallBack(btnJoinGame.gameObject, false, OnPressRuleJoinGame, true);
            // Custom rooms (atID 0) show the custom tip and hide the preference toggle. Other
            // rooms show the toggle cleared to false and save the preference as true for this club
            // and atID through FriendClubTool.SetRoomRulePrefer.
            RuleShowWnd.Find("CustomTableTip").gameObject.SetActive(room.atID == 0);
            var tipToggle = RuleShowWnd.Find("TipToggle").GetComponent<UIToggle>();
            tipToggle.gameObject.SetActive(!(room.atID == 0));
            if (room.atID != 0)
            {
                tipToggle.value = false;
                FriendClubTool.SetRoomRulePrefer(curroom.club_id, room.atID, true);
            }
            UIEventListener.Get(tipToggle.gameObject).onClick = OnClickToogle;
            RuleShowWnd.gameObject.SetActive(true);
        }

        /// <summary>
        /// Saves the opposite of the toggle's current value for curroom's club and atID: a checked
        /// toggle stores false, an unchecked one stores true.
        /// </summary>
        private void OnClickToogle(GameObject go)
        {
            bool isdefault=go.GetComponent<UIToggle>().value;
            if (isdefault)
            {
                FriendClubTool.SetRoomRulePrefer(curroom.club_id, curroom.atID, false);
            }
            else
            {
                FriendClubTool.SetRoomRulePrefer(curroom.club_id, curroom.atID, true);
            }
        }

        /// <summary>
        /// Reads the room number back from the RoomID label and looks it up in the selected club.
        /// The result, which can be null if the room is gone, goes to onSelcetRoom, and then the
        /// window closes.
        /// </summary>
        void OnPressRuleJoinGame(GameObject go)
        {
            if (go != null)
            {
                string roomnum = go.transform.Find("RoomID").GetComponent<UILabel>().text;
                var frdobj = frdClubProxy.GetCurSlectClub();
                if (frdobj != null)
                {
                    var roomtmp = frdobj.GetFrdClubRoom(roomnum);
                    onSelcetRoom(roomtmp);
                    CloseRoomRule();
                }
            }
        }

        void OnPressRuleClose(GameObject go)
        {
            CloseRoomRule();
        }

        public void CloseRoomRule()
        {
            if (_view != null)
            {
                RuleShowWnd.gameObject.SetActive(false);
            }
        }

        #region 在线成员

        /// <summary>
        /// Refreshes the idle and playing counts and the club tiles before rebuilding the member
        /// grid, using the same reuse, clone and hide rule as the other lists. The update listener
        /// is removed before it is added, so repeated calls leave exactly one subscription to
        /// Main.updateEvent. This method does not check _view.
        /// </summary>
        public void ShowCurClubOnLinePlayer(List<FrdClubOnlineUser> onlineList)
        {
            UpdateOnLinePlayerState();
            UpDateClubList();
            if (onlineList != null && onlineList.Count > 0)
            {
                if (onLineGrid.childCount == 0)
                {
                    for (int i = 0; i < onlineList.Count; i++)
                    {
                        SetOnlinePlayerInfo(onlineList[i], false, -1);
                    }
                }
                else if (onLineGrid.childCount > 0 && onLineGrid.childCount <= onlineList.Count)
                {
                    int num = 0;
                    for (int i = 0; i < onLineGrid.childCount; i++)
                    {
                        SetOnlinePlayerInfo(onlineList[i], true, i);
                        num = i;
                    }
                    for (int j = num + 1; j < onlineList.Count; j++)
                    {
                        SetOnlinePlayerInfo(onlineList[j], false, j);
                    }
                }
                else if (onLineGrid.childCount > onlineList.Count)
                {
                    int num1 = 0;
                    int num2 = onLineGrid.childCount;
                    for (int i = 0; i < onlineList.Count; i++)
                    {
                        SetOnlinePlayerInfo(onlineList[i], true, i);
                        num1 = i;
                    }
                    for (int j = num2 - 1; j >= num1 + 1; j--)
                    {
                        onLineGrid.GetChild(j).gameObject.SetActive(false);
                    }
                }
                onLineGrid.GetComponent<UIGrid>().repositionNow = true;
                onLineGrid.gameObject.SetActive(true);
            }
            else
            {
                ClearOnLinePlayer();
            }
            onLinePlayerScrollview.onDragStarted = OnDragEndScrollStart;
            onLinePlayerScrollview.onDragFinished = OnDragEndScrollEnd;
            Main.updateEvent -= OnLinePlayerListener;
            Main.updateEvent += OnLinePlayerListener;
        }

        /// <summary>
        /// Slides OnlineList from x 0 to x -267 over 0.15 seconds. It starts only when x is exactly
        /// 0, so a list already open or still moving is left alone. The finish callback is added as
        /// one-shot, so each slide fires OpenOnListFinish once.
        /// </summary>
        public void OpenOnLineList()
        {
            if (_view == null)
            {
                return;
            }
            var tmp = MemberList.transform.Find("OnlineList");
            Vector3 startPos = Vector3.zero;
            Vector3 endPos = new Vector3(-267, 0, 0);
            Vector3 curpos = tmp.localPosition;
            if (curpos.x == 0)
            {
                TweenPosition TMP = TweenPosition.Begin(tmp.gameObject, 0.15f, endPos);
                EventDelegate.Add(TMP.onFinished, OpenOnListFinish, true);
            }
        }

        /// <summary>
        /// Marks the list as open for Init, hides the hint and the open button, and shows the mask
        /// and the close tab.
        /// </summary>
        private void OpenOnListFinish()
        {
            isOnLineListOpen = true;
            onLinePlayerMorTips.gameObject.SetActive(false);
            btnOnlineList.gameObject.SetActive(false);
            btncloseOnlineList.gameObject.SetActive(true);
            uiClostOnlineList.gameObject.SetActive(true);
        }

        /// <summary>
        /// Undoes the open state: it resets the idle and playing labels to "--", hides the grid,
        /// scrolls back to the start and unsubscribes the per-frame listener. The listener stays
        /// off until ShowCurClubOnLinePlayer runs again.
        /// </summary>
        private void CLoseOnListFinish()
        {
            isOnLineListOpen = false;
            btnOnlineList.gameObject.SetActive(true);
            btncloseOnlineList.gameObject.SetActive(false);
            uiClostOnlineList.gameObject.SetActive(false);
            ((MemberList).transform.Find("OnlineList/OnlineInfo/Label_AFK")).GetComponent<UILabel>().text = "空闲：--";
            ((MemberList).transform.Find("OnlineList/OnlineInfo/Label_Playing")).GetComponent<UILabel>().text = "游戏中：--";
            onLineGrid.gameObject.SetActive(false);
            OnLinePlayerScrollBar.value = 0;
            onLinePlayerMorTips.gameObject.SetActive(false);
            Main.updateEvent -= OnLinePlayerListener;
        }

        /// <summary>
        /// Slides the list back to x 0, but only when it is currently to the left (x below 0);
        /// CLoseOnListFinish runs once the tween ends.
        /// </summary>
        public void CloseOnLineList()
        {
            if (_view == null)
            {
                return;
            }
            var tmp = MemberList.transform.Find("OnlineList");
            Vector3 startPos = Vector3.zero;
            Vector3 endPos = new Vector3(-267, 0, 0);
            Vector3 curpos = tmp.localPosition;
            if (curpos.x < 0)
            {
                TweenPosition TMP = TweenPosition.Begin(tmp.gameObject, 0.15f, startPos);
                EventDelegate.Add(TMP.onFinished, CLoseOnListFinish, true);
            }
        }

        /// <summary>
        /// Idle is cur_ucount minus cur_game_ucount, and both numbers are clamped to 0. For
        /// example, 10 online with 4 playing shows 6 and 4, while 3 online with 5 playing shows 0
        /// and 5. Without a selected club, both show 0.
        /// </summary>
        public void UpdateOnLinePlayerState()
        {
            if (_view == null)
            {
                return;
            }
            int curAff = 0;
            int curPlay = 0;
            var frdobj = frdClubProxy.GetCurSlectClub();
            if (frdobj != null)
            {
                curAff = frdobj.cur_ucount - frdobj.cur_game_ucount;
                curPlay = frdobj.cur_game_ucount;
            }
            if (curAff < 0) { curAff = 0; }
            if (curPlay < 0) { curPlay = 0; }
            ((MemberList).transform.Find("OnlineList/OnlineInfo/Label_AFK")).GetComponent<UILabel>().text = "空闲：" + curAff;
            ((MemberList).transform.Find("OnlineList/OnlineInfo/Label_Playing")).GetComponent<UILabel>().text = "游戏中：" + curPlay;
        }

        /// <summary>
        /// Same reuse-or-clone step as SetClubListInfo; the tile name is userid. The state label
        /// defaults to idle and switches to playing only when ustate is 3.
        /// </summary>
        private void SetOnlinePlayerInfo(FrdClubOnlineUser user, bool isUpdate, int index)
        {
            var tmpobj = onLineGrid.gameObject;
            GameObject go;
            if (isUpdate)
            {
                go = onLineGrid.GetChild(index).gameObject;
            }
            else
            {
                go = NGUITools.AddChild(tmpobj, onlinePlayer.gameObject);
            }
            go.name = user.userid.ToString();
            PureSingleton<RALREVANUtilityTools>.Instance.LoadHeadImg(user.wx_img, go.transform.Find("HeadIcon/headimg").gameObject, IMGSIZE.Min);
            go.transform.Find("name").GetComponent<UILabel>().text = user.wx_name;
            go.transform.Find("GameState").GetComponent<UILabel>().text = "[00AE14]空闲";
            if (user.ustate == 3)
            {
                go.transform.Find("GameState").GetComponent<UILabel>().text = "[F25151]游戏中";
            }
            go.SetActive(true);
        }

        /// <summary>
        /// Plays the hint tween forward as soon as a drag begins on the member list.
        /// </summary>
        private void OnDragEndScrollStart()
        {
            onLinePlayerMorTips.GetComponent<UIPlayTween>().playDirection = AnimationOrTween.Direction.Forward;
            onLinePlayerMorTips.GetComponent<UIPlayTween>().Play(true);
        }

        /// <summary>
        /// Plays the hint tween back when the drag ends. If the scroll bar has reached the bottom
        /// (0.999 or more, allowing for float error), it asks the owner for more members.
        /// </summary>
        private void OnDragEndScrollEnd()
        {
            onLinePlayerMorTips.GetComponent<UIPlayTween>().playDirection = AnimationOrTween.Direction.Reverse;
            onLinePlayerMorTips.GetComponent<UIPlayTween>().Play(true);
            if (OnLinePlayerScrollBar.value >= (1 - 0.001f))
            {
                if (onUpdateOnLinePlayer != null)
                {
                    onUpdateOnLinePlayer();
                }
            }
        }

        /// <summary>
        /// Public so the owner can unsubscribe when the screen goes away; removing a delegate that
        /// is not subscribed does nothing.
        /// </summary>
        public void RemovenLinePlayerListener()
        {
            Main.updateEvent -= OnLinePlayerListener;
        }

        /// <summary>
        /// Runs every frame while subscribed, and is idle without a view. It keeps the hint active,
        /// plays it forward while the user drags at the very bottom, and plays it back whenever the
        /// bar is above 0.999.
        /// </summary>
        public void OnLinePlayerListener()
        {
            if (_view != null)
            {
                onLinePlayerMorTips.gameObject.SetActive(true);
                if (onLinePlayerScrollview.isDragging && OnLinePlayerScrollBar.value >= 1)
                {
                    onLinePlayerMorTips.GetComponent<UIPlayTween>().playDirection = AnimationOrTween.Direction.Forward;
                    onLinePlayerMorTips.GetComponent<UIPlayTween>().Play(true);
                }
                if (OnLinePlayerScrollBar.value < (1 - 0.001f))
                {
                    onLinePlayerMorTips.GetComponent<UIPlayTween>().playDirection = AnimationOrTween.Direction.Reverse;
                    onLinePlayerMorTips.GetComponent<UIPlayTween>().Play(true);
                }
            }
        }

        /// <summary>
        /// Hides the member tiles through FriendClubTool.HideChild, but only when there are any.
        /// The scroll bar is not reset here.
        /// </summary>
        private void ClearOnLinePlayer()
        {
            if (_view == null)
            {
                return;
            }
            if (onLineGrid.childCount > 0)
            {
                FriendClubTool.HideChild(onLineGrid);
            }
        }

        #endregion
        /// <summary>
        /// Builds the auto-room rules window from the selected club's autoplaySetList. The slots
        /// are the children Room0 to Room3 of AutoTableList. Unlike the other lists, every slot's
        /// contents are destroyed and rebuilt on each call. The close button is wired before the
        /// club check, so it works even when the method stops early. Owners get editable Type1
        /// items with change and delete buttons; other members get read-only Type2 items.
        /// </summary>
        public void SetAutoRoom()
        {
            if (_view == null)
            {
                return;
            }
            FrdClubObj curFrdclubObj = frdClubProxy.GetCurSlectClub();
            Transform type_0 = AutoTableWnd.Find("Type0");//添加玩法item
            Transform type_1 = AutoTableWnd.Find("Type1");//可修改item
            Transform type_2 = AutoTableWnd.Find("Type2");//不可修改item
            Transform grid = AutoTableWnd.Find("AutoTableList");//grid
            EffectButtonEvent.SetButtonCallBack(AutoTableWnd.Find("Btn_Close").gameObject, false, OnModifyClubAutoPlaySet, true);
            RALREVANInputMng.instance.Add(AutoTableWnd.Find("Btn_Close").gameObject, OnModifyClubAutoPlaySet);
            if (curFrdclubObj == null)
            {
                return;
            }
            bool isOwner = curFrdclubObj.isOwner?true:false;
            List<ClubRoomPlaySet> setingls = curFrdclubObj.autoplaySetList;
            if (setingls != null && setingls.Count > 0)
            {
                if (isOwner)
                {
                    AutoTableWnd.Find("Title").GetComponent<UILabel>().text = "自动房玩法设置";
                }
                else
                {
                    AutoTableWnd.Find("Title").GetComponent<UILabel>().text = "自动房规则";
                }
                AutoTableWnd.Find("AutoTableTip").gameObject.SetActive(isOwner);
                for (int i = 0; i < grid.childCount; i++)
                {
                    Transform child = grid.GetChild(i);
                    if (child.childCount > 0)
                    {
                        NGUITools.DestroyChildren(child);
                    }
                }
                int loopcount = setingls.Count;
                for (int i = 0; i < setingls.Count; i++)
                {
                    var tmp = setingls[i];
                    //type_1为可修改的玩法盒子.type_2为不可修改的玩法盒子
                    GameObject go = null;
                    if (isOwner)
                    {
                        // Entry i goes into slot "Room" + i, so the list must not be longer than
                        // the number of slots under AutoTableList.
                        go = NGUITools.AddChild(grid.Find("Room" + i).gameObject, type_1.gameObject);
                        EffectButtonEvent.SetButtonCallBack(go.transform.Find("Btn_ChangeRule").gameObject, false, OnModifyClubAutoPlaySet, true);
                        EffectButtonEvent.SetButtonCallBack(go.transform.Find("Btn_Delete").gameObject, false, OnModifyClubAutoPlaySet, true);
                    }
                    else
                    {
                        go = NGUITools.AddChild(grid.Find("Room" + i).gameObject, type_2.gameObject);
                    }
                    if (go != null)
                    {
                        // The item is named after the entry's atID.
                        go.name = tmp.atID.ToString();
                        go.transform.Find("game").GetComponent<UILabel>().text = createRoomproxy.GetGameName(tmp.gameid);
                        UILabel ruleLb = go.transform.Find("DetailPanel/Label").GetComponent<UILabel>();
                        string part = createRoomproxy.GetCommonPlayWayName(tmp.gameid, tmp.part_select_index.ToString(), CommonType.turn);
                        string difen = createRoomproxy.GetDiFen(tmp.gameid, tmp.di_select_index) + "分";
                        string cost = createRoomproxy.GetCostWayString(tmp.gameid, tmp.cost_way.ToString(), tmp.part_select_index.ToString());
                        // The rule text has one line each for base score, cost and turns, then one
                        // line per special way, then the limit lines. For example, two ways plus
                        // room_options [0, 1] gives six lines, the last being the MobileNum limit.
                        string rules = difen + "\n" + cost + "\n" + part + "\n";
                        for (int ruleins = 0; ruleins < tmp.speplay_ways.Count; ruleins++)
                        {
                            rules += createRoomproxy.GetPlayWayName(tmp.gameid, tmp.speplay_ways[ruleins].ToString());
                            if (ruleins < tmp.speplay_ways.Count - 1)
                            {
                                rules += "\n";
                            }
                        }
                        if (tmp.room_options != null && tmp.room_options.Length > 0)
                        {
                            if (tmp.room_options[0] == 1)
                            {
                                rules += "\n";
                                rules += createRoomproxy.GetCommonPlayWayName(tmp.gameid, "NoItem", CommonType.limit);
                            }
                            if (tmp.room_options[1] == 1)
                            {
                                rules += "\n";
                                rules += createRoomproxy.GetCommonPlayWayName(tmp.gameid, "MobileNum", CommonType.limit);
                            }
                        }
                        ruleLb.text = rules;

                    }
                }
                // Owners with fewer than four entries get an add item in the next free slot. For
                // example, two entries fill Room0 and Room1, and the add item goes into Room2.
                if (isOwner && loopcount < 4)
                {
                    GameObject go = NGUITools.AddChild(grid.Find("Room" + loopcount).gameObject, type_0.gameObject);
                    EffectButtonEvent.SetButtonCallBack(go.transform.Find("Btn_AddRule").gameObject, false, OnModifyClubAutoPlaySet, true);
                }
            }
            else
            {
                for (int i = 0; i < grid.childCount; i++)
                {
                    Transform child = grid.GetChild(i);
                    if (child.childCount > 0)
                    {
                        NGUITools.DestroyChildren(child);
                    }
                }
                // With no entries, an owner gets only the add item in Room0. A non-owner gets an
                // alert built from text entries 260008, 1302190 and 260007, and the window opens
                // empty.
                if (isOwner)
                {
                    GameObject go = NGUITools.AddChild(grid.Find("Room0").gameObject, type_0.gameObject);
                    EffectButtonEvent.SetButtonCallBack(go.transform.Find("Btn_AddRule").gameObject, false, OnModifyClubAutoPlaySet, true);
                }
                else
                {
                    GameFacade.Instance.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), RALREVANTextManager.Instance.GetByID("1302190"), RALREVANTextManager.Instance.GetByID("260007"), true));
                }
            }
            AutoTableWnd.gameObject.SetActive(true);
        }

        /// <summary>
        /// Every auto-room button is stored in curDelete first. Btn_Delete only opens a confirm
        /// alert, with CancerDelete and ConfirmDelete as its callbacks. Any other button goes to
        /// onModifyAutoRoomRule at once.
        /// </summary>
        void OnModifyClubAutoPlaySet(GameObject go)
        {
            curDelete = go;
            if (go.name == "Btn_Delete")
            {
                GameFacade.Instance.SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(
                                         "提示",
                                         RALREVANTextManager.Instance.GetByID("1302195"),
                                         "取消",
                                         "删除",
                                         CancerDelete,
                                         ConfirmDelete, BtnColor.red, BtnColor.green, false
                                         ));
                return;
            }
            onModifyAutoRoomRule(go);
        }
        /// <summary>
        /// 取消删除
        /// </summary>
        void CancerDelete()
        {
        }
        /// <summary>
        ///确认删除 
        /// </summary>
        void ConfirmDelete()
        {
            // Forwards the stored delete button, so the owner sees the same object it would have
            // received without the confirmation.
            if(curDelete!=null)
            {
                onModifyAutoRoomRule(curDelete);
            }
        }

        /// <summary>
        /// Only hides the window; the slot contents stay until the next SetAutoRoom destroys them.
        /// </summary>
        public void CloseAutoRoomSet()
        {
            if (_view != null)
            {
                AutoTableWnd.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Only shows the panel; its mask and quit handlers were wired once in Prog_InitView.
        /// </summary>
        public void ShowSetting()
        {
            if (_view == null)
            {
                return;
            }
            SettingPanel.gameObject.SetActive(true);
        }

        public void CloseSetting()
        {
            if (_view == null)
            {
                return;
            }
            SettingPanel.gameObject.SetActive(false);
        }

        void OnCloseSetting(GameObject go)
        {
            CloseSetting();
        }

        void OnLeaveClub(GameObject go)
        {
            // leaveClub is invoked without a null check and before the panel closes.
            leaveClub(go);
            CloseSetting();
        }

        /// <summary>
        /// Slides the member list closed; its finish callback then unsubscribes the per-frame
        /// listener.
        /// </summary>
        public void DisConnect()
        {
            CloseOnLineList();
        }

        /// <summary>
        /// Adds one for each club whose club_id is not 0 and whose vstate is not 3, and one more
        /// for each club that has at least one room, so one club can count twice. For example, a
        /// usable club with no rooms plus a vstate 3 club with two rooms gives 2. Init only tests
        /// the result against 0.
        /// </summary>
        private int GetCLubRoomCount()
        {
            List<FrdClubObj> tmpClubList = FrdClub.GetClubList();
            int count = 0;
            for (int i = 0; i < tmpClubList.Count; i++)
            {
                if (tmpClubList[i].club_id != 0 && tmpClubList[i].vstate!=3)
                {
                    count++;
                }
                if (tmpClubList[i].GetRoomList().Count>0)
                {
                    count++;
                }
            }
            return count;
        }
    }
}
