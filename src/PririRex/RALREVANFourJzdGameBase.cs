/*
 * Rebuilds and updates the card table for this game variant from server command strings:
 * Restitution restores a table after reconnecting, DealCommandAtK and DaGuoDi record ace-holder
 * seats, and End and Settlement clear the per-seat ace markers. Each handler parses semicolon- or
 * comma-separated fields by fixed index into the shared ddzproxy. It then sends named
 * notifications to the mediators that draw the table. The methods are linked through ddzproxy: the
 * handlers store NfitstKingPosi, NsecondKingPosi and the event-site fields, and SetIcon reads
 * those fields afterwards to choose which seat icons to show.
 */
using ElteNo.CBase;
using ElteNo.GameHall;
using GameClient = ElteNo.GameHall.GameClient;
using LitJson;
using DalroRia;
using BririBex;
using System;
using UnityEngine;

namespace PririRex
{
    /// <summary>
    /// Inherits from RALREVANFiveJzdGameBase; End, Settlement and DealCommandsAtY run the base
    /// version first and then add their own marker cleanup or hand refresh.
    /// </summary>
    public class RALREVANFourJzdGameBase : RALREVANFiveJzdGameBase
    {
        // Methods

		public override void Restitution(string cmd)
		{
			// Set whenever a special background effect is shown; if none was shown and play is
			// ongoing, the background music is restarted near the end.
			bool flag = false;
			// The first character is dropped before splitting on ';'. Fields are then read by
			// fixed index: 8–9 king positions, 10 friend card id, 11–18 event sites, 19–22
			// per-seat counts, 23–26 marker details and 27 an optional comma list.
			string value = cmd.Substring(1);

			string[] array = value.Split(new char[]
			{
				';'
			});
            GameFacade.Instance.SendNotification("BubbleMediatorhide disconnection tip");

			// The loading view and the "recoverygame" mask lock keep the table blocked while its
			// state is rebuilt.
			SSWYUILoading.Instance.Show("recoverygame");
			SSWYUILoading.Instance.ShowLodingLable(RALREVANTextManager.Instance.GetByID("230005"));
			SSWYUIMask.Instance.Lock("recoverygame", MaskDepthEnum.LockDepth);
			for (int i = 0; i < this.ddzproxy.SiteCount; i++)
			{
				SendNotification("JzdPokerMediatorhide_red_a", i);
				SendNotification("JzdPokerMediatorhide_smallback_a", i);
			}
			// Field 1 is both compared as the string "1" and used as an int; the value 1 hides the
			// friend-card UI and sets _isShowHeitao4.
			int num = Convert.ToInt32(array[1]);
			SendNotification("JzdMenuMediatorhidechupaibuttons");
			SendNotification("JzdMenuMediatorhide chuai button");
			SendNotification("JzdMenuMediatorhide fan chuai button");
			SendNotification("JzdMenuMediatorhide jiaofen button");
			SendNotification("JzdMenuMediatorHIDEYAOBUQIBTN");
			// These fields are stored before the notifications below because the later checks and
			// SetIcon read them from ddzproxy.
			ddzproxy.NfitstKingPosi = Convert.ToInt32(array[8]);
			ddzproxy.NsecondKingPosi = Convert.ToInt32(array[9]);
			ddzproxy.seltfriendPokerId = Convert.ToInt32(array[10]);
			ddzproxy.NHeiTao4Site = Convert.ToInt32(array[11]);
			ddzproxy.NCallFriendSite = Convert.ToInt32(array[12]);
			ddzproxy.NCallSite = Convert.ToInt32(array[13]);
			ddzproxy.NmingpaiSite = Convert.ToInt32(array[14]);
			ddzproxy.NLiangWangSite = Convert.ToInt32(array[15]);
			ddzproxy.NJiuWangSite = Convert.ToInt32(array[16]);
			ddzproxy.NChuaiSite = Convert.ToInt32(array[17]);
			ddzproxy.NFanChuaiSite = Convert.ToInt32(array[18]);
			ddzproxy.bFengBtn = false;
			SendNotification("JzdPokerMediatorSHOWSELTFRIENDCARD", new RALREVANDeskInfo(-1, -1));
			SendNotification("JzdSettlementMediatorshowspecialbgeffect", false);
			SendNotification("JzdPokerMediatorshowmingpai");
			if (array[1] == "1")
			{
				ddzproxy.isShowSeltFriendCardUi = false;
			}
            SendNotification("JzdPokerMediatorcancerseltfriendcard");
			if (this.ddzproxy.cardNum[0] == 0)
			{
				SendNotification("JzdMenuMediatorshoworhidecancertuoguan", false);
			}
			// Per-seat status fields start at index 4, so SiteCount must not go past the
			// packet's seat fields.
			string[] array2 = new string[this.ddzproxy.SiteCount];
			for (int j = 0; j < array2.Length; j++)
			{
				array2[j] = array[4 + j];
			}
			for (int k = 0; k < array2.Length; k++)
			{
				SendNotification("JzdMenuMediatorshowtimeclock", new TimeInfo(k, -1f, false));
				// The call text is cleared unless all of these hold: the seat has no cards, the
				// part has not ended, play is ongoing and the seat's status field is "-3".
				if (this.ddzproxy.cardNum[k] > 0 || GameClient.IsPartEnd() || !ddzproxy.IsOnPlaying || !(array2[k] == "-3"))
				{
					SendNotification("JzdMenuMediatorshowusercalltextlabel", new TextInfo(k, string.Empty));
				}
				
                SendNotification("JzdPokerMediatorclearsendpokerbysite", k);
			
				SendNotification("JzdDeskMediatorsetnomalhead", k);
				SendNotification("JzdDeskMediatorplayherpanmition", new RALREVANDeskInfo(k, AnmiName.chipai));
			}
			PlayFriendCardAnimation();
			if (this.ddzproxy.NfitstKingPosi != -1)
			{
				SendNotification("JzdDeskMediatorsetheroheadnoanmation", (int)ddzproxy.NfitstKingPosi);
			}
			if (this.ddzproxy.NsecondKingPosi != -1)
			{
				SendNotification("JzdDeskMediatorsetheroheadnoanmation", (int)ddzproxy.NsecondKingPosi);
			}
			if (this.ddzproxy.NCallSite != -1)
			{
				flag = true;
				SendNotification("JzdSettlementMediatorshowspecialbgeffect", true);
			}
			if (this.ddzproxy.NLiangWangSite != -1)
			{
				SendNotification("JzdDeskMediatorshoweventicons", new RALREVANDeskInfo((int)ddzproxy.NLiangWangSite, EventIcon.Liang));
			}
			if (this.ddzproxy.NJiuWangSite != -1)
			{
				SendNotification("JzdDeskMediatorshoweventicons", new RALREVANDeskInfo((int)ddzproxy.NJiuWangSite, EventIcon.Jiu));
			}
			if (this.ddzproxy.NChuaiSite != -1)
			{
				SendNotification("JzdDeskMediatorshoweventicons", new RALREVANDeskInfo((int)ddzproxy.NChuaiSite, EventIcon.Chuai));
			}
			if (this.ddzproxy.NFanChuaiSite != -1)
			{
				SendNotification("JzdDeskMediatorshoweventicons", new RALREVANDeskInfo((int)ddzproxy.NFanChuaiSite, EventIcon.FanChuai));
			}
			// Field 27 is read only when the packet has more than 27 fields, so a shorter packet
			// skips the shown-cards display.
			if (this.ddzproxy.NmingpaiSite != -1 && array.Length > 27)
			{
				string[] array3 = array[27].Split(new char[]
				{
                    ','
				});
				SendNotification("JzdPokerMediatorshowmingpai", new PokerInfo((int)ddzproxy.NmingpaiSite, array3));	
				SendNotification("JzdSettlementMediatorshowspecialbgeffect", true);
				flag = true;
			}
			// When both king positions name the same seat, that seat becomes NnianLiuSite and
			// every seat's ace markers are hidden.
			if (this.ddzproxy.NfitstKingPosi != -1 && this.ddzproxy.NsecondKingPosi != -1 && this.ddzproxy.NfitstKingPosi == this.ddzproxy.NsecondKingPosi)
			{
				ddzproxy.NnianLiuSite = (int)ddzproxy.NfitstKingPosi;
				ddzproxy.IsPlayNianLiuEffect = true;
				SendNotification("JzdSettlementMediatorshowspecialbgeffect", true);
				for (int l = 0; l < this.ddzproxy.SiteCount; l++)
				{
					SendNotification("JzdPokerMediatorhide_smallback_a", l);
					SendNotification("JzdPokerMediatorhide_red_a", l);
				}
				flag = true;
			}
			// Always four seats, whatever SiteCount is. For example, a total of 3 with a stored
			// count of 1 gives a delta of 2, so the markers are shown without animation; a total
			// of 0 hides that seat's markers.
			string[] array4 = new string[]
			{
                array[19],
                array[20],
                array[21],
                array[22]
			};
			for (int m = 0; m < array4.Length; m++)
			{
				int num2 = Convert.ToInt32(array4[m]);
				int num3 = this.ddzproxy.BackACountArray[m];
				int num4 = num2 - num3;
				// Same field order as in DealCommandAtK, because the mediator reads these fields
				// by position.
				string[] array5 = new string[]
				{
                    num4.ToString(),
                    array[24],
                    array[26],
                    array[23],
                    array[25],
                    num2.ToString()
				};
				if (num4 > 0)
				{
					SendNotification("JzdPokerMediatorshow_small_back_a_noanmiation", array5, m.ToString());
				}
				if (num2 == 0)
				{
					SendNotification("JzdPokerMediatorhide_smallback_a", m);
					SendNotification("JzdPokerMediatorhide_red_a", m);
				}
			}
			if (this.ddzproxy.NfitstKingPosi != -1 && this.ddzproxy.NsecondKingPosi != -1)
			{
				this.ddzproxy.IsConfirmIdentity = true;
				ddzproxy.IsConfirmIdentity = true;
			}
			ShowUserTalk(array);
			SetIcon(Convert.ToInt32(num) == 1);
			if (this.ddzproxy.IsOnPlaying && !flag)
			{
				PririRexSoundHelper.instance.PlayBgMusic(false);
			}
			this.ddzproxy._isShowHeitao4 = ((num == 1) ? true : false);
			SendNotification("JzdPokerMediatorshowheitao4animition", -1);
			SendNotification("JzdMenuMediatorshowwaitting", string.Empty);
			
            // The Feng button flag is recomputed only when the first-player position differs from
            // the previous one.
            if (ddzproxy.NpreFirstOnePosi != ddzproxy.NfirstOnePosi)
            {
                SetFengButtonFlag((int)ddzproxy.NfirstOnePosi);
            }
			
            // The loading lock taken above is released by WaitUnlock, so this must stay the
            // last step.
            Main.instance.StartCoroutine(WaitUnlock());
		}

