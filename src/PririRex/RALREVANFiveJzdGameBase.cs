/*
 * Turns server command strings for one card-table round into state on the shared ddzproxy object,
 * named notifications to the UI mediators, sound calls and the occasional "Q" action sent back to
 * the server. Each handler reads fields by position, usually a leading digit as a seat number
 * followed by ';' or ',' separated values. It records seats such as the two king seats, the
 * caller, the reveal seat and the chuai seats in ddzproxy, and later handlers and SetIcon read
 * them back, with -1 meaning no seat. Seat 0 is the local player, so many handlers also show or
 * hide that player's hand, buttons and clock. DealCards and End reset ddzproxy through Init,
 * Restitution rebuilds the table from one snapshot string, and several handlers defer their work
 * by one second through CoroutineManager.
 */
namespace PririRex
{
	using ElteNo.CBase;
	using ElteNo.GameHall;
	using DalroRia;
	using BririBex;
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Diagnostics;
	using System.Media;
	using UnityEngine;

	/// <summary>
	/// Per-round handler for this table type, layered on PririRexBarGameBase; the overrides are
	/// called with raw command text and the base supplies ddzproxy, SendNotification and
	/// _isJiaofenOver.
	/// </summary>
	public class RALREVANFiveJzdGameBase : PririRexBarGameBase
	{
		/// <summary>
		/// Call round taken from the first digit of the last H command; DealCommandsI uses it to
		/// decide whether a plain call is shown for every seat or only for seat 0.
		/// </summary>
		private int nCallRound;

		public RALREVANFiveJzdGameBase()
		{
		}

		public override void Load()
		{
			base.Load();
		}

		public override void Init()
		{
			base.Init();
		}

		/// <summary>
		/// 初始化玩家信息
		/// </summary>
		public override void InitPlayerInfo()
		{
			// Marks the desk as occupied before the seats are drawn, so the empty-desk menu hidden
			// below stays hidden.
			ddzproxy.IsEmptyDesk = false;
			GameTable currentGameTable = ElteNo.GameHall.TableMessageEvent.m_gameTable;
			for (int i = 0; i < currentGameTable.site_count; i++)
			{
				// Seat 0 is the local player and is not drawn here; only the other display seats
				// that have a TableSite get a head and a name.
				if (i != 0)
				{
					TableSite tableSiteByDSite = currentGameTable.GetTableSiteByDSite(i);
					if (tableSiteByDSite != null)
					{
						// Two notifications per occupied seat: the first shows the figure and the
						// second sets the player's username.
						this.SendNotification("JzdDeskMediatorshow persion", new RALREVANDeskInfo(i, true));
						this.SendNotification("JzdDeskMediatorshow other person name", new RALREVANDeskInfo(i, tableSiteByDSite.m_player.username));
					}
				}
			}
			this.SendNotification("JzdMenuMediatorshowemptydeskmens", false);
			PririRexSoundHelper.instance.PlayBgMusic(false);
			// Once the desk is drawn, the client asks the server for the continue-table state.
			ElteNo.GameHall.GameClient.start_get_continueTable();
		}

		/// <summary>
		/// 发底牌函数
		/// </summary>
		public override void DealCards(string cmd)
		{
			// Bomb clone objects are cleared first, while ddzproxy still holds the previous hand's
			// state.
			this.SendNotification("JzdPokerMediatorclearbombcloneobj", null);

			//重置桌面相关的变量
			ddzproxy.Init();

			// Closes the partner-card picker and clears its flag so a new hand never opens with a
			// stale choice.
			this.SendNotification("JzdPokerMediatorcancerseltfriendcard", null);
			ddzproxy.isShowSeltFriendCardUi = false;
			//重置b的记录
			RALREVANPokerManager.instance.jCount = 0;
			PririRexSoundHelper.instance.PlayBgMusic(false);
			// The hero-head counter goes back to 0 together with jCount, so head setup starts
			// fresh for this hand.
			ddzproxy._nSetHeroHeadCount = 0;

			this.SendNotification("JzdMenuMediatorhidechupaibuttons", null);
			this.SendNotification("JzdMenuMediatorhide jiaofen button", null);

			// Shows the waiting state with an empty string, then re-enables the in-hand buttons
			// (interesting, lucky box, exit).
			this.SendNotification("JzdMenuMediatorshowwaitting", string.Empty);
			this.SendNotification("JzdDeskMediatorsetbtninstertingactive", true);
			this.SendNotification("LuckBoxMediatorsetbtnboxenable", true);
			this.SendNotification("LuckBoxMediatorsetbtnduihuanhuafeialpha", true);
			this.SendNotification("JzdMenuMediatorsetbuttonexittoggleactive", true);

			this.SendNotification("JzdDeskMediatorhideeventicons", null);
			this.SendNotification("JzdMenuMediatorsetbtnexitbisai", true);

			// Per-seat reset: clears the call label, hides the clock with a -1 time, turns off the
			// shine and warning lamp, clears played cards and sets the chipai animation.
			for (int i = 0; i < ddzproxy.SiteCount; i++)
			{
				this.SendNotification("JzdDeskMediatorsetnomalhead", i);
				this.SendNotification("JzdMenuMediatorshowusercalltextlabel", new TextInfo(i, string.Empty));
				this.SendNotification("JzdMenuMediatorshowtimeclock", new TimeInfo(i, -1f, false));
				this.SendNotification("JzdDeskMediatorshowshineanmition", new RALREVANDeskInfo(i, false));
				this.SendNotification("JzdDeskMediatorshowbaojingdeng", new RALREVANDeskInfo(i, false));
				this.SendNotification("JzdPokerMediatorclearsendpokerbysite", i);
				this.SendNotification("JzdDeskMediatorplayherpanmition", new RALREVANDeskInfo(i, AnmiName.chipai));
			}
			this.SendNotification("JzdHandPokerMediatorclearmyhandpoker", null);
			this.SendNotification("JzdHandPokerMediatorsetmypokerbg", true);

			ddzproxy.IsShowDipai = false;
			// The command is the local hand as ';' separated card tokens, and the whole array goes
			// to the hand mediator in one notification.
			string[] cards = cmd.Split(new char[] { ';' });
			this.SendNotification("JzdHandPokerMediatorsend poker", cards);
			// Open and then Update are sent to the lucky box in that order, so the box exists
			// before its contents are refreshed.
			this.SendNotification("openluckybox", LuckyType.Open);
			this.SendNotification("openluckybox", LuckyType.Update);
			// Convert.ToBoolean on an int is true for any nonzero value, so the bubble shows only
			// when the counter reads 0 here; the increment after it makes the next deal hide it
			// unless the counter is reset.
			this.SendNotification("LuckBoxMediatorsetduihuafeipopactive", !Convert.ToBoolean(ddzproxy.ShouDuihuanHuafeiQipaoIndex));
			ddzproxy.ShouDuihuanHuafeiQipaoIndex++;
			PririRexSoundHelper.instance.PlayEffectSound("07");
			this.SendNotification("ChallengTaskMediatorsettaskbarenable", true);

			// The disconnect tip goes through GameFacade directly, so it is hidden once the deal
			// arrives.
			GameFacade.Instance.SendNotification("BubbleMediatorhide disconnection tip", null);
		}

		/// <summary>
		/// 桌面初始化信息
		/// </summary>
		public override void DealCommandsAtH(string cmd)
		{
			// The base handling runs first, then this table's extra handling.
			base.DealCommandsAtH(cmd);
			// Without a comma the command is a single seat digit: "3" gives '3' - 48 = 3, and that
			// seat's played cards are cleared.
			if (!cmd.Contains(","))
			{
				//位置
				int p = cmd[0] - 48;
				this.SendNotification("JzdPokerMediatorclearsendpokerbysite", p);
			}
			else
			{
				//K位置	//2位置
				string[] arry_1 = cmd.Split(new char[] { ',' });
				// With a comma the command is "first,second" king seats, e.g. "2,4"; UpdateKing
				// then plays the change effect for any seat not yet marked.
				ddzproxy.NfitstKingPosi = Convert.ToInt32(arry_1[0]);
				ddzproxy.NsecondKingPosi = Convert.ToInt32(arry_1[1]);
				this.UpdateKing();
			}
		}

