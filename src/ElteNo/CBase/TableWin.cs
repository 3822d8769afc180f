namespace ElteNo.CBase
{
    /// <summary>
    /// The window of one game table. The per-game namespaces derive from it; the base passes the
    /// table's messages on to the client message queue unchanged.
    /// </summary>
    public class TableWin
    {
        private static bool ui_auto_play = false;
        private const string CLIENT_MSG = "On_MessageFromClient^1^1^";

        protected GameClient game_client;
        protected GameTable game_table;

        public TableWin(GameClient gclient, GameTable gtable)
        {
            game_client = gclient;
            game_table = gtable;
        }

        /// <summary>
        /// One table message from the server; runs on the client's reading thread.
        /// </summary>
        public virtual void On_TableMessage(string msg)
        {
            if (msg != null && msg.StartsWith(CLIENT_MSG) && msg.Length > CLIENT_MSG.Length)
                On_ClientMessage(msg[CLIENT_MSG.Length], msg.Substring(CLIENT_MSG.Length + 1));
            if (GameClient.m_clientMessage != null)
                GameClient.m_clientMessage.On_TableMsgEvent(game_table.tableId, msg);
        }

        /// <summary>
        /// A game message of the table ("On_MessageFromClient^1^1^" code data), seen on its way to
        /// the client queue; the games that follow the play override it.
        /// </summary>
        protected virtual void On_ClientMessage(char code, string data)
        {
        }

        public void SendPlayAction(string msg)
        {
            game_client.sendPlayAction(game_table.tableId, msg);
        }

        /// <summary>
        /// Auto play as the UI shows it; the server plays for the user while it is on.
        /// </summary>
        public static void SetUiAutoPlay(bool autoplay)
        {
            ui_auto_play = autoplay;
        }

        public static bool GetUiAutoPlay()
        {
            return ui_auto_play;
        }
    }
}
