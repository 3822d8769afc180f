/*
 * Drives the shared part of the create-room panel: the pay-method, round ("turn"), login and limit
 * toggle groups. The constructor locates these groups and wires the pay clicks. Show, Refresh or
 * ShowModify then choose which pay options are visible, can restore cached selections, and call
 * SetPay to relabel every round option with its count and diamond cost for the selected pay
 * column. SetPlayWays copies the chosen toggles into the static ftablesvrinfo. SaveData writes
 * checked toggles to PlayerPrefs through TabCommonCache, keyed per game. Show or ShowModify must
 * run before Refresh, because InitSvrInfo fills dictFriendTableInfo there.
 */
using System;
using System.Collections.Generic;
using ElteNo.CBase;
using XLua;
using System.Text;

namespace BririBex
{
    public class RALREVANTabCommon
    {
        private string _gameid;

        private UnityEngine.Transform _root;

        private UnityEngine.Transform _createTable;

        private UnityEngine.Transform pay;

        private UnityEngine.Transform turn;

        private UnityEngine.Transform limit;

        private UnityEngine.Transform logon;

        private UnityEngine.Transform logonTitle;

        private List<UnityEngine.GameObject> _elements;

        private List<UINode> _uinodes;

        private TabCommonCache tabCommonCache;

        private UnityEngine.GameObject clubTip;

        private UnityEngine.GameObject logonTip;

        /// <summary>
        /// Fetched once at construction. The 'as' cast leaves it null if the registered proxy has
        /// another type.
        /// </summary>
        protected RALREVANCreateRoomPController _proxy = GameFacade.Instance.RetrieveProxy(PureMVC.Patterns.Proxy.NAME) as RALREVANCreateRoomPController;
        /// <summary>
        /// Keyed by gameid and filled only by InitSvrInfo. An entry is never replaced once added.
        /// </summary>
        private Dictionary<string, FriendTableSvrInfo> dictFriendTableInfo = new Dictionary<string, FriendTableSvrInfo>();

        /// <summary>
        /// Children of pay and logon must be named 0, 1, 2 and so on, each with a Toggle child,
        /// because they are found by index string. A gap in the numbering throws.
        /// </summary>
        public RALREVANTabCommon(UnityEngine.Transform createTable, UnityEngine.Transform root, List<UnityEngine.GameObject> elements, List<UINode> uinodes)
        {
            _root = root;
            _elements = elements;
            _uinodes = uinodes;
            _createTable = createTable;
            clubTip = _createTable.Find("Tip/ClubTip").gameObject;
            logonTip = _createTable.Find("LogonTip").gameObject;

            pay = _root.Find("pay");
            turn = _root.Find("turn");
            limit = _root.Find("limit");
            logon = _root.Find("logon");
            logonTitle = _root.Find("title/tabletips_logon");

            // Starts the element toggles before any handler is wired or any value is set by Show.
            ToggleStart();

            for (int i = 0; i < pay.childCount; i++)
            {
                UnityEngine.Transform payTransform = pay.Find(i + "/Toggle");
                UIEventListener.Get(payTransform.gameObject).onClick = OnChangePay;
            }
            for (int i = 0; i < logon.childCount; i++)
            {
                UnityEngine.Transform payTransform = logon.Find(i + "/Toggle");
                UIEventListener.Get(payTransform.gameObject).onClick = OnChangeLogon;
            }
        }

        /// <summary>
        /// Adds every element's toggle to UIToggle.list and calls Start on it directly, rather than
        /// waiting for the engine to call it.
        /// </summary>
        private void ToggleStart()
        {
            for (int i = 0; i < _elements.Count; i++)
            {
                UIToggle toggle = _elements[i].GetComponent<UIToggle>();
                UIToggle.list.Add(toggle);
                toggle.Start();
            }
        }

        //取消规则选择
        private void UnToggleSelected()
        {
            // Clears only the limit toggles active in the hierarchy. Hidden ones keep their value.
            for (int i = 0; i < limit.childCount; i++)
            {
                UnityEngine.Transform limitChildTransform = limit.Find(i + "/MultipleSelection");
                if (limitChildTransform.gameObject.activeInHierarchy)
                {
                    UIToggle ut = limitChildTransform.GetComponent<UIToggle>();
                    ut.value = false;
                }
            }
        }

