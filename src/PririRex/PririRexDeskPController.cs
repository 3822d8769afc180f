/*
 * Keeps one table's round state in a PureMVC proxy that views and commands share by reading and
 * writing its fields directly. Most members are plain fields or pass-through properties, and seat
 * indices use -1 until a round fills them in. The constructor sets the first defaults, and Init
 * clears only a per-round subset. Two properties read live client state on each get instead of
 * returning only what was stored: CanRecoveryGame and SiteCount. IsOnPlaying also asks the client
 * directly.
 */
using ElteNo.CBase;
using ElteNo.GameHall;
using GameClient = ElteNo.GameHall.GameClient;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using DalroRia;
using BririBex;
using UnityEngine;

namespace PririRex
{
	/// <summary>
	/// PureMVC proxy holding one table's round state; seat fields use -1 for "no seat yet" and are
	/// reset by Init at the start of each round.
	/// </summary>
	public class PririRexDeskPController : Proxy
	{
		/// <summary>
		/// The constructor passes this same literal to the base, so changing one without the other
		/// leaves NAME out of step with the name the proxy is registered under.
		/// </summary>
		public const string NAME = "JzdDeskProxy";

		private int _nDizhuSite;

		private int _nChuaiSite;

		/// <summary>
		/// Until the first Init call, every entry is 0 rather than -1.
		/// </summary>
		public int[] cardNum;

		public int _nSetHeroHeadCount;

		private bool _isShowDipai;

		private bool _isClickBgTop;

		private bool _isSelecteExit;

		private bool _isEmptyDesk;

		private bool _isTuoGuanIng;

		public int CurDifen;

		private bool _canRecoveryGame;

		private float _passtime;

		private float _totalTime;

		private float _expTime;

		private float _expTimeBanke;

		private float _expTimeBanktotalTime;

		private bool _isFirstloginGame;

		private bool _isYaobuqi;

		private int nWhichtalk;

		public bool _isShowHeitao4;

		private int nfirstOnePosi;

		public bool bFengBtn;

		private int _nYaofengCount;

		public int _bombsite;

		private bool isChuaiBtnShow;

		public bool _isHeiTao4Hide;

		private bool isSendDuiHong4;

		private int shouDuihuanHuafeiQipaoIndex;

		private int siteCount;

		public int NfitstKingPosi;

		public int NsecondKingPosi;

		public int NmingpaiSite;

		public int NLiangWangSite;

		public int NJiuWangSite;

		public int NFanChuaiSite;

		public int NCallSite;

		public int NCallFriendSite;

		public int NnianLiuSite;

		public int NHeiTao4Site;

		public int seltfriendPokerId;

		public string[] frindCardData;

		public int NJiaoFenRound;

		public bool IsFirstKingChanged;

		public bool IsSecondKingChanged;

		public bool IsPlayNianLiuEffect;

		public int[] changeKing;

		public bool isShowSeltFriendCardUi;

		public int NpreFirstOnePosi;

		public bool IsPlayFriendCardAnimation;

		public bool IsConfirmIdentity;

		public bool isShowSmallBackAFinish;

		public bool IsPardEnd;

		public int[] BackACountArray;

		public int TianYao;

		public int GiveUpSite;

		public string JiaoFenStage;

		public string[] TianChuaiValue;

		public int NChuaiSite
		{
			get
			{
				return this._nChuaiSite;
			}
			set
			{
				this._nChuaiSite = value;
			}
		}

		public bool IsClickBgTop
		{
			get
			{
				return this._isClickBgTop;
			}
			set
			{
				this._isClickBgTop = value;
			}
		}

		public bool IsShowDipai
		{
			get
			{
				return this._isShowDipai;
			}
			set
			{
				this._isShowDipai = value;
			}
		}

