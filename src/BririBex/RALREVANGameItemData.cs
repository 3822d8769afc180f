/*
 * Data holder for one game entry; all fields are strings that start empty, so numeric-looking
 * values such as gameswitch_grade_limit and gameswitch_vipgrade_limit have to be parsed before
 * they are compared, and the per-platform addresses are plain text.
 */
namespace BririBex
{
    /// <summary>
    /// One game of the lobby's game list, a row of the game list config.
    /// </summary>
    public class RALREVANGameItemData
    {
        public string game_type = string.Empty;
        public string game_icon = string.Empty;
        public string button_color = string.Empty;
        public string game_state = string.Empty;
        public string ui_pos = string.Empty;
        public string game_csv = string.Empty;
        public string game_name = string.Empty;
        public string game_titel = string.Empty;
        public string bk_name = string.Empty;
        public string ConfigListId = string.Empty;
        public string Md5Id = string.Empty;
        public string IOS_Address = string.Empty;
        public string ANDROID_Address = string.Empty;
        public string WINDOWS_Address = string.Empty;
        public string gameswitch_grade_limit = string.Empty;
        public string gameswitch_vipgrade_limit = string.Empty;
        public string resParentPoint = string.Empty;
        public string Tips = string.Empty;
    }
}
