/*
 * Sends mall requests to the support server and turns their delimited text replies into goods
 * lists, item details, addresses, exchange results and orders, which it hands to mediators through
 * PureMVC notifications. Most senders lock the UI mask and show the loading indicator under a key,
 * build an ordered list of string parameters and pass a callback to
 * SupportConnect.SendToSupportServer. Each callback releases the mask under the same key, parses
 * the reply on result '1', stores it in static fields or passes it in a notification, and on '0'
 * shows an alert with the server text. The exchange senders read the shared goodsexchange object,
 * so a caller must fill it first. Paged list requests read the stored category, sorting and
 * currindex.
 */
using System;
using System.Collections.Generic;
using ElteNo.GameHall;
using UnityEngine;
using PureMVC.Patterns;
using ElteNo.CBase;

namespace BririBex
{
    /// <summary>
    /// A PureMVC proxy that keeps mall results in static fields, so mediators can read the current
    /// goods list, detail and order without holding this instance. Its instance fields track the
    /// paging query and the address being edited.
    /// </summary>
    public class RALREVANMallPController : Proxy
    {
        /// <summary>
        /// Passed to the base constructor and used as the mask and loading key. Many methods write
        /// the literal "MallProxy" instead, which has the same value, so Lock and UnLock calls
        /// still pair up.
        /// </summary>
        public  const string NAME = "MallProxy";


        /// <summary>
        /// Holds the goods of the most recent list reply. It is cleared and refilled in place by
        /// each list callback, and the same list object is sent with MallMediatorGetGoodsList, so a
        /// receiver that keeps it sees it change on the next reply.
        /// </summary>
        public static List<Goods> GoodList = new List<Goods>();
        public static Dictionary<string, Goods> AllGoodList = new Dictionary<string, Goods>();

        /// <summary>
        /// Holds the shared exchange request and reply. Exchange senders read id, style, prizevalue
        /// and num from it, and exchange callbacks overwrite id through inputvalues with reply
        /// fields 0 to 5.
        /// </summary>
        public static Goods_Exchange goodsexchange = new Goods_Exchange();
        /// <summary>
        /// The last parsed detail reply. Each successful detail callback replaces it with a new
        /// object instead of editing the old one.
        /// </summary>
        public static Detail detail = new Detail();
        /// <summary>
        /// Filled field by field from the express-info reply, so the same object is reused each
        /// time.
        /// </summary>
        public static ExpressInfo expressinfo = new ExpressInfo();
        public static Supermarket supermarket = new Supermarket();
        /// <summary>
        /// Reused for every exchange-check reply. shopdata and WXHBValue are only written for
        /// styles 0 and 9, so for other styles they keep the values from an earlier order.
        /// </summary>
        public static OrdersInfo ordersinfo = new OrdersInfo();

        /// <summary>
        /// Taken from field 2 of the goods list reply. It is also the page number stored in
        /// pagelist for each good.
        /// </summary>
        public static int pages = 1;

        /// <summary>
        /// Field 3 of each goods list reply.
        /// </summary>
        public static int fewpages = 0;

        /// <summary>
        /// Set true by the first-page list callbacks and false by the rewards detail callback.
        /// </summary>
        public static bool exchange = true;

        /// <summary>
        /// Id of the goods whose detail was last requested. The landmark and shop choice callbacks
        /// prefix it to failure text as "id;msg". FlickInitMall stores an id here so its list
        /// callback can request that detail next.
        /// </summary>
        public static string _currDetailID = string.Empty;

        //与服务端交互状态
        public static bool timeout = false;

        /// <summary>
        /// Set from field 2 of an exchange-check reply with style "0", and from field 6 of a
        /// scan-exchange reply. ResendVerificationCode sends it, so one of those must have
        /// succeeded first.
        /// </summary>
        public static string orderid = string.Empty;
        public static string ordercode = string.Empty;

        public static string shoplevel = "0";

        /// <summary>
        /// Cleared by InitMall. When it is non-empty, Send_Goods_Exchange_Check sends it in the
        /// prize value slot and also writes it into goodsexchange.prizevalue.
        /// </summary>
        public static string award_id = string.Empty;

        //APP中找到的推送二维码链接
        public static string QRCODE;

        /// <summary>
        /// Set true by InitRewards and reset by GetInitGoods_ListCallBack.
        /// </summary>
        public static bool isAward = false;
        /// <summary>
        /// Set true by the QR detail callback and reset by GetInitGoods_ListCallBack. The flick
        /// list callback leaves it unchanged.
        /// </summary>
        public static bool isFlick = false;


        /// <summary>
        /// Looked up from the facade by Get each time it runs.
        /// </summary>
        public RALREVANAddressPController addressproxy;
        //收件人背景信息
        public ReceivingInfo recinfo = new ReceivingInfo();

        /// <summary>
        /// Page number sent as the third parameter of every list request. InitMall, FlickInitMall
        /// and RefPage reset it to 1.
        /// </summary>
        public int currindex = 1;

        /// <summary>
        /// Sent second in list requests. The init methods set it to "0".
        /// </summary>
        public string sorting = string.Empty;

        /// <summary>
        /// Sent first in list requests. The init methods set it to "-1", which is the value used to
        /// open the mall.
        /// </summary>
        public string category = string.Empty;

        /// <summary>
        /// Copy of reply field 2, the same value that is stored in pages.
        /// </summary>
        public int lastcurrindex;

        public bool isrefresh = false;

        /// <summary>
        /// Holds reply field 2 as text, one entry per good added.
        /// </summary>
        public List<string> pagelist = new List<string>();

        private bool isModify = false;

        protected static int _count = 0;

        private RALREVANPlayerPController proxy;

        /// <summary>
        /// Mall mediator fetched from the facade in the show callbacks. LoadFinish removes itself
        /// from this mediator's loadFinishWithName event.
        /// </summary>
        private RALREVANMallMController media;

        /// <summary>
        /// Sent as the second parameter by Send_EXm_PxToDou, so it must be set before that call.
        /// </summary>
        public static string EXPxToDouID;

        private static Dictionary<string, int> switchMap;

        #region hotfix

        /// <summary>
        /// Registers under NAME through the base Proxy constructor, so the facade can find this
        /// proxy by "MallProxy".
        /// </summary>
        public RALREVANMallPController():base(NAME)
        {
        }

        
        #region main


        //打开权限查询
        public void OpenTrade()
        {
            // The mask and loading indicator stay up until OpenTradeCallBack releases them with
            // the same key.
            SSWYUIMask.Instance.Lock(NAME, MaskDepthEnum.LockDepth);
            SSWYUILoading.Instance.Show(NAME);

            List<string> m_send_data = new List<string>();
            // The permission query carries no parameters, so the list is sent empty.
            SupportConnect.SendToSupportServer(DataCommand.user_spot_can, m_send_data, OpenTradeCallBack);
        }