		/// <summary>
		/// 动作信息
		/// </summary>
		public override void DealCommandsI(string cmd)
		{
			// Fields: [0] seat, [1] action type, [3] and [4] the two king seats; from [5] on the
			// meaning depends on the type.
			string[] arry = cmd.Split(new char[] { ',' });
			int p = Convert.ToInt32(arry[0]);
			int type = Convert.ToInt32(arry[1]);
			int kp = Convert.ToInt32(arry[3]);
			int kp2 = Convert.ToInt32(arry[4]);
			ddzproxy.NfitstKingPosi = kp;
			ddzproxy.NsecondKingPosi = kp2;

			// When both king seats hold the same value that value becomes NnianLiuSite; with -1
			// and -1 this stores -1.
			if (ddzproxy.NfitstKingPosi * ddzproxy.NsecondKingPosi >= 0 && ddzproxy.NfitstKingPosi == ddzproxy.NsecondKingPosi)
			{
				ddzproxy.NnianLiuSite = ddzproxy.NfitstKingPosi;
			}

			switch (type)
			{
				case 0:
					// Plain calls (type 0) in call rounds 0 to 2 are voiced only for seat 0; from
					// round 3 on, every seat's call is shown.
					if (this.nCallRound < 3)
					{
						if (p == 0)
						{
							this.SendNotification("JzdMenuMediatorshowusercalltextlabel", new TextInfo(p, TextInfo.jzdfiveLable[0]));
							PririRexSoundHelper.instance.PlayHeroSoundEffect(p, "04");
						}
					}
					else
					{
						this.SendNotification("JzdMenuMediatorshowusercalltextlabel", new TextInfo(p, TextInfo.jzdfiveLable[0]));
						PririRexSoundHelper.instance.PlayHeroSoundEffect(p, "04");
					}
					break;
				case 1:
					{
						// Partner call: [5] is the chosen card id, stored as seltfriendPokerId;
						// message processing waits 2 seconds so the picked card can be shown.
						ddzproxy.NCallFriendSite = p;
						ElteNo.GameHall.TableMessageEvent.SetMessageDelayTime(2f);
						ddzproxy.seltfriendPokerId = Convert.ToInt32(arry[5]);
						int p2 = Convert.ToInt32(arry[5]);
						this.SendNotification("JzdPokerMediatorSHOWSELTFRIENDCARD", new RALREVANDeskInfo(p, p2));
						// Every other seat's label is cleared so only the caller's partner-call
						// text stays.
						for (int i = 0; i < ddzproxy.SiteCount; i++)
						{
							if (i != p)
							{
								this.SendNotification("JzdMenuMediatorshowusercalltextlabel", new TextInfo(i, string.Empty));
							}
						}
						this.SendNotification("JzdMenuMediatorshowusercalltextlabel", new TextInfo(p, TextInfo.jzdfiveLable[1]));
						PririRexSoundHelper.instance.PlayHeroSoundEffect(p, "30");
					}
					break;
				case 2:
					// Types 2 to 5 cast the type itself to EventIcon and SpakeEffectType, so those
					// enum values must stay in step with the type numbers.
					ddzproxy.NCallSite = p;
					this.SendNotification("JzdDeskMediatorshoweventicons", new RALREVANDeskInfo(p, (EventIcon)type));
					this.SendNotification("JzdMenuMediatorshowusertalkeffect", new SpeakEffectInfo(p, (SpakeEffectType)type, true));
					this.SendNotification("JzdSettlementMediatorshowspecialbgeffect", true);
					PririRexSoundHelper.instance.PlayHeroSoundEffect(p, "33");
					break;
				case 3:
					// Reveal: the cards are every field from [5] on, e.g. "1,3,x,-1,-1,12,13" has
					// length 7, so cards_1 is {"12","13"}.
					string[] cards_1 = new string[arry.Length - 5];
					int n = 0;
					for (int i = 5; i < arry.Length; i++)
					{
						cards_1[n] = arry[i];
						n++;
					}
					ddzproxy.NmingpaiSite = p;
					this.SendNotification("JzdPokerMediatorshowmingpai", new PokerInfo(p, cards_1));
					this.SendNotification("JzdDeskMediatorshoweventicons", new RALREVANDeskInfo(p, (EventIcon)type));
					this.SendNotification("JzdMenuMediatorshowusertalkeffect", new SpeakEffectInfo(p, (SpakeEffectType)type, true));
					this.SendNotification("JzdSettlementMediatorshowspecialbgeffect", true);
					PririRexSoundHelper.instance.PlayHeroSoundEffect(p, "28");
					break;
				case 4:
					ddzproxy.NLiangWangSite = p;
					this.SendNotification("JzdDeskMediatorshoweventicons", new RALREVANDeskInfo(p, (EventIcon)type));
					this.SendNotification("JzdMenuMediatorshowusertalkeffect", new SpeakEffectInfo(p, (SpakeEffectType)type, true));
					PririRexSoundHelper.instance.PlayHeroSoundEffect(p, "36");
					break;
				case 5:
					ddzproxy.NJiuWangSite = p;
					this.SendNotification("JzdDeskMediatorshoweventicons", new RALREVANDeskInfo(p, (EventIcon)type));
					this.SendNotification("JzdMenuMediatorshowusertalkeffect", new SpeakEffectInfo(p, (SpakeEffectType)type, true));
					PririRexSoundHelper.instance.PlayHeroSoundEffect(p, "35");
					break;
				case 6:
					this.SendNotification("JzdDeskMediatorshoweventicons", new RALREVANDeskInfo(p, EventIcon.Chuai));
					this.SendNotification("JzdMenuMediatorshowusercalltextlabel", new TextInfo(p, type == 0 ? TextInfo.chuai[0] : TextInfo.chuai[1]));
					// The chuai seat is stored before SetChuaiAction so later SetIcon and
					// Restitution see it.
					ddzproxy.NChuaiSite = p;
					SetChuaiAction(p);
					break;
				case 7:
					this.SendNotification("JzdDeskMediatorshoweventicons", new RALREVANDeskInfo(p, EventIcon.FanChuai));
					this.SendNotification("JzdMenuMediatorshowusercalltextlabel", new TextInfo(p, type == 0 ? TextInfo.fanchuai[0] : TextInfo.fanchuai[1]));
					ddzproxy.NFanChuaiSite = p;
					// The fan chuai animation runs from this seat toward NChuaiSite, so it relies
					// on the earlier chuai command having set that seat.
					this.SendNotification("JzdDeskMediatorplaychuaianmition", new HeroInfo(p, ddzproxy.NChuaiSite));
					PririRexSoundHelper.instance.PlayHeroSoundEffect(p, "08");
					break;
			}
			// Any action above a plain call closes the partner-card picker.
			if (type >= 1)
			{
				this.SendNotification("JzdPokerMediatorcancerseltfriendcard", null);
				ddzproxy.isShowSeltFriendCardUi = false;
			}

			// Calling (2) or revealing (3) cancels a pending partner call: the call seat and card
			// id go back to -1 and both partner displays are hidden.
			if (type > 1 && type < 4)
			{
				ddzproxy.NCallFriendSite = -1;
				ddzproxy.seltfriendPokerId = -1;
				this.SendNotification("JzdPokerMediatorshowfriendcardintop", new RALREVANDeskInfo(false, ddzproxy.seltfriendPokerId));
				this.SendNotification("JzdPokerMediatorshowfriendcardanimition", new RALREVANDeskInfo(-1, ddzproxy.seltfriendPokerId));
			}

			// For types 4 to 7 the king heads are refreshed, the nian liu effect plays once per
			// IsPlayNianLiuEffect flag when both kings sit on one seat, and the partner animation
			// is checked.
			if (type > 3)
			{
				UpdateKing();

				if (ddzproxy.NfitstKingPosi >= 0 && ddzproxy.NsecondKingPosi >= 0 && ddzproxy.NfitstKingPosi == ddzproxy.NsecondKingPosi)
				{
					if (!ddzproxy.IsPlayNianLiuEffect)
					{
						this.SendNotification("JzdMenuMediatorshowusertalkeffect", new SpeakEffectInfo(ddzproxy.NfitstKingPosi, SpakeEffectType.NianLiu, true));
						ddzproxy.IsPlayNianLiuEffect = true;
					}
					this.SendNotification("JzdSettlementMediatorshowspecialbgeffect", true);
				}
				PlayFriendCardAnimation();
			}
			this.SendNotification("BubbleMediatorhide disconnection tip", null);

			// When the local seat acted, its call buttons are hidden and its clock is set to 0.
			if (p == 0)
			{
				this.SendNotification("JzdMenuMediatorhide jiaofen button", null);
				this.SendNotification("JzdMenuMediatorshowtimeclock", new TimeInfo(0, 0f, false));
			}
			this.SendNotification("JzdHandPokerMediatorRERFESHHANDPOKERS", null);
		}

