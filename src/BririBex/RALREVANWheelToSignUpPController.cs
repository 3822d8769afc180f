/*
 * Holds the wheel-match sign-up data in one static WheelToSignUpData that the sign-up view reads
 * directly. InitWheelToSignUpData fills it from the client's current game room. Along the way, it
 * turns the join cost into a short title with a unit suffix and a trailing 豆.
 */
using ElteNo.CBase;
using UnityEngine;
using LitJson;
using PureMVC.Interfaces;

namespace BririBex
{
    public class WheelToSignUpData
    {
        /// <summary>
        /// All fields are strings. The view parses score as a double and roomid as an int, and it
        /// writes tickets itself.
        /// </summary>
        public string score;
        public string tickets;
        public string roomid;
        public string gameid;
        public string titel;
        public string awardType;
        public WheelToSignUpData()
        {
            this.score = string.Empty;
            this.tickets = string.Empty;
            this.roomid = string.Empty;
            this.gameid = string.Empty;
            this.titel = string.Empty;
            // awardType starts at "0", one of the three codes ("0", "1", "2") that the view maps
            // to a title word and a reward icon.
            this.awardType = "0";
        }
    }


    public class RALREVANWheelToSignUpPController : PureMVC.Patterns.Proxy
    {
        //内存缓存器
        public static WheelToSignUpData whelldata = new WheelToSignUpData();
        /// <summary>
        /// The data sits in a static field, so every proxy instance and the view share one object.
        /// NAME is a static field, not a const, and it hides the base Proxy's NAME.
        /// </summary>
        public static new string NAME = "WheelToSignUpProxy";

        #region Constructors
        public RALREVANWheelToSignUpPController()
            : base(NAME)
        {
        }
        #endregion

        #region Method
        /// <summary>
        /// 响应当前房间为转盘赛界面
        /// </summary>
        public void InitWheelToSignUpData()
        {
            // This copies the current game room into the static whelldata. It must run before the
            // view's InitRegistrationUI, which parses score and roomid.
            GameRoom _roominfo = GameClient.GetCurGameRoom();
            whelldata.gameid = _roominfo.gameid;
            whelldata.roomid = _roominfo.room_id.ToString();
            whelldata.score = _roominfo.match_award_max.ToString();
            // Title example: a join cost of 50000 becomes "5万", then "5万豆".
            whelldata.titel = TransformTextUnit(_roominfo.match_join_cost) + "豆";
            whelldata.awardType = _roominfo.match_award_type.ToString();
        }

        /// <summary>
        /// 单位转换器
        /// </summary>
        /// <param name="var"></param>
        /// <returns></returns>
        private static string TransformTextUnit(double var)
        {
            // The unit is picked from the length of the default string form, so a decimal point or
            // minus sign counts toward it. 1234 stays "1234", 50000 gives "5万", 123456 gives
            // "12.3456万" and 123456789 gives "1.23456789亿". Unlike the view's converter, nothing
            // here is shortened.
            int leng = var.ToString().Length;
            if (leng < 5)
                return var.ToString();
            else if (leng >= 5 && leng < 9)
            {
                var = var / 10000f;
                return var.ToString() + "万";
            }
            else
            {
                var = var / 100000000f;
                return var.ToString() + "亿";
            }
        }
        #endregion
    }
}