		/// <summary>
		/// Comma fields: 0 and 1 are the two king positions (-1 when unset), 2–5 are per-seat
		/// totals, 6–9 are marker details and 10 is "1" or "0", stored as IsPardEnd.
		/// </summary>
		public override void DealCommandAtK(string cmd)
		{
			int num = -1;
			int num2 = -1;
			int num3 = 0;
			string[] array = cmd.Split(new char[]
			{
                ','
			});
			
			if (array != null)
			{
				num = Convert.ToInt32(array[0]);
				num2 = Convert.ToInt32(array[1]);
				this.ddzproxy.IsPardEnd = ((array[10] == "1") ? true : false);
				// Walks seats 0–3 and compares each total with BackACountArray. If both positions
				// are set and equal, or the part has ended, the loop breaks on the first pass, so
				// only seat 0's count-of-4 check runs.
				for (int i = 2; i < 6; i++)
				{
					int num4 = Convert.ToInt32(array[i]);
					int num5 = this.ddzproxy.BackACountArray[i - 2];
					int num6 = num4 - num5;
					int num7 = i - 2;
					// A total of 4 on one seat records that seat and sets num3, which later hides
					// all markers and runs DealCommandsAtY for that seat.
					if (num4 == 4)
					{
						num3 = 4;
						ddzproxy.NnianLiuSite = num7;
					}
					// Field order is count delta, fields 7, 9, 6, 8, then the new total; the
					// mediator reads them by position, so keep this order in step with
					// Restitution.
					string[] array3 = new string[]
					{
                        num6.ToString(),
                        array[7],
                        array[9],
                        array[6],
                        array[8],
                        num4.ToString()
					};
					if ((num >= 0 && num2 >= 0 && num == num2) || ddzproxy.IsPardEnd)
					{
						break;
					}
					
					if (num6 > 0)
					{
						SendNotification("JzdPokerMediatorshow_small_back_a", array3, num7.ToString());
					}
				}
				this.ddzproxy.NfitstKingPosi = num;
				this.ddzproxy.NsecondKingPosi = num2;
				// The identity-confirmed talk effect plays only once: both positions must be
				// known, identity not yet confirmed and field 10 "0"; the message delay is set
				// before it.
				if (num >= 0 && num2 >= 0 && !ddzproxy.IsConfirmIdentity && array[10] == "0")
				{
                    TableMessageEvent.SetMessageDelayTime(1f);
					ddzproxy.IsConfirmIdentity = true;
					SendNotification("JzdMenuMediatorshowusertalkeffect", new SpeakEffectInfo(0, SpakeEffectType.CONFIRMIDENTITY, true));
				}
				SetIcon(true);
				UpdateKing();
				if (num3 == 4)
				{
					for (int j = 0; j < this.ddzproxy.SiteCount; j++)
					{
						SendNotification("JzdPokerMediatorhide_smallback_a", j);
						SendNotification("JzdPokerMediatorhide_red_a", j);
					}
					DealCommandsAtY(ddzproxy.NnianLiuSite.ToString());
				}
				if (num == 0 || num2 == 0)
				{
					SendNotification("JzdHandPokerMediatorRERFESHHANDPOKERS");
				}
				// Equal positions here mean both are set, since at least one is. That seat's
				// double event runs through DealCommandsAtY and the method returns early, skipping
				// the red-ace animations.
				if (num >= 0 || num2 >= 0)
				{
					if (num == num2)
					{
						this.ddzproxy.NnianLiuSite = (int)ddzproxy.NfitstKingPosi;
						DealCommandsAtY(ddzproxy.NnianLiuSite.ToString());
						for (int k = 0; k < this.ddzproxy.SiteCount; k++)
						{
							SendNotification("JzdPokerMediatorhide_smallback_a", k);
							SendNotification("JzdPokerMediatorhide_red_a", k);
						}
						return;
					}
				}
				// When the end flag is set, the small back markers are hidden and each known
				// position gets its ace animation with a card label.
				if (array[10] == "1")
				{
					for (int l = 0; l < this.ddzproxy.SiteCount; l++)
					{
						SendNotification("JzdPokerMediatorhide_smallback_a", l);
					}
					if (num >= 0)
					{
						SendNotification("JzdPokerMediatorshow_red_a_animation", array[0], "红心A");
					}
					if (num2 >= 0)
					{
						SendNotification("JzdPokerMediatorshow_red_a_animation", array[1], "方片A");
					}
				}
			}
		}

