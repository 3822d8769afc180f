using System;
using System.Collections.Generic;
using UnityEngine;
using ElteNo.CBase;
using ElteNo.GameHall;
using BririBex;
using AltaNex;

namespace PririRex
{
	/// <summary>
	/// Table view for the three-seat friends' room. Seat indices run 0 = local player (left-bottom
	/// anchor), 1 = right-top, 2 = left-top, and every per-seat array below follows that order.
	/// </summary>
	public class PririRexFriendTableDeskVController : PririRexDeskBaseVController
	{
		private Transform playerPropPos0VriSuf;

		private Transform playerPropPos1VriSuf;

		private Transform playerPropPos2VriSuf;

		private Transform playercardpos0VriSuf;

		private Transform playercardpos1VriSuf;

		private Transform playercardpos2VriSuf;

		private Transform chatTips0VriSuf;

		private Transform chatTips1VriSuf;

		private Transform chatTips2VriSuf;

		private Transform[] chatTipsVriSuf;

		private Texture _mWxHeadDeaufltVriSuf;

		public PririRexFriendTableDeskVController(SSWYUIAsset asset)
			: base(asset)
		{
		}

		protected override void Prog_InitView()
		{
			base.Prog_InitView();
		}

		public override void Prog_InitUI()
		{
			baseParentVriSuf = threePeopleFTableVriSuf;
			_anchorlbVriSuf = ((Component)baseParentVriSuf).transform.Find("anchorlb");
			_anchorrtVriSuf = ((Component)baseParentVriSuf).transform.Find("anchorrt");
			_anchorltVriSuf = ((Component)baseParentVriSuf).transform.Find("anchorlt");
			_anchorrbVriSuf = ((Component)baseParentVriSuf).transform.Find("anchorrb");
			_anchorcenterVriSuf = ((Component)baseParentVriSuf).transform.Find("anchorCenter");
			((Component)_anchorlbVriSuf).gameObject.SetActive(value: false);
			// The "anchorlbpc" node takes the place of the left-bottom anchor. It is first hidden
			// with the plain one and then shown as _anchorleftbottomVriSuf, so only one
			// bottom-left layout is ever active.
			anchorlbPcVriSuf = ((Component)baseParentVriSuf).transform.Find("anchorlbpc");
			((Component)anchorlbPcVriSuf).gameObject.SetActive(value: false);
			_anchorleftbottomVriSuf = anchorlbPcVriSuf;
			((Component)anchorlbPcVriSuf).gameObject.SetActive(value: true);
			((Component)_anchorleftbottomVriSuf).transform.Find("pangxie/icon").GetComponent<UITexture>().mainTexture = RALREVANTextureResManager.InstanceVriSuf.Prog_GetCurTextureByName("common_01");
			_manVriSuf[0] = ((Component)_anchorleftbottomVriSuf.Find("chair/man")).gameObject;
			_manVriSuf[1] = ((Component)_anchorrtVriSuf.Find("chair/man")).gameObject;
			_manVriSuf[2] = ((Component)_anchorltVriSuf.Find("chair/man")).gameObject;
			_chairVriSuf[0] = _anchorleftbottomVriSuf.Find("chair");
			_chairVriSuf[1] = _anchorrtVriSuf.Find("chair");
			_chairVriSuf[2] = _anchorltVriSuf.Find("chair");
			_headVriSuf[0] = ((Component)_anchorleftbottomVriSuf.Find("chair/man/headobj/head")).gameObject;
			_headVriSuf[1] = ((Component)_anchorrtVriSuf.Find("chair/man/headobj/head")).gameObject;
			_headVriSuf[2] = ((Component)_anchorltVriSuf.Find("chair/man/headobj/head")).gameObject;
			_headAnimitationVriSuf[0] = ((Component)_anchorleftbottomVriSuf.Find("chair/man/headobj")).gameObject;
			_headAnimitationVriSuf[1] = ((Component)_anchorrtVriSuf.Find("chair/man/headobj")).gameObject;
			_headAnimitationVriSuf[2] = ((Component)_anchorltVriSuf.Find("chair/man/headobj")).gameObject;
			foreach (GameObject item in _headVriSuf)
			{
				item.GetComponent<Animator>().enabled = false;
			}
			// Each array goes to the head animation of the seat with the same index in the loop
			// below. Changing the order of this array changes which seat gets which values.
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
				SSWYHeadAnimation ralreVanHeadAnimation = _headVriSuf[i].AddComponent<SSWYHeadAnimation>();
				ralreVanHeadAnimation.Init(i, _headVriSuf[i], (float[])array[i]);
			}
			// Only the local seat's figure starts visible. The other two stay hidden until a
			// player is shown there.
			for (int j = 0; j < _manVriSuf.Length; j++)
			{
				if (j == 0)
				{
					_manVriSuf[j].SetActive(value: true);
				}
				else
				{
					_manVriSuf[j].SetActive(value: false);
				}
			}
			manArmVriSuf[0] = ((Component)_anchorleftbottomVriSuf.Find("chair/man/ddz")).gameObject;
			manArmVriSuf[1] = ((Component)_anchorrtVriSuf.Find("chair/man/ddz")).gameObject;
			manArmVriSuf[2] = ((Component)_anchorltVriSuf.Find("chair/man/ddz")).gameObject;
			lefthandcardVriSuf[0] = ((Component)manArmVriSuf[0].transform.Find("Dummy01/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Neck/Bip01 L Clavicle/Bip01 L UpperArm/Bip01 L Forearm/Bip01 L Hand/Plane01/")).gameObject;
			lefthandcardVriSuf[1] = ((Component)manArmVriSuf[1].transform.Find("Dummy01/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Neck/Bip01 L Clavicle/Bip01 L UpperArm/Bip01 L Forearm/Bip01 L Hand/Plane01/")).gameObject;
			lefthandcardVriSuf[2] = ((Component)manArmVriSuf[2].transform.Find("Dummy01/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Neck/Bip01 L Clavicle/Bip01 L UpperArm/Bip01 L Forearm/Bip01 L Hand/Plane01/")).gameObject;
			_dizhuIconVriSuf[0] = ((Component)_anchorleftbottomVriSuf.Find("dizhupan/dizhu")).gameObject;
			_dizhuIconVriSuf[1] = ((Component)_anchorrtVriSuf.Find("dizhupan/dizhu")).gameObject;
			_dizhuIconVriSuf[2] = ((Component)_anchorltVriSuf.Find("dizhupan/dizhu")).gameObject;
			foreach (GameObject item2 in _dizhuIconVriSuf)
			{
				item2.SetActive(value: false);
			}
			_chuaiIconVriSuf[0] = ((Component)_anchorleftbottomVriSuf.Find("chuai")).gameObject;
			_chuaiIconVriSuf[1] = ((Component)_anchorrtVriSuf.Find("chuai")).gameObject;
			_chuaiIconVriSuf[2] = ((Component)_anchorltVriSuf.Find("chuai")).gameObject;
			foreach (GameObject item3 in _chuaiIconVriSuf)
			{
				item3.SetActive(value: false);
			}
			// Only two card-count labels exist. Index 0 is the right-top seat and index 1 is the
			// left-top seat, so the local seat has no label.
			_pokernumVriSuf[0] = ((Component)_anchorrtVriSuf.Find("pokernum/Label")).GetComponent<UILabel>();
			_pokernumVriSuf[1] = ((Component)_anchorltVriSuf.Find("pokernum/Label")).GetComponent<UILabel>();
			foreach (UILabel item4 in _pokernumVriSuf)
			{
				item4.text = string.Empty;
				item4.transform.parent.gameObject.SetActive(value: false);
			}
			_zuodianVriSuf[0] = ((Component)_anchorleftbottomVriSuf.Find("chair")).gameObject;
			_zuodianVriSuf[1] = ((Component)_anchorrtVriSuf.Find("chair")).gameObject;
			_zuodianVriSuf[2] = ((Component)_anchorltVriSuf.Find("chair")).gameObject;
			_stoneVriSuf[0] = ((Component)_anchorleftbottomVriSuf.Find("chair/stone")).gameObject;
			_stoneVriSuf[1] = ((Component)_anchorrtVriSuf.Find("chair/stone")).gameObject;
			_stoneVriSuf[2] = ((Component)_anchorltVriSuf.Find("chair/stone")).gameObject;
			foreach (GameObject item5 in _stoneVriSuf)
			{
				item5.SetActive(value: false);
			}
			((Component)_anchorleftbottomVriSuf).transform.Find("tips/crab").GetComponent<UITexture>().mainTexture = RALREVANTextureResManager.InstanceVriSuf.Prog_GetCurTextureByName("common_01");
			_tipsMymoneyInfoVriSuf = ((Component)_anchorleftbottomVriSuf).transform.Find("tips").gameObject;
			_tipsMymoneyInfoVriSuf.SetActive(value: false);
			_champininfoVriSuf = ((Component)_anchorleftbottomVriSuf).transform.Find("champininfo").gameObject;
			_champininfoVriSuf.SetActive(value: false);
			_myGoldVriSuf = ((Component)_anchorleftbottomVriSuf.Find("gold/Label")).gameObject;
			((Component)_myGoldVriSuf.transform.parent).gameObject.SetActive(value: false);
			_mypangxieVriSuf = ((Component)_anchorleftbottomVriSuf.Find("pangxie/Label")).gameObject;
			((Component)_mypangxieVriSuf.transform.parent).gameObject.SetActive(value: false);
			_myHeadVriSuf = ((Component)_anchorleftbottomVriSuf).transform.Find("chair/man/headobj/head").gameObject;
			_btnIntertingVriSuf = ((Component)_anchorleftbottomVriSuf.Find("btninsterting")).gameObject;
			ButtonEvent buttonEvent = ButtonEvent.Get(_btnIntertingVriSuf);
			buttonEvent.SetPlayTweenFinishCallBack(Prog_Onpress);
			buttonEvent.IsPressTruePlaySound = false;
			_shineVriSuf = ((Component)commonVriSuf.Find("shineAnimition")).gameObject;
			_myShineVriSuf = ((Component)_anchorleftbottomVriSuf.Find("myshine")).gameObject;
			_myShineVriSuf.SetActive(value: false);
			_shinePatentVriSuf[0] = _anchorleftbottomVriSuf.Find("chair/shine");
			_shinePatentVriSuf[1] = _anchorrtVriSuf.Find("chair/shine");
			_shinePatentVriSuf[2] = _anchorltVriSuf.Find("chair/shine");
			_changeEffectVriSuf = ((Component)commonVriSuf.Find("change_effect")).gameObject;
			_chuaiAnmitionVriSuf = ((Component)commonVriSuf.Find("chuaiAnim")).gameObject;
			_chuaiAnmitionVriSuf.SetActive(value: false);
			_baojingdengVriSuf[0] = ((Component)_anchorrtVriSuf.Find("jingdeng/jingao")).gameObject;
			_baojingdengVriSuf[1] = ((Component)_anchorltVriSuf.Find("jingdeng/jingao")).gameObject;
			((Behaviour)_view.GetComponent<UIPanel>()).enabled = false;
			((Behaviour)_view.GetComponent<UIPanel>()).enabled = true;
			_ftableJushuVriSuf = ((Component)_anchorrbVriSuf.Find("totalprogress")).gameObject;
			_ftableJushuVriSuf.SetActive(value: false);
			_heitao4AnmitationVriSuf = ((Component)baseParentVriSuf).transform.Find("s_4").gameObject;
			_heitao4AnmitationVriSuf.SetActive(value: false);
			chuaiPosi0VriSuf = _anchorleftbottomVriSuf.Find("chair/chuaiPosi");
			chuaiPosi1VriSuf = _anchorrtVriSuf.Find("chair/chuaiPosi");
			chuaiPosi2VriSuf = _anchorltVriSuf.Find("chair/chuaiPosi");
			chuaiTransVriSuf[0] = chuaiPosi0VriSuf;
			chuaiTransVriSuf[1] = chuaiPosi1VriSuf;
			chuaiTransVriSuf[2] = chuaiPosi2VriSuf;
			chatTipsVriSuf = new Transform[3];
			_btnIntertingVriSuf.SetActive(value: false);
			_usernameVriSuf[0] = ((Component)_anchorleftbottomVriSuf.Find("userinfo")).gameObject;
			_usernameVriSuf[1] = ((Component)_anchorrtVriSuf.Find("userinfo")).gameObject;
			_usernameVriSuf[2] = ((Component)_anchorltVriSuf.Find("userinfo")).gameObject;
			// The default avatar is read from seat 1's wxImg here, before any web texture is
			// loaded into it. Prog_SetUsername falls back to this texture when a player has no
			// image.
			_mWxHeadDeaufltVriSuf = ((Component)_usernameVriSuf[1].transform.Find("wxImg")).GetComponent<UITexture>().mainTexture;
			for (int k = 0; k < _usernameVriSuf.Length; k++)
			{
				GameObject gameObject = _usernameVriSuf[k];
				gameObject.transform.Find("name").GetComponent<UILabel>().text = string.Empty;
				gameObject.transform.Find("name").gameObject.SetActive(value: false);
				gameObject.transform.Find("uid").GetComponent<UILabel>().text = string.Empty;
				gameObject.transform.Find("uid").gameObject.SetActive(value: false);
				// Seat 0 keeps its avatar frame visible, while the other seats hide theirs until a
				// user name arrives.
				if (k > 0)
				{
					gameObject.transform.Find("wxImg").gameObject.SetActive(value: false);
				}
			}
			((Component)_myGoldVriSuf.transform.parent).gameObject.SetActive(value: false);
			((Component)_mypangxieVriSuf.transform.parent).gameObject.SetActive(value: false);
			((Component)_anchorrbVriSuf.Find("scenelevel")).GetComponent<UILabel>().text = "尖子顶";
			// Only the two opponent heads and their avatar backgrounds respond to presses. The
			// local head has no handler attached.
			UIEventListener.Get(_headVriSuf[1]).onPress += Prog_OnPressUserHead1;
			UIEventListener.Get(_headVriSuf[2]).onPress += Prog_OnPressUserHead2;
			UIEventListener.Get(((Component)_usernameVriSuf[1].transform.Find("wxImg/bg")).gameObject).onPress += Prog_OnPressUserHead1;
			UIEventListener.Get(((Component)_usernameVriSuf[2].transform.Find("wxImg/bg")).gameObject).onPress += Prog_OnPressUserHead2;
			playerPropPos0VriSuf = _anchorleftbottomVriSuf.Find("chair/playerPropPos0");
			playerPropPos1VriSuf = _anchorrtVriSuf.Find("chair/man/playerPropPos1");
			playerPropPos2VriSuf = _anchorltVriSuf.Find("chair/man/playerPropPos2");
			playercardpos0VriSuf = _anchorleftbottomVriSuf.Find("playercardpos0");
			playercardpos1VriSuf = _anchorrtVriSuf.Find("playercardpos1");
			playercardpos2VriSuf = _anchorltVriSuf.Find("playercardpos2");
			chatTips0VriSuf = _anchorleftbottomVriSuf.Find("chattips");
			chatTips1VriSuf = _anchorrtVriSuf.Find("chattips");
			chatTips2VriSuf = _anchorltVriSuf.Find("chattips");
			chatTipsVriSuf[0] = chatTips0VriSuf;
			chatTipsVriSuf[1] = chatTips1VriSuf;
			chatTipsVriSuf[2] = chatTips2VriSuf;
			Transform[] array2 = chatTipsVriSuf;
			foreach (Transform val in array2)
			{
				val.gameObject.SetActive(value: false);
			}
			((Component)baseParentVriSuf).gameObject.SetActive(value: true);
			((Component)_ftableJushuVriSuf.transform.Find("difen")).GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("310020");
			((Component)_ftableJushuVriSuf.transform.Find("difennum")).GetComponent<UILabel>().text = SSWYUnitConvert.GetFloatString(FriendTable.GetCurDifen());
			((Component)baseParentVriSuf.Find("Object/Label")).GetComponent<UILabel>().text = SSWYUnitConvert.GetFloatString(FriendTable.GetCurDifen());
			lastCardBaojingVriSuf = ((Component)commonVriSuf.Find("shengyupaishu_effect")).gameObject;
			lastCardBaojingVriSuf.gameObject.SetActive(value: false);
			// The "last" warning child is added only if it is not already there, so running this
			// init again does not stack duplicate warning effects.
			if (((Component)_pokernumVriSuf[0]).transform.parent.Find("last") == null)
			{
				GameObject gameObject2 = NGUITools.AddChild(((Component)_pokernumVriSuf[0]).transform.parent.gameObject, lastCardBaojingVriSuf);
				gameObject2.name = "last";
			}
			if (((Component)_pokernumVriSuf[1]).transform.parent.Find("last") == null)
			{
				GameObject gameObject3 = NGUITools.AddChild(((Component)_pokernumVriSuf[1]).transform.parent.gameObject, lastCardBaojingVriSuf);
				gameObject3.name = "last";
			}
			if (PririRexChangeHeroScript.Instance != null)
			{
				PririRexChangeHeroScript.Instance.Prog_Set(this);
			}
			Prog_SetGpsWarningParnent();
		}

