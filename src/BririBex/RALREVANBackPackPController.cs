/*
 * Keeps the player's backpack item list and runs its server requests: loading the list, opening a
 * box, gift checks and gifts, buying, and a request sent with code "3". Each request locks the UI
 * mask and shows the loading indicator under NAME, then sends USERPACK_VIEW or USER_ADMIN_ITEMS
 * through SupportConnect. Its callback releases both before acting on the result character. Item
 * state sits in static fields, so every instance shares _items, which ParsingData rebuilds from
 * UserBox's local list. currentOpeatorID carries the item id from a request to its callback, so a
 * second request sent before the first reply overwrites it.
 */
using PureMVC.Patterns;
using System;
using System.Collections.Generic;
using ElteNo.CBase;
using ElteNo.GameHall;
using GameClient = ElteNo.GameHall.GameClient;
using XLua;
namespace BririBex
{
    [Hotfix]
    public class RALREVANBackPackPController : Proxy
    {
        /// <summary>
        /// Also the owner key for the mask lock and the loading indicator, so each Lock/Show here
        /// pairs with the UnLock/Hide in the matching callback.
        /// </summary>
        public const string NAME = "BackPackProxy";

        public RALREVANBackPackPController() : base(NAME)
        {
            // Starting value only; callbacks that index _items with this id rely on an earlier
            // call having stored a real item id.
            currentOpeatorID = "0";
        }

		/// <summary>
		/// Holds the six comma-separated fields of a successful give-check reply, in reply order.
		/// The first five stay strings and are parsed only when compared.
		/// </summary>
		public class DekaronData
		{
			public string ItemNumber;
			public string SpecifiedNumber;
			public string MinQuantity;
			public string MaxQuantity;
			public string AlreadySent;
			public int VIPLimit;
		}

        public enum ItemUserType
        {
            user = 0,
            give = 1,
            synthesis = 2,
        }

