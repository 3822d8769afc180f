/*
 * Runs the game selection list, where each item is a toggle whose "id" label holds a game ID and a
 * click reports that ID through function. The constructor shows or hides each item's "new" marker
 * based on node limit dates and starts the toggles, and Init wires the clicks. Show builds a fresh
 * TabMenuCache. When caching is enabled and a cache exists, Show takes the cached default game and
 * rewrites the item labels and IDs from the cache. An explicit gameid overrides both, the matching
 * item is then checked, and InitFunction gets the chosen ID. SaveData passes the current selection
 * and the items to the cache.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace BririBex
{
    public class RALREVANTabMenu
    {
        /// <summary>
        /// 左侧游戏方法选项回调
        /// </summary>
        public Action<string> function;

        /// <summary>
        /// 初始化左侧游戏选择回调
        /// </summary>
        public Action<string> InitFunction;

        private Transform _root;
        private List<GameObject> _items;
        private List<UINode> _nodes;
        /// <summary>
        /// Set first by the constructor argument, then by the cache, by an explicit Show argument
        /// or by clicks; SaveData stores it.
        /// </summary>
        private string _defaultSelectedGameId = RALREVANConstant.DEFAULTGAMEID;
        private TabMenuCache tabMenuCache;

        private RALREVANCreateRoomPController createRoomProxy;

        public RALREVANTabMenu(Transform root, List<GameObject> items, List<UINode> nodes, string defaultGameId)
        {
            createRoomProxy = GameFacade.Instance.RetrieveProxy(RALREVANCreateRoomPController.NAME) as RALREVANCreateRoomPController;
            _root = root;
            _items = items;
            _nodes = nodes;
            _defaultSelectedGameId = defaultGameId;
            ShowNewTip();
            ToggleStart();
        }

        /// <summary>
        /// True only for the first node with this ID when its LimitDate is non-empty and still
        /// later than now; a date equal to now counts as not passed. Convert.ToDateTime parses with
        /// the current culture and throws on text it cannot read.
        /// </summary>
        private bool IsShowNew(string gameid)
        {
            for (int i = 0; i < _nodes.Count; i++)
            {
                UINode node = _nodes[i];
                if (gameid == node.ID && !string.IsNullOrEmpty(node.LimitDate))
                {
                    DateTime nowDate = DateTime.Now;
                    DateTime limitDate = System.Convert.ToDateTime(node.LimitDate);
                    if (limitDate < nowDate)
                    {
                        return false;
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Sets each item's "new" child from its own "id" label, so it runs again after RefreshData
        /// rewrites the IDs.
        /// </summary>
        private void ShowNewTip()
        {
            for (int i = 0; i < _items.Count; i++)
            {
                UILabel label = _items[i].transform.Find("id").GetComponent<UILabel>();
                GameObject go = _items[i].transform.Find("new").gameObject;
                if (IsShowNew(label.text))
                {
                    go.SetActive(true);
                }
                else
                {
                    go.SetActive(false);
                }
            }
        }
     

        /// <summary>
        /// Registers and starts every item toggle before any value is set on it.
        /// </summary>
        private void ToggleStart()
        {
            for (int i = 0; i < _items.Count; i++)
            {
                UIToggle uiToggle = _items[i].GetComponent<UIToggle>();
                UIToggle.list.Add(uiToggle);
                uiToggle.Start();
            }
        }

        private bool IsHaveCache
        {
            get
            {
                if (tabMenuCache == null)
                    return false;
                return tabMenuCache.IsHasCache;
            }
        }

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
        /// 初始化组件数据
        /// </summary>
        public void Init()
        {
            for (int i = 0; i < _items.Count; i++)
            {
                GameObject go = _items[i];
                UIEventListener.Get(go).onClick = OnClick;
            }
        }

        /// <summary>
        /// 显示控件
        /// </summary>
        public void Show(string gameid = null)
        {
            tabMenuCache = new TabMenuCache();
            if (IsCanUseCache)
            {
                _defaultSelectedGameId = tabMenuCache.GetDefaultGameID;
                RefreshData();
            }
            if (!string.IsNullOrEmpty(gameid))
            {
                _defaultSelectedGameId = gameid;
            }
            SetDefaultSelect(_defaultSelectedGameId);
            InitFunction(_defaultSelectedGameId);
        }

        /// <summary>
        /// Only checks the matching item; it does not call InitFunction or read the cache.
        /// </summary>
        public void ShowModify(string gameid)
        {
            _defaultSelectedGameId = gameid;
            SetDefaultSelect(_defaultSelectedGameId);
        }

        /// <summary>
        /// Checks every item whose "id" text equals gameid. If none matches, all toggles keep their
        /// current state.
        /// </summary>
        private void SetDefaultSelect(string gameid)
        {
            for (int i = 0; i < _items.Count; i++)
            {
                Transform temp = _items[i].transform;

                string ID = temp.Find("id").GetComponent<UILabel>().text;
                if (gameid == ID)
                {
                    UIToggle uiToggle = temp.GetComponent<UIToggle>();
                    uiToggle.value = true;
                }
            }
        }

        /// <summary>
        /// 刷新界面
        /// </summary>
        public void RefreshData()
        {
            for (int i = 0; i < _items.Count; i++)
            {
                TabMenuData data = tabMenuCache.Get(i);
                if (data == null)
                    continue;

                Transform temp = _items[i].transform;

                UIToggle uiToggle = temp.GetComponent<UIToggle>();
                if (i == 0)
                {
                    uiToggle.value = true;
                }
                temp.Find("Background/Label").GetComponent<UILabel>().text = data.Name;
                temp.Find("Checkmark/Label").GetComponent<UILabel>().text = data.Name;
                temp.Find("id").GetComponent<UILabel>().text = data.ID;
            }
            ShowNewTip();
        }

        /// <summary>
        /// 保存界面
        /// </summary>
        public void SaveData()
        {
            if (RALREVANCreateRoomPController.IsEnableCache)
            {
                tabMenuCache.SaveCache(_defaultSelectedGameId, _items);
            }
        }

        /// <summary>
        /// Records the selection before invoking function, so a SaveData called from that callback
        /// stores the new ID.
        /// </summary>
        private void OnClick(GameObject go)
        {
            string gameId = go.transform.Find("id").GetComponent<UILabel>().text;
            _defaultSelectedGameId = gameId;
            function(gameId);
        }
    }

    public class TabMenuData
    {
        public string Name;
        public string ID;
    }
}
