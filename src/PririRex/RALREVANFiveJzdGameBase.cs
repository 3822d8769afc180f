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

	public class RALREVANFiveJzdGameBase : PririRexBarGameBase
	{
		private int nCallRound;

		public RALREVANFiveJzdGameBase()
		{
		}

		public override void Prog_Load()
		{
			base.Prog_Load();
		}

		public override void Prog_Init()
		{
			base.Prog_Init();
		}

		/// <summary>
		/// 初始化玩家信息
		/// </summary>
		public override void Prog_InitPlayerInfo()
		{
			ddzproxyVriSuf.IsEmptyDeskVriSuf = false;
			GameTable currentGameTable = ElteNo.GameHall.TableMessageEvent.m_gameTable;
			for (int i = 0; i < currentGameTable.site_count; i++)
			{
				if (i != 0)
				{
					TableSite tableSiteByDSite = currentGameTable.GetTableSiteByDSite(i);
					if (tableSiteByDSite != null)
					{
						this.SendNotification("JzdDeskMediatorshow persion", new RALREVANDeskInfo(i, true));
						this.SendNotification("JzdDeskMediatorshow other person name", new RALREVANDeskInfo(i, tableSiteByDSite.m_player.username));
					}
				}
			}
			this.SendNotification("JzdMenuMediatorshowemptydeskmens", false);
			PririRexSoundHelper.instance.Prog_PlayBgMusic(false);
			ElteNo.GameHall.GameClient.start_get_continueTable();
		}

		/// <summary>
		/// 发底牌函数
		/// </summary>
		public override void Prog_DealCards(string cmd)
		{
			this.SendNotification("JzdPokerMediatorclearbombcloneobj", null);

			//重置桌面相关的变量
			ddzproxyVriSuf.Prog_Init();

			this.SendNotification("JzdPokerMediatorcancerseltfriendcard", null);
			ddzproxyVriSuf.isShowSeltFriendCardUiVriSuf = false;
			//重置b的记录
			RALREVANPokerManager.instance.jCountVriSuf = 0;
			PririRexSoundHelper.instance.Prog_PlayBgMusic(false);
			ddzproxyVriSuf._nSetHeroHeadCountVriSuf = 0;

			this.SendNotification("JzdMenuMediatorhidechupaibuttons", null);
			this.SendNotification("JzdMenuMediatorhide jiaofen button", null);

			this.SendNotification("JzdMenuMediatorshowwaitting", string.Empty);
			this.SendNotification("JzdDeskMediatorsetbtninstertingactive", true);
			this.SendNotification("LuckBoxMediatorsetbtnboxenable", true);
			this.SendNotification("LuckBoxMediatorsetbtnduihuanhuafeialpha", true);
			this.SendNotification("JzdMenuMediatorsetbuttonexittoggleactive", true);

			this.SendNotification("JzdDeskMediatorhideeventicons", null);
			this.SendNotification("JzdMenuMediatorsetbtnexitbisai", true);

			for (int i = 0; i < ddzproxyVriSuf.SiteCountVriSuf; i++)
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

			ddzproxyVriSuf.IsShowDipaiVriSuf = false;
			string[] cards = cmd.Split(new char[] { ';' });
			this.SendNotification("JzdHandPokerMediatorsend poker", cards);
			this.SendNotification("openluckybox", LuckyType.Open);
			this.SendNotification("openluckybox", LuckyType.Update);
			this.SendNotification("LuckBoxMediatorsetduihuafeipopactive", !Convert.ToBoolean(ddzproxyVriSuf.ShouDuihuanHuafeiQipaoIndexVriSuf));
			ddzproxyVriSuf.ShouDuihuanHuafeiQipaoIndexVriSuf++;
			PririRexSoundHelper.instance.Prog_PlayEffectSound("07");
			this.SendNotification("ChallengTaskMediatorsettaskbarenable", true);

			GameFacade.Instance.SendNotification("BubbleMediatorhide disconnection tip", null);
		}

		/// <summary>
		/// 桌面初始化信息
		/// </summary>
		public override void Prog_DealCommandsAtH(string cmd)
		{
			base.Prog_DealCommandsAtH(cmd);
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
				ddzproxyVriSuf.NfitstKingPosiVriSuf = Convert.ToInt32(arry_1[0]);
				ddzproxyVriSuf.NsecondKingPosiVriSuf = Convert.ToInt32(arry_1[1]);
				this.Prog_UpdateKing();
			}
		}

		/// <summary>
		/// 动作信息
		/// </summary>
		public override void Prog_DealCommandsI(string cmd)
		{
			string[] arry = cmd.Split(new char[] { ',' });
			int p = Convert.ToInt32(arry[0]);
			int type = Convert.ToInt32(arry[1]);
			// Fields 3 and 4 carry the two king positions; field 2 is not read here and field 5
			// onward depends on the action type.
			int kp = Convert.ToInt32(arry[3]);
			int kp2 = Convert.ToInt32(arry[4]);
			ddzproxyVriSuf.NfitstKingPosiVriSuf = kp;
			ddzproxyVriSuf.NsecondKingPosiVriSuf = kp2;

			if (ddzproxyVriSuf.NfitstKingPosiVriSuf * ddzproxyVriSuf.NsecondKingPosiVriSuf >= 0 && ddzproxyVriSuf.NfitstKingPosiVriSuf == ddzproxyVriSuf.NsecondKingPosiVriSuf)
			{
				ddzproxyVriSuf.NnianLiuSiteVriSuf = ddzproxyVriSuf.NfitstKingPosiVriSuf;
			}

			switch (type)
			{
				case 0:
					// During the first three call rounds the pass label and sound are shown only
					// for the local seat; from round 3 on they are shown for every seat.
					if (this.nCallRound < 3)
					{
						if (p == 0)
						{
							this.SendNotification("JzdMenuMediatorshowusercalltextlabel", new TextInfo(p, TextInfo.jzdfiveLable[0]));
							PririRexSoundHelper.instance.Prog_PlayHeroSoundEffect(p, "04");
						}
					}
					else
					{
						this.SendNotification("JzdMenuMediatorshowusercalltextlabel", new TextInfo(p, TextInfo.jzdfiveLable[0]));
						PririRexSoundHelper.instance.Prog_PlayHeroSoundEffect(p, "04");
					}
					break;
				case 1:
					{
						ddzproxyVriSuf.NCallFriendSiteVriSuf = p;
						ElteNo.GameHall.TableMessageEvent.SetMessageDelayTime(2f);
						// For a partner call field 5 is the chosen partner card id.
						ddzproxyVriSuf.seltfriendPokerIdVriSuf = Convert.ToInt32(arry[5]);
						int p2 = Convert.ToInt32(arry[5]);
						this.SendNotification("JzdPokerMediatorSHOWSELTFRIENDCARD", new RALREVANDeskInfo(p, p2));
						for (int i = 0; i < ddzproxyVriSuf.SiteCountVriSuf; i++)
						{
							if (i != p)
							{
								this.SendNotification("JzdMenuMediatorshowusercalltextlabel", new TextInfo(i, string.Empty));
							}
						}
						this.SendNotification("JzdMenuMediatorshowusercalltextlabel", new TextInfo(p, TextInfo.jzdfiveLable[1]));
						PririRexSoundHelper.instance.Prog_PlayHeroSoundEffect(p, "30");
					}
					break;
				case 2:
					ddzproxyVriSuf.NCallSiteVriSuf = p;
					this.SendNotification("JzdDeskMediatorshoweventicons", new RALREVANDeskInfo(p, (EventIcon)type));
					this.SendNotification("JzdMenuMediatorshowusertalkeffect", new SpeakEffectInfo(p, (SpakeEffectType)type, true));
					this.SendNotification("JzdSettlementMediatorshowspecialbgeffect", true);
					PririRexSoundHelper.instance.Prog_PlayHeroSoundEffect(p, "33");
					break;
				case 3:
					// For mingpai, fields 5 onward are the revealed cards; e.g. "2,3,x,2,4,11,25"
					// gives the two cards 11 and 25.
					string[] cards_1 = new string[arry.Length - 5];
					int n = 0;
					for (int i = 5; i < arry.Length; i++)
					{
						cards_1[n] = arry[i];
						n++;
					}
					ddzproxyVriSuf.NmingpaiSiteVriSuf = p;
					this.SendNotification("JzdPokerMediatorshowmingpai", new PokerInfo(p, cards_1));
					this.SendNotification("JzdDeskMediatorshoweventicons", new RALREVANDeskInfo(p, (EventIcon)type));
					this.SendNotification("JzdMenuMediatorshowusertalkeffect", new SpeakEffectInfo(p, (SpakeEffectType)type, true));
					this.SendNotification("JzdSettlementMediatorshowspecialbgeffect", true);
					PririRexSoundHelper.instance.Prog_PlayHeroSoundEffect(p, "28");
					break;
				case 4:
					ddzproxyVriSuf.NLiangWangSiteVriSuf = p;
					this.SendNotification("JzdDeskMediatorshoweventicons", new RALREVANDeskInfo(p, (EventIcon)type));
					this.SendNotification("JzdMenuMediatorshowusertalkeffect", new SpeakEffectInfo(p, (SpakeEffectType)type, true));
					PririRexSoundHelper.instance.Prog_PlayHeroSoundEffect(p, "36");
					break;
				case 5:
					ddzproxyVriSuf.NJiuWangSiteVriSuf = p;
					this.SendNotification("JzdDeskMediatorshoweventicons", new RALREVANDeskInfo(p, (EventIcon)type));
					this.SendNotification("JzdMenuMediatorshowusertalkeffect", new SpeakEffectInfo(p, (SpakeEffectType)type, true));
					PririRexSoundHelper.instance.Prog_PlayHeroSoundEffect(p, "35");
					break;
				case 6:
					this.SendNotification("JzdDeskMediatorshoweventicons", new RALREVANDeskInfo(p, EventIcon.Chuai));
					// type is 6 in this branch, so the comparison always selects chuai[1]; the
					// same holds for fanchuai[1] below.
					this.SendNotification("JzdMenuMediatorshowusercalltextlabel", new TextInfo(p, type == 0 ? TextInfo.chuai[0] : TextInfo.chuai[1]));
					ddzproxyVriSuf.NChuaiSiteVriSuf = p;
					Prog_SetChuaiAction(p);
					break;
				case 7:
					this.SendNotification("JzdDeskMediatorshoweventicons", new RALREVANDeskInfo(p, EventIcon.FanChuai));
					this.SendNotification("JzdMenuMediatorshowusercalltextlabel", new TextInfo(p, type == 0 ? TextInfo.fanchuai[0] : TextInfo.fanchuai[1]));
					ddzproxyVriSuf.NFanChuaiSiteVriSuf = p;
					this.SendNotification("JzdDeskMediatorplaychuaianmition", new HeroInfo(p, ddzproxyVriSuf.NChuaiSiteVriSuf));
					PririRexSoundHelper.instance.Prog_PlayHeroSoundEffect(p, "08");
					break;
			}
			// Any action other than a pass closes the partner-card picker.
			if (type >= 1)
			{
				this.SendNotification("JzdPokerMediatorcancerseltfriendcard", null);
				ddzproxyVriSuf.isShowSeltFriendCardUiVriSuf = false;
			}

			// A call (2) or mingpai (3) cancels any partner card already chosen; -1 marks both
			// seat and card as unset.
			if (type > 1 && type < 4)
			{
				ddzproxyVriSuf.NCallFriendSiteVriSuf = -1;
				ddzproxyVriSuf.seltfriendPokerIdVriSuf = -1;
				this.SendNotification("JzdPokerMediatorshowfriendcardintop", new RALREVANDeskInfo(false, ddzproxyVriSuf.seltfriendPokerIdVriSuf));
				this.SendNotification("JzdPokerMediatorshowfriendcardanimition", new RALREVANDeskInfo(-1, ddzproxyVriSuf.seltfriendPokerIdVriSuf));
			}

			// King reveal actions (4 and above) may change who holds the jokers, so the change
			// effects and partner animation are refreshed.
			if (type > 3)
			{
				Prog_UpdateKing();

				if (ddzproxyVriSuf.NfitstKingPosiVriSuf >= 0 && ddzproxyVriSuf.NsecondKingPosiVriSuf >= 0 && ddzproxyVriSuf.NfitstKingPosiVriSuf == ddzproxyVriSuf.NsecondKingPosiVriSuf)
				{
					if (!ddzproxyVriSuf.IsPlayNianLiuEffectVriSuf)
					{
						this.SendNotification("JzdMenuMediatorshowusertalkeffect", new SpeakEffectInfo(ddzproxyVriSuf.NfitstKingPosiVriSuf, SpakeEffectType.NianLiu, true));
						ddzproxyVriSuf.IsPlayNianLiuEffectVriSuf = true;
					}
					this.SendNotification("JzdSettlementMediatorshowspecialbgeffect", true);
				}
				Prog_PlayFriendCardAnimation();
			}
			this.SendNotification("BubbleMediatorhide disconnection tip", null);

			// Seat 0 is the local player; once it has acted its call buttons and clock are
			// removed.
			if (p == 0)
			{
				this.SendNotification("JzdMenuMediatorhide jiaofen button", null);
				this.SendNotification("JzdMenuMediatorshowtimeclock", new TimeInfo(0, 0f, false));
			}
			this.SendNotification("JzdHandPokerMediatorRERFESHHANDPOKERS", null);
		}

		private void PrintSite()
		{
			UnityEngine.Debug.Log("ddzproxy.NfitstKingPosi:" + ddzproxyVriSuf.NfitstKingPosiVriSuf + ",ddzproxy.NsecondKingPosi" + ddzproxyVriSuf.NsecondKingPosiVriSuf
				+ ",ddzproxy.NCallFriendSite:" + ddzproxyVriSuf.NCallFriendSiteVriSuf
				+ ",ddzproxy.NCallSite:" + ddzproxyVriSuf.NCallSiteVriSuf
				+ ",ddzproxy.NChuaiSite:" + ddzproxyVriSuf.NChuaiSiteVriSuf
				+ ",ddzproxy.NFanChuaiSit:" + ddzproxyVriSuf.NFanChuaiSiteVriSuf
				+ ",ddzproxy.NJiuWangSite:" + ddzproxyVriSuf.NJiuWangSiteVriSuf
				+ ",ddzproxy.NLiangWangSite:" + ddzproxyVriSuf.NLiangWangSiteVriSuf
				+ ",ddzproxy.NmingpaiSite:" + ddzproxyVriSuf.NmingpaiSiteVriSuf);
		}

		/// <summary>
		/// Chooses the seat the kick animation points at. The checks run in a fixed order and each
		/// later non -1 value overwrites the earlier one, so the jiu-wang seat wins over mingpai,
		/// which wins over call, then liang-wang, then the first king holder.
		/// </summary>
		private void Prog_SetChuaiAction(int site)
		{
			int preSite = -1;
			if (ddzproxyVriSuf.NfitstKingPosiVriSuf != -1)
			{
				preSite = ddzproxyVriSuf.NfitstKingPosiVriSuf;
			}

			if (ddzproxyVriSuf.NLiangWangSiteVriSuf != -1)
			{
				preSite = ddzproxyVriSuf.NLiangWangSiteVriSuf;
			}

			if (ddzproxyVriSuf.NCallSiteVriSuf != -1)
			{
				preSite = ddzproxyVriSuf.NCallSiteVriSuf;
			}

			if (ddzproxyVriSuf.NmingpaiSiteVriSuf != -1)
			{
				preSite = ddzproxyVriSuf.NmingpaiSiteVriSuf;
			}

			if (ddzproxyVriSuf.NJiuWangSiteVriSuf != -1)
			{
				preSite = ddzproxyVriSuf.NJiuWangSiteVriSuf;
			}

			// No animation when nobody qualifies or the kicking seat is the target itself.
			if (preSite != -1 && preSite != site)
			{
				this.SendNotification("JzdDeskMediatorplaychuaianmition", new HeroInfo(site, preSite));
				PririRexSoundHelper.instance.Prog_PlayHeroSoundEffect(site, "07");
			}
		}

		public void Prog_UpdateKing()
		{
			// Same test as the command handler: equal positions with a non-negative product means
			// one seat holds both kings, so only one change effect is sent for it; a pair of -1
			// values also takes this branch and is stopped by the >= 0 check below.
			if (ddzproxyVriSuf.NfitstKingPosiVriSuf * ddzproxyVriSuf.NsecondKingPosiVriSuf >= 0 && ddzproxyVriSuf.NfitstKingPosiVriSuf == ddzproxyVriSuf.NsecondKingPosiVriSuf)
			{
				// changeKingVriSuf marks seats whose head already showed the change effect, so a
				// repeated command for the same seat never replays it.
				if (ddzproxyVriSuf.NfitstKingPosiVriSuf >= 0 && ddzproxyVriSuf.changeKingVriSuf[ddzproxyVriSuf.NfitstKingPosiVriSuf] == 0)
				{
					ddzproxyVriSuf.changeKingVriSuf[ddzproxyVriSuf.NfitstKingPosiVriSuf] = 1;
					this.SendNotification("JzdDeskMediatorshowchangeeffect", ddzproxyVriSuf.NfitstKingPosiVriSuf);
				}
			}
			else
			{
				if (ddzproxyVriSuf.NfitstKingPosiVriSuf >= 0 && ddzproxyVriSuf.changeKingVriSuf[ddzproxyVriSuf.NfitstKingPosiVriSuf] == 0)
				{
					ddzproxyVriSuf.changeKingVriSuf[ddzproxyVriSuf.NfitstKingPosiVriSuf] = 1;
					this.SendNotification("JzdDeskMediatorshowchangeeffect", ddzproxyVriSuf.NfitstKingPosiVriSuf);
				}
				// With two different holders each seat is checked on its own; a position of -1
				// means that king is not yet known and is skipped.
				if (ddzproxyVriSuf.NsecondKingPosiVriSuf >= 0 && ddzproxyVriSuf.changeKingVriSuf[ddzproxyVriSuf.NsecondKingPosiVriSuf] == 0)
				{
					ddzproxyVriSuf.changeKingVriSuf[ddzproxyVriSuf.NsecondKingPosiVriSuf] = 1;
					this.SendNotification("JzdDeskMediatorshowchangeeffect", ddzproxyVriSuf.NsecondKingPosiVriSuf);
				}
			}
		}

		/// <summary>
		/// Only one kind of icon is shown: a call hides everything else, then mingpai, then a
		/// double-king holder (with the kick icon), and only otherwise the two separate king icons,
		/// which isShow can suppress.
		/// </summary>
		public virtual void Prog_SetIcon(bool isShow = true)
		{
			if (ddzproxyVriSuf.NCallSiteVriSuf != -1)
			{
				this.SendNotification("JzdDeskMediatorshoweventicons", new RALREVANDeskInfo(ddzproxyVriSuf.NCallSiteVriSuf, EventIcon.Call));
				// Returning early keeps the call icon from being joined by king or mingpai icons.
				return;
			}
			if (ddzproxyVriSuf.NmingpaiSiteVriSuf != -1)
			{
				this.SendNotification("JzdDeskMediatorshoweventicons", new RALREVANDeskInfo(ddzproxyVriSuf.NmingpaiSiteVriSuf, EventIcon.Ming));
			}
			else if (ddzproxyVriSuf.NfitstKingPosiVriSuf >= 0 && ddzproxyVriSuf.NsecondKingPosiVriSuf >= 0 && ddzproxyVriSuf.NfitstKingPosiVriSuf == ddzproxyVriSuf.NsecondKingPosiVriSuf)
			{
				this.SendNotification("JzdDeskMediatorshoweventicons", new RALREVANDeskInfo(ddzproxyVriSuf.NfitstKingPosiVriSuf, EventIcon.Liu));
				this.SendNotification("JzdDeskMediatorshoweventicons", new RALREVANDeskInfo(ddzproxyVriSuf.NChuaiSiteVriSuf, EventIcon.Chuai));

			}
			else
			{
				if (ddzproxyVriSuf.NfitstKingPosiVriSuf != -1 && isShow)
				{
					this.SendNotification("JzdDeskMediatorshoweventicons", new RALREVANDeskInfo(ddzproxyVriSuf.NfitstKingPosiVriSuf, EventIcon.Dawang));
				}
				if (ddzproxyVriSuf.NsecondKingPosiVriSuf != -1 && isShow)
				{
					this.SendNotification("JzdDeskMediatorshoweventicons", new RALREVANDeskInfo(ddzproxyVriSuf.NsecondKingPosiVriSuf, EventIcon.Xiaowang));
				}
			}
		}

		/// <summary>
		/// 已经发牌
		/// </summary>
		public override void Prog_GetCard(string cmd)
		{
			this.SendNotification("JzdMenuMediatorshowwaitinglable", -1);
			this.SendNotification("JzdMenuMediatorshowusertalkeffect", new SpeakEffectInfo(0, SpakeEffectType.GameStart, true));
			_isJiaofenOver = true;
			this.SendNotification("JzdMenuMediatorhide jiaofen button", null);
			ddzproxyVriSuf.NJiaoFenRoundVriSuf = -1;

			Prog_SetIcon(true);

			this.SendNotification("JzdHandPokerMediatorRERFESHHANDPOKERS", null);
			for (int i = 0; i < ddzproxyVriSuf.SiteCountVriSuf; i++)
			{
				this.SendNotification("JzdMenuMediatorshowusercalltextlabel", new TextInfo(i, string.Empty));
			}
			ddzproxyVriSuf.isShowSeltFriendCardUiVriSuf = false;
		}
		/// <summary>
		/// 叫分信息，桌子同步信息
		/// </summary>
		public override void Prog_DealCommandsH(string cmd)
		{
			// First character is the call round as a digit; round 9 may be followed by a card id
			// to cancel in the friend-card picker.
			this.nCallRound = cmd[0] - 48;
			if (this.nCallRound > 0)
			{
				this.SendNotification("JzdMenuMediatorclosecallscorebuttons", 1);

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
				this.SendNotification("JzdPokerMediatorshowfriendcardintop", new RALREVANDeskInfo(!ddzproxyVriSuf.IsPlayFriendCardAnimationVriSuf, ddzproxyVriSuf.seltfriendPokerIdVriSuf));
			}
			// A comma means the command also lists the call options to show on the buttons.
			if (cmd.Contains(","))
			{
				this.SendNotification("JzdMenuMediatorshowjzdfivecallbuttons", cmd);
			}
		}

		public override IEnumerator Prog_PlayLook(int nPos)
		{
			yield return new WaitForSeconds(0.2f);
			for (int i = 0; i < ddzproxyVriSuf.SiteCountVriSuf; i++)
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

		public override void Prog_PlayCard(string cmd)
		{
			string tmp = cmd;
			// First character is the seat digit; a one-character command is a pass by that seat.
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
			if (tmp.Length == 1)
			{
				ElteNo.GameHall.TableMessageEvent.SetMessageDelayTime(0.25f);
				PririRexSoundHelper.instance.Prog_PlayCardSound(8, 3, site, false);
				this.SendNotification("JzdDeskMediatorshowyaotouanmition", new HeroInfo(site, true));


				this.SendNotification("JzdPokerMediatorclearsendpokerbysite", site);
				this.SendNotification("JzdMenuMediatorshowusercalltextlabel", new TextInfo(site, TextInfo.buchu));

				// A seat that has no cards left and was the first to finish stays idle instead of
				// playing the waiting animation.
				if ((ddzproxyVriSuf.cardNum[site] <= 0) && (site == ddzproxyVriSuf.NfirstOnePosiVriSuf))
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
			// Played-card format is "<seat><cards>;<type>;<pattern>;<hua>", with cards separated
			// by commas, e.g. "212,13;1;0;0" is seat 2 playing cards 12 and 13.
			string[] parts = cmd.Split(new char[] { ';' });
			int type = int.Parse(parts[1]);
			int paixingIndex = int.Parse(parts[2]);
			//是否带花
			int nHua = int.Parse(parts[3]);
			string cards = parts[0].Substring(1);

			this.SendNotification("JzdPokerMediatorshowsendpokers", new PokerInfo(site, cards, type));

			string[] tempar = cards.Split(new char[] { ',' });
			// The local card count drops by the number of cards played, e.g. 10 held and 2 played
			// leaves 8.
			ddzproxyVriSuf.cardNum[site] -= tempar.Length;
			for (int i = 0; i < tempar.Length; i++)
			{
				// Playing the chosen partner card reveals the partner; the animation runs at most
				// once per hand through IsPlayFriendCardAnimationVriSuf.
				if (tempar[i] == ddzproxyVriSuf.seltfriendPokerIdVriSuf.ToString())
				{
					int temp3 = Convert.ToInt32(tempar[i]);
					if (!ddzproxyVriSuf.IsPlayFriendCardAnimationVriSuf)
					{
						this.SendNotification("JzdPokerMediatorshowfriendcardanimition", new RALREVANDeskInfo(site, temp3));
						ddzproxyVriSuf.IsPlayFriendCardAnimationVriSuf = true;
					}
					this.SendNotification("JzdPokerMediatorshowfriendcardintop", new RALREVANDeskInfo(false, ddzproxyVriSuf.seltfriendPokerIdVriSuf));
				}
			}
			// Type 9 carries a bomb target seat as the fifth ';' field, which is why the command
			// is re-split here.
			if (type == 9)
			{
				string[] dhAry = cmd.Substring(1).Split(new char[] { ';' });
				ddzproxyVriSuf.IsSendDuiHong4VriSuf = true;
				ddzproxyVriSuf._bombsiteVriSuf = int.Parse(dhAry[4]);
				string str = site + "," + ddzproxyVriSuf._bombsiteVriSuf;
				this.SendNotification("JzdPokerMediatorplaygetbombpokeranmition", str);
			}
			else
			{
				//这时候出到最上层的牌了 
				if (ddzproxyVriSuf.NfirstOnePosiVriSuf != -1)
				{
					this.SendNotification("JzdPokerMediatorclearsendpokerbysite", ddzproxyVriSuf.NfirstOnePosiVriSuf);
				}
			}

			for (int p = 0; p < ddzproxyVriSuf.SiteCountVriSuf; p++)
			{
				if (p != site)//除了当前玩家
				{
					if ((ddzproxyVriSuf.cardNum[p] <= 0) && (p == ddzproxyVriSuf.NfirstOnePosiVriSuf))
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
				RALREVANPokerManager.instance.Prog_UpdateMyHandPokerByMySelf();
				// When the local hand is empty the player leaves play by sending "Q" to the
				// server.
				if (ddzproxyVriSuf.cardNum[0] == 0)
				{
					this.SendNotification("JzdHandPokerMediatorclearmyhandpoker", null);
					this.SendNotification("JzdHandPokerMediatorsetmypokerbg", false);

					ElteNo.GameHall.GameClient.sendPlayAction("Q");
				}
			}
			if (ddzproxyVriSuf.NfirstOnePosiVriSuf != site)
			{
				this.SendNotification("JzdMenuMediatorshowusercalltextlabel", new TextInfo(site, string.Empty));
			}

			PririRexSoundHelper.instance.Prog_PlayCardSound(type, paixingIndex, site, nHua == 1 ? true : false);
		}

		/// <summary>
		/// Walks seats after the given one, wrapping after seat 4, and clears labels of seats that
		/// still hold cards but have nothing on the table, stopping at the first seat with cards on
		/// the table. This assumes five seats.
		/// </summary>
		public void Prog_ClearText(int site)
		{
			int[] indexAry = new int[] { 0, 1, 2, 3, 4 };
			int index = site + 1;
			if (index > 4)
			{
				index = 0;
			}

			RALREVANPokerManager pm = RALREVANPokerManager.instance;
			for (int i = 0; i < indexAry.Length; i++)
			{
				List<GameObject> tempList = pm.Prog_GetCurParentPokerList(indexAry[index]);
				if (tempList.Count > 0)
				{
					break;
				}
				else
				{
					if (ddzproxyVriSuf.cardNum[index] > 0)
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
		public override void Prog_Restitution(string cmd)
		{
			// Tracks whether a special background effect was shown, since background music is
			// started only when none was.
			bool isSpecialBgEffect = false;//特殊背景图动画是否已经显示,为true 不显示背景音乐
			// The leading character is dropped before splitting on ';'; field 1 is the flag read
			// into nTuoguan, fields 4 to 8 the per-seat table cards, 9 to 19 the stored seats and
			// card ids, and 20 the mingpai cards when present.
			string[] strArr = cmd.Substring(1).Split(new char[] { ';' });
			//恢复游戏去除网络层断开提示
			GameFacade.Instance.SendNotification("BubbleMediatorhide disconnection tip", null);
			SSWYUILoading.InstanceVriSuf.Prog_Show("recoverygame");
			SSWYUILoading.InstanceVriSuf.Prog_ShowLodingLable(RALREVANTextManager.Instance.GetByID("230005"));
			SSWYUIMask.InstanceVriSuf.Prog_Lock("recoverygame", 99);

			int nTuoguan = int.Parse(strArr[1]);

			this.SendNotification("JzdMenuMediatorhidechupaibuttons", null);
			this.SendNotification("JzdMenuMediatorhide chuai button", null);
			this.SendNotification("JzdMenuMediatorhide fan chuai button", null);
			this.SendNotification("JzdMenuMediatorhide jiaofen button", null);
			this.SendNotification("JzdMenuMediatorHIDEYAOBUQIBTN", null);

			this.SendNotification("JzdDeskMediatorhideeventicons", null);
			//记录数据
			ddzproxyVriSuf.NfitstKingPosiVriSuf = Convert.ToInt32(strArr[9]);
			ddzproxyVriSuf.NsecondKingPosiVriSuf = Convert.ToInt32(strArr[10]);
			ddzproxyVriSuf.seltfriendPokerIdVriSuf = Convert.ToInt32(strArr[11]);
			ddzproxyVriSuf.NHeiTao4SiteVriSuf = Convert.ToInt32(strArr[12]);
			ddzproxyVriSuf.NCallFriendSiteVriSuf = Convert.ToInt32(strArr[13]);
			ddzproxyVriSuf.NCallSiteVriSuf = Convert.ToInt32(strArr[14]);
			ddzproxyVriSuf.NmingpaiSiteVriSuf = Convert.ToInt32(strArr[15]);
			ddzproxyVriSuf.NLiangWangSiteVriSuf = Convert.ToInt32(strArr[16]);
			ddzproxyVriSuf.NJiuWangSiteVriSuf = Convert.ToInt32(strArr[17]);
			ddzproxyVriSuf.NChuaiSiteVriSuf = Convert.ToInt32(strArr[18]);
			ddzproxyVriSuf.NFanChuaiSiteVriSuf = Convert.ToInt32(strArr[19]);
			ddzproxyVriSuf.bFengBtnVriSuf = false;

			this.SendNotification("JzdPokerMediatorSHOWSELTFRIENDCARD", new RALREVANDeskInfo(-1, -1));
			this.SendNotification("JzdSettlementMediatorshowspecialbgeffect", false);
			this.SendNotification("JzdPokerMediatorshowmingpai");

			if (strArr[1] == "1")
			{
				ddzproxyVriSuf.isShowSeltFriendCardUiVriSuf = false;
			}

			this.SendNotification("JzdPokerMediatorcancerseltfriendcard");

			if (ddzproxyVriSuf.cardNum[0] == 0)
			{
				this.SendNotification("JzdMenuMediatorshoworhidecancertuoguan", false);
			}

			string[] scoreArr = new string[ddzproxyVriSuf.SiteCountVriSuf];
			for (int i = 0; i < scoreArr.Length; i++)
			{
				scoreArr[i] = strArr[4 + i];
			}

			for (int i = 0; i < scoreArr.Length; i++)
			{
				this.SendNotification("JzdMenuMediatorshowtimeclock", new TimeInfo(i, -1f, false));
				// A label is kept only for a seat with no cards, during play, before the hand ends
				// and with table value "-3"; any other seat has its label cleared.
				if (ddzproxyVriSuf.cardNum[i] > 0 || ElteNo.CBase.GameClient.IsPartEnd() || !ddzproxyVriSuf.IsOnPlayingVriSuf || scoreArr[i] != "-3")
				{
					this.SendNotification("JzdMenuMediatorshowusercalltextlabel", new TextInfo(i, string.Empty));
				}
				this.SendNotification("JzdPokerMediatorclearsendpokerbysite", i);
				this.SendNotification("JzdDeskMediatorsetnomalhead", i);
				this.SendNotification("JzdDeskMediatorplayherpanmition", new RALREVANDeskInfo(i, AnmiName.chipai));
			}

			this.Prog_PlayFriendCardAnimation();

			//国王
			if (ddzproxyVriSuf.NfitstKingPosiVriSuf != -1)
			{
				this.SendNotification("JzdDeskMediatorsetheroheadnoanmation", ddzproxyVriSuf.NfitstKingPosiVriSuf);
			}
			if (ddzproxyVriSuf.NsecondKingPosiVriSuf != -1)
			{
				this.SendNotification("JzdDeskMediatorsetheroheadnoanmation", ddzproxyVriSuf.NsecondKingPosiVriSuf);
			}

			if (ddzproxyVriSuf.NCallSiteVriSuf != -1)
			{
				isSpecialBgEffect = true;
				this.SendNotification("JzdSettlementMediatorshowspecialbgeffect", true);
			}
			if (ddzproxyVriSuf.NLiangWangSiteVriSuf != -1)
			{
				this.SendNotification("JzdDeskMediatorshoweventicons", new RALREVANDeskInfo(ddzproxyVriSuf.NLiangWangSiteVriSuf, EventIcon.Liang));
			}
			if (ddzproxyVriSuf.NJiuWangSiteVriSuf != -1)
			{
				this.SendNotification("JzdDeskMediatorshoweventicons", new RALREVANDeskInfo(ddzproxyVriSuf.NJiuWangSiteVriSuf, EventIcon.Jiu));
			}
			if (ddzproxyVriSuf.NChuaiSiteVriSuf != -1)
			{
				this.SendNotification("JzdDeskMediatorshoweventicons", new RALREVANDeskInfo(ddzproxyVriSuf.NChuaiSiteVriSuf, EventIcon.Chuai));
			}
			if (ddzproxyVriSuf.NFanChuaiSiteVriSuf != -1)
			{
				this.SendNotification("JzdDeskMediatorshoweventicons", new RALREVANDeskInfo(ddzproxyVriSuf.NFanChuaiSiteVriSuf, EventIcon.FanChuai));
			}

			// The mingpai cards are read only when the optional field 20 is present.
			if ((ddzproxyVriSuf.NmingpaiSiteVriSuf != -1) && strArr.Length > 20)
			{
				string[] tempArr = strArr[20].Split(new char[] { ',' });
				this.SendNotification("JzdPokerMediatorshowmingpai", new PokerInfo(ddzproxyVriSuf.NmingpaiSiteVriSuf, tempArr));
				this.SendNotification("JzdSettlementMediatorshowspecialbgeffect", true);
				isSpecialBgEffect = true;
			}

			// The same seat holding both kings restores the nian-liu state without replaying its
			// talk effect.
			if (ddzproxyVriSuf.NfitstKingPosiVriSuf != -1 && ddzproxyVriSuf.NsecondKingPosiVriSuf != -1 && ddzproxyVriSuf.NfitstKingPosiVriSuf == ddzproxyVriSuf.NsecondKingPosiVriSuf)
			{
				ddzproxyVriSuf.NnianLiuSiteVriSuf = ddzproxyVriSuf.NfitstKingPosiVriSuf;
				ddzproxyVriSuf.IsPlayNianLiuEffectVriSuf = true;
				this.SendNotification("JzdSettlementMediatorshowspecialbgeffect", true);
				isSpecialBgEffect = true;
			}

			this.Prog_ShowUserTalk(strArr);
			this.Prog_SetIcon(nTuoguan == 1);

			if (ddzproxyVriSuf.IsOnPlayingVriSuf && !isSpecialBgEffect)
			{
				PririRexSoundHelper.instance.Prog_PlayBgMusic(false);
			}
			ddzproxyVriSuf._isShowHeitao4VriSuf = nTuoguan == 1 ? true : false;
			this.SendNotification("JzdPokerMediatorshowheitao4animition", -1);
			this.SendNotification("JzdMenuMediatorshowwaitting", string.Empty);
			//紫色封标识
			if (ddzproxyVriSuf.NpreFirstOnePosiVriSuf != ddzproxyVriSuf.NfirstOnePosiVriSuf)
			{
				Prog_SetFengButtonFlag(ddzproxyVriSuf.NfirstOnePosiVriSuf);
			}
			Main.instance.StartCoroutine(Prog_WaitUnlock());
		}

		/// <summary>
		/// Runs only once a partner card is chosen (id &gt; 0). The partner is the king holder
		/// other than the caller; while the second king is still unknown (&lt; 0) the card stays
		/// shown on top.
		/// </summary>
		public void Prog_PlayFriendCardAnimation()
		{
			if (ddzproxyVriSuf.seltfriendPokerIdVriSuf > 0)
			{
				//叫朋友动画
				if (ddzproxyVriSuf.NsecondKingPosiVriSuf >= 0 && !ddzproxyVriSuf.IsPlayFriendCardAnimationVriSuf)
				{
					int fSite = ddzproxyVriSuf.NCallFriendSiteVriSuf == ddzproxyVriSuf.NfitstKingPosiVriSuf ? ddzproxyVriSuf.NsecondKingPosiVriSuf : ddzproxyVriSuf.NfitstKingPosiVriSuf;
					this.SendNotification("JzdPokerMediatorshowfriendcardanimition", new RALREVANDeskInfo(fSite, ddzproxyVriSuf.seltfriendPokerIdVriSuf));
					this.SendNotification("JzdPokerMediatorshowfriendcardintop", new RALREVANDeskInfo(false, ddzproxyVriSuf.seltfriendPokerIdVriSuf));
					ddzproxyVriSuf.IsPlayFriendCardAnimationVriSuf = true;
				}
				if (ddzproxyVriSuf.NsecondKingPosiVriSuf < 0)
				{
					this.SendNotification("JzdPokerMediatorshowfriendcardintop", new RALREVANDeskInfo(true, ddzproxyVriSuf.seltfriendPokerIdVriSuf));
				}

				if (ddzproxyVriSuf.IsPlayFriendCardAnimationVriSuf)
				{
					this.SendNotification("JzdPokerMediatorshowfriendcardintop", new RALREVANDeskInfo(false, ddzproxyVriSuf.seltfriendPokerIdVriSuf));
				}
			}
		}

		/// <summary>
		/// Fields 4 + seat hold each seat's table cards: "-1" is a pass, "-2" is nothing shown,
		/// anything else is a card list.
		/// </summary>
		public override void Prog_ShowUserTalk(string[] operArr)
		{
			for (int i = 0; i < ddzproxyVriSuf.SiteCountVriSuf; i++)
			{
				int temp = 4 + i;
				string crads = operArr[temp];
				if (crads == "-1")
				{
					//没出牌
					this.SendNotification("JzdPokerMediatorclearsendpokerbysite", i);
					this.SendNotification("JzdMenuMediatorshowusercalltextlabel", new TextInfo(i, TextInfo.buchu));
				}
				if (crads != "-2" && crads != "-1")
				{
					ddzproxyVriSuf._isShowHeitao4VriSuf = true;
					this.SendNotification("JzdPokerMediatorshowsendpokers", new PokerInfo(i, crads));
					if (i == 0)
					{
						RALREVANPokerManager.instance.Prog_UpdateMyHandPokerByMySelf();
						string[] cards = crads.Split(new char[] { ',' });
						// During restore the local count is reduced by the cards already on the
						// table, and an empty hand sends "Q" just as in normal play.
						ddzproxyVriSuf.cardNum[0] -= cards.Length;
						if (ddzproxyVriSuf.cardNum[0] == 0)
						{
							this.SendNotification("JzdHandPokerMediatorsetmypokerbg", false);
							ElteNo.GameHall.GameClient.sendPlayAction("Q");
						}
					}
				}
			}
		}

		public override void Prog_ShowUserTalkInJiaofenState(string[] operArr, bool isjiaofenover)
		{

		}

		public override void Prog_CardEvent(string cmd)
		{
			string temp = cmd;
			// The first digit is the turn type and the second the acting seat; the rest is the
			// clock time, and a '-' in it changes how the local clock is started.
			int typeInt = temp[0] - 48;
			int nSite = temp[1] - 48;
			this.SendNotification("JzdMenuMediatorshowwaitting", string.Empty);
			if (_isJiaofenOver || typeInt == 1)
			{
				_isJiaofenOver = false;
				for (int i = 0; i < ddzproxyVriSuf.SiteCountVriSuf; i++)
				{
					if (ddzproxyVriSuf.cardNum[i] > 0)
					{
						this.SendNotification("JzdMenuMediatorshowusercalltextlabel", new TextInfo(i, string.Empty));
					}
					this.SendNotification("JzdMenuMediatorshowchuaiorfanchuailabel", -1);
				}
			}

			this.SendNotification("JzdPokerMediatorcancerseltfriendcard", null);
			ddzproxyVriSuf.isShowSeltFriendCardUiVriSuf = false;

			this.Prog_ClearText(nSite);
			ddzproxyVriSuf.NWhichtalkVriSuf = nSite;

			// Types 5 and up mean the seat cannot beat the table; 5 is taken off to get the base
			// type, e.g. 6 becomes 1.
			if (typeInt >= 5)
			{
				ddzproxyVriSuf.IsYaobuqiVriSuf = true;
				typeInt -= 5;
			}
			else
			{
				ddzproxyVriSuf.IsYaobuqiVriSuf = false;
			}

			this.SendNotification("ChallengTaskMediatorsettaskbarenable", nSite == 0 ? false : true);
			this.SendNotification("JzdMenuMediatorshowchuaiorfanchuailabel", -1);
			//check play time
			string fixTime = cmd.Substring(2);
			// The local clock runs one fifth of the play time, e.g. 20 seconds gives 4.
			float time = ElteNo.CBase.GameClient.GetCurrentPlayTime() * ((float)1 / 5);

			if (nSite != ddzproxyVriSuf.NfirstOnePosiVriSuf)
			{
				this.SendNotification("JzdMenuMediatorshowusercalltextlabel", new TextInfo(nSite, string.Empty));
			}
			if (ddzproxyVriSuf.cardNum[nSite] > 0)
			{
				this.SendNotification("JzdDeskMediatorplayherpanmition", new RALREVANDeskInfo(nSite, AnmiName.daiji));
			}
			else if (nSite == ddzproxyVriSuf.NfirstOnePosiVriSuf)
			{
				this.SendNotification("JzdDeskMediatorplayherpanmition", new RALREVANDeskInfo(nSite, AnmiName.Idle));
			}

			if (nSite == 0)
			{
				if (fixTime.Contains("-"))
				{
					this.SendNotification("JzdMenuMediatorshowtimeclock", new TimeInfo(nSite, time, false));
				}
				else
				{
					this.SendNotification("JzdMenuMediatorshowtimeclock", new TimeInfo(nSite, time, !ddzproxyVriSuf.IsTuoGuanIngVriSuf));
				}
			}
			else
			{
				this.SendNotification("JzdMenuMediatorshowtimeclock", new TimeInfo(nSite, float.Parse(fixTime), true));
			}

			// The seat's table cards are kept only while it is the bomb seat; otherwise they are
			// cleared and the bomb seat is reset to -1.
			if (nSite != ddzproxyVriSuf._bombsiteVriSuf)
			{
				this.SendNotification("JzdPokerMediatorclearsendpokerbysite", nSite);
				ddzproxyVriSuf._bombsiteVriSuf = -1;
			}

			this.SendNotification("JzdDeskMediatorshowshineanmition", new RALREVANDeskInfo(nSite, true));

			Main.instance.StartCoroutine(Prog_PlayLook(nSite));

			this.SendNotification("LuckBoxMediatorsetbtnboxenable", nSite != 0 ? true : false);
			this.SendNotification("LuckBoxMediatorsetbtnduihuanhuafeialpha", nSite != 0 ? true : false);

			if (ddzproxyVriSuf.IsYaobuqiVriSuf)
			{
				if (nSite == 0)
				{
					//没托管显示要不起
					if (!ddzproxyVriSuf.IsTuoGuanIngVriSuf)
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
					if (!ddzproxyVriSuf.IsTuoGuanIngVriSuf)
					{
						this.SendNotification("JzdMenuMediatorshowchupaibuttons", (typeInt == 1));
					}
				}
				else
				{
					this.SendNotification("JzdMenuMediatorhidechupaibuttons", null);
				}

				// The spade-4 hint animation is shown only on the first lead of a hand.
				if (!ddzproxyVriSuf._isShowHeitao4VriSuf)
				{
					this.SendNotification("JzdPokerMediatorshowheitao4animition", nSite);
					ddzproxyVriSuf._isShowHeitao4VriSuf = true;
				}
			}
		}

		public override void Prog_CleatTable()
		{
			base.Prog_CleatTable();
		}

		public override void Prog_DaGuoDi(string cmd)
		{
			base.Prog_DaGuoDi(cmd);
			// The first digit is the seat and the rest the card id; 54 sets the first king holder
			// and every other id the second.
			int posi = cmd[0] - 48;
			int pokerid = Convert.ToInt32(cmd.Substring(1));

			if (pokerid == 54)
			{
				ddzproxyVriSuf.NfitstKingPosiVriSuf = posi;
				this.SendNotification("JzdDeskMediatorshoweventicons", new RALREVANDeskInfo(posi, EventIcon.Dawang));
			}
			else if (pokerid == 53)
			{
				ddzproxyVriSuf.NsecondKingPosiVriSuf = posi;
				this.SendNotification("JzdDeskMediatorshoweventicons", new RALREVANDeskInfo(posi, EventIcon.Xiaowang));
			}
			else
			{
				ddzproxyVriSuf.NsecondKingPosiVriSuf = posi;
				this.SendNotification("JzdDeskMediatorshoweventicons", new RALREVANDeskInfo(posi, EventIcon.Xiaowang));
			}

			Prog_UpdateKing();
		}

		public override void Prog_DealCommandsAtY(string cmd)
		{
			// The nian-liu effect runs after a one second delay.
			CoroutineManager.Instance.Play(1.0f, Prog_DelayExcueCommandAtY, cmd);
		}

		public virtual void Prog_DelayExcueCommandAtY(object cmd)
		{
			int p = Convert.ToInt32(cmd);
			ddzproxyVriSuf.NnianLiuSiteVriSuf = p;
			if (!ddzproxyVriSuf.IsPlayNianLiuEffectVriSuf)
			{
				this.SendNotification("JzdMenuMediatorshowusertalkeffect", new SpeakEffectInfo(p, SpakeEffectType.NianLiu, true));
				ddzproxyVriSuf.IsPlayNianLiuEffectVriSuf = true;
			}

			this.SendNotification("JzdSettlementMediatorshowspecialbgeffect", true);

			this.Prog_SetIcon();
		}

		public override void Prog_UpdateCards(string cmd)
		{
			string temp = cmd;
			// Per-seat ';' fields: seat 0 lists its own cards, the others give a count, or the
			// card list for the mingpai seat; "0" means empty and "-1" means no update, in which
			// case seat 0 reads its count from the local hand.
			if (!string.IsNullOrEmpty(cmd) && cmd.Contains(";"))
			{
				string[] pokerArr = temp.Split(new char[] { ';' });
				for (int i = 0; i < pokerArr.Length; i++)
				{
					if (pokerArr[i].ToString() != "-1")
					{
						if (i == 0)
						{
							//自己的牌
							if (pokerArr[i] == "0")
							{
								ddzproxyVriSuf.cardNum[i] = 0;
							}
							else
							{
								ddzproxyVriSuf.cardNum[i] = pokerArr[i].Split(new char[] { ',' }).Length;
							}
							this.SendNotification("JzdHandPokerMediatorupdatecards", pokerArr[i]); //显示自己的牌
							this.SendNotification("JzdHandPokerMediatorsetmypokerbg", true);
						}
						else
						{
							if (pokerArr[i] == "0")
							{
								ddzproxyVriSuf.cardNum[i] = 0;
								// playerLastCardCount and the count label are indexed from seat 1,
								// hence i - 1.
								RALREVANPokerManager.instance.playerLastCardCount[i - 1] = 0;
								this.SendNotification("JzdDeskMediatorsetpokernumner", new RALREVANDeskInfo(i - 1, 0));
								this.SendNotification("JzdPokerMediatorshowmingpai", null);
							}
							else if (ddzproxyVriSuf.NmingpaiSiteVriSuf == i)
							{
								//亮牌
								string[] tempList = pokerArr[ddzproxyVriSuf.NmingpaiSiteVriSuf].Split(new char[] { ',' });
								ddzproxyVriSuf.cardNum[ddzproxyVriSuf.NmingpaiSiteVriSuf] = tempList.Length;
								RALREVANPokerManager.instance.playerLastCardCount[i - 1] = tempList.Length;
								this.SendNotification("JzdDeskMediatorsetpokernumner", new RALREVANDeskInfo(i - 1, tempList.Length));
								// Revealed cards are shown in reverse of the server order.
								tempList = this.Prog_ArrayReverse(tempList);
								this.SendNotification("JzdPokerMediatorshowmingpai", new PokerInfo(ddzproxyVriSuf.NmingpaiSiteVriSuf, tempList));
							}
							else
							{
								int temp2 = Convert.ToInt32(pokerArr[i]);
								ddzproxyVriSuf.cardNum[i] = temp2;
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
							ddzproxyVriSuf.cardNum[0] = RALREVANPokerManager.instance.lMyPokerVriSuf.Count;
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns a reversed copy, or null for a null or empty input, e.g. {a,b,c} gives {c,b,a}.
		/// </summary>
		public string[] Prog_ArrayReverse(string[] arr)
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

		public override void Prog_End()
		{
			ddzproxyVriSuf.Prog_Init();
			ElteNo.GameHall.GameClient.sendPlayAction("Q");

			this.SendNotification("JzdPokerMediatorshowheitao4animition", -1);
			this.SendNotification("JzdPokerMediatorshowfriendcardanimition", new RALREVANDeskInfo(-1, -1));

			this.SendNotification("JzdPokerMediatorSHOWSELTFRIENDCARD", new RALREVANDeskInfo(-1, -1));
			this.SendNotification("JzdPokerMediatorshowfriendcardintop", new RALREVANDeskInfo(false, ddzproxyVriSuf.seltfriendPokerIdVriSuf));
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


			for (int i = 0; i < ddzproxyVriSuf.SiteCountVriSuf; i++)
			{
				this.SendNotification("JzdDeskMediatorplayherpanmition", new RALREVANDeskInfo(i, AnmiName.Idle));
				this.SendNotification("JzdDeskMediatorsetnomalhead", i);
				this.SendNotification("JzdPokerMediatorclearsendpokerbysite", i);
				this.SendNotification("JzdMenuMediatorshowtimeclock", new TimeInfo(i, -1f, false));

				//设置对家桌子上牌数 
				if (i < ddzproxyVriSuf.SiteCountVriSuf - 1)
				{
					this.SendNotification("JzdDeskMediatorsetpokernumner", new RALREVANDeskInfo(i, -1));
				}

				if (i > 0)
				{
					// The warning light is kept only for a seat that is playing with one to three
					// cards left.
					if (!ddzproxyVriSuf.IsOnPlayingVriSuf || ddzproxyVriSuf.cardNum[i] > 3 || ddzproxyVriSuf.cardNum[i] <= 0)
					{
						this.SendNotification("JzdDeskMediatorshowbaojingdeng", new RALREVANDeskInfo(i, false));
					}
				}
			}

			this.SendNotification("JzdSettlementMediatorclosesettlement");

			if (PririRexChangeHeroScript.Instance != null)
			{
				PririRexChangeHeroScript.Instance.Prog_StopWaitheadScale();
			}
			this.SendNotification("JzdMenuMediatorHIDEALLUSERTALKEFFECT");
			this.SendNotification("JzdSettlementMediatorshowspecialbgeffect", false);
		}

		public override void Prog_Settlement(string str)
		{
			SendNotification("JzdMenuMediatorsetalloperbuttonhide", null);
			base.Prog_Settlement(str);
			ddzproxyVriSuf.isShowSeltFriendCardUiVriSuf = false;
		}
		/// <summary>
		/// 显示结算信息
		/// </summary>
		public override void Prog_DelayExcueCommandL(object cmd)
		{
			this.SendNotification("JzdSettlementMediatorshowspecialbgeffect", false);
			ddzproxyVriSuf._isShowHeitao4VriSuf = false;
			ddzproxyVriSuf.NfirstOnePosiVriSuf = -1;
			ddzproxyVriSuf.NYaofengCountVriSuf = 0;

			this.SendNotification("InterestingMediatorBouncePage");

			ddzproxyVriSuf._nSetHeroHeadCountVriSuf = 0;
			RALREVANPokerManager.instance.jCountVriSuf = 0;
			// One score per seat separated by commas; positive plays the win animation and
			// negative the loss one, except for the dizhu seat.
			string[] tempArr = cmd.ToString().Split(new char[] { ',' });

			Main.instance.StartCoroutine(Prog_PlayLook(-1));
			for (int i = 0; i < ddzproxyVriSuf.SiteCountVriSuf; i++)
			{
				int sScore = Convert.ToInt32(tempArr[i]);
				if (sScore > 0)
				{
					this.SendNotification("JzdDeskMediatorplayherpanmition", new RALREVANDeskInfo(i, AnmiName.shengli));
				}
				else if (sScore < 0)
				{
					if (ddzproxyVriSuf.NDizhuSiteVriSuf != i)
					{
						this.SendNotification("JzdDeskMediatorplayherpanmition", new RALREVANDeskInfo(i, AnmiName.shibai));
					}
				}

				this.SendNotification("JzdDeskMediatorshowbaojingdeng", new RALREVANDeskInfo(i, false));
			}
			this.SendNotification("JzdSettlementMediatorshowsettlementscore", tempArr);

			ddzproxyVriSuf.IsShowDipaiVriSuf = false;
			ddzproxyVriSuf.IsTuoGuanIngVriSuf = false;
			this.SendNotification("JzdDeskMediatorhidealldizhuicon", null);

			this.SendNotification("JzdMenuMediatorupdatedifen", string.Empty);
			this.SendNotification("JzdMenuMediatorupdatebeishu", string.Empty);

			this.SendNotification("JzdPokerMediatorshowmingpai", null);
		}

		/// <summary>
		/// True only when every score is "0", which is also true for an empty array.
		/// </summary>
		private bool Prog_PingJu(string[] data)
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
		public override void Prog_DelayExcueCommandV(object cmd)
		{
			this.SendNotification("JzdHandPokerMediatorsetmypokerbg", false);
			this.SendNotification("JzdMenuMediatorshoworhidecancertuoguan", false);
			PririRexSoundHelper.instance.Prog_StopDdzBkMusic();

			for (int i = 0; i < ddzproxyVriSuf.SiteCountVriSuf; i++)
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

		public override void Prog_ShowFirst(string msg)
		{
			// Two digits: the seat that finished and the count of cards it played, used to pick
			// its rank label after one second.
			int site = msg[0] - 48;//当前显示为第一个人出牌的玩家位置
			int snum = msg[1] - 48;//当前玩家出牌数量

			ddzproxyVriSuf.NfirstOnePosiVriSuf = site;

			if (site == 0)
			{
				this.SendNotification("JzdMenuMediatorshoworhidecancertuoguan", false);
				this.SendNotification("JzdHandPokerMediatorclearmyhandpoker", null);
				this.SendNotification("JzdHandPokerMediatorsetmypokerbg", false);
			}

			//紫色封标识
			if (ddzproxyVriSuf.NpreFirstOnePosiVriSuf != ddzproxyVriSuf.NfirstOnePosiVriSuf)
			{
				Prog_SetFengButtonFlag(site);
			}
			CoroutineManager.Instance.Play(1.0f, Prog_DelayDealShowFirst, msg);
		}

		private void Prog_DelayDealShowFirst(object msg)
		{
			string temp = msg.ToString();
			int site = temp[0] - 48;//当前显示为第一个人出牌的玩家位置
			int snum = temp[1] - 48;//当前玩家出牌数量

			this.SendNotification("JzdDeskMediatorshowbaojingdeng", new RALREVANDeskInfo(site, false));
			this.SendNotification("JzdDeskMediatorplayherpanmition", new RALREVANDeskInfo(site, AnmiName.Idle));
			// Guards the label lookup against a count beyond the table; snum must also be at least
			// 1.
			if ((snum - 1) < TextInfo.number.Length)
			{
				this.SendNotification("JzdMenuMediatorshowusercalltextlabel", new TextInfo(site, TextInfo.number[snum - 1]));
			}
		}

		/// <summary>
		/// 设置紫色封标记
		/// </summary>
		public void Prog_SetFengButtonFlag(int posi)
		{
			if (posi == ddzproxyVriSuf.SiteCountVriSuf - 1)
			{
				ddzproxyVriSuf.bFengBtnVriSuf = true;
			}
			else if (posi > 0 && posi < ddzproxyVriSuf.SiteCountVriSuf - 1)
			{
				for (int i = (posi + 1); i < ddzproxyVriSuf.SiteCountVriSuf; i++)
				{
					if (ddzproxyVriSuf.cardNum[i] > 0)
					{
						ddzproxyVriSuf.bFengBtnVriSuf = false;
						break;
					}
					else
					{
						ddzproxyVriSuf.bFengBtnVriSuf = true;
					}
				}
			}
			else
			{
				ddzproxyVriSuf.bFengBtnVriSuf = false;
			}
		}

		IEnumerator Prog_DelayDealShowFirst(int site, int num)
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

		public override void Prog_DisConnect()
		{
			base.Prog_DisConnect();
			this.SendNotification("JzdPokerMediatorcancerseltfriendcard", null);
		}

		public virtual void Prog_UpdateReadyState()
		{
		}

		public override void Prog_BackLoginUnLoad()
		{
			base.Prog_BackLoginUnLoad();
			RALREVANPokerManager.instance.lpokerp3sendVriSuf.Clear();
			RALREVANPokerManager.instance.lpokerp4sendVriSuf.Clear();
		}
	}
}
