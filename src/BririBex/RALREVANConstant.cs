/*
 * Gathers values shared across the program: reference screen sizes, fonts and depth layers, game
 * id strings, tile counts and spacing, payment codes and string keys. Members declared const are
 * fixed at compile time and copied into every place that uses them, so changing one needs those
 * callers rebuilt. The static fields and arrays are ordinary mutable storage that any code can
 * reassign or edit at runtime.
 */
using System;
using UnityEngine;

namespace BririBex
{
    public static class RALREVANConstant
    {
        /// <summary>
        /// 云vipdata的最高等级
        /// </summary>
        public const int VIP_GRADE_MAX = 7;


        public const int NOTES_PER_LINE = 64;
        public const int MAX_CHAT_INPUT_BYTE_LENGTH = 60;

        /// <summary>
        /// 屏幕标准宽比高为4：3
        /// </summary>
        public const float STANDARD_WIDTH = 1024.0f;
        /// <summary>
        /// SCREEN_STANDARD below stores the float result of 1024 / 768 as a literal, so it does not
        /// follow if either size changes.
        /// </summary>
        public const float STANDARD_HEIGHT = 768.0f;


        /// <summary>
        /// 全屏ui为16比9
        /// </summary>
        public const float FULL_SCREEN_WIDTH = 1280.0f;
        /// <summary>
        /// 1280 / 720 = 1.7778, which is 16 / 9.
        /// </summary>
        public const float FULL_SCREEN_HEIGHT = 720.0f;

        /// <summary>
        /// 字体相关
        /// </summary>
        public const float LINE_HEIGHT = 16.0f;
        public const int FONT_BIG = 17;
        public const int FONT_SMALL = 14;

        public const int MAX_ROOM_NAME_LENGTH = 66;
        public const int MAX_NAME_LENGTH = 66;
        public const int MAX_IP_LENGTH = 32;

	    /// <summary>
        /// 资源修订版本，用于删除强制提示下载
        /// </summary>
        public const uint RESOURCE_VERSION = 0;
        public const int NAME_DEP = 200;

        /// <summary>
        /// The four menu depths descend from -10 through -200 and -700 to -900, while NAME_DEP
        /// above is positive at 200.
        /// </summary>
        public const int FIRSTMENU_DEP = -10;
        public const int SECONDMENU_DEP = -200;
        public const int THIRDMENU_DEP = -700;
        public const int TOPMENU_DEP = -900;
        /// <summary>
        /// A static readonly field rather than a const because C# allows const only for primitive,
        /// enum and string types; the three-argument Color constructor sets alpha to 1, giving
        /// opaque black.
        /// </summary>
        public static readonly Color ClearColor = new Color(0, 0, 0);
        /// <summary>
        /// 标准的宽高比
        /// </summary>
        public const float SCREEN_STANDARD = 1.3333334f;

        /// <summary>
        /// 标准的宽度与背景宽高比
        /// </summary>
        public const float SCREEN_RATIO = 0.26666662f;

        /// <summary>
        /// 在正交模式下，屏幕的高度为768，取屏幕的高度平衡点
        /// </summary>
        public const float SCREEN_OFFSET = 768.0f;

        public const bool AUTO = false;
        public const string QUALITY_KEY = "quality";
        /// <summary>
        /// RALREVANEntry.Init reads this key with PlayerPrefs.GetInt and uses 60 when nothing is
        /// stored, so renaming the key string makes a previously saved rate ignored.
        /// </summary>
        public const string TARGET_FRAME_RATE = "targetframerate";
        public const int MEMORY_LIMIT = 600;

        /// <summary>
        /// Five names in a public static array that is not readonly, so any code can swap the array
        /// or replace its entries at runtime.
        /// </summary>
        public static string[] PrefsCfg_Key = { "DAPAI8_MJ_UNAME", "DAPAI8_MJ_UPSW", "DAPAI8_MJ_RMPSW", "DAPAI8_MJ_GID", "DAPAI8_MJ_CLKPAI" };

        /// <summary>
        /// MJGAME_NAME has two entries (indexes 0 to 1), MJROOM_NAME six (0 to 5) and MJPOSITON
        /// four (0 to 3); an index past these throws IndexOutOfRangeException.
        /// </summary>
        public static string[] MJGAME_NAME = { "四人麻将", "二人麻将" };

        public static string[] MJROOM_NAME = { "新手", "初级", "中级", "高级", "VIP", "比赛场" };

        public static string[] MJPOSITON = { "北", "东", "南", "西" };

        /// <summary>
        /// Starts equal to GAMEID_HHMJ but is a mutable static, so it cannot be a switch case label
        /// and may differ from that constant after any assignment.
        /// </summary>
        public static string DEFAULTGAMEID = "hhmj";
        public const string GAMEID_HHMJ = "hhmj";
	    /// <summary>
	    /// The game ids, constant so that a switch can name them.
	    /// </summary>
	    public const string GAMEID_LRMJ    = "lrmj";
	    public const string GAMEID_MCMJ    = "mcmj";
	    public const string GAMEID_YSMJ    = "ysmj";
	    public const string GAMEID_TDHMJ    = "tdhmj";
        public const string GAMEID_JZD   = "jzd";
        public const string GAMEID_JZDFOUR  = "jzdfour";
        public const string GAMEID_JZDFIVE  = "jzdfive";
        public const string GAMEID_DDZ   = "ddz";
        public const string GAMEID_WANGSAN   = "wangsan";
        public const string GAMEID_HXMJ    = "hxmj";
	    public const string GAMEID_NDGMJ    = "ndgmj";
	    public const string GAMEID_ZJMJ = "zjmj";

