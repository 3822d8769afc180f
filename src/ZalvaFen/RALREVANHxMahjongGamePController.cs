/*
 * Extends the game proxy for this variant with a play-way flag, parsing of the seating message and
 * a per-user auto-play setting. InitPosition sets the tile count, banker, local seat and banker
 * proxy data from one comma-separated message, and LocalAutoPlay keeps its value in PlayerPrefs.
 */
using System;

using BririBex;
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;


namespace ZalvaFen
{
    public class RALREVANHxMahjongGamePController : ZalvaFenGamePController
    {
        public bool IsZiMoFanDi
        {
            get
            {
                // True exactly when IsHavPlayWay(7) is true.
                if (IsHavPlayWay(7))
                {
                    return true;
                }

                return false;
            }
        }

        public override void InitPosition(string msg)
        {
            _isWaiting = false;
            SendNotification("GameMenuMediatorshow waiting", false);

            // Starts from MAX_FOUR_MJ_COUNT, subtracts NoHasFengCount, then MAXCOUNT - 1 tiles for
            // each of four seats, then one more.
            _count = RALREVANConstant.MAX_FOUR_MJ_COUNT - NoHasFengCount - (RALREVANConstant.MAXCOUNT - 1) * 4 - 1;

            // The first character is dropped before splitting; fields [0]..[26] must be present
            // and [27] is optional.
            var splites = msg.Substring(1).Split(',');
            int num = Convert.ToInt32(splites[0]);
            int banker = Convert.ToInt32(splites[1]);
            int bankerCount = Convert.ToInt32(splites[2]);
            _banker = (RALREVANPlayerSite)banker;
            _bankerCount = bankerCount;
            var left = splites[3];
            var opp = splites[4];
            var right = splites[5];
            var my = splites[6];

            // _mySite becomes the index whose MJPOSITON entry equals field [3]. If none matches it
            // keeps its old value; if several match, the last one wins.
            for (int i = 0; i < 4; i++)
            {
                if (RALREVANConstant.MJPOSITON[i].Equals(left))
                {
                    _mySite = (RALREVANPlayerSite)i;
                }
            }

            SendNotification("DeskMediatorupdate position");

            RALREVANBankerPController bproxy = Facade.RetrieveProxy("BankerProxy") as RALREVANBankerPController;
            bproxy.SelectState.Clear();
            // Select states come from [7]..[10] and banker infos from four fields each in
            // [11]..[26], both in the order MySite, Right, Opposite, Left.
            bproxy.AddSelectState(RALREVANPlayerSite.MySite, splites[7]);
            bproxy.AddSelectState(RALREVANPlayerSite.Right, splites[8]);
            bproxy.AddSelectState(RALREVANPlayerSite.Opposite, splites[9]);
            bproxy.AddSelectState(RALREVANPlayerSite.Left, splites[10]);

            bproxy.AddBankerInfo(new RALREVANBankerInfo(RALREVANPlayerSite.MySite, splites[11], splites[12], splites[13], splites[14]));
            bproxy.AddBankerInfo(new RALREVANBankerInfo(RALREVANPlayerSite.Right, splites[15], splites[16], splites[17], splites[18]));
            bproxy.AddBankerInfo(new RALREVANBankerInfo(RALREVANPlayerSite.Opposite, splites[19], splites[20], splites[21], splites[22]));
            bproxy.AddBankerInfo(new RALREVANBankerInfo(RALREVANPlayerSite.Left, splites[23], splites[24], splites[25], splites[26]));
            if (splites.Length > 27 && splites[27] != string.Empty)
            {
                friendTablePaoInfo = Convert.ToInt32(splites[27]);
            }
        }

        public override bool LocalAutoPlay
        {
            get
            {
                bool res = false;
                var usr = pproxy.MyInfo.UserID;
                // Combines a fixed prefix with the user id and URL-escapes the result, giving each
                // user a separate key. A missing key is stored as 0 and reads as false, and any
                // stored value other than 1 also reads as false.
                var key = "haixingmahjong autoplay" + usr;
                key = WWW.EscapeURL(key);
                if (PlayerPrefs.HasKey(key))
                {
                    int val = PlayerPrefs.GetInt(key);
                    res = (val == 1 ? true : false);
                }
                else
                {
                    PlayerPrefs.SetInt(key, 0);
                    res = false;
                }
                return res;
            }
            set
            {
                var usr = pproxy.MyInfo.UserID;
                var key = "haixingmahjong autoplay" + usr;
                key = WWW.EscapeURL(key);
                int v = value ? 1 : 0;
                PlayerPrefs.SetInt(key, v);
                // The setter saves right away, while the getter's default write is not saved
                // explicitly.
                PlayerPrefs.Save();
            }
        }
    }
}
