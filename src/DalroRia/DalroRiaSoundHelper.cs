/*
 * Plays the sounds of a card-game table: background music, effect sounds, per-seat voice lines for
 * played hands, and warnings when a seat has few cards left. Each sound is addressed by a numeric
 * id built as a digit string, parsed to uint and passed to RALREVANAudioClipManager. Voice ids are
 * made of the "023" prefix, a type digit, a digit from the seat's player sex, a part from
 * RALREVANPokerManager.GetSiteSoundBySex, a two-digit hand or card code and a random variant
 * digit. Init groups the loaded clips by id prefix so that the variant digit can be drawn from the
 * group size. PlayCardSound chains coroutines on Main.instance: an effect sound, then after its
 * duration a voice line, then after that a warning step that reads the desk proxy's card count and
 * sends GameFacade notifications.
 */
using ElteNo.CBase;
using ElteNo.GameHall;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using BririBex;

namespace DalroRia
{
    /// <summary>
    /// Single shared helper holding the clip groups built by Init and the random source used to
    /// choose voice variants.
    /// </summary>
    public class DalroRiaSoundHelper
    {
        /// <summary>
        /// Leading part of every id built here. uint.Parse drops its leading zero, so a clip id's
        /// ToString starts at "23", and Init adds the "0" back to match these strings.
        /// </summary>
        private const string PureMETYPE = "023";
        /// <summary>
        /// 发牌音效
        /// </summary>
        private const string INSTERTING = "1";

        /// <summary>
        /// 游戏背景音
        /// </summary>
        private const string BACKGROUNDSOUND = "2";

        /// <summary>
        /// 背景音索引
        /// </summary>
        private const string BGSOUNDINDEX = "0";

        /// <summary>
        /// 环境音
        /// </summary>
        private const string ENVIRONMENTALSOUND = "3";

        /// <summary>
        /// 环境音索引
        /// </summary>
        private const string ENVIRONMENTALSOUNDINDEX = "0";

        /// <summary>
        /// 游戏过程中功能效果音
        /// </summary>
        private const string EFFECTSOUND = "4";

        /// <summary>
        /// 单牌的音效
        /// </summary>
        private const string PERSONSOUNDSINGLE = "5";

        /// <summary>
        /// 对牌的音效
        /// </summary>
        private const string PERSONSOUNDPAIR = "6";

        /// <summary>
        /// 三条音效
        /// </summary>
        private const string PERSONSOUNTHREE = "9";

        /// <summary>
        /// 具体出牌音效
        /// </summary>
        private const string PERSONSOUNDPLAYCARD = "7";


        /// <summary>
        /// Created on first read of instance and reused after that; soundDictionary stays empty
        /// until Init runs.
        /// </summary>
        private static DalroRiaSoundHelper _singleton = null;
        /// <summary>
        /// Key is "0" plus the first 7 digits of a clip id, which is 8 characters. The value holds
        /// every clip whose id starts that way, so the list count is the number of variants for
        /// that prefix.
        /// </summary>
        private Dictionary<string, List<RALREVANResAudioClip>> soundDictionary;
        private System.Random random;

        private DalroRiaSoundHelper()
        {
            soundDictionary = new Dictionary<string, List<RALREVANResAudioClip>>();
            random = new System.Random();
        }

        /// <summary>
        /// Lazy accessor: the first call builds the helper and each later call returns that same
        /// object. Init still has to be called separately before grouped variants are used.
        /// </summary>
        public static DalroRiaSoundHelper instance{
            get{
                if(_singleton == null){
                    _singleton = new DalroRiaSoundHelper();
                }
                return _singleton;
            }
        }

        /// <summary>
        /// 把当前音效按前缀分组放入字典
        /// </summary>
        public void Init()
        {
            Dictionary<uint, RALREVANResAudioClip> tempSound;
            string tempname;
            int tempid;
            string stemp;
            List<RALREVANResAudioClip> tempsoundlist;
             // Reads the manager's current clip table, so Init has to run after the wanted sounds
             // are loaded to include them.
             tempSound = RALREVANAudioClipManager.Instance._curSoundDict; //得到当前的
             // Clearing makes a repeated Init rebuild the groups from the current sound
             // dictionary rather than add to old lists.
             if (soundDictionary.Count > 0)
             {
                 soundDictionary.Clear();
             }
             foreach (RALREVANResAudioClip temp in tempSound.Values)
             {
                 tempid = temp.id;
                 tempname = tempid.ToString();
                 // Takes the first 7 digits, leaving out the trailing variant digit. An id with
                 // fewer than 7 digits makes Substring throw. Example: clip id 237051120 gives
                 // "2370511", and the key becomes "02370511".
                 stemp = tempname.Substring(0, 7);
                 stemp = "0" + stemp;
                 if (soundDictionary.ContainsKey(stemp))
                 {
                     soundDictionary[stemp].Add(temp);
                 }
                 else
                 {
                     tempsoundlist = new List<RALREVANResAudioClip>();
                     tempsoundlist.Add(temp);
                     soundDictionary.Add(stemp, tempsoundlist);
                 }
             }
        }
       
