namespace ElteNo.CBase
{
    /// <summary>
    /// Settings of the table the user plays at. play_time_setting holds the seconds given to each step
    /// (index 15: the reserve time), as the server sends them in "Svr_PlayTimeSetting^v0^v1…".
    /// </summary>
    public class GameBoard
    {
        public static int[] play_time_setting = new int[16];

        public static void SetPlayTimeSetting(string[] c)
        {
            int[] t = new int[c.Length - 3 > 16 ? c.Length - 3 : 16];
            for (int i = 3; i < c.Length; i++)
                int.TryParse(c[i], out t[i - 3]);
            play_time_setting = t;
        }
    }
}
