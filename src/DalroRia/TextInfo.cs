namespace DalroRia
{
    /// <summary>
    /// A seat's talk label: TextSpitename is the sprite that shows the text, empty to hide it.
    /// The static arrays name those sprites by the operation value that indexes them.
    /// </summary>
    public class TextInfo
    {
        public static string buchu = "不出";

        public static string ready = "准备";

        public static string touxiang = "投降";

        /// <summary>
        /// By bid: 0 no bid, 1 to 3 points.
        /// </summary>
        public static string[] jiaofen = new string[] { "不叫", "1分", "2分", "3分" };

        /// <summary>
        /// 0 no chuai, 1 chuai.
        /// </summary>
        public static string[] chuai = new string[] { "不踹", "踹" };

        /// <summary>
        /// 0 no fanchuai, 1 fanchuai.
        /// </summary>
        public static string[] fanchuai = new string[] { "不反踹", "反踹" };

        /// <summary>
        /// Finishing place n shows number[n - 1].
        /// </summary>
        public static string[] number = new string[] { "第一名", "第二名", "第三名", "第四名", "第五名" };

        /// <summary>
        /// Five-seat calling: 0 pass, 1 partner called.
        /// </summary>
        public static string[] jzdfiveLable = new string[] { "不喊", "叫朋友" };

        public int Nsite;

        public string TextSpitename;

        public TextInfo(int site, string textSpitename)
        {
            this.Nsite = site;
            this.TextSpitename = textSpitename;
        }
    }
}
