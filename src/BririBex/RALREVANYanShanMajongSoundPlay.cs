/*
 * Plays the announcement sound for a scored hand pattern. The pattern name becomes an index into
 * the fanxings table, and that index picks the audio id passed to the audio clip manager.
 */
using System;

namespace BririBex
{
    public class RALREVANYanShanMajongSoundPlay : ZalvaFenSoundPlay
    {
        string[] fanxings = {  "暗杠" , "边" , "明杠" , "四归一" , "自摸" , "边张" , "坎张" , "单吊", "门清" , "底" , "鸡鹐米" , "八张" , "摸副" , "对倒" , "一连" , "暗坎" , "缺门" , "花三副" , "碰" , "四副落" , "数三七" , "中心伍" , "续亮" , "三副幺" , "老少副" , "卡五魁" , "中发白" , "三七将" , "亲三对" , "独幺" , "断幺" , "大碰胡" , "胡三七" , "报听" , "混一色" , "十三不靠" , "钻" , "孤风" , "独赢" , "一条龙" , "七对" , "亮四张" , "四不沾" , "清一色" , "天胡" };
        
        public override void PlayBaoFanSound(string fanName)
        {
            string strPlus = string.Empty;
            int fan_index = GetFanXingIndex(fanName);
            // The index is padded to two digits, so 自摸 at index 4 gives "04", the id string
            // "021610040", and the parsed value 21610040.
            strPlus = fan_index.ToString().PadLeft(2, '0');
            string audioName = "021610" + strPlus + "0";
            RALREVANAudioClipManager.Instance.PlaySoundStart(uint.Parse(audioName));
        }

        private int GetFanXingIndex(string fanName)
        {
            //handle special case
            if (fanName == "加杠")
            {
                // 加杠 and 吊几算几 reuse the slots of 明杠 (2) and 单吊 (7).
                return 2;
            }
            if(fanName == "吊几算几")
            {
                return 7;
            }
            // The loop below matches only when a table entry contains the name, so a longer name
            // containing 四副落 would miss; this check sends it to entry 19.
            if (fanName.Contains("四副落"))
            {
                //四副落
                return 19;
            }
            for (int i = 0; i < fanxings.Length; i++)
            {
                if (fanxings[i].Contains(fanName))
                {
                    return i;
                }
            }
            return 0;
        }
    }
}
