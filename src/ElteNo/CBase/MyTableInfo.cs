namespace ElteNo.CBase
{
    /// <summary>
    /// What the hall knows of the user beside the tables.
    /// </summary>
    public class MyTableInfo
    {
        public static GameMember m_gmember = null;
        public static int input_money = 0;
        public static string reg_mobile = string.Empty;
        public static string[] user_position = new string[6];
        public static int[] pup_msgcount = new int[5];
        private static string umeng_key = string.Empty;
        private static bool alms_state = false;
        private static bool first_wx_share = true;
        private static PreGameResult pre_game_result = null;
        private static System.Collections.Generic.Dictionary<string, int> match_tickets = new System.Collections.Generic.Dictionary<string, int>();

        /// <summary>
        /// True until the user shared to WeChat once (the server clears it with "Svr_WxShared").
        /// </summary>
        public static bool IsFirstWxShare()
        {
            return first_wx_share;
        }

        public static void SetWxShared()
        {
            first_wx_share = false;
        }

        public static void setAllMoney(int money)
        {
            if (m_gmember != null)
                m_gmember.cur_money = money;
            GameClient.hall_userinfo[6] = money;
        }

        public static void setDiamond(int diamond)
        {
            if (m_gmember != null)
                m_gmember.diamond = diamond;
        }

        /// <summary>
        /// Match tickets the user holds for a room.
        /// </summary>
        public static int GetMatchTicket(string gameid, int roomid)
        {
            int n;
            return match_tickets.TryGetValue(gameid + "," + roomid, out n) ? n : 0;
        }

        public static void SetMatchTicket(string gameid, int roomid, int count)
        {
            match_tickets[gameid + "," + roomid] = count;
        }

        /// <summary>
        /// The result of the last part, kept until it is shown.
        /// </summary>
        public static PreGameResult GetPreGameResult()
        {
            return pre_game_result;
        }

        public static void SetPreGameResult(PreGameResult res)
        {
            pre_game_result = res;
        }

        public static void SetUMengUserKey(string key)
        {
            umeng_key = key ?? string.Empty;
        }

        /// <summary>
        /// True while the server offers alms money in this room.
        /// </summary>
        public static bool GetAlmsMoneyState(string gameid, int roomid)
        {
            return alms_state;
        }

        public static void SetAlmsMoneyState(bool state)
        {
            alms_state = state;
        }

        public static void StartGetAlmsMoney(bool show)
        {
            GameClient.GetInstance()?.Send("GetAlmsMoney", show ? 1 : 0);
        }
    }

    /// <summary>
    /// The result of a finished part, shown after leaving the table.
    /// </summary>
    public class PreGameResult
    {
        public string game_name = string.Empty;
        public string room_name = string.Empty;
        public int site_count;
        public string[] user_name = new string[0];
        public int[] head_img = new int[0];
        public int[] win_money = new int[0];
    }

    /// <summary>
    /// The result of a finished match.
    /// </summary>
    public class PreMatchResult
    {
        public int LastRanking;
        public int win_money;
    }
}
