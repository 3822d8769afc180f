/*
 * Game-state proxy for this variant. It reads play-way flags, which change the tile count and
 * another yes/no rule. It parses a comma-separated seat message to set the banker, its own seat,
 * the remaining count and the banker proxy data. It also keeps a per-user auto-play preference in
 * PlayerPrefs. InitPosition sends the position update before it clears and refills the banker
 * proxy's select states.
 */
using System;

using PureMVC.Patterns;
using UnityEngine;
using BririBex;

namespace ZalvaFen
{
    public class RALREVANMengCunMahjongGamePController : ZalvaFenGamePController
    {
        public RALREVANMengCunMahjongGamePController()
            : base()
        {

        }

        /// <summary>
        /// 无红中数量 
        /// </summary>
        public override int NoHasFengCount
        {
            get
            {
                int num = 0;
                // Play way 2 lowers the count used in InitPosition by 28; without it nothing is
                // subtracted.
                if (this.IsHavPlayWay(2))
                {
                    num = 28;
                }
                return num;
            }
        }

        /// <summary>
        /// 自摸翻底
        /// </summary>
        public bool IsZiMoFanDi
        {
            get
            {
                if (this.IsHavPlayWay(15))
                {
                    return true;
                }
                return false;
            }
        }

        public override void InitPosition(string msg)
        {
            _isWaiting = false;
            this.SendNotification("GameMenuMediatorshow waiting", false);
            // The count starts from MAX_FOUR_MJ_COUNT, then subtracts NoHasFengCount, (MAXCOUNT -
            // 1) * 4 and one more. With play way 2 on, the result is 28 lower.
            _count = RALREVANConstant.MAX_FOUR_MJ_COUNT - NoHasFengCount - (RALREVANConstant.MAXCOUNT - 1) * 4 - 1;
            // The first character is dropped and the rest is split on commas. Field 1 is the
            // banker seat and field 2 the banker count. Fields 3 to 6 are seat position strings, 7
            // to 10 select states, and 11 to 26 banker info in groups of four, so at least 27
            // fields are required.
            string[] array = msg.Substring(1).Split(',');

            int j = Convert.ToInt32(array[0]);
            int bankerSite = Convert.ToInt32(array[1]);
            int bankerCount = Convert.ToInt32(array[2]);

            _banker = (RALREVANPlayerSite)(bankerSite);

            _bankerCount = bankerCount;

            string S = array[3];
            string R = array[4];
            string Z = array[5];
            string W = array[6];

            // The own seat is the index whose MJPOSITON entry equals field 3; if none matches,
            // _mySite keeps its prior value.
            for (int i = 0; i < 4; i++)
            {
                if (RALREVANConstant.MJPOSITON[i].Equals(S))
                {
                    _mySite = (RALREVANPlayerSite)i;
                }
            }

            this.SendNotification("DeskMediatorupdate position");

            RALREVANBankerPController bankerPoxy = this.Facade.RetrieveProxy("BankerProxy") as RALREVANBankerPController;
            bankerPoxy.SelectState.Clear();
            /* select states */
            bankerPoxy.AddSelectState(RALREVANPlayerSite.MySite, array[7]);
            bankerPoxy.AddSelectState(RALREVANPlayerSite.Right, array[8]);
            bankerPoxy.AddSelectState(RALREVANPlayerSite.Opposite, array[9]);
            bankerPoxy.AddSelectState(RALREVANPlayerSite.Left, array[10]);
            /* banker info */
            bankerPoxy.AddBankerInfo(new RALREVANBankerInfo(RALREVANPlayerSite.MySite, array[11], array[12], array[13], array[14]));
            bankerPoxy.AddBankerInfo(new RALREVANBankerInfo(RALREVANPlayerSite.Right, array[15], array[16], array[17], array[18]));
            bankerPoxy.AddBankerInfo(new RALREVANBankerInfo(RALREVANPlayerSite.Opposite, array[19], array[20], array[21], array[22]));
            bankerPoxy.AddBankerInfo(new RALREVANBankerInfo(RALREVANPlayerSite.Left, array[23], array[24], array[25], array[26]));

            // Field 27 is optional; when it is absent or empty, friendTablePaoInfo keeps its
            // previous value.
            if (array.Length > 27 && array[27] != string.Empty)
            {
                friendTablePaoInfo = Convert.ToInt32(array[27]);
            }
        }

        /// <summary>
        /// 是否暗杠后自动出牌
        /// </summary>
        public override bool LocalAutoPlay
        {
            get
            {
                bool currentValue = false;
                // The key is per user and URL-escaped. A missing key is written as 0 so later
                // reads find it, but only the setter calls Save.
                string curUserID = pproxy.MyInfo.UserID;
                string key = "mengcunmahjong autoplay" + curUserID;
                key = WWW.EscapeURL(key);
                if (PlayerPrefs.HasKey(key))
                {
                    int num = PlayerPrefs.GetInt(key);
                    currentValue = (num == 1);
                }
                else
                {
                    PlayerPrefs.SetInt(key, 0);
                    currentValue = false;
                }
                return currentValue;
            }
            set
            {
                string curUserID = pproxy.MyInfo.UserID;
                string key = "mengcunmahjong autoplay" + curUserID;
                key = WWW.EscapeURL(key);
                int num = value ? 1 : 0;
                PlayerPrefs.SetInt(key, num);
                PlayerPrefs.Save();
            }
        }
    }
}
