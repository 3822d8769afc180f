/*
 * Game proxy for this variant. It parses the opening seat and banker message, fills the banker
 * proxy's select states and banker info, and stores a per-user auto-play setting in `PlayerPrefs`.
 * `IsZiMoFanDi` reports whether play way 6 is enabled.
 */
using System;
using UnityEngine;
using PureMVC.Interfaces;
using BririBex;

namespace ZalvaFen
{
    public class RALREVANNanDaGangMahjongGamePController : ZalvaFenGamePController
    {

        public bool IsZiMoFanDi
        {
            get
            {
                if (IsHavPlayWay(6))
                    return true;
                return false;
            }
        }

        public override void InitPosition(string msg)
        {
            _isWaiting = false;
            SendNotification("GameMenuMediatorshow waiting", false);

            // `_count` is `MAX_FOUR_MJ_COUNT` minus `NoHasFengCount`, minus (`MAXCOUNT` − 1) × 4,
            // minus 1.
            _count = RALREVANConstant.MAX_FOUR_MJ_COUNT - NoHasFengCount - (RALREVANConstant.MAXCOUNT - 1) * 4 - 1;
            // The first character of `msg` is dropped before the split. Fields 0–2 are parsed;
            // `position`, `uservar`, `usernum` and `userCertificationSex` are read but not used
            // here.
            string[] strs = msg.Substring(1).Split(',');
            int position = System.Convert.ToInt32(strs[0]);
            int banker = System.Convert.ToInt32(strs[1]);
            int bankerCount = System.Convert.ToInt32(strs[2]);
            _banker = (RALREVANPlayerSite)banker;
            _bankerCount = bankerCount;
            string username = strs[3];
            string uservar = strs[4];
            string usernum = strs[5];
            string userCertificationSex = strs[6];
            // `_mySite` stays unchanged if no `MJPOSITON` entry equals field 3. If several entries
            // match, the last match wins.
            for (int i = 0; i < 4; ++i)
            {
                if (RALREVANConstant.MJPOSITON[i].Equals(username))
                {
                    _mySite = (RALREVANPlayerSite)i;
                }
            }
            SendNotification("DeskMediatorupdate position");

            // The "BankerProxy" must be a `RALREVANBankerPController`; otherwise the `as` cast
            // gives null and the next line throws.
            RALREVANBankerPController bankerproxy = Facade.RetrieveProxy("BankerProxy") as RALREVANBankerPController;
            bankerproxy.SelectState.Clear();
            // Fields 7–10 and the four-field groups 11–14, 15–18, 19–22 and 23–26 map to seats in
            // the fixed order MySite, Right, Opposite, Left.
            bankerproxy.AddSelectState(RALREVANPlayerSite.MySite, strs[7]);
            bankerproxy.AddSelectState(RALREVANPlayerSite.Right, strs[8]);
            bankerproxy.AddSelectState(RALREVANPlayerSite.Opposite, strs[9]);
            bankerproxy.AddSelectState(RALREVANPlayerSite.Left, strs[10]);
            bankerproxy.AddBankerInfo(new RALREVANBankerInfo(RALREVANPlayerSite.MySite, strs[11], strs[12], strs[13], strs[14]));
            bankerproxy.AddBankerInfo(new RALREVANBankerInfo(RALREVANPlayerSite.Right, strs[15], strs[16], strs[17], strs[18]));
            bankerproxy.AddBankerInfo(new RALREVANBankerInfo(RALREVANPlayerSite.Opposite, strs[19], strs[20], strs[21], strs[22]));
            bankerproxy.AddBankerInfo(new RALREVANBankerInfo(RALREVANPlayerSite.Left, strs[23], strs[24], strs[25], strs[26]));

            // Field 27 is optional, and `friendTablePaoInfo` keeps its old value when that field
            // is missing or empty.
            if (strs.Length > 27 && strs[27] != string.Empty)
            {
                friendTablePaoInfo = System.Convert.ToInt32(strs[27]);
            }
        }

        public override bool LocalAutoPlay
        {
            get
            {
                bool status = false;
                string uservar = pproxy.MyInfo.UserID;
                // The key joins a fixed prefix with the user ID and URL-escapes the result, so
                // each user has a separate setting. The same key is built in the setter.
                string key = "NanDaGangmahjong autoplay" + uservar;
                key = WWW.EscapeURL(key);
                if (PlayerPrefs.HasKey(key))
                {
                    int value = PlayerPrefs.GetInt(key);
                    status = value == 1;
                }
                else
                {
                    // When the key is missing, the getter writes 0 but does not call `Save`, and
                    // it returns false. Only a stored 1 reads as true.
                    PlayerPrefs.SetInt(key, 0);
                    status = false;
                }
                return status;
            }
            set
            {
                string uservar = pproxy.MyInfo.UserID;
                string key = "NanDaGangmahjong autoplay" + uservar;
                key = WWW.EscapeURL(key);
                int _status = value ? 1 : 0;
                // The setter stores 1 for true and 0 for false, then saves at once.
                PlayerPrefs.SetInt(key, _status);
                PlayerPrefs.Save();
            }
        }
    }
}