		/// <summary>
		/// Calls the base End first, then hides both marker kinds for every seat.
		/// </summary>
		public override void End()
		{
			base.End();
			for (int i = 0; i < this.ddzproxy.SiteCount; i++)
			{
				SendNotification("JzdPokerMediatorhide_smallback_a", i);
				SendNotification("JzdPokerMediatorhide_red_a", i);
			}
		}

		public override void DaGuoDi(string cmd)
		{
			// Subtracting 48 turns the leading digit character into a seat index: "314" gives seat
			// 3 and value 14. Only single-digit seats fit.
			int index = cmd[0] - 48;
			int num = Convert.ToInt32(cmd.Substring(1));
			// Value 14 sets the first position; 40 and every other value set the second position.
			if (num == 14)
			{
				ddzproxy.NfitstKingPosi = index;
				SendNotification("JzdDeskMediatorshoweventicons", new RALREVANDeskInfo(index, EventIcon.RedA));
			}
			else if (num == 40)
			{
				this.ddzproxy.NsecondKingPosi = index;
				SendNotification("JzdDeskMediatorshoweventicons", new RALREVANDeskInfo(index, EventIcon.RedA));
			}else{
				this.ddzproxy.NsecondKingPosi = index;
				SendNotification("JzdDeskMediatorshoweventicons", new RALREVANDeskInfo(index, EventIcon.RedA));
			}
			UpdateKing();
		}

