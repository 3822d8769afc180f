/*
 * Handles a comma-separated notification body in three steps. It stores the third field as the
 * mall's award id and asks the support server for details of the item whose id is the first field.
 * While the request is pending, a mask and a loading spinner are held under the "MallProxy" key.
 * The reply callback releases them and parses a 22-field record into a Detail. It publishes that
 * record and the exchange fields on static members of RALREVANMallPController, then either reports
 * zero stock or closes the award view and asks the mall proxy to init rewards. A separate callback
 * handles an exchange-check reply with the same mask key.
 */
using System;
using System.Collections.Generic;
using ElteNo.GameHall;
using ElteNo.CBase;

namespace BririBex {
    public class RALREVANGetTherewardsCController : PureMVC.Patterns.SimpleCommand {

        public RALREVANGetTherewardsCController() : base() { }

        public override void Execute(PureMVC.Interfaces.INotification notification)
        {
            // The body needs at least three comma fields or indexing throws; for "a,b,c", st[0] =
            // "a" is the item id and st[2] = "c" the award id, and st[1] is not read here.
            string[] st = notification.Body.ToString().Split(',');
            // Set before the request goes out, so the award id is already in place when the reply
            // callback runs.
            RALREVANMallPController.award_id = st[2];
            Send_Goods_Detail_Message(st[0]);

        }
        public void Send_Goods_Detail_Message(string ItemID) {
            // The mask and spinner key "MallProxy" must match the one GetGoods_DetailCallBack
            // releases, or the screen stays locked.
            SSWYUIMask.Instance.Lock("MallProxy", MaskDepthEnum.LockDepth);
            SSWYUILoading.Instance.Show("MallProxy");
            List<string> _items = new List<string>();
            _items.Add(ItemID);
            ElteNo.GameHall.SupportConnect.SendToSupportServer(DataCommand.实物商品类型及价格, _items, GetGoods_DetailCallBack);
        }

        /// <summary>
        /// A result of '1' is success and '0' is failure with msg as the text to show; any other
        /// value only releases the mask and spinner.
        /// </summary>
        public void GetGoods_DetailCallBack(char re_result, string msg) {
            SSWYUIMask.Instance.UnLock("MallProxy");
            SSWYUILoading.Instance.Hide("MallProxy");
            if (re_result == '1') {
                // msg must hold at least 22 comma fields (indices 0 to 21) or indexing throws; all
                // fields are stored as strings, and only Inventory is converted later.
                string[] parameters = msg.Split(',');
                Detail _newItem = new Detail();
                _newItem.PrizeID = parameters[0];
                _newItem.PrizeName = parameters[1];
                _newItem.PrizeValue = parameters[2];
                _newItem.PrizeType = parameters[3];
                _newItem.LImageVersion = parameters[4];
                _newItem.SImageVersion = parameters[5];
                _newItem.BImageVersion = parameters[6];
                _newItem.DImageVersion = parameters[7];
                _newItem.Sales = parameters[8];
                _newItem.Inventory = parameters[9];
                _newItem.Clicks = parameters[10];
                _newItem.SalesValue = parameters[11];
                _newItem.SalesTimer = parameters[12];
                _newItem.SalesRemainingTimer = parameters[13];
                _newItem.PrizeVirtual = parameters[14];
                _newItem.Note = parameters[15];
                _newItem.ShareNote = parameters[16];
                _newItem.ShareReward = parameters[17];
                _newItem.SupplierID = parameters[18];
                _newItem.Evaluation = parameters[19];
                _newItem.Frequency = parameters[20];
                _newItem.LimitOfdays = parameters[21];
                // detail and goodsexchange are static, so they are set on the class; the retrieved
                // instance is only used for InitRewards at the end.
                RALREVANMallPController proxy = GameFacade.Instance.RetrieveProxy("MallProxy") as RALREVANMallPController;
                RALREVANMallPController.detail = _newItem;
                RALREVANMallPController.goodsexchange.name = _newItem.PrizeName;                        //商品名字
                RALREVANMallPController.goodsexchange.id = _newItem.PrizeID;                            //商品id
                RALREVANMallPController.goodsexchange.style = _newItem.PrizeVirtual;                    //兑换类型
                RALREVANMallPController.goodsexchange.prizevalue = _newItem.PrizeValue;                 //商品价格
                // The quantity is always fixed to "1".
                RALREVANMallPController.goodsexchange.num = "1";
                // int.Parse throws on a non-numeric Inventory; with "0", 0 < 1 shows the
                // out-of-stock alert and returns before the award view is destroyed or InitRewards
                // runs.
                if (int.Parse(_newItem.Inventory) < 1) {
                    SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), RALREVANTextManager.Instance.GetByID("160038"), CloseAlert));
                    return;
                }
                // The award view is closed only once stock is at least 1.
                SendNotification("AwardMediatordestroy");
                // Only PrizeVirtual "2" checks the phone binding; any other value goes straight on
                // to InitRewards.
                if (_newItem.PrizeVirtual == "2") {
                    RALREVANPlayerPController playerproxy = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
                    RALREVANPlayer mineplayer = playerproxy.MyInfo;
                    if (mineplayer.IsBindingPhone) {
                        // With a bound phone, the phone number becomes the exchange's input value
                        // and the five exchange fields are gathered in the order id, type, price,
                        // quantity, input.
                        RALREVANMallPController.goodsexchange.inputvalues = mineplayer.Phone;              //填写值
                        List<string> _items = new List<string>();
                        _items.Add(RALREVANMallPController.goodsexchange.id);                                   //商品id
                        _items.Add(RALREVANMallPController.goodsexchange.style);                                //商品类型
                        _items.Add(RALREVANMallPController.goodsexchange.prizevalue);                           //兑换价格
                        _items.Add(RALREVANMallPController.goodsexchange.num);                                  //兑换数量
                        _items.Add(RALREVANMallPController.goodsexchange.inputvalues);                          //备注信息
                    } else {
                        // Without a bound phone, a two-button alert offers CloseAlert or
                        // ShwoBangding; execution still continues to InitRewards after the alert
                        // is sent.
                        SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"),"为了您的帐号安全，请完善资料","返回","去绑定",CloseAlert,ShwoBangding, BtnColor.red, BtnColor.green, true));
                    }
                } else {
                }

