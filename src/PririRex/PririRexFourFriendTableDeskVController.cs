/*
 * Builds the four-seat friend-table desk view on top of the base four-seat desk controller. InitUI
 * must run first: it looks up each seat's anchors and chat tip under baseParent by seat-numbered
 * paths "0" to "3", hooks head presses and fills the room id and base stake labels. The later
 * overrides read those cached fields and refresh labels from FriendTable: game count, per-seat
 * score, avatar and room-owner marker. The card and prop anchor lists are handed to oncoordinate
 * in seat order.
 */
using System;
using DalroRia;
using ElteNo.CBase;
using ElteNo.GameHall;
using UnityEngine;
using BririBex;
using TordaTia;
using XLua;
using System.Security.Cryptography;
using System.Collections.Generic;

namespace PririRex
{
	/// <summary>
	/// The XLua Hotfix attribute lets this class's methods be patched from Lua at runtime.
	/// </summary>
	[Hotfix]
	public class PririRexFourFriendTableDeskVController : PririRexFourDeskVController
	{
		/// <summary>
		/// Indexed by local seat 0 to 3, so ShowPlayerChattips needs the looked-up seat to be in
		/// that range.
		/// </summary>
		GameObject[] chatTips;
		/// <summary>
		/// InitUI assigns only anchors 0 to 3, and InitPlayerCardPosition passes only those four.
		/// </summary>
		Transform playercardpos0;
		Transform playercardpos1;
		Transform playercardpos2;
		Transform playercardpos3;
		Transform playercardpos4;
		/// <summary>
		/// InitUI assigns only anchors 0 to 3, and InitPlayerPropPosition passes only those four.
		/// </summary>
		Transform playerPropPos0;
		Transform playerPropPos1;
		Transform playerPropPos2;
		Transform playerPropPos3;
		Transform playerPropPos4;
		Texture _mWxHeadDeauflt;

		public PririRexFourFriendTableDeskVController(SSWYUIAsset asset) : base(asset)	//构造函数
		{
			
		}
		protected override void Prog_InitView ()		//初始化试图；
		{
			base.Prog_InitView();

		}

		public override void InitUI()
		{
			// Runs first because the lookups below use baseParent, _head and _username, which this
			// class never assigns.
			base.InitUI ();
		
			chatTips = new GameObject[4];
			// Seat 3's panel holds the game-count widget, and SetFtableJuShu and ShowFriendRoomId
			// later write into its children.
			_ftableJushu = baseParent.Find("3/friendgamecount").gameObject;		//总玩家局数

			playercardpos0 = baseParent.Find("0/playercardpos0");
			playercardpos1 = baseParent.Find("1/playercardpos1");
			playercardpos2 = baseParent.Find("2/playercardpos2");
			playercardpos3 = baseParent.Find("3/playercardpos3");

			playerPropPos0 = baseParent.Find("0/chair/playerPropPos0");
			playerPropPos1 = baseParent.Find("1/chair/playerPropPos1");
			playerPropPos2 = baseParent.Find("2/chair/playerPropPos2");
			playerPropPos3 = baseParent.Find("3/chair/playerPropPos3");
			
			// Seat 1's avatar texture is read before any head image is loaded, so it holds
			// whatever the prefab starts with; it must run before SetUsername replaces it.
			_mWxHeadDeauflt = (_username[1].transform.Find("wxImg").GetComponent<UITexture>()).mainTexture;

			// Only seats 1 to 3 are hooked. The head and its avatar background both call the same
			// handler, so either one opens that seat.
			UIEventListener.Get (_head[1]).onPress += OnPressUserHead1;
			UIEventListener.Get (_head[2]).onPress += OnPressUserHead2;
			UIEventListener.Get (_head[3]).onPress += OnPressUserHead3;

			UIEventListener.Get (_username [1].transform.Find ("wxImg/bg").gameObject).onPress += OnPressUserHead1;
			UIEventListener.Get (_username [2].transform.Find ("wxImg/bg").gameObject).onPress += OnPressUserHead2;
			UIEventListener.Get (_username [3].transform.Find ("wxImg/bg").gameObject).onPress += OnPressUserHead3;

			chatTips[0] = baseParent.Find ("0/chattips").gameObject;
			chatTips[1] = baseParent.Find ("1/chattips").gameObject;
			chatTips[2] = baseParent.Find ("2/chattips").gameObject;
			chatTips[3] = baseParent.Find ("3/chattips").gameObject;
			// All four tips start hidden and are shown only by ShowPlayerChattips.
			for (int i = 0; i < chatTips.Length; i++) {
				chatTips [i].gameObject.SetActive (false);
			}
			_ftableJushu.transform.Find ("difen").GetComponent<UILabel> ().text = RALREVANTextManager.Instance.GetByID ("310020");
			_ftableJushu.transform.Find ("difennum").GetComponent<UILabel> ().text = SSWYUnitConvert.GetFloatString((FriendTable.GetCurDifen ()).ToString());
			baseParent.Find ("Object/Label").GetComponent<UILabel> ().text = FriendTable.GetCurFriendTableId ();
		}

		/// <summary>
		/// Acts only when the press goes down (pressed is true), so releasing the press does not
		/// fire it a second time.
		/// </summary>
		private void OnPressUserHead1(GameObject go,bool pressed)
		{
			if (pressed) onPressFTableHead (1);
		}

		private void OnPressUserHead2(GameObject go,bool pressed)
		{
			if (pressed) onPressFTableHead (2);
		}

		private void OnPressUserHead3(GameObject go,bool pressed)
		{
			if (pressed) onPressFTableHead (3);
		}

