using System.Collections.Generic;
using PureMVC.Interfaces;
using UnityEngine;

namespace BririBex
{
    /// <summary>
    /// Mediator of the bag: shows the items RALREVANBackPackPController holds and passes the view's
    /// buttons on to it (use, buy, give, explain), to the item log and to the safe box.
    /// Notifications that arrive while the view loads are queued and replayed after it.
    /// </summary>
    public class RALREVANBackPackMController : RALREVANMediatorBase
    {
        public new const string NAME = "BackPackMediator";
        public const string SHOWUI = NAME + "ShowUI";
        public const string DATAINIT = NAME + "DataInit";
        public const string DATAREFRESH = NAME + "DataRefresh";
        public const string SHOWGIVENUM = NAME + "ShowGiveNum";
        public const string CLOSEGIVEPAGE = NAME + "CloseGivePage";
        public const string SAVEFRIENDINFO = NAME + "SaveFriendInfo";
        public const string CLOSEUSEBOXPAGE = NAME + "close use box page";
        public const string DESTROY = NAME + "destroy";

        /// <summary>
        /// The item row that is selected, by its place in the bag.
        /// </summary>
        private int selectIndex = 0;
        private RALREVANItemInfo selectItem;

        public RALREVANBackPackMController() : base(NAME)
        {
        }

        public new RALREVANBackPackVController ViewComponent
        {
            get { return (RALREVANBackPackVController)m_viewComponent; }
            set { m_viewComponent = value; }
        }

        public override void Prog_Init()
        {
            ViewComponent = new RALREVANBackPackVController(RALREVANAssetsManager.Instance.GetUIAsset(SSWYUILib.BackPack));
            ViewComponent.loadFinish += Prog_LoadFinish;
            ViewComponent.back += Prog_Close;
            ViewComponent.closepage += Prog_Close;
            ViewComponent.openlog += Prog_OpenLog;
            ViewComponent.opensafebox += Prog_OpenSafeBox;
            ViewComponent.itemevent += Prog_SelectItem;
            ViewComponent.useBoxProps += Prog_UseBox;
            ViewComponent.givebtn += Prog_Give;
            ViewComponent.buttonEvent += Prog_ButtonEvent;
            ViewComponent.Prog_Show();
            base.Prog_Init();
        }

        public override IList<string> ListNotificationInterests()
        {
            return new List<string>
            {
                SHOWUI,
                DATAINIT,
                DATAREFRESH,
                SHOWGIVENUM,
                CLOSEGIVEPAGE,
                SAVEFRIENDINFO,
                CLOSEUSEBOXPAGE,
                DESTROY,
            };
        }

        public override void HandleNotification(INotification notification)
        {
            // Destroy needs no view; the others wait for it, and SHOWUI builds it.
            if (notification.Name == DESTROY)
            {
                Prog_Destroy();
                return;
            }
            if (waiting)
            {
                if (notification.Name == SHOWUI && ViewComponent == null)
                {
                    Prog_Init();
                }
                Prog_Enqueue(notification);
                return;
            }
            switch (notification.Name)
            {
                case SHOWUI:
                    ViewComponent.Prog_ShowUI();
                    break;
                case DATAINIT:
                    var items = (Dictionary<string, RALREVANItemInfo>)notification.Body;
                    if (selectIndex >= items.Count)
                        selectIndex = 0;
                    ViewComponent.Prog_BackPackDataInit(items, selectIndex);
                    break;
                case DATAREFRESH:
                    Prog_Proxy().RefreshData();
                    break;
                case SHOWGIVENUM:
                    ViewComponent.Prog_InitGivePage(selectIndex);
                    break;
                case CLOSEGIVEPAGE:
                    ViewComponent.Prog_CloseGivePage(null);
                    break;
                case SAVEFRIENDINFO:
                    ViewComponent.Prog_SaveFriendInfo((string)notification.Body);
                    break;
                case CLOSEUSEBOXPAGE:
                    ViewComponent.Prog_CloseUseBoxPage();
                    break;
            }
        }

        /// <summary>
        /// go is the selected row; its place among its siblings is the item's place in the bag.
        /// </summary>
        private void Prog_SelectItem(GameObject go)
        {
            selectItem = UIEventListener.Get(go).parameter as RALREVANItemInfo;
            int index;
            if (int.TryParse(go.name, out index))
                selectIndex = index;
            // the chosen item's details: name, lots, dates and description
            if (selectItem != null)
                ViewComponent.Prog_RefreshData(selectItem);
        }

        private void Prog_ButtonEvent(RALREVANBackPackVController.BtnEvent btnEvent)
        {
            selectItem = btnEvent.itemInfo;
            string id = btnEvent.itemInfo.index;
            switch (btnEvent.btnType)
            {
                case RALREVANBackPackVController.BtnType.Use:
                    ViewComponent.Prog_UseBoxProps(null);
                    break;
                case RALREVANBackPackVController.BtnType.Buy:
                    Prog_Proxy().SendBuy(id);
                    break;
                case RALREVANBackPackVController.BtnType.Send:
                    Prog_Proxy().GiveCheck(id);
                    break;
                case RALREVANBackPackVController.BtnType.Explain:
                    Prog_Proxy().SendExplain(id);
                    break;
            }
        }

        /// <summary>
        /// go is the chosen reward's button; its group row's name (0 beans, 1 diamonds) is the type.
        /// </summary>
        private void Prog_UseBox(GameObject go)
        {
            if (selectItem == null)
                return;
            Prog_Proxy().UseBox(selectItem.index, go.transform.parent.name);
        }

        private void Prog_Give(GameObject go)
        {
            if (selectItem == null)
                return;
            Prog_Proxy().GiveFriends(selectItem.index);
        }

        private void Prog_OpenLog(GameObject go)
        {
            if (selectItem == null)
                return;
            var logProxy = GameFacade.Instance.RetrieveProxy(RALREVANLogPController.NAME) as RALREVANLogPController;
            logProxy.SendBuYuDaoJuLog(selectItem.index);
        }

        private void Prog_OpenSafeBox(GameObject go)
        {
            var safeBoxProxy = GameFacade.Instance.RetrieveProxy("SafeBoxProxy") as RALREVANSafeBoxPController;
            safeBoxProxy.Send_USet_Main_Message();
        }

        private void Prog_Close()
        {
            Prog_Destroy();
        }

        private void Prog_Destroy()
        {
            if (ViewComponent != null)
            {
                ViewComponent.Prog_Destroy();
                ViewComponent = null;
            }
            selectItem = null;
            selectIndex = 0;
            SSWYUIMask.Instance.Prog_UnLock(NAME);
        }

        private RALREVANBackPackPController Prog_Proxy()
        {
            return GameFacade.Instance.RetrieveProxy(RALREVANBackPackPController.NAME) as RALREVANBackPackPController;
        }
    }
}