		public PririRexDeskPController() : base("JzdDeskProxy")
		{
			this._nDizhuSite = -1;
			this._nChuaiSite = -1;
			// Five slots, but Init only resets indices 0 to 3, so index 4 keeps whatever was
			// last written.
			this.cardNum = new int[5];
			this._totalTime = 1f;
			this._expTimeBanktotalTime = 1f;
			this._isFirstloginGame = true;
			this.nWhichtalk = -1;
			this.nfirstOnePosi = -1;
			this._bombsite = -1;
			// Starts true, and Init never touches it.
			this._isHeiTao4Hide = true;
			this.NfitstKingPosi = -1;
			this.NsecondKingPosi = -1;
			this.NmingpaiSite = -1;
			this.NLiangWangSite = -1;
			this.NJiuWangSite = -1;
			this.NFanChuaiSite = -1;
			this.NCallSite = -1;
			this.NCallFriendSite = -1;
			this.NnianLiuSite = -1;
			this.NHeiTao4Site = -1;
			this.seltfriendPokerId = -1;
			// Eight slots here, and Init never clears them, so friend card data carries over
			// between rounds.
			this.frindCardData = new string[8];
			this.NJiaoFenRound = -1;
			// Init clears all five entries through a Length-based loop, so this array may change
			// size without breaking Init.
			this.changeKing = new int[5];
			this.NpreFirstOnePosi = -1;
			// Four slots because Init walks indices 0 to 3 of this array, cardNum and
			// TianChuaiValue together; shrinking any of them below 4 throws there.
			this.BackACountArray = new int[4];
			this.TianYao = -1;
			this.GiveUpSite = -1;
			this.JiaoFenStage = string.Empty;
			// These hold text, not numbers, and Init puts "0" back into each slot.
			this.TianChuaiValue = new string[]
			{
				"0",
				"0",
				"0",
				"0"
			};
		}

		public int NDizhuSite
		{
			get
			{
				return this._nDizhuSite;
			}
			set
			{
				this._nDizhuSite = value;
			}
		}

		public bool IsSelecteExit
		{
			get
			{
				return this._isSelecteExit;
			}
			set
			{
				this._isSelecteExit = value;
			}
		}

		public bool IsEmptyDesk
		{
			get
			{
				return this._isEmptyDesk;
			}
			set
			{
				this._isEmptyDesk = value;
			}
		}

		public bool IsTuoGuanIng
		{
			get
			{
				return this._isTuoGuanIng;
			}
			set
			{
				this._isTuoGuanIng = value;
			}
		}

		public bool CanRecoveryGame
		{
			get
			{
				// The backing field is overwritten from the global reconnect flag on every read,
				// so a value given to the setter only lasts until the next get. For example,
				// isreconn_game == 1 gives true, and 0 or 2 gives false.
				if (ClientMessageEvent.g_client.isreconn_game == 1)
				{
					this._canRecoveryGame = true;
				}
				else
				{
					this._canRecoveryGame = false;
				}
				return this._canRecoveryGame;
			}
			set
			{
				this._canRecoveryGame = value;
			}
		}

		public bool IsOnPlaying
		{
			get
			{
				// Not cached: each read asks GameClient again.
				return GameClient.IsOnPlaying();
			}
		}

		public float Passtime
		{
			get
			{
				return this._passtime;
			}
			set
			{
				this._passtime = value;
			}
		}

		public float TotalTime
		{
			get
			{
				return this._totalTime;
			}
			set
			{
				this._totalTime = value;
			}
		}

		public float ExpTime
		{
			get
			{
				return this._expTime;
			}
			set
			{
				this._expTime = value;
			}
		}

		public float ExpTimeBank
		{
			get
			{
				return this._expTimeBanke;
			}
			set
			{
				this._expTimeBanke = value;
			}
		}

		public float ExpTimeBankTotalTime
		{
			get
			{
				return this._expTimeBanktotalTime;
			}
			set
			{
				this._expTimeBanktotalTime = value;
			}
		}

