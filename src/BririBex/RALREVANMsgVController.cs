/*
 * Builds and drives the message panel. Prog_InitView finds the panel's parts and wires close and
 * back, and showWhichpanel switches between the list and the body. ShowMsgitem rebuilds the rows
 * from the proxy, and OpenMsgBody fills the body and tells the proxy the message was read. Rows
 * are kept in items by message id, so UpdateMsgListView can reach a single row again. Row clicks
 * go out through onClickMsgItems, and closing goes out through function with a button's name.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace BririBex
{
    /// <summary>
    /// The hall message panel: panel 1 lists the messages of RALREVANMsgPController.dict_Msg, one
    /// row per message named by its id; panel 2 shows one message's text. Opening a message
    /// reports it read.
    /// </summary>
    public class RALREVANMsgVController : RALREVANViewBase
    {
        private Transform _panel;
        private Transform listPanel;
        private Transform bodyPanel;
        private Transform table;
        private Transform itemPrefab;
        private Transform nothing;
        private Transform closeBtn;
        private Transform backBtn;
        /// <summary>
        /// Row objects by message id; ShowMsgitem clears and refills it on every run.
        /// </summary>
        private Dictionary<int, GameObject> items = new Dictionary<int, GameObject>();
        /// <summary>
        /// 1 means the list and 2 means the body; Back reads it to choose between returning to the
        /// list and closing.
        /// </summary>
        private int showPanel = 1;

        // ui回调
        public event Action<string> function;
        /// <summary>
        /// A plain delegate field rather than an event, so assigning it replaces any earlier
        /// handler.
        /// </summary>
        public Action<GameObject> onClickMsgItems;

        public RALREVANMsgVController(SSWYUIAsset asset) : base(asset)
        {
        }

        protected override void Prog_InitView()
        {
            base.Prog_InitView();
            // With no loaded view, no parts are found and no buttons are wired.
            if (_view == null)
                return;
            _panel = _view.transform;
            listPanel = _panel.Find("MsgList");
            bodyPanel = _panel.Find("MsgBody");
            table = listPanel.Find("Scroll View/Table");
            itemPrefab = listPanel.Find("item");
            // The template row stays hidden, and each clone is switched on separately.
            itemPrefab.gameObject.SetActive(false);
            nothing = listPanel.Find("Nothing_BK");
            closeBtn = _panel.Find("Sprite");
            backBtn = bodyPanel.Find("BackBtn");

            EffectButtonEvent.Get(closeBtn.gameObject).SetTarget(closeBtn.gameObject);
            EffectButtonEvent.Get(closeBtn.gameObject).SetPlayTweenFinishCallBackWithObj(Close);
            EffectButtonEvent.Get(backBtn.gameObject).SetTarget(backBtn.gameObject);
            EffectButtonEvent.Get(backBtn.gameObject).SetPlayTweenFinishCallBackWithObj(Back);
            // Both buttons are registered with RALREVANInputMng in addition to the tween-finish
            // callback.
            RALREVANInputMng.instance.Add(closeBtn.gameObject, Close);
            RALREVANInputMng.instance.Add(backBtn.gameObject, Back);

            // The lock is held under RALREVANMsgMController.NAME, which is the key that releases
            // it.
            SSWYUIMask.Instance.Lock(RALREVANMsgMController.NAME, 20);
        }

        /// <summary>
        /// 1 the message list (built again from the proxy), 2 the open message.
        /// </summary>
        public void showWhichpanel(int index)
        {
            // Stored before the view check, so Back still knows the chosen panel even when the
            // view is not loaded.
            showPanel = index;
            if (_view == null)
                return;
            listPanel.gameObject.SetActive(index == 1);
            bodyPanel.gameObject.SetActive(index == 2);
            // Returning to the list redraws it, which also picks up read marks that changed while
            // the body was open.
            if (index == 1)
                ShowMsgitem();
        }

        /// <summary>
        /// One row per message: title, time, and the unread mark.
        /// </summary>
        public void ShowMsgitem()
        {
            if (_view == null)
                return;
            // Old rows are destroyed first, so a rebuild never doubles them.
            foreach (GameObject go in items.Values)
                UnityEngine.Object.Destroy(go);
            items.Clear();
            Dictionary<int, RALREVANMsgItem> msgs = Proxy().dict_Msg;
            // With no messages, only the Nothing_BK mark shows.
            nothing.gameObject.SetActive(msgs.Count == 0);
            foreach (RALREVANMsgItem msg in msgs.Values)
            {
                GameObject go = NGUITools.AddChild(table.gameObject, itemPrefab.gameObject);
                // The row is named after the id, so message 12 gives a row named "12" and a click
                // can be traced back to its message.
                go.name = msg.Id.ToString();
                go.SetActive(true);
                go.transform.Find("title").GetComponent<UILabel>().text = msg.MsgTitle;
                go.transform.Find("time").GetComponent<UILabel>().text = msg.MsgTime;
                GameObject bg = go.transform.Find("bg").gameObject;
                EffectButtonEvent.Get(bg).SetTarget(bg);
                EffectButtonEvent.Get(bg).SetPlayTweenFinishCallBackWithObj(ClickItem);
                items[msg.Id] = go;
                SetRead(go, msg.Iread);
            }
            UIGrid grid = table.GetComponent<UIGrid>();
            // Rows are laid out only when Table carries a UIGrid.
            if (grid != null)
                grid.Reposition();
        }

        /// <summary>
        /// Shows the read state of the message id on its row.
        /// </summary>
        public void UpdateMsgListView(int id)
        {
            GameObject go;
            RALREVANMsgItem msg;
            // Does nothing if either the row or the message is gone, for example after a rebuild
            // that no longer has that id.
            if (items.TryGetValue(id, out go) && Proxy().dict_Msg.TryGetValue(id, out msg))
                SetRead(go, msg.Iread);
        }

        /// <summary>
        /// Shows the message id on panel 2 and reports it read to the server.
        /// </summary>
        public void OpenMsgBody(int id)
        {
            RALREVANMsgPController proxy = Proxy();
            RALREVANMsgItem msg;
            // An unknown id leaves the panel as it is and sends nothing to the server.
            if (_view == null || !proxy.dict_Msg.TryGetValue(id, out msg))
                return;
            bodyPanel.Find("title").GetComponent<UILabel>().text = msg.MsgTitle;
            bodyPanel.Find("time").GetComponent<UILabel>().text = msg.MsgTime;
            bodyPanel.Find("content").GetComponent<UILabel>().text = msg.MsgBody;
            showWhichpanel(2);
            // Read is reported after the panel switches; the row's mark only changes when
            // UpdateMsgListView or a list rebuild runs.
            proxy.SendMsgHasRead(id.ToString());
        }

        private void SetRead(GameObject item, int iread)
        {
            // Iread 0 means unread and shows the mark; any other value hides it.
            item.transform.Find("unread").gameObject.SetActive(iread == 0);
        }

        private void ClickItem(GameObject go)
        {
            if (onClickMsgItems != null)
                onClickMsgItems(go);
        }

        private void Back(GameObject go)
        {
            // From the body, Back returns to the list; from the list, it acts as Close with the
            // close button's object.
            if (showPanel == 2)
                showWhichpanel(1);
            else
                Close(closeBtn.gameObject);
        }

        private void Close(GameObject go)
        {
            // Back passes closeBtn, so closing from the list sends the close button's name.
            if (function != null)
                function(go.name);
        }

        private RALREVANMsgPController Proxy()
        {
            // Looked up on every use; the as-cast gives null if no proxy of that type is
            // registered.
            return GameFacade.Instance.RetrieveProxy(RALREVANMsgPController.NAME) as RALREVANMsgPController;
        }
    }
}
