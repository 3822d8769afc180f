/*
 * Plays the voice clip for one scoring pattern in this mahjong variant by mapping the pattern name
 * to a two-digit code and building a numeric sound ID from it. Exact names are matched first in a
 * switch. A chain of substring checks then runs on every call and, when one hits, overrides the
 * switch result, so names that carry extra text still map to a code.
 */
using System;
using System.Collections.Generic;
namespace BririBex
{
    public class RALREVANNanDaGangMahjongSoundPlay: ZalvaFenSoundPlay
    {
        static Dictionary<string, int> dictionary;
        
        public RALREVANNanDaGangMahjongSoundPlay()
        {
            
        }
        
        public override void PlayBaoFanSound(string fanName)
        {
            string flag = string.Empty;
            switch (fanName)
            {
                case "底":
                    flag = "00";
                    break;
                case "门清":
                    flag = "01";
                    break;
                case "缺门":
                    flag = "02";
                    break;
                case "二五八将":
                    flag = "03";
                    break;
                case "断幺九":
                    flag = "04";
                    break;
                case "四归一":
                    flag = "05";
                    break;
                case "亲三对":
                    flag = "06";
                    break;
                case "卡五魁":
                    flag = "07";
                    break;
                case "五上五下":
                    flag = "08";
                    break;
                case "七对":
                    flag = "09";
                    break;
                case "一条龙":
                    flag = "10";
                    break;
                case "清一色":
                    flag = "13";
                    break;
                case "自摸":
                    flag = "14";
                    break;
                case "胡绝扇":
                    flag = "19";
                    break;
                case "大碰胡":
                    flag = "20";
                    break;
                case "坎二五八":
                    flag = "21";
                    break;
                case "吊二五八":
                    flag = "22";
                    break;
                default:
                    break;
            }

            // The checks run in this order and the first hit wins, so a name containing both 八扇
            // and 碰 gets 15.
            if (fanName.Contains("八扇"))
            {
                flag = "15";
            }
            else if (fanName.Contains("数三七"))
            {
                flag = "16";
            }
            else if (fanName.Contains("数二五八"))
            {
                flag = "17";
            }
            else if (fanName.Contains("碰") && !fanName.Contains("大碰胡"))
            {
                flag = "18";
            }
            else if (fanName.Contains("明杠") || fanName.Contains("加杠"))
            {
                flag = "23";
            }
            else if (fanName.Contains("暗杠"))
            {
                flag = "24";
            }
            else if (fanName.Contains("钻"))
            {
                flag = "11";
            }
            else if (fanName.Contains("边"))
            {
                flag = "12";
            }
            
            // Example: 自摸 gives flag 14, so the string is 021610140 and uint.Parse yields
            // 21610140, since the leading zero drops.
            string soundIdStr = "021610" + flag + "0";
            RALREVANAudioClipManager.Instance.PlaySoundStart(uint.Parse(soundIdStr), false);
        }
    }
}
