/*
 * Drives a four-seat replay of a recorded card game, using the recorded video found through
 * playBackProxy.iRecordID and playBackProxy.video_code. Prog_InitView binds seat-indexed Transform
 * arrays to the four-seat layout and clears every event icon. InitPlayerEvent decodes the initial
 * data into dizhu, Chuai and FanChuai markers and then deals the hand cards. UpdatePlayerEvent
 * replays one recorded step at a time, or starts over through InitPlayerEvent when the step is
 * negative. Each overridable member first checks a static XLua DelegateBridge and, if one is set,
 * hands the whole call to it instead of running the C# body.
 */
using System;
using System.Collections.Generic;
using ElteNo.CBase;
using DalroRia;
using UnityEngine;
using XLua;

namespace BririBex
{
	public class RALREVANYsWangsanPlayBackVController : RALREVANPokerPlayeBackVController
	{
		/// <summary>
		/// Set by InitHandCard and cleared by the first UpdateHandCard after it, so
		/// InitHandCard_change_color(false) runs once per deal.
		/// </summary>
		private bool _bColor_change;

		/// <summary>
		/// One static XLua bridge per overridable member. When a bridge is non-null, the matching
		/// method forwards its arguments to it and skips its own body, except the constructor,
		/// which runs its body first.
		/// </summary>
		private static XLua.DelegateBridge _c__Hotfix0_ctor;

		private static XLua.DelegateBridge __Hotfix0_Prog_InitView;

		private static XLua.DelegateBridge __Hotfix0_InitTableInfo;

		private static XLua.DelegateBridge __Hotfix0_InitUserInfo;

		private static XLua.DelegateBridge __Hotfix0_InitSpeInfo;

		private static XLua.DelegateBridge __Hotfix0_InitPlayerEvent;

		private static XLua.DelegateBridge __Hotfix0_InitHandCard;

		private static XLua.DelegateBridge __Hotfix0_UpdateHandCard;

		private static XLua.DelegateBridge __Hotfix0_UpdateSendCard;

		private static XLua.DelegateBridge __Hotfix0_ShowUserTurnlabel;

		private static XLua.DelegateBridge __Hotfix0_ShowEndMingCi;

		private static XLua.DelegateBridge __Hotfix0_SetEventIconActive;

		private static XLua.DelegateBridge __Hotfix0_UpdatePlayerEvent;

		public RALREVANYsWangsanPlayBackVController(SSWYUIAsset asset)
			: base(asset)
		{
			// Every seat array is sized for four seats, and Prog_InitView fills the Transform
			// arrays in seat order.
			Check_ysWangsan = true;
			userInfo = new Transform[4];
			handCardParent = new Transform[4];
			sendCardParent = new Transform[4];
			usertalkLabel = new Transform[4];
			minciLable = new Transform[4];
			eventicon = new Transform[4];
			delaySend = new Transform[4];
			dizhuIcon = new Transform[4];
			// -1 means the seat has no tianchuai mark. InitPlayerEvent only ever sets entries to
			// 1, and its -1 test decides which seats get a Chuai icon.
			istianchuai = new int[4] { -1, -1, -1, -1 };
			// The constructor body runs before the bridge is called, so a bridge already sees the
			// arrays allocated.
			XLua.DelegateBridge obj = _c__Hotfix0_ctor;
			if (obj != null)
			{
				obj.__Gen_Delegate_Imp25(this, asset);
			}
		}

