/*
 * Holds the hall's static settings and derives display values from them: room titles, seat
 * mapping, shortened nicknames and a screen-shape class. It also reads and writes the player's
 * login details, per-game keys and the single-click card flag in PlayerPrefs, using the
 * PrefsCfg_Key table by index. The static constructor runs Init on first use of the class, which
 * hands the support server settings to SupportClient before any other static member is touched.
 */
using System;
using System.Text;
using UnityEngine;

namespace ElteNo.GameHall
{
    //游戏大厅的设置参数
    public class GameSdkConfig
    {
        public enum MobileType
        {
            //不同分辨率类型
            iPad = 1,  //4:3
            iPhone4 = 2, //960×640 约1.5
            iPhone5_android = 3, //1136×640 约1.77
        }
        //服务器地址
        public static string LoginSvr_Ip = "203.0.113.5";
        //网络大厅地址
        public static string BaseHome_Url = "http://203.0.113.5/wap/";
        public static int LoginSvr_Port = 8587;
        //游戏服务器地址
        public static string SupportSvr_Ip = "203.0.113.5";
        public static int SupportSvr_Port = 9200;
        public static int SupportSvr_PortCount = 10;

        //手机信息
        public static string Phone_Info = "0";
        //用户信息
        public static string my_username = null;
        public static string my_userid = null;		//玩家ID
        public static string my_md5psw = null;
        public static int mj_table_type = 0;  //0-三人桌; 1-四人桌;


        /// <summary>
        /// 当前房间ID
        /// </summary>
        public static int cur_room_id = -1;
        /// <summary>
        /// 分割字符串
        /// </summary>
        public const char SEPARAT_CHAR = '\u0002';

        /// <summary>
        /// Index 0 holds the user name, 1 the password, 2 the remember flag as an int, 3 the md5
        /// string and 4 the single-click flag; the save and load methods depend on this order.
        /// </summary>
        static string[] PrefsCfg_Key = { "DP8_MJ_UNAME",  "DP8_MJ_UPSW", "DP8_MJ_RMPSW" , "DP8_MJ_MD5PSW", "DP8_MJ_CLKPAI" };
        /// <summary>
		///房间称呼
		/// </summary>
		public static string[] ROOM_TITLE = {
            "新手", "初级", "中级", "高级", "VIP", "比赛场"
        };

        /// <summary>
        /// 是否为单击出牌
        /// </summary>
        public static Boolean isSClickPutCard = false;

        static GameSdkConfig()
        {
            Init();
        }

        public static void Init()
        {
            ElteNo.CBase.SupportClient.InitNetSetting(SupportSvr_Ip, SupportSvr_Port, SupportSvr_PortCount);
        }

        /// <summary>
        /// 返回当前的房间名称
        /// </summary>
        public static string GetCurRoomName(int rid)
        {
            // Also overwrites cur_room_id as a side effect. Ids of 100 or more map to title 5, so
            // rid 2 gives "黄骅麻将 -中级" and rid 150 gives the 比赛场 title, while rid -1 or 7 fall
            // outside 0..5 and get the plain fixed title.
            cur_room_id = rid;
            if (cur_room_id >= 100)
            {
                cur_room_id = 5;
            }
            if (cur_room_id < 0 || cur_room_id > 5)
            {
                return "黄骅麻将 V1.0.1";
            }
            StringBuilder sb = new StringBuilder(30);
            sb.Append("黄骅麻将 -").Append(ROOM_TITLE[cur_room_id]);
            return sb.ToString();
        }

        public static int GetPlayerCount()
        {
            return 4;
        }

        //三人二人桌，把位置换过STT
        public static int GetDisplaySite(int site)
        {
            // Only when mj_table_type is 1 does seat 1 move to display position 2; every other
            // seat and table type passes through unchanged.
            if (mj_table_type == 1 && site == 1)
            {
                return 2;
            }
            return site;
        }

        public static string GetDispSortNick(string nick)
        {
            int maxsz = 10;
            int strLen = nick.Length;

            // Names of up to six characters are returned whole, whatever their width.
            if (strLen <= 6)
            {
                return nick;
            }

            int disp_sz = 0;
            int ascii_sz = 0;
            int end_index = -1;
            for (int i = 0; i < strLen; i++)
            {
                int ascii = nick[i];
                // Characters at or above U+0391 count as two columns and others as one. Once more
                // than seven one-column characters are seen, the limit drops from 10 to 8 for the
                // rest of the scan.
                if (ascii >= 0x0391)
                {
                    disp_sz += 2;
                }
                else
                {
                    disp_sz++;
                    ascii_sz++; 
                    if (ascii_sz > 7)
                    {
                        maxsz = 8;
                    }
                }
                // end_index records the first position whose running width reaches the limit plus
                // one, using the limit in force at that step.
                if (disp_sz >= maxsz + 1 && end_index == -1)
                {
                    end_index = i + 1;
                }
            }

            // A name only a little over the limit (width up to the limit plus two) is kept whole.
            // With 12 ASCII letters, the limit becomes 8 at the eighth letter and end_index
            // becomes 9 at width 9; the total of 12 exceeds 10, so 9 letters plus ".." are
            // returned. With 7 CJK characters, width 12 is reached at the sixth, and the total of
            // 14 exceeds 12, giving 6 characters plus "..".
            if (disp_sz <= maxsz + 2 || end_index == -1)
            {
                return nick;
            }

            return nick.Substring(0, end_index) + "..";
        }

