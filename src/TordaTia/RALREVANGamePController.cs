using BririBex;
using DalroRia;
using ElteNo.CBase;
using PririRex;
using PureMVC.Patterns;
using ZalvaFen;
using GameClient = ElteNo.CBase.GameClient;

namespace TordaTia
{
	/// <summary>
	/// PureMVC proxy "GameProxy": the game being played (CurGame), the kind of room it is played
	/// in (GameType, a RALREVANGameRoomType value) and the hall-side flags around it.
	/// </summary>
	public class RALREVANGamePController : Proxy
	{
		public const string NAME = "GameProxy";

		/// <summary>
		/// True while a club room is open from the friend hall.
		/// </summary>
		public static bool IsOpenClubRoom;

		private RALREVANGameBase _curGame;

		private int _gameType;

		private string _gameId = string.Empty;

		public bool IsWaiting;

		public bool waitingState;

		public bool IsShareProc;

		public bool IsMatchSignUp;

		/// <summary>
		/// Shows the wheel sign-up once the invited game's table is ready.
		/// </summary>
		public bool NeedShowSignUp;

		public int MatchID;

		public RALREVANGamePController() : base("GameProxy")
		{
		}

		public RALREVANGameBase CurGame
		{
			get { return this._curGame; }
			set { this._curGame = value; }
		}

		/// <summary>
		/// The room type the current game was started in, as RALREVANGameRoomType.
		/// </summary>
		public int GameType
		{
			get { return this._gameType; }
			set { this._gameType = value; }
		}

		public bool IsMyNull
		{
			get { return this._curGame == null; }
		}

		public bool IsFriendTable
		{
			get { return this._gameType == (int)RALREVANGameRoomType.Friend; }
		}

		public bool isChampionship
		{
			get { return this._gameType == (int)RALREVANGameRoomType.Championship; }
		}

		/// <summary>
		/// True when the current game is one of the mahjong games.
		/// </summary>
		public bool IsCurrengMahjong
		{
			get { return this._curGame is ZalvaFenGameBase; }
		}

		public bool IsHhmj
		{
			get { return GlobalVar.GetGameIdType(this.CurGameId) == GameId_Type.HHMJ; }
		}

		public bool IsYsmj
		{
			get { return GlobalVar.GetGameIdType(this.CurGameId) == GameId_Type.YSMJ; }
		}

		public bool IsMcmj
		{
			get { return GlobalVar.GetGameIdType(this.CurGameId) == GameId_Type.MCMJ; }
		}

		/// <summary>
		/// Games played at the current friend table.
		/// </summary>
		public int GetGameCount
		{
			get { return FriendTable.GetGameCount(); }
		}

		/// <summary>
		/// Seats of the current room, or before it is entered of the room the room proxy enters; 4
		/// before a room is known.
		/// </summary>
		public int SeatCount
		{
			get
			{
				GameRoom room = GameClient.GetCurGameRoom();
				BririBex.RALREVANRoomPController roomProxy = base.Facade.RetrieveProxy("RoomProxy") as BririBex.RALREVANRoomPController;
				int roomid;
				if (room == null && roomProxy != null && int.TryParse(roomProxy.roomid, out roomid))
				{
					room = GameRoomList.GetRoomById(roomProxy.gameid, roomid);
				}
				return room != null ? room.site_count : 4;
			}
		}

		/// <summary>
		/// The hall to go back to, as the room proxy keeps it.
		/// </summary>
		public string LoginHallMode
		{
			get
			{
				RALREVANRoomPController roomProxy = base.Facade.RetrieveProxy("RoomProxy") as RALREVANRoomPController;
				return roomProxy != null ? roomProxy.GetLoginHallMode() : RALREVANConstant.LOGIN_TO_HALL;
			}
		}

		/// <summary>
		/// True once the current friend table has played out.
		/// </summary>
		public static bool IsFriendTableEnd
		{
			get { return FriendTable.CheckIsGameEnd(FriendTable.GetCurFriendTableId()); }
		}

		private string CurGameId
		{
			get { return string.IsNullOrEmpty(this._gameId) ? GlobalVar.GAME_ID : this._gameId; }
		}

		/// <summary>
		/// Base score of the current friend table, as text.
		/// </summary>
		public static string GetCurDiFenByFriend()
		{
			return FriendTable.GetCurDifen().ToString();
		}

		/// <summary>
		/// Emoji and props go together at friend tables: the table's props setting allows both.
		/// </summary>
		public static bool CanUseEmoji()
		{
			return FriendTable.CanUseDaoJu();
		}