        /// <summary>
        /// 播放背景音乐
        /// </summary>
        public void PlayBgMusic()
        {
            // Gives "023200000", which parses to 23200000, the fixed background track id.
            string strid = PureMETYPE + BACKGROUNDSOUND + BGSOUNDINDEX + "0000";
            // Starting only when nothing is playing means repeated calls don't restart the track.
            bool bIsPlay = RALREVANAudioClipManager.Instance.BkSoundIsPlay();
            if (!bIsPlay)
            {
                RALREVANAudioClipManager.Instance.PlayBKSoundStart(uint.Parse(strid), true); //默认播放音乐
            }
        }

        /// <summary>
        /// 关闭音乐背景
        /// </summary>
        public void StopDdzBkMusic()
        {
            RALREVANAudioClipManager.Instance.StopBKSound();
        }


        /// <summary>
        /// 播放具体的声音信息
        /// </summary>
        /// <param name="index"></param>
        public float PlayEffectSound(string index)
        {
            float times = 0.00f;
            // Example: index "03" gives "023403000" (23403000). StopEffectSound and
            // PlayeClockSound build the same form, so a sound started here can be stopped there.
            string strid = PureMETYPE + EFFECTSOUND + index + "000";
            RALREVANAudioClipManager.Instance.PlaySoundStart(uint.Parse(strid), false);
            // The duration returned here is what PlayCardSound waits for before the voice line
            // starts.
            times = RALREVANAudioClipManager.Instance.GetAudioTimes(uint.Parse(strid));
            return times;
        }

        /// <summary>
        /// 关闭声音
        /// </summary>
        /// <param name="index"></param>
        public void StopEffectSound(string index)
        {
            string strid = PureMETYPE + EFFECTSOUND + index + "000";
            RALREVANAudioClipManager.Instance.StopSound(uint.Parse(strid));
        }
        
        /// <summary>
        /// 播放人物音效，返回音效时长
        /// </summary>
        /// <param name="site"></param>
        /// <param name="index"></param>
        /// <param name="haction"></param>
        public float PlayHeroSoundEffect(int site, string index, PririRex.HeroAction haction)
        {
            float times = 0.00f;
            int soundIndex = 0;
            int index_sex = 0;
            index_sex = GetUserSexBySite(site);
            // Unlike the card-based voices, index is passed in as a string, such as "19" for
            // following a hand or "20" to "22" for warnings, and then goes through the same
            // variant step.
            string strid = PureMETYPE + PERSONSOUNDPLAYCARD + index_sex + RALREVANPokerManager.instance.GetSiteSoundBySex(index_sex, site) + index;
            // The random variant index is the last digit of the id. It ranges over the group size,
            // or is always 0 when the prefix has no group. The built prefix must match a Init
            // key exactly for more than one variant to be chosen.
            soundIndex = random.Next(0, ResAudioClipListCount(strid));
            strid = strid + soundIndex;
            RALREVANAudioClipManager.Instance.PlaySoundStart(uint.Parse(strid), false);
            times = RALREVANAudioClipManager.Instance.GetAudioTimes(uint.Parse(strid));
            return times;
        }

        /// <summary>
        /// 查询列表个数
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        private int ResAudioClipListCount(string key)
        {
            int Count = 0;
            List<RALREVANResAudioClip> templist;

            // When the key is missing or Init has not filled the dictionary, 1 is returned.
            // random.Next(0, 1) then always gives 0, so the variant digit is "0".
            if (soundDictionary != null && soundDictionary.Count > 0 && soundDictionary.ContainsKey(key))
            {
                templist = soundDictionary[key];
                Count = templist.Count;
            }
            else
            {
                Count = 1;
            }
            return Count;
        }

