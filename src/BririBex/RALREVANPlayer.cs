/*
 * Exposes the local player's profile and keeps it in a PureMVC proxy. Most numeric and identity
 * properties read live from GameClient.hall_userinfo by fixed index, or from client calls, on each
 * access. They therefore track the hall client's current data and cannot be set here. The rest,
 * such as phone, ID card and state flags, are stored on the object and must be filled in by
 * callers. RALREVANPlayerPController holds one instance, which it creates on demand when none is
 * set.
 */
using System;
using UnityEngine;
using BririBex;
using ElteNo.CBase;
using PureMVC.Patterns;
using ElteNo.GameHall;
using GameClient = ElteNo.GameHall.GameClient;
namespace BririBex
{
    public class RALREVANPlayer
    {
		#region get property

		private string _userID = string.Empty;

		public string UserID
		{
			get { 
				// Reads index 3 of hall_userinfo and formats it as a string on every access.
				return GameClient.hall_userinfo [3].ToString (); 
		    }
		}

		private string _playerHeadID = string.Empty;

        public string HeadID
        {
            get {
                // The head image id comes from GameClient and is returned as its decimal string.
                int headID = GameClient.GetMyHeadImage();
                return headID.ToString();
            }
        }

        public int PangXie
        {
            // Slots of hall_userinfo read here: 0 PangXie, 1 Coin, 3 UserID, 4 Sex, 5 Level, 6
            // MyBean, 9 BiSaiQuan; moving a slot means updating every property that reads it.
            get { return GameClient.hall_userinfo[0]; }
        }
        public int Diamon
        {
            get { return GameClient.GetMyDiamond(); }
        }
        public int BiSaiQuan
        {
            get { return GameClient.hall_userinfo[9]; }
        }
        int _pangXie = 0;
		public int Coin
		{
            get { return GameClient.hall_userinfo[1]; }
		}

		private int _biSaiQuan = 0;


		private int _coin = 0;


		private int _myBean = 0;


        public int Level
        {
            get { return GameClient.hall_userinfo[5]; }
        }

		public int MyBean
		{
            get { return GameClient.hall_userinfo[6]; }
		}


		private int _level = 0;


		private string _hailFrom = string.Empty;
		/// <value>The hail from.</value>
		public string HailFrom
		{
			get { return _hailFrom; }
			set { _hailFrom = value; }
		}



		private bool _enable = false;


		private RALREVANGender _sex;


		/// <summary>
		/// 玩家性别
		/// </summary>
		/// <value>The sex.</value>
		public RALREVANGender Sex
		{
            // The raw int at index 4 is cast without a range check, so a value outside
            // RALREVANGender still comes back as that number.
            get { return (RALREVANGender)GameClient.hall_userinfo[4]; }
		}

		private string _nick = string.Empty;


		/// <summary>
		/// 昵称
		/// </summary>
		/// <value>The nick.</value>
		public string Nick
		{
            // Goes through XDataMessage.m_GameClient instead of the GameClient type the other
            // properties use.
            get { return ElteNo.GameHall.XDataMessage.m_GameClient.GetMyUserName(); }
		}

		private string _sortNick = string.Empty;


		private int _seatID = 0;


		private bool _isChangeName = false;


		/// <summary>
		/// 是否可以改名
		/// </summary>
		/// <value><c>true</c> if this instance is change name; otherwise, <c>false</c>.</value>
		public bool IsChangeName
		{
			get { return _isChangeName; }
			set { _isChangeName = value; }
		}

		/// <summary>
		/// Stored locally rather than read from hall_userinfo; IsBindingPhone is derived from it.
		/// </summary>
		private string _phone = string.Empty;

		public string Phone
		{
			get { return _phone; }
			set { _phone = value; }
		}

		/// <summary>
		/// 是否已绑定
		/// </summary>
		/// <value><c>true</c> if this instance is bingding phone; otherwise, <c>false</c>.</value>
		public bool IsBindingPhone
		{
			get
			{
				bool phoneEnabled=false;
				string phone = Phone;
				// Both an empty value and the placeholder "-" mean unbound. Example: "" or "-"
				// gives false, and any other text gives true.
				if (!string.IsNullOrEmpty(phone)&& !phone.Equals("-"))
				{
					phoneEnabled = true;
				}
				return phoneEnabled;
			}


		}
		private string _IDCard = string.Empty;

		public string IDCard
		{
			get { return _IDCard; }
			set { _IDCard = value; }
		}
		/// <value><c>true</c> if this instance is bingding ID card; otherwise, <c>false</c>.</value>
		public bool IsBindingIDCard
		{
			get
			{
				// Only the exact "-" counts as unbound, so an empty IDCard reads as bound, unlike
				// the phone check.
				bool needCheckedIDCard = !_IDCard.Equals("-");
				return needCheckedIDCard;
			}
		}

		private bool _setBoxPwd = false;

		/// <summary>
		/// 是否设置保险箱密码
		/// </summary>
		/// <value><c>true</c> if this instance is set box pwd; otherwise, <c>false</c>.</value>
		public bool IsSetBoxPwd
		{
			get { return _setBoxPwd; }
			set { _setBoxPwd = value; }
		}

        public int MyDiamonDBox
        {
            get { return GameClient.GetMyDiamondBox(); }
        }
        public int LpTicketA
        {
            get { return GameClient.GetMyLpTicketA(); }
        }

		private int iWCTState = 0;
		public int IWCTState
		{
            get { return iWCTState;}
			set{iWCTState=value;}
		}   

		private int iSgState = 0;
		public int ISGState
		{
			get{return iSgState;}
			set{iSgState=value;}
		}
        #endregion

        /// <summary>
        /// 玩家状态
        /// </summary>
        private RALREVANPlayerState _state;
        /// <summary>
        /// 玩家状态
        /// </summary>
        public RALREVANPlayerState State
        {
            get { return _state; }
            set { _state = value; }
        }
        public RALREVANPlayer()
        {}
        /// <summary>
        /// 玩家资料
        /// </summary>
        public RALREVANPlayer(int[] info)
        {
        }
    }

    public class RALREVANPlayerPController : PureMVC.Patterns.Proxy
    {
        /// <summary>
        /// 'new' hides Proxy.NAME; this is the name passed to base(NAME) when the proxy is built.
        /// </summary>
        public new const string NAME = "PlayerProxy";
        /// <summary>
        /// 临时保存好友搜索的ID
        /// </summary>
        public string tempUserId = string.Empty;
        private RALREVANPlayer _myInfo= null;
        public RALREVANPlayerPController()
            : base(NAME)
        {
            // Starts with an empty player, so MyInfo is usable before InitPlayerInfo is called.
            _myInfo = new RALREVANPlayer();
        }

        public void  InitPlayerInfo(RALREVANPlayer info)
        {
            // Replaces the whole player object; nothing is carried over from the previous one.
            _myInfo = info;
        }
        public RALREVANPlayer MyInfo
        {
            get {

                // Re-creates an empty player if InitPlayerInfo was given null, so MyInfo never
                // returns null.
                if (_myInfo == null) {
                    _myInfo = new RALREVANPlayer();
                }
                return _myInfo;
            }
        }
    }
}