		private void PrintSite()
		{
			// Writes every recorded seat field to the Unity log on one line.
			UnityEngine.Debug.Log("ddzproxy.NfitstKingPosi:" + ddzproxy.NfitstKingPosi + ",ddzproxy.NsecondKingPosi" + ddzproxy.NsecondKingPosi
				+ ",ddzproxy.NCallFriendSite:" + ddzproxy.NCallFriendSite
				+ ",ddzproxy.NCallSite:" + ddzproxy.NCallSite
				+ ",ddzproxy.NChuaiSite:" + ddzproxy.NChuaiSite
				+ ",ddzproxy.NFanChuaiSit:" + ddzproxy.NFanChuaiSite
				+ ",ddzproxy.NJiuWangSite:" + ddzproxy.NJiuWangSite
				+ ",ddzproxy.NLiangWangSite:" + ddzproxy.NLiangWangSite
				+ ",ddzproxy.NmingpaiSite:" + ddzproxy.NmingpaiSite);
		}

		/// <summary>
		/// Picks the seat a chuai is aimed at: each later non -1 field overrides the earlier ones,
		/// so the order is first king, liang wang, call, reveal, jiu wang.
		/// </summary>
		private void SetChuaiAction(int site)
		{
			// Example: NfitstKingPosi 2, NCallSite 4 and the rest -1 gives preSite 4; with every
			// field at -1 nothing is played.
			int preSite = -1;
			if (ddzproxy.NfitstKingPosi != -1)
			{
				preSite = ddzproxy.NfitstKingPosi;
			}

			if (ddzproxy.NLiangWangSite != -1)
			{
				preSite = ddzproxy.NLiangWangSite;
			}

			if (ddzproxy.NCallSite != -1)
			{
				preSite = ddzproxy.NCallSite;
			}

			if (ddzproxy.NmingpaiSite != -1)
			{
				preSite = ddzproxy.NmingpaiSite;
			}

			if (ddzproxy.NJiuWangSite != -1)
			{
				preSite = ddzproxy.NJiuWangSite;
			}

			// No animation when there is no earlier seat or when the target is the acting seat
			// itself.
			if (preSite != -1 && preSite != site)
			{
				this.SendNotification("JzdDeskMediatorplaychuaianmition", new HeroInfo(site, preSite));
				PririRexSoundHelper.instance.PlayHeroSoundEffect(site, "07");
			}
		}

		/// <summary>
		/// Plays the head change effect for king seats; the changeKing array is indexed by seat, so
		/// seats must lie inside its bounds, and negative seats are skipped.
		/// </summary>
		public void UpdateKing()
		{
			// When both kings sit on one seat only a single effect plays for it; otherwise each
			// non-negative seat is handled on its own.
			if (ddzproxy.NfitstKingPosi * ddzproxy.NsecondKingPosi >= 0 && ddzproxy.NfitstKingPosi == ddzproxy.NsecondKingPosi)
			{
				// changeKing marks seats whose head already showed the change effect, so a
				// repeated command for the same seat never replays it.
				if (ddzproxy.NfitstKingPosi >= 0 && ddzproxy.changeKing[ddzproxy.NfitstKingPosi] == 0)
				{
					ddzproxy.changeKing[ddzproxy.NfitstKingPosi] = 1;
					this.SendNotification("JzdDeskMediatorshowchangeeffect", ddzproxy.NfitstKingPosi);
				}
			}
			else
			{
				if (ddzproxy.NfitstKingPosi >= 0 && ddzproxy.changeKing[ddzproxy.NfitstKingPosi] == 0)
				{
					ddzproxy.changeKing[ddzproxy.NfitstKingPosi] = 1;
					this.SendNotification("JzdDeskMediatorshowchangeeffect", ddzproxy.NfitstKingPosi);
				}
				if (ddzproxy.NsecondKingPosi >= 0 && ddzproxy.changeKing[ddzproxy.NsecondKingPosi] == 0)
				{
					ddzproxy.changeKing[ddzproxy.NsecondKingPosi] = 1;
					this.SendNotification("JzdDeskMediatorshowchangeeffect", ddzproxy.NsecondKingPosi);
				}
			}
		}

		/// <summary>
		/// Icon priority: a caller's Call icon alone, else a reveal's Ming icon, else Liu plus
		/// Chuai when both kings share a seat, else the Dawang and Xiaowang icons, but only when
		/// isShow is true.
		/// </summary>
		public virtual void SetIcon(bool isShow = true)
		{
			if (ddzproxy.NCallSite != -1)
			{
				this.SendNotification("JzdDeskMediatorshoweventicons", new RALREVANDeskInfo(ddzproxy.NCallSite, EventIcon.Call));
				// The early return keeps every other icon off once a caller exists.
				return;
			}
			if (ddzproxy.NmingpaiSite != -1)
			{
				this.SendNotification("JzdDeskMediatorshoweventicons", new RALREVANDeskInfo(ddzproxy.NmingpaiSite, EventIcon.Ming));
			}
			else if (ddzproxy.NfitstKingPosi >= 0 && ddzproxy.NsecondKingPosi >= 0 && ddzproxy.NfitstKingPosi == ddzproxy.NsecondKingPosi)
			{
				this.SendNotification("JzdDeskMediatorshoweventicons", new RALREVANDeskInfo(ddzproxy.NfitstKingPosi, EventIcon.Liu));
				this.SendNotification("JzdDeskMediatorshoweventicons", new RALREVANDeskInfo(ddzproxy.NChuaiSite, EventIcon.Chuai));

			}
			else
			{
				if (ddzproxy.NfitstKingPosi != -1 && isShow)
				{
					this.SendNotification("JzdDeskMediatorshoweventicons", new RALREVANDeskInfo(ddzproxy.NfitstKingPosi, EventIcon.Dawang));
				}
				if (ddzproxy.NsecondKingPosi != -1 && isShow)
				{
					this.SendNotification("JzdDeskMediatorshoweventicons", new RALREVANDeskInfo(ddzproxy.NsecondKingPosi, EventIcon.Xiaowang));
				}
			}
		}

		/// <summary>
		/// 已经发牌
		/// </summary>
		public override void GetCard(string cmd)
		{
			// Dealing is over: -1 hides the waiting label and the game start effect plays on seat
			// 0.
			this.SendNotification("JzdMenuMediatorshowwaitinglable", -1);
			this.SendNotification("JzdMenuMediatorshowusertalkeffect", new SpeakEffectInfo(0, SpakeEffectType.GameStart, true));
			// _isJiaofenOver is read by CardEvent, which clears every label on the first turn
			// after this and then resets the flag.
			_isJiaofenOver = true;
			this.SendNotification("JzdMenuMediatorhide jiaofen button", null);
			// Calling is over, so NJiaoFenRound is set to -1.
			ddzproxy.NJiaoFenRound = -1;

			// Shows the icons that fit the recorded seats, including the king icons.
			SetIcon(true);

			this.SendNotification("JzdHandPokerMediatorRERFESHHANDPOKERS", null);
			for (int i = 0; i < ddzproxy.SiteCount; i++)
			{
				this.SendNotification("JzdMenuMediatorshowusercalltextlabel", new TextInfo(i, string.Empty));
			}
			ddzproxy.isShowSeltFriendCardUi = false;
		}
		/// <summary>
		/// 叫分信息，桌子同步信息
		/// </summary>
		public override void DealCommandsH(string cmd)
		{
			// The first digit is the call round: "9123" gives round 9 and card string "123".
			this.nCallRound = cmd[0] - 48;
			if (this.nCallRound > 0)
			{
				this.SendNotification("JzdMenuMediatorclosecallscorebuttons", 1);

				// Only round 9 carries a card id after the digit; it is passed to the picker
				// cancel, and an empty remainder sends null.
				if (this.nCallRound == 9)
				{
					string cardStr = cmd.Substring(1);
					if (!string.IsNullOrEmpty(cardStr))
					{
						int cardID = Convert.ToInt32(cardStr.ToString());
						this.SendNotification("JzdPokerMediatorcancerseltfriendcard", cardID);
					}
					else
					{
						this.SendNotification("JzdPokerMediatorcancerseltfriendcard", null);
					}
				}
				else
				{
					this.SendNotification("JzdPokerMediatorcancerseltfriendcard", null);
				}
				this.SendNotification("JzdPokerMediatorSHOWSELTFRIENDCARD", new RALREVANDeskInfo(-1, -1));
				// The partner card is shown on top with a true first value only while its
				// animation has not yet played.
				this.SendNotification("JzdPokerMediatorshowfriendcardintop", new RALREVANDeskInfo(!ddzproxy.IsPlayFriendCardAnimation, ddzproxy.seltfriendPokerId));
			}
			if (cmd.Contains(","))
			{
				// A comma means call options follow, and the whole command goes to the call button
				// mediator.
				this.SendNotification("JzdMenuMediatorshowjzdfivecallbuttons", cmd);
			}
		}