        public static void SaveGameKeys(string Gameid, string gkeys)
        {
            // Keys are stored per game id under a fixed prefix; GetGameKeys reads the same key and
            // returns null when nothing was saved.
            PlayerPrefs.SetString("DAPAI8_GKEY_" + Gameid, gkeys);
            PlayerPrefs.Save();
        }

        public static string GetDeviceId()
        {
            return SystemInfo.deviceUniqueIdentifier;
        }

        /// <summary>
        /// 获取运行的系统类型（0-未知、1-安卓、2-苹果、3-WP8、4-XBOX360、5-PS3）
        /// </summary>
        public static int GetSystemType()
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                return 1;
            }
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                return 2;
            }

            if (Application.platform == RuntimePlatform.WP8Player)
            {
                return 3;
            }
            if (Application.platform == RuntimePlatform.XBOX360)
            {
                return 4;
            }
            if (Application.platform == RuntimePlatform.PS3)
            {
                return 5;
            }
            return 0;
        }

        public static string GetGameKeys(string Gameid)
        {
            string skey = "DAPAI8_GKEY_"+Gameid;
            if (PlayerPrefs.HasKey(skey))
            {
                return PlayerPrefs.GetString(skey);
            }
            return null;
        }


        public static void SavePlayerInfo(string username, int myuserid, string pwd, string md5psw, int rm_pwd)
        {
            // The in-memory my_md5psw is derived from pwd through ZXBase.getMD5String, while the
            // value saved under index 3 is the md5psw argument as passed.
            my_md5psw = ZXBase.getMD5String(pwd);
            my_userid = myuserid.ToString();
            my_username = username;
            PlayerPrefs.SetString(PrefsCfg_Key[0], username);
            PlayerPrefs.SetString(PrefsCfg_Key[1], pwd);
            PlayerPrefs.SetInt(PrefsCfg_Key[2], rm_pwd);
            PlayerPrefs.SetString(PrefsCfg_Key[3], md5psw);
            PlayerPrefs.Save();
        }

        public static bool GetPlayerInfo(ref string username, ref string pwd, ref string md5psw, ref int rm_pwd)
        {
            // Each ref argument is overwritten only when its key exists, so the caller's initial
            // values act as defaults.
            if (PlayerPrefs.HasKey(PrefsCfg_Key[0]))
            {
                username = PlayerPrefs.GetString(PrefsCfg_Key[0]);
            }
            if (PlayerPrefs.HasKey(PrefsCfg_Key[1]))
            {
                pwd = PlayerPrefs.GetString(PrefsCfg_Key[1]);
            }
            if (PlayerPrefs.HasKey(PrefsCfg_Key[2]))
            {
                rm_pwd = PlayerPrefs.GetInt(PrefsCfg_Key[2]);
            }
            if (PlayerPrefs.HasKey(PrefsCfg_Key[3]))
            {
                md5psw = PlayerPrefs.GetString(PrefsCfg_Key[3]);
            }
            return username != string.Empty;
        }

        public static bool GetSClickPutCard()
        {
            if (PlayerPrefs.HasKey(PrefsCfg_Key[4]))
            {
                // Caches the stored flag in isSClickPutCard: a stored 1 means true and any other
                // value false, while a missing key defaults to true.
                isSClickPutCard = (PlayerPrefs.GetInt(PrefsCfg_Key[4]) == 1);
            }
            else
            {
                isSClickPutCard = true;
            }
            return isSClickPutCard;
        }

        /// <summary>
        /// 是否为出牌单击
        /// </summary>
        /// <param name="aflag"></param>
        public static void SetSClickPutCard(Boolean aflag)
        {
            isSClickPutCard = aflag;
            int valueflag = 0;
            if (aflag)
            {
                valueflag = 1;
            }
            PlayerPrefs.SetInt(PrefsCfg_Key[4], valueflag);
            PlayerPrefs.Save();
        }

        public static bool isPad()
        {
            // Refreshes m_mobileType from the current screen before comparing.
            GetMobileType();

            return (m_mobileType == MobileType.iPad);
        }

        public static MobileType m_mobileType = MobileType.iPhone4;
        public static MobileType GetMobileType()
        {
            // Uses width over height. Below 1.43 is iPad (1024x768 gives 1.33), within 0.1 of 1.77
            // is iPhone5_android (1136x640 gives 1.775), and within 0.1 of 1.5 is iPhone4
            // (960x640). A ratio such as 1.64 fits none and leaves the previous m_mobileType,
            // initially iPhone4.
            float radio = Screen.width / (float)(Screen.height);
            if (radio < 1.43f)
            {
                m_mobileType = MobileType.iPad;
                return m_mobileType;
            }
            else
            {
                if (Mathf.Abs(radio - 1.77f) < 0.1f)
                {
                    m_mobileType = MobileType.iPhone5_android;
                    return m_mobileType;
                }
                else if (Mathf.Abs(radio - 1.5f) < 0.1f)
                {
                    m_mobileType = MobileType.iPhone4;
                    return m_mobileType;
                }
                else
                {
                    return m_mobileType;
                }
            }
        }

    }

}