        /// <summary>
        /// False until InitCache has created a cache, so it is safe to read before Show.
        /// </summary>
        public bool IsHaveCache
        {
            get
            {
                if (this.tabCommonCache == null)
                {
                    return false;
                }
                return tabCommonCache.IsHasCache;
            }
        }

        /// <summary>
        /// Needs both the global cache switch and stored data for this game.
        /// </summary>
        private bool IsCanUseCache
        {
            get
            {
                if (RALREVANCreateRoomPController.IsEnableCache && IsHaveCache)
                {
                    return true;
                }

                return false;
            }
        }

        private void OnChangeLogon(UnityEngine.GameObject go)
        {

        }

        /// <summary>
        /// The pay Toggle's parent is named by its index, so a parent named "2" gives 2, which
        /// SetPay uses as the column in part_num_diamond. A non-numeric name makes Convert.ToInt32
        /// throw.
        /// </summary>
        private void OnChangePay(UnityEngine.GameObject go)
        {
            int index = Convert.ToInt32(go.transform.parent.name);
            SetPay(index);
        }

        /// <summary>
        /// The order matters. The cache and server table are loaded first, and the gameid lookup
        /// throws KeyNotFoundException if the friend-table list lacks that game. The pay layout is
        /// applied before cache restoration so cached choices override the defaults. SetPay runs
        /// last with the final selection.
        /// </summary>
        public void Show(string gameid, bool isUseClubDiamonds, bool isRefreshCache)
        {
            this.InitCache(gameid);

            _gameid = gameid;

            this.InitSvrInfo();

            RALREVANRoomPController.ftablesvrinfo.server_id = dictFriendTableInfo[gameid].server_id;
            clubTip.SetActive(false);
            // Automatic or automatic-modify mode takes precedence over custom mode. Normal pay
            // applies only when no mode flag is set.
            if (RALREVANCreateRoomMController.IsAutomatic || RALREVANCreateRoomMController.IsAutomaticModify)
            {
                SetPayAutomatic();
            }
            else if (RALREVANCreateRoomMController.IsCustom)
            {
                SetPayCustom(isUseClubDiamonds);
            }
            else
            {
                SetPayNormal();
            }
            if (IsCanUseCache && isRefreshCache)
            {
                // RefreshData only ever sets toggles to true. The multiple-selection limits are
                // cleared first so a limit absent from the cache doesn't stay checked.
                UnToggleSelected();

                RefreshData();
            }

            SetPay(GetSelectPlayWay);
        }

        /// <summary>
        /// Rereads PlayerPrefs on each call and replaces any earlier cache.
        /// </summary>
        public void InitCache(string gameid)
        {
            this.tabCommonCache = new TabCommonCache(gameid);
        }

        /// <summary>
        /// Reuses the cache and server table loaded by the last Show or ShowModify and does not
        /// reload them for this gameid. It also leaves the pay layout as it was.
        /// </summary>
        public void Refresh(string gameid, bool isRefreshCache)
        {
            _gameid = gameid;
            RALREVANRoomPController.ftablesvrinfo.server_id = this.dictFriendTableInfo[gameid].server_id;
            if (this.IsCanUseCache && isRefreshCache)
            {
                this.UnToggleSelected();
                
                RefreshData();
            }
            SetPay(GetSelectPlayWay);
        }

