/*
 * Supplies display text looked up by string key, plus a few input checks and the current game's
 * display name. Load must run before lookups, because it fills the key table from the XML text
 * config. Every public GetByID overload packs its arguments into a list and calls the private
 * GetByID. That method fills the text's placeholders in order, or falls back to fixed built-in
 * strings when the key was not loaded. The remaining members work only on their inputs or on
 * global game state and never touch the table.
 */
using BririBex;
using ElteNo.CBase;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace BririBex
{
    public class RALREVANTextManager
    {
        #region

        private static RALREVANTextManager _instance;
        public static RALREVANTextManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new RALREVANTextManager();
                }
                return _instance;
            }
        }

        #endregion

        /// <summary>
        /// Key to text with placeholders. It is filled only by Load, so lookups before Load return
        /// a built-in fallback or an empty string.
        /// </summary>
        private Dictionary<string, string> _texts;

        #region 

        public RALREVANTextManager()
        {
            this._texts = new Dictionary<string, string>();
        }        

        public void Load()
        {
            this._texts.Clear();
            string str = RALREVANConfigManager.instance.Get(RALREVANConfigManager.ConfigLib.text);
            XElement source = XElement.Parse(str);
            // Only Text elements under the first Texts child are read, at any depth; a Text
            // lacking a Key or Value child makes Element return null and the Value read throw.
            XElement element2 = XElement.Parse(source.Element("Texts").ToString());
            IEnumerable<XElement> enumerable = element2.Descendants("Text");
            foreach (XElement element3 in enumerable)
            {
                string key = element3.Element("Key").Value;
                string str3 = element3.Element("Value").Value;
                // Duplicate keys are skipped, so the first entry in the document wins.
                if (this._texts.ContainsKey(key))
                {
                    continue;
                }
                this._texts.Add(key, str3);
            }
        }
        


        #endregion

        #region 外部调用
        public string GetByID(string key)
        {
            return GetByID(key, new List<string>());
        }


        public string GetByID(string key, string val1)
        {
            return GetByID(key, new List<string> { val1 });
        }

        public string GetByID(string key, string val1, string val2)
        {
            return GetByID(key, new List<string> { val1, val2 });
        }

        public string GetByID(string key, string val1, string val2, string val3)
        {
            return GetByID(key, new List<string> { val1, val2, val3 });
        }

        public string GetByID(string key, string val1, string val2, string val3, string val4)
        {
            return GetByID(key, new List<string> { val1, val2, val3, val4 });
        }

        public string GetByID(string key, string val1, string val2, string val3, string val4, string val5)
        {
            return GetByID(key, new List<string> { val1, val2, val3, val4, val5 });
        }

        public string GetByID(string key, string val1, string val2, string val3, string val4, string val5, string val6)
        {
            return GetByID(key, new List<string> { val1, val2, val3, val4, val5, val6 });
        }

        public string GetByID(string key, string val1, string val2, string val3, string val4, string val5, string val6,string val7)
        {
            return GetByID(key, new List<string> { val1, val2, val3, val4, val5,val6,val7 });
        }

        /// <summary>
        /// Each value goes through Convert.ToString, so a null element becomes an empty string and
        /// numbers take the current culture's format.
        /// </summary>
        public string GetByID(string key, object[] values)
        {
            List<string> list = new List<string>();
            foreach (object v in values)
                list.Add(System.Convert.ToString(v));
            return GetByID(key, list);
        }

        //解决马来语替换区不对称问题
        string GetByID(string key, List<string> replaceList)
        {
        // Each replacement value fills the earliest remaining "xxxxx". The text is split just
        // after that placeholder, Replace runs only on the head, which holds exactly that one
        // occurrence, and the tail is joined back. For "a xxxxx b xxxxx" with values 1 and 2, the
        // first pass splits at index 7 into "a 1" and " b xxxxx", and the second pass gives "a 1 b
        // 2".
        string str = string.Empty;
            if (this._texts.ContainsKey(key))
            {
                str = this._texts[key];
            if (replaceList != null)
            {
                if (replaceList.Count > 0)
                {
                    foreach (string replaceStr in replaceList)
                    {
                        int index = str.IndexOf("xxxxx") + 5;//替换起点
                        // IndexOf gives -1 when no placeholder is left, so index becomes 4; the
                        // text is returned as it stands and any remaining values are dropped.
                        if (index < 5)
                            return str;
                        string subsrc = str.Substring(0, index).Replace("xxxxx", replaceStr);//替换之后的字符串
                        string subsrc2 = str.Substring(index, str.Length - index);//替换部分之后的字符串
                        string newString = subsrc + subsrc2;
                        str = newString;
                    }
                }
            }
            }
            else
            {
                // Keys missing from the loaded table fall back to these built-in strings, which
                // skip placeholder replacement, so a fallback containing "xxxxx" keeps it; any
                // other missing key yields an empty string.
                switch (key)
                {
                    case "280040":
                        str = "打牌吧开灯";
                        break;
                    case "260008":
                        str = "提示";
                        break;
                    case "260005":
                        str = "确定";
                        break;
                    case "260006":
                        str = "取消";
                        break;
                    case "130002":
                        str = "[62584c]请检查您的网络后重试[-]";
                        break;
                    case "130003":
                        str = "重试";
                        break;
                    case "130046":
                        str = "重新登录";
                        break;
                    case "130006":
                        str = "退出游戏";
                        break;
                    case "130047":
                        str = "[62584c]更新资源超时，继续等待吗？[-]";
                        break;
                    case "130048":
                        str = "等待";
                        break;
                    case "130049":
                        str = "[62584c]资源更新失败[-]";
                        break;
                    case "130074":
                        str = "提示";
                        break;
                    case "130075":
                        str = "[62584c]确定退出游戏吗？[-]";
                        break;
                    case "130076":
                        str = "取消";
                        break;
                    case "130077":
                        str = "确定";
                        break;
                    case "130060":
                        str = "维护中，请稍后……";
                        break;
                    case "130208":
                        str = "打牌吧,回放码";
                        break;
                    case "130209":
                        str = "打牌吧,自动入桌";
                        break;
                    case "330026":
                        str = "[ffffff]提示[-]";
                        break;
                    case "330027":
                        str = "[62584c]是否进入房间【xxxxx】[-]";
                        break;
                    case "330028":
                        str = "[ffffff]进入房间[-]？";
                        break;



                }
            }

            return str;
        }

        //返回语句长度，非单字节字符按两个计算
        public int GetStringLength(string str)
        {
            // Every character above U+00FF becomes two letters, so the result counts those as two
            // and all others as one: "ab" plus one Chinese character gives 4. The punctuation
            // listed in the class already lies inside \x00-\xff.
            string newSString = string.Empty;
            newSString = Regex.Replace(str, @"[^\x00-\xff ~!@#$%&*()_+|\={};:'""/?.,<>]", "aa");
            return newSString.Length;
        }
        //检测用户输入名称合法性
        public bool CheckName(string name)
        {
            // Accepts one or more ASCII letters, digits, underscores or characters in U+4E00 to
            // U+9FA5, so empty strings, spaces and other punctuation fail.
            string pattern = @"^[a-zA-Z0-9_\u4e00-\u9fa5]+$";
            bool isSucceed = Regex.IsMatch(name, pattern);
            return isSucceed;
        }

        //判断身份证格式是否正确
        public bool CheckCardStr(string cardid)
        {

            if (cardid.Length != 18)
                return false;

            long n = 0;
            // The first 17 characters must parse as a long of at least 10^16, which rules out a
            // leading zero. The whole string must also parse once x or X is read as 0, so only the
            // last character may be a letter, and then only x or X.
            if (long.TryParse(cardid.Remove(17), out n) == false
                || n < Math.Pow(10, 16) || long.TryParse(cardid.Replace('x', '0').Replace('X', '0'), out n) == false)
            {
                return false;//数字验证
            }

            string address = "11x22x35x44x53x12x23x36x45x54x13x31x37x46x61x14x32x41x50x62" +
            "x15x33x42x51x63x21x34x43x52x64x65x71x81x82x91";
            // The first two digits must match one of the two-digit codes in this list; the x
            // separators keep a match from spanning two codes.
            if (address.IndexOf(cardid.Remove(2)) == -1)
            {
                return false;//省份验证
            }

            // Characters 6 to 13 are read as yyyyMMdd and turned into yyyy-MM-dd, for example
            // 19900230 into 1990-02-30, which DateTime.TryParse rejects.
            string birth = cardid.Substring(6, 8).Insert(6, "-").Insert(4, "-");
            DateTime time = new DateTime();
            if (DateTime.TryParse(birth, out time) == false)
            {
                return false;//生日验证
            }

            string[] arrVarifyCode = ("1,0,x,9,8,7,6,5,4,3,2").Split(',');
            string[] Wi = ("7,9,10,5,8,4,2,1,6,3,7,9,10,5,8,4,2").Split(',');
            char[] Ai = cardid.Remove(17).ToCharArray();
            int sum = 0;
            for (int i = 0; i < 17; i++)
            {
                sum += int.Parse(Wi[i]) * int.Parse(Ai[i].ToString());
            }

            int y = -1;
            // Each of the first 17 digits is weighted by Wi and summed. The sum modulo 11 indexes
            // arrVarifyCode, and the lower-cased 18th character must equal that entry: a sum of
            // 122 leaves 1, so the last character must be 0.
            Math.DivRem(sum, 11, out y);
            if (arrVarifyCode[y] != cardid.Substring(17, 1).ToLower()) { return false; }//权验区比对

            return true;
        }


        #endregion

        #region 设置游戏名称

        public string GameTypeString
        {
            get
            {
                string gameNameStr = string.Empty;
                // The old and NEW variants of a game type map to the same name; a type not listed
                // here gives an empty string.
                switch (ElteNo.CBase.GlobalVar.GetGameIdType(ElteNo.CBase.GlobalVar.GAME_ID))
                {
                    case GameId_Type.MJ_TYPE_HUANGHUA:
                    case GameId_Type.MJ_TYPE_HUANGHUA_NEW:
                        gameNameStr = "黄骅麻将";
                        break;
                    case GameId_Type.MJ_TYPE_MENGCUN:
                    case GameId_Type.MJ_TYPE_MENGCUN_NEW:
                        gameNameStr = "孟村麻将";
                        break;
                    case GameId_Type.MJ_TYPE_YANSHAN:
                    case GameId_Type.MJ_TYPE_YANSHAN_NEW:
                        gameNameStr = "盐山麻将";
                        break;
                    case GameId_Type.MJ_TYPE_HAIXING:
                        gameNameStr = "海兴麻将";
                        break;
                    case GameId_Type.MJ_TYPE_BINHAI:
                        gameNameStr = "南大港麻将";
                        break;
                    case GameId_Type.MJ_TYPE_ZHONGJIE:
                        gameNameStr = "中捷麻将";
                        break;
                    case GameId_Type.MJ_TYPE_TDH:
                        gameNameStr = "推倒胡";
                        break;
                    case GameId_Type.DDZ_TYPE_ORDINARY:
                        gameNameStr = "斗地主";
                        break;
                    case GameId_Type.ANIMAL_TYPE_JIANZIDING:
                        gameNameStr = "尖子顶";
                        break;
                    case GameId_Type.ANIMAL_TYPE_PAIJIU:
                        gameNameStr = "同花顺";
                        break;
                    case GameId_Type.WANGSAN_TYPE_ZHIYONGDUIJUE:
                        gameNameStr = "智勇对决";
                        break;
                }
                return gameNameStr;
            }
        }
        #endregion
    }
}
