using System;
using System.Collections.Generic;

namespace ElteNo.CBase
{
    public class GlobalVar
    {
        /// <summary>
        /// Id of the game now played (the room's game id), e.g. "hhmj".
        /// </summary>
        public static string GAME_ID = "hhmj";
        private static List<string> game_ids = new List<string>();
        private static List<string> game_cn_names = new List<string>();

        /// <summary>
        /// The hall's games: comma-separated ids and their display names in the same order.
        /// </summary>
        public static void InitGameNameInfo(string gameNames, string gameCnNames)
        {
            game_ids = new List<string>(gameNames.Split(','));
            game_cn_names = new List<string>(gameCnNames.Split(','));
        }

        public static string GetGameName(string gameid)
        {
            int i = game_ids.IndexOf(gameid);
            return i >= 0 && i < game_cn_names.Count ? game_cn_names[i] : gameid;
        }

        public static string GetGameID()
        {
            return GAME_ID;
        }

        /// <summary>
        /// The game id of a kind: the hall's game of that kind ("wangsan" for WANGSAN_18, not its alias WSDDZ), else
        /// its shortest name in lower case, e.g. "hhmj" for HHMJ_18.
        /// </summary>
        public static string GetGameID(GameId_Type gtype)
        {
            foreach (string gid in game_ids)
                if (gtype != GameId_Type.GAMEID_NONE && GetGameIdType(gid) == gtype)
                    return gid;
            string id = null;
            foreach (string name in Enum.GetNames(typeof(GameId_Type)))
            {
                if ((GameId_Type)Enum.Parse(typeof(GameId_Type), name) == gtype && (id == null || name.Length < id.Length))
                    id = name;
            }
            return id == null ? string.Empty : id.ToLower();
        }

        /// <summary>
        /// The member named like the game id, case aside; GAMEID_NONE for an unknown id.
        /// </summary>
        public static GameId_Type GetGameIdType(string gameid)
        {
            GameId_Type t;
            if (!string.IsNullOrEmpty(gameid) && !char.IsDigit(gameid[0]) && Enum.TryParse(gameid, true, out t))
                return t;
            return GameId_Type.GAMEID_NONE;
        }

        /// <summary>
        /// True when the hall server's address, the one the login handed on, is an IPv6 one.
        /// </summary>
        public static bool NetIsIpV6()
        {
            System.Net.IPAddress addr;
            return System.Net.IPAddress.TryParse(GameClient.ServerIp, out addr) && addr.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6;
        }
    }
}