		public bool IsFirstloginGame
		{
			get
			{
				return this._isFirstloginGame;
			}
			set
			{
				this._isFirstloginGame = value;
			}
		}

		public bool IsYaobuqi
		{
			get
			{
				return this._isYaobuqi;
			}
			set
			{
				this._isYaobuqi = value;
			}
		}

		public int NWhichtalk
		{
			get
			{
				return this.nWhichtalk;
			}
			set
			{
				this.nWhichtalk = value;
			}
		}

		public int NfirstOnePosi
		{
			get
			{
				return this.nfirstOnePosi;
			}
			set
			{
				this.nfirstOnePosi = value;
			}
		}

		public int NYaofengCount
		{
			get
			{
				return this._nYaofengCount;
			}
			set
			{
				this._nYaofengCount = value;
			}
		}

		public bool IsSendDuiHong4
		{
			get
			{
				return this.isSendDuiHong4;
			}
			set
			{
				this.isSendDuiHong4 = value;
			}
		}

		public int ShouDuihuanHuafeiQipaoIndex
		{
			get
			{
				return this.shouDuihuanHuafeiQipaoIndex;
			}
			set
			{
				this.shouDuihuanHuafeiQipaoIndex = value;
			}
		}

		public int SiteCount
		{
			get
			{
				// With no current room, the last cached count is returned, or 0 if no room was
				// ever seen. For example, a room with site_count 3 gives 3, and a later null room
				// still gives 3.
				GameRoom curGameRoom = GameClient.GetCurGameRoom();
				if (curGameRoom != null)
				{
					this.siteCount = curGameRoom.site_count;
				}
				return this.siteCount;
			}
		}

		/// <summary>
		/// Per-round reset. It leaves timers, friend card data, NHeiTao4Site, _bombsite
		/// and the first-login flag as they are, so those survive from round to round.
		/// </summary>
		public void Init()
		{
			// The Init summary names some state that is not reset. Besides that, IsShowDipai,
			// IsClickBgTop, IsSelecteExit, IsEmptyDesk, IsTuoGuanIng, IsYaobuqi, CurDifen,
			// NpreFirstOnePosi, isSendDuiHong4, _isShowHeitao4, _isHeiTao4Hide and
			// ShouDuihuanHuafeiQipaoIndex also keep their values across rounds.
			this.NDizhuSite = -1;
			this.NWhichtalk = -1;
			this.NYaofengCount = 0;
			this.NfitstKingPosi = -1;
			this.NsecondKingPosi = -1;
			this.NmingpaiSite = -1;
			this.NLiangWangSite = -1;
			this.NJiuWangSite = -1;
			this.NFanChuaiSite = -1;
			this.NCallSite = -1;
			this.NCallFriendSite = -1;
			this.NChuaiSite = -1;
			this.NnianLiuSite = -1;
			this.seltfriendPokerId = -1;
			this.NJiaoFenRound = -1;
			this.IsFirstKingChanged = false;
			this.IsSecondKingChanged = false;
			this.bFengBtn = false;
			this.IsPlayNianLiuEffect = false;
			this.IsPlayFriendCardAnimation = false;
			this.IsConfirmIdentity = false;
			// NpreFirstOnePosi is not cleared alongside this, so the previous round's first
			// position is still readable after Init.
			this.NfirstOnePosi = -1;
			this.isShowSmallBackAFinish = false;
			for (int i = 0; i < this.changeKing.Length; i++)
			{
				this.changeKing[i] = 0;
			}
			// The bound is fixed at 4 rather than taken from a length. Here -1 marks each card
			// count as unknown, replacing the 0 that the constructor left.
			for (int j = 0; j < 4; j++)
			{
				this.cardNum[j] = -1;
				this.BackACountArray[j] = 0;
				this.TianChuaiValue[j] = "0";
			}
			this.JiaoFenStage = string.Empty;
			this.TianYao = -1;
			this.GiveUpSite = -1;
			this.IsPardEnd = false;
		}
	}
}
