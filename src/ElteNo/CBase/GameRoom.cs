using System.Collections.Generic;

namespace ElteNo.CBase
{
    /// <summary>
    /// A room of a game, as the room list config and the server describe it.
    /// </summary>
    public class GameRoom
    {
        public int room_id;
        public int index;
        public string gameid = string.Empty;
        public string room_name = string.Empty;
        public int room_Type;
        public int site_count;
        public int min_input_value;
        public int max_lose_win;
        public int room_grade;
        public int taifei;
        public int match_award_type;
        public int match_award_max;
        public int match_join_cost;
        public string match_award_desc = string.Empty;
        public int base_score;
        public int user_count;
        public bool IsShow = true;
        public int open_lptask;
        public int lp_award_type;
        public string lp_room_name = string.Empty;

        public enum ROOM_TYPE
        {
            GR_NORMAL = 0,
            CHAIPSHIP = 4,
            GR_FRIEND = 5,
            FRIENDTABLE = 5,
            GR_FRIEND_MATCH = 6,
        }

        /// <summary>
        /// The queue match (room type 2) and the championship (4) are match rooms.
        /// </summary>
        public bool IsMatchRoom()
        {
            return room_Type == 2 || room_Type == (int)room_type.Match;
        }
    }

    /// <summary>
    /// A kind of room of a game: room type and seat count.
    /// </summary>
    public class GameRoomType
    {
        public int room_type;
        public int site_count;
    }

    public enum ROOM_TYPE
    {
        CHAIPSHIP = 4,
        FRIENDTABLE = 5,
    }

    public enum room_type
    {
        Normal = 0,
        Match = 4,
        Friend = 5,
    }

    /// <summary>
    /// The rooms of the games, kept by game id.
    /// </summary>
    public class GameRoomList
    {
        public static bool show_online_count = false;
        private static List<GameRoom> rooms = new List<GameRoom>();
        private static Dictionary<string, int> indexes = new Dictionary<string, int>();    // each room's own index, kept as its game's list is loaded again
        private static string game_server_ip = string.Empty;

        /// <summary>
        /// roomlist holds one room a line (or ';'): "roomid,name,room_type,site_count,min_input,grade,taifei" and, for a
        /// match room, ",match_award_type,match_award_max,match_join_cost"; the rooms of gameid are replaced by them.
        /// </summary>
        public static void InitRoomList(string roomlist, string gameid)
        {
            rooms.RemoveAll(r => r.gameid == gameid);
            if (string.IsNullOrEmpty(roomlist))
                return;
            foreach (string line in roomlist.Split(new char[] { '\n', ';' }, System.StringSplitOptions.RemoveEmptyEntries))
            {
                string[] c = line.Trim().Split(',');
                int id;
                if (c.Length < 4 || !int.TryParse(c[0], out id))
                    continue;
                GameRoom room = new GameRoom();
                room.room_id = id;
                room.gameid = gameid;
                room.room_name = c[1];
                room.room_Type = ToInt(c, 2);
                room.site_count = ToInt(c, 3);
                room.min_input_value = ToInt(c, 4);
                room.room_grade = ToInt(c, 5);
                room.taifei = ToInt(c, 6);
                room.match_award_type = ToInt(c, 7);
                room.match_award_max = ToInt(c, 8);
                room.match_join_cost = ToInt(c, 9);
                AddRoom(room);
            }
        }

        private static int ToInt(string[] c, int i)
        {
            int v;
            return c.Length > i && int.TryParse(c[i], out v) ? v : 0;
        }

        public static void AddRoom(GameRoom room)
        {
            GameRoom old = GetRoomById(room.gameid, room.room_id);
            if (old != null)
                rooms.Remove(old);
            if (!indexes.TryGetValue(room.gameid + "," + room.room_id, out room.index))
                indexes[room.gameid + "," + room.room_id] = room.index = indexes.Count;
            rooms.Add(room);
        }

        public static void InitGameServerIp(string iplist)
        {
            game_server_ip = iplist ?? string.Empty;
        }

        public static GameRoom GetRoomById(string gameid, int roomid)
        {
            return rooms.Find(r => r.gameid == gameid && r.room_id == roomid);
        }

        public static GameRoom GetRoomById(int roomid)
        {
            return rooms.Find(r => r.room_id == roomid);
        }

        public static GameRoom GetRoomByIndex(int index)
        {
            return rooms.Find(r => r.index == index);
        }

        /// <summary>
        /// Rooms of the current game with that room type and seat count.
        /// </summary>
        public static List<GameRoom> GetGameRoomList(int roomtype, int sitecount)
        {
            return rooms.FindAll(r => r.gameid == GlobalVar.GAME_ID && r.room_Type == roomtype && r.site_count == sitecount);
        }

        public static List<GameRoom> GetGameRoomList(string gameid, int roomtype)
        {
            return rooms.FindAll(r => r.gameid == gameid && r.room_Type == roomtype);
        }

        /// <summary>
        /// The room types and seat counts of the current game's rooms, each once, in list order.
        /// </summary>
        public static List<GameRoomType> GetRoomTypeList()
        {
            List<GameRoomType> list = new List<GameRoomType>();
            foreach (GameRoom r in rooms)
            {
                if (r.gameid == GlobalVar.GAME_ID && !list.Exists(x => x.room_type == r.room_Type && x.site_count == r.site_count))
                    list.Add(new GameRoomType { room_type = r.room_Type, site_count = r.site_count });
            }
            return list;
        }

        /// <summary>
        /// The room of that type whose minimum stake the user can pay, the highest such; 0 if none.
        /// </summary>
        public static int GetRecommendRoomId(string gameid, int roomtype)
        {
            int money = GameClient.GetMyCurMoney();
            GameRoom best = null;
            foreach (GameRoom r in GetGameRoomList(gameid, roomtype))
            {
                if (r.min_input_value <= money && (best == null || r.min_input_value > best.min_input_value))
                    best = r;
            }
            return best != null ? best.room_id : 0;
        }
    }
}
