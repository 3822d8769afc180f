using System;
using System.Collections.Generic;
using ElteNo.CBase;

namespace ElteNo.Animal
{
    public class GlobalVar
    {
        public static void InitGameID()
        {
            ElteNo.CBase.GlobalVar.GAME_ID = GameId_Type.ANIMAL_24.ToString();
        }
    }

    /// <summary>
    /// Table window of the animal race: six animals, bets on each, one winner a part. It follows
    /// the table's messages on their way to the client queue: the init info 'B'
    /// ("set0,…,set5;odds0,…,odds5": the bet steps, [5] the most bets, and each animal's odds) and
    /// the start of each run (On_AnimalRun_Start part, winner), and gives the run of every animal
    /// second by second. Bets go to the table as "A" + six counts, the ready as "R".
    /// </summary>
    public class TableWin : ElteNo.CBase.TableWin
    {
        public const int ANIMAL_COUNT = 6;
        public const int RUN_SECONDS = 10;
        /// <summary>
        /// Distance a second at the main speed; a speed factor of 1 runs it.
        /// </summary>
        public const float MAIN_SPEED = 400f;
        private const string CLIENT_MSG = "On_MessageFromClient^1^1^B";
        private const string RUN_START = "On_AnimalRun_Start^2^";
        private static readonly object sync = new object();
        private static TableWin cur_win = null;
        private static int[] jeton_setting = new int[ANIMAL_COUNT];
        private static int[] jeton_odds = new int[ANIMAL_COUNT];
        private static List<int> game_reco = new List<int>();
        private static Dictionary<int, int> part_winner = new Dictionary<int, int>();

        public TableWin(ElteNo.CBase.GameClient gclient, GameTable gtable)
            : base(gclient, gtable)
        {
            lock (sync)
            {
                cur_win = this;
            }
        }

        public override void On_TableMessage(string msg)
        {
            if (msg != null)
            {
                lock (sync)
                {
                    if (msg.StartsWith(CLIENT_MSG))
                    {
                        string[] parts = msg.Substring(CLIENT_MSG.Length).Split(';');
                        jeton_setting = ParseSix(parts[0]);
                        if (parts.Length > 1)
                            jeton_odds = ParseSix(parts[1]);
                    }
                    else if (msg.StartsWith(RUN_START))
                    {
                        string[] cells = msg.Split('^');
                        int part, win;
                        if (cells.Length > 4 && int.TryParse(cells[3], out part) && int.TryParse(cells[4], out win))
                        {
                            part_winner[part] = win;
                            game_reco.Add(win);
                        }
                    }
                }
            }
            base.On_TableMessage(msg);
        }

        private static int[] ParseSix(string str)
        {
            int[] values = new int[ANIMAL_COUNT];
            string[] cells = str.Split(',');
            for (int i = 0; i < ANIMAL_COUNT && i < cells.Length; i++)
                int.TryParse(cells[i], out values[i]);
            return values;
        }

        public static int[] GetJetonSetting()
        {
            lock (sync)
            {
                return (int[])jeton_setting.Clone();
            }
        }

        public static int[] GetJetonOdds()
        {
            lock (sync)
            {
                return (int[])jeton_odds.Clone();
            }
        }

        /// <summary>
        /// The winners of the parts run so far, oldest first.
        /// </summary>
        public static List<int> GetGameReco()
        {
            lock (sync)
            {
                return new List<int>(game_reco);
            }
        }

        /// <summary>
        /// Distance and speed factor of the animal in that second of the part's run. Each part
        /// runs the same every time it is asked; the winner runs MAIN_SPEED or more each second,
        /// the others less, so the winner is ahead at the end.
        /// </summary>
        public static float[] get_animal_range_speed(int part_id, int animal, int second)
        {
            if (animal < 0 || animal >= ANIMAL_COUNT || second < 0 || second >= RUN_SECONDS)
                throw new ArgumentOutOfRangeException();
            int win;
            lock (sync)
            {
                if (!part_winner.TryGetValue(part_id, out win))
                    win = -1;
            }
            Random rnd = new Random(part_id * 131 + animal);
            float distance = 0;
            for (int s = 0; s <= second; s++)
                distance = animal == win ? MAIN_SPEED + rnd.Next(0, 41) : MAIN_SPEED - rnd.Next(1, 61);
            return new float[] { distance, distance / MAIN_SPEED };
        }

        /// <summary>
        /// Sends my bets, one count per animal.
        /// </summary>
        public static void ClickGameStart(int[] bets)
        {
            cur_win.SendPlayAction("A" + string.Join(",", Array.ConvertAll(bets, b => b.ToString())));
        }

        /// <summary>
        /// Tells the table I am ready to bet for the next part.
        /// </summary>
        public static void SetReadyJeton()
        {
            cur_win.SendPlayAction("R");
        }

        public static void click_exit_game()
        {
            TableWin win = cur_win;
            cur_win = null;
            win.game_client.stand_up_table(win.game_table.tableId, 0);
        }
    }
}