        /// <summary>
        /// Rebuilds the panel from a saved club room setting. It forces the automatic pay layout,
        /// then checks the pay and round toggles mapped through GetCommonUINode, and sets the first
        /// two limit options from room_options.
        /// </summary>
        public void ShowModify(ClubRoomPlaySet clubRoomSet)
        {
            _gameid = clubRoomSet.gameid;

            this.InitSvrInfo();

            RALREVANRoomPController.ftablesvrinfo.server_id = this.dictFriendTableInfo[clubRoomSet.gameid].server_id;
            clubTip.SetActive(false);
            SetPayAutomatic();

            //toggle值设置 开始

            UINode nodePay = _proxy.GetCommonUINode(clubRoomSet.gameid, clubRoomSet.cost_way.ToString(), CommonType.Pay);
            UnityEngine.Transform payTransform = _createTable.Find(nodePay.NodePath + "/" + nodePay.Name);
            // Find returns null for a missing path, and Unity's bool conversion then skips the
            // toggle.
            if (payTransform)
            {
                UIToggle ut = payTransform.GetComponent<UIToggle>();
                ut.value = true;
            }

            UINode nodePart = _proxy.GetCommonUINode(clubRoomSet.gameid, clubRoomSet.part_select_index.ToString(), CommonType.turn);
            UnityEngine.Transform partTransform = _createTable.Find(nodePart.NodePath + "/" + nodePart.Name);
            if (partTransform)
            {
                UIToggle ut = partTransform.GetComponent<UIToggle>();
                ut.value = true;
            }

            // Only indexes 0 and 1 are used: 0 maps to NoItem and 1 to MobileNum. A value of 1
            // checks the option and anything else unchecks it, so {1, 0} checks NoItem and clears
            // MobileNum.
            for (int i =0;i<clubRoomSet.room_options.Length;i++)
            {
                if (i > 1)
                {
                    continue;
                }
                bool r = clubRoomSet.room_options[i] == 1 ? true : false;
                string  uiStr = "NoItem";
                if (i == 1)
                {
                    uiStr = "MobileNum";
                }
                UINode nodelimit = _proxy.GetCommonUINode(clubRoomSet.gameid,uiStr, CommonType.limit);
                UnityEngine.Transform limitTransform = _createTable.Find(nodelimit.NodePath + "/" + nodelimit.Name);
                if (limitTransform)
                {
                    UIToggle ut = limitTransform.GetComponent<UIToggle>();
                    ut.value = r;
                }
            }

            SetPay(GetSelectPlayWay);
            //toggle值设置 结束
        }

        /// <summary>
        /// Merges the friend-table game list into the dictionary. The first entry seen for each
        /// gameid wins, and later duplicates are ignored.
        /// </summary>
        private void InitSvrInfo()
        {
            List<FriendTableSvrInfo> info = FriendTable.GetFriendTalbeGameList();
            for (int i = 0; i < info.Count; i++)
            {
                FriendTableSvrInfo ftsvrInfo = info[i];
                if (!dictFriendTableInfo.ContainsKey(ftsvrInfo.gameid))
                {
                    dictFriendTableInfo.Add(ftsvrInfo.gameid, ftsvrInfo);
                }
            }
        }

        /// <summary>
        /// Shows or hides the login group, its title and the login tip together.
        /// </summary>
        private void SetLogonActive(bool active)
        {
            this.logon.gameObject.SetActive(active);
            this.logonTitle.gameObject.SetActive(active);
            logonTip.gameObject.SetActive(active);
        }

