namespace ElteNo.CBase
{
    /// <summary>
    /// Receiver of what the server sends: hall messages and the messages of each table, both in
    /// the "Name^count^flags^p0^p1…" form.
    /// </summary>
    public abstract class ClientMessage
    {
        public abstract void On_ClientMsgEvent(string msg);

        public abstract void On_TableMsgEvent(int tableid, string msg);

        public abstract void Init_TableMsgEvent(int tableid);
    }
}
