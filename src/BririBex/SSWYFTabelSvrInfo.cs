using System.Collections.Generic;

namespace BririBex
{
    /// <summary>
    /// The friend table being created: its server, game, chosen rounds, base score, payment and play
    /// ways, the entry rules, the club it belongs to and the chat platform its invitation uses.
    /// </summary>
    public class SSWYFTabelSvrInfo
    {
        public int server_id;
        public string game_id = string.Empty;
        public int part_select;
        public int di_select;
        public int costway_select;
        public List<int> playway_select = new List<int>();
        public bool disable_daoju;
        public bool isReqMobile;
        public bool isRegGps;
        public int iClubID;
        public int iPlatform;
    }
}