		/// <summary>
		/// Coroutine that turns every seat's head toward nPos, or each seat toward itself when nPos
		/// is -1, waiting 0.2 s first and 0.1 s between seats.
		/// </summary>
		public override IEnumerator PlayLook(int nPos)
		{
			yield return new WaitForSeconds(0.2f);
			for (int i = 0; i < ddzproxy.SiteCount; i++)
			{
				if (nPos != -1)
				{
					this.SendNotification("JzdDeskMediatorplaylookanybody", new HeroInfo(i, nPos));
				}
				else
				{
					this.SendNotification("JzdDeskMediatorplaylookanybody", new HeroInfo(i, i));
				}
				yield return new WaitForSeconds(0.1f);
			}
		}

		public override void PlayCard(string cmd)
		{
			string tmp = cmd;
			// Format is "<seat digit><cards>;type;paixing;hua[;...]", and a command of length 1 is
			// just the seat, meaning a pass.
			int site = tmp[0] - 48;
			this.SendNotification("JzdMenuMediatorshowwaitting", string.Empty);
			this.SendNotification("JzdPokerMediatorshowheitao4animition", -1);
			this.SendNotification("JzdMenuMediatorshowtimeclock", new TimeInfo(site, -1f, false));
			AnmiName name = AnmiName.Idle;
			if (site == 0)
			{
				this.SendNotification("JzdHandPokerMediatorrestmypokerposition", null);
				this.SendNotification("JzdMenuMediatorhidechupaibuttons", null);
				this.SendNotification("JzdMenuMediatorHIDEYAOBUQIBTN", null);
			}
			else
			{
				this.SendNotification("BubbleMediatorhide disconnection tip", null);
			}
			// Pass: message handling is delayed 0.25 s, the pass sound and head animation play,
			// the seat's pile is cleared and its label shows buchu.
			if (tmp.Length == 1)
			{
				ElteNo.GameHall.TableMessageEvent.SetMessageDelayTime(0.25f);
				PririRexSoundHelper.instance.PlayCardSound(8, 3, site, false);
				this.SendNotification("JzdDeskMediatorshowyaotouanmition", new HeroInfo(site, true));


				this.SendNotification("JzdPokerMediatorclearsendpokerbysite", site);
				this.SendNotification("JzdMenuMediatorshowusercalltextlabel", new TextInfo(site, TextInfo.buchu));

				// A seat with no cards left that holds NfirstOnePosi stays idle instead of playing
				// chipai.
				if ((ddzproxy.cardNum[site] <= 0) && (site == ddzproxy.NfirstOnePosi))
				{
					name = AnmiName.Idle;
				}
				else
				{
					name = AnmiName.chipai;
				}

				this.SendNotification("JzdDeskMediatorplayherpanmition", new RALREVANDeskInfo(site, name));

				return;
			}
			string[] parts = cmd.Split(new char[] { ';' });
			int type = int.Parse(parts[1]);
			int paixingIndex = int.Parse(parts[2]);
			//是否带花
			int nHua = int.Parse(parts[3]);
			// The card list is the first field without the seat digit, e.g. "312,13;..." gives
			// seat 3 and cards "12,13".
			string cards = parts[0].Substring(1);

			this.SendNotification("JzdPokerMediatorshowsendpokers", new PokerInfo(site, cards, type));

			string[] tempar = cards.Split(new char[] { ',' });
			// The seat's card count drops by the number of tokens; in the example above cardNum[3]
			// falls by 2.
			ddzproxy.cardNum[site] -= tempar.Length;
			for (int i = 0; i < tempar.Length; i++)
			{
				// Playing the chosen partner card reveals the partner; the animation runs at most
				// once per hand through IsPlayFriendCardAnimation.
				if (tempar[i] == ddzproxy.seltfriendPokerId.ToString())
				{
					// Playing the chosen partner card shows it in the top area even when its
					// animation already ran.
					int temp3 = Convert.ToInt32(tempar[i]);
					if (!ddzproxy.IsPlayFriendCardAnimation)
					{
						this.SendNotification("JzdPokerMediatorshowfriendcardanimition", new RALREVANDeskInfo(site, temp3));
						ddzproxy.IsPlayFriendCardAnimation = true;
					}
					this.SendNotification("JzdPokerMediatorshowfriendcardintop", new RALREVANDeskInfo(false, ddzproxy.seltfriendPokerId));
				}
			}
			// Type 9 re-splits the command without the seat digit and reads field [4] as the bomb
			// seat; the play is sent as "seat,bombsite" for the bomb animation.
			if (type == 9)
			{
				string[] dhAry = cmd.Substring(1).Split(new char[] { ';' });
				ddzproxy.IsSendDuiHong4 = true;
				ddzproxy._bombsite = int.Parse(dhAry[4]);
				string str = site + "," + ddzproxy._bombsite;
				this.SendNotification("JzdPokerMediatorplaygetbombpokeranmition", str);
			}
			else
			{
				//这时候出到最上层的牌了 
				if (ddzproxy.NfirstOnePosi != -1)
				{
					// Any other type clears the cards shown for the recorded first-out seat.
					this.SendNotification("JzdPokerMediatorclearsendpokerbysite", ddzproxy.NfirstOnePosi);
				}
			}

			// The player gets chupai; every other seat gets chipai, except a first-out seat that
			// has no cards left, which stays idle.
			for (int p = 0; p < ddzproxy.SiteCount; p++)
			{
				if (p != site)//除了当前玩家
				{
					if ((ddzproxy.cardNum[p] <= 0) && (p == ddzproxy.NfirstOnePosi))
					{
						name = AnmiName.Idle;
					}
					else
					{
						name = AnmiName.chipai;
					}
				}
				else
				{
					name = AnmiName.chupai;
				}
				this.SendNotification("JzdDeskMediatorplayherpanmition", new RALREVANDeskInfo(p, name));
			}

			if (site == 0)
			{
				// The local hand is rebuilt, and when cardNum[0] reaches 0 the hand is cleared and
				// "Q" is sent to the server.
				RALREVANPokerManager.instance.UpdateMyHandPokerByMySelf();
				if (ddzproxy.cardNum[0] == 0)
				{
					this.SendNotification("JzdHandPokerMediatorclearmyhandpoker", null);
					this.SendNotification("JzdHandPokerMediatorsetmypokerbg", false);

					ElteNo.GameHall.GameClient.sendPlayAction("Q");
				}
			}
			// Labels are kept only for the first-out seat.
			if (ddzproxy.NfirstOnePosi != site)
			{
				this.SendNotification("JzdMenuMediatorshowusercalltextlabel", new TextInfo(site, string.Empty));
			}

			// The hua flag passed to the sound is true only when the field equals 1.
			PririRexSoundHelper.instance.PlayCardSound(type, paixingIndex, site, nHua == 1 ? true : false);
		}

