/*
 * Builds and updates the on-screen desk for a three-seat friend table. InitUI runs first: it finds
 * the seat anchors under threePeopleFTable and fills the base class's per-seat arrays in one fixed
 * order (bottom-left, right-top, left-top). It also hides most widgets until they are needed and
 * wires the head press handlers. The override methods then take a seat index, from DeskInfo.Nsite
 * or from a uid lookup, and write to the child nodes stored at that index. FriendTable supplies
 * the room id, base score, game counts, owner seat and per-seat money shown on the desk.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ElteNo.CBase;
using ElteNo.GameHall;
using BririBex;
using AltaNex;

namespace PririRex
{
	public class PririRexFriendTableDeskVController : PririRexDeskBaseVController
	{
		/// <summary>
		/// Seat 0's prop anchor sits under its chair, while seats 1 and 2 sit under chair/man.
		/// InitPlayerPropPosition hands all three to oncoordinate in seat order.
		/// </summary>
		private Transform playerPropPos0;

		private Transform playerPropPos1;

		private Transform playerPropPos2;

		/// <summary>
		/// These are per-seat card anchors that InitPlayerCardPosition passes to oncoordinate in
		/// seat order.
		/// </summary>
		private Transform playercardpos0;

		private Transform playercardpos1;

		private Transform playercardpos2;

		/// <summary>
		/// These are copied into chatTips by InitUI, and ShowPlayerChattips indexes that array by
		/// seat.
		/// </summary>
		private Transform chatTips0;

		private Transform chatTips1;

		private Transform chatTips2;

		/// <summary>
		/// This is allocated only in InitUI, so ShowPlayerChattips called before InitUI would index
		/// a null array.
		/// </summary>
		private Transform[] chatTips;

		private Texture _mWxHeadDeauflt;

		public PririRexFriendTableDeskVController(SSWYUIAsset asset)
			: base(asset)
		{
		}

		/// <summary>
		/// This adds nothing beyond the base view setup.
		/// </summary>
		protected override void Prog_InitView()
		{
			base.Prog_InitView();
		}

		public override void InitUI()
		{
			// Every Find below is relative to this root. A missing path returns null, and the
			// dereference that follows would throw.
			baseParent = threePeopleFTable;
			_anchorlb = ((Component)baseParent).transform.Find("anchorlb");
			_anchorrt = ((Component)baseParent).transform.Find("anchorrt");
			_anchorlt = ((Component)baseParent).transform.Find("anchorlt");
			_anchorrb = ((Component)baseParent).transform.Find("anchorrb");
			_anchorcenter = ((Component)baseParent).transform.Find("anchorCenter");
			((Component)_anchorlb).gameObject.SetActive(value: false);
			// The "anchorlbpc" node takes the place of the left-bottom anchor. It is first hidden
			// with the plain one and then shown as _anchorleftbottom, so only one
			// bottom-left layout is ever active.
			anchorlbPc = ((Component)baseParent).transform.Find("anchorlbpc");
			((Component)anchorlbPc).gameObject.SetActive(value: false);
			_anchorleftbottom = anchorlbPc;
			((Component)anchorlbPc).gameObject.SetActive(value: true);
			((Component)_anchorleftbottom).transform.Find("pangxie/icon").GetComponent<UITexture>().mainTexture = RALREVANTextureResManager.Instance.GetCurTextureByName("common_01");
			// Index 0 is the bottom-left (local) seat, 1 is right-top and 2 is left-top. Every
			// three-entry array filled here keeps that order.
			_man[0] = ((Component)_anchorleftbottom.Find("chair/man")).gameObject;
			_man[1] = ((Component)_anchorrt.Find("chair/man")).gameObject;
			_man[2] = ((Component)_anchorlt.Find("chair/man")).gameObject;
			_chair[0] = _anchorleftbottom.Find("chair");
			_chair[1] = _anchorrt.Find("chair");
			_chair[2] = _anchorlt.Find("chair");
			_head[0] = ((Component)_anchorleftbottom.Find("chair/man/headobj/head")).gameObject;
			_head[1] = ((Component)_anchorrt.Find("chair/man/headobj/head")).gameObject;
			_head[2] = ((Component)_anchorlt.Find("chair/man/headobj/head")).gameObject;
			_headAnimitation[0] = ((Component)_anchorleftbottom.Find("chair/man/headobj")).gameObject;
			_headAnimitation[1] = ((Component)_anchorrt.Find("chair/man/headobj")).gameObject;
			_headAnimitation[2] = ((Component)_anchorlt.Find("chair/man/headobj")).gameObject;
			// The Animator on each head is switched off before SSWYHeadAnimation is attached.
			foreach (GameObject item in _head)
			{
				item.GetComponent<Animator>().enabled = false;
			}
			// data7, data8 and data9 are per-seat float triples. Seat i receives array[i] in Init,
			// so seat 1 gets {0, -30, 0}.
			float[] data7 = new float[3]
			{
				0f,
				0f,
				30f
			};
			float[] data8 = new float[3]
			{
				0f,
				-30f,
				0f
			};
			float[] data9 = new float[3]
			{
				0f,
				-30f,
				30f
			};
			object[] array = new object[3]
			{
				data7,
				data8,
				data9
			};
			for (int i = 0; i < 3; i++)
			{
				SSWYHeadAnimation ralreVanHeadAnimation = _head[i].AddComponent<SSWYHeadAnimation>();
				ralreVanHeadAnimation.Init(i, _head[i], (float[])array[i]);
			}
			// Only seat 0's figure starts visible, and the other two are hidden.
			for (int j = 0; j < _man.Length; j++)
			{
				if (j == 0)
				{
					_man[j].SetActive(value: true);
				}
				else
				{
					_man[j].SetActive(value: false);
				}
			}
			manArm[0] = ((Component)_anchorleftbottom.Find("chair/man/ddz")).gameObject;
			manArm[1] = ((Component)_anchorrt.Find("chair/man/ddz")).gameObject;
			manArm[2] = ((Component)_anchorlt.Find("chair/man/ddz")).gameObject;
			// The card object is reached through the full bone path of each seat's ddz model.
			// Renaming any bone in that rig makes Find return null.
			lefthandcard[0] = ((Component)manArm[0].transform.Find("Dummy01/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Neck/Bip01 L Clavicle/Bip01 L UpperArm/Bip01 L Forearm/Bip01 L Hand/Plane01/")).gameObject;
			lefthandcard[1] = ((Component)manArm[1].transform.Find("Dummy01/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Neck/Bip01 L Clavicle/Bip01 L UpperArm/Bip01 L Forearm/Bip01 L Hand/Plane01/")).gameObject;
			lefthandcard[2] = ((Component)manArm[2].transform.Find("Dummy01/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Neck/Bip01 L Clavicle/Bip01 L UpperArm/Bip01 L Forearm/Bip01 L Hand/Plane01/")).gameObject;
			_dizhuIcon[0] = ((Component)_anchorleftbottom.Find("dizhupan/dizhu")).gameObject;
			_dizhuIcon[1] = ((Component)_anchorrt.Find("dizhupan/dizhu")).gameObject;
			_dizhuIcon[2] = ((Component)_anchorlt.Find("dizhupan/dizhu")).gameObject;
			foreach (GameObject item2 in _dizhuIcon)
			{
				item2.SetActive(value: false);
			}
			_chuaiIcon[0] = ((Component)_anchorleftbottom.Find("chuai")).gameObject;
			_chuaiIcon[1] = ((Component)_anchorrt.Find("chuai")).gameObject;
			_chuaiIcon[2] = ((Component)_anchorlt.Find("chuai")).gameObject;
			foreach (GameObject item3 in _chuaiIcon)
			{
				item3.SetActive(value: false);
			}
			// _pokernum has only two entries: index 0 is the right-top seat and index 1 is the
			// left-top seat. There is none for bottom-left.
			_pokernum[0] = ((Component)_anchorrt.Find("pokernum/Label")).GetComponent<UILabel>();
			_pokernum[1] = ((Component)_anchorlt.Find("pokernum/Label")).GetComponent<UILabel>();
			foreach (UILabel item4 in _pokernum)
			{
				item4.text = string.Empty;
				item4.transform.parent.gameObject.SetActive(value: false);
			}
			_zuodian[0] = ((Component)_anchorleftbottom.Find("chair")).gameObject;
			_zuodian[1] = ((Component)_anchorrt.Find("chair")).gameObject;
			_zuodian[2] = ((Component)_anchorlt.Find("chair")).gameObject;
			_stone[0] = ((Component)_anchorleftbottom.Find("chair/stone")).gameObject;
			_stone[1] = ((Component)_anchorrt.Find("chair/stone")).gameObject;
			_stone[2] = ((Component)_anchorlt.Find("chair/stone")).gameObject;
			foreach (GameObject item5 in _stone)
			{
				item5.SetActive(value: false);
			}
			((Component)_anchorleftbottom).transform.Find("tips/crab").GetComponent<UITexture>().mainTexture = RALREVANTextureResManager.Instance.GetCurTextureByName("common_01");
			// The money tips, champion info, gold and pangxie panels all start hidden.
			_tipsMymoneyInfo = ((Component)_anchorleftbottom).transform.Find("tips").gameObject;
			_tipsMymoneyInfo.SetActive(value: false);
			_champininfo = ((Component)_anchorleftbottom).transform.Find("champininfo").gameObject;
			_champininfo.SetActive(value: false);
			_myGold = ((Component)_anchorleftbottom.Find("gold/Label")).gameObject;
			((Component)_myGold.transform.parent).gameObject.SetActive(value: false);
			_mypangxie = ((Component)_anchorleftbottom.Find("pangxie/Label")).gameObject;
			((Component)_mypangxie.transform.parent).gameObject.SetActive(value: false);
			_myHead = ((Component)_anchorleftbottom).transform.Find("chair/man/headobj/head").gameObject;
			// The button plays no press sound and calls Onpress when its tween finishes. It is
			// hidden again further down this method.
			_btnInterting = ((Component)_anchorleftbottom.Find("btninsterting")).gameObject;
			ButtonEvent buttonEvent = ButtonEvent.Get(_btnInterting);
			buttonEvent.SetPlayTweenFinishCallBack(Onpress);
			buttonEvent.IsPressTruePlaySound = false;
			_shine = ((Component)common.Find("shineAnimition")).gameObject;
			_myShine = ((Component)_anchorleftbottom.Find("myshine")).gameObject;
			_myShine.SetActive(value: false);
			_shinePatent[0] = _anchorleftbottom.Find("chair/shine");
			_shinePatent[1] = _anchorrt.Find("chair/shine");
			_shinePatent[2] = _anchorlt.Find("chair/shine");
			_changeEffect = ((Component)common.Find("change_effect")).gameObject;
			_chuaiAnmition = ((Component)common.Find("chuaiAnim")).gameObject;
			_chuaiAnmition.SetActive(value: false);
			// Only the right-top and left-top seats get a warning light, at indexes 0 and 1.
			_baojingdeng[0] = ((Component)_anchorrt.Find("jingdeng/jingao")).gameObject;
			_baojingdeng[1] = ((Component)_anchorlt.Find("jingdeng/jingao")).gameObject;
			((Behaviour)_view.GetComponent<UIPanel>()).enabled = false;
			((Behaviour)_view.GetComponent<UIPanel>()).enabled = true;
			_ftableJushu = ((Component)_anchorrb.Find("totalprogress")).gameObject;
			_ftableJushu.SetActive(value: false);
			_heitao4Anmitation = ((Component)baseParent).transform.Find("s_4").gameObject;
			_heitao4Anmitation.SetActive(value: false);
			chuaiPosi0 = _anchorleftbottom.Find("chair/chuaiPosi");
			chuaiPosi1 = _anchorrt.Find("chair/chuaiPosi");
			chuaiPosi2 = _anchorlt.Find("chair/chuaiPosi");
			chuaiTrans[0] = chuaiPosi0;
			chuaiTrans[1] = chuaiPosi1;
			chuaiTrans[2] = chuaiPosi2;
			chatTips = new Transform[3];
			_btnInterting.SetActive(value: false);
			_username[0] = ((Component)_anchorleftbottom.Find("userinfo")).gameObject;
			_username[1] = ((Component)_anchorrt.Find("userinfo")).gameObject;
			_username[2] = ((Component)_anchorlt.Find("userinfo")).gameObject;
			// The default avatar is read from seat 1's wxImg here, before any web texture is
			// loaded into it. SetUsername falls back to this texture when a player has no
			// image.
			_mWxHeadDeauflt = ((Component)_username[1].transform.Find("wxImg")).GetComponent<UITexture>().mainTexture;
			// Each seat's name and uid labels are cleared and hidden. wxImg is hidden only for
			// seats 1 and 2, so seat 0's avatar stays visible.
			for (int k = 0; k < _username.Length; k++)
			{
				GameObject gameObject = _username[k];
				gameObject.transform.Find("name").GetComponent<UILabel>().text = string.Empty;
				gameObject.transform.Find("name").gameObject.SetActive(value: false);
				gameObject.transform.Find("uid").GetComponent<UILabel>().text = string.Empty;
				gameObject.transform.Find("uid").gameObject.SetActive(value: false);
				if (k > 0)
				{
					gameObject.transform.Find("wxImg").gameObject.SetActive(value: false);
				}
			}
			((Component)_myGold.transform.parent).gameObject.SetActive(value: false);
			((Component)_mypangxie.transform.parent).gameObject.SetActive(value: false);
			((Component)_anchorrb.Find("scenelevel")).GetComponent<UILabel>().text = "尖子顶";
			// Press handlers are attached only for seats 1 and 2, on both the 3D head and the
			// avatar background. OnPressUserHead0 is not attached here.
			UIEventListener.Get(_head[1]).onPress += OnPressUserHead1;
			UIEventListener.Get(_head[2]).onPress += OnPressUserHead2;
			UIEventListener.Get(((Component)_username[1].transform.Find("wxImg/bg")).gameObject).onPress += OnPressUserHead1;
			UIEventListener.Get(((Component)_username[2].transform.Find("wxImg/bg")).gameObject).onPress += OnPressUserHead2;
			playerPropPos0 = _anchorleftbottom.Find("chair/playerPropPos0");
			playerPropPos1 = _anchorrt.Find("chair/man/playerPropPos1");
			playerPropPos2 = _anchorlt.Find("chair/man/playerPropPos2");
			playercardpos0 = _anchorleftbottom.Find("playercardpos0");
			playercardpos1 = _anchorrt.Find("playercardpos1");
			playercardpos2 = _anchorlt.Find("playercardpos2");
			chatTips0 = _anchorleftbottom.Find("chattips");
			chatTips1 = _anchorrt.Find("chattips");
			chatTips2 = _anchorlt.Find("chattips");
			chatTips[0] = chatTips0;
			chatTips[1] = chatTips1;
			chatTips[2] = chatTips2;
			Transform[] array2 = chatTips;
			foreach (Transform val in array2)
			{
				val.gameObject.SetActive(value: false);
			}
			((Component)baseParent).gameObject.SetActive(value: true);
			((Component)_ftableJushu.transform.Find("difen")).GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("310020");
			((Component)_ftableJushu.transform.Find("difennum")).GetComponent<UILabel>().text = SSWYUnitConvert.GetFloatString(FriendTable.GetCurDifen());
			((Component)baseParent.Find("Object/Label")).GetComponent<UILabel>().text = SSWYUnitConvert.GetFloatString(FriendTable.GetCurDifen());
			lastCardBaojing = ((Component)common.Find("shengyupaishu_effect")).gameObject;
			lastCardBaojing.gameObject.SetActive(value: false);
			// A copy of lastCardBaojing is added under each card-count parent with the name
			// "last". Checking for that name first means a repeated InitUI adds no duplicates.
			if (((Component)_pokernum[0]).transform.parent.Find("last") == null)
			{
				GameObject gameObject2 = NGUITools.AddChild(((Component)_pokernum[0]).transform.parent.gameObject, lastCardBaojing);
				gameObject2.name = "last";
			}
			if (((Component)_pokernum[1]).transform.parent.Find("last") == null)
			{
				GameObject gameObject3 = NGUITools.AddChild(((Component)_pokernum[1]).transform.parent.gameObject, lastCardBaojing);
				gameObject3.name = "last";
			}
			// The view registers with the hero-change singleton only when that instance exists.
			if (PririRexChangeHeroScript.Instance != null)
			{
				PririRexChangeHeroScript.Instance.Set(this);
			}
			SetGpsWarningParnent();
		}

		/// <summary>
		/// This handler fires only on press and asks for seat 0's head action.
		/// </summary>
		private void OnPressUserHead0(GameObject go, bool pressed)
		{
			if (pressed)
			{
				onPressFTableHead(0);
			}
		}

		/// <summary>
		/// Like OnPressUserHead0, this checks pressed, so the callback fires only on press.
		/// </summary>
		private void OnPressUserHead1(GameObject go, bool pressed)
		{
			if (pressed)
			{
				onPressFTableHead(1);
			}
		}

		/// <summary>
		/// Same as seat 1: it fires only on press.
		/// </summary>
		private void OnPressUserHead2(GameObject go, bool pressed)
		{
			if (pressed)
			{
				onPressFTableHead(2);
			}
		}

		/// <summary>
		/// The index is ignored. Every chair gets the same sprite and is resized to its pixel size.
		/// </summary>
		public override void UpdateZuodian(int index)
		{
			Transform[] array = _chair;
			foreach (Transform obj in array)
			{
				obj.GetComponent<UISprite>().spriteName = "坐垫-04";
				obj.GetComponent<UISprite>().MakePixelPerfect();
			}
		}

		/// <summary>
		/// A negative Nsite returns before any change, including SetChatIcon. With a name, the
		/// avatar is loaded from Userimage unless that is empty or "-", in which case the stored
		/// default is used. The owner marker shows only when the seat equals GetRoomOwnerSite.
		/// </summary>
		public override void SetUsername(DalroRia.RALREVANDeskInfo dinfo)
		{
			if (dinfo.Nsite < 0)
			{
				return;
			}
			UILabel component = ((Component)_username[dinfo.Nsite].transform.Find("name")).GetComponent<UILabel>();
			if (!string.IsNullOrEmpty(dinfo.Username))
			{
				string userimage = dinfo.Userimage;
				if (!string.IsNullOrEmpty(userimage) && !userimage.Equals("-"))
				{
					RALREVANLoadWebTexture.Instance.LoadTexture2D(((Component)_username[dinfo.Nsite].transform.Find("wxImg")).gameObject, userimage, -1, null, null);
				}
				else
				{
					((Component)_username[dinfo.Nsite].transform.Find("wxImg")).GetComponent<UITexture>().mainTexture = _mWxHeadDeauflt;
				}
				if (FriendTable.GetRoomOwnerSite() == dinfo.Nsite)
				{
					((Component)_username[dinfo.Nsite].transform.Find("wxImg/Sprite")).gameObject.SetActive(value: true);
				}
				else
				{
					((Component)_username[dinfo.Nsite].transform.Find("wxImg/Sprite")).gameObject.SetActive(value: false);
				}
				((Component)_username[dinfo.Nsite].transform.Find("wxImg")).gameObject.SetActive(value: true);
				// This branch already requires a non-empty name, so the label is always made
				// visible here.
				component.gameObject.SetActive(!string.IsNullOrEmpty(dinfo.Username));
				component.text = dinfo.Username;
				string text = component.text;
				string outstr = string.Empty;
				// When Wrap reports the name does not fit the label height, the wrapped text loses
				// its last two characters and gets "...", so "ABCDEFG" becomes "ABCDE...".
				if (!component.Wrap(text, out outstr, component.height))
				{
					outstr = outstr.Substring(0, outstr.Length - 2);
					outstr += "...";
				}
				component.text = outstr;
				((Component)_username[dinfo.Nsite].transform.Find("uid")).gameObject.SetActive(value: false);
			}
			else
			{
				((Component)_username[dinfo.Nsite].transform.Find("wxImg")).gameObject.SetActive(value: false);
				((Component)_username[dinfo.Nsite].transform.Find("uid")).gameObject.SetActive(value: false);
				component.text = string.Empty;
			}
			SetChatIcon(dinfo);
		}

		/// <summary>
		/// This runs at the end of every SetUsername that has a seat, and its body is empty.
		/// </summary>
		private void SetChatIcon(DalroRia.RALREVANDeskInfo dinfo)
		{
		}

		/// <summary>
		/// The key "playerCard" and the anchors go to oncoordinate in seat order 0, 1, 2.
		/// </summary>
		public override void InitPlayerCardPosition()
		{
			List<Transform> list = new List<Transform>();
			list.Add(playercardpos0);
			list.Add(playercardpos1);
			list.Add(playercardpos2);
			oncoordinate("playerCard", list);
		}

		/// <summary>
		/// This is the same pattern as the card anchors, under the key "PlayerProp".
		/// </summary>
		public override void InitPlayerPropPosition()
		{
			List<Transform> list = new List<Transform>();
			list.Add(playerPropPos0);
			list.Add(playerPropPos1);
			list.Add(playerPropPos2);
			oncoordinate("PlayerProp", list);
		}

		/// <summary>
		/// The uid is converted to an int and mapped to a seat. A result of -1 means the player has
		/// no seat, and nothing is shown.
		/// </summary>
		public override void ShowPlayerChattips(DalroRia.ChatInfo info)
		{
			int num = Convert.ToInt32(info.uid);
			int length = info.length;
			int userDSiteByUID = TableMessageEvent.m_gameTable.getUserDSiteByUID(num);
			if (userDSiteByUID != -1)
			{
				((Component)chatTips[userDSiteByUID].Find("time")).gameObject.SetActive(value: true);
				((Component)chatTips[userDSiteByUID].Find("time")).GetComponent<UILabel>().text = length.ToString();
				// DelayHideTip is added only once per bubble. Each message resets its delaytime to
				// the message length, which is also shown in the time label.
				if (((Component)chatTips[userDSiteByUID]).GetComponent<DelayHideTip>() == null)
				{
					((Component)chatTips[userDSiteByUID]).gameObject.AddComponent<DelayHideTip>();
				}
				((Component)chatTips[userDSiteByUID]).GetComponent<DelayHideTip>().delaytime = length;
				((Component)chatTips[userDSiteByUID]).gameObject.SetActive(value: true);
			}
		}

		/// <summary>
		/// This hides whatever object it is given and is not referenced in this class.
		/// </summary>
		private void TimeFinish(GameObject go)
		{
			go.SetActive(value: false);
		}

		/// <summary>
		/// The total is written with a leading slash. With a game count of 3 and a maximum of 8,
		/// the labels read "3" and "/8".
		/// </summary>
		public override void SetFtableJuShu()
		{
			base.SetFtableJuShu();
			_ftableJushu.SetActive(value: true);
			((Component)_ftableJushu.transform.Find("Label")).GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("310006");
			UILabel component = ((Component)_ftableJushu.transform.Find("cur")).GetComponent<UILabel>();
			int num = FriendTable.GetGameCount();
			component.text = num.ToString();
			UILabel component2 = ((Component)_ftableJushu.transform.Find("total")).GetComponent<UILabel>();
			string text = "/";
			num = FriendTable.GetMaxGameCount();
			component2.text = text + num;
		}

		/// <summary>
		/// The uid label is reused to show each seat's current money, and seats with no TableSite
		/// get an empty label.
		/// </summary>
		public override void ShowJzdFiveFtableScore()
		{
			for (int i = 0; i < jzdproxy.SiteCount; i++)
			{
				TableSite tableSiteByDSite = FriendTable.GetTableSiteByDSite(i);
				((Component)_username[i].transform.Find("uid")).gameObject.SetActive(value: true);
				if (tableSiteByDSite != null)
				{
					// The initial "+" is always overwritten below. Money above zero keeps "+", so
					// 12 shows as "+" plus the formatted 12, while zero or below gets no prefix.
					string str = "+";
					if (tableSiteByDSite.getCurMoney() > 0)
					{
						str = "+";
					}
					else
					{
						str = string.Empty;
					}
					((Component)_username[i].transform.Find("uid")).GetComponent<UILabel>().text = str + SSWYUnitConvert.GetFloatString(tableSiteByDSite.getCurMoney());
				}
				else
				{
					((Component)_username[i].transform.Find("uid")).GetComponent<UILabel>().text = string.Empty;
				}
			}
		}

		/// <summary>
		/// Nothing happens when _view is null. Otherwise Object/Label, which InitUI set to the base
		/// score, now shows the room id, and the base score is refreshed from its string form.
		/// </summary>
		public override void ShowFriendRoomId()
		{
			if (_view != null)
			{
				((Component)baseParent.Find("Object/Label")).GetComponent<UILabel>().text = FriendTable.GetCurFriendTableId();
				((Component)_ftableJushu.transform.Find("difen")).GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("310020");
				((Component)_ftableJushu.transform.Find("difennum")).GetComponent<UILabel>().text = SSWYUnitConvert.GetFloatString(FriendTable.GetCurDifen().ToString());
			}
		}

		/// <summary>
		/// Runs only if the proxy named "GPS_proxy" is found. The left-top GPSAlert node is
		/// parented with site string "2,1" and the right-top one with "1,0", and then
		/// Check_Gps_config runs.
		/// </summary>
		private void SetGpsWarningParnent()
		{
			GPS_proxy gPS_proxy = GameFacade.Instance.RetrieveProxy("GPS_proxy") as GPS_proxy;
			if (gPS_proxy != null)
			{
				string site = "2,1";
				gPS_proxy.SetParent(((Component)_anchorlt.Find("GPSAlert")).gameObject, site);
				site = "1,0";
				gPS_proxy.SetParent(((Component)_anchorrt.Find("GPSAlert")).gameObject, site);
				gPS_proxy.Check_Gps_config();
			}
		}

		/// <summary>
		/// A negative Nsite returns unchanged. A Pokernum of -1 clears and hides the count, and any
		/// other value is shown. Nsite indexes the two-entry _pokernum array directly.
		/// </summary>
		public override void SetPokerNum(DalroRia.RALREVANDeskInfo dinfo)
		{
			if (dinfo.Nsite < 0)
			{
				return;
			}
			if (dinfo.Pokernum == -1)
			{
				_pokernum[dinfo.Nsite].text = string.Empty;
				((Component)_pokernum[dinfo.Nsite]).transform.parent.gameObject.SetActive(value: false);
			}
			else
			{
				UILabel uILabel = _pokernum[dinfo.Nsite];
				int num = dinfo.Pokernum;
				uILabel.text = num.ToString();
				((Component)_pokernum[dinfo.Nsite]).transform.parent.gameObject.SetActive(value: true);
			}
		}
	}
}