        /// <summary>
        /// Unlike most callbacks here it uses else, so any result other than '1' shows the alert,
        /// not only '0'.
        /// </summary>
        public void OpenTradeCallBack(char re_result, string msg)
        {
            SSWYUIMask.Instance.UnLock(NAME);
            SSWYUILoading.Instance.Hide("MallProxy");

            if (re_result == '1')
            {
                SendNotification("TradeMediatorshow");
            }
            else
            {
                // The alert title is text 260008 and the body is the server's message.
                SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), msg));
            }
        }

        /// <summary>
        /// Requests one item's detail. The reply goes to OpenGoodsDetailCallBack, which differs
        /// from GetGoods_DetailCallBack only in the notification name it sends.
        /// </summary>
        public void Open_GoodsDetail(string ItemID)
        {
            SSWYUIMask.Instance.Lock("MallProxy", MaskDepthEnum.LockDepth);
            SSWYUILoading.Instance.Show("MallProxy");
            List<string> m_send_data = new List<string>();

            // Stored before the request so that later failure handlers can name the item.
            _currDetailID = ItemID;

            m_send_data.Add(ItemID);
            SupportConnect.SendToSupportServer(DataCommand.get_present_detail, m_send_data, OpenGoodsDetailCallBack);
        }

        public void OpenGoodsDetailCallBack(char re_result, string msg)
        {
            SSWYUIMask.Instance.UnLock("MallProxy");
            SSWYUILoading.Instance.Hide("MallProxy");

            if (re_result == '1')
            {
                // The reply is one comma list read at fixed positions 0 to 22, so it must have at
                // least 23 fields or indexing throws.
                string[] listResult = msg.Split(',');

                Detail tempDetail = new Detail();
                tempDetail.PrizeID = listResult[0];
                tempDetail.PrizeName = listResult[1];
                tempDetail.PrizeValue = listResult[2];
                tempDetail.PrizeType = listResult[3];
                tempDetail.LImageVersion = listResult[4];
                tempDetail.SImageVersion = listResult[5];
                tempDetail.BImageVersion = listResult[6];
                tempDetail.DImageVersion = listResult[7];
                tempDetail.Sales = listResult[8];
                tempDetail.Inventory = listResult[9];
                tempDetail.Clicks = listResult[10];
                tempDetail.SalesValue = listResult[11];
                tempDetail.SalesTimer = listResult[12];
                tempDetail.SalesRemainingTimer = listResult[13];
                tempDetail.PrizeVirtual = listResult[14];
                tempDetail.Note = listResult[15];
                tempDetail.ShareNote = listResult[16];
                tempDetail.ShareReward = listResult[17];
                tempDetail.SupplierID = listResult[18];
                tempDetail.Evaluation = listResult[19];

                // Field 20 "0" leaves Frequency empty. Any other value is wrapped, so "95" becomes
                // "[333333]95 %".
                if (listResult[20] == "0")
                {
                    tempDetail.Frequency = string.Empty;
                }
                else
                {
                    tempDetail.Frequency = "[333333]" + listResult[20] + " %";
                }
                
                tempDetail.LimitOfdays = listResult[21];

                tempDetail.AgreementPrice = listResult[22];

                // A new object is assigned, so any receiver still holding the previous detail
                // keeps its old values.
                detail = tempDetail;

                SendNotification("MallMediatorShow detail ui", tempDetail);
            }

            // A result that is neither '1' nor '0' releases the mask and sends nothing.
            if (re_result == '0')
            {
                SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), msg));
            }
        }


        public void InitMall()
        {
            // Opens the mall from scratch on page 1, with category "-1", sorting "0" and award_id
            // cleared. The reply goes to GetInitGoods_ListCallBack, which shows the mall UI.
            SSWYUIMask.Instance.Lock(NAME, MaskDepthEnum.LockDepth);
            SSWYUILoading.Instance.Show(NAME);
            award_id = string.Empty;
            currindex = 1;
            sorting = "0";
            category = "-1";
            List<string> m_send_data = new List<string>();

            // Every list request sends these three in this order: category, sorting, then page.
            m_send_data.Add(category);
            m_send_data.Add(sorting);
            m_send_data.Add(currindex.ToString());
            SupportConnect.SendToSupportServer(DataCommand.get_present_list, m_send_data, GetInitGoods_ListCallBack);
            // Set after sending. The later page requests set it back to false.
            timeout = true;
        }

        public void GetInitGoods_ListCallBack(char re_result, string msg)
        {
            // Both lists are cleared before the result is checked, so a failed reply leaves
            // GoodList and pagelist empty.
            isAward = false;
            isFlick = false;
            pagelist.Clear();
            GoodList.Clear();

            SSWYUIMask.Instance.UnLock("MallProxy");
            SSWYUILoading.Instance.Hide("MallProxy");

            if (re_result == '1')
            {
                exchange = true;

                string[] listresult;
                // Semicolon fields: 2 is the page and 3 is fewpages, both parsed with int.Parse.
                // Field 4 onward holds one good each, and field 4 "-" means none. For example,
                // "a;b;1;3;7,Cup,100,2,icon,95" gives pages 1, fewpages 3 and one good whose
                // Frequency is "[333333]好评 95 %" and whose sales fields are empty.
                listresult = msg.Split(';');

                pages = int.Parse(listresult[2]);

                fewpages = int.Parse(listresult[3]);

                lastcurrindex = int.Parse(listresult[2]);

                if (listresult[4] == "-")
                {
                }
                else
                {

                    // Each good's comma list needs at least six fields. Fields 0 to 4 are copied
                    // and field 5 is the rating.
                    for (int i = 4; i < listresult.Length; i++)
                    {
                        Goods _goods = new Goods();
                        string[] getsalesgoodsresult;
                        getsalesgoodsresult = listresult[i].Split(',');
                        _goods.PrizeID = getsalesgoodsresult[0];
                        _goods.PrizeName = getsalesgoodsresult[1];
                        _goods.PrizeValue = getsalesgoodsresult[2];
                        _goods.PrizeType = getsalesgoodsresult[3];
                        _goods.PrizeIcon = getsalesgoodsresult[4];
                        if (getsalesgoodsresult[5] == "0")
                        {
                            _goods.Frequency = string.Empty;
                        }
                        else
                        {
                            _goods.Frequency = "[333333]好评 " + getsalesgoodsresult[5] + " %";
                        }

                        // A good with more than six fields must have at least eight, because
                        // fields 6 and 7 are read together.
                        if (getsalesgoodsresult.Length > 6)
                        {
                            _goods.SalesValue = getsalesgoodsresult[6];
                            _goods.SalesTimer = getsalesgoodsresult[7];
                        }
                        else
                        {
                            _goods.SalesValue = string.Empty;
                            _goods.SalesTimer = string.Empty;
                        }

                        // pagelist stays index-aligned with GoodList, one page entry
                        // per good.
                        pagelist.Add(pages.ToString());
                        GoodList.Add(_goods);
                    }
                }

                // The mediator is fetched again on every reply. Removing LoadFinish before adding
                // it keeps a single subscription even when this callback runs repeatedly.
                media = GameFacade.Instance.RetrieveMediator("MallMediator") as RALREVANMallMController;
                media.loadFinishWithName -= LoadFinish;
                media.loadFinishWithName += LoadFinish;
                // The show notification is sent after the subscription, so a load completion
                // raised by showing the UI reaches LoadFinish.
                SendNotification("MallMediatorShowUI");
            }

            if (re_result == '0')
            {
                SendNotification("AlertMediatorshow_message_public",
                    new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), msg));
            }

        }


        /// <summary>
        /// The _category and _sorting arguments are ignored. The request uses the stored
        /// category, sorting and currindex, so callers must set those first.
        /// </summary>
        public void Send_Goods_List_Message(string _category, string _sorting)
        {
            // No mask is shown for page changes. GetGoods_ListCallBack first sends
            // MallMediatorfinish data, whatever the result.
            List<string> m_send_data = new List<string>();

            m_send_data.Add(category);
            m_send_data.Add(sorting);
            m_send_data.Add(currindex.ToString());
            SupportConnect.SendToSupportServer(DataCommand.get_present_list, m_send_data, GetGoods_ListCallBack);
            // Page requests reset the flag that InitMall sets to true.
            timeout = false;
        }

        public void Send_Goods_Detail_Message(string ItemID)
        {
            // The reply goes to GetGoods_DetailCallBack, which sends MallMediatorDetail.
            // FlickGetInitGoods_ListCallBack also calls this method after filling the list.
            SSWYUIMask.Instance.Lock("MallProxy", MaskDepthEnum.LockDepth);
            SSWYUILoading.Instance.Show("MallProxy");

            List<string> m_send_data = new List<string>();

            _currDetailID = ItemID;

            m_send_data.Add(ItemID);
            SupportConnect.SendToSupportServer(DataCommand.get_present_detail, m_send_data, GetGoods_DetailCallBack);
        }

        public void GetGoods_DetailCallBack(char re_result, string msg)
        {
            SSWYUIMask.Instance.UnLock("MallProxy");
            SSWYUILoading.Instance.Hide("MallProxy");

            if (re_result == '1')
            {
                // Needs at least 23 comma fields, with the same layout as in
                // OpenGoodsDetailCallBack.
                string[] listResult = msg.Split(',');  

                Detail tempDetail = new Detail();
                tempDetail.PrizeID = listResult[0];
                tempDetail.PrizeName = listResult[1];
                tempDetail.PrizeValue = listResult[2];
                tempDetail.PrizeType = listResult[3];
                tempDetail.LImageVersion = listResult[4];
                tempDetail.SImageVersion = listResult[5];
                tempDetail.BImageVersion = listResult[6];
                tempDetail.DImageVersion = listResult[7];
                tempDetail.Sales = listResult[8];
                tempDetail.Inventory = listResult[9];
                tempDetail.Clicks = listResult[10];
                tempDetail.SalesValue = listResult[11];
                tempDetail.SalesTimer = listResult[12];
                tempDetail.SalesRemainingTimer = listResult[13];
                tempDetail.PrizeVirtual = listResult[14];
                tempDetail.Note = listResult[15];
                tempDetail.ShareNote = listResult[16];
                tempDetail.ShareReward = listResult[17];
                tempDetail.SupplierID = listResult[18];
                tempDetail.Evaluation = listResult[19];

                if (listResult[20] == "0")
                {
                    tempDetail.Frequency = string.Empty;
                }
                else
                {
                    tempDetail.Frequency = "[333333]" + listResult[20] + " %";
                }

                tempDetail.LimitOfdays = listResult[21];

                tempDetail.AgreementPrice = listResult[22];

                detail = tempDetail;

                SendNotification("MallMediatorDetail", tempDetail);
            }

            if (re_result == '0')
            {
                SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), msg));
            }
        }

        public void Send_Goods_Address_List()
        {
            // Sends null parameters and does not lock the mask, so the callback does not unlock
            // it.
            SupportConnect.SendToSupportServer(DataCommand.recipient_address_inquiry, null, GetGoods_Address_ListCallBack);
        }

        public void GetGoods_Address_ListCallBack(char re_result, string msg)
        {
            List<ReceivingInfo> tempList = new List<ReceivingInfo>();
            if (re_result == '1')
            {
                // "-" means no saved addresses, and the mediator receives an empty list.
                if (msg == "-")
                {
                    SendNotification("MallMediatorGetAdresLlist", tempList);
                }
                else
                {
                    string[] page_items;
                    // Each semicolon record has seven comma fields: id, province, city, area,
                    // address, name, phone. For example, "5,P,C,A,Road 1,Li,138" becomes one
                    // ReceivingInfo with id "5".
                    page_items = msg.Split(';');
                    for (int i = 0; i < page_items.Length; i++)
                    {
                        ReceivingInfo rec = new ReceivingInfo();
                        string[] items;
                        items = page_items[i].Split(',');

                        rec.id = items[0];
                        rec.provinces = items[1];
                        rec.city = items[2];
                        rec.area = items[3];
                        rec.address = items[4];
                        rec.name = items[5];
                        rec.phone = items[6];

                        tempList.Add(rec);
                    }

                    SendNotification("MallMediatorGetAdresLlist", tempList);
                }
            }

            if (re_result == '0')
            {
                SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), msg));
            }
        }

        /// <summary>
        /// The id "0" creates a new address, and any other id edits that address. The values are
        /// also kept in recinfo so the callback can send them on without another request.
        /// </summary>
        public void Send_Goods_Address_Modify(string id, string p, string city, string area, string street, string name, string phone)
        {
            // The existing comment explains the "0" rule. The seven values go out in a fixed order
            // that the server reads by position.
            SSWYUIMask.Instance.Lock("MallProxy", MaskDepthEnum.LockDepth);
            SSWYUILoading.Instance.Show("MallProxy");

            List<string> m_send_data = new List<string>();
            // A fresh object is made, so the ReceivingInfo sent with an earlier notification is
            // not changed by this edit.
            recinfo = new ReceivingInfo();

            if (id == "0")
            {
                isModify = false;
            }
            else
            {
                isModify = true;
            }

            m_send_data.Add(id);
            m_send_data.Add(p);
            m_send_data.Add(city);
            m_send_data.Add(area);
            m_send_data.Add(street);
            m_send_data.Add(name);
            m_send_data.Add(phone);


            recinfo.id = id;
            recinfo.provinces = p;
            recinfo.city = city;
            recinfo.area = area;
            recinfo.address = street;
            recinfo.name = name;
            recinfo.phone = phone;
            SupportConnect.SendToSupportServer(DataCommand.operate_recipient_address, m_send_data, GetGoods_Goods_Address_ModifyCallBack);
        }

        public void Send_Goods_Address_Delete(string id)
        {
            // The callback forwards the reply text unchanged to MallMediatorDeleteAddress.
            SSWYUIMask.Instance.Lock("MallProxy", MaskDepthEnum.LockDepth);
            SSWYUILoading.Instance.Show("MallProxy");

            List<string> m_send_data = new List<string>();

            m_send_data.Add(id);
            SupportConnect.SendToSupportServer(DataCommand.delete_recipient_address, m_send_data, GetGoods_Address_DeleteCallBack);
        }

        /// <summary>
        /// goodsexchange must already hold id, style, prizevalue and num. The fifth parameter is
        /// "0" for styles 0, 1, 3, 8 and 9, and inputvalues for any other style. For example, style
        /// "2" sends inputvalues.
        /// </summary>
        public void Send_Goods_Exchange()
        {
            SSWYUIMask.Instance.Lock("MallProxy", MaskDepthEnum.LockDepth);
            SSWYUILoading.Instance.Show("MallProxy");

            List<string> m_send_data = new List<string>();

            m_send_data.Add(goodsexchange.id);
            m_send_data.Add(goodsexchange.style);
            m_send_data.Add(goodsexchange.prizevalue);
            m_send_data.Add(goodsexchange.num);
            if (goodsexchange.style == "3" || goodsexchange.style == "1" || goodsexchange.style == "8" || goodsexchange.style == "9")
            {
                m_send_data.Add("0");
            }
            else if (goodsexchange.style == "0")
            {
                m_send_data.Add("0");
            }
            else
            {
                m_send_data.Add(goodsexchange.inputvalues);
            }

            SupportConnect.SendToSupportServer(DataCommand.get_exchange_message, m_send_data, Get_Goods_Exchange_CallBack);
        }

        public void Send_Goods_LandMarkChoice_Exchange()
        {
            SSWYUIMask.Instance.Lock("MallProxy", MaskDepthEnum.LockDepth);
            SSWYUILoading.Instance.Show("MallProxy");

            List<string> m_send_data = new List<string>();

            m_send_data.Add(goodsexchange.id);
            m_send_data.Add(goodsexchange.style);
            m_send_data.Add(goodsexchange.prizevalue);
            m_send_data.Add(goodsexchange.num);
            // Only style "0" adds the extra values: "0", LandMarks1, then LandMarks2 forced to
            // "0", for seven parameters in all. Other styles send the first four only.
            if (goodsexchange.style == "0")
            {
                m_send_data.Add("0");
                m_send_data.Add(goodsexchange.LandMarks1);
                goodsexchange.LandMarks2 = "0";
                m_send_data.Add(goodsexchange.LandMarks2);
            }

            SupportConnect.SendToSupportServer(DataCommand.get_exchange_message, m_send_data, Get_Goods_LandMarkChoice_Exchange_CallBack);
        }

        public void Get_Goods_LandMarkChoice_Exchange_CallBack(char re_result, string msg)
        {
            SSWYUIMask.Instance.UnLock("MallProxy");
            SSWYUILoading.Instance.Hide("MallProxy");

            if (re_result == '1')
            {
                // Semicolon fields 0 to 5 fill goodsexchange, so the reply needs at least six
                // fields.
                string[] listResult = msg.Split(';');

                goodsexchange.id = listResult[0];
                goodsexchange.style = listResult[1];
                goodsexchange.prizevalue = listResult[2];
                goodsexchange.num = listResult[3];
                goodsexchange.freight = listResult[4];
                goodsexchange.inputvalues = listResult[5];

                // The role update is sent before the shop check, so it happens even when no shop
                // page follows.
                SendNotification("update role info");

                string[] Shoplist;
                // The first two characters of inputvalues are dropped, so it must be at least two
                // characters long. The rest is split on '~'. For example, "xx-" leaves the single
                // entry "-", and the method returns without showing the shop page.
                Shoplist = goodsexchange.inputvalues.Remove(0, 2).Split('~');

                if (Shoplist[0] == "-" && Shoplist.Length == 1)
                {
                    return;
                }

                SendNotification("MallMediatorShowChoiceListShopPage");
            }

            if (re_result == '0')
            {
                // On failure the mediator gets "itemId;message" for an inventory refresh instead
                // of an alert.
                string a = _currDetailID + ";" + msg;
                SendNotification("MallMediatorRefreshInventory", a);
            }
        }

        public void Send_Goods_ShopChoice_Exchange()
        {
            SSWYUIMask.Instance.Lock("MallProxy", MaskDepthEnum.LockDepth);
            SSWYUILoading.Instance.Show("MallProxy");

            List<string> m_send_data = new List<string>();

            m_send_data.Add(goodsexchange.id);
            m_send_data.Add(goodsexchange.style);
            m_send_data.Add(goodsexchange.prizevalue);
            m_send_data.Add(goodsexchange.num);
            // Style "0" adds the chosen ShopID as a fifth parameter. Other styles send four
            // parameters.
            if (goodsexchange.style == "0")
            {
                m_send_data.Add(goodsexchange.ShopID);
            }

            SupportConnect.SendToSupportServer(DataCommand.get_exchange_message, m_send_data, Get_Goods_ShopChoice_Exchange_CallBack);
        }

        public void Get_Goods_ShopChoice_Exchange_CallBack(char re_result, string msg)
        {
            SSWYUIMask.Instance.UnLock("MallProxy");
            SSWYUILoading.Instance.Hide("MallProxy");

            if (re_result == '1')
            {
                // Reads the same six semicolon fields as the other exchange callbacks, then opens
                // the shop confirmation panel.
                string[] listResult = msg.Split(';');

                goodsexchange.id = listResult[0];
                goodsexchange.style = listResult[1];
                goodsexchange.prizevalue = listResult[2];
                goodsexchange.num = listResult[3];
                goodsexchange.freight = listResult[4];
                goodsexchange.inputvalues = listResult[5];

                SendNotification("MallMediatorShowEntityShopConfirmPanel");
            }

            if (re_result == '0')
            {
                string a = _currDetailID + ";" + msg;
                SendNotification("MallMediatorRefreshInventory", a);
            }
        }

        public void Send_Goods_Exchange_Check()
        {
            SSWYUIMask.Instance.Lock("MallProxy", MaskDepthEnum.LockDepth);
            SSWYUILoading.Instance.Show("MallProxy");

            List<string> m_send_data = new List<string>();

            m_send_data.Add(goodsexchange.id);
            m_send_data.Add(goodsexchange.style);
            // A pending award_id replaces the prize value both in the request and in
            // goodsexchange, so later reads of prizevalue see the award id.
            if (award_id == string.Empty)
            {
                m_send_data.Add(goodsexchange.prizevalue);
            }
            else
            {
                goodsexchange.prizevalue = award_id;
                m_send_data.Add(goodsexchange.prizevalue);
            }
            m_send_data.Add(goodsexchange.num);
            // The fifth parameter is ShopID for style "0" and inputvalues for every other style.
            if (goodsexchange.style == "0")
            {
                m_send_data.Add(goodsexchange.ShopID);
            }
            else
            {
                m_send_data.Add(goodsexchange.inputvalues);
            }

            // Styles 1, 3 and 8 add name, phone and address, giving eight parameters. Style 9 is
            // not in this group, so it sends five.
            if (goodsexchange.style == "3" || goodsexchange.style == "1" || goodsexchange.style == "8")
            {

                m_send_data.Add(goodsexchange.name);
                m_send_data.Add(goodsexchange.phone);
                m_send_data.Add(goodsexchange.address);
            }

            SupportConnect.SendToSupportServer(DataCommand.exchange_immediately, m_send_data, Get_Goods_Exchange_Check_CallBack);
        }

        public void Send_Goods_Order_List()
        {
            SSWYUIMask.Instance.Lock("MallProxy", MaskDepthEnum.LockDepth);
            SSWYUILoading.Instance.Show("MallProxy");

            // Sends null parameters. The callback builds the order history list.
            SupportConnect.SendToSupportServer(DataCommand.exchange_history_inquiry, null, Get_Goods_Order_List_CallBack);
        }

        public void Send_Goods_Express_Info(string id)
        {
            SSWYUIMask.Instance.Lock("MallProxy", MaskDepthEnum.LockDepth);
            SSWYUILoading.Instance.Show("MallProxy");

            List<string> m_send_data = new List<string>();

            m_send_data.Add(id);
            // The reply is read by Get_Goods_Express_Info_CallBack into expressinfo.
            SupportConnect.SendToSupportServer(DataCommand.transfer_information_inquiry, m_send_data, Get_Goods_Express_Info_CallBack);
        }

        public void Send_QRCODE(string id)
        {
        }

        public void Send_Goods_Scan_Exchange(string SupermarketID, string PrizeID, string num)
        {
            SSWYUIMask.Instance.Lock("MallProxy", MaskDepthEnum.LockDepth);
            SSWYUILoading.Instance.Show("MallProxy");

            List<string> m_send_data = new List<string>();

            // The server reads the three values by position: shop, prize, then count.
            m_send_data.Add(SupermarketID);
            m_send_data.Add(PrizeID);
            m_send_data.Add(num);

            SupportConnect.SendToSupportServer(DataCommand.brush_code, m_send_data, Get_Goods_Scan_Exchange_CallBack);
        }

        /// <summary>
        /// An empty param, which is also the default, sends null parameters and routes the reply to
        /// GetEXm_Main_CallBack. Any other value is sent as the only parameter, and the reply goes
        /// to the diamond callback.
        /// </summary>
        public void Send_EXm_Main(string param= "")
        {
            SSWYUIMask.Instance.Lock("MallProxy", MaskDepthEnum.LockDepth);
            SSWYUILoading.Instance.Show("MallProxy");
            List<string> m_send_data = null;
            if (param != string.Empty)
            {
                m_send_data = new List<string>();
                m_send_data.Add(param);
                SupportConnect.SendToSupportServer(DataCommand.load_upgrade_data, m_send_data, GetEXm_Main_Diamond_CallBack);
            }
            else
            {
                SupportConnect.SendToSupportServer(DataCommand.load_upgrade_data, m_send_data, GetEXm_Main_CallBack);
            }
        }

        public void Send_EXm_PxToDou(string typeCode)
        {
            SSWYUIMask.Instance.Lock("MallProxy", MaskDepthEnum.LockDepth);
            SSWYUILoading.Instance.Show("MallProxy");
            // The type code goes first and the stored EXPxToDouID second.
            List<string> m_send_data = new List<string>();
            m_send_data.Add(typeCode);
            m_send_data.Add(EXPxToDouID);
            SupportConnect.SendToSupportServer(DataCommand.to_dou_func, m_send_data, GetEXm_PxToDou_CallBack);
            
           

        }




        #endregion



        /// <summary>
        /// The existing isModify comment covers the branch choice. The values sent are taken from
        /// recinfo, which the sender filled.
        /// </summary>
        public void GetGoods_Goods_Address_ModifyCallBack(char re_result, string msg)
        {
            SSWYUIMask.Instance.UnLock("MallProxy");
            SSWYUILoading.Instance.Hide("MallProxy");

            if (re_result == '1')
            {
                // isModify was fixed when the request was sent. It decides whether the
                // stored address counts as an edit or as a new entry.
                if (isModify)
                {
                    SendNotification("MallMediatorModifyAddress", recinfo);
                }
                else
                {
                    // For a new address the reply body is the id the server assigned, and it
                    // replaces the "0" that was sent.
                    recinfo.id = msg;
                    SendNotification("MallMediatorNewAddress", recinfo);
                }
            }

            if (re_result == '0')
            {
                SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), msg));
            }
        }

        /// <summary>
        /// On success the raw reply text is forwarded, without parsing, for the mediator to use.
        /// </summary>
        public void GetGoods_Address_DeleteCallBack(char re_result, string msg)
        {
            SSWYUIMask.Instance.UnLock("MallProxy");
            SSWYUILoading.Instance.Hide("MallProxy");

            if (re_result == '1')
            {
                SendNotification("MallMediatorDeleteAddress", msg);
            }
            if (re_result == '0')
            {
                SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), msg));
            }
        }

        /// <summary>
        /// Shows the mall with the same subscribe-then-show steps as GetInitGoods_ListCallBack, but
        /// does not read the reply body.
        /// </summary>
        public void GetInit_Address_ListCallBack(char re_result, string msg)
        {
            SSWYUIMask.Instance.UnLock("MallProxy");
            SSWYUILoading.Instance.Hide("MallProxy");

            if (re_result == '1')
            {
                media = GameFacade.Instance.RetrieveMediator("MallMediator") as RALREVANMallMController;
                media.loadFinishWithName -= LoadFinish;
                media.loadFinishWithName += LoadFinish;
                SendNotification("MallMediatorShowUI");
            }
            if (re_result == '0')
            {
                SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), msg));
            }
        }

        /// <summary>
        /// Removes itself before notifying, so each subscription starts the main-data load once.
        /// The name argument is not read.
        /// </summary>
        private void LoadFinish(string name)
        {
            media.loadFinishWithName -= LoadFinish;
            SendNotification("MallMediatorInitMainData");
        }

        public void GetGoods_ListCallBack(char re_result, string msg)
        {
            // Sent first, on success and failure alike, so the mediator can end its waiting state.
            SendNotification("MallMediatorfinish data");

            if (re_result == '1')
            {
                string[] listresult;
                listresult = msg.Split(';');

                pages = int.Parse(listresult[2]);

                fewpages = int.Parse(listresult[3]);

                // pagelist is cleared only when the reply's page value is 1. On later pages
                // it keeps growing while GoodList holds only the current page.
                if (pages == 1)
                {
                    pagelist.Clear();
                }

                // GoodList holds only this reply's goods, while pagelist may keep earlier pages.
                // For example, page 1 with 10 goods followed by page 2 with 10 goods leaves
                // GoodList at 10 entries and pagelist at 20.
                GoodList.Clear();

                lastcurrindex = int.Parse(listresult[2]);
                if (listresult[4] == "-")
                {

                }
                else
                {
                    // Parses each good the same way as GetInitGoods_ListCallBack, with at least
                    // six comma fields, or eight when sale data is present.
                    for (int i = 4; i < listresult.Length; i++)
                    {
                        Goods _goods = new Goods();
                        string[] getsalesgoodsresult;
                        getsalesgoodsresult = listresult[i].Split(',');
                        _goods.PrizeID = getsalesgoodsresult[0];
                        _goods.PrizeName = getsalesgoodsresult[1];
                        _goods.PrizeValue = getsalesgoodsresult[2];
                        _goods.PrizeType = getsalesgoodsresult[3];
                        _goods.PrizeIcon = getsalesgoodsresult[4];
                        if (getsalesgoodsresult[5] == "0")
                        {
                            _goods.Frequency = string.Empty;
                        }
                        else
                        {
                            _goods.Frequency = "[333333]好评 " + getsalesgoodsresult[5] + " %";
                        }

                        if (getsalesgoodsresult.Length > 6)
                        {
                            _goods.SalesValue = getsalesgoodsresult[6];
                            _goods.SalesTimer = getsalesgoodsresult[7];
                        }
                        else
                        {
                            _goods.SalesValue = string.Empty;
                            _goods.SalesTimer = string.Empty;
                        }

                        pagelist.Add(pages.ToString());
                        GoodList.Add(_goods);
                    }
                }

                SendNotification("MallMediatorGetGoodsList", GoodList);
            }

            if (re_result == '0')
            {
                // The failure alert has a button labelled with text 260005, and RefPage is passed
                // as its action.
                SendNotification("AlertMediatorshow_message_public",
                    new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), msg,
                        RALREVANTextManager.Instance.GetByID("260005"), RefPage));
            }
        }

        /// <summary>
        /// Resets to page 1, tells the mediator to show that page and resends the list query with
        /// the stored category and sorting. Its reply goes to GetGoods_ListCallBack, so another
        /// failure offers the same alert again.
        /// </summary>
        private void RefPage()
        {
            List<string> m_send_data = new List<string>();
            currindex = 1;
            SendNotification("MallMediatorSetCurrPage");

            m_send_data.Add(category);
            m_send_data.Add(sorting);
            m_send_data.Add(currindex.ToString());
            SupportConnect.SendToSupportServer(DataCommand.get_present_list, m_send_data, GetGoods_ListCallBack);

            timeout = false;
        }

        public void Get_Goods_Exchange_CallBack(char re_result, string msg)
        {
            SSWYUIMask.Instance.UnLock("MallProxy");
            SSWYUILoading.Instance.Hide("MallProxy");

            if (re_result == '1')
            {
                // Same six-field semicolon layout as the choice callbacks. The role info is
                // refreshed before the exchange notification.
                string[] listResult = msg.Split(';');

                goodsexchange.id = listResult[0];
                goodsexchange.style = listResult[1];
                goodsexchange.prizevalue = listResult[2];
                goodsexchange.num = listResult[3];
                goodsexchange.freight = listResult[4];
                goodsexchange.inputvalues = listResult[5];

                SendNotification("update role info");
                SendNotification("MallMediatorGetGoodsExchange");
            }
            if (re_result == '0')
            {
                // The alert gets the button text 260005 and CloseAlertPanel as its action.
                SendNotification("AlertMediatorshow_message_public",
                    new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), msg,
                        RALREVANTextManager.Instance.GetByID("260005"), CloseAlertPanel));
            }
        }

        private void CloseAlertPanel()
        {
        }

        /// <summary>
        /// Parses the comma reply of an immediate exchange into ordersinfo, then picks a result
        /// panel by the style in field 1.
        /// </summary>
        public void Get_Goods_Exchange_Check_CallBack(char re_result, string msg)
        {
            SSWYUIMask.Instance.UnLock("MallProxy");
            SSWYUILoading.Instance.Hide("MallProxy");

            if (re_result == '1')
            {
                // Fields 0 to 5 are always read, so the reply needs at least six fields.
                string[] items = msg.Split(',');
                ordersinfo.id = items[0];
                ordersinfo.style = items[1];
                ordersinfo.ordernumber = items[2];
                ordersinfo.consumptionPangXie = items[3];
                ordersinfo.remainingPangXie = items[4];
                ordersinfo.remainingKLDou = items[5];
                // For style "0", field 6 must parse as a number above zero to choose field 8. A
                // parse failure or a value of zero or less chooses field 7. For example,
                // "...,1,a,b" gives shopdata "b", and "...,0,a" gives "a".
                if (items[1] == "0")
                {
                    orderid = items[2];
                    int result = 0;
                    try
                    {
                        result = int.Parse(items[6]);
                    }
                    catch
                    {
                        result = 0;
                    }
                    if (result > 0)
                    {
                        ordersinfo.shopdata = items[8];
                    }
                    else
                    {
                        ordersinfo.shopdata = items[7];
                    }
                }
                else if (items[1] == "9" && items.Length >=9)
                {
                    ordersinfo.WXHBValue = items[8];
                }

                SendNotification("update role info");

                // Styles 1, 3 and 8 go to order generation, style 0 to the shop success panel, and
                // styles 2, 4, 5, 6 and 9 to the virtual success panel. Any other style gets only
                // the role update.
                switch (ordersinfo.style)
                {
                    case "0":
                        SendNotification("MallMediatorEntityShopSuccessfulPanel", ordersinfo);
                        break;
                    case "1":
                        SendNotification("MallMediatorGenerateorders", ordersinfo);
                        break;
                    case "2":
                        SendNotification("MallMediatorShowVirtualSuccessfulPanel", ordersinfo);//话费
                        break;
                    case "3":
                    case "8":
                        SendNotification("MallMediatorGenerateorders", ordersinfo);//实体
                        break;
                    case "4":
                        SendNotification("MallMediatorShowVirtualSuccessfulPanel", ordersinfo);//op生活品
                        break;
                    case "5":
                        SendNotification("MallMediatorShowVirtualSuccessfulPanel", ordersinfo);//话费
                        break;
                    case "6":
                        SendNotification("MallMediatorShowVirtualSuccessfulPanel", ordersinfo);//话费
                        break;
                    case "9"://微信红包
                        SendNotification("MallMediatorShowVirtualSuccessfulPanel", ordersinfo);
                        break;
                }
            }

            if (re_result == '0')
            {
                SendNotification("AlertMediatorshow_message_public",
                    new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), msg));
            }
        }

        private void JumpToMainPage()
        {
            SendNotification("MallMediatorShowMainPanel");
        }

        public void Get_Goods_Order_List_CallBack(char re_result, string msg)
        {
            SSWYUIMask.Instance.UnLock("MallProxy");
            SSWYUILoading.Instance.Hide("MallProxy");

            if (re_result == '1')
            {
                List<OrdersItem> tempList = new List<OrdersItem>();
                // "-" means no orders, and the panel receives an empty list.
                if (msg == "-")
                {

                }
                else
                {
                    // Each semicolon record needs ten comma fields. A "-" order number is replaced
                    // with text 120142 before display.
                    string[] listResult = msg.Split(';');
                    for (int i = 0; i < listResult.Length; i++)
                    {
                        string[] listResult1 = listResult[i].Split(',');
                        OrdersItem tempItem = new OrdersItem();
                        tempItem.OrdersID = listResult1[0];
                        if (listResult1[1] == "-")
                        {
                            tempItem.OrdersNumber = RALREVANTextManager.Instance.GetByID("120142");
                        }
                        else
                        {
                            tempItem.OrdersNumber = listResult1[1];
                        }
                        tempItem.PrizeID = listResult1[2];
                        tempItem.PrizeName = listResult1[3];
                        tempItem.PrizeValue = listResult1[4];
                        tempItem.PrizeNum = listResult1[5];
                        tempItem.OrdersTime = listResult1[6];
                        tempItem.OrdersState = listResult1[7];
                        tempItem.Channel = listResult1[8];
                        tempItem.OrdersIcon = listResult1[9];
                        tempList.Add(tempItem);
                    }
                }
                SendNotification("MallMediatorShowOrderListPanel", tempList);
            }

            if (re_result == '0')
            {
                SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), msg));
            }
        }

        public void Get_Goods_Express_Info_CallBack(char re_result, string msg)
        {
            SSWYUIMask.Instance.UnLock("MallProxy");
            SSWYUILoading.Instance.Hide("MallProxy");

            if (re_result == '1')
            {
                // Semicolon fields 0 to 3 fill expressinfo, so the reply needs at least four
                // fields.
                string[] listResult = msg.Split(';');

                expressinfo.OrdersID = listResult[0];
                expressinfo.CourierCompany = listResult[1];
                expressinfo.CourierID = listResult[2];
                expressinfo.OrderNote = listResult[3];

                SendNotification("MallMediatorGet_Goods_Express_Info");
            }

            if (re_result == '0')
            {
                SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), msg));
            }
        }

        /// <summary>
        /// Handles the reply to FlickInitData's scan_qr_code request. It uses the same 23-field
        /// detail layout and also marks the flick state.
        /// </summary>
        public void Get_Send_QRCODE_CallBack(char re_result, string msg)
        {
            SSWYUIMask.Instance.UnLock("MallProxy");
            SSWYUILoading.Instance.Hide("MallProxy");

            if (re_result == '1')
            {
                isFlick = true;
                string[] listResult = msg.Split(',');

                Detail tempDetail = new Detail();
                tempDetail.PrizeID = listResult[0];
                tempDetail.PrizeName = listResult[1];
                tempDetail.PrizeValue = listResult[2];
                tempDetail.PrizeType = listResult[3];
                tempDetail.LImageVersion = listResult[4];
                tempDetail.SImageVersion = listResult[5];
                tempDetail.BImageVersion = listResult[6];
                tempDetail.DImageVersion = listResult[7];
                tempDetail.Sales = listResult[8];
                tempDetail.Inventory = listResult[9];
                tempDetail.Clicks = listResult[10];
                tempDetail.SalesValue = listResult[11];
                tempDetail.SalesTimer = listResult[12];
                tempDetail.SalesRemainingTimer = listResult[13];
                tempDetail.PrizeVirtual = listResult[14];
                tempDetail.Note = listResult[15];
                tempDetail.ShareNote = listResult[16];
                tempDetail.ShareReward = listResult[17];
                tempDetail.SupplierID = listResult[18];
                tempDetail.Evaluation = listResult[19];
                // The prize name is copied into the exchange object so that a later exchange check
                // can send it as the name.
                goodsexchange.name = tempDetail.PrizeName;
                if (listResult[20] == "0")
                {
                    tempDetail.Frequency = string.Empty;
                }
                else
                {
                    tempDetail.Frequency = "[333333]" + listResult[20] + " %";
                }

                tempDetail.LimitOfdays = listResult[21];

                tempDetail.AgreementPrice = listResult[22];

                detail = tempDetail;

                // The mall UI is shown before the detail notification, so the detail is sent after
                // the show request.
                SendNotification("MallMediatorShowUI");
                SendNotification("MallMediatorDetail", tempDetail);
            }

            if (re_result == '0')
            {
                SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), msg));
            }
        }

        public void Get_Goods_Scan_Exchange_CallBack(char re_result, string msg)
        {
            SSWYUIMask.Instance.UnLock("MallProxy");
            SSWYUILoading.Instance.Hide("MallProxy");

            if (re_result == '1')
            {
                // Only field 6 is read, so the reply needs at least seven comma fields.
                string[] listResult = msg.Split(',');

                orderid = listResult[6];
                SendNotification("update role info");
                SendNotification("MallMediatorShowScanningSuccessfulPanel");

            }

            if (re_result == '0')
            {
                SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), msg));
            }
        }

        /// <summary>
        /// 上送参数用
        /// </summary>
        #region EXm
        public void GetEXm_Main_CallBack(char re_result, string msg)
        {
            // On success the raw reply is forwarded, unparsed, to the card conversion view.
            SSWYUIMask.Instance.UnLock("MallProxy");
            SSWYUILoading.Instance.Hide("MallProxy");

            if (re_result == '1')
            {
                SendNotification("MallMediatorbeantocard", msg);
            }

            if (re_result == '0')
            {
                SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), msg));
            }
        }

        public void GetEXm_Main_Diamond_CallBack(char re_result, string msg)
        {
            // Same as GetEXm_Main_CallBack, but notifies the diamond view.
            SSWYUIMask.Instance.UnLock("MallProxy");
            SSWYUILoading.Instance.Hide("MallProxy");

            if (re_result == '1')
            {
                SendNotification("MallMediatorbeantodiamond", msg);
            }

            if (re_result == '0')
            {
                SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), msg));
            }
        }

        public void GetEXm_PxToDou_CallBack(char re_result, string msg)
        {
            SSWYUIMask.Instance.UnLock("MallProxy");
            SSWYUILoading.Instance.Hide("MallProxy");

            // Success shows the reply in an alert whose action is CloseBeanPage, and sends the
            // refresh notification at once without waiting for that action.
            if (re_result == '1')
            {

                SendNotification("AlertMediatorshow_message_public", 
                    new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), msg,
                    RALREVANTextManager.Instance.GetByID("260005"), CloseBeanPage,true));

                SendNotification("MallMediatorrefresh carb ex user info");
            }

            if (re_result == '0')
            {
                SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), msg));
            }
        }

        /// <summary>
        /// Refreshes role info, then returns to the mall main panel, in that order.
        /// </summary>
        private void CloseBeanPage()
        {
            SendNotification("update role info");

            SendNotification("MallMediatorShowMainPanel");
        }
        #endregion

        #region 新商城
        public void Get()
        {
            // Reads the area configuration and passes it to AddressProxy. That proxy must be
            // registered as RALREVANAddressPController, because otherwise the as-cast yields null
            // and InitData throws.
            string result = RALREVANConfigManager.instance.Get(RALREVANConfigManager.ConfigLib.area);

            addressproxy = Facade.RetrieveProxy("AddressProxy") as RALREVANAddressPController;

            addressproxy.InitData(result);
        }

        public void InitRewards(string goodsid)
        {
            // Opens a reward item's detail. Only the first comma item of goodsid is used, so
            // "12,3" requests "12".
            isAward = true;
            SSWYUIMask.Instance.Lock("MallProxy", MaskDepthEnum.LockDepth);
            SSWYUILoading.Instance.Show("MallProxy");
            string[] bag_goodsid_items = goodsid.Split(',');
            List<string> m_send_data = new List<string>();

            _currDetailID = bag_goodsid_items[0];
            m_send_data.Add(_currDetailID);

            SupportConnect.SendToSupportServer(DataCommand.get_present_detail, m_send_data, GetInitRewardsCallBack);
        }

        private void GetInitRewardsCallBack(char re_result, string msg)
        {
            SSWYUIMask.Instance.UnLock("MallProxy");
            SSWYUILoading.Instance.Hide("MallProxy");

            if (re_result == '1')
            {
                // Turns the exchange flag off for reward views. The detail parse matches the other
                // detail callbacks.
                exchange = false;
                string[] listResult = msg.Split(',');

                Detail tempDetail = new Detail();
                tempDetail.PrizeID = listResult[0];
                tempDetail.PrizeName = listResult[1];
                tempDetail.PrizeValue = listResult[2];
                tempDetail.PrizeType = listResult[3];
                tempDetail.LImageVersion = listResult[4];
                tempDetail.SImageVersion = listResult[5];
                tempDetail.BImageVersion = listResult[6];
                tempDetail.DImageVersion = listResult[7];
                tempDetail.Sales = listResult[8];
                tempDetail.Inventory = listResult[9];
                tempDetail.Clicks = listResult[10];
                tempDetail.SalesValue = listResult[11];
                tempDetail.SalesTimer = listResult[12];
                tempDetail.SalesRemainingTimer = listResult[13];
                tempDetail.PrizeVirtual = listResult[14];
                tempDetail.Note = listResult[15];
                tempDetail.ShareNote = listResult[16];
                tempDetail.ShareReward = listResult[17];
                tempDetail.SupplierID = listResult[18];
                tempDetail.Evaluation = listResult[19];

                if (listResult[20] == "0")
                {
                    tempDetail.Frequency = string.Empty;
                }
                else
                {
                    tempDetail.Frequency = "[333333]" + listResult[20] + " %";
                }

                tempDetail.LimitOfdays = listResult[21];

                tempDetail.AgreementPrice = listResult[22];

                detail = tempDetail;

                // The mall UI is shown first, then the reward detail is sent for it to display.
                SendNotification("MallMediatorShowUI");
                SendNotification("MallMediatorAwardInitData", tempDetail);
            }

            if (re_result == '0')
            {
                SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), msg));
            }
        }

        public void ResendVerificationCode()
        {
            // Uses the "FlickingProxy" key for both lock and unlock, not the mall key.
            SSWYUIMask.Instance.Lock("FlickingProxy", MaskDepthEnum.LockDepth);
            SSWYUILoading.Instance.Show("FlickingProxy");

            List<string> m_send_data = new List<string>(1);
            m_send_data.Add(orderid);
            SupportConnect.SendToSupportServer(DataCommand.expend_fetch_code, m_send_data, ResendVerificationCodeCallBack);
        }

        private void ResendVerificationCodeCallBack(char re_result, string msg)
        {
            SSWYUIMask.Instance.UnLock("FlickingProxy");
            SSWYUILoading.Instance.Hide("FlickingProxy");

            if (re_result == '1')
            {
                // On success the alert shows fixed text 140018 instead of the server message.
                SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), RALREVANTextManager.Instance.GetByID("140018")));
            }

            if (re_result == '0')
            {
                SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), msg));
            }
        }


        public void FlickInitMall(string id)
        {
            // Same first-page query as InitMall, but award_id is left as it is. The callback then
            // requests the detail of the id given here.
            SSWYUIMask.Instance.Lock("MallProxy", MaskDepthEnum.LockDepth);
            SSWYUILoading.Instance.Show("MallProxy");
            currindex = 1;
            sorting = "0";
            category = "-1";
            List<string> m_send_data = new List<string>();

            m_send_data.Add(category);
            m_send_data.Add(sorting);
            m_send_data.Add(currindex.ToString());
            SupportConnect.SendToSupportServer(DataCommand.get_present_list, m_send_data, FlickGetInitGoods_ListCallBack);
            timeout = true;
            // The callback reads this value when it chains into Send_Goods_Detail_Message.
            _currDetailID = id;
        }

        public void FlickInitData(string id)
        {
            SSWYUIMask.Instance.Lock("MallProxy", MaskDepthEnum.LockDepth);
            SSWYUILoading.Instance.Show("MallProxy");
            List<string> m_send_data = new List<string>();
            m_send_data.Add(id);
            // The QR id is sent as the only parameter. Get_Send_QRCODE_CallBack parses the detail
            // reply.
            SupportConnect.SendToSupportServer(DataCommand.scan_qr_code, m_send_data, Get_Send_QRCODE_CallBack);
        }


        /// <summary>
        /// 根据当前省份index获取相应的市列表  一层菜单
        /// </summary>
        /// <param name="level">1 市   2区县  3  店面</param>
        public void ShopAddr_Select(string level, string id)
        {
            // Sends the level first, then the parent id, with no mask.
            List<string> m_send_data = new List<string>();
            m_send_data.Add(level);
            m_send_data.Add(id);
            SupportConnect.SendToSupportServer(DataCommand.city_list, m_send_data, ShopAddr_Select_CallBack);
        }

        public void ShopAddr_Select_CallBack(char re_result, string msg)
        {
            // On success the raw reply goes to the shop address view. A failed reply is dropped
            // with no alert.
            if (re_result == '1')
            {
                SendNotification("MallMediatorShopAdrCallBack", msg);
            }
        }

        /// <summary>
        /// Fills the goods lists like GetInitGoods_ListCallBack, but it does not reset isAward or
        /// isFlick, and it does not show the UI itself.
        /// </summary>
        public void FlickGetInitGoods_ListCallBack(char re_result, string msg)
        {
            SSWYUIMask.Instance.UnLock("MallProxy");
            SSWYUILoading.Instance.Hide("MallProxy");

            // Clearing happens after the unlock and before the result check, so a failure leaves
            // both lists empty.
            pagelist.Clear();
            GoodList.Clear();
            if (re_result == '1')
            {
                exchange = true;

                string[] listresult;
                listresult = msg.Split(';');

                pages = int.Parse(listresult[2]);
                fewpages = int.Parse(listresult[3]);

                lastcurrindex = int.Parse(listresult[2]);

                if (listresult[4] == "-")
                {
                }
                else
                {

                    for (int i = 4; i < listresult.Length; i++)
                    {
                        Goods _goods = new Goods();
                        string[] getsalesgoodsresult;
                        getsalesgoodsresult = listresult[i].Split(',');
                        _goods.PrizeID = getsalesgoodsresult[0];
                        _goods.PrizeName = getsalesgoodsresult[1];
                        _goods.PrizeValue = getsalesgoodsresult[2];
                        _goods.PrizeType = getsalesgoodsresult[3];
                        _goods.PrizeIcon = getsalesgoodsresult[4];
                        if (getsalesgoodsresult[5] == "0")
                        {
                            _goods.Frequency = string.Empty;
                        }
                        else
                        {
                            _goods.Frequency = "[333333]好评 " + getsalesgoodsresult[5] + " %";
                        }

                        if (getsalesgoodsresult.Length > 6)
                        {
                            _goods.SalesValue = getsalesgoodsresult[6];
                            _goods.SalesTimer = getsalesgoodsresult[7];
                        }
                        else
                        {
                            _goods.SalesValue = string.Empty;
                            _goods.SalesTimer = string.Empty;
                        }

                        pagelist.Add(pages.ToString());
                        GoodList.Add(_goods);
                    }
                }

                // Chains into a detail request for the id stored by FlickInitMall. That request
                // locks the mask again until GetGoods_DetailCallBack runs.
                Send_Goods_Detail_Message(_currDetailID);
            }

            if (re_result == '0')
            {
                SendNotification("AlertMediatorshow_message_public",
                    new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), msg));
            }
        }

        #endregion
        #endregion
    }
}