        /// <summary>
        /// 根据牌型得到出牌效果音的索引
        /// </summary>
        /// <param name="hvalue"></param>
        /// <returns></returns>
        private string GetPlayCardSoundFirstByCardType(int hvalue)
        {
            string strindex = string.Empty;
            // Maps the hand code to the effect played before the voice. 0 to 2 give "03"; 3, 4, 9
            // and 10 give "11" (2 is already caught by the first branch); 5 and 6 give "12"; 7 and
            // 8 give "08"; 11 gives "15"; 12 gives "13". 13 and any value outside 0 to 13 leave
            // the result empty.
            if (hvalue >= 0 && hvalue < 3)
            {
                strindex = "03";
            }
            else if ((hvalue > 1 && hvalue < 5) || ((hvalue > 8 && hvalue < 11)))
            {
                strindex = "11";
            }
            else if (hvalue > 4 && hvalue < 7)
            {
                strindex = "12";
            }
            else if (hvalue > 6 && hvalue < 9)
            {
                strindex = "08";
            }
            else if (hvalue == 11)
            {
                strindex = "15";
            }
            else if (hvalue == 12)
            {
                strindex = "13";
            }
            else if (hvalue == 13)
            {
                strindex = string.Empty;
            }
            // An empty result tells PlayCardSound to play no effect and to start the voice with a
            // zero wait.
            return strindex;
        }
        /// <summary>
        /// 播放牌型音效
        /// </summary>
        /// <param name="hvalue"></param>
        /// <param name="nFirstCardid"></param>
        /// <param name="usite"></param>
        /// <param name="isfristsite"></param>
        public void PlayCardSound(int hvalue, int nFirstCardid, int usite, bool isfristsite)
        {
            float length = 0.0f;
            // Example: hvalue 11 plays effect "15" (id 23415000), and its duration becomes the
            // delay before the "17" voice line.
            string stemp = GetPlayCardSoundFirstByCardType(hvalue);
            if (!string.IsNullOrEmpty(stemp))
            {
                //此处可以不考虑文件是否存在，只要播放就可以了
                length = PlayEffectSound(stemp);
            }
            else
            {
                length = 0;
            }
            // Runs on Main.instance because this helper is not a MonoBehaviour and cannot start
            // coroutines itself.
            Main.instance.StartCoroutine(PlayCardSoudSecond(hvalue, usite, nFirstCardid, isfristsite, length));
         }

        private IEnumerator PlayCardSoudSecond(int hvalue, int usite, int nFirstCardid, bool isfristsite, float length)
        {
            // The voice waits for the effect's length so the two sounds don't overlap.
            yield return new WaitForSeconds(length);
            int sex = 0;
            sex = GetUserSexBySite(usite);
            bool gcparty = false;
            // If this seat follows another and hvalue is in 2..10, one generic "19" line replaces
            // the hand-specific line; the card-count warning follows it.
            if (hvalue > 1 && hvalue < 11 && !isfristsite)
            {
                gcparty = true;
            }
            if (gcparty)
            {
                // The length of the "19" line delays the warning that follows, just as length1
                // does in the other branch.
                float length2 = PlayHeroSoundEffect(usite, "19", PririRex.HeroAction.GuanPai);
                Main.instance.StartCoroutine(PlayCardSoundWarning(length2, usite));
            }
            else
            {
                float length1 = 0.0f;
                // Hand codes 0 to 2 choose their voice from the first played card; 3 to 12 each
                // use a fixed voice code, with 7 and 8 sharing "10"; 13 uses "18".
                if (hvalue == 0)
                {
                    length1 = PlaySingleCardSound(usite, nFirstCardid);
                }
                else if (hvalue == 1)
                {
                    length1 = PlayPairCardSound(usite, nFirstCardid);
                }
                else if (hvalue == 2)
                {
                    length1 = PlayThreeCardSound(usite, nFirstCardid);
                }
                else if (hvalue == 3)
                {
                    length1 = PlayHeroSoundEffect(usite, "12", PririRex.HeroAction.Deauflt);
                }
                else if (hvalue == 4)
                {
                    length1 = PlayHeroSoundEffect(usite, "13", PririRex.HeroAction.Deauflt);
                }
                else if (hvalue == 5)
                {
                    length1 = PlayHeroSoundEffect(usite, "09", PririRex.HeroAction.Shunzi);
                }

                else if (hvalue == 6)
                {
                    length1 = PlayHeroSoundEffect(usite, "23", PririRex.HeroAction.Deauflt);
                }
                else if (hvalue == 7)
                {
                    length1 = PlayHeroSoundEffect(usite, "10", PririRex.HeroAction.Deauflt);
                }
                else if (hvalue == 8)
                {
                    length1 = PlayHeroSoundEffect(usite, "10", PririRex.HeroAction.Deauflt);
                }
                else if (hvalue == 9)
                {
                    length1 = PlayHeroSoundEffect(usite, "14", PririRex.HeroAction.Deauflt);
                }
                else if (hvalue == 10)
                {
                    length1 = PlayHeroSoundEffect(usite, "15", PririRex.HeroAction.Deauflt);
                }
                else if (hvalue == 11)
                {
                    length1 = PlayHeroSoundEffect(usite, "17", PririRex.HeroAction.Zhadan);
                }
                else if (hvalue == 12)
                {
                    length1 = PlayHeroSoundEffect(usite, "16", PririRex.HeroAction.Wangzha);
                }
                else if (hvalue == 13)
                {
                    length1 = PlayHeroSoundEffect(usite, "18", PririRex.HeroAction.Buyao);
                }
                else
                {
                    length1 = 0f;
                }
                // After hand code 13 no warning runs. Codes outside 0 to 13 still reach the
                // warning, with no delay.
                if (hvalue != 13)
                {
                    Main.instance.StartCoroutine(PlayCardSoundWarning(length1, usite));
                }
            }
        }
        
