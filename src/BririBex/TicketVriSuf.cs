using UnityEngine;
using ElteNo.GameHall;
using ElteNo.CBase;
using XLua;
using LitJson;

#pragma warning disable 1591

namespace BririBex
{
    /// <summary>
    /// Field names carry their server key plus a suffix; the comments describe each field.
    /// </summary>
    [Hotfix]
    public class TicketVriSuf
    {
        /**
		 * 门票ID
		 */
        public int ticket_idVriSuf;

        /**
		 * 门票名称
		 */
        public string ticket_titleVriSuf;

        /**
		 * 图标
		 */
        public int ticket_icon_idVriSuf;

        /**
		 * 门票所关联的房间id
		 */
        public int room_idVriSuf;

        /**
		 * 游戏id
		 */
        public string gameidVriSuf;

        /**
		 * 过期时间
		 */
        public int ex_timeVriSuf;

        /**
		 * 下发门票时间
		 */
        int get_timeVriSuf;

        /**
		 * 是否经允许返还（1:是；0:否）
		 */
        public int can_rebuyVriSuf;

        /**
		 * 门票上限
		 */
        public string match_reqVriSuf;

        /**
		 * 开赛时间
		 */
        public string match_timeVriSuf;

        /**
		 * 开赛几分钟后不允许再报名
		 */
        public int match_closeVriSuf;

        /**
		 * 奖励类型（0：无奖励，1：话费，2：门票,3:实物)
		 */
        public int award_typeVriSuf;

        /**
		 * 奖励名次(依次比赛名次)
		 */
        public int award_topVriSuf;

        /**
		 * 奖励内容描述
		 */
        public string award_descVriSuf;

        /// <summary>
        /// New tickets start with the current global game id.
        /// </summary>
        public TicketVriSuf()
        {
            gameidVriSuf = GlobalVar.GAME_ID;
        }
    }
}