		/// <summary>
		/// Clears stale labels by walking the seats after the given one, wrapping from 4 back to 0,
		/// and stops at the first seat that still has cards on the table.
		/// </summary>
		public void ClearText(int site)
		{
			int[] indexAry = new int[] { 0, 1, 2, 3, 4 };
			// Example: site 4 starts at seat 0; over five steps every seat 0 to 4 is visited
			// unless a pile is found first.
			int index = site + 1;
			if (index > 4)
			{
				index = 0;
			}

			RALREVANPokerManager pm = RALREVANPokerManager.instance;
			for (int i = 0; i < indexAry.Length; i++)
			{
				List<GameObject> tempList = pm.GetCurParentPokerList(indexAry[index]);
				if (tempList.Count > 0)
				{
					break;
				}
				else
				{
					// Only seats that still hold cards lose their label, so first-out seats keep
					// theirs.
					if (ddzproxy.cardNum[index] > 0)
					{
						this.SendNotification("JzdMenuMediatorshowusercalltextlabel", new TextInfo(index, string.Empty));
					}
				}
				index++;
				if (index > 4)
				{
					index = 0;
				}
			}
		}
		/// <summary>
		/// 恢复游戏信息
		/// </summary>
		public override void Restitution(string cmd)
		{
			bool isSpecialBgEffect = false;//特殊背景图动画是否已经显示,为true 不显示背景音乐
			// Fields after the first character: [1] auto-play flag, [4] onward one entry per seat,
			// [9] to [19] the recorded seat fields and [20] the optional revealed cards.
			string[] strArr = cmd.Substring(1).Split(new char[] { ';' });
			//恢复游戏去除网络层断开提示
			GameFacade.Instance.SendNotification("BubbleMediatorhide disconnection tip", null);
			// The loading screen and mask stay up until the WaitUnlock coroutine started at the
			// end.
			SSWYUILoading.Instance.Show("recoverygame");
			SSWYUILoading.Instance.ShowLodingLable(RALREVANTextManager.Instance.GetByID("230005"));
			SSWYUIMask.Instance.Lock("recoverygame", MaskDepthEnum.LockDepth);

			int nTuoguan = int.Parse(strArr[1]);

			// Every operation button and event icon is hidden before the snapshot is applied.
			this.SendNotification("JzdMenuMediatorhidechupaibuttons", null);
			this.SendNotification("JzdMenuMediatorhide chuai button", null);
			this.SendNotification("JzdMenuMediatorhide fan chuai button", null);
			this.SendNotification("JzdMenuMediatorhide jiaofen button", null);
			this.SendNotification("JzdMenuMediatorHIDEYAOBUQIBTN", null);

			this.SendNotification("JzdDeskMediatorhideeventicons", null);
			//记录数据
			ddzproxy.NfitstKingPosi = Convert.ToInt32(strArr[9]);
			ddzproxy.NsecondKingPosi = Convert.ToInt32(strArr[10]);
			ddzproxy.seltfriendPokerId = Convert.ToInt32(strArr[11]);
			ddzproxy.NHeiTao4Site = Convert.ToInt32(strArr[12]);
			ddzproxy.NCallFriendSite = Convert.ToInt32(strArr[13]);
			ddzproxy.NCallSite = Convert.ToInt32(strArr[14]);
			ddzproxy.NmingpaiSite = Convert.ToInt32(strArr[15]);
			ddzproxy.NLiangWangSite = Convert.ToInt32(strArr[16]);
			ddzproxy.NJiuWangSite = Convert.ToInt32(strArr[17]);
			ddzproxy.NChuaiSite = Convert.ToInt32(strArr[18]);
			ddzproxy.NFanChuaiSite = Convert.ToInt32(strArr[19]);
			ddzproxy.bFengBtn = false;

			this.SendNotification("JzdPokerMediatorSHOWSELTFRIENDCARD", new RALREVANDeskInfo(-1, -1));
			this.SendNotification("JzdSettlementMediatorshowspecialbgeffect", false);
			this.SendNotification("JzdPokerMediatorshowmingpai");

			// Field [1] equal to "1" also turns the partner picker flag off.
			if (strArr[1] == "1")
			{
				ddzproxy.isShowSeltFriendCardUi = false;
			}

			this.SendNotification("JzdPokerMediatorcancerseltfriendcard");

			if (ddzproxy.cardNum[0] == 0)
			{
				this.SendNotification("JzdMenuMediatorshoworhidecancertuoguan", false);
			}

			// Copies the per-seat entries starting at field 4, one for each of SiteCount seats.
			string[] scoreArr = new string[ddzproxy.SiteCount];
			for (int i = 0; i < scoreArr.Length; i++)
			{
				scoreArr[i] = strArr[4 + i];
			}

			for (int i = 0; i < scoreArr.Length; i++)
			{
				this.SendNotification("JzdMenuMediatorshowtimeclock", new TimeInfo(i, -1f, false));
				// A seat's label is kept only when it has no cards, the part has not ended, play
				// is on and its entry is "-3"; every other case clears it.
				if (ddzproxy.cardNum[i] > 0 || ElteNo.CBase.GameClient.IsPartEnd() || !ddzproxy.IsOnPlaying || scoreArr[i] != "-3")
				{
					this.SendNotification("JzdMenuMediatorshowusercalltextlabel", new TextInfo(i, string.Empty));
				}
				this.SendNotification("JzdPokerMediatorclearsendpokerbysite", i);
				this.SendNotification("JzdDeskMediatorsetnomalhead", i);
				this.SendNotification("JzdDeskMediatorplayherpanmition", new RALREVANDeskInfo(i, AnmiName.chipai));
			}

			// Replays the partner card display from the restored card id and king seats.
			this.PlayFriendCardAnimation();

			//国王
			if (ddzproxy.NfitstKingPosi != -1)
			{
				this.SendNotification("JzdDeskMediatorsetheroheadnoanmation", ddzproxy.NfitstKingPosi);
			}
			if (ddzproxy.NsecondKingPosi != -1)
			{
				this.SendNotification("JzdDeskMediatorsetheroheadnoanmation", ddzproxy.NsecondKingPosi);
			}

			// Each special state (caller, reveal, nian liu) turns the special background on, and
			// isSpecialBgEffect then stops the normal music from starting.
			if (ddzproxy.NCallSite != -1)
			{
				isSpecialBgEffect = true;
				this.SendNotification("JzdSettlementMediatorshowspecialbgeffect", true);
			}
			if (ddzproxy.NLiangWangSite != -1)
			{
				this.SendNotification("JzdDeskMediatorshoweventicons", new RALREVANDeskInfo(ddzproxy.NLiangWangSite, EventIcon.Liang));
			}
			if (ddzproxy.NJiuWangSite != -1)
			{
				this.SendNotification("JzdDeskMediatorshoweventicons", new RALREVANDeskInfo(ddzproxy.NJiuWangSite, EventIcon.Jiu));
			}
			if (ddzproxy.NChuaiSite != -1)
			{
				this.SendNotification("JzdDeskMediatorshoweventicons", new RALREVANDeskInfo(ddzproxy.NChuaiSite, EventIcon.Chuai));
			}
			if (ddzproxy.NFanChuaiSite != -1)
			{
				this.SendNotification("JzdDeskMediatorshoweventicons", new RALREVANDeskInfo(ddzproxy.NFanChuaiSite, EventIcon.FanChuai));
			}

			// Revealed cards are read only when a reveal seat exists and field [20] is present.
			if ((ddzproxy.NmingpaiSite != -1) && strArr.Length > 20)
			{
				string[] tempArr = strArr[20].Split(new char[] { ',' });
				this.SendNotification("JzdPokerMediatorshowmingpai", new PokerInfo(ddzproxy.NmingpaiSite, tempArr));
				this.SendNotification("JzdSettlementMediatorshowspecialbgeffect", true);
				isSpecialBgEffect = true;
			}

			if (ddzproxy.NfitstKingPosi != -1 && ddzproxy.NsecondKingPosi != -1 && ddzproxy.NfitstKingPosi == ddzproxy.NsecondKingPosi)
			{
				ddzproxy.NnianLiuSite = ddzproxy.NfitstKingPosi;
				ddzproxy.IsPlayNianLiuEffect = true;
				this.SendNotification("JzdSettlementMediatorshowspecialbgeffect", true);
				isSpecialBgEffect = true;
			}

			// ShowUserTalk puts back each seat's played cards from fields 4 onward and takes the
			// local seat's count down.
			this.ShowUserTalk(strArr);
			// King icons are drawn only when field [1] is 1.
			this.SetIcon(nTuoguan == 1);

			if (ddzproxy.IsOnPlaying && !isSpecialBgEffect)
			{
				PririRexSoundHelper.instance.PlayBgMusic(false);
			}
			ddzproxy._isShowHeitao4 = nTuoguan == 1 ? true : false;
			this.SendNotification("JzdPokerMediatorshowheitao4animition", -1);
			this.SendNotification("JzdMenuMediatorshowwaitting", string.Empty);
			//紫色封标识
			if (ddzproxy.NpreFirstOnePosi != ddzproxy.NfirstOnePosi)
			{
				SetFengButtonFlag(ddzproxy.NfirstOnePosi);
			}
			Main.instance.StartCoroutine(WaitUnlock());
		}

