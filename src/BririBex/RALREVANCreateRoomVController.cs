/*
 * Builds a create-room panel by cloning template widgets according to the node lists that the
 * create-room proxy supplies, then hands the clones to a tab menu, a shared common section and one
 * content section per game id. Prog_InitView finds the templates and buttons, CreateUI clones the
 * game, common and tab nodes, and Init wires the menu callbacks and builds the sections. Choosing
 * a tab or a person count hides every game section, shows the resolved one, refreshes the common
 * section and records currentGameID. The create, custom-table and save-setting buttons each run
 * OnClickCreate, which saves the shown settings and passes currentGameID to createFriendTable.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ElteNo.CBase;
using PureMVC.Patterns;

namespace BririBex
{
    public class RALREVANCreateRoomVController : RALREVANViewBase
    {
        #region field
        /// <summary>
        /// Supplies the game, common and tab node lists, the default game id and the per-node
        /// activity check that the cloning and menu code rely on.
        /// </summary>
        private RALREVANCreateRoomPController _proxy;
        private RALREVANFriendClubPController _fClubProxy;

        /// <summary>
        /// The "CreatTable" child of the view; every template lookup and every clone parent path is
        /// resolved relative to it.
        /// </summary>
        private Transform _Root;

        private Transform tabRoot;
        private Transform tabCommonRoot;
        private Transform tipRoot;

        /// <summary>
        /// Templates found once in Prog_InitView and cloned by CreateElement according to each
        /// node's type; they are never shown as they are.
        /// </summary>
        private GameObject singleToggle;
        private GameObject multToggle;
        private GameObject turnSelection;
        private GameObject areaToggle;
        private GameObject difen;
        private GameObject btnTip;
        private GameObject tab;
        private GameObject btnClose;
        private GameObject btnCreate;
        private GameObject btnCustomTable;
        private GameObject btnSaveSetting;
        private GameObject saveSettingTip;
        /// <summary>
        /// The last detail tip chosen by ShowDetail, kept so that closing or hiding the panel can
        /// hide it again.
        /// </summary>
        private GameObject currDetalTip;

        private UIScrollBar uiscrollbar;

        private RALREVANTabMenu tabMenu;
        private RALREVANTabCommon tabCommon;

        /// <summary>
        /// Filled in the same order as the proxy lists that are passed with them to the tab menu
        /// and the common section.
        /// </summary>
        private List<GameObject> listTab;
        private List<GameObject> listCommon;
        /// <summary>
        /// dictGame gathers each game's toggles, base-score widget and buttons by game id;
        /// dictTabContent holds the one content section built for each game id.
        /// </summary>
        private Dictionary<string, UIElement> dictGame;
        private Dictionary<string, RALREVANTabContent> dictTabContent;

        /// <summary>
        /// The game whose section is shown; OnClickCreate saves that section and passes this id on.
        /// Every show path overwrites it once a section is found.
        /// </summary>
        private string currentGameID;
		// 是否显示开关可用的俱乐部钻石
        private bool _isUseClubDiamond;

        /// <summary>
        /// Set by the first ShowUI; ShowByCreateAuto uses it to choose between a full show and a
        /// quick re-show.
        /// </summary>
        private bool _isOpened;

        /// <summary>
        /// createFriendTable receives currentGameID from OnClickCreate; closeFriendTable receives
        /// an empty string from OnClickClose.
        /// </summary>
        public Action<string> createFriendTable;//创建一个房间
        public Action<string> closeFriendTable;//关闭
        #endregion


        #region constructor
        /// <summary>
        /// The collections are created here so that CreateUI can fill them. The proxies come from
        /// the facade through an "as" cast, so a proxy registered under another type comes back
        /// null.
        /// </summary>
        public RALREVANCreateRoomVController(SSWYUIAsset asset) : base(asset) {
            listTab = new List<GameObject>();
            listCommon = new List<GameObject>();

            dictGame = new Dictionary<string, UIElement>();
            dictTabContent = new Dictionary<string, RALREVANTabContent>();

            //默认显示跑得快
            currentGameID = RALREVANConstant.DEFAULTGAMEID;

            _fClubProxy = GameFacade.Instance.RetrieveProxy("FriendClubProxy") as RALREVANFriendClubPController;
            _proxy = GameFacade.Instance.RetrieveProxy(Proxy.NAME) as RALREVANCreateRoomPController;
        }
        #endregion


        #region UI需求方法
        /// <summary>
        /// Order matters: the templates must be found before CreateUI clones them, and CreateUI
        /// must fill the lists and dictGame before InitView builds the menu and the sections from
        /// them.
        /// </summary>
        protected override void Prog_InitView() {
            base.Prog_InitView();

            _Root = _view.transform.Find("CreatTable");
            singleToggle = _Root.Find("ToggleTemplate/Toggle/Toggle").gameObject;
            multToggle = _Root.Find("ToggleTemplate/MultipleSelection/MultipleSelection").gameObject;
            turnSelection = _Root.Find("ToggleTemplate/TurnSelection/TurnSelection").gameObject;
            areaToggle = _Root.Find("ToggleTemplate/Toggle_area/Toggle_area").gameObject;
            difen = _Root.Find("ToggleTemplate/DiFen/DiFen").gameObject;
            btnTip = _Root.Find("ToggleTemplate/Btn_Tip/Btn_Tip").gameObject;
            tab = _Root.Find("tab/baseitem/Toggle").gameObject;
            tipRoot = _Root.Find("Tip/DetailTip");
            btnClose = _Root.Find("CloseBtn").gameObject;

            // The close button hides the panel. The create, custom-table and save-setting buttons
            // all call OnClickCreate, so they differ only in which of them the Show* methods leave
            // visible.
            EffectButtonEvent.SetButtonCallBack(btnClose, false, OnClickClose, false);

            btnCreate = _Root.Find("CreatBtn").gameObject;
            EffectButtonEvent.SetButtonCallBack(btnCreate, false, OnClickCreate, false);

            btnCustomTable = _Root.Find("CustomTableBtn").gameObject;
            EffectButtonEvent.SetButtonCallBack(btnCustomTable, false, OnClickCreate, false);

            btnSaveSetting = _Root.Find("SaveSettingBtn").gameObject;
            EffectButtonEvent.SetButtonCallBack(btnSaveSetting, false, OnClickCreate, false);

            saveSettingTip = _Root.Find("SaveSettingTip").gameObject;

            uiscrollbar = _Root.Find("UiSlider").GetComponent<UIScrollBar>();

            CreateUI();

            InitView();
        }

        // 展示的是创建按钮
        public void ShowBtnCreate()
        {
            // The null checks let these three methods run before Prog_InitView has found the
            // buttons; in that case nothing changes.
            if (btnCreate != null)
            {
                btnCreate.SetActive(true);
            }
            if (btnSaveSetting != null)
            {
                btnSaveSetting.SetActive(false);
            }
            if (btnCustomTable != null)
            {
                btnCustomTable.SetActive(false);
            }
        }

        // 展示的是保存设置按钮
        public void ShowBtnSaveSetting()
        {
            if (btnCreate != null)
            {
                btnCreate.SetActive(false);
            }
            if (btnSaveSetting != null)
            {
                btnSaveSetting.SetActive(true);
            }
            if (btnCustomTable != null)
            {
                btnCustomTable.SetActive(false);
            }
        }
        // 展示自定义桌子按钮（借用原来的创建按钮）
        public void ShowCustomTableCreate()
        {
            if (btnCreate != null)
            {
                btnCreate.SetActive(false);
            }
            if (btnSaveSetting != null)
            {
                btnSaveSetting.SetActive(false);
            }
            if (btnCustomTable != null)
            {
                btnCustomTable.SetActive(true);
            }
        }



        /// <summary>
        /// Drives saveSettingTip rather than the button itself, and shows it only when active is
        /// true and club diamonds are enabled; otherwise the tip is hidden.
        /// </summary>
        public void SetSaveSettingBtnActive(bool active)
        {
            if (saveSettingTip != null)
            {
                if (RALREVANCreateRoomPController.IsClubDiamondEnable)
                {
                    saveSettingTip.SetActive(active);
                }
                else
                {
                    saveSettingTip.SetActive(false);
                }
            }
        }

        /// <summary>
        /// For each game, every node is cloned and sorted into that game's UIElement by type. Types
        /// 0, 1, 2 and 6 go to toggles, 3 becomes the base-score widget (a later one replaces an
        /// earlier one), and 4 goes to btns. For example, nodes of types "0", "3" and "4" give one
        /// toggle, a difen and one button. A type-5 node is cloned but not recorded.
        /// </summary>
        private void CreateUI() {
            Transform _tran = _Root;

			//克隆游戏ITEM
			List<UINodeGameItem> gameitems = _proxy.GetGameItems;
			for (int i = 0; i < gameitems.Count; i++) {
                string gameid = gameitems[i].gameId;
				List<UINode> uis = gameitems[i].items;
				for (int j = 0; j < uis.Count; j++) {
					UINode ui = uis[j];
                    
					GameObject obj = CreateElement(ui);

                    UIElement element = null;
                    //如果不包含该游戏
                    if (!dictGame.ContainsKey(gameid)) {
                        UIElement ui1 = new UIElement();
                        dictGame.Add(gameid, ui1);
                        element = ui1;
                    }
                    else {
                        element = dictGame[gameid];
                    }

					switch (ui.type) {
						case "0":
						case "1":
						case "2":
							element.toggles.Add(obj);
							break;
						case "3":
							element.difen = obj;
							break;
						case "4":
							element.btns.Add(obj);
                            break;
                        case "6":
                            element.toggles.Add(obj);
                            break;
					}
				}
			}
			
            //克隆公共ITEM
			List<UINode> commonItems = _proxy.GetCommonItems;
			// Common nodes are cloned in list order with no sorting by type.
			for (int i = 0; i < commonItems.Count; i++) {
				UINode ui = commonItems[i];
				GameObject obj = CreateElement(ui);
				
				listCommon.Add(obj);
			}
			
            //克隆选项卡ITEM
			List<UINode> tabitems = _proxy.GetTabItems;
			for (int i = 0; i < tabitems.Count; i++) {
				UINode ui = tabitems[i];
				// Tab nodes are cloned with isTabItem set; type "5" selects the tab template.
				GameObject obj = CreateElement(ui, true);
				
				listTab.Add(obj);
			}
		}

        /// <summary>
        /// Maps a node type to its template: 0 single toggle, 1 multiple selection, 2 turn
        /// selection, 3 base score, 4 tip button, 5 tab, 6 area toggle. Any other type creates
        /// nothing and returns null.
        /// </summary>
        private GameObject CreateElement(UINode uiNode, bool isTabItem = false) {
            GameObject obj = null;
            switch (uiNode.type) {
                case "0":
                    obj = CreateToggle(uiNode, singleToggle, isTabItem);
                    break;
                case "1":
                    obj = CreateToggle(uiNode, multToggle, isTabItem);
                    break;
                case "2":
                    obj = CreateToggle(uiNode, turnSelection, isTabItem);
                    break;
                case "3":
                    obj = CreateDiFen(uiNode, difen);
                    break;
                case "4":
                    obj = CreateButton(uiNode, btnTip);
                    break;
                case "5":
                    obj = CreateToggle(uiNode, tab, isTabItem);
                    break;
                case "6":
                    obj = CreateToggle(uiNode, areaToggle, isTabItem);
                    break;
            }

            return obj;
        }

        /// <summary>
        /// Clones the template under the node's path, resets its scale to one and gives it the
        /// template's name, which drops the "(Clone)" suffix that Instantiate adds.
        /// </summary>
        private GameObject CreateToggle(UINode uinode, GameObject target, bool isTabItem = false) {
            GameObject temple;

            temple = GameObject.Instantiate(target);
            Transform obj = temple.transform;
            temple.transform.parent = _Root.Find(uinode.NodePath);
            temple.transform.localScale = Vector3.one;
            temple.transform.name = target.name;

            // Visibility comes from the proxy's IsActive check, while CreateDiFen and CreateButton
            // use the node's own IsActive flag.
            UIToggle utoggle = temple.GetComponent<UIToggle>();
            obj.Find("id").GetComponent<UILabel>().text = uinode.ID;

            //判断普通的controller是否激活
            bool _isActive = _proxy.IsActive(uinode);
            temple.SetActive(_isActive);

            utoggle.group = uinode.Group;
            utoggle.value = uinode.IsSelect;
            // The same text is written to the background and checkmark labels, so it reads the
            // same whether the toggle is on or off.
            obj.Find("Background/Label").GetComponent<UILabel>().text = uinode.bgText;
            obj.Find("Checkmark/Label").GetComponent<UILabel>().text = uinode.bgText;

            obj.localPosition = uinode.LPosition;

            return temple;
        }
        
        /// <summary>
        /// Same cloning steps as CreateToggle; the "id" label is optional here, and only the single
        /// "Label" text is set.
        /// </summary>
        private GameObject CreateDiFen(UINode uinode, GameObject target) {
            GameObject temple;

            temple = GameObject.Instantiate(target);
            Transform obj = temple.transform;
            temple.transform.parent = _Root.Find(uinode.NodePath);
            temple.transform.localScale = Vector3.one;
            temple.transform.name = target.name;

            temple.SetActive(uinode.IsActive);
            obj.Find("Label").GetComponent<UILabel>().text = uinode.bgText;

            Transform idTran = obj.Find("id");
            if (idTran) {
                idTran.GetComponent<UILabel>().text = uinode.ID;
            }
            obj.localPosition = uinode.LPosition;

            return temple;
        }
        
        /// <summary>
        /// Same cloning steps again; only the optional "Label" gets the node text, and no id is
        /// written.
        /// </summary>
        private GameObject CreateButton(UINode uinode, GameObject target) {
            GameObject temple;

            temple = GameObject.Instantiate(target);
            Transform obj = temple.transform;
            temple.transform.parent = _Root.Find(uinode.NodePath);
            temple.transform.localScale = Vector3.one;
            temple.transform.name = target.name;

            temple.SetActive(uinode.IsActive);
            Transform labTran = obj.Find("Label");
            if (labTran) {
                labTran.GetComponent<UILabel>().text = uinode.bgText;
            }
            obj.localPosition = uinode.LPosition;

            return temple;
        }
		
		/// <summary>
		/// Finds the tab and common roots that Init passes to the menu and the common section.
		/// </summary>
		protected void InitView() {
			tabRoot = _Root.Find("tab");
			tabCommonRoot = _Root.Find("Detail/common");
			
			Init();
		}
        
        /// <summary>
        /// The menu callbacks are assigned before tabMenu.Init() runs, so they are in place for
        /// anything Init triggers.
        /// </summary>
        private void Init() {
            tabMenu = new RALREVANTabMenu(tabRoot, listTab, _proxy.GetTabItems, _proxy.GetDefaultGameID);
            tabMenu.function = SelectGame;
            tabMenu.InitFunction = SelectDefaultGame;
            tabMenu.Init();

            tabCommon = new RALREVANTabCommon(_Root, tabCommonRoot, listCommon, _proxy.GetCommonItems);
            List<UINodeGameItem> gameitems = _proxy.GetGameItems;
            // Clearing first keeps a repeated Init from adding a key twice. A game id listed twice
            // keeps the section built for its first entry.
            dictTabContent.Clear();
			for (int i = 0; i < gameitems.Count; i++) {
				UINodeGameItem menuGame = gameitems[i];
                RALREVANTabContent tab;
                if (dictTabContent.ContainsKey(menuGame.gameId)) {
                    tab = dictTabContent[menuGame.gameId];
                }
                else {
                    Transform root = _Root.Find("Detail/Items/" + menuGame.gameId);

                    // "jzd" and "wangsan" get their own section types; every other game uses the
                    // base one. Each section's root is Detail/Items/<gameId>.
                    if (menuGame.gameId == "jzd") {
                        tab = new PririRexTabContent(_Root, root, dictGame[menuGame.gameId], menuGame, menuGame.gameId);
                    }
                    else if (menuGame.gameId == "wangsan") {
                        tab = new RALREVANWangSanTabContent(_Root, root, dictGame[menuGame.gameId], menuGame, menuGame.gameId);
                    }
                    else {
                        tab = new RALREVANTabContent(_Root, root, dictGame[menuGame.gameId], menuGame, menuGame.gameId);
                    }

                    // A section reports a person-count choice through ToggleTabContent and a tip
                    // press through ShowDetail.
                    tab.selectPersonCount = ToggleTabContent;
                    tab.showDetail = ShowDetail;

                    dictTabContent.Add(menuGame.gameId, tab);
                }
			}
		}
        
        /// <summary>
        /// Hides the panel and any open tip, then tells the listener with an empty id.
        /// </summary>
        private void OnClickClose(GameObject go) {
            _view.gameObject.SetActive(false);
            if (currDetalTip != null) {
                currDetalTip.SetActive(false);
            }

            if (closeFriendTable != null)
            {
                closeFriendTable(string.Empty);
            }
        }

        /// <summary>
        /// Saves in order: the tab menu, then the current game's section (SetPlayWays before
        /// SaveData), then the common section. If currentGameID has no section, only the menu and
        /// the common section are saved.
        /// </summary>
        private void OnClickCreate(GameObject go) {
            if (tabMenu != null) {
                tabMenu.SaveData();
            }

            if (dictTabContent.ContainsKey(currentGameID)) {
                dictTabContent[currentGameID].SetPlayWays();
                dictTabContent[currentGameID].SaveData();
            }

            if (tabCommon != null) {
                tabCommon.SetPlayWays();
                tabCommon.SaveData();
            }

            Debug.Log("-----------------------------start---------------------------------");
            Debug.Log("currentGameID:" + currentGameID);

            Debug.Log("server_id:" + RALREVANRoomPController.ftablesvrinfo.server_id);
            Debug.Log("part_select:" + RALREVANRoomPController.ftablesvrinfo.part_select);
            Debug.Log("di_select:" + RALREVANRoomPController.ftablesvrinfo.di_select);
            Debug.Log("costway_select:" + RALREVANRoomPController.ftablesvrinfo.costway_select);
            Debug.Log("disable_daoju:" + RALREVANRoomPController.ftablesvrinfo.disable_daoju);
            Debug.Log("isReqMobile:" + RALREVANRoomPController.ftablesvrinfo.isReqMobile);

            // This logging reads the static ftablesvrinfo that SetPlayWays is expected to
            // have filled.
            for (int i = 0; i < RALREVANRoomPController.ftablesvrinfo.playway_select.Count; i++) {
                Debug.Log("playway_select:" + RALREVANRoomPController.ftablesvrinfo.playway_select[i]);
            }
            Debug.Log("-----------------------------end---------------------------------");

            // The listener is told the game id only after every save step has run.
            if (createFriendTable != null)
            {
                createFriendTable(currentGameID);
            }
        }

        /// <summary>
        /// Stores the club-diamond flag that the default-tab path passes to tabCommon.Show,
        /// registers the close handler with the input manager, shows the menu with no given game
        /// and scrolls back to the top.
        /// </summary>
        public void ShowUI(bool isUseClubDiamond = false)
        {
			_isUseClubDiamond = isUseClubDiamond;
            RALREVANInputMng.instance.Add(btnClose, new Action<GameObject>(OnClickClose));
			_view.gameObject.SetActive(true);

			//默认跑得快 如果未激活那么默认为第一个游戏ID
			tabMenu.Show(null);

            uiscrollbar.value = 0;

            _isOpened = true;
        }

        /// <summary>
        /// 创建房间的时候自动刷新
        /// </summary>
        public void ShowByCreateAuto()
        {
            // The first call does a full ShowUI. Later calls re-show the panel as it was left and
            // only reset the payment choice through SetPayAutomatic.
            if (!_isOpened)
            {
                ShowUI();
                return;
            }

            RALREVANInputMng.instance.Add(btnClose, new Action<GameObject>(OnClickClose));
            _view.gameObject.SetActive(true);
            tabCommon.SetPayAutomatic();
        }

        /// <summary>
        /// Turns off the club-diamond flag and points the menu at the group id found from the
        /// room's game id, then fills the section for the room's own game id. If there is no such
        /// section, every section stays hidden and currentGameID is not changed.
        /// </summary>
        public void ShowModify(ClubRoomPlaySet clubRoomSet)
        {
            _isUseClubDiamond = false;

            RALREVANInputMng.instance.Add(btnClose, new Action<GameObject>(OnClickClose));
            _view.gameObject.SetActive(true);

            tabMenu.ShowModify(RALREVANCreateRoomPController.GetGameidByGroup(clubRoomSet.gameid));
            HideAllTabContent();
            if (dictTabContent.ContainsKey(clubRoomSet.gameid))
            {
                RALREVANTabContent _tabContent = dictTabContent[clubRoomSet.gameid];
                _tabContent.ShowModify(clubRoomSet);
                tabCommon.ShowModify(clubRoomSet);
                currentGameID = clubRoomSet.gameid;
            }
            uiscrollbar.value = 0;
        }


		/// <summary>
		/// 选择游戏菜单 加载内容
		/// </summary>
		/// <param name="gameid"></param>
		private void SelectDefaultGame(string gameid) {
            // The default path goes on to tabCommon.Show with the diamond flag; SelectGame uses
            // tabCommon.Refresh instead.
            Debug.Log("SelectDefaultGame:" + gameid);

            ShowDefaultTabContent(gameid);
        }
		private void SelectGame(string gameid) {
            Debug.Log("SelectGame:" + gameid);

            ShowTabContent(gameid);
		}
        /// <summary>
        /// 展示默认选项卡的默认游戏的玩法，然后刷新付款方式
        /// </summary>
        private void ShowDefaultTabContent(string _gameid)
        {
            // The id is first remapped to the last group game used. Example: GAMEID_HHMJ with a
            // stored previous group id X shows section X, or, if X has a cache, the section of the
            // cached game id. That id must also be in dictTabContent, or the indexer throws.
            string _realGroupGameid = GetCachePreGroupGameID(_gameid);

            HideAllTabContent();
            if (dictTabContent.ContainsKey(_realGroupGameid))
            {
                RALREVANTabContent _tabContent = dictTabContent[_realGroupGameid];

                _tabContent.InitCache();
                tabCommon.InitCache(_realGroupGameid);
                if (_tabContent.IsHaveCache)
                {
                    string _cacheGameID = _tabContent.GetTabContentCache.GetCacheGameID;
                    RALREVANTabContent _tabContentCache = dictTabContent[_cacheGameID];
                    _tabContentCache.Show();
                    tabCommon.Show(_cacheGameID, _isUseClubDiamond, _tabContentCache.IsRefreshCache);
                    currentGameID = _cacheGameID;
                }
                else
                {
                    RALREVANTabContent _tabContentDefault = dictTabContent[_realGroupGameid];
                    _tabContentDefault.Show();
                    tabCommon.Show(_realGroupGameid, _isUseClubDiamond, _tabContentDefault.IsRefreshCache);
                    currentGameID = _realGroupGameid;
                }
            }
        }

        /// <summary>
        /// Only with the cache enabled, and only for GAMEID_HHMJ and GAMEID_JZD, the id is replaced
        /// by the stored previous group id when one exists. Any other id is returned unchanged.
        /// </summary>
        private string GetCachePreGroupGameID(string _defalutGameid)
        {
            string _realGroupGameid = _defalutGameid;
            if (RALREVANCreateRoomPController.IsEnableCache)
            {
                if (_realGroupGameid == RALREVANConstant.GAMEID_HHMJ)
                {
                    if (!TabContentCache.IsNullPreHHMJGroupGameID)
                    {
                        _realGroupGameid = TabContentCache.GetPreHHMJGroupGameID();
                    }
                }
                // This compares the possibly remapped value, so it runs on the result of the HHMJ
                // step.
                if (_realGroupGameid == RALREVANConstant.GAMEID_JZD)
                {
                    if (!TabContentCache.IsNullPreJZDGroupGameID)
                    {
                        _realGroupGameid = TabContentCache.GetPreJZDGroupGameID();
                    }
                }
            }
            return _realGroupGameid;
        }

        /// <summary>
        /// Same resolution as ShowDefaultTabContent, but the common section is refreshed without
        /// the club-diamond flag.
        /// </summary>
        private void ShowTabContent(string _gameid)
        {
            string _realGroupGameid = GetCachePreGroupGameID(_gameid);

            HideAllTabContent();
            if (dictTabContent.ContainsKey(_realGroupGameid))
            {
                RALREVANTabContent _tabContent = dictTabContent[_realGroupGameid];

                _tabContent.InitCache();
                tabCommon.InitCache(_realGroupGameid);
                if (_tabContent.IsHaveCache)
                {
                    string _cacheGameID = _tabContent.GetTabContentCache.GetCacheGameID;
                    RALREVANTabContent _tabContentCache = dictTabContent[_cacheGameID];
                    _tabContentCache.Show();
                    tabCommon.Refresh(_cacheGameID, _tabContentCache.IsRefreshCache);
                    currentGameID = _cacheGameID;
                }
                else
                {
                    RALREVANTabContent _tabContentDefault = dictTabContent[_realGroupGameid];
                    _tabContentDefault.Show();
                    tabCommon.Refresh(_realGroupGameid, _tabContentDefault.IsRefreshCache);
                    currentGameID = _realGroupGameid;
                }
            }
        }

        /// <summary>
		/// 选择人数 切换内容
		/// </summary>
		/// <param name="gameid"></param>
        private void ToggleTabContent(string gameid) {
            // Uses the given id directly, with no group remap and no redirect to a cached game,
            // because the section has already chosen the exact game for the person count.
            HideAllTabContent();
            if (dictTabContent.ContainsKey(gameid)) {
                RALREVANTabContent tabcontent = dictTabContent[gameid];

                tabcontent.InitCache();
				tabcontent.Show();

                tabCommon.InitCache(gameid);
                tabCommon.Refresh(gameid, tabcontent.IsRefreshCache);
                currentGameID = gameid;
            }
        }

        /// <summary>
        /// Index 0 shows child "0" and index 1 shows child "2" under tipRoot/&lt;gameid&gt;,
        /// toggling the parent together with the child. Any other index leaves obj null, so
        /// currDetalTip is cleared. The tip path must exist, or .gameObject throws.
        /// </summary>
        private void ShowDetail(string gameid, int index, bool ispress) {
            GameObject obj = null;
            switch (index) {
                case 0:
                    obj = tipRoot.Find(gameid + "/0").gameObject;
                    obj.transform.parent.gameObject.SetActive(ispress);
                    obj.SetActive(ispress);
                    break;
                case 1:
                    obj = tipRoot.Find(gameid + "/2").gameObject;
                    obj.transform.parent.gameObject.SetActive(ispress);
                    obj.SetActive(ispress);
                    break;
            }

            currDetalTip = obj;
        }

        /// <summary>
        /// Hides every section so that only the one shown next is visible.
        /// </summary>
        private void HideAllTabContent() {
            foreach (var item in dictTabContent.Values) {
                item.Hide();
            }
        }

        public override void Hide() {
            base.Hide();

            // A detail tip left open by a held button would otherwise stay visible after the panel
            // is hidden.
            if (currDetalTip != null) {
                currDetalTip.SetActive(false);
            }
        }
        #endregion
    }
}