		protected override void Prog_InitView()
		{
			XLua.DelegateBridge obj = __Hotfix0_Prog_InitView;
			if (obj != null)
			{
				obj.__Gen_Delegate_Imp2(this);
				return;
			}
			// The base view is built first. The lines below then switch to the four-seat
			// containers and hide the three- and five-seat ones.
			base.Prog_InitView();
			peoplerightTop.gameObject.SetActive(false);
			peopleleftTop.gameObject.SetActive(false);
			peopleCenter.gameObject.SetActive(false);
			peopleCenter_four.gameObject.SetActive(true);
			peoplerightBottom.gameObject.SetActive(false);
			peopleleftBottom.gameObject.SetActive(false);
			peopleTop_mid.gameObject.SetActive(true);
			peoplerightBottom_four.gameObject.SetActive(true);
			peopleleftBottom_four.gameObject.SetActive(true);
			handpokerFourPeople.gameObject.SetActive(true);
			handpokerFivePeople.gameObject.SetActive(false);
			handpokerThreePeople.gameObject.SetActive(false);
			menuFivePeople.gameObject.SetActive(false);
			menuThreePeople.gameObject.SetActive(false);
			menuFourPeople.gameObject.SetActive(true);
			sendPokerFourPeople.gameObject.SetActive(true);
			sendPokerFivePeople.gameObject.SetActive(false);
			sendPokerThreePeople.gameObject.SetActive(false);
			// The slot order here fixes the seat index used everywhere else: 0 center, 1 right
			// bottom, 2 top middle, 3 left bottom. Every array below repeats this order, so a
			// change must be made to all of them together.
			userInfo[0] = peopleCenter_four.Find("userinfo");
			userInfo[1] = peoplerightBottom_four.Find("userinfo");
			userInfo[2] = peopleTop_mid.Find("userinfo");
			userInfo[3] = peopleleftBottom_four.Find("userinfo");
			handCardParent[0] = handpokerFourPeople.Find("center/handpoker");
			handCardParent[1] = handpokerFourPeople.Find("rightbottom/handpoker");
			handCardParent[2] = handpokerFourPeople.Find("top_mid/handpoker");
			handCardParent[3] = handpokerFourPeople.Find("leftbottom/handpoker");
			sendCardParent[0] = sendPokerFourPeople.Find("center/card/gird");
			sendCardParent[1] = sendPokerFourPeople.Find("rightBottom/card/gird");
			sendCardParent[2] = sendPokerFourPeople.Find("top_mid/card/gird");
			sendCardParent[3] = sendPokerFourPeople.Find("leftBottom/card/gird");
			usertalkLabel[0] = menuFourPeople.Find("center/text/textlist");
			usertalkLabel[1] = menuFourPeople.Find("rightBottom/text/textlist");
			usertalkLabel[2] = menuFourPeople.Find("top_mid/text/textlist");
			usertalkLabel[3] = menuFourPeople.Find("leftBottom/text/textlist");
			minciLable[0] = menuFourPeople.Find("center/text/textmingci");
			minciLable[1] = menuFourPeople.Find("rightBottom/text/textmingci");
			minciLable[2] = menuFourPeople.Find("top_mid/text/textmingci");
			minciLable[3] = menuFourPeople.Find("leftBottom/text/textmingci");
			eventicon[0] = peopleCenter_four.Find("eventIcon");
			eventicon[1] = peoplerightBottom_four.Find("eventIcon");
			eventicon[2] = peopleTop_mid.Find("eventIcon");
			eventicon[3] = peopleleftBottom_four.Find("eventIcon");
			delaySend[0] = menuFourPeople.Find("center/delay");
			delaySend[1] = menuFourPeople.Find("rightBottom/delay");
			delaySend[2] = menuFourPeople.Find("top_mid/delay");
			delaySend[3] = menuFourPeople.Find("leftBottom/delay");
			dizhuIcon[0] = peopleCenter_four.Find("dizhupan/dizhu");
			dizhuIcon[1] = peoplerightBottom_four.Find("dizhupan/dizhu");
			dizhuIcon[2] = peopleTop_mid.Find("dizhupan/dizhu");
			dizhuIcon[3] = peopleleftBottom_four.Find("dizhupan/dizhu");
			clearTextArray = new int[4] { 0, 1, 2, 3 };
			// Resets the step counter for a fresh replay, with totalStep taken from GetTotalSteps.
			playBackProxy.totalStep = GetTotalSteps();
			playBackProxy.curStepIndex = 0;
			curGameId = "wangsan";
			// Starts every seat's event icon as Empty, so InitPlayerEvent only has to turn on the
			// icons it needs.
			for (int i = 0; i < eventicon.Length; i++)
			{
				SetEventIconActive(new RALREVANDeskInfo(i, EventIcon.Empty));
			}
		}