		/// <summary>
		/// Shows the partner card once a card id above 0 is set.
		/// </summary>
		public void PlayFriendCardAnimation()
		{
			if (ddzproxy.seltfriendPokerId > 0)
			{
				//叫朋友动画
				if (ddzproxy.NsecondKingPosi >= 0 && !ddzproxy.IsPlayFriendCardAnimation)
				{
					// The partner animation plays on the king seat that did not make the call,
					// e.g. caller 2 with kings 2 and 4 gives seat 4.
					int fSite = ddzproxy.NCallFriendSite == ddzproxy.NfitstKingPosi ? ddzproxy.NsecondKingPosi : ddzproxy.NfitstKingPosi;
					this.SendNotification("JzdPokerMediatorshowfriendcardanimition", new RALREVANDeskInfo(fSite, ddzproxy.seltfriendPokerId));
					this.SendNotification("JzdPokerMediatorshowfriendcardintop", new RALREVANDeskInfo(false, ddzproxy.seltfriendPokerId));
					ddzproxy.IsPlayFriendCardAnimation = true;
				}
				// With no second king yet, the card is shown on top with a true value; once the
				// animation has played, it is sent again with false.
				if (ddzproxy.NsecondKingPosi < 0)
				{
					this.SendNotification("JzdPokerMediatorshowfriendcardintop", new RALREVANDeskInfo(true, ddzproxy.seltfriendPokerId));
				}

				if (ddzproxy.IsPlayFriendCardAnimation)
				{
					this.SendNotification("JzdPokerMediatorshowfriendcardintop", new RALREVANDeskInfo(false, ddzproxy.seltfriendPokerId));
				}
			}
		}

		public override void ShowUserTalk(string[] operArr)
		{
			for (int i = 0; i < ddzproxy.SiteCount; i++)
			{
				int temp = 4 + i;
				// An entry of "-1" means the seat passed and "-2" means nothing to show; anything
				// else is a card list.
				string crads = operArr[temp];
				if (crads == "-1")
				{
					//没出牌
					this.SendNotification("JzdPokerMediatorclearsendpokerbysite", i);
					this.SendNotification("JzdMenuMediatorshowusercalltextlabel", new TextInfo(i, TextInfo.buchu));
				}
				if (crads != "-2" && crads != "-1")
				{
					ddzproxy._isShowHeitao4 = true;
					this.SendNotification("JzdPokerMediatorshowsendpokers", new PokerInfo(i, crads));
					if (i == 0)
					{
						RALREVANPokerManager.instance.UpdateMyHandPokerByMySelf();
						string[] cards = crads.Split(new char[] { ',' });
						// The local seat's count drops by the restored cards, and reaching 0 sends
						// "Q" as PlayCard does.
						ddzproxy.cardNum[0] -= cards.Length;
						if (ddzproxy.cardNum[0] == 0)
						{
							this.SendNotification("JzdHandPokerMediatorsetmypokerbg", false);
							ElteNo.GameHall.GameClient.sendPlayAction("Q");
						}
					}
				}
			}
		}

		public override void ShowUserTalkInJiaofenState(string[] operArr, bool isjiaofenover)
		{

		}

		public override void CardEvent(string cmd)
		{
			string temp = cmd;
			// Format is "<type digit><seat digit><time>", e.g. "13..." gives type 1 for seat 3.
			int typeInt = temp[0] - 48;
			int nSite = temp[1] - 48;
			this.SendNotification("JzdMenuMediatorshowwaitting", string.Empty);
			// On the first turn after GetCard, or on type 1, every seat with cards has its label
			// cleared.
			if (_isJiaofenOver || typeInt == 1)
			{
				_isJiaofenOver = false;
				for (int i = 0; i < ddzproxy.SiteCount; i++)
				{
					if (ddzproxy.cardNum[i] > 0)
					{
						this.SendNotification("JzdMenuMediatorshowusercalltextlabel", new TextInfo(i, string.Empty));
					}
					this.SendNotification("JzdMenuMediatorshowchuaiorfanchuailabel", -1);
				}
			}

			this.SendNotification("JzdPokerMediatorcancerseltfriendcard", null);
			ddzproxy.isShowSeltFriendCardUi = false;

			this.ClearText(nSite);
			ddzproxy.NWhichtalk = nSite;

			// Types 5 and up mean the seat cannot beat the last play: '6' gives IsYaobuqi true and
			// typeInt 1.
			if (typeInt >= 5)
			{
				ddzproxy.IsYaobuqi = true;
				typeInt -= 5;
			}
			else
			{
				ddzproxy.IsYaobuqi = false;
			}

			this.SendNotification("ChallengTaskMediatorsettaskbarenable", nSite == 0 ? false : true);
			this.SendNotification("JzdMenuMediatorshowchuaiorfanchuailabel", -1);
			//check play time
			string fixTime = cmd.Substring(2);
			// The local clock uses a fifth of the client's current play time, while other seats
			// use the parsed time text.
			float time = ElteNo.CBase.GameClient.GetCurrentPlayTime() * ((float)1 / 5);

			if (nSite != ddzproxy.NfirstOnePosi)
			{
				this.SendNotification("JzdMenuMediatorshowusercalltextlabel", new TextInfo(nSite, string.Empty));
			}
			if (ddzproxy.cardNum[nSite] > 0)
			{
				this.SendNotification("JzdDeskMediatorplayherpanmition", new RALREVANDeskInfo(nSite, AnmiName.daiji));
			}
			else if (nSite == ddzproxy.NfirstOnePosi)
			{
				this.SendNotification("JzdDeskMediatorplayherpanmition", new RALREVANDeskInfo(nSite, AnmiName.Idle));
			}

			if (nSite == 0)
			{
				// A '-' in the time text starts the local clock with its third value false;
				// otherwise that value is true unless auto-play is on.
				if (fixTime.Contains("-"))
				{
					this.SendNotification("JzdMenuMediatorshowtimeclock", new TimeInfo(nSite, time, false));
				}
				else
				{
					this.SendNotification("JzdMenuMediatorshowtimeclock", new TimeInfo(nSite, time, !ddzproxy.IsTuoGuanIng));
				}
			}
			else
			{
				this.SendNotification("JzdMenuMediatorshowtimeclock", new TimeInfo(nSite, float.Parse(fixTime), true));
			}

			// The pile is kept only when the turn falls on the recorded bomb seat; any other seat
			// clears its pile and resets _bombsite to -1.
			if (nSite != ddzproxy._bombsite)
			{
				this.SendNotification("JzdPokerMediatorclearsendpokerbysite", nSite);
				ddzproxy._bombsite = -1;
			}

			this.SendNotification("JzdDeskMediatorshowshineanmition", new RALREVANDeskInfo(nSite, true));

			Main.instance.StartCoroutine(PlayLook(nSite));

			this.SendNotification("LuckBoxMediatorsetbtnboxenable", nSite != 0 ? true : false);
			this.SendNotification("LuckBoxMediatorsetbtnduihuanhuafeialpha", nSite != 0 ? true : false);

			// When the seat cannot beat, seat 0 sees the yao bu qi button unless auto-play is on;
			// otherwise seat 0 gets the play buttons, with true for type 1.
			if (ddzproxy.IsYaobuqi)
			{
				if (nSite == 0)
				{
					//没托管显示要不起
					if (!ddzproxy.IsTuoGuanIng)
					{
						SendNotification("JzdMenuMediatorshowyapbuqibtn");
					}
					this.SendNotification("InterestingMediatorBouncePage");
				}
				else
				{
					this.SendNotification("JzdMenuMediatorHIDEYAOBUQIBTN", null);
				}
			}
			else
			{
				//第一个的话直接弹
				if (nSite == 0)
				{
					this.SendNotification("InterestingMediatorBouncePage");
					if (!ddzproxy.IsTuoGuanIng)
					{
						this.SendNotification("JzdMenuMediatorshowchupaibuttons", (typeInt == 1));
					}
				}
				else
				{
					this.SendNotification("JzdMenuMediatorhidechupaibuttons", null);
				}

				// The heitao4 animation plays once per hand, guarded by _isShowHeitao4.
				if (!ddzproxy._isShowHeitao4)
				{
					this.SendNotification("JzdPokerMediatorshowheitao4animition", nSite);
					ddzproxy._isShowHeitao4 = true;
				}
			}
		}

		public override void CleatTable()
		{
			base.CleatTable();
		}

