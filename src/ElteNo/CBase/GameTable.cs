using System.Text;

namespace ElteNo.CBase
{
    /// <summary>
    /// A table of the current room. Seats are kept by real seat (rsite, the server's numbering);
    /// callers ask by display seat (dsite), where 0 is my own seat and the others follow in order.
    /// </summary>
    public class GameTable
    {
        public int tableId;
        public int site_count;
        public int dila_id;
        public int my_rsite = -1;
        public TableWin table_win;
        private TableSite[] sites;

        public GameTable(int tableid, int sitecount)
        {
            tableId = tableid;
            site_count = sitecount;
            sites = new TableSite[sitecount];
            for (int i = 0; i < sitecount; i++)
                sites[i] = new TableSite(i);
        }

        public void SetSite(int rsite, GameMember member, int state)
        {
            if (rsite < 0 || rsite >= site_count)
                return;
            sites[rsite].m_player = member;
            sites[rsite].g_site_state = member == null ? 0 : state;
        }

        /// <summary>
        /// Display seat of a real seat; without a seat of my own the numbering stays the real one.
        /// </summary>
        public int GetDSite(int rsite)
        {
            int me = my_rsite < 0 ? 0 : my_rsite;
            return (rsite - me + site_count) % site_count;
        }

        public int GetRSite(int dsite)
        {
            int me = my_rsite < 0 ? 0 : my_rsite;
            return (dsite + me) % site_count;
        }

        /// <summary>The seat, null when nobody sits there.</summary>
        public TableSite GetTableSiteByDSite(int dsite)
        {
            if (dsite < 0 || dsite >= site_count || sites[GetRSite(dsite)].m_player == null)
                return null;
            return sites[GetRSite(dsite)];
        }

        public TableSite GetTableSiteByRSite(int rsite)
        {
            if (rsite < 0 || rsite >= site_count)
                return null;
            return sites[rsite];
        }

        /// <summary>
        /// Display seat of the user, or -1 when the user does not sit here.
        /// </summary>
        public int getUserDSiteByUID(int uid)
        {
            for (int i = 0; i < site_count; i++)
            {
                if (sites[i].m_player != null && sites[i].m_player.iUserID == uid)
                    return GetDSite(i);
            }
            return -1;
        }

        public int getPlayerNum()
        {
            int n = 0;
            for (int i = 0; i < site_count; i++)
            {
                if (sites[i].m_player != null)
                    n++;
            }
            return n;
        }

        /// <summary>
        /// Who sits where and in which state, in display order; changes whenever a seat changes.
        /// </summary>
        public string GetTableInfo()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(tableId);
            for (int d = 0; d < site_count; d++)
            {
                TableSite s = sites[GetRSite(d)];
                sb.Append('|').Append(s.m_player != null ? s.m_player.iUserID : 0).Append(',').Append(s.g_site_state);
            }
            return sb.ToString();
        }
    }

    /// <summary>
    /// One seat of a table.
    /// </summary>
    public class TableSite
    {
        public GameMember m_player;
        public int g_site_state;
        public int g_start_part;
        public int g_end_action;
        public int g_next_action;
        public string action_value = string.Empty;
        public string yh_code = string.Empty;
        private int rsite;

        public TableSite(int rsite)
        {
            this.rsite = rsite;
        }

        public int getRSite()
        {
            return rsite;
        }

        public int getCurMoney()
        {
            return m_player != null ? m_player.cur_money : 0;
        }

        /// <summary>
        /// The actions the player may take now, as the server sent them.
        /// </summary>
        public void setActionValue(string msg)
        {
            action_value = msg ?? string.Empty;
        }
    }

    /// <summary>
    /// A user as the hall and the tables know him.
    /// </summary>
    public class GameMember
    {
        public int iUserID;
        public string username = string.Empty;
        public int head_img;
        public string wx_userimg = string.Empty;
        public string ip_value = string.Empty;
        public string gps_info = string.Empty;
        public int userSex;
        public int chat_platform;
        public int cur_money;
        public int diamond;
        public int red_diamond;
        public int vip_grade;
        public int goldegg;
        public int diamond_box;
        public int lp_ticket;
        public int[] game_info = new int[4];

        public int getCurMoney()
        {
            return cur_money;
        }
    }
}
