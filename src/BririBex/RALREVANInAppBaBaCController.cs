/*
 * Handles a payment result string. "-" reports a failure or cancel to the store proxy and closes.
 * A first character of "1" applies a successful purchase, and any other first character shows an
 * error alert built from the rest of the string. A success either finishes a month-card purchase
 * through the month-card proxy or parses a comma list to update gold or diamonds. Both kinds of
 * success then send the lobby and role-info refresh notifications.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using TordaTia;
using System;
namespace BririBex
{
	public class RALREVANInAppBaBaCController : SimpleCommand
	{
		public override void Execute(PureMVC.Interfaces.INotification notification)
		{
			string receipt = notification.Body as string;
			if (receipt != "-")
			{
				string payState = receipt.Substring(0, 1);
				if (payState.Equals("1"))
				{
					RALREVANStorePController store = GameFacade.Instance.RetrieveProxy("StoreProxy") as RALREVANStorePController;
					if (store.isBuyVipMonthCard)
					{
						RALREVANMonthCardPController mc = Facade.RetrieveProxy("MonthCardProxy") as RALREVANMonthCardPController;
						// The flag is cleared before the month-card callback runs, so the next
						// receipt takes the normal recharge branch unless the flag is set again.
						store.isBuyVipMonthCard = false;
						mc.OnMonthCardCzSucess();
					}
					else
					{
						store.isRechargeFavourable = false;
						string[] ret = receipt.Split(new char[]
						{
							','
						});
						// The split keeps the status as field 0. Field 1 is the amount shown in
						// the alert, field 2 the value stored, and field 3 selects money (0) or
						// diamonds. For example "1,500,1200,0" shows 500 and passes 1200 to
						// setAllMoney.
						int txt = Convert.ToInt32(ret[1]);
						int gold = int.Parse(ret[2]);
						int type = int.Parse(ret[3]);
						if (type == 0)
						{
							this.SendNotification("AlertMediatorshow message", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), RALREVANTextManager.Instance.GetByID("110028", new object[]
							{
								SSWYUnitConvert.TransformTextUnit(txt)
							}), RALREVANTextManager.Instance.GetByID("260007"), new Action(this.Confirm)));
							ElteNo.CBase.MyTableInfo.setAllMoney(gold);
						}
						else
						{
							this.SendNotification("AlertMediatorshow message", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("260008"), RALREVANTextManager.Instance.GetByID("111028", new object[]
							{
								SSWYUnitConvert.TransformTextUnit(txt)
							}), RALREVANTextManager.Instance.GetByID("260007"), new Action(this.Confirm)));
							ElteNo.CBase.MyTableInfo.setDiamond(gold);
						}
						// Only the normal recharge branch marks store data for update; the
						// month-card branch leaves the flag as it was.
						store.isNeedUpdateData = true;
					}
					base.SendNotification("FriendLobbyMediatorRefresh_GameRoomList", null, null);
					base.SendNotification("update role info", null, null);
					base.SendNotification("FriendLobbyMediatorupdatefriendpagediamonds", null, null);
				}
				else
				{
					// Everything after the status character becomes the error text in the alert,
					// whose action is the empty Close.
					string error = receipt.Substring(1);
					this.SendNotification("AlertMediatorshow message", new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("110074"), RALREVANTextManager.Instance.GetByID("110075", new object[]
					{
						error
					}), RALREVANTextManager.Instance.GetByID("110076"), new Action(this.Close)));
				}
			}
			else
			{
				// The cancel path reports "0" to the store proxy and shows no alert.
				RALREVANStorePController store2 = GameFacade.Instance.RetrieveProxy("StoreProxy") as RALREVANStorePController;
				store2.SendCzFailOrCancleToServer("0");
				this.Close();
			}
		}
		private void Close()
		{
		}
		private void Confirm()
		{
			this.SendNotification("StoreMediatorbacktonetpage", null, null);
		}
	}
}
