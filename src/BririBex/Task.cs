namespace BririBex
{
	public class Task
	{
		public int task_id;//任务id
		public int task_type;//任务类型
		public string task_title;//任务标题
		public int task_icon_id;//任务icon的id
		public int task_icon_vesion;//任务icon的版本号
        public string gameid;//游戏id
		public int room_id;//房间id
		public int ex_time;//有效时间
		public string get_time;//领取时间
		public int award_type;//奖励类型
		public int award_vale;//奖励数量
		public string award_aname;//奖励名称
		public int task_state;//任务状态
		public int read_state;//客户端读取标志
		public int cur_value;//当前次数
		public int max_value;//最大次数
		public int shop_id;//商城id
		public int goods_id;//商品id
		/// <summary>
		/// -1 marks a goods_type that has no type; the constructor uses it as the default.
		/// </summary>
		public int goods_type;//商品类别；-1为无类型
		public int cz_type;//充值类型
		public int cz_price;//充值金额

        public Task()
        {
            // Starts empty rather than null so string use of gameid does not throw.
            gameid = string.Empty;
            goods_type = -1;
        }
	}
}
