/*
 * Builds the trade panel: it finds the child widgets, loads the advert image, and shows the time
 * left and the player's bean balance. It then fills three goods slots from
 * MoneyExGoods_State.goodsList. Each exchange button carries its parsed GoodsInfo as a parameter.
 * Button clicks are passed out through the function and change delegates for the mediator to
 * handle.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Interfaces;
using ElteNo.CBase;


namespace BririBex
{
	public class RALREVANTradeVController : RALREVANViewBase
	{
		public Action<string> function;
		public Action<GameObject> change;
		private RALREVANPlayerPController pProxy;
		private GameObject advertTexture;
		private Texture defaultTexture;
		private GameObject btnClose;
		private UILabel lbGold;
		private UILabel lbTiming;
		private Transform grid;
		private List<GoodsInfo> list;

		public RALREVANTradeVController(SSWYUIAsset asset) : base(asset)
		{
			list = new List<GoodsInfo>();
		}

		#region override

		protected override void Prog_InitView()
		{
			base.Prog_InitView();
			pProxy = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
			btnClose = _view.transform.Find("BtnClose").gameObject;
			advertTexture = _view.transform.Find("title").gameObject;
			lbGold = _view.transform.Find("DouInfo/dou").GetComponent<UILabel>();
			lbTiming = _view.transform.Find("Time/timing").GetComponent<UILabel>();
			grid = _view.transform.Find("List/gird");
			string url = RALREVANTextManager.Instance.GetByID("350064");
			// The texture already on the advert widget is saved before the web load starts, so the
			// callback can put it back.
			defaultTexture = advertTexture.GetComponent<UITexture>().mainTexture;
			RALREVANLoadWebTexture.Instance.LoadTexture2D(advertTexture,url, ElteNo.CBase.MoneyExGoods_State.pic_version, LoadTextureCallBack);
			EffectButtonEvent.SetButtonCallBack(btnClose, false, Function);

			// If end_time is empty, the end time is the current moment, which shows a difference
			// of about zero minutes.
			DateTime endTime = DateTime.Now;
			if (!string.IsNullOrEmpty(ElteNo.CBase.MoneyExGoods_State.end_time))
			{
				endTime = Convert.ToDateTime(ElteNo.CBase.MoneyExGoods_State.end_time);
			}
			lbTiming.text = RALREVANDateConvert.DateDiffMiniute(DateTime.Now, endTime);

			RefreshGold();
			InitGoods();
		}

		private void LoadTextureCallBack(int error)
		{

			// The widget may be gone by the time the load finishes, so the callback returns early.
			// When the error code is 0, it sets the saved default texture.
			if (advertTexture == null)
				return;

			if (error == 0)
			{
				advertTexture.GetComponent<UITexture>().mainTexture = defaultTexture;
			}
		}
		#endregion

		public void RefreshGold()
		{
			lbGold.text = SSWYUnitConvert.TransformTextUnit(pProxy.MyInfo.MyBean);
		}

		public void InitGoods()
		{
			List<string> goods = ElteNo.CBase.MoneyExGoods_State.goodsList;
			GoodsInfo info;
			Transform trans;
			GameObject icon;
			UILabel cost;
			GameObject btn;
			list.Clear();
			// The loop always reads goods[0] to goods[2] and fills item0 to item2. The list must
			// hold at least three entries, and each price must be integer text for
			// Convert.ToInt32.
			for (int i = 0; i < 3; i ++)//总共3个
			{
				info = new GoodsInfo(goods[i]);
				trans = grid.Find("item" + i);
				icon = trans.Find("ItemIcon").gameObject;
				cost = trans.Find("cost").GetComponent<UILabel>();
				cost.text = SSWYUnitConvert.TransformTextUnit(Convert.ToInt32(info.price));
				RALREVANLoadWebTexture.Instance.LoadTexture2D(icon, info.pic, info.picVersion, null);
				btn = trans.Find("Btn_change").gameObject;
				EffectButtonEvent.SetButtonCallBack(btn, false, ToChange);
				// The mediator's Change reads this parameter back to get the item id.
				EffectButtonEvent.Get(btn).parameter = info;
			}
		}

		private void ToChange(GameObject go)
		{
			if (change != null)
				change(go);
		}

		private void Function(GameObject go)
		{
			if(function != null)
			{
				function(go.name);
			}
		}
	}

	public class GoodsInfo
	{
		public string id;
		public string name;
		public string price;
		public string type;
		public string num;
		public string pic;
		public string picType;
		public int picVersion;

		/// <summary>
		/// The expected input is "id,name,price,type,num,picType_picVersion". For example,
		/// "7,Cup,500,1,1,0_3" gives picType "0", picVersion 3 and an icon path ending in
		/// "/jpImg/7/s_0.jpg". A null or empty string leaves every field at its default.
		/// </summary>
		public GoodsInfo(string info)
		{
			if(!string.IsNullOrEmpty(info))
			{
				string[] arr = info.Split(',');
				id = arr[0];
				name = arr[1];
				price = arr[2];
				type = arr[3];
				num = arr[4];
				string[] temp = arr[5].Split('_');
				picType = temp[0];
				picVersion = Convert.ToInt32(temp[1]);
				// Only picType "0" selects jpg, and every other value selects png.
				pic =  RALREVANEntry.getIconPath + "/jpImg/"+id+"/s_0." + ((picType == "0") ? "jpg" : "png");
			}
		}
	}
}
