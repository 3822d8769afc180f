/*
 * Plays mahjong sounds by building numeric clip ids as strings and handing them to the audio clip
 * manager. Each id joins the "021" prefix, a one-digit category (background, effect, person card,
 * event, fan) and category-specific digits, and is then parsed to uint, which drops the leading
 * zero. Instance returns a per-game subclass and builds a new one whenever the global game id
 * changes. Init must run after the clip manager's current sound dictionary is filled. It groups
 * card and event voice clips into lists keyed by id without the last digit, which PlayCardSound
 * and PlayEventSound use to pick a random variant, and it collects the voice types for each sex.
 */
using System.Collections.Generic;
using System;

namespace BririBex
{
    public class ZalvaFenSoundPlay
    {
        /// <summary>
        /// 声音类型枚举
        /// </summary>
        public enum EffectType
        {
            /// <summary>
            /// Ids are built from GetNumber's table, not from these ordinal values; for example
            /// Button is 2 here but maps to "46" there.
            /// </summary>
            StartLogo = 0, //登入界面的startlogo展开声音
            Loading, //不知道在哪
            Button, //大厅按钮声音
            WindowOpen, //窗口开启
            WindowClose, //窗口关闭
            MatchPlayer, //牌局玩家动态匹配声音
            Card, //拿牌时的动态匹配声音
            MingPianSlider, //明牌拉条动态匹配
            ZuoPaoTip, //整跑分提示动态匹配
            TiaoFuShow, //调幅动画
            SendCard, //牌局发牌声音
            ArrangementCard, //理牌
            DrawAcard, //车牌
            TheCardsLow, //牌轻放
            TheCardsHight, //牌重放
            EventButtonShow, //事件提示按钮出现
            EventAnimation, //事件节点
            TimerTip, //倒计时提示
            HuPaiDianPaoLight, //胡牌自动点炮那出现红光
            HuPaiLightnight, //胡牌自动点炮那出现红光
            WinByOwnDrawButtonLight, //胡牌按钮那出现金光
            WinByOwnDrawButtonBoom, //胡牌按钮那出现胡牌爆炸
            WinByOwnDrawShowCard, //胡牌自动打牌时，显示手上的牌
            PushCard, //自动打牌
            Win, //胡牌
            FlowBureau, //流局
            SettlementTitleCardShape, //结算标题牌型出现
            FanXing, //结算家底、翻醒动态匹配
            HeJi, //合计
            Seal, //盖章
            SettlementMingPai, //结算明牌动态匹配
            SettlementNumber, //显示赢得多少分
            SettlementGold, //显示赢得多少金币
            LuckBoxInTable, //桌面上的幸运宝箱抓取
            LuckBoxOpen, //开启幸运宝箱按钮
            LuckBoxTiaoFuOpen, //开启幸运宝箱提示调幅
            LuckBoxCarbDown, //塌陷消失
            RunnerRotation, //跑马旋转
            RunnerOver, //跑马闪烁
            OpenDoor, //登陆时的开门
            OpenZuoPaoTiWindow, //拿手上牌时的拿取面板音效
            UsedCard, //使用道具时候的文字打勾
            CardSort, //点击理牌按钮时候的长牌依次滑落
            CardSortMore, //整理碎牌
            PengCardDown, //碰牌动作时候的最后一张牌下落
            ZiMoFire, //自摸按钮发光
            Runner, //牌桌上的跑马 
            Fire, //火背景上的火
            zlsTimer, //整理手牌的倒计时
            AddGold, //加分飘字
        }

        /// <summary>
        /// 声音频类型
        /// </summary>
        protected const string PureMETYPE = "021"; // 麻将的metype
        /// <summary>
        /// Each category is a single character, so the ids built below keep a fixed layout after
        /// the prefix.
        /// </summary>
        protected const string BACKGROUNDSOUND = "2"; // 背景声音
        protected const string EFFECTSOUND = "3"; // 效果声音
        protected const string PERSONCARDSOUND = "4"; // 人声音效
        protected const string EVENTSOUND = "5"; // 事件声音效
        /// <summary>
        /// Category digit for the fan-name voice lines played by PlayBaoFanSound.
        /// </summary>
        protected const string BAOFAN = "6"; // 事件声音效
        /// <summary>
        /// 牌的进度字典
        /// </summary>
        protected Dictionary<string, List<RALREVANResAudioClip>> cardDictionary = new Dictionary<string, List<RALREVANResAudioClip>>();
        /// <summary>
        /// 事件的进度字典
        /// </summary>
        protected Dictionary<string, List<RALREVANResAudioClip>> eventDictionary = new Dictionary<string, List<RALREVANResAudioClip>>();

