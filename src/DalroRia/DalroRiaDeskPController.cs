using ElteNo.CBase;
using ElteNo.GameHall;
using PureMVC.Patterns;
using GameClient = ElteNo.CBase.GameClient;

namespace DalroRia
{
	/// <summary>
	/// PureMVC proxy holding the three-seat table's round state, registered as "DdzDeskProxy";
	/// seat fields use -1 for "no seat yet".
	/// </summary>
	public class DalroRiaDeskPController : Proxy
	{
		public const string NAME = "DdzDeskProxy";

		/// <summary>
		/// Cards left in each seat's hand, -1 while unknown.
		/// </summary>
		public int[] cardNum;

		public int _nSetHeroHeadCount;

		private int _nDizhuSite;

		private int _nChuaiSite;

		private int _nWhichtalk;

		private bool _isShowDipai;

		private bool _isClickBgTop;

		private bool _isSelecteExit;

		private bool _isEmptyDesk;

		private bool _isTuoGuanIng;

		private bool _isCallFinish;

		private bool _isYaobuqi;

		private float _expTime;

		private float _totalTime;

		private float _expTimeBank;

		private float _expTimeBankTotalTime;

		private int _shouDuihuanHuafeiQipaoIndex;

		private int _siteCount;

		public DalroRiaDeskPController() : base("DdzDeskProxy")
		{
			this.cardNum = new int[] { -1, -1, -1 };
			this._nDizhuSite = -1;
			this._nChuaiSite = -1;
			this._nWhichtalk = -1;
			// 1 rather than 0, so a share of the total can be taken before the first clock.
			this._totalTime = 1f;
			this._expTimeBankTotalTime = 1f;
			this._siteCount = 3;
		}

		public int NDizhuSite
		{
			get { return this._nDizhuSite; }
			set { this._nDizhuSite = value; }
		}

		public int NChuaiSite
		{
			get { return this._nChuaiSite; }
			set { this._nChuaiSite = value; }
		}

		/// <summary>
		/// The seat whose turn it is, -1 when none.
		/// </summary>
		public int NWhichtalk
		{
			get { return this._nWhichtalk; }
			set { this._nWhichtalk = value; }
		}

		public bool IsShowDipai
		{
			get { return this._isShowDipai; }
			set { this._isShowDipai = value; }
		}

		public bool IsClickBgTop
		{
			get { return this._isClickBgTop; }
			set { this._isClickBgTop = value; }
		}

		public bool IsSelecteExit
		{
			get { return this._isSelecteExit; }
			set { this._isSelecteExit = value; }
		}

		public bool IsEmptyDesk
		{
			get { return this._isEmptyDesk; }
			set { this._isEmptyDesk = value; }
		}

		public bool IsTuoGuanIng
		{
			get { return this._isTuoGuanIng; }
			set { this._isTuoGuanIng = value; }
		}

		/// <summary>
		/// True once the calling phase of the round is over.
		/// </summary>
		public bool IsCallFinish
		{
			get { return this._isCallFinish; }
			set { this._isCallFinish = value; }
		}

		/// <summary>
		/// True while the own seat cannot beat the cards on the table.
		/// </summary>
		public bool IsYaobuqi
		{
			get { return this._isYaobuqi; }
			set { this._isYaobuqi = value; }
		}

		public float ExpTime
		{
			get { return this._expTime; }
			set { this._expTime = value; }
		}

		public float TotalTime
		{
			get { return this._totalTime; }
			set { this._totalTime = value; }
		}

		public float ExpTimeBank
		{
			get { return this._expTimeBank; }
			set { this._expTimeBank = value; }
		}

		public float ExpTimeBankTotalTime
		{
			get { return this._expTimeBankTotalTime; }
			set { this._expTimeBankTotalTime = value; }
		}

		public int ShouDuihuanHuafeiQipaoIndex
		{
			get { return this._shouDuihuanHuafeiQipaoIndex; }
			set { this._shouDuihuanHuafeiQipaoIndex = value; }
		}

		/// <summary>
		/// Read from the client's reconnect state each time.
		/// </summary>
		public bool CanRecoveryGame
		{
			get { return ClientMessageEvent.g_client.isreconn_game == 1; }
		}

		public bool IsOnPlaying
		{
			get { return GameClient.IsOnPlaying(); }
		}

		/// <summary>
		/// The current room's seat count; the last known one when no room is current.
		/// </summary>
		public int SiteCount
		{
			get
			{
				GameRoom curGameRoom = GameClient.GetCurGameRoom();
				if (curGameRoom != null)
				{
					this._siteCount = curGameRoom.site_count;
				}
				return this._siteCount;
			}
		}
	}
}