		private void Prog_OnPressUserHead0(GameObject go, bool pressed)
		{
			if (pressed)
			{
				onPressFTableHeadVriSuf(0);
			}
		}

		/// <summary>
		/// Like Prog_OnPressUserHead0, this checks pressed, so the callback fires only on press.
		/// </summary>
		private void Prog_OnPressUserHead1(GameObject go, bool pressed)
		{
			if (pressed)
			{
				onPressFTableHeadVriSuf(1);
			}
		}

		/// <summary>
		/// Same as seat 1: it fires only on press.
		/// </summary>
		private void Prog_OnPressUserHead2(GameObject go, bool pressed)
		{
			if (pressed)
			{
				onPressFTableHeadVriSuf(2);
			}
		}

		/// <summary>
		/// The index is ignored. Every chair gets the same sprite, and MakePixelPerfect resizes
		/// each sprite to match its new image.
		/// </summary>
		public override void Prog_UpdateZuodian(int index)
		{
			Transform[] array = _chairVriSuf;
			foreach (Transform obj in array)
			{
				obj.GetComponent<UISprite>().spriteName = "坐垫-04";
				obj.GetComponent<UISprite>().MakePixelPerfect();
			}
		}

		public override void Prog_SetUsername(DalroRia.RALREVANDeskInfo dinfo)
		{
			// A negative seat means the player has no place at this table, so nothing is updated.
			if (dinfo.NsiteVriSuf < 0)
			{
				return;
			}
			UILabel component = ((Component)_usernameVriSuf[dinfo.NsiteVriSuf].transform.Find("name")).GetComponent<UILabel>();
			if (!string.IsNullOrEmpty(dinfo.UsernameVriSuf))
			{
				string userimageVriSuf = dinfo.UserimageVriSuf;
				// A "-" is treated the same as an empty image path, and the default avatar is
				// shown instead.
				if (!string.IsNullOrEmpty(userimageVriSuf) && !userimageVriSuf.Equals("-"))
				{
					RALREVANLoadWebTexture.InstanceVriSuf.Prog_LoadTexture2D(((Component)_usernameVriSuf[dinfo.NsiteVriSuf].transform.Find("wxImg")).gameObject, userimageVriSuf, -1, null, null);
				}
				else
				{
					((Component)_usernameVriSuf[dinfo.NsiteVriSuf].transform.Find("wxImg")).GetComponent<UITexture>().mainTexture = _mWxHeadDeaufltVriSuf;
				}
				// The room-owner marker appears only on the seat FriendTable reports as the owner.
				if (FriendTable.GetRoomOwnerSite() == dinfo.NsiteVriSuf)
				{
					((Component)_usernameVriSuf[dinfo.NsiteVriSuf].transform.Find("wxImg/Sprite")).gameObject.SetActive(value: true);
				}
				else
				{
					((Component)_usernameVriSuf[dinfo.NsiteVriSuf].transform.Find("wxImg/Sprite")).gameObject.SetActive(value: false);
				}
				((Component)_usernameVriSuf[dinfo.NsiteVriSuf].transform.Find("wxImg")).gameObject.SetActive(value: true);
				component.gameObject.SetActive(!string.IsNullOrEmpty(dinfo.UsernameVriSuf));
				component.text = dinfo.UsernameVriSuf;
				string text = component.text;
				string outstr = string.Empty;
				// Wrap returns false when the name does not fit within the label's height. The
				// fitted part then loses two more characters to make room for the ellipsis. For
				// example, a fit of "abcdef" becomes "abcd...".
				if (!component.Wrap(text, out outstr, component.height))
				{
					outstr = outstr.Substring(0, outstr.Length - 2);
					outstr += "...";
				}
				component.text = outstr;
				((Component)_usernameVriSuf[dinfo.NsiteVriSuf].transform.Find("uid")).gameObject.SetActive(value: false);
			}
			else
			{
				((Component)_usernameVriSuf[dinfo.NsiteVriSuf].transform.Find("wxImg")).gameObject.SetActive(value: false);
				((Component)_usernameVriSuf[dinfo.NsiteVriSuf].transform.Find("uid")).gameObject.SetActive(value: false);
				component.text = string.Empty;
			}
			SetChatIcon(dinfo);
		}