		public override void DaGuoDi(string cmd)
		{
			base.DaGuoDi(cmd);
			// Format is "<seat digit><card id>": "254" gives seat 2 and id 54, which sets the
			// first king and the Dawang icon; 53 and any other id set the second king with
			// Xiaowang.
			int posi = cmd[0] - 48;
			int pokerid = Convert.ToInt32(cmd.Substring(1));

			if (pokerid == 54)
			{
				ddzproxy.NfitstKingPosi = posi;
				this.SendNotification("JzdDeskMediatorshoweventicons", new RALREVANDeskInfo(posi, EventIcon.Dawang));
			}
			else if (pokerid == 53)
			{
				ddzproxy.NsecondKingPosi = posi;
				this.SendNotification("JzdDeskMediatorshoweventicons", new RALREVANDeskInfo(posi, EventIcon.Xiaowang));
			}
			else
			{
				ddzproxy.NsecondKingPosi = posi;
				this.SendNotification("JzdDeskMediatorshoweventicons", new RALREVANDeskInfo(posi, EventIcon.Xiaowang));
			}

			// UpdateKing then plays the change effect for any king seat not yet marked.
			UpdateKing();
		}

		public override void DealCommandsAtY(string cmd)
		{
			// Work is deferred one second, and the command object is passed to the delayed
			// handler.
			CoroutineManager.Instance.Play(1.0f, DelayExcueCommandAtY, cmd);
		}

		public virtual void DelayExcueCommandAtY(object cmd)
		{
			// The command is the seat number; the nian liu effect plays once and the icons are
			// redrawn.
			int p = Convert.ToInt32(cmd);
			ddzproxy.NnianLiuSite = p;
			if (!ddzproxy.IsPlayNianLiuEffect)
			{
				this.SendNotification("JzdMenuMediatorshowusertalkeffect", new SpeakEffectInfo(p, SpakeEffectType.NianLiu, true));
				ddzproxy.IsPlayNianLiuEffect = true;
			}

			this.SendNotification("JzdSettlementMediatorshowspecialbgeffect", true);

			this.SetIcon();
		}

