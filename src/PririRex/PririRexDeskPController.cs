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
	/// reset by Prog_Init at the start of each round.
	/// </summary>
	public class PririRexDeskPController : Proxy
	{
		/// <summary>
		/// Registration key; it differs from the class name, so lookups must use this string and
		/// the constructor passes the same literal.
		/// </summary>
		public const string NAME = "JzdDeskProxy";

		private int _nDizhuSiteVriSuf;

		private int _nChuaiSiteVriSuf;

		public int[] cardNum;

		public int _nSetHeroHeadCountVriSuf;

		private bool _isShowDipaiVriSuf;

		private bool _isClickBgTopVriSuf;

		private bool _isSelecteExitVriSuf;

		private bool _isEmptyDeskVriSuf;

		private bool _isTuoGuanIngVriSuf;

		public int CurDifenVriSuf;

		private bool _canRecoveryGameVriSuf;

		private float _passtimeVriSuf;

		private float _totalTimeVriSuf;

		private float _expTimeVriSuf;

		private float _expTimeBankeVriSuf;

		private float _expTimeBanktotalTimeVriSuf;

		private bool _isFirstloginGameVriSuf;

		private bool _isYaobuqiVriSuf;

		private int nWhichtalkVriSuf;

		public bool _isShowHeitao4VriSuf;

		private int nfirstOnePosiVriSuf;

		public bool bFengBtnVriSuf;

		private int _nYaofengCountVriSuf;

		public int _bombsiteVriSuf;

		private bool isChuaiBtnShowVriSuf;

		public bool _isHeiTao4HideVriSuf;

		private bool isSendDuiHong4VriSuf;

		private int shouDuihuanHuafeiQipaoIndexVriSuf;

		private int siteCountVriSuf;

		public int NfitstKingPosiVriSuf;

		public int NsecondKingPosiVriSuf;

		public int NmingpaiSiteVriSuf;

		public int NLiangWangSiteVriSuf;

		public int NJiuWangSiteVriSuf;

		public int NFanChuaiSiteVriSuf;

		public int NCallSiteVriSuf;

		public int NCallFriendSiteVriSuf;

		public int NnianLiuSiteVriSuf;

		public int NHeiTao4SiteVriSuf;

		public int seltfriendPokerIdVriSuf;

		public string[] frindCardDataVriSuf;

		public int NJiaoFenRoundVriSuf;

		public bool IsFirstKingChangedVriSuf;

		public bool IsSecondKingChangedVriSuf;

		public bool IsPlayNianLiuEffectVriSuf;

		public int[] changeKingVriSuf;

		public bool isShowSeltFriendCardUiVriSuf;

		public int NpreFirstOnePosiVriSuf;

		public bool IsPlayFriendCardAnimationVriSuf;

		public bool IsConfirmIdentityVriSuf;

		public bool isShowSmallBackAFinishVriSuf;

		public bool IsPardEndVriSuf;

		public int[] BackACountArray;

		public int TianYaoVriSuf;

		public int GiveUpSiteVriSuf;

		public string JiaoFenStageVriSuf;

		public string[] TianChuaiValueVriSuf;

		public int NChuaiSiteVriSuf
		{
			get
			{
				return this._nChuaiSiteVriSuf;
			}
			set
			{
				this._nChuaiSiteVriSuf = value;
			}
		}

		public bool IsClickBgTopVriSuf
		{
			get
			{
				return this._isClickBgTopVriSuf;
			}
			set
			{
				this._isClickBgTopVriSuf = value;
			}
		}

		public bool IsShowDipaiVriSuf
		{
			get
			{
				return this._isShowDipaiVriSuf;
			}
			set
			{
				this._isShowDipaiVriSuf = value;
			}
		}

		public PririRexDeskPController() : base("JzdDeskProxy")
		{
			this._nDizhuSiteVriSuf = -1;
			this._nChuaiSiteVriSuf = -1;
			// Five slots, but Prog_Init only resets indices 0 to 3, so index 4 keeps whatever was
			// last written.
			this.cardNum = new int[5];
			// Starts at 1 rather than 0, presumably so code that divides by this total never
			// divides by zero before a real value arrives.
			this._totalTimeVriSuf = 1f;
			this._expTimeBanktotalTimeVriSuf = 1f;
			this._isFirstloginGameVriSuf = true;
			this.nWhichtalkVriSuf = -1;
			this.nfirstOnePosiVriSuf = -1;
			this._bombsiteVriSuf = -1;
			this._isHeiTao4HideVriSuf = true;
			this.NfitstKingPosiVriSuf = -1;
			this.NsecondKingPosiVriSuf = -1;
			this.NmingpaiSiteVriSuf = -1;
			this.NLiangWangSiteVriSuf = -1;
			this.NJiuWangSiteVriSuf = -1;
			this.NFanChuaiSiteVriSuf = -1;
			this.NCallSiteVriSuf = -1;
			this.NCallFriendSiteVriSuf = -1;
			this.NnianLiuSiteVriSuf = -1;
			this.NHeiTao4SiteVriSuf = -1;
			this.seltfriendPokerIdVriSuf = -1;
			// Eight slots here, and Prog_Init never clears them, so friend card data carries over
			// between rounds.
			this.frindCardDataVriSuf = new string[8];
			this.NJiaoFenRoundVriSuf = -1;
			this.changeKingVriSuf = new int[5];
			this.NpreFirstOnePosiVriSuf = -1;
			// Four slots because Prog_Init walks indices 0 to 3 of this array, cardNum and
			// TianChuaiValueVriSuf together; shrinking any of them below 4 throws there.
			this.BackACountArray = new int[4];
			this.TianYaoVriSuf = -1;
			this.GiveUpSiteVriSuf = -1;
			this.JiaoFenStageVriSuf = string.Empty;
			// Strings "0" rather than nulls, so readers can show or parse them before any value
			// arrives.
			this.TianChuaiValueVriSuf = new string[]
			{
				"0",
				"0",
				"0",
				"0"
			};
		}

		public int NDizhuSiteVriSuf
		{
			get
			{
				return this._nDizhuSiteVriSuf;
			}
			set
			{
				this._nDizhuSiteVriSuf = value;
			}
		}

		public bool IsSelecteExitVriSuf
		{
			get
			{
				return this._isSelecteExitVriSuf;
			}
			set
			{
				this._isSelecteExitVriSuf = value;
			}
		}

		public bool IsEmptyDeskVriSuf
		{
			get
			{
				return this._isEmptyDeskVriSuf;
			}
			set
			{
				this._isEmptyDeskVriSuf = value;
			}
		}

		public bool IsTuoGuanIngVriSuf
		{
			get
			{
				return this._isTuoGuanIngVriSuf;
			}
			set
			{
				this._isTuoGuanIngVriSuf = value;
			}
		}

		public bool CanRecoveryGameVriSuf
		{
			get
			{
				// The getter ignores any value set earlier and recomputes the flag from the
				// client's reconnect state on every read. The setter has no lasting effect.
				if (ClientMessageEvent.g_client.isreconn_game == 1)
				{
					this._canRecoveryGameVriSuf = true;
				}
				else
				{
					this._canRecoveryGameVriSuf = false;
				}
				return this._canRecoveryGameVriSuf;
			}
			set
			{
				this._canRecoveryGameVriSuf = value;
			}
		}

		public bool IsOnPlayingVriSuf
		{
			get
			{
				return GameClient.IsOnPlaying();
			}
		}

		public float PasstimeVriSuf
		{
			get
			{
				return this._passtimeVriSuf;
			}
			set
			{
				this._passtimeVriSuf = value;
			}
		}

		public float TotalTimeVriSuf
		{
			get
			{
				return this._totalTimeVriSuf;
			}
			set
			{
				this._totalTimeVriSuf = value;
			}
		}

		public float ExpTimeVriSuf
		{
			get
			{
				return this._expTimeVriSuf;
			}
			set
			{
				this._expTimeVriSuf = value;
			}
		}

		public float ExpTimeBankVriSuf
		{
			get
			{
				return this._expTimeBankeVriSuf;
			}
			set
			{
				this._expTimeBankeVriSuf = value;
			}
		}

		public float ExpTimeBankTotalTimeVriSuf
		{
			get
			{
				return this._expTimeBanktotalTimeVriSuf;
			}
			set
			{
				this._expTimeBanktotalTimeVriSuf = value;
			}
		}

		public bool IsFirstloginGameVriSuf
		{
			get
			{
				return this._isFirstloginGameVriSuf;
			}
			set
			{
				this._isFirstloginGameVriSuf = value;
			}
		}

		public bool IsYaobuqiVriSuf
		{
			get
			{
				return this._isYaobuqiVriSuf;
			}
			set
			{
				this._isYaobuqiVriSuf = value;
			}
		}

		public int NWhichtalkVriSuf
		{
			get
			{
				return this.nWhichtalkVriSuf;
			}
			set
			{
				this.nWhichtalkVriSuf = value;
			}
		}

		public int NfirstOnePosiVriSuf
		{
			get
			{
				return this.nfirstOnePosiVriSuf;
			}
			set
			{
				this.nfirstOnePosiVriSuf = value;
			}
		}

		public int NYaofengCountVriSuf
		{
			get
			{
				return this._nYaofengCountVriSuf;
			}
			set
			{
				this._nYaofengCountVriSuf = value;
			}
		}

		public bool IsSendDuiHong4VriSuf
		{
			get
			{
				return this.isSendDuiHong4VriSuf;
			}
			set
			{
				this.isSendDuiHong4VriSuf = value;
			}
		}

		public int ShouDuihuanHuafeiQipaoIndexVriSuf
		{
			get
			{
				return this.shouDuihuanHuafeiQipaoIndexVriSuf;
			}
			set
			{
				this.shouDuihuanHuafeiQipaoIndexVriSuf = value;
			}
		}

		public int SiteCountVriSuf
		{
			get
			{
				// Falls back to the last known count when no room is current, which is 0 until a
				// room has been seen.
				GameRoom curGameRoom = GameClient.GetCurGameRoom();
				if (curGameRoom != null)
				{
					this.siteCountVriSuf = curGameRoom.site_count;
				}
				return this.siteCountVriSuf;
			}
		}

		/// <summary>
		/// Per-round reset. It leaves timers, friend card data, NHeiTao4SiteVriSuf, _bombsiteVriSuf
		/// and the first-login flag as they are, so those survive from round to round.
		/// </summary>
		public void Prog_Init()
		{
			this.NDizhuSiteVriSuf = -1;
			this.NWhichtalkVriSuf = -1;
			this.NYaofengCountVriSuf = 0;
			this.NfitstKingPosiVriSuf = -1;
			this.NsecondKingPosiVriSuf = -1;
			this.NmingpaiSiteVriSuf = -1;
			this.NLiangWangSiteVriSuf = -1;
			this.NJiuWangSiteVriSuf = -1;
			this.NFanChuaiSiteVriSuf = -1;
			this.NCallSiteVriSuf = -1;
			this.NCallFriendSiteVriSuf = -1;
			this.NChuaiSiteVriSuf = -1;
			this.NnianLiuSiteVriSuf = -1;
			this.seltfriendPokerIdVriSuf = -1;
			this.NJiaoFenRoundVriSuf = -1;
			this.IsFirstKingChangedVriSuf = false;
			this.IsSecondKingChangedVriSuf = false;
			this.bFengBtnVriSuf = false;
			this.IsPlayNianLiuEffectVriSuf = false;
			this.IsPlayFriendCardAnimationVriSuf = false;
			this.IsConfirmIdentityVriSuf = false;
			this.NfirstOnePosiVriSuf = -1;
			this.isShowSmallBackAFinishVriSuf = false;
			// Clears in place rather than reallocating, so anything still holding a reference to
			// this array sees the cleared values.
			for (int i = 0; i < this.changeKingVriSuf.Length; i++)
			{
				this.changeKingVriSuf[i] = 0;
			}
			for (int j = 0; j < 4; j++)
			{
				// -1 marks an unknown card count, unlike 0, which is a real count.
				this.cardNum[j] = -1;
				this.BackACountArray[j] = 0;
				this.TianChuaiValueVriSuf[j] = "0";
			}
			this.JiaoFenStageVriSuf = string.Empty;
			this.TianYaoVriSuf = -1;
			this.GiveUpSiteVriSuf = -1;
			this.IsPardEndVriSuf = false;
		}
	}
}