        /// <summary>
        /// 玩家报警牌
        /// </summary>
        /// <returns></returns>
        private IEnumerator PlayCardSoundWarning(float len, int site)
        {
            // Waits until the voice line has finished, so the warning sound comes after it.
            yield return new WaitForSeconds(len);
            // This cast assumes the proxy is registered under "DdzDeskProxy" and has the
            // DalroRiaDeskPController type.
            DalroRiaDeskPController desk = GameFacade.Instance.RetrieveProxy("DdzDeskProxy") as DalroRiaDeskPController;
            // cardNum is indexed by the same seat number used for the sound, so it must hold an
            // entry for each seat passed in.
            GetBaojingSound(desk.cardNum[site], site);
        }

        /// <summary>
        /// 播放单牌音效
        /// </summary>
        /// <param name="site"></param>
        /// <param name="cardid"></param>
        private float PlaySingleCardSound(int site, int cardid)
        {
            float times = 0.00f;
            int soundIndex = 0;
            int index_sex = 0;
            index_sex = GetUserSexBySite(site);
            // The card part is GetCardSoundIndex(cardid, false). Example: cardid 7 becomes "07",
            // so the prefix is "0235", the sex digit, the seat part and "07", followed by the
            // variant digit.
            string strid = PureMETYPE + PERSONSOUNDSINGLE  + index_sex + RALREVANPokerManager.instance.GetSiteSoundBySex(index_sex, site) + GetCardSoundIndex(cardid, false);
            soundIndex = random.Next(0, ResAudioClipListCount(strid)); //随机出一个index,音乐文件的个数
            strid = strid + soundIndex;
            RALREVANAudioClipManager.Instance.PlaySoundStart(uint.Parse(strid), false);
            times = RALREVANAudioClipManager.Instance.GetAudioTimes(uint.Parse(strid));
            return times;
        }


        private float PlayThreeCardSound(int site, int cardid)
        {
            float times = 0.00f;
            int soundIndex = 0;
            int index_sex = 0;
            index_sex = GetUserSexBySite(site);
            // Same layout as the single-card id but with type digit "9"; the card code is never
            // left out here because ispair is false.
            string strid = PureMETYPE + PERSONSOUNTHREE + index_sex + RALREVANPokerManager.instance.GetSiteSoundBySex(index_sex, site) + GetCardSoundIndex(cardid, false);
            soundIndex = random.Next(0, ResAudioClipListCount(strid));
            strid = strid + soundIndex;
            RALREVANAudioClipManager.Instance.PlaySoundStart(uint.Parse(strid), false);
            times = RALREVANAudioClipManager.Instance.GetAudioTimes(uint.Parse(strid));
            return times;
        }
        private string GetCardSoundIndex(int id, bool ispair)
        {
            // Only pair sounds drop the card code for ids above 15. For example, id 16 adds
            // nothing, so that id holds one character less than for lower cards.
            if (ispair && id > 15)
            {
                return string.Empty;
            }
            string strid = string.Empty;
            // Pads to two digits so that card codes keep a fixed width in the id. Example: 3
            // becomes "03" and 12 stays "12".
            strid = id < 10 ? "0" + id : id.ToString();
            return strid;
        }

