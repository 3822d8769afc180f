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
		private bool _bColor_changeVriSuf;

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
			Check_ysWangsanVriSuf = true;
			// Seat arrays hold exactly four entries, indexed 0 to 3 in the order center,
			// right-bottom, top-mid, left-bottom as wired in Prog_InitView.
			userInfoVriSuf = new Transform[4];
			handCardParentVriSuf = new Transform[4];
			sendCardParentVriSuf = new Transform[4];
			usertalkLabelVriSuf = new Transform[4];
			minciLableVriSuf = new Transform[4];
			eventiconVriSuf = new Transform[4];
			delaySendVriSuf = new Transform[4];
			dizhuIconVriSuf = new Transform[4];
			// A value of -1 means the seat has no tianchuai marker; InitPlayerEvent sets a seat to
			// 1 when the recorded data flags it.
			istianchuaiVriSuf = new int[4] { -1, -1, -1, -1 };
			// When a hotfix delegate is registered it runs after the base fields are set, so it
			// sees the four-seat arrays already allocated.
			XLua.DelegateBridge obj = _c__Hotfix0_ctor;
			if (obj != null)
			{
				obj.__Gen_Delegate_Imp25(this, asset);
			}
		}

		/// <summary>
		/// Hides the three- and five-player layouts and shows only the four-player ones. It then
		/// binds each seat index to its nodes, so every later per-seat lookup depends on this
		/// ordering.
		/// </summary>
		protected override void Prog_InitView()
		{
			XLua.DelegateBridge obj = __Hotfix0_Prog_InitView;
			if (obj != null)
			{
				obj.__Gen_Delegate_Imp2(this);
				return;
			}
			// The base view must be built first, because the layout roots used below are assigned
			// there.
			base.Prog_InitView();
			peoplerightTopVriSuf.gameObject.SetActive(false);
			peopleleftTopVriSuf.gameObject.SetActive(false);
			peopleCenterVriSuf.gameObject.SetActive(false);
			peopleCenter_fourVriSuf.gameObject.SetActive(true);
			peoplerightBottomVriSuf.gameObject.SetActive(false);
			peopleleftBottomVriSuf.gameObject.SetActive(false);
			peopleTop_midVriSuf.gameObject.SetActive(true);
			peoplerightBottom_fourVriSuf.gameObject.SetActive(true);
			peopleleftBottom_fourVriSuf.gameObject.SetActive(true);
			handpokerFourPeopleVriSuf.gameObject.SetActive(true);
			handpokerFivePeopleVriSuf.gameObject.SetActive(false);
			handpokerThreePeopleVriSuf.gameObject.SetActive(false);
			menuFivePeopleVriSuf.gameObject.SetActive(false);
			menuThreePeopleVriSuf.gameObject.SetActive(false);
			menuFourPeopleVriSuf.gameObject.SetActive(true);
			sendPokerFourPeopleVriSuf.gameObject.SetActive(true);
			sendPokerFivePeopleVriSuf.gameObject.SetActive(false);
			sendPokerThreePeopleVriSuf.gameObject.SetActive(false);
			userInfoVriSuf[0] = peopleCenter_fourVriSuf.Find("userinfo");
			userInfoVriSuf[1] = peoplerightBottom_fourVriSuf.Find("userinfo");
			userInfoVriSuf[2] = peopleTop_midVriSuf.Find("userinfo");
			userInfoVriSuf[3] = peopleleftBottom_fourVriSuf.Find("userinfo");
			handCardParentVriSuf[0] = handpokerFourPeopleVriSuf.Find("center/handpoker");
			handCardParentVriSuf[1] = handpokerFourPeopleVriSuf.Find("rightbottom/handpoker");
			handCardParentVriSuf[2] = handpokerFourPeopleVriSuf.Find("top_mid/handpoker");
			handCardParentVriSuf[3] = handpokerFourPeopleVriSuf.Find("leftbottom/handpoker");
			sendCardParentVriSuf[0] = sendPokerFourPeopleVriSuf.Find("center/card/gird");
			sendCardParentVriSuf[1] = sendPokerFourPeopleVriSuf.Find("rightBottom/card/gird");
			sendCardParentVriSuf[2] = sendPokerFourPeopleVriSuf.Find("top_mid/card/gird");
			sendCardParentVriSuf[3] = sendPokerFourPeopleVriSuf.Find("leftBottom/card/gird");
			usertalkLabelVriSuf[0] = menuFourPeopleVriSuf.Find("center/text/textlist");
			usertalkLabelVriSuf[1] = menuFourPeopleVriSuf.Find("rightBottom/text/textlist");
			usertalkLabelVriSuf[2] = menuFourPeopleVriSuf.Find("top_mid/text/textlist");
			usertalkLabelVriSuf[3] = menuFourPeopleVriSuf.Find("leftBottom/text/textlist");
			minciLableVriSuf[0] = menuFourPeopleVriSuf.Find("center/text/textmingci");
			minciLableVriSuf[1] = menuFourPeopleVriSuf.Find("rightBottom/text/textmingci");
			minciLableVriSuf[2] = menuFourPeopleVriSuf.Find("top_mid/text/textmingci");
			minciLableVriSuf[3] = menuFourPeopleVriSuf.Find("leftBottom/text/textmingci");
			eventiconVriSuf[0] = peopleCenter_fourVriSuf.Find("eventIcon");
			eventiconVriSuf[1] = peoplerightBottom_fourVriSuf.Find("eventIcon");
			eventiconVriSuf[2] = peopleTop_midVriSuf.Find("eventIcon");
			eventiconVriSuf[3] = peopleleftBottom_fourVriSuf.Find("eventIcon");
			delaySendVriSuf[0] = menuFourPeopleVriSuf.Find("center/delay");
			delaySendVriSuf[1] = menuFourPeopleVriSuf.Find("rightBottom/delay");
			delaySendVriSuf[2] = menuFourPeopleVriSuf.Find("top_mid/delay");
			delaySendVriSuf[3] = menuFourPeopleVriSuf.Find("leftBottom/delay");
			dizhuIconVriSuf[0] = peopleCenter_fourVriSuf.Find("dizhupan/dizhu");
			dizhuIconVriSuf[1] = peoplerightBottom_fourVriSuf.Find("dizhupan/dizhu");
			dizhuIconVriSuf[2] = peopleTop_midVriSuf.Find("dizhupan/dizhu");
			dizhuIconVriSuf[3] = peopleleftBottom_fourVriSuf.Find("dizhupan/dizhu");
			clearTextArrayVriSuf = new int[4] { 0, 1, 2, 3 };
			// The step count is taken only after the seat nodes exist, and playback restarts at
			// step 0.
			playBackProxyVriSuf.totalStep = GetTotalSteps();
			playBackProxyVriSuf.curStepIndex = 0;
			curGameIdVriSuf = "wangsan";
			// Every seat starts with an empty event icon, so markers left over from an earlier
			// replay never show.
			for (int i = 0; i < eventiconVriSuf.Length; i++)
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
			// The replay uses the five-people room label for its header, and the three-people one
			// stays hidden.
			menuTopVriSuf.Find("roomInfo/3people").gameObject.SetActive(false);
			FrdGameRecObj frdGameRecObj = FrdGameRecList.GetFrdGameRecObj(playBackProxyVriSuf.iRecordID);
			if (frdGameRecObj == null)
			{
				return;
			}
			// If the record or its part is missing, the header is left unset rather than partly
			// filled.
			FrdGameRecPartItem frdGamePartItem = FrdGameRecList.GetFrdGamePartItem(playBackProxyVriSuf.video_code);
			if (frdGamePartItem == null)
			{
				return;
			}
			FrdGamePartVideo part_video = frdGamePartItem.part_video;
			if (part_video != null)
			{
				// The header joins the game name, the room number, a day string and the time as
				// HH:mm, all taken from one game_time value.
				menuTopVriSuf.Find("roomInfo/5people/Label").GetComponent<UILabel>().text = "【" + createRoomProxy.GetGameName(frdGameRecObj.gameid) + "】房号:" + frdGameRecObj.roomnum + " " + RALREVANDateConvert.ConvertDateToDayString(Convert.ToDateTime(part_video.game_time)) + Convert.ToDateTime(part_video.game_time).ToString("HH:mm");
				menuTopVriSuf.Find("roomInfo/5people").gameObject.SetActive(true);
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
			FrdGameRecObj frdGameRecObj = FrdGameRecList.GetFrdGameRecObj(playBackProxyVriSuf.iRecordID);
			if (frdGameRecObj != null)
			{
				List<int> spePlayWaysItem = frdGameRecObj.spePlayWaysItem;
				string text = string.Empty;
				// Each special rule is shown as "[name]" with no separator. An empty rule list
				// clears the label to an empty string.
				for (int i = 0; i < spePlayWaysItem.Count; i++)
				{
					int num = spePlayWaysItem[i];
					text = text + "[" + createRoomProxy.GetPlayWayName(RALREVANConstant.GAMEID_WANGSAN, num.ToString()) + "]";
				}
				peopleCenter_fourVriSuf.Find("speTips/Label").GetComponent<UILabel>().text = text;
			}
		}

		/// <summary>
		/// Reads the per-hand markers from game_init_data, which needs at least 14 entries. Index 0
		/// is the dizhu seat and index 1 is tianyao. Indexes 4-7 carry per-seat chuai codes, where
		/// 1 means chuai and 5 means fanchuai. Indexes 8-11 carry per-seat tianchuai flags.
		/// </summary>
		public override void InitPlayerEvent()
		{
			XLua.DelegateBridge obj = __Hotfix0_InitPlayerEvent;
			if (obj != null)
			{
				obj.__Gen_Delegate_Imp2(this);
				return;
			}
			FrdGameRecPartItem frdGamePartItem = FrdGameRecList.GetFrdGamePartItem(playBackProxyVriSuf.video_code);
			if (frdGamePartItem == null)
			{
				return;
			}
			FrdGamePartVideo part_video = frdGamePartItem.part_video;
			if (part_video == null)
			{
				return;
			}
			int[] game_init_data = part_video.game_init_data;
			if (game_init_data == null || game_init_data.Length < 14)
			{
				return;
			}
			isdizhuVriSuf = game_init_data[0];
			istianyaoVriSuf = game_init_data[1];
			// num counts the seats from 0 while i walks over 4..7. For example, game_init_data[6]
			// == 5 makes seat 2 the fanchuai seat.
			int num = 0;
			for (int i = 4; i < 8; i++)
			{
				if (game_init_data[i] == 1)
				{
					iChuaiSiteVriSuf = num;
				}
				if (game_init_data[i] == 5)
				{
					iFanChuaiSiteVriSuf = num;
				}
				num++;
			}
			for (int j = 8; j < 12; j++)
			{
				if (game_init_data[j] == 1)
				{
					// The seat index is the offset from 8, so index 10 maps to seat 2.
					num = j - 8;
					istianchuaiVriSuf[num] = 1;
				}
			}
			for (int k = 0; k < dizhuIconVriSuf.Length; k++)
			{
				// Only the seat that matches the dizhu index shows its icon. An index outside 0..3
				// hides all four icons.
				dizhuIconVriSuf[k].gameObject.SetActive(k == isdizhuVriSuf);
			}
			// Icons are set in this order: fanchuai, then tianchuai, then chuai. A seat that holds
			// more than one marker ends up showing the one set last.
			if (iFanChuaiSiteVriSuf != -1)
			{
				SetEventIconActive(new RALREVANDeskInfo(iFanChuaiSiteVriSuf, EventIcon.FanChuai));
			}
			for (int l = 0; l < istianchuaiVriSuf.Length; l++)
			{
				if (istianchuaiVriSuf[l] != -1)
				{
					SetEventIconActive(new RALREVANDeskInfo(l, EventIcon.Chuai));
				}
			}
			if (iChuaiSiteVriSuf != -1)
			{
				SetEventIconActive(new RALREVANDeskInfo(iChuaiSiteVriSuf, EventIcon.Chuai));
			}
			// Dealing happens here, so a rewind through InitPlayerEvent also redeals the hands.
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
			FrdGameRecPartItem frdGamePartItem = FrdGameRecList.GetFrdGamePartItem(playBackProxyVriSuf.video_code);
			if (frdGamePartItem != null)
			{
				FrdGamePartVideo part_video = frdGamePartItem.part_video;
				if (part_video != null)
				{
					string[] site_cards = part_video.site_cards;
					if (site_cards != null)
					{
						// site_cards is indexed by seat, so more than four entries would run past
						// handCardParentVriSuf.
						for (int i = 0; i < site_cards.Length; i++)
						{
							CreateCard(handCardParentVriSuf[i], pokerPrefebVriSuf, i, site_cards[i], true, false);
						}
					}
				}
			}
			// The first color pass runs manually. The flag then makes the next UpdateHandCard run
			// one non-manual pass and clear it again.
			InitHandCard_change_color(true);
			_bColor_changeVriSuf = true;
		}

		public override void UpdateHandCard(int step)
		{
			XLua.DelegateBridge obj = __Hotfix0_UpdateHandCard;
			if (obj != null)
			{
				obj.__Gen_Delegate_Imp81(this, step);
				return;
			}
			base.UpdateHandCard(step);
			if (_bColor_changeVriSuf)
			{
				InitHandCard_change_color(false);
				_bColor_changeVriSuf = false;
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
			// The give-up check runs after the base method has laid out the played cards for this
			// step.
			base.UpdateSendCard(step);
			CheckGiveUp(step);
		}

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
			FrdGameRecPartItem frdGamePartItem = FrdGameRecList.GetFrdGamePartItem(playBackProxyVriSuf.video_code);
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
			// A step inside the list redraws the hands and the played cards for that step. A
			// negative step resets the board to its initial deal. A step past the end, or a null
			// step entry, changes nothing.
			if (step_list != null && step_list.Count > 0)
			{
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
		/// The Base* wrappers give hotfix code a way to call the base class implementations.
		/// </summary>
		private void BaseProg_InitView()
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