		private void OnPressUserHead4(GameObject go,bool pressed)
		{
			if (pressed) onPressFTableHead (4);
		}
		/// <summary>
		/// For example, game 3 of 8 puts "3" in the cur label and "/8" in the total label.
		/// </summary>
		public override void SetFtableJuShu()
		{
			_ftableJushu.SetActive(true);

			_ftableJushu.transform.Find("Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("310006");
			_ftableJushu.transform.Find("cur").GetComponent<UILabel>().text = FriendTable.GetGameCount().ToString();
			_ftableJushu.transform.Find("total").GetComponent<UILabel>().text = ("/" + FriendTable.GetMaxGameCount().ToString());
		}

		public override void SetUsername(RALREVANDeskInfo dinfo)
		{
			base.SetUsername(dinfo);
			// A negative seat skips all avatar work. A non-empty name loads the small head image,
			// turns the owner marker on only for the owner's seat and shows the avatar. An empty
			// name hides both the avatar and the uid label.
			if (dinfo.Nsite >= 0)
			{
				if (!string.IsNullOrEmpty(dinfo.Username))
				{
					string img = dinfo.Userimage;
					PureSingleton<RALREVANUtilityTools>.Instance.LoadHeadImg(img, _username[dinfo.Nsite].transform.Find("wxImg").gameObject, IMGSIZE.Small);
					if (FriendTable.GetRoomOwnerSite() == dinfo.Nsite)
						_username[dinfo.Nsite].transform.Find("wxImg/Sprite").gameObject.SetActive(true);
					else
						_username[dinfo.Nsite].transform.Find("wxImg/Sprite").gameObject.SetActive(false);
					_username[dinfo.Nsite].transform.Find("wxImg").gameObject.SetActive(true);
				}
				else
				{
					_username[dinfo.Nsite].transform.Find("wxImg").gameObject.SetActive(false);
					_username[dinfo.Nsite].transform.Find("uid").gameObject.SetActive(false);
				}
				SetChatIcon(dinfo);
				return;
			}
			
		}
		private void SetChatIcon(RALREVANDeskInfo dinfo)
		{
		}
		
		public override void InitPlayerCardPosition()
		{
			// List position is the seat index, so the order 0 to 3 must match the scene layout.
			List<Transform> list = new List<Transform>();
			list.Add(playercardpos0);
			list.Add(playercardpos1);
			list.Add(playercardpos2);
			list.Add(playercardpos3);
			
			oncoordinate("playerCard",list);
		}
		
		public override void InitPlayerPropPosition()
		{
			// Same seat ordering as the card anchors, passed under the "PlayerProp" key.
			List<Transform> listProp = new List<Transform>();
			listProp.Add(playerPropPos0);
			listProp.Add(playerPropPos1);
			listProp.Add(playerPropPos2);
			listProp.Add(playerPropPos3);
			
			oncoordinate("PlayerProp",listProp);
		}
		
		public override void ShowJzdFiveFtableScore()
		{
			TableSite site = null;
			// Scores are written by local seat index, so SiteCount must not exceed the four
			// name slots.
			for (int i = 0; i < jzdproxy.SiteCount; i++)
			{
				site = FriendTable.GetTableSiteByDSite(i);
				
				// The uid label is reused as the score display and is shown even when the seat has
				// no TableSite, in which case its text is cleared.
				_username[i].transform.Find("uid").gameObject.SetActive (true);
				if (site != null)
				{
					string sign = "+";
					if (site.getCurMoney() > 0)
					{
						sign = "+";
					}
					else
					{
						sign = string.Empty;
					}
					
					// The score is formatted by SSWYUnitConvert, so the sign chosen above does
					// not reach the label.
					_username[i].transform.Find("uid").GetComponent<UILabel>().text = SSWYUnitConvert.GetFloatString (site.getCurMoney ());
				}
				else
				{
					_username[i].transform.Find("uid").GetComponent<UILabel>().text = string.Empty;
				}
			}
		}
		
		public override void ShowPlayerChattips(ChatInfo info)
		{
			int uid = Convert.ToInt32(info.uid);
			int timenum = info.length;
			GameTable tmpTable = TableMessageEvent.m_gameTable;
			// A return of -1 means the sender has no seat, so nothing is shown.
			int site = tmpTable.getUserDSiteByUID(uid);
			if(site!=-1) {
				chatTips[site].transform.Find ("time").gameObject.SetActive (true);
				chatTips[site].transform.Find ("time").GetComponent<UILabel> ().text = timenum.ToString ();
				// DelayHideTip is added only the first time and then reused. Each message resets
				// its delay to the message length, for example 5 shows "5" and sets a delay of 5.
				if (chatTips [site].GetComponent<DelayHideTip> () == null) {
					chatTips [site].gameObject.AddComponent<DelayHideTip> ();
				}
				chatTips [site].GetComponent<DelayHideTip> ().delaytime = timenum;
				chatTips [site].gameObject.SetActive (true);
			}
		}
		/// <summary>
		/// Deactivates the object it is given.
		/// </summary>
		private void TimeFinish(GameObject go)
		{
			go.SetActive (false);
		}
		/// <summary>
		/// Repeats the room number and base stake set in InitUI so they can be refreshed
		/// later; skipped while the view is not built.
		/// </summary>
		public override void ShowFriendRoomId()
		{
			if (_view != null)
			{
				baseParent.Find("Object/Label").GetComponent<UILabel>().text = FriendTable.GetCurFriendTableId();
				_ftableJushu.transform.Find("difen").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("310020");
				_ftableJushu.transform.Find("difennum").GetComponent<UILabel>().text = SSWYUnitConvert.GetFloatString((FriendTable.GetCurDifen()).ToString());
			}
		}
	}

	
}