                // Reached for every '1' reply with stock of at least 1, whichever PrizeVirtual
                // branch ran.
                proxy.InitRewards(_newItem.PrizeID);
            }
            if (re_result == '0') {
                SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), msg));
            }

        }
        /// <summary>
        /// Opens the phone-binding view by notification, with "L" as the body.
        /// </summary>
        void ShwoBangding()
        {
            SendNotification("BindingNumMediatorshow binding","L");
            RALREVANBindingNumMController s= GameFacade.Instance.RetrieveMediator("BindingNumMediator") as RALREVANBindingNumMController;
        }
        /// <summary>
        /// CloseAlert, CallBack and SendOpenGold are empty; when passed as alert button actions, no
        /// further code runs here when pressed.
        /// </summary>
        void CloseAlert()
        {

        }
        void CallBack()
        {

        }
        void SendOpenGold()
        {
        }
        /// <summary>
        /// Releases the same "MallProxy" mask. For '1', the second comma field must exist; "2"
        /// shows an alert whose text 250022 includes the player's phone, and any other value shows
        /// a type-error alert. A '0' reply shows nothing.
        /// </summary>
        public void Get_Goods_Exchange_Check_CallBack(char re_result, string msg) {
            SSWYUIMask.Instance.UnLock("MallProxy");
            SSWYUILoading.Instance.Hide("MallProxy");
            if (re_result == '1') {
                string[] datas = msg.Split(',');
                if (datas[1] == "2") {
					RALREVANPlayerPController playerproxy = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
					RALREVANPlayer mineplayer = playerproxy.MyInfo;
					SendNotification ("AlertMediatorshow_message_public", new RALREVANAlertInfo (RALREVANTextManager.Instance.GetByID ("250021"), RALREVANTextManager.Instance.GetByID ("250022",mineplayer.Phone), RALREVANTextManager.Instance.GetByID("250023"),CallBack));
                } else  {
					SendNotification("AlertMediatorshow_message_public", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("250021"), "商品类型错误"));
                    return;
                }
            }
        }
    }
}