        /// <summary>
        /// The counts and distances from here on are static, not const, so they are read at
        /// whatever value they currently hold.
        /// </summary>
        public static int MAXCOUNT = 14;
        public static int HORIZONTAL = 9;
        public static int VERTICAL = 6;
        public static int EVERY_DOWN = 3;
        public static float DISTANCEFACTOR = 0.97f;
        /// <summary>
        /// The four KOUPAI distances are n × 0.72: one 0.72, two 1.44, three 2.16, four 2.88.
        /// </summary>
        public static float KOUPAIFOUR_DISTANCE = 2.88f;
        public static float KOUPAITHREE_DISTANCE = 2.16f;
        public static float KOUPAITWO_DISTANCE = 1.44f;
        public static float KOUPAIONE_DISTANCE = 0.72f;
        public static string KOUPAIDATA = "99";
        /// <summary>
        /// The plain distances grow by 0.7 per step: one 1.1, two 1.8, three 2.5, four 3.2.
        /// </summary>
        public static float THREE_DISTANCE = 2.5f;
        public static float FOUR_DISTANCE = 3.2f;
        public static float TWO_DISTANCE = 1.8f;
        public static float ONE_DISTANCE = 1.1f;
        public static int MAX_FOUR_MJ_COUNT = 136;
        public static int MAX_TWO_MJ_COUNT = 64;
        public static int SHARE_LIMIT = 40;        

        public static bool isBreakPoint = false;
        public static int baseThumbSize = 300;
        public static int baseSize = 1024;
        public static string UP_Assets = "Assets Manager Update";
	
	    /// <summary>
	    /// The CZ_ groups reuse numbers: CZ_TYPECZ equals CZ_YIBAO at 0 and CZ_TYPEGETORDER equals
	    /// CZ_QE at 2, so a value alone does not tell which group it came from.
	    /// </summary>
	    public const int CZ_YIBAO = 0;
        public const int CZ_BABA = 1;
        public const int CZ_QE = 2;

        /// <summary>
        /// Each _YH code is its base code plus 99: BABA 1 becomes 100, QE 2 becomes 101.
        /// </summary>
        public const int CZ_BABA_YH = 100;
        public const int CZ_QE_YH = 101;

        //天行充值标识
        public const int CZ_TIANXING = 11;

        /*充值类型1:实体卡 2:手机充值 3:支付宝 4:充值卡充值*/

	    /// <summary>
	    /// 获取充值的订单
	    /// </summary>
	    public const int CZ_TYPEGETORDER = 2;
        /// <summary>
        /// 扫码订单回调
        /// </summary>
	    public const int CZ_TYPEGETQRCODEPAYORDER = 8;

        /// <summary>
        /// 充值播报类型
        /// </summary>
        public const int CZ_TYPECZ = 0;

        /// <summary>
        /// 中途取消
        /// </summary>
        public const int CZ_TYPE_FAIL_CANCER = 4;

        /// <summary>
        /// 更新时间记录，目前没有处理
        /// </summary>
        public const string IncrementallyUpdate_Download_Failed_Time = "Incrementally Update Download Time";
        public const string IncrementallyUpdate_Merge_Failed_Time = "Incrementally Update Merge Time";
        public const string IncrementallyUpdate_Merge_Install_Failed_Time = "Incrementally Update Merge Install Time";
        public const string IncrementallyUpdate_Install_Failed_Time = "Incrementally Update Install Time";
        public const string Update_Version_Debug = "Update Version Debug";

        public const string Countly_Server = "Countly Server";
        public const string Countly_Key = "Countly Key";
        public const string IS_NEW_PLAYER_FOR_ANIMALRUN = "AnimalRun new player";

        /// <summary>
        /// 重连次数
        /// </summary>
        public const int RECONNECT_COUNT = 1;
        /// <summary>
        /// 进度条的加载时间
        /// </summary>
        public const int UILOADING_TIME_LENGTH = 30;
        /// <summary>
        /// 超时
        /// </summary>
        public const float DOWNLOADTIMEOUT = 20;

        //好友房取最近的数据
        public const string LAST_FRIEND_TABLE_TYPE = "last friend table type";
        public const string LAST_FRIEND_TABLE_MODE = "last friend table mode";
        public const string LAST_FRIEND_TABLE_DI = "last friend table di";

        public const string LAST_FRIEND_PLAY_WAY = "last friend table play way";

        public const string FRIEND_TABLE_LIST = "frined table list";
        public const string isUpdateBIGVersion= "Big Version need friend table update";

        //好友房俱乐部缓存
        public const string LOCALCLUBLIST = "local club list";

        //上次签到时间
        public const string LASTPOPSIGNTIME = "last pop sign time";

	    //登录时，是否显示滚动图
        public const string LOGIN_MODE = "Login mode";
        //登录后进大厅
        public const string LOGIN_TO_HALL = "login to hall";
        //直接进二人房
        public const string LOGIN_TO_FRIENDHALL = "login to friend hall";

        //是否显示回放余罗 "playback newplayer guide";
        public const string PLAYBACK_NEWPLAYER_GUIDE = "playback newplayer guide";

        //回放
        public const string REPLAYCODE = "replay code";


        //记录当前的roomid
        public const string COPYROOMID = "copy room id";

        public const string LASTGAMETYPE = "lastjoingametype";


        public const string RENZHENG = "ren zheng";
    }
}