		private void SetChatIcon(DalroRia.RALREVANDeskInfo dinfo)
		{
		}

		public override void Prog_InitPlayerCardPosition()
		{
			List<Transform> list = new List<Transform>();
			list.Add(playercardpos0VriSuf);
			list.Add(playercardpos1VriSuf);
			list.Add(playercardpos2VriSuf);
			oncoordinateVriSuf("playerCard", list);
		}

		public override void Prog_InitPlayerPropPosition()
		{
			List<Transform> list = new List<Transform>();
			list.Add(playerPropPos0VriSuf);
			list.Add(playerPropPos1VriSuf);
			list.Add(playerPropPos2VriSuf);
			oncoordinateVriSuf("PlayerProp", list);
		}

		public override void Prog_ShowPlayerChattips(DalroRia.ChatInfo info)
		{
			// Convert.ToInt32 throws if uid is not numeric text. A returned seat of -1 means the
			// speaker is not seated, and then no bubble is shown.
			int num = Convert.ToInt32(info.uid);
			int length = info.length;
			int userDSiteByUID = TableMessageEvent.m_gameTable.getUserDSiteByUID(num);
			if (userDSiteByUID != -1)
			{
				((Component)chatTipsVriSuf[userDSiteByUID].Find("time")).gameObject.SetActive(value: true);
				((Component)chatTipsVriSuf[userDSiteByUID].Find("time")).GetComponent<UILabel>().text = length.ToString();
				// DelayHideTip is added only once per bubble and then reused. Each new message
				// only resets its delay to the message length.
				if (((Component)chatTipsVriSuf[userDSiteByUID]).GetComponent<DelayHideTip>() == null)
				{
					((Component)chatTipsVriSuf[userDSiteByUID]).gameObject.AddComponent<DelayHideTip>();
				}
				((Component)chatTipsVriSuf[userDSiteByUID]).GetComponent<DelayHideTip>().delaytime = length;
				((Component)chatTipsVriSuf[userDSiteByUID]).gameObject.SetActive(value: true);
			}
		}

