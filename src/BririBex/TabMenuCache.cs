/*
 * Keeps the order of game tabs in PlayerPrefs as a string such as "Name,ID;Name,ID", with the most
 * recently chosen game first. The constructor parses the stored string and moves each game the
 * create-room proxy reports as inactive to the end. SaveCache moves the selected game to the front
 * and writes the list back. If nothing is cached, it first fills the list from the default tab
 * objects. GetDefaultGameID returns the first ID, or a constant when the list is empty.
 */
using PureMVC.Patterns;
using System.Collections.Generic;
using UnityEngine;

namespace BririBex
{
    public class TabMenuCache
    {
        //保存本地的key
        private const string KEY = "TABMENUCACHE";
        //是否有缓存
        public bool IsHasCache;
        //初始化集合
        private List<TabMenuData> list;
        //创建房间代理
        private RALREVANCreateRoomPController createRoomProxy;


        public TabMenuCache()
        {
            list = new List<TabMenuData>();
            // The proxy is read once here and used later by MoveToLast to check whether a game is
            // active.
            createRoomProxy = GameFacade.Instance.RetrieveProxy(RALREVANCreateRoomPController.NAME) as RALREVANCreateRoomPController;
            list.Clear();
            //获取缓存的string字符串  
            string data = PlayerPrefs.GetString(KEY, string.Empty);
            if (data == string.Empty)
            {
                IsHasCache = false;
            }
            else
            {
                IsHasCache = true;
                //编辑
                string[] nameid = data.Split(new char[] { ';' });
                string[] gameidlist = new string[nameid.Length];
                for (int i = 0; i < nameid.Length; i++)
                {
                    string[] keyid = nameid[i].Split(new char[] { ',' });
                    TabMenuData data1 = new TabMenuData();
                    data1.Name = keyid[0];
                    data1.ID = keyid[1];
                    gameidlist[i] = data1.ID;
                    list.Add(data1);
                }
                //移动到最后
                for (int i = 0; i < gameidlist.Length; i++)
                {
                    this.MoveToLast(list, gameidlist[i]);
                }
            }

        }

        /// <summary>
        /// 获取索引
        /// </summary>
        /// <returns></returns>
        public TabMenuData Get(int index)
        {
            // An index past the end returns null instead of throwing.
            if (index < list.Count)
            {
                return list[index];
            }
            return null;
        }

        /// <summary>
        /// 使用本地缓存
        /// </summary>
        public string GetDefaultGameID
        {
            get
            {
                if (list.Count == 0)
                {
                    return RALREVANConstant.DEFAULTGAMEID;
                }
                return list[0].ID;
            }
        }

        /// <summary>
        /// 遍历集合，把被关闭的游戏往后移动
        /// </summary>
        /// <param name="list"></param>
        /// <param name="gameid"></param>
        private void MoveToLast(List<TabMenuData> list, string gameid)
        {
            int count = list.Count;
            // The method returns right after changing the list, so the loop never runs on with the
            // stale count. Only the first inactive match is moved.
            for (int i = 0; i < count; i++)
            {
                var data = list[i];
                if (data.ID == gameid)
                {
                    //判断游戏是否被关闭
                    bool active = createRoomProxy.IsActiveGame(gameid);
                    if (active == false)
                    {
                        list.RemoveAt(i); 
                        list.Add(data);
                        return;
                    }
                }
                
            } 
        }


        /// <summary>
        /// 使用本地缓存
        /// </summary>
        public void SaveCache(string selectGameid, List<GameObject> defaultList)
        {
            // If selectGameid is not found, index stays 0, so the current first entry stays first.
            int index = 0; //选择的gameing

            //如果没有就取默认文件添加
            if (list.Count == 0)
            {
                for (int i = 0; i < defaultList.Count; i++)
                { 
                    Transform root = defaultList[i].transform;
                    // Each default tab object must have a Background/Label child and an id child
                    // with UILabel components; these give the Name and ID.
                    string name = root.Find("Background/Label").GetComponent<UILabel>().text;
                    string id = root.Find("id").GetComponent<UILabel>().text;
                    TabMenuData newdata = new TabMenuData();
                    newdata.Name = name;
                    newdata.ID = id;
                    list.Add(newdata);
                }
            }
            //遍历集合,查找选择的玩法
            for (int i = 0; i < list.Count; i++)
            {
                var data = list[i];
                if (data.ID == selectGameid)
                {
                    index = i;
                    break;
                }
            }
            //把最后选择的放到第一个
            var last = list[index];  
            list.RemoveAt(index);
            list.Insert(0, last);
            //存缓存
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            for (int i = 0; i < list.Count; i++)
            {
                var data = list[i];
                if (i != 0)
                {
                    sb.Append(";");
                }
                sb.Append(data.Name + "," + data.ID);
            }
            // The string is written only when it is not empty, so an empty list never overwrites
            // the stored order.
            if (sb.ToString() != string.Empty)
            {
                PlayerPrefs.SetString(KEY, sb.ToString());
                PlayerPrefs.Save();
            }
        }
    }
}
