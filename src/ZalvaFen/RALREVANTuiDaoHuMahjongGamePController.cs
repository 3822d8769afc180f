/*
 * Sets up this variant's game controller: it reports 28 as NoHasFengCount and parses the position
 * message. That message sets the banker, the banker count and the local player's seat, and the
 * controller then tells the desk to update positions.
 */
using System;
using ElteNo.CBase;
using BririBex;
using UnityEngine;

namespace ZalvaFen
{
    /// <summary>
    /// 推倒胡
    /// </summary>
    public class RALREVANTuiDaoHuMahjongGamePController : ZalvaFenGamePController
    {
        /// <summary>
        /// 没有风的数量
        /// </summary>
        public override int NoHasFengCount
        {
            get
            {
                return 28;
            }
        }

        public override void InitPosition(string msg)
        {
            _isWaiting = false;

            SendNotification("GameMenuMediatorshow waiting",false);
            _count = RALREVANConstant.MAX_FOUR_MJ_COUNT - ((RALREVANConstant.MAXCOUNT - 1) * 4) - 1;
            // Once the first character is dropped, field 1 is the banker seat and field 2 the
            // banker count; field 3 is matched against MJPOSITON to find the local seat. Fewer
            // than seven fields, or a non-numeric field 0 to 2, throws.
            string[] pos_d = msg.Substring(1).Split(',');
            int valueI =  Convert.ToInt32(pos_d[0]);
            int pos = Convert.ToInt32(pos_d[1]);
            int bankerCount = Convert.ToInt32(pos_d[2]);
            _banker = (RALREVANPlayerSite)pos;
            _bankerCount = bankerCount;
            string pos0 = pos_d[3];
            string pos1 = pos_d[4];
            string pos2 = pos_d[5];
            string pos3 = pos_d[6];

            for (int i = 0; i < 4; i++)
            {
                if (RALREVANConstant.MJPOSITON[i].Equals(pos0))
                {
                    _mySite = (RALREVANPlayerSite)i;
                }
            }
            SendNotification("DeskMediatorupdate position");
        }
    }
}