        /// <summary>
        /// Cached instance for the game id stored in currGameId; the getter replaces it when that
        /// id changes.
        /// </summary>
        private static ZalvaFenSoundPlay _instance;
        /// <summary>
        /// Two-character voice types, the sex digit followed by one more digit, filled by Init and
        /// exposed through ManList and WomanList; null until Init first runs.
        /// </summary>
        private List<string> _manList;
        private List<string> _womanList;

        private static string currGameId;

        /// <summary>
        /// 单例
        /// </summary>
        /// <value>The instance.</value>
        public static ZalvaFenSoundPlay Instance
        {
            get
            {
                // On a game switch the cached instance is discarded, so a fresh one is built below
                // and Init has to be called again to fill its empty dictionaries.
                if (currGameId != ElteNo.CBase.GlobalVar.GAME_ID)
                {
                    _instance = null;
                    currGameId = ElteNo.CBase.GlobalVar.GAME_ID;
                }

                if (_instance == null)
                {
                    // Variants with their own sound sets get a subclass; the first four listed
                    // types and any type not listed use this base class.
                    switch (ElteNo.CBase.GlobalVar.GetGameIdType(ElteNo.CBase.GlobalVar.GAME_ID))
                    {
                        case ElteNo.CBase.GameId_Type.Game_Mahjong_Hubei:
                        case ElteNo.CBase.GameId_Type.Game_Mahjong_YanAn:
                        case ElteNo.CBase.GameId_Type.Game_Mahjong_Ding_Qing:
                        case ElteNo.CBase.GameId_Type.Game_Mahjong_FanXing:
                            _instance = new ZalvaFenSoundPlay();
                            break;
                        //庄闲,对扣
                        case ElteNo.CBase.GameId_Type.Game_Mahjong_Zhuang_Xian:
                        case ElteNo.CBase.GameId_Type.Game_Mahjong_Dui_Kou:
                            _instance = new RALREVANMengCunMahjongSoundPlay();
                            break;
                        //红中
                        case ElteNo.CBase.GameId_Type.Game_Mahjong_HongZhong:
                            _instance = new RALREVANHxMahjongGamePController();
                            break;
                        //岩山
                        case ElteNo.CBase.GameId_Type.Game_Mahjong_Henan:
                        case ElteNo.CBase.GameId_Type.Game_Mahjong_CHECHI:
                            _instance = new RALREVANYanShanMajongSoundPlay();
                            break;
                        //推倒胡
                        case ElteNo.CBase.GameId_Type.Game_Mahjong_TuiDaoHu:
                            _instance = new RALREVANTuiDaoHuMahjongSoundPlay();
                            break;
                        default:
                            _instance = new ZalvaFenSoundPlay();
                            break;
                    }
                }
                return _instance;
            }
        }

