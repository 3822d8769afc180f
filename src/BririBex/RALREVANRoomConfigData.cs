namespace BririBex
{
    /// <summary>
    /// One room type of a game, a row of the room type config.
    /// </summary>
    public class RALREVANRoomConfigData
    {
        public string gameid = string.Empty;
        public string iconbk = string.Empty;
        public string icon = string.Empty;
        public string btncolor = string.Empty;
        public string ui_pos = string.Empty;
        public string csv_name = string.Empty;
        public string game_name = string.Empty;
        public string game_ticp = string.Empty;
        public string game_titel = string.Empty;
        public string game_BK = string.Empty;
    }
}