		public override void InitTableInfo()
		{
			XLua.DelegateBridge obj = __Hotfix0_InitTableInfo;
			if (obj != null)
			{
				obj.__Gen_Delegate_Imp2(this);
				return;
			}
			// The three-seat room header is hidden before the record lookups. It therefore stays
			// hidden even when a lookup fails and no header is shown at all.
			menuTop.Find("roomInfo/3people").gameObject.SetActive(false);
			FrdGameRecObj frdGameRecObj = FrdGameRecList.GetFrdGameRecObj(playBackProxy.iRecordID);
			if (frdGameRecObj == null)
			{
				return;
			}
			FrdGameRecPartItem frdGamePartItem = FrdGameRecList.GetFrdGamePartItem(playBackProxy.video_code);
			if (frdGamePartItem == null)
			{
				return;
			}
			FrdGamePartVideo part_video = frdGamePartItem.part_video;
			if (part_video != null)
			{
				// The header text is the bracketed game name, the room number, the day string for
				// game_time and then its HH:mm time. game_time is parsed twice with
				// Convert.ToDateTime, which throws on a string it cannot read.
				menuTop.Find("roomInfo/5people/Label").GetComponent<UILabel>().text = "【" + createRoomProxy.GetGameName(frdGameRecObj.gameid) + "】房号:" + frdGameRecObj.roomnum + " " + RALREVANDateConvert.ConvertDateToDayString(Convert.ToDateTime(part_video.game_time)) + Convert.ToDateTime(part_video.game_time).ToString("HH:mm");
				menuTop.Find("roomInfo/5people").gameObject.SetActive(true);
			}
		}

		public override void InitUserInfo()
		{
			XLua.DelegateBridge obj = __Hotfix0_InitUserInfo;
			if (obj != null)
			{
				obj.__Gen_Delegate_Imp2(this);
			}
			else
			{
				base.InitUserInfo();
			}
		}

		public override void InitSpeInfo()
		{
			XLua.DelegateBridge obj = __Hotfix0_InitSpeInfo;
			if (obj != null)
			{
				obj.__Gen_Delegate_Imp2(this);
				return;
			}
			// Builds one bracketed name per play-way id, in list order. Ids [3, 7] give "[name of
			// 3][name of 7]", and an empty list leaves the label empty.
			FrdGameRecObj frdGameRecObj = FrdGameRecList.GetFrdGameRecObj(playBackProxy.iRecordID);
			if (frdGameRecObj != null)
			{
				List<int> spePlayWaysItem = frdGameRecObj.spePlayWaysItem;
				string text = string.Empty;
				for (int i = 0; i < spePlayWaysItem.Count; i++)
				{
					int num = spePlayWaysItem[i];
					text = text + "[" + createRoomProxy.GetPlayWayName(RALREVANConstant.GAMEID_WANGSAN, num.ToString()) + "]";
				}
				peopleCenter_four.Find("speTips/Label").GetComponent<UILabel>().text = text;
			}
		}