        /// <summary>
        /// 初始化声音音效
        /// </summary>
        public void Init()
        {
            // Rebuilds everything: both dictionaries are cleared and the sex lists replaced, so
            // calling Init twice does not duplicate entries.
            Dictionary<uint, RALREVANResAudioClip> soundDict = RALREVANAudioClipManager.Instance._curSoundDict;
            if (cardDictionary.Count > 0)
            {
                cardDictionary.Clear();
            }
            if (eventDictionary.Count > 0)
            {
                eventDictionary.Clear();
            }

            _manList = new List<string>();
            _womanList = new List<string>();

            foreach (RALREVANResAudioClip clip in soundDict.Values)
            {
                int tempId = clip.id;
                string strId = tempId.ToString();
                //牌的声音进行分割保存到字典中
                if (strId.IndexOf("214") == 0)
                {
                    // Example: clip id 21401053 gives "2140105", and the added "0" gives key
                    // "02140105", the same text PlayCardSound builds from "021" + "4" + "01" +
                    // "05". The zero restores the digit the int id lost, and dropping the last
                    // digit groups every numbered variant of one voice line under one key.
                    string cardAndType = strId.Substring(0, 7);
                    cardAndType = "0" + cardAndType;
                    if (cardDictionary.ContainsKey(cardAndType))
                    {
                        cardDictionary[cardAndType].Add(clip);
                    }
                    else
                    {
                        List<RALREVANResAudioClip> clipList = new List<RALREVANResAudioClip>();
                        clipList.Add(clip);
                        cardDictionary.Add(cardAndType, clipList);
                    }

                    // Index 4 is the first character after the category, the sex digit; for
                    // "02140105" it is '0', so "01" is added to the man list.
                    if (cardAndType[4] == '0')
                    {  // 第四位 0是男声1是女声
                        string manType = cardAndType.Substring(4, 2);
                        if (!_manList.Contains(manType))
                        {
                            _manList.Add(manType);
                        }
                    }
                    if (cardAndType[4] == '1')
                    {
                        string womanType = cardAndType.Substring(4, 2);
                        if (!_womanList.Contains(womanType))
                        {
                            _womanList.Add(womanType);
                        }
                    }
                }
                //事件的声音进行分割保存到字典中
                if (strId.IndexOf("215") == 0)
                {
                    // Event clips (ids starting with 215) use the same key layout and feed the
                    // same two sex lists, so a voice type appears once even if it has both card
                    // and event clips.
                    string cardAndType = strId.Substring(0, 7);
                    cardAndType = "0" + cardAndType;
                    if (eventDictionary.ContainsKey(cardAndType))
                    {
                        eventDictionary[cardAndType].Add(clip);
                    }
                    else
                    {
                        List<RALREVANResAudioClip> clipList = new List<RALREVANResAudioClip>();
                        clipList.Add(clip);
                        eventDictionary.Add(cardAndType, clipList);
                    }

                    if (cardAndType[4] == '0')
                    {  // 第四位 0是男声1是女声
                        string manType = cardAndType.Substring(4, 2);
                        if (!_manList.Contains(manType))
                        {
                            _manList.Add(manType);
                        }
                    }
                    if (cardAndType[4] == '1')
                    {
                        string womanType = cardAndType.Substring(4, 2);
                        if (!_womanList.Contains(womanType))
                        {
                            _womanList.Add(womanType);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 点击准备按钮后的播放桌布声音
        /// </summary>
        public void PlayBackgroundSoundInTable()
        {
            // Always restarts the table music; the code "021200000" parses to 21200000.
            // PlayBackgroundSound below starts it only when nothing is playing.
            string code = PureMETYPE + BACKGROUNDSOUND + "00000";
            RALREVANAudioClipManager.Instance.PlayBKSoundStart(uint.Parse(code), true);
        }

        /// <summary>
        /// 播放背景声音
        /// </summary>
        public void PlayBackgroundSound()
        {
            string code = PureMETYPE + BACKGROUNDSOUND + "00000";
            // Skips the start while background music is already playing, so the current track is
            // not restarted.
            if (!RALREVANAudioClipManager.Instance.BkSoundIsPlay())
            {
                RALREVANAudioClipManager.Instance.PlayBKSoundStart(uint.Parse(code), true);
            }
        }

        /// <summary>
        ///  停止背景声音
        /// </summary>
        public void StopBackgroundSound()
        {
            RALREVANAudioClipManager.Instance.StopBKSound();
        }

        /// <summary>
        /// 播放效果声音
        /// </summary>
        public void PlayGameEffectSound(EffectType effectType) 
		{
            // Example: Button maps to "46", giving "021300460", which parses to 21300460; the
            // final "0" is the variant digit.
            string number = GetNumber(effectType);

            string code = PureMETYPE + EFFECTSOUND + "00" + number + "0";
            RALREVANAudioClipManager.Instance.PlaySoundStart(uint.Parse(code), false);
        }

        /// <summary>
        /// 停止自摸的声音栈
        /// </summary>
        public void StopZiMoEffectSound()
        {
            // The effect digits are fixed here instead of coming from GetNumber; "25" gives the id
            // 21300250.
            string code = PureMETYPE + EFFECTSOUND + "00" + "25" + "0";
            RALREVANAudioClipManager.Instance.StopSound(uint.Parse(code));
        }

        /// <summary>
        /// 停止跑马的声音栈
        /// </summary>
        public void StopRunnerSound()
        {
            // "52" is the same entry GetNumber returns for Runner, so this stops the clip that
            // PlayGameEffectSound(Runner) starts.
            string code = PureMETYPE + EFFECTSOUND + "00" + "52" + "0";
            RALREVANAudioClipManager.Instance.StopSound(uint.Parse(code));
        }

        /// <summary>
        /// 停止整理手牌倒计时的声音
        /// </summary>
        public void StopZlsTimerSound()
        {
            // "54" matches GetNumber's zlsTimer entry, so this builds the id 21300540.
            string code = PureMETYPE + EFFECTSOUND + "00" + "54" + "0";
            RALREVANAudioClipManager.Instance.StopSound(uint.Parse(code));
        }

        /// <summary>
        /// 停止音效堆栈
        /// </summary>
        public void StopEffectSound(EffectType effectType)
        {
            // Repeats PlayGameEffectSound's id construction, so stopping a type targets the exact
            // clip that type plays.
            string number = GetNumber (effectType);

            string code = PureMETYPE + EFFECTSOUND + "00" + number + "0";
            RALREVANAudioClipManager.Instance.StopSound(uint.Parse(code));
        }

        /// <summary>
        /// 流局音效播放, 参数是剩余牌数
        /// </summary>
        public void PlayFlowBureauEffectSound(int cardCount)
        {
            // The last digits are 22 minus the remaining card count; for example, 20 cards left
            // gives number 2 and code "02130002", which parses to 2130002.
            int cardCountMax = 22;
            int number = cardCountMax - cardCount;
            string code = PureMETYPE + EFFECTSOUND + "000" + number;
            RALREVANAudioClipManager.Instance.PlaySoundStart(uint.Parse(code), false);
        }

        /// <summary>
        /// 播放翻醒提示音
        /// </summary>
        /// <param name="fanName">Fan name.</param>
        public virtual void PlayBaoFanSound(string fanName)
        {
            // 通用音效播放格式
            // 6 10 01 010
            // -（6 类型码）-（10 混合）- （10 通用）- （010主题与声音结尾）
            string number = string.Empty;	
			// Maps each known fan name to a two-digit index; the method is virtual, so the
			// game-specific subclasses returned by Instance can supply their own table.
			switch (fanName) 
			{
				case "三边":
					number = "00";
					break;
				case "三砸":
					number = "01";
					break;
				case "三钻":
					number = "02";
					break;
				case "四边":
					number = "03";
					break;
				case "四砸":
					number = "04";
					break;
				case "四钻":
					number = "05";
					break;
				case "十三不靠":
					number = "06";
					break;
				case "二五八将":
					number = "07";
					break;
				case "边张":
					number = "08";
					break;
				case "单吊":
					number = "09";
					break;
				case "大小五":
					number = "10";
					break;
				case "底":
					number = "11";
					break;
				case "地胡":
					number = "12";
					break;
				case "断幺九":
					number = "13";
					break;
				case "够扇":
					number = "14";
					break;
				case "孤将":
					number = "15";
					break;
				case "混一色":
					number = "16";
					break;
				case "卡张":
					number = "17";
					break;
				case "卡五魁":
					number = "18";
					break;
				case "孤连六":
					number = "19";
					break;
				case "门清":
					number = "20";
					break;
				case "七对":
					number = "21";
					break;
				case "清一色":
					number = "22";
					break;
				case "缺门":
					number = "23";
					break;
				case "四归一":
					number = "24";
					break;
				case "天胡":
					number = "25";
					break;
				case "一边高":
					number = "26";
					break;
				case "一条龙":
					number = "27";
					break;
				case "中发白":
					number = "28";
					break;
			}
			// Example: "七对" gives "21", so the code is "021610210", which parses to 21610210.
			string code = PureMETYPE + BAOFAN + "10" + number + "0";
			RALREVANAudioClipManager.Instance.PlaySoundStart(uint.Parse(code), false);
        }

        /// <summary>
        /// 根据牌进行播放音量
        /// </summary>
        /// <param name="cardNumber">Card number.</param>
        /// <param name="sex">Sex.</param>
        public void PlayCardSound(string cardNumber, PersonSex sex, string personNumber)
        {
            // The key must match one made by Init: "021" + "4" followed by personNumber and
            // cardNumber, which together must be four characters, with the sex digit first. Keys
            // that are not found return without playing.
            string key = PureMETYPE + PERSONCARDSOUND + personNumber + cardNumber;
            List<RALREVANResAudioClip> clipList = null;
            if (cardDictionary.ContainsKey(key))
            {
                clipList = cardDictionary[key];
            }
            else
            {
                return;
            }
            // Picks an index in [0, count) and appends it as the final digit, so the variants
            // under one key must be numbered from 0 upward. For example, three clips under
            // "02140105" yield 21401050, 21401051 or 21401052.
            int ramdonVal = random.Next(0, clipList.Count);
            string code = key + ramdonVal.ToString();
            RALREVANAudioClipManager.Instance.PlaySoundStart(uint.Parse(code), false);
        }

        /// <summary>
        /// 根据牌进行播放音量
        /// </summary>
        /// <param name="cardNumber">Card number.</param>
        /// <param name="sex">Sex.</param>
        public void PlayEventSound(string cardNumber, PersonSex sex, string personNumber)
        {
            // Same scheme as PlayCardSound with category "5", looked up in eventDictionary.
            string key = PureMETYPE + EVENTSOUND + personNumber + cardNumber;
            List<RALREVANResAudioClip> clipList = null;
            if (eventDictionary.ContainsKey(key))
            {
                clipList = eventDictionary[key];
            }
            else
            {
                return;
            }
            // Same random variant choice as for card sounds, drawn from the shared random field.
            int ramdonVal = random.Next(0, clipList.Count);
            string code = key + ramdonVal.ToString();
            RALREVANAudioClipManager.Instance.PlaySoundStart(uint.Parse(code), false);
        }

        /// <summary>
        /// 用于取出效果声音的数字
        /// </summary>
        /// <returns>The number.</returns>
        /// <param name="effectType">Effect type.</param>
        private string GetNumber(EffectType effectType)
        {
            // Returns the two effect digits for a type; a type with no case here keeps the empty
            // string.
            string number = string.Empty;

            switch (effectType)
            {
                case EffectType.MatchPlayer://牌局玩家动态匹配声音
                    number = "00";
			break;
                case EffectType.Card: //拿牌时的动态匹配声音
				number = "01";
			break;
                case EffectType.MingPianSlider: //明牌拉条动态匹配
				number = "02";
			break;
                case EffectType.ZuoPaoTip: //整跑分提示动态匹配
				number = "03";
			break;
                case EffectType.TiaoFuShow: //调幅动画
				number = "04";
			break;
                case EffectType.SendCard: //牌局发牌声音
				number = "05";
			break;
                case EffectType.ArrangementCard: //理牌
				number = "06";
			break;
                case EffectType.DrawAcard: //车牌
				number = "07";
			break;
                case EffectType.TheCardsLow: //牌轻放
				number = "08";
			break;
                case EffectType.TheCardsHight: //牌重放
				number = "09";
			break;
                case EffectType.EventButtonShow: //事件提示按钮出现
				number = "10";
			break;
                case EffectType.EventAnimation: //事件节点
				number = "11";
			break;
                case EffectType.TimerTip://倒计时提示
				number = "12";
			break;
                case EffectType.HuPaiDianPaoLight: //胡牌那一炮出现的红光
				number = "23";
			break;
                case EffectType.HuPaiLightnight: //胡牌那一炮出现的夜光
				number = "24";
			break;
                case EffectType.WinByOwnDrawButtonLight: //胡牌按钮那出现金光
				number = "25";
			break;
                case EffectType.WinByOwnDrawButtonBoom: //胡牌按钮那出现胡牌爆炸
				number = "26";
			break;
                case EffectType.WinByOwnDrawShowCard: //胡牌自动打牌时，显示手上的牌
                number = "27";
			break;
                case EffectType.PushCard: //自动打牌
				number = "28";
			break;
                case EffectType.Win: //胡牌
				number = "29";
			break;
                case EffectType.FlowBureau: //流局
				number = "30";
			break;
                case EffectType.SettlementTitleCardShape: //结算标题牌型出现
				number = "31";
			break;
                case EffectType.FanXing: //结算家底、翻醒动态匹配
				number = "32";
			break;
                case EffectType.HeJi: //合计
				number = "33";
			break;
                case EffectType.Seal: //盖章
				number = "34";
			break;
                case EffectType.SettlementMingPai: //结算明牌动态匹配
				number = "35";
			break;
                case EffectType.SettlementNumber://显示赢得多少分
				number = "36";
			break;
                case EffectType.SettlementGold: //显示赢得多少金币
				number = "37";
			break;
                case EffectType.LuckBoxInTable: //桌面上的幸运宝箱抓取
				number = "38";
			break;
                case EffectType.LuckBoxOpen: //开启幸运宝箱
				number = "39";
			break;
                case EffectType.LuckBoxTiaoFuOpen: //开启幸运宝箱提示调幅
				number = "40";
			break;
                case EffectType.LuckBoxCarbDown: //塌陷消失
				number = "41";
			break;
                case EffectType.RunnerRotation: //跑马旋转
				number = "42";
			break;
                case EffectType.RunnerOver: //跑马闪烁
				number = "43";
			break;
                case EffectType.OpenDoor: //登陆时的开门
				number = "44";
			break;
                case EffectType.OpenZuoPaoTiWindow: //拿手上牌时的拿取面板音效
				number = "45";
			break;
			case EffectType.Button:
				number = "46";
			break;
			case EffectType.UsedCard:
				number = "47";//使用道具使用的音效
			break;
			case EffectType.CardSort:
				number = "48";//点击理牌按钮时候的长牌依次滑落
			break;
			case EffectType.CardSortMore:
				number = "49";//整理碎牌
			break;
			case EffectType.PengCardDown:
				number = "50";//碰牌动作时候的最后一张牌下落
			break;
			case EffectType.ZiMoFire:
				number = "51";//自摸按钮发光
			break;
			case EffectType.Runner:
				number = "52";//牌桌上的跑马
			break;
			case EffectType.Fire:
				number = "53";//火背景上的火
			break;
			case EffectType.zlsTimer:
				number = "54";//整理手牌的倒计时
			break;
			case EffectType.AddGold:
				// The digits do not follow enum order; AddGold jumps to "61".
				number = "61";//加分飘字音效
			break;
            }
            return number;
        }

        /// <summary>
        /// Returns the list itself, not a copy, so callers see Init's later rebuilds only if they
        /// fetch it again.
        /// </summary>
        public List<string> ManList
        {
            get
            {
                return _manList;
            }
        }

        public List<string> WomanList
        {
            get
            {
                return _womanList;
            }
        }

        /// <summary>
        /// 停止当前游戏声音（斋戒时用）
        /// </summary>
        public void StopCurGameSound()
        {
            // Walks every clip in the clip manager's current sound dictionary, not only this
            // class's card and event lists. It stops each clip whose audio clip is loaded and for
            // which RALREVANUnitySound.GetAudioSource returns a source.
            foreach (RALREVANResAudioClip clip in RALREVANAudioClipManager.Instance._curSoundDict.Values)
            {
                if (clip._audioClip != null)
                {
                    UnityEngine.AudioSource audio = RALREVANUnitySound.GetAudioSource(clip._audioClip);
                    if (audio != null)
                        clip.PlaySoundStop();
                }
            }
        }

        /// <summary>
        /// One Random shared by all instances, used by PlayCardSound and PlayEventSound to choose
        /// variants.
        /// </summary>
        private static Random random = new Random();
    }
}