        /// <summary>
        /// Shows pay options 0 to 2, checks option 2, and hides option 3 and any above it.
        /// </summary>
        private void SetPayNormal()
        {
            this.SetLogonActive(true);
            for (int i = 0; i < pay.childCount; i++)
            {
                UnityEngine.Transform payTransform = pay.Find(i + "/Toggle");

                if (i == 2)
                {
                    UIToggle ut = payTransform.GetComponent<UIToggle>();
                    ut.value = true;
                }
                if (i < 3)
                {
                    payTransform.transform.parent.gameObject.SetActive(true);
                }
                else
                {
                    payTransform.transform.parent.gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// With club diamonds enabled, it hides option 0, shows all others and checks option 3.
        /// Otherwise it hides 0 and 3, shows the rest and checks 2.
        /// </summary>
        public void SetPayAutomatic()
        {
            this.SetLogonActive(false);
            for (int i = 0; i < pay.childCount; i++)
            {
                if (RALREVANCreateRoomPController.IsClubDiamondEnable)
                {
                    UnityEngine.Transform payTransform = pay.Find(i + "/Toggle");
                    if (i == 3)
                    {
                        payTransform.transform.parent.gameObject.SetActive(true);
                        UIToggle ut = payTransform.GetComponent<UIToggle>();
                        ut.value = true;
                    }
                    else if (i == 0)
                    {
                        payTransform.transform.parent.gameObject.SetActive(false);
                    }
                    else if (i == 2)
                    {
                        payTransform.transform.parent.gameObject.SetActive(true);
                    }
                    else
                    {
                        payTransform.transform.parent.gameObject.SetActive(true);
                    }
                }
                else
                {
                    UnityEngine.Transform payTransform = pay.Find(i + "/Toggle");
                    if (i == 3)
                    {
                        payTransform.transform.parent.gameObject.SetActive(false);
                    }
                    else if (i == 0)
                    {
                        payTransform.transform.parent.gameObject.SetActive(false);
                    }
                    else if (i == 2)
                    {
                        payTransform.transform.parent.gameObject.SetActive(true);
                        UIToggle ut = payTransform.GetComponent<UIToggle>();
                        ut.value = true;
                    }
                    else
                    {
                        payTransform.transform.parent.gameObject.SetActive(true);
                    }
                }
            }
        }
        /// <summary>
        /// With club diamonds, it hides options 0 to 2, shows and checks every option from 3 up,
        /// and shows the club tip. Without them, it shows 0 to 2, checks 2 and hides 3 and up.
        /// </summary>
        private void SetPayCustom(bool isUseClubDiamonds)
        {
            this.SetLogonActive(false);
            for (int i = 0; i < pay.childCount; i++)
            {
                UnityEngine.Transform payTransform = pay.Find(i + "/Toggle");
                if (isUseClubDiamonds)
                {
                    if (i < 3)
                    {
                        payTransform.transform.parent.gameObject.SetActive(false);
                    }
                    else
                    {
                        payTransform.transform.parent.gameObject.SetActive(true);
                        UIToggle ut = payTransform.GetComponent<UIToggle>();
                        ut.value = true;
                    }
                    clubTip.SetActive(true);
                }
                else
                {
                    if (i < 3)
                    {
                        payTransform.transform.parent.gameObject.SetActive(true);
                        if (i == 2)
                        {
                            UIToggle ut = payTransform.GetComponent<UIToggle>();
                            ut.value = true;
                        }
                    }
                    else
                    {
                        payTransform.transform.parent.gameObject.SetActive(false);
                    }
                }
            }
        }

        /// <summary>
        /// Restores each cached entry by path. A missing node is skipped. A node is checked only
        /// when its "id" label still equals the cached ID, so a node whose id changed is left as it
        /// is. A node without an "id" child throws.
        /// </summary>
        private void RefreshData()
        {
            List<TabCommonData> list = tabCommonCache.GetCacheList;

            for (int i = 0; i < list.Count; i++)
            {
                TabCommonData tabCommonData = list[i];
                UnityEngine.Transform nodeTransform = _createTable.Find(tabCommonData.NodePath + "/" + tabCommonData.Name);

                if (nodeTransform == null)
                {
                    continue;
                }
                string nodeID = nodeTransform.Find("id").GetComponent<UILabel>().text;

                if (nodeID == tabCommonData.ID)
                {
                    UIToggle type = nodeTransform.GetComponent<UIToggle>();
                    type.value = true;

                    continue;

                }
            }
        }

        /// <summary>
        /// index picks the pay column: the cost is part_num_diamond[i][index]. For example, if
        /// part_num_select[1] is 8 and part_num_diamond[1][2] is 3, row 1 reads 8 followed by the
        /// round label, with cost x3 and the diamond icon. A cost of 0 shows the free icon instead.
        /// Both arrays need at least turn.childCount rows.
        /// </summary>
        private void SetPay(int index)
        {
            FriendTableSvrInfo selectSvrInfo = dictFriendTableInfo[_gameid];
            for (int i = 0; i < turn.childCount; i++)
            {
                UnityEngine.Transform mbTransform = turn.Find(i + "/TurnSelection");
                UIToggle mbTb = mbTransform.GetComponent<UIToggle>();
                UnityEngine.GameObject free = mbTransform.Find("icon_free").gameObject;
                UnityEngine.GameObject diamond = mbTransform.Find("icon_diamond").gameObject;
                // Both icons are hidden first so exactly one is shown per row.
                diamond.SetActive(false);
                free.SetActive(false);
                mbTransform.Find("Background/Label").GetComponent<UILabel>().text = selectSvrInfo.part_num_select[i] + "局";
                mbTransform.Find("Checkmark/Label").GetComponent<UILabel>().text = selectSvrInfo.part_num_select[i] + "局";

                int mbcount = selectSvrInfo.part_num_diamond[i][index];
                if (mbcount > 0)
                {
                    diamond.SetActive(true);
                    mbTransform.Find("Background/Label/cost").GetComponent<UILabel>().text = "x" + mbcount;
                    mbTransform.Find("Checkmark/Label/cost").GetComponent<UILabel>().text = "x" + mbcount;
                }
                else
                {
                    free.SetActive(true);
                }
            }
        }

        /// <summary>
        /// Returns the index of the first pay toggle that is active in the hierarchy and checked.
        /// It returns 0 when none is, which looks the same as option 0 being selected.
        /// </summary>
        public int GetSelectPlayWay
        {
            get
            {
                for (int i = 0; i < pay.childCount; i++)
                {
                    UnityEngine.Transform payTransform = pay.Find(i + "/Toggle");
                    if (payTransform.gameObject.activeInHierarchy)
                    {
                        UIToggle ut = payTransform.GetComponent<UIToggle>();
                        if (ut.value)
                        {
                            return i;
                        }
                    }
                }
                return 0;
            }
        }

        /// <summary>
        /// Writes into the static ftablesvrinfo. If no visible round or login toggle is checked,
        /// part_select and iPlatform keep their previous values. If several are checked, the last
        /// one wins.
        /// </summary>
        public void SetPlayWays()
        {
            RALREVANRoomPController.ftablesvrinfo.costway_select = this.GetSelectPlayWay;
            for (int i = 0; i < turn.childCount; i++)
            {
                UnityEngine.Transform mbTransform = turn.Find(i + "/TurnSelection");
                if (mbTransform.gameObject.activeInHierarchy)
                {
                    UIToggle mbTb = mbTransform.GetComponent<UIToggle>();
                    if (mbTb.value)
                    {
                        RALREVANRoomPController.ftablesvrinfo.part_select = i;
                    }
                }
            }

            for (int i = 0; i < logon.childCount; i++)
			{
                UnityEngine.Transform logonTransform = logon.Find(i + "/Toggle");
                if (logonTransform.gameObject.activeInHierarchy)
                {
                    UIToggle roomTb = logonTransform.GetComponent<UIToggle>();
                    if (roomTb.value)
                    {
                        RALREVANRoomPController.ftablesvrinfo.iPlatform = i;
                    }
                }
			}

            // Both flags are reset before the limit scan, so only the limits checked now can set
            // them.
            RALREVANRoomPController.ftablesvrinfo.disable_daoju = false;
            RALREVANRoomPController.ftablesvrinfo.isReqMobile = false;

            for (int i = 0; i < limit.childCount; i++)
            {
                UnityEngine.Transform limitTransform = limit.Find(i + "/MultipleSelection");
                if (limitTransform.gameObject.activeInHierarchy)
                {
                    UIToggle mbTb = limitTransform.GetComponent<UIToggle>();
                    if (mbTb.value)
                    {
                        UILabel id = limitTransform.Find("id").GetComponent<UILabel>();
                        // The limit's meaning comes from its "id" label text, not its position,
                        // matching the names ShowModify looks up.
                        if(id.text == "NoItem")
                        {
                            RALREVANRoomPController.ftablesvrinfo.disable_daoju = true;
                        }
                        if(id.text == "MobileNum")
                        {
                            RALREVANRoomPController.ftablesvrinfo.isReqMobile = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Saves only toggles that are active in the hierarchy and checked, so hidden options are
        /// not cached. It needs tabCommonCache from an earlier Show, and a node path that no longer
        /// resolves throws.
        /// </summary>
        public void SaveData()
        {
            if (RALREVANCreateRoomPController.IsEnableCache)
            {
                List<TabCommonData> list = new List<TabCommonData>();

                for (int i = 0; i < _uinodes.Count; i++)
                {
                    UINode uiNode = _uinodes[i];
                    UnityEngine.Transform nodeTransform = _createTable.Find(uiNode.NodePath + "/" + uiNode.Name);

                    if (nodeTransform.gameObject.activeInHierarchy)
                    {
                        UIToggle ui = nodeTransform.GetComponent<UIToggle>();

                        if (ui.value)
                        {
                            TabCommonData tabCommonData = new TabCommonData();
                            tabCommonData.ID = uiNode.ID;
                            tabCommonData.Name = uiNode.Name;
                            tabCommonData.NodePath = uiNode.NodePath;
                            list.Add(tabCommonData);
                        }
                    }
                }
                tabCommonCache.SaveCache(list);
            }
        }
    }

    /// <summary>
    /// One saved toggle: the id label text, the node name and the parent path used to find it under
    /// the create-table root.
    /// </summary>
    [Hotfix]
    public class TabCommonData
    {
        public string ID;

        public string Name;

        public string NodePath;
    }

    /// <summary>
    /// Holds the saved toggles for one game in PlayerPrefs under KEY plus the store gameid. Each
    /// record is written as Name,ID,NodePath and records are joined with ';'.
    /// </summary>
    [Hotfix]
    public class TabCommonCache
    {
        private const string KEY = "TABCOMMONCACHE";

        private string _gameid;

        public bool IsHasCache;

        private List<TabCommonData> list;

        /// <summary>
        /// Loads the stored entries at construction. For example, "a,1,p;b,2,q" gives two entries.
        /// Fields must not contain ',' or ';', because parsing splits on them.
        /// </summary>
        public TabCommonCache(string gameid)
        {
            list = new List<TabCommonData>();
            _gameid = gameid;

            string cacheString = UnityEngine.PlayerPrefs.GetString(KEY + GetStoreGameid, string.Empty);

            // An absent key returns the empty default, which means no cache.
            if (cacheString == string.Empty)
            {
                IsHasCache = false;
            }
            else
            {
                IsHasCache = true;
                string[] list_array = cacheString.Split(';');

                for (int i = 0; i < list_array.Length; i++)
                {
                    // A record with fewer than three fields throws IndexOutOfRangeException.
                    string[] node_array = list_array[i].Split(',');
                    TabCommonData tabCommonData = new TabCommonData();
                    tabCommonData.Name = node_array[0];
                    tabCommonData.ID = node_array[1];
                    tabCommonData.NodePath = node_array[2];
                    list.Add(tabCommonData);
                }
            }
        }

        /// <summary>
        /// Builds the same format the constructor parses. An empty list writes nothing, so the
        /// previously stored selection stays in place, though Save still runs.
        /// </summary>
        public void SaveCache(List<TabCommonData> datas)
        {
            StringBuilder builderData = new StringBuilder();

            for (int i = 0; i < datas.Count; i++)
            {
                TabCommonData tabCommonData = datas[i];
                if (i != 0)
                {
                    builderData.Append(";");
                }
                builderData.Append(tabCommonData.Name + "," + tabCommonData.ID + "," + tabCommonData.NodePath);
            }

            if (builderData.ToString() != string.Empty)
            {
                UnityEngine.PlayerPrefs.SetString(KEY + GetStoreGameid, builderData.ToString());
            }
            UnityEngine.PlayerPrefs.Save();
        }

        public List<TabCommonData> GetCacheList
        {
            get
            {
                return list;
            }
        }

        /// <summary>
        /// The key suffix comes from the controller's GetStoreGameid mapping, not the raw gameid.
        /// </summary>
        private string GetStoreGameid
        {
            get
            {
                return RALREVANCreateRoomPController.GetStoreGameid(_gameid);
            }
        }
    }
}