		private void Prog_TimeFinish(GameObject go)
		{
			go.SetActive(value: false);
		}

		public override void Prog_SetFtableJuShu()
		{
			base.Prog_SetFtableJuShu();
			_ftableJushuVriSuf.SetActive(value: true);
			((Component)_ftableJushuVriSuf.transform.Find("Label")).GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("310006");
			UILabel component = ((Component)_ftableJushuVriSuf.transform.Find("cur")).GetComponent<UILabel>();
			// For game 3 of 8 the labels read "3" and "/8".
			int num = FriendTable.GetGameCount();
			component.text = num.ToString();
			UILabel component2 = ((Component)_ftableJushuVriSuf.transform.Find("total")).GetComponent<UILabel>();
			string text = "/";
			num = FriendTable.GetMaxGameCount();
			component2.text = text + num;
		}

		public override void Prog_ShowJzdFiveFtableScore()
		{
			// The "uid" label is reused to show each seat's running score in the room.
			for (int i = 0; i < jzdproxyVriSuf.SiteCountVriSuf; i++)
			{
				TableSite tableSiteByDSite = FriendTable.GetTableSiteByDSite(i);
				((Component)_usernameVriSuf[i].transform.Find("uid")).gameObject.SetActive(value: true);
				// A seat with no TableSite still has its label turned on, but with empty text.
				if (tableSiteByDSite != null)
				{
					// Only a positive score gets a "+" prefix. For example, 12 shows as "+12".
					// Zero and negative values get no added prefix.
					string str = "+";
					if (tableSiteByDSite.getCurMoney() > 0)
					{
						str = "+";
					}
					else
					{
						str = string.Empty;
					}
					((Component)_usernameVriSuf[i].transform.Find("uid")).GetComponent<UILabel>().text = str + SSWYUnitConvert.GetFloatString(tableSiteByDSite.getCurMoney());
				}
				else
				{
					((Component)_usernameVriSuf[i].transform.Find("uid")).GetComponent<UILabel>().text = string.Empty;
				}
			}
		}

