/*
 * Loads hall messages from the support server and shows the message view. The proxy is looked up
 * when the command is constructed, and PureMVC constructs a new instance for each notification.
 * The reply callback releases the masks, then either alerts with the server text or rebuilds the
 * proxy's message dictionary before showing the view.
 */
using System;
using UnityEngine;

namespace BririBex {
    public class RALREVANOpenMsgCController : PureMVC.Patterns.SimpleCommand {
        RALREVANMsgPController mProxy;
        public RALREVANOpenMsgCController()
            : base()
        {
            // Retrieved in the constructor, so the "MsgProxy" proxy must already be registered
            // before this command is built.
            mProxy = GameFacade.Instance.RetrieveProxy("MsgProxy") as RALREVANMsgPController;
        }

        public override void Execute(PureMVC.Interfaces.INotification notification) {
            LoadMsgData();
        }

        void LoadMsgData()
        {
            SSWYUIMask.Instance.Lock("MsgMediatorGetData",MaskDepthEnum.LockDepth);
            SSWYUILoading.Instance.Show("MsgMediatorGetData");
            ElteNo.GameHall.SupportConnect.SendToSupportServer(ElteNo.CBase.DataCommand.消息内容, null, OnGetHallMessage);
        }
        public void OnGetHallMessage(char result, string msg)
        {
            // Also releases the "LobbyMediator" key, which is not locked in this command.
            SSWYUIMask.Instance.UnLock("LobbyMediator");
            SSWYUIMask.Instance.UnLock("MsgMediatorGetData");
            SSWYUILoading.Instance.Hide("MsgMediatorGetData");
            if (result == '0')
            {
                mProxy.popAlertMessage(RALREVANTextManager.Instance.GetByID("260008"), msg);
            }
            else
            {
                // Old messages are cleared first, so the dictionary holds only this reply; for
                // "-", the view is shown with no messages.
                mProxy.dict_Msg.Clear();
                //解析网络数据
                if (msg != "-")
                {
                    // Records are split by ';' and fields by ','; for example, "5,0,1,Title,Time"
                    // gives Id 5, Iread 0 and IMsgType 1. A non-numeric field makes int.Parse
                    // throw, and a repeated Id makes Dictionary.Add throw.
                    string[] datas = msg.Split(';');
                    for (int i = 0; i < datas.Length; i++)
                    {
                        string[] _items = datas[i].Split(',');
                        RALREVANMsgItem _neww = new RALREVANMsgItem();
                        _neww.Id = int.Parse(_items[0]);
                        _neww.Iread = int.Parse(_items[1]);
                        _neww.IMsgType = int.Parse(_items[2]);
                        _neww.MsgTitle = _items[3];
                        _neww.MsgTime = _items[4];
                        // id_key_Msg ends up holding the Id of the last record parsed.
                        mProxy.id_key_Msg = _neww.Id;
                        mProxy.dict_Msg.Add(mProxy.id_key_Msg, _neww);
                    }
                }
                SendNotification("MsgMediatorshow");
            }
        }
    }
}
