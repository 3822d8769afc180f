using System;
using UnityEngine;
using BririBex;
using ElteNo.CBase;
using PureMVC.Patterns;
using ElteNo.GameHall;
using GameClient = ElteNo.GameHall.GameClient;
namespace BririBex
{
    /// <summary>
    /// Most getters read live from GameClient on every call, so the values always reflect the
    /// current hall data and are never cached here.
    /// </summary>
    public class RALREVANPlayer
    {
		#region get property

		private string _userIDVriSuf = string.Empty;

		public string UserIDVriSuf
		{
			get { 
				// Index 3 of hall_userinfo holds the user ID; the other getters read indexes 0, 1,
				// 4, 5, 6 and 9.
				return GameClient.hall_userinfo [3].ToString (); 
		    }
		}

		private string _playerHeadIDVriSuf = string.Empty;

        public string HeadIDVriSuf
        {
            get {
                int headID = GameClient.GetMyHeadImage();
                return headID.ToString();
            }
        }

        public int PangXieVriSuf
        {
            get { return GameClient.hall_userinfo[0]; }
        }
        public int DiamonVriSuf
        {
            get { return GameClient.GetMyDiamond(); }
        }
        public int BiSaiQuanVriSuf
        {
            get { return GameClient.hall_userinfo[9]; }
        }
        int _pangXieVriSuf = 0;
		public int CoinVriSuf
		{
            get { return GameClient.hall_userinfo[1]; }
		}

		private int _biSaiQuanVriSuf = 0;


		private int _coinVriSuf = 0;


		private int _myBeanVriSuf = 0;


        public int LevelVriSuf
        {
            get { return GameClient.hall_userinfo[5]; }
        }

		public int MyBeanVriSuf
		{
            get { return GameClient.hall_userinfo[6]; }
		}


		private int _levelVriSuf = 0;


		private string _hailFromVriSuf = string.Empty;
		/// <value>The hail from vri suf.</value>
		public string HailFromVriSuf
		{
			get { return _hailFromVriSuf; }
			set { _hailFromVriSuf = value; }
		}



		private bool _enableVriSuf = false;


		private RALREVANGender _sexVriSuf;


		/// <summary>
		/// 玩家性别
		/// </summary>
		/// <value>The sex vri suf.</value>
		public RALREVANGender SexVriSuf
		{
            // The raw int at index 4 is cast without a range check, so a value outside
            // RALREVANGender still comes back as that number.
            get { return (RALREVANGender)GameClient.hall_userinfo[4]; }
		}

		private string _nickVriSuf = string.Empty;


		/// <summary>
		/// 昵称
		/// </summary>
		/// <value>The nick vri suf.</value>
		public string NickVriSuf
		{
            get { return ElteNo.GameHall.XDataMessage.m_GameClient.GetMyUserName(); }
		}

		private string _sortNickVriSuf = string.Empty;


		private int _seatIDVriSuf = 0;


		private bool _isChangeNameVriSuf = false;


		/// <summary>
		/// 是否可以改名
		/// </summary>
		/// <value><c>true</c> if this instance is change name vri suf; otherwise, <c>false</c>.</value>
		public bool IsChangeNameVriSuf
		{
			get { return _isChangeNameVriSuf; }
			set { _isChangeNameVriSuf = value; }
		}

		private string _phoneVriSuf = string.Empty;

		public string PhoneVriSuf
		{
			get { return _phoneVriSuf; }
			set { _phoneVriSuf = value; }
		}

		/// <summary>
		/// 是否已绑定
		/// </summary>
		/// <value><c>true</c> if this instance is bingding phone vri suf; otherwise, <c>false</c>.</value>
		public bool IsBindingPhoneVriSuf
		{
			get
			{
				bool phoneEnabled=false;
				string phone = PhoneVriSuf;
				// A phone of "-" counts as unbound, the same as null or empty.
				if (!string.IsNullOrEmpty(phone)&& !phone.Equals("-"))
				{
					phoneEnabled = true;
				}
				return phoneEnabled;
			}


		}
		private string _IDCardVriSuf = string.Empty;

		public string IDCardVriSuf
		{
			get { return _IDCardVriSuf; }
			set { _IDCardVriSuf = value; }
		}
		/// <value><c>true</c> if this instance is bingding ID card vri suf; otherwise, <c>false</c>.</value>
		public bool IsBindingIDCardVriSuf
		{
			get
			{
				// Only "-" means unbound here, so an empty ID card string counts as bound; if the
				// setter stores null, this throws.
				bool needCheckedIDCard = !_IDCardVriSuf.Equals("-");
				return needCheckedIDCard;
			}
		}

		private bool _setBoxPwdVriSuf = false;

		/// <summary>
		/// 是否设置保险箱密码
		/// </summary>
		/// <value><c>true</c> if this instance is set box pwd vri suf; otherwise, <c>false</c>.</value>
		public bool IsSetBoxPwdVriSuf
		{
			get { return _setBoxPwdVriSuf; }
			set { _setBoxPwdVriSuf = value; }
		}

        public int MyDiamonDBoxVriSuf
        {
            get { return GameClient.GetMyDiamondBox(); }
        }
        public int LpTicketAVriSuf
        {
            get { return GameClient.GetMyLpTicketA(); }
        }

		private int iWCTStateVriSuf = 0;
		public int IWCTStateVriSuf
		{
            get { return iWCTStateVriSuf;}
			set{iWCTStateVriSuf=value;}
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
        private RALREVANPlayerState _stateVriSuf;
        /// <summary>
        /// 玩家状态
        /// </summary>
        public RALREVANPlayerState StateVriSuf
        {
            get { return _stateVriSuf; }
            set { _stateVriSuf = value; }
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
        public new const string NAME = "PlayerProxy";
        /// <summary>
        /// 临时保存好友搜索的ID
        /// </summary>
        public string tempUserId = string.Empty;
        private RALREVANPlayer _myInfo= null;
        public RALREVANPlayerPController()
            : base(NAME)
        {
            _myInfo = new RALREVANPlayer();
        }

        /// <summary>
        /// Passing null is allowed, because MyInfo replaces a null with a new empty player.
        /// </summary>
        public void  InitPlayerInfo(RALREVANPlayer info)
        {
            _myInfo = info;
        }
        public RALREVANPlayer MyInfo
        {
            get {

                if (_myInfo == null) {
                    _myInfo = new RALREVANPlayer();
                }
                return _myInfo;
            }
        }
    }
}
