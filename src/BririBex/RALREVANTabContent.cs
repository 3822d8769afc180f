/*
 * Builds and runs one game's room-option panel. It wires the player-count toggles, the base-score
 * stepper and the detail buttons, and it restores or saves the chosen options through PlayerPrefs.
 * The constructor gets the create-room proxy, starts the element's toggles, loads a
 * TabContentCache for the game ID and hooks the handlers, and only then calls the virtual
 * InitView. Show reloads the cache. When caching is enabled and a record exists, Show clears the
 * multi-select toggles and reapplies the cached choices, then sets per-game defaults on the top
 * toggles. SetPlayWays writes the selection into the shared room info, and SaveData writes it back
 * through TabContentCache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ElteNo.CBase;
using UnityEngine;

namespace BririBex
{
    /// <summary>
    /// 嘴子游创建房间Grid管理
    /// </summary>
    public class RALREVANTabContent
    {
        /// <summary>
        /// Called with the text of the clicked top toggle's "id" label; assign it before any top
        /// toggle can be clicked, because OnClick invokes it directly.
        /// </summary>
        public Action<string> selectPersonCount;
        /// <summary>
        /// Receives the game ID, a mode index of 0 or 1 chosen from the checked toggle labels, and
        /// whether the button is going down or up.
        /// </summary>
        public Action<string, int, bool> showDetail;
        /// <summary>
        /// 当前选中的gameID
        /// </summary>
        private string _gameid;
        /// <summary>
        /// Panel root; its "top" child holds the toggles that SetSelected sets and that SetPlayWays
        /// and SaveData leave out.
        /// </summary>
        protected Transform _root;
        /// <summary>
        /// Base used to resolve "NodePath/Name" paths for cached, play-way and multi-select
        /// toggles.
        /// </summary>
        protected Transform _createTable;
        protected UIElement _element;
        protected UINodeGameItem _uiNodeGameItem;
        protected TabContentCache tabContentCache; 
           
        protected Transform topTran;
        protected UILabel lbDifen;
        protected GameObject btnAdd;
        protected GameObject btnReduce;
        /// <summary>
        /// Base-score options parsed from the difen widget's "id" label; it stays null when the
        /// element has no difen widget, and later code checks for that.
        /// </summary>
        protected string[] diFenRange;
        /// <summary>
        /// Position in diFenRange of the value the label is showing; Add and Reduce step it.
        /// </summary>
        protected int diFenIndex;
        protected RALREVANCreateRoomPController _proxy;
        public RALREVANTabContent(Transform createTable, Transform root, UIElement element, UINodeGameItem uiNodeGameItem,
            string gameid)
        {
            _proxy = GameFacade.Instance.RetrieveProxy(RALREVANCreateRoomPController.NAME) as RALREVANCreateRoomPController;
            _root = root;
            _createTable = createTable;
            _element = element;
            _uiNodeGameItem = uiNodeGameItem;
            _gameid = gameid;
            // Looked up once here and used by SetSelected.
            topTran = _root.Find("top");

            // Registers and starts the toggles before InitView or Show assign any value.
            ToggleStart();
            InitCache();

            // Passing true also includes inactive children, so toggles that are hidden now still
            // get the click handler.
            UIToggle[] uiToggles = topTran.GetComponentsInChildren<UIToggle>(true);
            for (int i = 0; i < uiToggles.Length; i++)
            {
                UIEventListener.Get(uiToggles[i].gameObject).onClick = OnClick;
            }

            if (element.difen != null)
            {
                Transform temp = element.difen.transform;

                string diFen = temp.Find("id").GetComponent<UILabel>().text;
                // For example, an "id" text of "1,2,5" gives the options "1", "2" and "5".
                diFenRange = diFen.Split(',');

                lbDifen = temp.Find("Label").GetComponent<UILabel>();
                btnAdd = temp.Find("AddBtn").gameObject;
                btnReduce = temp.Find("ReduceBtn").gameObject;
                UIEventListener.Get(btnAdd).onClick = Add;
                UIEventListener.Get(btnReduce).onClick = Reduce;

                // Picks up the label's starting value; GetIndex falls back to 0 when that text is
                // not among the options.
                diFenIndex = GetIndex(lbDifen.text);
            }

            if (element.btns.Count > 0)
            {
                for (int i = 0; i < element.btns.Count; i++)
                {
                    // onPress fires on press and on release, and its bool is passed on as isPress.
                    UIEventListener.Get(element.btns[i]).onPress = ButtonClick;
                }
            }

            // This virtual call runs from the base constructor, so an override runs before the
            // body of the subclass constructor.
            InitView();
        }

        public TabContentCache GetTabContentCache
        {
            get { return tabContentCache; }
        }

        /// <summary>
        /// 初始化试图 由子类实现
        /// </summary>
        public virtual void InitView()
        {        }

        /// <summary>
        /// Adds each element toggle to UIToggle.list and calls Start on it right away, so that
        /// values set later act on started toggles.
        /// </summary>
        protected void ToggleStart()
        {
            for (int i = 0; i < _element.toggles.Count; i++)
            {
                UIToggle uiToggle = _element.toggles[i].GetComponent<UIToggle>();
                UIToggle.list.Add(uiToggle);
                uiToggle.Start();
            }
        }
     
        /// <summary>
        /// False when there is no cache object or when nothing was stored under this game's store
        /// key.
        /// </summary>
        public bool IsHaveCache
        {
            get
            {
                if (tabContentCache == null)
                    return false;
                return tabContentCache.IsHasCache;
            }
        }

        /// <summary>
        /// Also needs the global cache switch on the create-room controller to be set.
        /// </summary>
        private bool IsCanUseCache
        {
            get
            {
                if (RALREVANCreateRoomPController.IsEnableCache && IsHaveCache)
                    return true;
                return false;
            }
        }

        /// <summary>
        /// Linear search over the node items by ID; returns null when no item matches.
        /// </summary>
        private UINode GetUINode(string ID)
        {
            for (int i = 0; i < _uiNodeGameItem.items.Count; i++)
            {
                if (_uiNodeGameItem.items[i].ID == ID)
                {
                    return _uiNodeGameItem.items[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first matching position, or 0 when txt is not an option. With options
        /// "1,2,5", "5" gives 2 and "9" gives 0.
        /// </summary>
        private int GetIndex(string txt)
        {
            for (int i = 0; i < diFenRange.Length; i++)
            {
                if (diFenRange[i] == txt)
                {
                    return i;
                }
            }
            return 0;
        }
        private void OnClick(GameObject go)
        {
            var id = go.transform.Find("id").GetComponent<UILabel>().text;
            selectPersonCount(id);
        }

        /// <summary>
        /// Wraps forward: with 3 options, index 2 becomes 3 and then resets to 0.
        /// </summary>
        private void Add(GameObject go)
        {
            diFenIndex++;
            if (diFenIndex >= diFenRange.Length)
            {
                diFenIndex = 0;
            }
            lbDifen.text = diFenRange[diFenIndex];
        }

        /// <summary>
        /// Wraps backward: index 0 becomes -1 and then resets to the last option.
        /// </summary>
        private void Reduce(GameObject go)
        {
            diFenIndex--;
            if (diFenIndex < 0)
            {
                diFenIndex = diFenRange.Length - 1;
            }
            lbDifen.text = diFenRange[diFenIndex];
        }

        /// <summary>
        /// Uses the first toggle that is active in the hierarchy and checked and whose background
        /// label equals one of the two compared texts; it picks index 0 or 1 from it. If no toggle
        /// matches, the index stays 0.
        /// </summary>
        private void ButtonClick(GameObject go, bool isPress)
        {
            int index = 0;
            for (int i = 0; i < _element.toggles.Count; i++)
            {
                UILabel label = (_element.toggles[i].transform.Find("Background/Label").GetComponent<UILabel>());
                UIToggle uiToggle = _element.toggles[i].GetComponent<UIToggle>();
                if (_element.toggles[i].activeInHierarchy && uiToggle.value)
                {
                    if (label.text == "基础嘴")
                    {
                        index = 0;
                        break;
                    }
                    if (label.text == "全嘴")
                    {
                        index = 1;
                        break;
                    }
                }
            }
        
            showDetail(_gameid, index, isPress);
        }

        /// <summary>
        /// 显示
        /// </summary>
        public void Show()
        {
            InitCache();
            if (IsCanUseCache)//还能缓存
            {
                ClearMulitSelect();
                // Cached toggles are reapplied only when the game ID stored with the record equals
                // this tab's game ID.
                if (IsRefreshCache)
                {
                    RefreshData();
                }
            }
            SetSelected();
            _root.gameObject.SetActive(true);
        }

        /// <summary>
        /// 是否需要刷新缓存，游戏ID与缓存的游戏ID相同则需要刷新
        /// </summary>
        public bool IsRefreshCache
        {
            get
            {
                if (_gameid == GetTabContentCache.GetCacheGameID)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// 初始化缓存数据
        /// </summary>
        public void InitCache()
        {
            tabContentCache = new TabContentCache(_gameid);
        }

        /// <summary>
        /// Shows the panel for a saved club room setup: it clears the multi-select toggles and
        /// applies the defaults, then checks each saved play way's toggle as resolved by the proxy.
        /// A null setup returns before the panel is shown.
        /// </summary>
        public void ShowModify(ClubRoomPlaySet clubRoomSet)
        {
            if (clubRoomSet == null)
                return;

            ClearMulitSelect();
            SetSelected();
            _root.gameObject.SetActive(true);

            List<int> list = clubRoomSet.speplay_ways;
            for (int i = 0; i < list.Count; i++)
            {
                // The int play-way ID becomes a string for the proxy lookup.
                UINode uiNode = _proxy.GetPlayWayUINode(clubRoomSet.gameid, list[i] + "");
                Transform temp = _createTable.Find(uiNode.NodePath + "/" + uiNode.Name);
                if (temp)
                {
                    UIToggle uiToggle = temp.GetComponent<UIToggle>();
                    uiToggle.value = true;
                }
            }

            if (diFenRange != null)
            {
                // di_select_index is an option position, the same kind of index SetPlayWays
                // stores. When it is out of range, the label keeps its current text.
                if(clubRoomSet.di_select_index<diFenRange.Length)
                    lbDifen.text = diFenRange[clubRoomSet.di_select_index];

                // Brings diFenIndex back in line with the label so Add and Reduce step from the
                // shown value.
                diFenIndex = GetIndex(lbDifen.text);
            }
        }

        /// <summary>
        /// 清除多选
        /// </summary>
        public void ClearMulitSelect()
        {
            for (int i = 0; i < _uiNodeGameItem.items.Count; i++)
            {
                UINode uiNode = _uiNodeGameItem.items[i];
                if (uiNode.type == "1")
                {
                    Transform temp = _createTable.Find(uiNode.NodePath + "/" + uiNode.Name);
                    if (temp)
                    {
                        UIToggle uiToggle = temp.GetComponent<UIToggle>();
                        uiToggle.value = false;
                    }

                }
            }
        }

        /// <summary>
        /// Checks top toggles by child name for each listed game ID. The checks are independent
        /// ifs, and a game ID that is not listed gets no default.
        /// </summary>
        private void SetSelected()
        {
            //默认选中三缺一,撲克胡润
            if (_gameid == RALREVANConstant.GAMEID_HHMJ)
            {
                topTran.Find("0").GetComponentInChildren<UIToggle>().value = true;//撲克胡润
                topTran.Find("2").GetComponentInChildren<UIToggle>().value = true;//三缺一
            }
            //二人胡润
            if (_gameid == RALREVANConstant.GAMEID_LRMJ)
            {
                topTran.Find("1").GetComponentInChildren<UIToggle>().value = true;//二人胡润
                topTran.Find("2").GetComponentInChildren<UIToggle>().value = true;//三缺一
            }
            if (_gameid == RALREVANConstant.GAMEID_NDGMJ)
            {
                topTran.Find("4").GetComponentInChildren<UIToggle>().value = true;//内蒙古麻将
            }
            if (_gameid == RALREVANConstant.GAMEID_ZJMJ)
            {
                topTran.Find("3").GetComponentInChildren<UIToggle>().value = true;//卡五星
            }
            if (_gameid == RALREVANConstant.GAMEID_JZD)
            {
                topTran.Find("2").GetComponentInChildren<UIToggle>().value = true;//嘉祝独二人玩法
            }
            if (_gameid == RALREVANConstant.GAMEID_JZDFOUR)
            {
                topTran.Find("1").GetComponentInChildren<UIToggle>().value = true;//嘉祝独四人玩法
            }
            if (_gameid == RALREVANConstant.GAMEID_JZDFIVE)
            {
                topTran.Find("0").GetComponentInChildren<UIToggle>().value = true;//嘉祝独五人玩法
            }
        }
        /// <summary>
        /// 刷新数据
        /// </summary>
        protected virtual void RefreshData()
        {
            List<TabContentData> list = tabContentCache.GetCacheList;
            for (int i = 0; i < list.Count; i++)
            {
                TabContentData data = list[i];
                Transform temp = _createTable.Find(data.NodePath + "/" + data.Name);
                if (temp == null)
                    continue;

                var perID = temp.Find("id").GetComponent<UILabel>().text;
                if (perID == data.ID)
                {
                    var uiToggle = temp.GetComponent<UIToggle>();
                    uiToggle.value = true;
                }
            }
            if (diFenRange != null)
            {
                diFenIndex = GetIndex(tabContentCache.GetDiFen);
                lbDifen.text = diFenRange[diFenIndex];
            }

        }

        /// <summary>
        /// 设置FtablesChildItem.playway_select数据
        /// </summary>
        public void SetPlayWays()
        {
            var playway_select = new List<int>();
            for (int i = 0; i < _element.toggles.Count; i++)
            {
                Transform temp = _element.toggles[i].transform;
                // Player-count toggles have "top" as their grandparent, so this test leaves them
                // out.
                if (temp.parent.parent.name != "top" && temp.gameObject.activeInHierarchy)
                {
                    UIToggle uiToggle = temp.GetComponent<UIToggle>();
                    if (uiToggle.value)
                    {
                        string playwayID = temp.Find("id").GetComponent<UILabel>().text;
                        playway_select.Add(System.Convert.ToInt32(playwayID));
                    }
                }
            }
            RALREVANRoomPController.ftablesvrinfo.playway_select = playway_select;
            // Stores the option position, not the text; it is 0 when there is no difen widget.
            RALREVANRoomPController.ftablesvrinfo.di_select = lbDifen != null ? GetIndex(lbDifen.text) : 0;
        }

        /// <summary>
        /// 保存缓存数据
        /// </summary>
        public void SaveData()
        {
            if (RALREVANCreateRoomPController.IsEnableCache)
            {
                List<TabContentData> dataList = new List<TabContentData>();
                for (int i = 0; i < _element.toggles.Count; i++)
                {
                    Transform temp = _element.toggles[i].transform;

                    if (temp.gameObject.activeInHierarchy && temp.parent.parent.name != "top")
                    {
                        UIToggle uiToggle = temp.GetComponent<UIToggle>();
                        if (uiToggle.value)
                        {
                            string perID = temp.Find("id").GetComponent<UILabel>().text;
                            UINode uiNode = GetUINode(perID);
                            TabContentData data = new TabContentData();
                            data.ID = perID;
                            data.Name = uiNode.Name;
                            data.NodePath = uiNode.NodePath;
                            dataList.Add(data);
                        }
                    }
                }
                // The value is an empty string when the element has no difen widget.
                string diFen = _element.difen != null ? _element.difen.transform.Find("Label").GetComponent<UILabel>().text : string.Empty;
                tabContentCache.SaveCache(dataList, diFen);
            }
        }

        /// <summary>
        /// 隐藏
        /// </summary>
        public void Hide()
        {
            _root.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// 与玩家人数Grid绑定的数据对象
    /// </summary>
    public class TabContentData
    {
        public string ID;
        public string Name;
        public string NodePath;
    }
    /// <summary>
    /// 与玩家人数Grid绑定的缓存
    /// </summary>
    public class TabContentCache
    {
        /// <summary>
        /// True when the toggle record for the store key is non-empty.
        /// </summary>
        public bool IsHasCache;

        private const string KEY = "TABCONTENTCACHE";
        private const string KEYGAME = "TABCONTENTGAMECACHE";
        /// <summary>
        /// 胡润所在组当前所选游戏类型
        /// </summary>
        private const string KEYPREGAMEID = "PREGAMEID";
        private const string KEYPREJZDGAMEID = "PREJZDGAMEID";
        private string _gameid;
        private List<TabContentData> list;
        private string cacheDifen;
        private string cacheGameid;
        /// <summary>
        /// The toggle record is ';'-separated entries of "Name,ID,NodePath". For example,
        /// "A,3,P/G;B,7,P/G" loads two entries. The "gameid,difen" record is read only when a
        /// toggle record exists.
        /// </summary>
        public TabContentCache(string gameid)
        {
            list = new List<TabContentData>();
            list.Clear();
            _gameid = gameid;
            string str = PlayerPrefs.GetString(KEY + GetStoreGameid, string.Empty);

            if (str == string.Empty)
            {
                IsHasCache = false;
            }
            else
            {
                IsHasCache = true;

                string[] arr = str.Split(';');
                for (int i = 0; i < arr.Length; i++)
                {
                    string[] strs = arr[i].Split(',');
                    TabContentData data = new TabContentData();
                    data.Name = strs[0];
                    data.ID = strs[1];
                    data.NodePath = strs[2];
                    list.Add(data);
                }

                string cacheGame = PlayerPrefs.GetString(KEYGAME + GetStoreGameid, string.Empty);
                string[] cacheStr = cacheGame.Split(',');
                // When there is no toggle record, cacheGameid and cacheDifen stay null, so
                // IsRefreshCache compares against null.
                cacheGameid = cacheStr[0];
                cacheDifen = cacheStr[1];
            }
        }

        /// <summary>
        /// 取出保存的Grid数据
        /// </summary>
        public List<TabContentData> GetCacheList
        {
            get { return list; }
        }

        public string GetDiFen
        {
            get { return cacheDifen; }
        }

        public string GetCacheGameID
        {
            get { return cacheGameid; }
        }

        /// <summary>
        /// 获取胡润麻将所在组，最后退出的游戏ID
        /// </summary>
        /// <returns></returns>
        public static string GetPreHHMJGroupGameID()
        {
            return PlayerPrefs.GetString(KEYPREGAMEID, string.Empty);
        }

        public static bool IsNullPreHHMJGroupGameID
        {
            get
            {
                return string.IsNullOrEmpty(GetPreHHMJGroupGameID());
            }
        }

        /// <summary>
        /// 获取嘉祝独组，最后退出的游戏ID
        /// </summary>
        /// <returns></returns>
        public static string GetPreJZDGroupGameID()
        {
            return PlayerPrefs.GetString(KEYPREJZDGAMEID, string.Empty);
        }

        public static bool IsNullPreJZDGroupGameID
        {
            get
            {
                return string.IsNullOrEmpty(GetPreJZDGroupGameID());
            }
        }

        /// <summary>
        /// Joins the entries as "Name,ID,NodePath" with ';'. When the list is empty, no toggle
        /// record is written, so an earlier one stays; the "gameid,difen" record is always
        /// overwritten. The group keys are written only for games the controller puts in each
        /// group, and PlayerPrefs.Save writes everything to disk.
        /// </summary>
        public void SaveCache(List<TabContentData> datas,string diFen)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < datas.Count; i++)
            {
                var data = datas[i];
                if (i != 0)
                {
                    sb.Append(";");
                }
                sb.Append(data.Name + "," + data.ID + "," + data.NodePath);
            }

            if (sb.ToString() != String.Empty)//如果玩法都选的0则不缓存玩法
            {
                PlayerPrefs.SetString(KEY + GetStoreGameid, sb.ToString());
            }
            PlayerPrefs.SetString(KEYGAME + GetStoreGameid, _gameid + "," + diFen);
            if (RALREVANCreateRoomPController.IsHHMJGroup(_gameid))
            {
                PlayerPrefs.SetString(KEYPREGAMEID, _gameid);
            }
            if(RALREVANCreateRoomPController.IsJZDGroup(_gameid))
            {
                PlayerPrefs.SetString(KEYPREJZDGAMEID, _gameid);
            }
            PlayerPrefs.Save();//保存
        }

        /// <summary>
        /// The controller's mapping, so more than one game ID may share a store key.
        /// </summary>
        private string GetStoreGameid
        {
            get { return RALREVANCreateRoomPController.GetStoreGameid(_gameid); }
        }
    }
}