        /// <summary>
        /// 播放对牌音效
        /// </summary>
        /// <param name="site"></param>
        /// <param name="cardid"></param>
        private float PlayPairCardSound(int site, int cardid)
        {
            float times = 0.00f;
            int soundIndex = 0;
            int index_sex = 0;
            index_sex = GetUserSexBySite(site);
            string strid = PureMETYPE + PERSONSOUNDPAIR + index_sex + RALREVANPokerManager.instance.GetSiteSoundBySex(index_sex, site) + GetCardSoundIndex(cardid, true);
            soundIndex = random.Next(0, ResAudioClipListCount(strid)); //随机出一个index,音乐文件的个数
            strid = strid + soundIndex;
            RALREVANAudioClipManager.Instance.PlaySoundStart(uint.Parse(strid), false);
            times = RALREVANAudioClipManager.Instance.GetAudioTimes(uint.Parse(strid));
            return times;
        }
        /// <summary>
        /// 获取玩家性别
        /// </summary>
        /// <param name="site"></param>
        /// <returns></returns>
        private int GetUserSexBySite(int site)
        {
            int index_sex = 0;
            // Seat 0 reads the local member. userSex 1 gives digit 0 and every other value gives
            // 1.
            if (site == 0)
            {
                if (MyTableInfo.m_gmember.userSex == 1)
                {
                    index_sex = 0;
                }
                else
                {
                    index_sex = 1;
                }
            }
            else
            {
                // Other seats read the table. userSex 1 gives 0, 2 gives 1, and any other value is
                // passed through unchanged. With no table loaded the result stays 0.
                GameTable m_game_table = TableMessageEvent.m_gameTable;
                if (m_game_table != null)
                {
                    TableSite m_tableSite = m_game_table.GetTableSiteByDSite(site);//玩家性别
                    index_sex = m_tableSite.m_player.userSex;
                    if (m_tableSite.m_player.userSex == 1)
                    {
                        index_sex = 0;
                    }
                    else if (m_tableSite.m_player.userSex == 2)
                    {
                        index_sex = 1;
                    }
                }
            }
            return index_sex;
        }

        /// <summary>
        /// 播放人物报警牌的音乐
        /// </summary>
        /// <param name="csize"></param>
        /// <param name="usite"></param>
        private void GetBaojingSound(int csize, int usite)
        {
            //此处播放提示文字
            //显示报警灯
            int index = 0;
            // Only 1 to 3 cards left set off the warning: 3, 2 and 1 pick voice codes 22, 21 and
            // 20, the light is turned on and the label text is sent.
            if (csize > 0 && csize < 4)
            {
                if (csize == 3)
                {
                    index = 22;
                }
                else if(csize == 2)
                {
                    index = 21;
                }
                else if (csize == 1)
                {
                    index = 20;
                }
                // Text for the label notification, for example "就剩2张了" when two cards are left.
                string teststr = "就剩" + csize + "张了";
                PlayHeroSoundEffect(usite, index.ToString(), PririRex.HeroAction.Baojing);
                GameFacade.Instance.SendNotification("DdzDeskMediatorshowbaojingdeng", new RALREVANDeskInfo(usite, true));
                GameFacade.Instance.SendNotification("DdzMenuMediatorshowintertinglabel", new HeroInfo(usite, teststr));
            }
            else
            {
                // Any other count, including 0, sends false so that a light left on from an
                // earlier warning is turned off.
                GameFacade.Instance.SendNotification("DdzDeskMediatorshowbaojingdeng", new RALREVANDeskInfo(usite, false));
            }
        }

        /// <summary>
        /// 插听音乐播放
        /// </summary>
        /// <param name="index"></param>
        /// <param name="site"></param>
        public void PlayInsterTingSound(string index, int site)
        {
            int index_sex = 0;
            index_sex = GetUserSexBySite(site);
            // Keeps the first three characters and everything from the sixth on, and replaces the
            // 4th and 5th characters with the seat's sex digit and seat part. index must have at
            // least 5 characters or Substring throws. No random variant is added and no duration
            // is returned.
            string strindexfirst = index.Substring(0, 3);
            string stindex_second = index.Substring(5);
            string strindex_last = strindexfirst + index_sex + RALREVANPokerManager.instance.GetSiteSoundBySex(index_sex, site) + stindex_second;
            RALREVANAudioClipManager.Instance.PlaySoundStart(uint.Parse(strindex_last), false);
        }

        public void PlayeClockSound(bool isPlay)
        {
            // Gives "023414000", the same id PlayEffectSound("14") would build, so either method
            // can stop a clock sound the other one started.
            string stid = PureMETYPE + EFFECTSOUND + "14" + "000";
            if (isPlay)
            {
                RALREVANAudioClipManager.Instance.PlaySoundStart(uint.Parse(stid), false);
            }
            else
            {
                RALREVANAudioClipManager.Instance.StopSound(uint.Parse(stid));
            }
        }
    }
}