		public override void Prog_ShowFriendRoomId()
		{
			// This guard covers room-id updates that arrive before the view has been created.
			if (_view != null)
			{
				((Component)baseParentVriSuf.Find("Object/Label")).GetComponent<UILabel>().text = FriendTable.GetCurFriendTableId();
				((Component)_ftableJushuVriSuf.transform.Find("difen")).GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("310020");
				((Component)_ftableJushuVriSuf.transform.Find("difennum")).GetComponent<UILabel>().text = SSWYUnitConvert.GetFloatString(FriendTable.GetCurDifen().ToString());
			}
		}

		private void Prog_SetGpsWarningParnent()
		{
			GPS_proxy gPS_proxy = GameFacade.Instance.RetrieveProxy("GPS_proxy") as GPS_proxy;
			if (gPS_proxy != null)
			{
				// Each GPS alert node is given the seat-pair string exactly as written, the
				// left-top one first and then the right-top one. The config check runs only after
				// both are attached.
				string site = "2,1";
				gPS_proxy.SetParent(((Component)_anchorltVriSuf.Find("GPSAlert")).gameObject, site);
				site = "1,0";
				gPS_proxy.SetParent(((Component)_anchorrtVriSuf.Find("GPSAlert")).gameObject, site);
				gPS_proxy.Check_Gps_config();
			}
		}

		public override void Prog_SetPokerNum(DalroRia.RALREVANDeskInfo dinfo)
		{
			if (dinfo.NsiteVriSuf < 0)
			{
				return;
			}
			// A count of -1 clears the label and hides its container. Any other value, including
			// 0, is shown.
			if (dinfo.PokernumVriSuf == -1)
			{
				_pokernumVriSuf[dinfo.NsiteVriSuf].text = string.Empty;
				((Component)_pokernumVriSuf[dinfo.NsiteVriSuf]).transform.parent.gameObject.SetActive(value: false);
			}
			else
			{
				// The seat number is used directly as the index into the two-entry label array.
				UILabel uILabel = _pokernumVriSuf[dinfo.NsiteVriSuf];
				int num = dinfo.PokernumVriSuf;
				uILabel.text = num.ToString();
				((Component)_pokernumVriSuf[dinfo.NsiteVriSuf]).transform.parent.gameObject.SetActive(value: true);
			}
		}
	}
}