		/// <summary>
		/// The table's display seat of a view seat. Views of a two-seat table put the other player
		/// opposite (view seat 2), which is display seat 1; otherwise the two are the same.
		/// </summary>
		public int GetSeat(int site)
		{
			if (this.SeatCount == 2 && site == (int)RALREVANPlayerSite.Opposite)
			{
				return 1;
			}
			return site;
		}

		/// <summary>
		/// At each deal and settlement of a mahjong hand the hand's ting auto play ends and auto
		/// play follows the player's saved choice again.
		/// </summary>
		public void SetMajongAutoPlay()
		{
			if (!this.IsCurrengMahjong)
			{
				return;
			}
			ZalvaFenGamePController mahjongProxy = base.Facade.RetrieveProxy("MahjongGameProxy") as ZalvaFenGamePController;
			if (mahjongProxy != null)
			{
				mahjongProxy.TingAutoPlay = false;
				mahjongProxy.AutoPlayState = mahjongProxy.LocalAutoPlay;
			}
		}

		/// <summary>
		/// Makes the game object for a game id and room type (RALREVANGameRoomType); the quick
		/// start command then builds and loads it.
		/// </summary>
		public void InitGame(string gameid, int roomType)
		{
			this._gameId = gameid;
			this._gameType = roomType;
			this.IsWaiting = false;
			bool two = this.SeatCount == 2;
			RALREVANGameRoomType type = (RALREVANGameRoomType)roomType;
			this._curGame = CreateGame(GlobalVar.GetGameIdType(gameid), type, two);
		}

		private static RALREVANGameBase CreateGame(GameId_Type id, RALREVANGameRoomType type, bool two)
		{
			bool friend = type == RALREVANGameRoomType.Friend;
			bool champion = type == RALREVANGameRoomType.Championship;
			switch (id)
			{
				case GameId_Type.DDZ:
					if (friend) return new DalroRiaFriendGameBase();
					if (champion) return new DalroRiaChampionshipsGameBase();
					return new DalroRiabarGamebase();
				case GameId_Type.JZD:
					if (friend) return new PririRexFriendGameBase();
					if (champion) return new PririRexChampionshipsGameBase();
					return new PririRexBarGameBase();
				case GameId_Type.JZDFOUR:
					if (friend) return new RALREVANFourJzdFriendTableGameBase();
					return new RALREVANFourJzdGameBase();
				case GameId_Type.JZDFIVE:
					if (friend) return new RALREVANFiveJzdFriendTableGameBase();
					return new RALREVANFiveJzdGameBase();
				case GameId_Type.WANGSAN:
					if (friend) return new RALREVANYsWangSanFriendTableGameBase();
					return new RALREVANYsWangSanGameBase();
				case GameId_Type.ANIMAL_24:
					return new DaltaTia.DaltaTiaPController();
				case GameId_Type.HXMJ:
					return new RALREVANHxFriendsGame();
				case GameId_Type.ZJMJ:
					return new RALREVANZhjFriendsGame();
				case GameId_Type.NDGMJ:
					return new RALREVANNanDaGangFriendsGame();
				case GameId_Type.TDHMJ:
					if (friend) return new RALREVANTuiDaoHuFriendsGame();
					if (champion) return new RALREVANTuiDaoHuChampionshipGameBase();
					return new RALREVANTuiDaoHuFourPeopleGame();
				case GameId_Type.MCMJ:
					if (friend) return two ? new RALREVANMengCunTwoPeopleFriendsGame() : new RALREVANMengCunFriendsGame();
					if (champion) return new RALREVANMengCunChampionshipGame();
					if (type == RALREVANGameRoomType.ZLS) return new RALREVANMengCunZlsGame();
					return two ? new RALREVANMengCunTwoPeopleGame() : new RALREVANMengCunFourPeopleGame();
				case GameId_Type.YSMJ:
					if (friend) return two ? new RALREVANYanShanTwoPeopleFriendsGame() : new RALREVANYanshanFriendsGame();
					if (champion) return new RALREVANYanShanChampionshipGame();
					if (type == RALREVANGameRoomType.ZLS) return new RALREVANYanShanZlsGame();
					return two ? new RALREVANYanShanTwoPeopleGame() : new RALREVANYanShanFourPeopleGame();
				default:
					if (friend) return two ? new RALREVANTwoPeopleFriendsGame() : new SSWYFriendsGame();
					if (champion) return new ZalvaFenChampionshipGame();
					if (type == RALREVANGameRoomType.ZLS) return new SSWYZLSGame();
					if (type == RALREVANGameRoomType.INVITEGAME) return new SSWYInviteFriendsGame();
					return two ? new RALREVANTwoPeopleGame() : new SSWYFourPeopleGame();
			}
		}
	}
}