		public override void UpdateCards(string cmd)
		{
			string temp = cmd;
			// Nothing happens unless the command has at least one ';'; entries are per seat, with
			// 0 being the local hand.
			if (!string.IsNullOrEmpty(cmd) && cmd.Contains(";"))
			{
				string[] pokerArr = temp.Split(new char[] { ';' });
				for (int i = 0; i < pokerArr.Length; i++)
				{
					// A "-1" entry leaves that seat alone, except that seat 0 refreshes its hand
					// and takes its count from lMyPoker.
					if (pokerArr[i].ToString() != "-1")
					{
						if (i == 0)
						{
							//自己的牌
							if (pokerArr[i] == "0")
							{
								// "0" means the local hand is empty; otherwise the count is the
								// number of ',' tokens.
								ddzproxy.cardNum[i] = 0;
							}
							else
							{
								ddzproxy.cardNum[i] = pokerArr[i].Split(new char[] { ',' }).Length;
							}
							this.SendNotification("JzdHandPokerMediatorupdatecards", pokerArr[i]); //显示自己的牌
							this.SendNotification("JzdHandPokerMediatorsetmypokerbg", true);
						}
						else
						{
							if (pokerArr[i] == "0")
							{
								ddzproxy.cardNum[i] = 0;
								// playerLastCardCount and the poker number display use i - 1, so
								// seat 1 maps to slot 0.
								RALREVANPokerManager.instance.playerLastCardCount[i - 1] = 0;
								this.SendNotification("JzdDeskMediatorsetpokernumner", new RALREVANDeskInfo(i - 1, 0));
								this.SendNotification("JzdPokerMediatorshowmingpai", null);
							}
							else if (ddzproxy.NmingpaiSite == i)
							{
								//亮牌
								string[] tempList = pokerArr[ddzproxy.NmingpaiSite].Split(new char[] { ',' });
								ddzproxy.cardNum[ddzproxy.NmingpaiSite] = tempList.Length;
								RALREVANPokerManager.instance.playerLastCardCount[i - 1] = tempList.Length;
								this.SendNotification("JzdDeskMediatorsetpokernumner", new RALREVANDeskInfo(i - 1, tempList.Length));
								// The revealed list is reversed before it is shown.
								tempList = this.ArrayReverse(tempList);
								this.SendNotification("JzdPokerMediatorshowmingpai", new PokerInfo(ddzproxy.NmingpaiSite, tempList));
							}
							else
							{
								// For seats other than the reveal seat the entry is a plain count.
								int temp2 = Convert.ToInt32(pokerArr[i]);
								ddzproxy.cardNum[i] = temp2;
								RALREVANPokerManager.instance.playerLastCardCount[i - 1] = temp2;
								this.SendNotification("JzdDeskMediatorsetpokernumner", new RALREVANDeskInfo(i - 1, temp2));
							}
						}
					}
					else
					{
						if (i == 0)//自己的牌
						{
							this.SendNotification("JzdHandPokerMediatorRERFESHHANDPOKERS", null);
							ddzproxy.cardNum[0] = RALREVANPokerManager.instance.lMyPoker.Count;
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns a reversed copy, e.g. {"a","b","c"} gives {"c","b","a"}; a null or empty array
		/// gives null.
		/// </summary>
		public string[] ArrayReverse(string[] arr)
		{
			if (arr == null || arr.Length == 0)
			{
				return null;
			}

			int len = arr.Length;
			string[] b = new string[len];
			int m = 0;
			for (int i = len - 1; i >= 0; i--)
			{
				b[m] = arr[i];
				m++;
			}
			return b;
		}

		public override void End()
		{
			// ddzproxy is reset first, so the partner card id sent below is the reset value.
			ddzproxy.Init();
			ElteNo.GameHall.GameClient.sendPlayAction("Q");

			this.SendNotification("JzdPokerMediatorshowheitao4animition", -1);
			this.SendNotification("JzdPokerMediatorshowfriendcardanimition", new RALREVANDeskInfo(-1, -1));

			this.SendNotification("JzdPokerMediatorSHOWSELTFRIENDCARD", new RALREVANDeskInfo(-1, -1));
			this.SendNotification("JzdPokerMediatorshowfriendcardintop", new RALREVANDeskInfo(false, ddzproxy.seltfriendPokerId));
			this.SendNotification("JzdPokerMediatorshowmingpai", null);
			this.SendNotification("JzdMenuMediatorhidechupaibuttons", null);
			this.SendNotification("JzdMenuMediatorhide chuai button", null);
			this.SendNotification("JzdMenuMediatorhide fan chuai button", null);
			this.SendNotification("JzdMenuMediatorhide jiaofen button", null);
			this.SendNotification("JzdMenuMediatorHIDEYAOBUQIBTN", null);

			this.SendNotification("JzdDeskMediatorhideeventicons", null);
			this.SendNotification("JzdDeskMediatorhidealldizhuicon", null);
			this.SendNotification("JzdHandPokerMediatorclearmyhandpoker", null);
			this.SendNotification("JzdMenuMediatorshowwaitinglable", -1);
			this.SendNotification("JzdPokerMediatorcancerseltfriendcard");

			this.SendNotification("JzdHandPokerMediatorsetmypokerbg", false);


			for (int i = 0; i < ddzproxy.SiteCount; i++)
			{
				this.SendNotification("JzdDeskMediatorplayherpanmition", new RALREVANDeskInfo(i, AnmiName.Idle));
				this.SendNotification("JzdDeskMediatorsetnomalhead", i);
				this.SendNotification("JzdPokerMediatorclearsendpokerbysite", i);
				this.SendNotification("JzdMenuMediatorshowtimeclock", new TimeInfo(i, -1f, false));

				//设置对家桌子上牌数 
				if (i < ddzproxy.SiteCount - 1)
				{
					this.SendNotification("JzdDeskMediatorsetpokernumner", new RALREVANDeskInfo(i, -1));
				}

				if (i > 0)
				{
					// Warning lamps of other seats are turned off when play is off or the seat has
					// no cards or more than 3.
					if (!ddzproxy.IsOnPlaying || ddzproxy.cardNum[i] > 3 || ddzproxy.cardNum[i] <= 0)
					{
						this.SendNotification("JzdDeskMediatorshowbaojingdeng", new RALREVANDeskInfo(i, false));
					}
				}
			}

			this.SendNotification("JzdSettlementMediatorclosesettlement");

			// The head scaling stops only when that script instance exists.
			if (PririRexChangeHeroScript.Instance != null)
			{
				PririRexChangeHeroScript.Instance.StopWaitheadScale();
			}
			this.SendNotification("JzdMenuMediatorHIDEALLUSERTALKEFFECT");
			this.SendNotification("JzdSettlementMediatorshowspecialbgeffect", false);
		}

		public override void Settlement(string str)
		{
			// Operation buttons are hidden before the base handles the settlement.
			SendNotification("JzdMenuMediatorsetalloperbuttonhide", null);
			base.Settlement(str);
			ddzproxy.isShowSeltFriendCardUi = false;
		}
		/// <summary>
		/// 显示结算信息
		/// </summary>
		public override void DelayExcueCommandL(object cmd)
		{
			this.SendNotification("JzdSettlementMediatorshowspecialbgeffect", false);
			ddzproxy._isShowHeitao4 = false;
			ddzproxy.NfirstOnePosi = -1;
			ddzproxy.NYaofengCount = 0;

			this.SendNotification("InterestingMediatorBouncePage");

			ddzproxy._nSetHeroHeadCount = 0;
			RALREVANPokerManager.instance.jCount = 0;
			// The command is one ',' separated score per seat.
			string[] tempArr = cmd.ToString().Split(new char[] { ',' });

			Main.instance.StartCoroutine(PlayLook(-1));
			for (int i = 0; i < ddzproxy.SiteCount; i++)
			{
				int sScore = Convert.ToInt32(tempArr[i]);
				// A positive score plays shengli, a negative one plays shibai except for
				// NDizhuSite, and 0 leaves the seat as it is.
				if (sScore > 0)
				{
					this.SendNotification("JzdDeskMediatorplayherpanmition", new RALREVANDeskInfo(i, AnmiName.shengli));
				}
				else if (sScore < 0)
				{
					if (ddzproxy.NDizhuSite != i)
					{
						this.SendNotification("JzdDeskMediatorplayherpanmition", new RALREVANDeskInfo(i, AnmiName.shibai));
					}
				}

				this.SendNotification("JzdDeskMediatorshowbaojingdeng", new RALREVANDeskInfo(i, false));
			}
			this.SendNotification("JzdSettlementMediatorshowsettlementscore", tempArr);

			// Dipai, auto-play and the landlord icons are reset, and the base score and multiplier
			// labels are emptied.
			ddzproxy.IsShowDipai = false;
			ddzproxy.IsTuoGuanIng = false;
			this.SendNotification("JzdDeskMediatorhidealldizhuicon", null);

			this.SendNotification("JzdMenuMediatorupdatedifen", string.Empty);
			this.SendNotification("JzdMenuMediatorupdatebeishu", string.Empty);

			this.SendNotification("JzdPokerMediatorshowmingpai", null);
		}

		/// <summary>
		/// Returns true when every entry is "0", including for an empty array.
		/// </summary>
		private bool PingJu(string[] data)
		{
			foreach (string i in data)
			{
				if (!i.Equals("0"))
				{
					return false;
				}
			}
			return true;
		}
		/// <summary>
		/// 显示赢家
		/// </summary>
		public override void DelayExcueCommandV(object cmd)
		{
			this.SendNotification("JzdHandPokerMediatorsetmypokerbg", false);
			this.SendNotification("JzdMenuMediatorshoworhidecancertuoguan", false);
			// Winner display: the music stops, every seat is cleared, and cmd goes to the
			// last-cards mediator.
			PririRexSoundHelper.instance.StopDdzBkMusic();

			for (int i = 0; i < ddzproxy.SiteCount; i++)
			{
				this.SendNotification("JzdDeskMediatorplayherpanmition", new RALREVANDeskInfo(i, AnmiName.Idle));
				this.SendNotification("JzdMenuMediatorshowusercalltextlabel", new TextInfo(i, string.Empty));
				this.SendNotification("JzdMenuMediatorshowtimeclock", new TimeInfo(i, -1f, false));
				this.SendNotification("JzdDeskMediatorshowbaojingdeng", new RALREVANDeskInfo(i, false));
				this.SendNotification("JzdPokerMediatorclearsendpokerbysite", i);
				this.SendNotification("JzdDeskMediatorshowshineanmition", new RALREVANDeskInfo(i, false));
			}
			this.SendNotification("JzdHandPokerMediatorclearmyhandpoker", null);
			this.SendNotification("JzdPokerMediatorshowlastcards", cmd);
		}

		public override void ShowFirst(string msg)
		{
			// msg is two digits, e.g. "32" gives seat 3 and count 2.
			int site = msg[0] - 48;//当前显示为第一个人出牌的玩家位置
			int snum = msg[1] - 48;//当前玩家出牌数量

			// NfirstOnePosi is stored at once, while the label and lamp update is deferred one
			// second.
			ddzproxy.NfirstOnePosi = site;

			if (site == 0)
			{
				this.SendNotification("JzdMenuMediatorshoworhidecancertuoguan", false);
				this.SendNotification("JzdHandPokerMediatorclearmyhandpoker", null);
				this.SendNotification("JzdHandPokerMediatorsetmypokerbg", false);
			}

			//紫色封标识
			if (ddzproxy.NpreFirstOnePosi != ddzproxy.NfirstOnePosi)
			{
				SetFengButtonFlag(site);
			}
			CoroutineManager.Instance.Play(1.0f, DelayDealShowFirst, msg);
		}

		private void DelayDealShowFirst(object msg)
		{
			string temp = msg.ToString();
			int site = temp[0] - 48;//当前显示为第一个人出牌的玩家位置
			int snum = temp[1] - 48;//当前玩家出牌数量

			this.SendNotification("JzdDeskMediatorshowbaojingdeng", new RALREVANDeskInfo(site, false));
			this.SendNotification("JzdDeskMediatorplayherpanmition", new RALREVANDeskInfo(site, AnmiName.Idle));
			// The guard keeps snum - 1 below the number table length; snum 2 shows number[1].
			if ((snum - 1) < TextInfo.number.Length)
			{
				this.SendNotification("JzdMenuMediatorshowusercalltextlabel", new TextInfo(site, TextInfo.number[snum - 1]));
			}
		}

		/// <summary>
		/// 设置紫色封标记
		/// </summary>
		public void SetFengButtonFlag(int posi)
		{
			// The last seat always sets the flag; a middle seat sets it only when every later seat
			// has no cards; seat 0 clears it.
			if (posi == ddzproxy.SiteCount - 1)
			{
				ddzproxy.bFengBtn = true;
			}
			else if (posi > 0 && posi < ddzproxy.SiteCount - 1)
			{
				// Example with five seats: posi 2, cardNum[3] 0 and cardNum[4] 4 set true at seat
				// 3, then false at seat 4, and the loop breaks.
				for (int i = (posi + 1); i < ddzproxy.SiteCount; i++)
				{
					if (ddzproxy.cardNum[i] > 0)
					{
						ddzproxy.bFengBtn = false;
						break;
					}
					else
					{
						ddzproxy.bFengBtn = true;
					}
				}
			}
			else
			{
				ddzproxy.bFengBtn = false;
			}
		}

		/// <summary>
		/// Coroutine form of the delayed first-out display: it clears the local hand, waits 1 s,
		/// updates lamp and animation, then sets the label a frame later.
		/// </summary>
		IEnumerator DelayDealShowFirst(int site, int num)
		{
			if (site == 0)
			{
				this.SendNotification("JzdHandPokerMediatorclearmyhandpoker", null);
				this.SendNotification("JzdHandPokerMediatorsetmypokerbg", false);
			}
			yield return new WaitForSeconds(1f);

			this.SendNotification("JzdDeskMediatorshowbaojingdeng", new RALREVANDeskInfo(site, false));
			this.SendNotification("JzdDeskMediatorplayherpanmition", new RALREVANDeskInfo(site, AnmiName.Idle));

			yield return 0;
			this.SendNotification("JzdMenuMediatorshowusercalltextlabel", new TextInfo(site, TextInfo.number[num - 1]));
		}

		public override void DisConnect()
		{
			base.DisConnect();
			// After the base disconnect handling, the partner picker is closed.
			this.SendNotification("JzdPokerMediatorcancerseltfriendcard", null);
		}

		/// <summary>
		/// Empty hook that subclasses may override.
		/// </summary>
		public virtual void UpdateReadyState()
		{
		}

		public override void BackLoginUnLoad()
		{
			base.BackLoginUnLoad();
			// The send lists in the poker manager are cleared after the base unload.
			RALREVANPokerManager.instance.lpokerp3send.Clear();
			RALREVANPokerManager.instance.lpokerp4send.Clear();
		}
	}
}