		public override void InitPlayerEvent()
		{
			XLua.DelegateBridge obj = __Hotfix0_InitPlayerEvent;
			if (obj != null)
			{
				obj.__Gen_Delegate_Imp2(this);
				return;
			}
			FrdGameRecPartItem frdGamePartItem = FrdGameRecList.GetFrdGamePartItem(playBackProxy.video_code);
			if (frdGamePartItem == null)
			{
				return;
			}
			FrdGamePartVideo part_video = frdGamePartItem.part_video;
			if (part_video == null)
			{
				return;
			}
			// Layout read below: index 0 is the dizhu seat and 1 is istianyao. Indices 4–7 hold
			// one code per seat (1 for Chuai, 5 for FanChuai), and 8–11 hold a per-seat tianchuai
			// flag. Arrays shorter than 14 are ignored.
			int[] game_init_data = part_video.game_init_data;
			if (game_init_data == null || game_init_data.Length < 14)
			{
				return;
			}
			isdizhu = game_init_data[0];
			istianyao = game_init_data[1];
			// num is the seat for index i, that is i − 4. If several seats carry the same code,
			// the last one wins: data[5] == 1 and data[7] == 1 leave iChuaiSite at 3. Neither
			// field is reset here, so when no seat has a code the field keeps its earlier value.
			int num = 0;
			for (int i = 4; i < 8; i++)
			{
				if (game_init_data[i] == 1)
				{
					iChuaiSite = num;
				}
				if (game_init_data[i] == 5)
				{
					iFanChuaiSite = num;
				}
				num++;
			}
			// Index j maps to seat j − 8, so data[9] == 1 marks seat 1. Entries only move from -1
			// to 1, so a seat marked on one call stays marked on later calls.
			for (int j = 8; j < 12; j++)
			{
				if (game_init_data[j] == 1)
				{
					num = j - 8;
					istianchuai[num] = 1;
				}
			}
			for (int k = 0; k < dizhuIcon.Length; k++)
			{
				// One dizhu icon is shown when isdizhu is 0–3, and any other value hides all four.
				dizhuIcon[k].gameObject.SetActive(k == isdizhu);
			}
			// Icons are applied in this order: FanChuai, then the tianchuai seats, then
			// iChuaiSite. A seat that falls in more than one group therefore gets the Chuai call
			// last.
			if (iFanChuaiSite != -1)
			{
				SetEventIconActive(new RALREVANDeskInfo(iFanChuaiSite, EventIcon.FanChuai));
			}
			for (int l = 0; l < istianchuai.Length; l++)
			{
				if (istianchuai[l] != -1)
				{
					SetEventIconActive(new RALREVANDeskInfo(l, EventIcon.Chuai));
				}
			}
			if (iChuaiSite != -1)
			{
				SetEventIconActive(new RALREVANDeskInfo(iChuaiSite, EventIcon.Chuai));
			}
			// Dealing happens after the markers are set. A negative step passed to
			// UpdatePlayerEvent therefore also re-deals the hand cards.
			InitHandCard();
		}

		public override void InitHandCard()
		{
			XLua.DelegateBridge obj = __Hotfix0_InitHandCard;
			if (obj != null)
			{
				obj.__Gen_Delegate_Imp2(this);
				return;
			}
			FrdGameRecPartItem frdGamePartItem = FrdGameRecList.GetFrdGamePartItem(playBackProxy.video_code);
			if (frdGamePartItem != null)
			{
				FrdGamePartVideo part_video = frdGamePartItem.part_video;
				if (part_video != null)
				{
					string[] site_cards = part_video.site_cards;
					if (site_cards != null)
					{
						// site_cards is indexed by seat, so more than four entries would run past
						// handCardParent.
						for (int i = 0; i < site_cards.Length; i++)
						{
							CreateCard(handCardParent[i], pokerPrefeb, i, site_cards[i], true, false);
						}
					}
				}
			}
			// The colour call and the flag are set even when no video or cards were found.
			InitHandCard_change_color(true);
			_bColor_change = true;
		}

		public override void UpdateHandCard(int step)
		{
			XLua.DelegateBridge obj = __Hotfix0_UpdateHandCard;
			if (obj != null)
			{
				obj.__Gen_Delegate_Imp81(this, step);
				return;
			}
			// The base update runs before the colour reset, so the first step after a deal is
			// drawn and then recoloured with InitHandCard_change_color(false).
			base.UpdateHandCard(step);
			if (_bColor_change)
			{
				InitHandCard_change_color(false);
				_bColor_change = false;
			}
		}

		public override void UpdateSendCard(int step)
		{
			XLua.DelegateBridge obj = __Hotfix0_UpdateSendCard;
			if (obj != null)
			{
				obj.__Gen_Delegate_Imp81(this, step);
				return;
			}
			// CheckGiveUp runs only after the base has drawn the step's sent cards.
			base.UpdateSendCard(step);
			CheckGiveUp(step);
		}

