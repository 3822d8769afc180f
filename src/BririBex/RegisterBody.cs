/*
 * Carries registration input from the login view to LoginProxy.Regist, which reads the account,
 * password, real name, card id and phone. Each field starts as an empty string before the
 * constructor copies in its arguments.
 */
namespace BririBex
{
    using XLua;

    [Hotfix]
    public class RegisterBody
    {
        public string account;
        public string pwd;
        public string realName;
        public string cardId;
        public string phoneNum;
        public string ms5pwd;

        /// <summary>
        /// ms5pwd stays empty with this constructor.
        /// </summary>
        public RegisterBody(string ac, string pwd, string rName, string cardid, string pNum)
        {
            this.account = string.Empty;
            this.pwd = string.Empty;
            this.realName = string.Empty;
            this.cardId = string.Empty;
            this.phoneNum = string.Empty;
            this.ms5pwd = string.Empty;
            this.account = ac;
            this.pwd = pwd;
            this.realName = rName;
            this.cardId = cardid;
            this.phoneNum = pNum;
        }

        /// <summary>
        /// realName, cardId and phoneNum stay empty, so Regist would send "-" in the phone slot.
        /// </summary>
        public RegisterBody(string ac, string pwd, string md5pwd)
        {
            this.account = string.Empty;
            this.pwd = string.Empty;
            this.realName = string.Empty;
            this.cardId = string.Empty;
            this.phoneNum = string.Empty;
            this.ms5pwd = string.Empty;
            this.account = ac;
            this.pwd = pwd;
            this.ms5pwd = md5pwd;
        }
    }
}