		/// <summary>
		/// Icons follow a priority order: the call site, then the shown-cards site, then matching
		/// king positions (Liu plus Chuai icons). Otherwise a RedA icon is shown for each known
		/// position, but only when isShow is true.
		/// </summary>
		public override void SetIcon(bool isShow = true)
		{
			if (ddzproxy.NCallSite != -1)
			{
				SendNotification("JzdDeskMediatorshoweventicons", new RALREVANDeskInfo(ddzproxy.NCallSite, EventIcon.Call));
			}
			else if (ddzproxy.NmingpaiSite != -1)
			{
				SendNotification("JzdDeskMediatorshoweventicons", new RALREVANDeskInfo(ddzproxy.NmingpaiSite, EventIcon.Ming));
			}
			else if (ddzproxy.NfitstKingPosi >= 0 && ddzproxy.NsecondKingPosi >= 0 && ddzproxy.NfitstKingPosi == ddzproxy.NsecondKingPosi)
			{
				SendNotification("JzdDeskMediatorshoweventicons", new RALREVANDeskInfo(ddzproxy.NfitstKingPosi, EventIcon.Liu));
				SendNotification("JzdDeskMediatorshoweventicons", new RALREVANDeskInfo(ddzproxy.NChuaiSite, EventIcon.Chuai));
			}
			else
			{
				if (ddzproxy.NfitstKingPosi != -1 && isShow)
				{
					SendNotification("JzdDeskMediatorshoweventicons", new RALREVANDeskInfo(ddzproxy.NfitstKingPosi, EventIcon.RedA));
				}
				if (ddzproxy.NsecondKingPosi != -1 && isShow)
				{
					SendNotification("JzdDeskMediatorshoweventicons", new RALREVANDeskInfo(ddzproxy.NsecondKingPosi, EventIcon.RedA));
				}
			}
		}

