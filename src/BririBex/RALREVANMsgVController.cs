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
        private Transform _panelVriSuf;
        private Transform listPanelVriSuf;
        private Transform bodyPanelVriSuf;
        private Transform tableVriSuf;
        private Transform itemPrefabVriSuf;
        private Transform nothingVriSuf;
        private Transform closeBtnVriSuf;
        private Transform backBtnVriSuf;
        private Dictionary<int, GameObject> itemsVriSuf = new Dictionary<int, GameObject>();
        private int showPanelVriSuf = 1;

        // ui回调
        public event Action<string> function;
        public Action<GameObject> onClickMsgItemsVriSuf;

        public RALREVANMsgVController(SSWYUIAsset asset) : base(asset)
        {
        }

        protected override void Prog_InitView()
        {
            base.Prog_InitView();
            if (_view == null)
                return;
            _panelVriSuf = _view.transform;
            listPanelVriSuf = _panelVriSuf.Find("MsgList");
            bodyPanelVriSuf = _panelVriSuf.Find("MsgBody");
            tableVriSuf = listPanelVriSuf.Find("Scroll View/Table");
            itemPrefabVriSuf = listPanelVriSuf.Find("item");
            itemPrefabVriSuf.gameObject.SetActive(false);
            nothingVriSuf = listPanelVriSuf.Find("Nothing_BK");
            closeBtnVriSuf = _panelVriSuf.Find("Sprite");
            backBtnVriSuf = bodyPanelVriSuf.Find("BackBtn");

            EffectButtonEvent.Get(closeBtnVriSuf.gameObject).SetTarget(closeBtnVriSuf.gameObject);
            EffectButtonEvent.Get(closeBtnVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj(Prog_Close);
            EffectButtonEvent.Get(backBtnVriSuf.gameObject).SetTarget(backBtnVriSuf.gameObject);
            EffectButtonEvent.Get(backBtnVriSuf.gameObject).SetPlayTweenFinishCallBackWithObj(Prog_Back);
            RALREVANInputMng.instance.Add(closeBtnVriSuf.gameObject, Prog_Close);
            RALREVANInputMng.instance.Add(backBtnVriSuf.gameObject, Prog_Back);

            SSWYUIMask.InstanceVriSuf.Prog_Lock(RALREVANMsgMController.NAME, 20);
        }

        /// <summary>
        /// 1 the message list (built again from the proxy), 2 the open message.
        /// </summary>
        public void Prog_showWhichpanel(int index)
        {
            showPanelVriSuf = index;
            if (_view == null)
                return;
            listPanelVriSuf.gameObject.SetActive(index == 1);
            bodyPanelVriSuf.gameObject.SetActive(index == 2);
            if (index == 1)
                Prog_ShowMsgitem();
        }

        /// <summary>
        /// One row per message: title, time, and the unread mark.
        /// </summary>
        public void Prog_ShowMsgitem()
        {
            if (_view == null)
                return;
            foreach (GameObject go in itemsVriSuf.Values)
                UnityEngine.Object.Destroy(go);
            itemsVriSuf.Clear();
            Dictionary<int, RALREVANMsgItem> msgs = Prog_Proxy().dict_Msg;
            nothingVriSuf.gameObject.SetActive(msgs.Count == 0);
            foreach (RALREVANMsgItem msg in msgs.Values)
            {
                GameObject go = NGUITools.AddChild(tableVriSuf.gameObject, itemPrefabVriSuf.gameObject);
                go.name = msg.IdVriSuf.ToString();
                go.SetActive(true);
                go.transform.Find("title").GetComponent<UILabel>().text = msg.MsgTitleVriSuf;
                go.transform.Find("time").GetComponent<UILabel>().text = msg.MsgTimeVriSuf;
                GameObject bg = go.transform.Find("bg").gameObject;
                EffectButtonEvent.Get(bg).SetTarget(bg);
                EffectButtonEvent.Get(bg).SetPlayTweenFinishCallBackWithObj(Prog_ClickItem);
                itemsVriSuf[msg.IdVriSuf] = go;
                Prog_SetRead(go, msg.IreadVriSuf);
            }
            UIGrid grid = tableVriSuf.GetComponent<UIGrid>();
            if (grid != null)
                grid.Reposition();
        }

        /// <summary>
        /// Shows the read state of the message id on its row.
        /// </summary>
        public void Prog_UpdateMsgListView(int id)
        {
            GameObject go;
            RALREVANMsgItem msg;
            if (itemsVriSuf.TryGetValue(id, out go) && Prog_Proxy().dict_Msg.TryGetValue(id, out msg))
                Prog_SetRead(go, msg.IreadVriSuf);
        }

        /// <summary>
        /// Shows the message id on panel 2 and reports it read to the server.
        /// </summary>
        public void Prog_OpenMsgBody(int id)
        {
            RALREVANMsgPController proxy = Prog_Proxy();
            RALREVANMsgItem msg;
            if (_view == null || !proxy.dict_Msg.TryGetValue(id, out msg))
                return;
            bodyPanelVriSuf.Find("title").GetComponent<UILabel>().text = msg.MsgTitleVriSuf;
            bodyPanelVriSuf.Find("time").GetComponent<UILabel>().text = msg.MsgTimeVriSuf;
            bodyPanelVriSuf.Find("content").GetComponent<UILabel>().text = msg.MsgBodyVriSuf;
            Prog_showWhichpanel(2);
            proxy.SendMsgHasRead(id.ToString());
        }

        private void Prog_SetRead(GameObject item, int iread)
        {
            item.transform.Find("unread").gameObject.SetActive(iread == 0);
        }

        private void Prog_ClickItem(GameObject go)
        {
            if (onClickMsgItemsVriSuf != null)
                onClickMsgItemsVriSuf(go);
        }

        private void Prog_Back(GameObject go)
        {
            if (showPanelVriSuf == 2)
                Prog_showWhichpanel(1);
            else
                Prog_Close(closeBtnVriSuf.gameObject);
        }

        private void Prog_Close(GameObject go)
        {
            if (function != null)
                function(go.name);
        }

        private RALREVANMsgPController Prog_Proxy()
        {
            return GameFacade.Instance.RetrieveProxy(RALREVANMsgPController.NAME) as RALREVANMsgPController;
        }
    }
}
