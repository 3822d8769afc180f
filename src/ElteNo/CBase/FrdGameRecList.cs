using System.Collections.Generic;

namespace ElteNo.CBase
{
    /// <summary>
    /// The friend-room game records of the user and of clubs, and the part videos for playback.
    /// Lists come in as the server answers the Start… requests.
    /// </summary>
    public class FrdGameRecList
    {
        private static List<FrdGameRecObj> rec_list = new List<FrdGameRecObj>();
        private static Dictionary<string, List<FrdGameRecObj>> club_pages = new Dictionary<string, List<FrdGameRecObj>>();
        private static Dictionary<string, int> club_page_count = new Dictionary<string, int>();
        private static Dictionary<string, FrdGameRecPartItem> part_items = new Dictionary<string, FrdGameRecPartItem>();

        /// <summary>
        /// The requests answer 0 when they went out, 1 without a connection.
        /// </summary>
        public static int StartGetGameRecList() { return GameClient.Request("GameRecList"); }
        public static int StartGetGameRecPartInfo(int recid) { return GameClient.Request("GameRecPartInfo", recid); }
        public static int StartGetGameRecPartVideo(string video_code) { return GameClient.Request("GameRecPartVideo", video_code ?? string.Empty); }

        public static List<FrdGameRecObj> GetFrdGameRecList() { return rec_list; }

        public static void AddFrdGameRecObj(FrdGameRecObj rec)
        {
            rec_list.RemoveAll(r => r.recid == rec.recid);
            rec_list.Add(rec);
        }

        public static FrdGameRecObj GetFrdGameRecObj(int recid)
        {
            FrdGameRecObj r = rec_list.Find(x => x.recid == recid);
            if (r != null)
                return r;
            foreach (List<FrdGameRecObj> page in club_pages.Values)
            {
                r = page.Find(x => x.recid == recid);
                if (r != null)
                    return r;
            }
            return null;
        }

        /// <summary>
        /// The part of a record whose video has that replay code.
        /// </summary>
        public static FrdGameRecPartItem GetFrdGamePartItem(string video_code)
        {
            FrdGameRecPartItem item;
            return video_code != null && part_items.TryGetValue(video_code, out item) ? item : null;
        }

        public static void AddFrdGamePartItem(FrdGameRecObj rec, FrdGameRecPartItem item)
        {
            item.rec_id = rec.recid;
            rec.GetPartItemList().Add(item);
            part_items[item.part_reconum] = item;
        }

        public static int GetGetClubGameRecPageCount(int clubid, int cday)
        {
            int n;
            return club_page_count.TryGetValue(clubid + "," + cday, out n) ? n : 0;
        }

        public static List<FrdGameRecObj> GetClubGameRecList(int clubid, int cday, int pagenum)
        {
            List<FrdGameRecObj> list;
            return club_pages.TryGetValue(clubid + "," + cday + "," + pagenum, out list) ? list : new List<FrdGameRecObj>();
        }

        public static void SetClubGameRecList(int clubid, int cday, int pagenum, int pagecount, List<FrdGameRecObj> list)
        {
            club_pages[clubid + "," + cday + "," + pagenum] = list;
            club_page_count[clubid + "," + cday] = pagecount;
        }
    }

    public class FrdGameRecTools
    {
        /// <summary>
        /// A mahjong seat's whole hand for the result: its hand cards with its set-aside cards (two
        /// characters each) put back, in card order.
        /// </summary>
        public static List<string> GetMjHandCards(List<string> hand_cards, string koupai_cards)
        {
            List<string> cards = hand_cards != null ? new List<string>(hand_cards) : new List<string>();
            if (!string.IsNullOrEmpty(koupai_cards))
            {
                for (int i = 0; i + 1 < koupai_cards.Length; i += 2)
                    cards.Add(koupai_cards.Substring(i, 2));
                cards.Sort(string.CompareOrdinal);
            }
            return cards;
        }
    }

    /// <summary>
    /// One finished friend room: its players (by real seat, and in view order from my seat) and parts.
    /// </summary>
    public class FrdGameRecObj
    {
        public int recid;
        public string gameid = string.Empty;
        public string roomnum = string.Empty;
        public string game_time = string.Empty;
        public int gamecount;
        public int part_num;
        public int site_count;
        public int owner_site = -1;
        public int winner_site = -1;
        public List<int> spePlayWaysItem = new List<int>();
        public string[] player_uname = new string[0];
        public int[] player_uid = new int[0];
        public string[] player_image = new string[0];
        public int[] player_score = new int[0];
        public string[] view_player_uname = new string[0];
        public string[] view_play_userid = new string[0];
        public string[] view_player_image = new string[0];
        public int view_site = 0;
        private List<FrdGameRecPartItem> parts = new List<FrdGameRecPartItem>();

        public List<FrdGameRecPartItem> GetPartItemList() { return parts; }

        /// <summary>
        /// Real seat of a seat in view order (view seat 0 is the viewer's own seat).
        /// </summary>
        public int GetRSiteByViewSite(int vsite)
        {
            return site_count > 0 ? (vsite + view_site) % site_count : vsite;
        }

        public int GetRoomOwnerDSite()
        {
            return site_count > 0 && owner_site >= 0 ? (owner_site - view_site + site_count) % site_count : -1;
        }
    }

    /// <summary>
    /// One part of a record.
    /// </summary>
    public class FrdGameRecPartItem
    {
        public int rec_id;
        public string part_reconum = string.Empty;
        public int[] part_score = new int[0];
        public int[] view_part_score = new int[0];
        public FrdGamePartVideo part_video = new FrdGamePartVideo();
    }

    /// <summary>
    /// The video of a part: its start and its steps.
    /// </summary>
    public class FrdGamePartVideo
    {
        public string game_time = string.Empty;
        public int[] game_init_data = new int[0];
        public int[] init_score = new int[0];
        public string[] site_cards = new string[0];
        public string[] kou_cards = new string[0];
        public int[] game_end_data = new int[0];
        public string[] game_end_exdata = new string[0];
        public List<FrdGamePartVideoStep> step_list = new List<FrdGamePartVideoStep>();
    }

    /// <summary>
    /// One step of a part video: who acted and how, and the cards of each seat after it.
    /// </summary>
    public class FrdGamePartVideoStep
    {
        public int cur_action;
        public int cur_play_site;
        public string cur_card = string.Empty;
        public int cur_showhand_index = -1;
        public int cur_beishu;
        public int is_system_play;
        public int hong4_bomb_site = -1;
        public List<string>[] hand_cards;
        public string[] putout_cards;
        public List<MjVideoShowHand>[] showhand_cards;
        public string[] koupai_cards;
        public int[] site_cur_score = new int[0];
        public int[] end_mingci_site = new int[0];
        public int[] cur_system_play = new int[0];
        public int[] wang_show_site = new int[0];
        public int[] anA_show_count = new int[0];
    }

    /// <summary>
    /// A shown meld in a mahjong video: its cards, kind and the seat it came from.
    /// </summary>
    public class MjVideoShowHand
    {
        public string[] cards = new string[0];
        public int hand_type;
        public bool is_hidden;
        public bool is_jiagang;
        public int from_site = -1;
        public int biancard_site = -1;
        public int[] koucard_state = new int[0];
    }
}
