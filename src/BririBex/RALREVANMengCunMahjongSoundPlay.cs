/*
 * Turns a scoring-pattern name into a two-digit index and plays the sound clip whose numeric id
 * joins a fixed prefix, that index and a trailing zero. An exact-name switch sets the index first.
 * A chain of substring tests can then replace it, so names that merely contain certain words still
 * get a clip. The assembled id is parsed as an unsigned integer and passed to the audio clip
 * manager.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using PureMVC.Patterns;
using UnityEngine;

namespace BririBex
{
    public class RALREVANMengCunMahjongSoundPlay : ZalvaFenSoundPlay
    {
        private static Dictionary<string, int> NORMALFANDICT;

        public RALREVANMengCunMahjongSoundPlay()
            : base()
        {

        }

        /// <summary>
        /// 播放爆番提示语音
        /// </summary>
        /// <param name="fanName"></param>
        public override void PlayBaoFanSound(string fanName)
        {
            #region 改用硬编码实现 替代以前的字符串匹配
            // If neither the switch nor any substring test matches, fIndex stays empty and the id
            // is built from the prefix and trailing zero alone.
            string fIndex = string.Empty;
            switch (fanName)
            {
                case "底":
                    fIndex = "00";
                    break;
                case "门清":
                    fIndex = "01";
                    break;
                case "缺门":
                    fIndex = "02";
                    break;
                case "二五八将":
                    fIndex = "03";
                    break;
                case "断幺九":
                    fIndex = "04";
                    break;
                case "四归一":
                    fIndex = "05";
                    break;
                case "亲三对":
                    fIndex = "06";
                    break;
                case "卡五魁":
                    fIndex = "07";
                    break;
                case "五上五下":
                    fIndex = "08";
                    break;
                case "七对":
                    fIndex = "09";
                    break;
                case "一条龙":
                    fIndex = "10";
                    break;
                case "清一色":
                    fIndex = "13";
                    break;
                case "自摸":
                    fIndex = "14";
                    break;
                case "胡绝扇":
                    fIndex = "19";
                    break;
                case "大碰胡":
                    fIndex = "20";
                    break;
                case "坎二五八":
                    fIndex = "21";
                    break;
                case "吊二五八":
                    fIndex = "22";
                    break;
            }

            // These tests run after the switch and override it, and only the first match in the
            // chain applies. The 碰 test excludes 大碰胡, so that name keeps index 20 from the switch
            // instead of becoming 18.
            if (fanName.Contains("八扇"))
            {
                fIndex = "15";
            }
            else if (fanName.Contains("数三七"))
            {
                fIndex = "16";
            }
            else if (fanName.Contains("数二五八"))
            {
                fIndex = "17";
            }
            else if (fanName.Contains("碰") && (!fanName.Contains("大碰胡")))
            {
                fIndex = "18";
            }
            else if (fanName.Contains("明杠") || fanName.Contains("加杠"))
            {
                fIndex = "23";
            }
            else if (fanName.Contains("暗杠"))
            {
                fIndex = "24";
            }
            else if (fanName.Contains("钻"))
            {
                fIndex = "11";
            }
            else if (fanName.Contains("边"))
            {
                fIndex = "12";
            }
            // For 七对 the index is 09, giving 021610090, which uint.Parse reads as 21610090 because
            // the leading zero is dropped.
            string playString = "021610" + fIndex + "0";
            RALREVANAudioClipManager.Instance.PlaySoundStart(uint.Parse(playString), false);
            #endregion 
        }
    }
}
