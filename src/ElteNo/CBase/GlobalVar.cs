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

        public static string GetGameCnName(string gameid)
        {
            int i = game_ids.IndexOf(gameid);
            return i >= 0 && i < game_cn_names.Count ? game_cn_names[i] : gameid;
        }

        public static string GetGameID()
        {
            return GAME_ID;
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
        /// True when the address is an IPv6 one.
        /// </summary>
        public static bool NetIsIpV6(string ip)
        {
            System.Net.IPAddress addr;
            return System.Net.IPAddress.TryParse(ip, out addr) && addr.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6;
        }
    }
}
