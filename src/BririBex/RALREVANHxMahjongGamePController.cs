/*
 * Maps a fan name to a sound id and starts playing it. PlayBaoFanSound first picks a two-digit
 * code by exact match on the name. A chain of substring checks may then replace that code, so a
 * substring rule wins whenever both apply. The code is placed between the fixed prefix "021610"
 * and a trailing "0", and the result is parsed as a uint for RALREVANAudioClipManager.
 */
using System.Collections.Generic;
using ElteNo.CBase;
using ZalvaFen;
using System;

using UnityEngine;

namespace BririBex
{
    public class RALREVANHxMahjongGamePController : ZalvaFenSoundPlay
    {
        public RALREVANHxMahjongGamePController()
            : base
            ()
        {

        }
        //<summary>
        //宝分播放业务
        //</summary>
        public override void PlayBaoFanSound(String fanName)
        {
            string str = string.Empty;
            // Only exact names match here, and a name matching no case leaves str empty. A null
            // fanName matches no case, but it throws at the first Contains below.
            switch (fanName)
            {
                case "底":
                    str = "00";
                    break;
                case "门清":
                    str = "01";
                    break;
                case "缺门":
                    str = "02";
                    break;
                case "二五八将":
                    str = "03";
                    break;
                case "断幺九":
                    str = "04";
                    break;
                case "四归一":
                    str = "05";
                    break;
                case "亲三对":
                    str = "06";
                    break;
                case "卡五魁":
                    str = "07";
                    break;
                case "五上五下":
                    str = "08";
                    break;
                case "七对":
                    str = "09";
                    break;
                case "一条龙":
                    str = "10";
                    break;
                case "清一色":
                    str = "13";
                    break;
                case "自摸":
                    str = "14";
                    break;
                case "胡绝扇":
                    str = "19";
                    break;
                case "大碰胡":
                    str = "20";
                    break;
                case "坎二五八":
                    str = "21";
                    break;
                case "吊二五八":
                    str = "22";
                    break;

            }
            // These checks run in order and the first hit wins, even over an exact match above.
            // The 碰 test excludes 大碰胡, so that name keeps its code 20. A name holding both 碰 and
            // 暗杠 gets 18 because 碰 is tested first.
            if (fanName.Contains("八扇"))
            {
                str = "15";
            }
            else if (fanName.Contains("数三七"))
            {
                str = "16";
            }
            else if (fanName.Contains("数二五八"))
            {
                str = "17";
            }

            else if (fanName.Contains("碰") && !fanName.Contains("大碰胡"))
            {
                str = "18";
            }
            else if (fanName.Contains("明杠") || fanName.Contains("加杠"))
            {
                str = "23";
            }
            else if (fanName.Contains("暗杠"))
            {
                str = "24";
            }
            else if (fanName.Contains("钻"))
            {
                str = "11";
            }
            else if (fanName.Contains("边"))
            {
                str = "12";
            }
            // Example: 七对 gives "09", so soundId is "021610090" and uint.Parse yields 21610090.
            // With no match the id is "0216100", which parses as 216100.
            string soundId = "021610" + str + "0";
            RALREVANAudioClipManager.Instance.PlaySoundStart(uint.Parse(soundId), false);
        }

        static Dictionary<string, int> dicBaoFan = new Dictionary<string, int>() { 
        { "底", 0 }, { "门清", 0 },
        { "缺门",0 },
        {"二五八将",0 },
        { "断幺九", 0 },
        {"四归一",0 },
        { "亲三对", 0},
        {"卡五魁" ,0 },
        { "五上五下", 0 },
        { "七对", 0 }, 
        { "一条龙",0 },
        { "清一色", 0},
        {"自摸" ,0 },
        { "胡绝扇", 0 },
        { "大碰胡", 0 },
        { "坎二五八", 0 },
        { "吊二五八", 0 },
        { "八扇3", 0 },
        { "八扇4", 0 },
        { "八扇5", 0 },
        { "数二五八3", 0 },
        { "数二五八4", 0 },
        };

    }
}
