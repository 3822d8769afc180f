/*
 * Forwards the base class's message hooks to ClientMessageEvent for client messages and to
 * XDataMessage for per-table messages.
 */
using ElteNo.CBase;

namespace ElteNo.GameHall
{
    public class ClientMessage : ElteNo.CBase.ClientMessage
    {
        public override void On_ClientMsgEvent(string msg)
        {
            ClientMessageEvent.addMessage(msg);
        }

        public override void On_TableMsgEvent(int tableid, string msg)
        {
            XDataMessage.AddTableMessage(tableid, msg);
        }

        public override void Init_TableMsgEvent(int tableid)
        {
            XDataMessage.InitTableMessage(tableid);
        }
    }
}