		/// <summary>
		/// Only the small back markers are hidden after the base settlement; the red markers are
		/// left untouched.
		/// </summary>
		public override void Settlement(string str)
		{
			base.Settlement(str);
			for (int i = 0; i < ddzproxy.SiteCount; i++)
			{
				SendNotification("JzdPokerMediatorhide_smallback_a", i);
			}
		}

		public override void DealCommandsAtY(string cmd)
		{
			base.DealCommandsAtY(cmd);
			// After the base handling, the local player's hand is rebuilt.
			DalroRia.RALREVANPokerManager.instance.UpdateMyHandPokerByMySelf();
		}

		public override void DelayExcueCommandAtY(object cmd)
		{
			// cmd is converted with Convert.ToInt32(object), so a numeric string or a boxed int
			// both give the seat index.
			int num = Convert.ToInt32(cmd);
			ddzproxy.NnianLiuSite = num;
			// IsPlayNianLiuEffect makes the talk effect play at most once per double-ace
			// event.
			if (!ddzproxy.IsPlayNianLiuEffect)
			{
				SendNotification("JzdMenuMediatorshowusertalkeffect", new SpeakEffectInfo(num, SpakeEffectType.NianLiu, true));
				ddzproxy.IsPlayNianLiuEffect = true;
			}
			// The background effect is turned on while the part is still running and off once
			// IsPardEnd is set.
			SendNotification("JzdSettlementMediatorshowspecialbgeffect", !ddzproxy.IsPardEnd);
			SetIcon(true);
		}

    }
}