        /// <summary>
        /// Set by GiveCheck, GiveFriends, SendBuy and SendExplain; read back by IsGiveCheckCallBack
        /// and GiveFriendsCallBack to find the item named in their alerts.
        /// </summary>
        private  string currentOpeatorID;
        /// <summary>
        /// Keyed by the box entry's index as a string, e.g. index 2 becomes key "2". Static, so it
        /// is shared by all instances and cleared on every parse.
        /// </summary>
        public static Dictionary<string, RALREVANItemInfo> _items = new Dictionary<string, RALREVANItemInfo>();
        public static ItemUserType _usertype = ItemUserType.user;
        public static DekaronData _dekaron = new DekaronData();
        /// <summary>
        /// _givename and _givenum are sent by GiveFriends as its fourth and third request fields,
        /// so they must be set before it is called; empty strings are sent as they are.
        /// </summary>
        public static string _givename = string.Empty;
        public static string _givenum = string.Empty;
        public static string _giveid = "2";
        public void RefreshData()
        {
            SSWYUIMask.Instance.Lock(NAME, MaskDepthEnum.LockDepth);
            SSWYUILoading.Instance.Show(NAME);
            SupportConnect.SendToSupportServer(DataCommand.USERPACK_VIEW, null, GetInitDataCallBack);
        }
        public void GetInitDataCallBack(char re_result, string msg)
        {
            SSWYUIMask.Instance.UnLock(NAME);
            SSWYUILoading.Instance.Hide(NAME);
            // Only '1' and '0' are handled; any other result just releases the mask and the
            // loading indicator.
            if (re_result == '1')
            {
                // The list is rebuilt from UserBox's data, not from msg.
                ParsingData();
                SendNotification("BackPackMediatorDataInit", _items);
            }

            if (re_result == '0')
            {
                SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), msg));
            }
        }

        /// <summary>
        /// Rebuilds _items and re-sends it to the mediator without a server request; runs after
        /// use, gift, buy and code-3 replies.
        /// </summary>
        private void RefreshLocalData()
        {
            ParsingData();
            SendNotification("BackPackMediatorDataInit", _items);
        }
        public void UseBox(string id, string type)
        {
            SSWYUIMask.Instance.Lock(NAME, MaskDepthEnum.LockDepth);
            SSWYUILoading.Instance.Show(NAME);
            // Fields: action code "1", the item id, a fixed "1" and the type. The other
            // USER_ADMIN_ITEMS calls put "0", "2" or "3" first, and GiveCheck sends the id alone.
            var inputinfo = new List<string>();
            inputinfo.Add("1");
            inputinfo.Add(id);
            inputinfo.Add("1");
            inputinfo.Add(type);

            SupportConnect.SendToSupportServer(DataCommand.USER_ADMIN_ITEMS, inputinfo, UseBoxCallBack);
        }

        public void UseBoxCallBack(char re_result, string msg)
        {
            SSWYUIMask.Instance.UnLock(NAME);
            SSWYUILoading.Instance.Hide(NAME);
            if (re_result == '1')
            {
                // The reply needs at least five comma fields; fields 3 and 4 are the diamond and
                // money amounts, and non-numeric text makes Convert.ToInt32 throw FormatException.
                string[] strs = msg.Split(',');
                int diamond =Convert.ToInt32(strs[3]);
                int money = Convert.ToInt32(strs[4]);
                string gift = string.Empty;
                if (diamond > 0)
                {
                    gift = SSWYUnitConvert.TransformTextUnit(diamond) + "钻石";
                }
                // When both amounts are positive the money text replaces the diamond text. For
                // reply "a,b,c,0,500", gift becomes the converted 500 followed by 快乐豆; if both are
                // zero, gift stays empty.
                if (money > 0)
                {
                    gift = SSWYUnitConvert.TransformTextUnit(money) + "快乐豆";
                }
                // CloseUseBoxPage is handed to the alert; it closes the use page, rebuilds the
                // list and asks for a role info update.
                SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), RALREVANTextManager.Instance.GetByID("100110",gift),CloseUseBoxPage));
            }

            if (re_result == '0')
            {
                SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), msg));
            }
        }

        private void CloseUseBoxPage()
        {
            SendNotification("BackPackMediatorclose use box page");
            RefreshLocalData();
            SendNotification("update role info");
        }

        public void GiveCheck(string id)
        {
            currentOpeatorID = id;
            SSWYUIMask.Instance.Lock(NAME, MaskDepthEnum.LockDepth);
            SSWYUILoading.Instance.Show(NAME);
            var inputinfo = new List<string>();
            inputinfo.Add(id);
            SupportConnect.SendToSupportServer(DataCommand.USER_ADMIN_ITEMS, inputinfo, IsGiveCheckCallBack);
        }

        public void IsGiveCheckCallBack(char re_result, string msg)
        {
            SSWYUIMask.Instance.UnLock(NAME);
            SSWYUILoading.Instance.Hide(NAME);
            if (re_result == '1')
            {
                // Throws KeyNotFoundException if the id stored by GiveCheck is not in _items.
                RALREVANItemInfo itemInf = _items[currentOpeatorID];
                string[] strs = msg.Split(',');
                _dekaron.ItemNumber = strs[0];
                _dekaron.SpecifiedNumber = strs[1];
                _dekaron.MinQuantity = strs[2];
                _dekaron.MaxQuantity = strs[3];
                _dekaron.AlreadySent = strs[4];
                _dekaron.VIPLimit = Convert.ToInt32(strs[5]);
                int vip = GameClient.GetMyVipGrade();
                // Below the VIP limit the alert 100120 is shown and the method stops; _dekaron
                // still keeps the new reply values.
                if (vip < _dekaron.VIPLimit)
                {
                    SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), RALREVANTextManager.Instance.GetByID("100120", itemInf.g_name, _dekaron.VIPLimit.ToString())));
                    return;
                }

                // specifiedNumber holds ItemNumber and itemNumber holds SpecifiedNumber. With
                // reply "5,3,1,10,4,0" and VIP 0: 5 >= 3, then 10 > 4, so the give-number view
                // opens. With field 4 as "10", 10 > 10 fails and alert 100075 shows 10. With field
                // 0 as "2", 2 < 3 and alert 100074 shows 3.
                int specifiedNumber = int.Parse(_dekaron.ItemNumber);
                int itemNumber = int.Parse(_dekaron.SpecifiedNumber);
                if (specifiedNumber >= itemNumber)
                {

                    // The same locals are reused for MaxQuantity and AlreadySent, so the alert
                    // below shows the maximum quantity.
                    specifiedNumber = int.Parse(_dekaron.MaxQuantity);
                    itemNumber = int.Parse(_dekaron.AlreadySent);
                    if (specifiedNumber > itemNumber)
                    {
                        SendNotification("BackPackMediatorShowGiveNum",_dekaron);
                        return;
                    }
                    else
                    {
                        SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), RALREVANTextManager.Instance.GetByID("100075", specifiedNumber.ToString(), itemInf.g_name)));
                    }

                }
                else
                {
                    SendNotification("AlertMediatorshow_message_public",new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), RALREVANTextManager.Instance.GetByID("100074", itemNumber.ToString(), itemInf.g_name)));
                }
            }

            if (re_result == '0')
            {
                SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), msg));
            }
        }

        public void GiveFriends(string id)
        {
            SSWYUIMask.Instance.Lock(NAME, MaskDepthEnum.LockDepth);
            SSWYUILoading.Instance.Show(NAME);
            var inputinfo = new List<string>();
            currentOpeatorID = id;
            // Fields: action code "0", the item id, the amount from _givenum and the name from
            // _givename.
            inputinfo.Add("0");
            inputinfo.Add(id);
            inputinfo.Add(_givenum);
            inputinfo.Add(_givename);
            SupportConnect.SendToSupportServer(DataCommand.USER_ADMIN_ITEMS, inputinfo, GiveFriendsCallBack);
        }

        public void GiveFriendsCallBack(char re_result, string msg)
        {
            SSWYUIMask.Instance.UnLock(NAME);
            SSWYUILoading.Instance.Hide(NAME);
            if (re_result == '1')
            {
                // Uses the id stored by GiveFriends; it throws if that item is absent.
                RALREVANItemInfo itemInf = _items[currentOpeatorID];
                string[] strs = msg.Split(',');
                // Field 1 is the count shown in alert 100076, so the reply needs at least two
                // fields.
                string num = strs[1];
                // The friend name goes to the mediator before the alert opens; CloseGivePage runs
                // from the alert.
                SendNotification("BackPackMediatorSaveFriendInfo", _givename);
                SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), RALREVANTextManager.Instance.GetByID("100076", num, itemInf.g_name), CloseGivePage));
            }

            if (re_result == '0')
            {
                SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), msg));
            }
        }

        public void SendBuy(string id)
        {
            currentOpeatorID = id;
            SSWYUIMask.Instance.Lock(NAME, MaskDepthEnum.LockDepth);
            SSWYUILoading.Instance.Show(NAME);
            var inputinfo = new List<string>();
            currentOpeatorID = id;
            // Fields: action code "2", the item id and a fixed "1".
            inputinfo.Add("2");
            inputinfo.Add(id);
            inputinfo.Add("1");
            SupportConnect.SendToSupportServer(DataCommand.USER_ADMIN_ITEMS, inputinfo, SendBuyCallback);
        }

        /// <summary>
        /// Any result other than '1' shows the error alert, unlike the callbacks above, which
        /// ignore results other than '0'.
        /// </summary>
        private void SendBuyCallback(char re_result, string msg)
        {
            SSWYUIMask.Instance.UnLock(NAME);
            SSWYUILoading.Instance.Hide(NAME);
            if (re_result == '1')
            {
                string[] strs = msg.Split(',');
                string id = strs[0];
                string num = strs[1];
                // The item is looked up by the reply's id before RefreshLocalData clears the
                // dictionary. The held reference still gives g_name after the rebuild, but the id
                // must be present before it.
                var itemInfo = _items[id];
                RefreshLocalData();
                SendNotification("update role info");
                // Uses title text 100138 rather than 260008.
                SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("100138"), RALREVANTextManager.Instance.GetByID("100149", num, itemInfo.g_name)));
            }
            else
            {
                SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), msg));
            }
        }

        public void SendExplain(string id)
        {
            currentOpeatorID = id;
            SSWYUIMask.Instance.Lock(NAME, MaskDepthEnum.LockDepth);
            SSWYUILoading.Instance.Show(NAME);
            var inputinfo = new List<string>();
            RALREVANItemInfo itemInfo = _items[id];
            currentOpeatorID = id;
            inputinfo.Add("3");
            inputinfo.Add(id);
            // The item's group_num goes out as the third field after code "3" and the id.
            inputinfo.Add(itemInfo.group_num.ToString());
            SupportConnect.SendToSupportServer(DataCommand.USER_ADMIN_ITEMS, inputinfo, SendExplainCallback);
        }

        private void SendExplainCallback(char re_result, string msg)
        {
            SSWYUIMask.Instance.UnLock(NAME);
            SSWYUILoading.Instance.Hide(NAME);
            if (re_result == '1')
            {
                // The reply needs at least seven fields. Fields 0 and 5 are item ids that must
                // both be in _items, or KeyNotFoundException is thrown. Field 6 and the name of
                // the item in field 5 fill alert 100151.
                string[] strs = msg.Split(',');
                string id1 = strs[0];
                string num = strs[1];
                string id2 = strs[6];
                RALREVANItemInfo itemInfo1 = _items[id1];
                RALREVANItemInfo itemInfo2 = _items[strs[5]];
                RefreshLocalData();
                SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("100138"), RALREVANTextManager.Instance.GetByID("100151", id2, itemInfo2.g_name)));
            }
            else
            {
                SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), msg));
            }
        }
        /// <summary>
        /// Closes the give page and rebuilds the list; unlike CloseUseBoxPage it sends no role info
        /// update.
        /// </summary>
        private void CloseGivePage()
        {
            SendNotification("BackPackMediatorCloseGivePage");
            RefreshLocalData();
        }
        public void ParsingData()
        {
            _items.Clear();
            List<UserBoxGoods> BoxGoods = UserBox.GetBoxGoodsList();
            // Text ids for box indices 0 to 3; each text must hold a name and a description split
            // by ';', or strs[1] throws.
            string[] strs1 = new string[] { "100125","100126", "100127" ,"100128"};
            for (int i = 0; i < BoxGoods.Count; i++)
            {
                int index = BoxGoods[i].index;

                RALREVANItemInfo item = new RALREVANItemInfo();
                item.index = index.ToString();

                // Indices of 4 or more are skipped; a negative index would reach the array and
                // throw IndexOutOfRangeException.
                if (index >= strs1.Length)
                    continue;

                var strs = RALREVANTextManager.Instance.GetByID(strs1[index]).Split(';');
                item.g_name = strs[0];
                item.describe = strs[1];
                item.all_num = BoxGoods[i].all_num.ToString();
                // A zero count blanks both extra amounts and dates instead of copying them.
                if (item.all_num == "0")
                { 
                    item.ex1_num = string.Empty;
                    item.ex2_num = string.Empty;
                    item.ex1_date = string.Empty;
                    item.ex2_date = string.Empty;
                }
				else
				{
					item.ex1_num = BoxGoods[i].ex1_num.ToString();
					item.ex2_num = BoxGoods[i].ex2_num.ToString();
					item.ex1_date = BoxGoods[i].ex1_date;
					item.ex2_date = BoxGoods[i].ex2_date;
				}
                item.buy_price_money = BoxGoods[i].buy_price_money;
                item.buy_price_diamond = BoxGoods[i].buy_price_diamond;
                item.group_num = BoxGoods[i].group_num;
                // The first list position, not index 0, is always marked usable; if that entry was
                // skipped above, no item gets this override.
                if (i  == 0)
                {
                    item.can_use = 1;
                }
                else
                {
                    item.can_use = BoxGoods[i].can_use;
                }
                
                item.can_buy = BoxGoods[i].can_buy;
                item.can_send = BoxGoods[i].can_send;
                item.can_explain = BoxGoods[i].can_explain;
                item.has_log = BoxGoods[i].has_log;
                // A repeated index makes Dictionary.Add throw ArgumentException, leaving _items
                // only partly filled.
                _items.Add(item.index, item);
            }
        }
    }
}
