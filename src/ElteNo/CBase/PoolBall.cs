using System.Collections.Generic;

namespace ElteNo.CBase
{
    /// <summary>
    /// The ball-drop game. Its requests go over the game client's connection, whose address is a setting;
    /// the server answers with On_PoolBall_Connect (op_code 0 logged in, 1 refused, 2 cut, 3 reconnect,
    /// 4 exit) and On_PoolBall_Jeton, and sends the wheel of each bet as "Svr_PoolBallWheel" lines.
    /// </summary>
    public class PoolBall
    {
        private static int game_port = 0;
        private static Dictionary<int, List<LuckWheelItem>> wheels = new Dictionary<int, List<LuckWheelItem>>();

        /// <summary>
        /// Logs in to the ball game; the address named by the caller is not dialled.
        /// </summary>
        public static void LoginGameServer(string ip, int port)
        {
            game_port = port;
            Request("PoolBallLogin", port);
        }

        public static void ReConnectGameServer()
        {
            Request("PoolBallLogin", game_port);
        }

        public static void LogoutGameRoom()
        {
            GameClient.Request("PoolBallLogout");
        }

        /// <summary>
        /// Asks for the user's money and eggs again (they come as "Svr_" lines).
        /// </summary>
        public static void RefreshUserData()
        {
            GameClient.Request("PoolBallRefresh");
        }

        /// <summary>
        /// Bets the given item; can_x_item lets the server double it.
        /// </summary>
        public static void StartJeton(int jeton_item, bool can_x_item)
        {
            Request("PoolBallJeton", jeton_item, can_x_item ? 1 : 0);
        }

        public static List<LuckWheelItem> GetLuckWheelItemList(int jeton_item)
        {
            lock (wheels)
            {
                List<LuckWheelItem> l;
                return wheels.TryGetValue(jeton_item, out l) ? new List<LuckWheelItem>(l) : new List<LuckWheelItem>();
            }
        }

        /// <summary>
        /// "Svr_PoolBallWheel": jeton_item^then one "aw_type,aw_num,aw_name" a wheel item, in wheel order.
        /// </summary>
        public static void SetLuckWheel(string[] c)
        {
            int jeton;
            if (c.Length < 4 || !int.TryParse(c[3], out jeton))
                return;
            List<LuckWheelItem> l = new List<LuckWheelItem>();
            for (int i = 4; i < c.Length; i++)
            {
                string[] f = c[i].Split(new char[] { ',' }, 3);
                LuckWheelItem item = new LuckWheelItem();
                int.TryParse(f[0], out item.aw_type);
                if (f.Length > 1)
                    int.TryParse(f[1], out item.aw_num);
                item.aw_name = f.Length > 2 ? f[2] : string.Empty;
                l.Add(item);
            }
            lock (wheels)
                wheels[jeton] = l;
        }

        /// <summary>
        /// Without a connection the game answers as cut (op_code 2).
        /// </summary>
        private static void Request(string name, params object[] args)
        {
            if (GameClient.Request(name, args) != 0 && GameClient.m_clientMessage != null)
                GameClient.m_clientMessage.On_ClientMsgEvent("On_PoolBall_Connect^3^001^2^0^-");
        }
    }

    /// <summary>
    /// One field of the lucky wheel: the award's kind (0 gold, 1 diamond, 2 card, 3 gold egg, 4 gold,
    /// 5 phone credit), amount and name.
    /// </summary>
    public class LuckWheelItem
    {
        public int aw_type;
        public int aw_num;
        public string aw_name = string.Empty;
    }
}
