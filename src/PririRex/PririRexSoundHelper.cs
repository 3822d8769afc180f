/*
 * Plays the card game's sounds by building numeric clip ids from digit strings and passing them to
 * the shared audio clip manager. Init groups the manager's loaded clips by the first seven digits
 * of their id, and voice lines use that grouping to pick a random variant digit; a missing group
 * gives variant 0. A played card goes through PlayCardSound, which plays a type effect. After the
 * effect's length, a coroutine on Main.instance speaks the card or combination, and after that
 * voice it checks the seat's remaining cards for a warning. Init must run once the manager's clips
 * are loaded.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DalroRia;
using BririBex;
using ElteNo.CBase;
using ElteNo.GameHall;
using UnityEngine;


namespace PririRex
{
    /// <summary>
    /// 掼蛋声音帮助类
    /// </summary>
    public class PririRexSoundHelper
    {
        /// <summary>
        /// 麻将玩法id索引
        /// </summary>
        private const string PureMETYPE = "025";
        /// <summary>
        /// 插入
        /// </summary>
        private const string INSTERTING = "1";
        /// <summary>
        /// 背景音乐
        /// </summary>
        private const string BACKGROUNDSOUND = "2";
        /// <summary>
        /// 背景音乐
        /// </summary>
        private const string BGSOUNDINDEX = "0";
        /// <summary>
        /// 特殊背景音乐
        /// </summary>
        private const string SPECIALBGSOUNDINDEX = "1";
        /// <summary>
        /// 环境音乐
        /// </summary>
        private const string ENVIRONMENTALSOUND = "3";
        /// <summary>
        /// 环境音乐
        /// </summary>
        private const string ENVIRONMENTALSOUNDINDEX = "0";
        /// <summary>
        /// 特效音乐 
        /// </summary>
        private const string EFFECTSOUND = "4";
        /// <summary>
        /// 人物说话 单张
        /// </summary>
        private const string PERSONSOUNDSINGLE = "5";
        /// <summary>
        /// 人物说话 对
        /// </summary>
        private const string PERSONSOUNDPAIR = "6";
        /// <summary>
        /// 人物说话 喜欢
        /// </summary>
        private const string PERSONSOUNDPLAYCARD = "7";
        /// <summary>
        /// 单例
        /// </summary>
        private static PririRexSoundHelper _singleton = null;
        /// <summary>
        /// One generator, kept for the helper's lifetime, picks the variant digit for every voice
        /// key.
        /// </summary>
        private System.Random random;
        /// <summary>
        /// 背景音乐保存dictionary
        /// </summary>
        private Dictionary<string, List<RALREVANResAudioClip>> soundDictionary;
        /// <summary>
        /// 构造
        /// </summary>
        private PririRexSoundHelper()
        {
            random = new System.Random();
            soundDictionary = new Dictionary<string, List<RALREVANResAudioClip>>();
        }

        /// <summary>
        /// 获取实例
        /// </summary>
        public static PririRexSoundHelper instance
        {
            get
            {
                if (_singleton == null)
                {
                    _singleton = new PririRexSoundHelper();
                }
                return _singleton;
            }
        }

        /// <summary>
        /// Rebuilds the grouping from scratch on each call: existing entries are cleared, then
        /// every clip in the manager's current dictionary is filed under a leading "0" plus the
        /// first seven digits of its id.
        /// </summary>
        public void Init()
        {
            RALREVANAudioClipManager aim = RALREVANAudioClipManager.Instance;
            Dictionary<uint, RALREVANResAudioClip> curSoundDict = aim._curSoundDict;
            if (soundDictionary.Count > 0)
            {
                soundDictionary.Clear();
            }
            foreach (var map in curSoundDict.Values)
            {
                int id = map.id;
                string key = id.ToString();
                // Each id needs at least seven decimal digits, or Substring throws and the
                // grouping stays partly built. For id 25712190 the text is "25712190" and these
                // digits are "2571219".
                string pMETYPE = key.Substring(0, 7);
                //补齐索引位数
                pMETYPE = "0" + pMETYPE;
                // The "0" added above restores the leading zero that uint.Parse drops from built
                // keys such as "025712190", so "02571219" equals the key PlayHeroSoundEffect
                // builds before its variant digit.
                if (soundDictionary.ContainsKey(pMETYPE))
                {
                    soundDictionary[pMETYPE].Add(map);
                }
                else
                {
                    List<RALREVANResAudioClip> list = new List<RALREVANResAudioClip>();
                    list.Add(map);
                    soundDictionary.Add(pMETYPE, list);
                }
            }
        }
        /// <summary>
        /// 播放背景音乐
        /// </summary>
        /// <param name="isSpeCial">false 常规背景音乐 true 特殊背景音乐</param>
        public void PlayBgMusic(bool isSpeCial = false)
        {
            // This local shadows the constant of the same name; the key becomes "025200000" or
            // "025210000".
            string SPECIALBGSOUNDINDEX;
            if (isSpeCial)
            {
                SPECIALBGSOUNDINDEX = "1";
            }
            else
            {
                SPECIALBGSOUNDINDEX = "0";
            }
            string key = "0252" + SPECIALBGSOUNDINDEX + "0000";
            // The playing check receives the id as text without its leading zero, for example
            // "25200000", because the key goes through uint and back. A track that is already
            // playing keeps running and is not restarted.
            bool flag = RALREVANAudioClipManager.Instance.BkSoundIsPlay(uint.Parse(key).ToString()); //音乐当前状态是还否为播放状 是：true 否：false
            if (!flag)
            {
                RALREVANAudioClipManager.Instance.PlayBKSoundStart(uint.Parse(key), true);
            }
        }

        public void StopDdzBkMusic()
        {
            RALREVANAudioClipManager.Instance.StopBKSound();
        }
        /// <summary>
        /// 播放特效音乐
        /// </summary>
        public float PlayEffectSound(string index)
        {
            float length = 0;
            // For index "03" the id text is "025403000", which is played as 25403000.
            // PlayCardSound uses the returned clip length as the delay in seconds before the voice
            // line.
            string keyId = "0254" + index + "000";
            RALREVANAudioClipManager.Instance.PlaySoundStart(uint.Parse(keyId), false);
            length = RALREVANAudioClipManager.Instance.GetAudioTimes(uint.Parse(keyId));
            return length;
        }
        /// <summary>
        /// 停止特效音乐
        /// </summary>
        public void StopEffectSound(string index)
        {
            // Builds the same id as PlayEffectSound, so a stop matches the start that used the
            // same index.
            string keyId = "0254" + index + "000";
            RALREVANAudioClipManager.Instance.StopSound(uint.Parse(keyId));
        }

        /// <summary>
        /// 英雄音效播放
        /// </summary>
        /// <param name="site">英雄</param>
        /// <param name="index">语音值</param>
        /// <param name="haction">英雄动作</param>
        public float PlayHeroSoundEffect(int site, string index, HeroAction haction)
        {
            float time = 0;
            // Delegates to the two-argument overload and returns its clip length, so callers can
            // time their next step after it.
            time = PlayHeroSoundEffect(site, index);
            return time;
        }
        public float PlayHeroSoundEffect(int site, string index)
        {
            float time = 0;
            int sex = GetUserSexBySite(site);
            // For sex 1, site 2 and index "19" the key is "02571219", which matches the grouping
            // keys built in Init. The digit appended next chooses the variant.
            string key = "0257" + sex + site + index;
            // ResAudioClipListCount returns 1 for a missing group, so Next(0, 1) yields 0 and the
            // id ends in "0". With three clips grouped under the key, the digit is 0, 1 or 2.
            int nextInt = random.Next(0, ResAudioClipListCount(key));
            key += nextInt;
            RALREVANAudioClipManager.Instance.PlaySoundStart(uint.Parse(key), false);
            time = RALREVANAudioClipManager.Instance.GetAudioTimes(uint.Parse(key));
            return time;
        }
        /// <summary>
        /// 根据出牌类型获取出牌特效声音索引
        /// </summary>
        private string GetPlayCardSoundFirstByCardType(int hvalue)
        {
            // Types 0, 1 and 9 map to "03"; 2, 3 and 10 map to "12"; 4, 5 and 7 map to "15"; 6
            // maps to "13". Type 8 and any other value give an empty string, which PlayCardSound
            // treats as no effect and a zero delay.
            string pCountIndex = string.Empty;
            if ((hvalue >= 0 && hvalue < 2) || hvalue == 9)
            {
                pCountIndex = "03";
            }
            else if (hvalue >= 2 && hvalue < 4)
            {
                pCountIndex = "12";
            }
            else if ((hvalue >= 4 && hvalue < 6) || hvalue == 7)
            {
                pCountIndex = "15";
            }
            else if (hvalue == 6)
            {
                pCountIndex = "13";
            }
            else if (hvalue == 8)
            {
                pCountIndex = string.Empty;
            }
            else if (hvalue == 10)
            {
                //喜欢牌型
                pCountIndex = "12";
            }
            return pCountIndex;
        }
        //如果第一次出牌 出牌类型播放 如果不是第一次出牌 则出牌类型为压牌类型
        /// <summary>
        /// 出牌声音播放
        /// </summary>
        /// <param name="hvalue">出牌类型</param>
        /// <param name="nFirstCardid">此轮第一个出牌人的牌</param>
        /// <param name="usite">出牌人的sitenum</param>
        /// <param name="isfristsite">此轮出牌是否是第一次</param>
        public void PlayCardSound(int hvalue, int nFirstCardid, int usite, bool isfristsite)
        {
            float length = 0;
            string pCountIndex = GetPlayCardSoundFirstByCardType(hvalue);
            if (!string.IsNullOrEmpty(pCountIndex))
            {
                length = PlayEffectSound(pCountIndex);
            }
            else
            {
                length = 0;
            }
            // This class is not a MonoBehaviour, so the follow-up coroutine runs on Main.instance.
            // length holds the voice back until the effect has finished.
            Main.instance.StartCoroutine(PlayCardSoudSecond(hvalue, usite, nFirstCardid, isfristsite, length));
        }
        //播报内容
        private IEnumerator PlayCardSoudSecond(int hvalue, int usite, int nFirstCardid, bool isfristsite,
            float length)
        {
            yield return new WaitForSeconds(length);
            int sex = GetUserSexBySite(usite);
            bool flag = false;
            // Types 2 and 3 played when this is not the round's first play get voice line "19" in
            // place of their type's own line.
            if (hvalue > 1 && hvalue < 4 && !isfristsite)
            {
                flag = true;
            }
            if (flag)
            {
                float gLength = PlayHeroSoundEffect(usite, "19", HeroAction.GuanPai);
                Main.instance.StartCoroutine(PlayCardSoundWarning(gLength, usite));
            }
            else
            {
                float fLength = 0;
                if (hvalue == 0)
                {
                    fLength = PlaySingleCardSound(usite, nFirstCardid);
                }
                else if (hvalue == 1)
                {
                    fLength = PlayPairCardSound(usite, nFirstCardid);
                }
                else if (hvalue == 2)
                {
                    fLength = PlayHeroSoundEffect(usite, "09", HeroAction.Shunzi);
                }
                else if (hvalue == 3)
                {
                    fLength = PlayHeroSoundEffect(usite, "23", HeroAction.Deauflt);
                }
                else if (hvalue == 4)
                {
                    fLength = PlayHeroSoundEffect(usite, "17", HeroAction.Zhadan);
                }
                else if (hvalue == 5)
                {
                    fLength = PlayHeroSoundEffect(usite, "34", HeroAction.Hong);
                }
                else if (hvalue == 6)
                {
                    fLength = PlayHeroSoundEffect(usite, "27", HeroAction.Wangzha);
                }
                else if (hvalue == 7)
                {
                    fLength = PlayHeroSoundEffect(usite, "32", HeroAction.DuiHong5);
                }
                else if (hvalue == 8)
                {
                    fLength = PlayHeroSoundEffect(usite, "18", HeroAction.Buyao);
                }
                else if (hvalue == 9)
                {
                    fLength = PlayHeroSoundEffect(usite, "31", HeroAction.DuiHong4);
                }
                else if (hvalue == 10)
                {
                    // For type 10 the voice depends on the current game id: DRAW games reuse line
                    // "09", and all others use "29".
                    GameId_Type pLxType = GlobalVar.GetGameIdType(GlobalVar.GAME_ID);
                    if (pLxType == GameId_Type.DRAW)
                    {
                        fLength = PlayHeroSoundEffect(usite, "09", HeroAction.Shunzi);
                    }
                    else
                    {
                        fLength = PlayHeroSoundEffect(usite, "29", HeroAction.JianZiDing);
                    }
                }
                else
                {
                    fLength = 0;
                }
                // Type 8 skips the remaining-card check. Every other type schedules it to run when
                // the voice ends, including unlisted types, which wait zero seconds.
                if (hvalue != 8)
                {
                    Main.instance.StartCoroutine(PlayCardSoundWarning(fLength, usite));
                }
                yield break;
            }
        }

        /// <summary>
        /// 检测警报
        /// </summary>
        /// <param name="len">等待时长</param>
        /// <param name="site">播报人站位</param>
        private IEnumerator PlayCardSoundWarning(float len, int site)
        {
            // The card count is read only after the wait, so it reflects the seat's hand once the
            // voice line has finished.
            yield return new WaitForSeconds(len);
            PririRexDeskPController proxy =
                GameFacade.Instance.RetrieveProxy("JzdDeskProxy") as PririRexDeskPController;
            GetBaojingSound(proxy.cardNum[site], site);
        }

        /// <summary>
        /// 单张声音播放
        /// </summary>
        /// <param name="site">出牌人站位</param>
        /// <param name="cardid">出牌牌ID</param>
        /// <returns>播报声音长度</returns>
        private float PlaySingleCardSound(int site, int cardid)
        {
            float length = 0;
            int sex = GetUserSexBySite(site);
            // For sex 0, seat 1 and card 5 the key is "0255" + "0" + "1" + "05" = "02550105", an
            // eight-character key that Init's grouping can match before the variant digit is
            // appended.
            string key = "0255" + sex + site + GetCardSoundIndex(cardid, false); ;
            int nextInt = random.Next(0, ResAudioClipListCount(key));
            key += nextInt;
            RALREVANAudioClipManager.Instance.PlaySoundStart(uint.Parse(key), false);
            length = RALREVANAudioClipManager.Instance.GetAudioTimes(uint.Parse(key));
            return length;
        }
        private string GetCardSoundIndex(int id, bool ispair)
        {
            /*
            1-A 2-2 3-3 4-4 5-5 6-6 7-7 8-8 9-9 10-10 11-J 12-Q 13-K 14-小王 15-大王
            */
            if (ispair && id > 15)
            {
                return string.Empty;
            }
            string pCardIndex = string.Empty;
            // Pads ids below 10 to two digits, so 5 becomes "05" and 12 stays "12". A pair with an
            // id above 15 yields an empty string, so its key is shorter, finds no group and gets
            // variant 0.
            pCardIndex = id < 10 ? "0" + id : id.ToString();
            return pCardIndex;
        }
        /// <summary>
        /// 双张声音播放
        /// </summary>
        /// <param name="site">出牌人站位</param>
        /// <param name="cardid">出牌牌ID</param>
        /// <returns>播报声音长度</returns>
        private float PlayPairCardSound(int site, int cardid)
        {
            float length = 0;
            int sex = GetUserSexBySite(site);
            string key = "0256" + sex + site + GetCardSoundIndex(cardid, true);
            int nextInt = random.Next(0, ResAudioClipListCount(key));
            key += nextInt;
            RALREVANAudioClipManager.Instance.PlaySoundStart(uint.Parse(key), false);
            length = RALREVANAudioClipManager.Instance.GetAudioTimes(uint.Parse(key));
            return length;
        }
        /// <summary>
        ///  获取座位性别【美女 帅哥 其他】
        /// </summary>
        /// <param name="site"></param>
        /// <returns>0 男 1 女 2 其他</returns>
        private int GetUserSexBySite(int site)
        {
            int sex = 0;
            // Seat 0 reads the local member, where a userSex of 1 maps to 0 and every other value
            // maps to 1. Other seats map 1 to 0 and 2 to 1 but keep any other value unchanged.
            // Without a table the result stays 0. The result becomes one digit of the clip key.
            if (site == 0)
            {
                int userSex = MyTableInfo.m_gmember.userSex;
                if (userSex == 1)
                {
                    sex = 0;
                }
                else
                {
                    sex = 1;
                }
            }
            else
            {
                GameTable pTable = TableMessageEvent.m_gameTable;
                if (pTable != null)
                {
                    var playSite = pTable.GetTableSiteByDSite(site);
                    sex = playSite.m_player.userSex;
                    if (playSite.m_player.userSex == 1)
                    {
                        sex = 0;
                    }
                    else if (playSite.m_player.userSex == 2)
                    {
                        sex = 1;
                    }
                }
            }
            return sex;
        }
        /// <summary>
        ///   检测警报声音
        /// </summary>
        /// <param name="csize">剩余牌数量</param>
        private void GetBaojingSound(int csize, int usite)
        {
            int ide = 0;
            // Only counts of 1 to 3 give a warning, using voice lines "20" to "22", where 3 gives
            // "22". Any other count, including 0, sends the same desk notification with false in
            // place of true.
            if (csize > 0 && csize < 4)
            {
                if (csize == 3)
                {
                    ide = 22;
                }
                else if (csize == 2)
                {
                    ide = 21;
                }
                else if (csize == 1)
                {
                    ide = 20;
                }
                string sdata = "就剩" + csize + "张了";
                PlayHeroSoundEffect(usite, ide.ToString(), HeroAction.Baojing);
                GameFacade.Instance.SendNotification("JzdDeskMediatorshowbaojingdeng", new RALREVANDeskInfo(usite, true));
                GameFacade.Instance.SendNotification("JzdMenuMediatorshowintertinglabel", new HeroInfo(usite, sdata));
            }
            else
            {
                GameFacade.Instance.SendNotification("JzdDeskMediatorshowbaojingdeng", new RALREVANDeskInfo(usite, false));
            }
        }
        /// <summary>
        /// 启动声音播放
        /// </summary>
        /// <param name="index">播放声音名称</param>
        /// <param name="site">播放者站位</param>
        public void PlayInsterTingSound(string index, int site)
        {
            int mSex = GetUserSexBySite(site);
            // The index needs at least five characters. Its first three are kept, characters 3 and
            // 4 are replaced by the sex digit and the GetSiteSoundBySex result, and the rest is
            // appended. For "02510001" the key is "025" + sex + that result + "001".
            string gNamestart = index.Substring(0, 3);
            string gNameend = index.Substring(5);
            string pKeyId = gNamestart + mSex + RALREVANPokerManager.instance.GetSiteSoundBySex(mSex, site) + gNameend;
            RALREVANAudioClipManager.Instance.PlaySoundStart(uint.Parse(pKeyId), false);
        }


        /// <summary>
        /// 倒计时提示声音
        /// </summary>
        public void PlayeClockSound(bool isPlay)
        {
            // Play and stop use this same fixed id, so a false call stops the clip that a true
            // call started.
            string key = "025414000";
            if (isPlay)
            {
                RALREVANAudioClipManager.Instance.PlaySoundStart(uint.Parse(key), false);
                return;
            }
            RALREVANAudioClipManager.Instance.StopSound(uint.Parse(key));
        }
        /// <summary>
        /// 播放声音集的数量
        /// </summary>
        private int ResAudioClipListCount(string key)
        {
            int count = 0;
            List<RALREVANResAudioClip> value = null;
            // Returns 1 rather than 0 when Init has not run or the key has no group, so the
            // caller's random.Next(0, count) has a one-value range and picks variant 0.
            if (soundDictionary != null && soundDictionary.Count > 0 && soundDictionary.ContainsKey(key))
            {
                value = soundDictionary[key];
                count = value.Count;
            }
            else
            {
                count = 1;
            }
            return count;
        }
    }
}
