/*
 * Fills in a three-seat table view on top of the shared base view. At init it shows the local
 * player's nickname, the room name, the player's PangXie count and current money, then switches to
 * the three-person layout. Cushion updates put the same sprite on every chair. Name updates apply
 * only to seats 0 to 2, and they hide each seat's uid label.
 */
using ElteNo.CBase;
using ElteNo.GameHall;
using GameClient = ElteNo.GameHall.GameClient;
using DalroRia;
using BririBex;
using UnityEngine;

namespace PririRex
{
	public class PririRexDeskVController : PririRexDeskBaseVController
	{
		public PririRexDeskVController(SSWYUIAsset asset) : base(asset)
		{
		}

		protected override void Prog_InitView()
		{
			base.Prog_InitView();
			this._username[0].GetComponent<UILabel>().text = this.proxy.MyInfo.Nick;
			// The local seat's uid label is blanked here, while SetUsername hides that label for
			// whichever seat it fills.
			this._username[0].transform.Find("uid").GetComponent<UILabel>().text = string.Empty;
			GameRoom curGameRoom = GameClient.GetCurGameRoom();
			this._anchorrb.Find("scenelevel").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("250086", curGameRoom.room_name);
			this._mypangxie.transform.parent.gameObject.SetActive(true);
			this._myGold.transform.parent.gameObject.SetActive(true);
			this._mypangxie.GetComponent<UILabel>().text = this.proxy.MyInfo.PangXie.ToString();
			this._myGold.GetComponent<UILabel>().text = GameClient.GetMyCurMoney().ToString();
			// baseParent must point at the three-person root before it is activated. Otherwise the
			// other seat layouts stay as they were.
			this.baseParent = this.threePeople;
			this.baseParent.gameObject.SetActive(true);
		}

		public override void UpdateZuodian(int index)
		{
			foreach (Transform transform in this._chair)
			{
				// Each chair gets the same sprite. MakePixelPerfect then resizes it to that
				// sprite's native size.
				transform.GetComponent<UISprite>().spriteName = "坐垫-04";
				transform.GetComponent<UISprite>().MakePixelPerfect();
			}
		}

		public override void SetUsername(RALREVANDeskInfo dinfo)
		{
			// Seat numbers outside 0 to 2 return before any label is touched, because this layout
			// has only three username slots.
			if (dinfo.Nsite < 0 || dinfo.Nsite > 2)
			{
				return;
			}
			this._username[dinfo.Nsite].GetComponent<UILabel>().text = dinfo.Username;
			this._username[dinfo.Nsite].transform.Find("uid").gameObject.SetActive(false);
		}
	}
}
