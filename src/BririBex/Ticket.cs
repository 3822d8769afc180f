using UnityEngine;
using ElteNo.GameHall;
using ElteNo.CBase;
using XLua;
using LitJson;

#pragma warning disable 1591

namespace BririBex
{
    /// <summary>
    /// Field names are the server's keys; the comments describe each field.
    /// </summary>
    [Hotfix]
    public class Ticket
    {
        /**
		 * 门票ID
		 */
        public int ticket_id;

        /**
		 * 门票名称
		 */
        public string ticket_title;

        /**
		 * 图标
		 */
        public int ticket_icon_id;

        /**
		 * 门票所关联的房间id
		 */
        public int room_id;

        /**
		 * 游戏id
		 */
        public string gameid;

        /**
		 * 过期时间
		 */
        public int ex_time;

        /**
		 * 下发门票时间
		 */
        int get_time;

        /**
		 * 是否经允许返还（1:是；0:否）
		 */
        public int can_rebuy;

        /**
		 * 门票上限
		 */
        public string match_req;

        /**
		 * 开赛时间
		 */
        public string match_time;

        /**
		 * 开赛几分钟后不允许再报名
		 */
        public int match_close;

        /**
		 * 奖励类型（0：无奖励，1：话费，2：门票,3:实物)
		 */
        public int award_type;

        /**
		 * 奖励名次(依次比赛名次)
		 */
        public int award_top;

        /**
		 * 奖励内容描述
		 */
        public string award_desc;

        /// <summary>
        /// New tickets start with the current global game id.
        /// </summary>
        public Ticket()
        {
            gameid = GlobalVar.GAME_ID;
        }
    }
}
