/*
 * Connects the bag's view to its proxy. Init builds the view and wires its button events, and
 * HandleNotification turns facade notifications into view calls. The handlers pass the selected
 * item's index on to RALREVANBackPackPController, the log proxy or the safe-box proxy. The
 * selection lives in selectItem and selectIndex: row clicks and button events set it, and Destroy
 * clears it. While the base class's waiting flag is set, notifications are queued, and a SHOWUI
 * that arrives with no view first starts Init.
 */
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
        /// <summary>
        /// new hides the base NAME; the notification names below are built from it, so each one is
        /// unique to this mediator, for example SHOWUI is "BackPackMediatorShowUI".
        /// </summary>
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
        /// <summary>
        /// Set by the last row click or button event; while it is null, UseBox, Give and OpenLog
        /// return without doing anything.
        /// </summary>
        private RALREVANItemInfo selectItem;

        public RALREVANBackPackMController() : base(NAME)
        {
        }

        /// <summary>
        /// new hides the base property with a typed view over the same m_viewComponent; storing a
        /// different view type makes the getter throw InvalidCastException.
        /// </summary>
        public new RALREVANBackPackVController ViewComponent
        {
            get { return (RALREVANBackPackVController)m_viewComponent; }
            set { m_viewComponent = value; }
        }

        public override void Init()
        {
            // All handlers are attached before Show and base.Init, so loadFinish is already
            // subscribed when Show runs.
            ViewComponent = new RALREVANBackPackVController(RALREVANAssetsManager.Instance.GetUIAsset(SSWYUILib.BackPack));
            ViewComponent.loadFinish += LoadFinish;
            // back and closepage both end in Destroy, which frees the view and resets the
            // selection.
            ViewComponent.back += Close;
            ViewComponent.closepage += Close;
            ViewComponent.openlog += OpenLog;
            ViewComponent.opensafebox += OpenSafeBox;
            ViewComponent.itemevent += SelectItem;
            ViewComponent.useBoxProps += UseBox;
            ViewComponent.givebtn += Give;
            ViewComponent.buttonEvent += ButtonEvent;
            ViewComponent.Show();
            base.Init();
        }

        /// <summary>
        /// HandleNotification only receives these names.
        /// </summary>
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
                Destroy();
                return;
            }
            if (waiting)
            {
                if (notification.Name == SHOWUI && ViewComponent == null)
                {
                    Init();
                }
                // The SHOWUI that triggered Init is queued like any other notification, so it
                // still runs once loading ends.
                Enqueue(notification);
                return;
            }
            switch (notification.Name)
            {
                case SHOWUI:
                    ViewComponent.ShowUI();
                    break;
                case DATAINIT:
                    // Body must be the item dictionary keyed by string; any other type throws
                    // InvalidCastException.
                    var items = (Dictionary<string, RALREVANItemInfo>)notification.Body;
                    // Keeps the selection in range: with 3 items, a saved index of 5 falls back to
                    // 0, and with no items 0 is still passed.
                    if (selectIndex >= items.Count)
                        selectIndex = 0;
                    ViewComponent.BackPackDataInit(items, selectIndex);
                    break;
                case DATAREFRESH:
                    // Only asks the proxy to refresh; this case does not touch the view.
                    Proxy().RefreshData();
                    break;
                case SHOWGIVENUM:
                    // The give page opens on the current selection's place in the bag.
                    ViewComponent.InitGivePage(selectIndex);
                    break;
                case CLOSEGIVEPAGE:
                    ViewComponent.CloseGivePage(null);
                    break;
                case SAVEFRIENDINFO:
                    ViewComponent.SaveFriendInfo((string)notification.Body);
                    break;
                case CLOSEUSEBOXPAGE:
                    ViewComponent.CloseUseBoxPage();
                    break;
            }
        }

        /// <summary>
        /// go is the selected row; its place among its siblings is the item's place in the bag.
        /// </summary>
        private void SelectItem(GameObject go)
        {
            // parameter holds whatever the row was bound to; anything that is not an item gives
            // null and leaves the shown details as they were.
            selectItem = UIEventListener.Get(go).parameter as RALREVANItemInfo;
            int index;
            // Row names are parsed as numbers: a row named "3" selects 3, while a name that does
            // not parse keeps the previous selectIndex.
            if (int.TryParse(go.name, out index))
                selectIndex = index;
            // the chosen item's details: name, lots, dates and description
            if (selectItem != null)
                ViewComponent.RefreshData(selectItem);
        }

        private void ButtonEvent(RALREVANBackPackVController.BtnEvent btnEvent)
        {
            // btnEvent.itemInfo must be set, because its index is read at once; the button's item
            // replaces the row selection.
            selectItem = btnEvent.itemInfo;
            string id = btnEvent.itemInfo.index;
            switch (btnEvent.btnType)
            {
                case RALREVANBackPackVController.BtnType.Use:
                    // Use only opens the box page; the server call waits for UseBox, which runs
                    // when a reward is picked.
                    ViewComponent.UseBoxProps(null);
                    break;
                case RALREVANBackPackVController.BtnType.Buy:
                    Proxy().SendBuy(id);
                    break;
                case RALREVANBackPackVController.BtnType.Send:
                    Proxy().GiveCheck(id);
                    break;
                case RALREVANBackPackVController.BtnType.Explain:
                    Proxy().SendExplain(id);
                    break;
            }
        }

        /// <summary>
        /// go is the chosen reward's button; its group row's name (0 beans, 1 diamonds) is the type.
        /// </summary>
        private void UseBox(GameObject go)
        {
            if (selectItem == null)
                return;
            // Sends the item selected before the page opened, together with the reward type taken
            // from the parent row's name.
            Proxy().UseBox(selectItem.index, go.transform.parent.name);
        }

        private void Give(GameObject go)
        {
            if (selectItem == null)
                return;
            Proxy().GiveFriends(selectItem.index);
        }

        private void OpenLog(GameObject go)
        {
            if (selectItem == null)
                return;
            // The log proxy must be registered under its NAME, otherwise the as-cast gives null.
            var logProxy = GameFacade.Instance.RetrieveProxy(RALREVANLogPController.NAME) as RALREVANLogPController;
            logProxy.SendBuYuDaoJuLog(selectItem.index);
        }

        private void OpenSafeBox(GameObject go)
        {
            // Looked up by the literal "SafeBoxProxy" rather than a constant, so it must match the
            // name the proxy was registered under.
            var safeBoxProxy = GameFacade.Instance.RetrieveProxy("SafeBoxProxy") as RALREVANSafeBoxPController;
            safeBoxProxy.Send_USet_Main_Message();
        }

        private void Close()
        {
            Destroy();
        }

        /// <summary>
        /// Can run both from Close and from DESTROY; thanks to the null check, a second call only
        /// resets the selection and unlocks the mask.
        /// </summary>
        private void Destroy()
        {
            if (ViewComponent != null)
            {
                ViewComponent.Destroy();
                ViewComponent = null;
            }
            selectItem = null;
            selectIndex = 0;
            // Releases the UI mask lock held under this mediator's NAME.
            SSWYUIMask.Instance.UnLock(NAME);
        }

        /// <summary>
        /// Looked up again on every call rather than cached.
        /// </summary>
        private RALREVANBackPackPController Proxy()
        {
            return GameFacade.Instance.RetrieveProxy(RALREVANBackPackPController.NAME) as RALREVANBackPackPController;
        }
    }
}
