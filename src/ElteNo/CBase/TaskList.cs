using System.Collections.Generic;

namespace ElteNo.CBase
{
    /// <summary>
    /// The user's tasks, by list kind. The server sends them before it answers GETTASKLIST:
    /// "Svr_TaskList^kind" empties a list, then one "Svr_Task" line a task.
    /// </summary>
    public class TaskList
    {
        private static Dictionary<int, List<TaskItem>> lists = new Dictionary<int, List<TaskItem>>();

        public static List<TaskItem> GetTaskList(int kind)
        {
            lock (lists)
            {
                List<TaskItem> l;
                return lists.TryGetValue(kind, out l) ? new List<TaskItem>(l) : new List<TaskItem>();
            }
        }

        public static void ClearTaskList(string[] c)
        {
            lock (lists)
                lists[N(c, 0)] = new List<TaskItem>();
        }

        /// <summary>
        /// "Svr_Task": kind^task_id^task_type^task_state^cur_value^max_value^ex_time^room_id^goods_id^shop_id^
        /// task_icon_id^task_icon_vesion^gameid^task_title; a task id already listed is replaced.
        /// </summary>
        public static void SetTask(string[] c)
        {
            TaskItem t = new TaskItem();
            t.task_id = N(c, 1);
            t.task_type = N(c, 2);
            t.task_state = N(c, 3);
            t.cur_value = N(c, 4);
            t.max_value = N(c, 5);
            t.ex_time = N(c, 6);
            t.room_id = N(c, 7);
            t.goods_id = N(c, 8);
            t.shop_id = N(c, 9);
            t.task_icon_id = N(c, 10);
            t.task_icon_vesion = N(c, 11);
            t.gameid = c.Length > 15 ? c[15] : string.Empty;
            t.task_title = c.Length > 16 ? c[16] : string.Empty;
            lock (lists)
            {
                List<TaskItem> l;
                if (!lists.TryGetValue(N(c, 0), out l))
                    lists[N(c, 0)] = l = new List<TaskItem>();
                int i = l.FindIndex(x => x.task_id == t.task_id);
                if (i >= 0)
                    l[i] = t;
                else
                    l.Add(t);
            }
        }

        private static int N(string[] c, int i) { int v; return c.Length > 3 + i && int.TryParse(c[3 + i], out v) ? v : 0; }
    }

    /// <summary>
    /// One task: its kind (0 goods scan, 1 item, 2 code, 3 game count, 4 red-packet match count), state,
    /// progress, the seconds left and where it leads.
    /// </summary>
    public class TaskItem
    {
        public int task_id;
        public int task_type;
        public int task_state;
        public string task_title = string.Empty;
        public int cur_value;
        public int max_value;
        public int ex_time;
        public string gameid = string.Empty;
        public int room_id;
        public int goods_id;
        public int shop_id;
        public int task_icon_id;
        public int task_icon_vesion;
    }
}