		/// <summary>
		/// With no bridge set, this passes the call straight to the base. InitUserInfo,
		/// ShowEndMingCi and SetEventIconActive follow the same pattern.
		/// </summary>
		public override void ShowUserTurnlabel(TextInfo info, Transform[] par, bool isCurSite)
		{
			XLua.DelegateBridge obj = __Hotfix0_ShowUserTurnlabel;
			if (obj != null)
			{
				obj.__Gen_Delegate_Imp914(this, info, par, isCurSite);
			}
			else
			{
				base.ShowUserTurnlabel(info, par, isCurSite);
			}
		}

		public override void ShowEndMingCi(int step)
		{
			XLua.DelegateBridge obj = __Hotfix0_ShowEndMingCi;
			if (obj != null)
			{
				obj.__Gen_Delegate_Imp81(this, step);
			}
			else
			{
				base.ShowEndMingCi(step);
			}
		}

		public override void SetEventIconActive(RALREVANDeskInfo dinfo)
		{
			XLua.DelegateBridge obj = __Hotfix0_SetEventIconActive;
			if (obj != null)
			{
				obj.__Gen_Delegate_Imp25(this, dinfo);
				return;
			}
			base.SetEventIconActive(dinfo);
		}

		public override void UpdatePlayerEvent(int step)
		{
			XLua.DelegateBridge obj = __Hotfix0_UpdatePlayerEvent;
			if (obj != null)
			{
				obj.__Gen_Delegate_Imp81(this, step);
				return;
			}
			FrdGameRecPartItem frdGamePartItem = FrdGameRecList.GetFrdGamePartItem(playBackProxy.video_code);
			if (frdGamePartItem == null)
			{
				return;
			}
			FrdGamePartVideo part_video = frdGamePartItem.part_video;
			if (part_video == null)
			{
				return;
			}
			List<FrdGamePartVideoStep> step_list = part_video.step_list;
			if (step_list != null && step_list.Count > 0)
			{
				// Only a step inside step_list is replayed, hand cards first and then sent cards.
				// With 10 steps, step 10 does nothing, step -1 restarts through InitPlayerEvent,
				// and a null entry is skipped. A null or empty list does nothing for any step.
				if (step >= 0 && step < step_list.Count)
				{
					FrdGamePartVideoStep frdGamePartVideoStep = step_list[step];
					if (frdGamePartVideoStep != null)
					{
						UpdateHandCard(step);
						UpdateSendCard(step);
					}
				}
				else if (step < 0)
				{
					InitPlayerEvent();
				}
			}
		}

		/// <summary>
		/// Calls the base-class version directly, bypassing the override above. Each Base* method
		/// below does the same for its own member.
		/// </summary>
		private void BaseInitView()
		{
			base.Prog_InitView();
		}

		private void BaseInitTableInfo()
		{
			base.InitTableInfo();
		}

		private void BaseInitUserInfo()
		{
			base.InitUserInfo();
		}

		private void BaseInitSpeInfo()
		{
			base.InitSpeInfo();
		}

		private void BaseInitPlayerEvent()
		{
			base.InitPlayerEvent();
		}

		private void BaseInitHandCard()
		{
			base.InitHandCard();
		}

		private void BaseUpdateHandCard(int step)
		{
			base.UpdateHandCard(step);
		}

		private void BaseUpdateSendCard(int step)
		{
			base.UpdateSendCard(step);
		}

		private void BaseShowUserTurnlabel(TextInfo info, Transform[] par, bool isCurSite)
		{
			base.ShowUserTurnlabel(info, par, isCurSite);
		}

		private void BaseShowEndMingCi(int step)
		{
			base.ShowEndMingCi(step);
		}

		private void BaseSetEventIconActive(RALREVANDeskInfo dinfo)
		{
			base.SetEventIconActive(dinfo);
		}

		private void BaseUpdatePlayerEvent(int step)
		{
			base.UpdatePlayerEvent(step);
		}
	}
}
