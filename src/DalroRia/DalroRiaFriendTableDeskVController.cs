using UnityEngine;
using System;
using ElteNo.CBase;
using ElteNo.GameHall;
using TordaTia;
using BririBex;
using AltaNex;


namespace DalroRia
{
    /// <summary>
    /// Friend-room table view for three seats. Seat 0 is the local player at the bottom left, seat
    /// 1 is at the right top and seat 2 is at the left top. Every per-seat array filled in
    /// Prog_InitUI follows this order.
    /// </summary>
    public class DalroRiaFriendTableDeskVController : DalroRiaDeskVController
    {
		private Transform chatTips0VriSuf;
		private Transform chatTips1VriSuf;
		private Transform chatTips2VriSuf;
		private Transform[] chatTipsVriSuf;
		private Texture                _mWxHeadDeaufltVriSuf;

        public DalroRiaFriendTableDeskVController(BririBex.SSWYUIAsset asset)
            : base(asset)
        {
			// Three voice-tip holders, one per seat, indexed by the same seat number that
			// Prog_ShowPlayerChattips gets back from the game table.
			chatTipsVriSuf = new Transform[3];
        }

		protected override void Prog_InitView()
		{
			base.Prog_InitView();
		}

		public override void Prog_InitUI()
		{
			// This must be set first, because every Find below resolves through baseParentVriSuf.
			baseParentVriSuf = threePeopleFTableVriSuf;

			this._anchorlbVriSuf = this.baseParentVriSuf.transform.Find("anchorlb");
			this._anchorrtVriSuf = this.baseParentVriSuf.transform.Find("anchorrt");
			this._anchorltVriSuf = this.baseParentVriSuf.transform.Find("anchorlt");
			this._anchorrbVriSuf = this.baseParentVriSuf.transform.Find("anchorrb");
			this._anchorcenterVriSuf = this.baseParentVriSuf.transform.Find ("anchorCenter");
			
			// The plain "anchorlb" node stays hidden. The "anchorlbpc" node becomes the
			// bottom-left anchor, and all later bottom-left lookups go through
			// _anchorleftbottomVriSuf.
			this._anchorlbVriSuf.gameObject.SetActive(false);

			this.anchorlbPcVriSuf = this.baseParentVriSuf.transform.Find("anchorlbpc");
			this.anchorlbPcVriSuf.gameObject.SetActive(false);
			
			this._anchorleftbottomVriSuf = this.anchorlbPcVriSuf;
			this.anchorlbPcVriSuf.gameObject.SetActive(true);
			//金色底框
			this._anchorleftbottomVriSuf.Find("pangxie/icon").GetComponent<UITexture>().mainTexture = RALREVANTextureResManager.InstanceVriSuf.Prog_GetCurTextureByName ("common_01");

			this._manVriSuf[0] = _anchorleftbottomVriSuf.Find("chair/man").gameObject;
			this._manVriSuf[1] = this._anchorrtVriSuf.Find("chair/man").gameObject;
			this._manVriSuf[2] = this._anchorltVriSuf.Find("chair/man").gameObject;

			this._chairVriSuf[0] =  this._anchorleftbottomVriSuf.Find("chair").transform;
			this._chairVriSuf[1] =  this._anchorrtVriSuf.Find("chair").transform;
			this._chairVriSuf[2] =  this._anchorltVriSuf.Find("chair").transform;

			this._headVriSuf[0] = this._anchorleftbottomVriSuf.Find("chair/man/headobj/head").gameObject;
			this._headVriSuf[1] = this._anchorrtVriSuf.Find("chair/man/headobj/head").gameObject;
			this._headVriSuf[2] = this._anchorltVriSuf.Find("chair/man/headobj/head").gameObject;
			
			this._headAnimitationVriSuf[0] = this._anchorleftbottomVriSuf.Find("chair/man/headobj").gameObject;
			this._headAnimitationVriSuf[1] = this._anchorrtVriSuf.Find("chair/man/headobj").gameObject;
			this._headAnimitationVriSuf[2] = this._anchorltVriSuf.Find("chair/man/headobj").gameObject;
            // The head Animator is switched off before SSWYHeadAnimation is added, so the two
            // do not both drive the head.
            foreach (var item in _headVriSuf)
            {
                item.GetComponent<Animator>().enabled = false;
            }

			// These are per-seat settings for SSWYHeadAnimation. Seat i gets the array at
			// index i, so seat 0 gets p0, seat 1 gets p1 and seat 2 gets p2.
			float[] p0 = {0f,0f,30f};
			float[] p1= {0f,-30f,0f};
			float[] p2 = {0f,-30f,30f};
			for (int i = 0; i < 3; i++)
			{

				SSWYHeadAnimation anim = _headVriSuf[i].AddComponent<SSWYHeadAnimation>();
				object[] parmAs =new object[] {p0,p1,p2};
				anim.Init(i,_headVriSuf[i],(float[])parmAs[i]);
			}

			// Only the local seat's figure is shown at start. The other two stay hidden until
			// something activates them.
			for (int i = 0; i < _manVriSuf.Length; i++)
			{
				if (i == 0)
				{
					_manVriSuf[i].SetActive(true);
				}
				else
				{
					_manVriSuf[i].SetActive(false);
				}
			}

			// 手上拿的牌的区域
			manArmVriSuf[0] = this._anchorleftbottomVriSuf.Find("chair/man/ddz").gameObject;
			manArmVriSuf[1] = this._anchorrtVriSuf.Find("chair/man/ddz").gameObject;
			manArmVriSuf[2] = this._anchorltVriSuf.Find("chair/man/ddz").gameObject;
			
			lefthandcardVriSuf[0] = manArmVriSuf[0].transform.Find ("Dummy01/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Neck/Bip01 L Clavicle/Bip01 L UpperArm/Bip01 L Forearm/Bip01 L Hand/Plane01/").gameObject;
			lefthandcardVriSuf[1] = manArmVriSuf[1].transform.Find ("Dummy01/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Neck/Bip01 L Clavicle/Bip01 L UpperArm/Bip01 L Forearm/Bip01 L Hand/Plane01/").gameObject;
			lefthandcardVriSuf[2] = manArmVriSuf[2].transform.Find ("Dummy01/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Neck/Bip01 L Clavicle/Bip01 L UpperArm/Bip01 L Forearm/Bip01 L Hand/Plane01/").gameObject;
			
			this._dizhuIconVriSuf[0] = this._anchorleftbottomVriSuf.Find("dizhupan/dizhu").gameObject;
			this._dizhuIconVriSuf[1] = this._anchorrtVriSuf.Find("dizhupan/dizhu").gameObject;
			this._dizhuIconVriSuf[2] = this._anchorltVriSuf.Find("dizhupan/dizhu").gameObject;
			foreach (GameObject dizhuIcon in this._dizhuIconVriSuf)
			{
				dizhuIcon.SetActive(false);
			}
			
			this._chuaiIconVriSuf[0] = this._anchorleftbottomVriSuf.Find("chuai").gameObject;
			this._chuaiIconVriSuf[1] = this._anchorrtVriSuf.Find("chuai").gameObject;
			this._chuaiIconVriSuf[2] = this._anchorltVriSuf.Find("chuai").gameObject;
			foreach (GameObject chuaiIcon in this._chuaiIconVriSuf)
			{
				chuaiIcon.SetActive(false);
			}
		
			// This array has only two entries, for the right-top and left-top seats. The local
			// player gets no card-count label here.
			this._pokernumVriSuf[0] = this._anchorrtVriSuf.Find ("pokernum/Label").GetComponent<UILabel> ();
			this._pokernumVriSuf[1] = this._anchorltVriSuf.Find ("pokernum/Label").GetComponent<UILabel> ();
			foreach (UILabel pokernum in this._pokernumVriSuf) {
				pokernum.text = string.Empty;
				pokernum.transform.parent.gameObject.SetActive (false);
			}


			this._zuodianVriSuf[0] = this._anchorleftbottomVriSuf.Find("chair").gameObject;
			this._zuodianVriSuf[1] = this._anchorrtVriSuf.Find("chair").gameObject;
			this._zuodianVriSuf[2] = this._anchorltVriSuf.Find("chair").gameObject;


			this._stoneVriSuf[0] = this._anchorleftbottomVriSuf.Find("chair/stone").gameObject;
			this._stoneVriSuf[1] = this._anchorrtVriSuf.Find("chair/stone").gameObject;
			this._stoneVriSuf[2] = this._anchorltVriSuf.Find("chair/stone").gameObject;
			foreach (GameObject stoneVriSuf in this._stoneVriSuf)
			{
				stoneVriSuf.SetActive(false);
			}




		    this._anchorleftbottomVriSuf.Find("tips/crab").GetComponent<UITexture>().mainTexture =  RALREVANTextureResManager.InstanceVriSuf.Prog_GetCurTextureByName ("common_01");
			//tips字段
			this._tipsMymoneyInfoVriSuf = this._anchorleftbottomVriSuf.Find ("tips").gameObject;
			this._tipsMymoneyInfoVriSuf.SetActive (false);
			//冠亚军后的冠亚军信息
			this._champininfoVriSuf = this._anchorleftbottomVriSuf.Find ("champininfo").gameObject;
			this._champininfoVriSuf.SetActive (false);

		    this._myGoldVriSuf = this._anchorleftbottomVriSuf.Find ("gold/Label").gameObject;
		    this._myGoldVriSuf.transform.parent.gameObject.SetActive(false);
		    this._mypangxieVriSuf = this._anchorleftbottomVriSuf.Find ("pangxie/Label").gameObject;
		    this._mypangxieVriSuf.transform.parent.gameObject.SetActive(false);
			this._myHeadVriSuf = this._anchorleftbottomVriSuf.Find("chair/man/headobj/head").gameObject;
			this._btnIntertingVriSuf = this._anchorleftbottomVriSuf.Find("btninsterting").gameObject;
			this._btnIntertingVriSuf.SetActive(false);

		    this._shineVriSuf = this.commonVriSuf.Find("shineAnimition").gameObject;
			this._myShineVriSuf = this._anchorleftbottomVriSuf.Find("myshine").gameObject;
			this._myShineVriSuf.SetActive(false);
			this._shinePatentVriSuf[0] = this._anchorleftbottomVriSuf.Find("chair/shine");
			this._shinePatentVriSuf[1] = this._anchorrtVriSuf.Find("chair/shine");
			this._shinePatentVriSuf[2] = this._anchorltVriSuf.Find("chair/shine");

			this._changeEffectVriSuf = this.commonVriSuf.Find("change_effect").gameObject;
			this._chuaiAnmitionVriSuf = this.commonVriSuf.Find("chuaiAnim").gameObject;
			this._chuaiAnmitionVriSuf.SetActive(false);

			this._baojingdengVriSuf[0] = this._anchorrtVriSuf.Find("jingdeng/jingao").gameObject;
			this._baojingdengVriSuf[1] = this._anchorltVriSuf.Find("jingdeng/jingao").gameObject;


			// Turning the UIPanel off and on again makes NGUI run its disable and enable steps.
			// This refreshes the panel after the widgets above have been shown or hidden.
			this._view.GetComponent<UIPanel>().enabled = false;
			this._view.GetComponent<UIPanel>().enabled = true;

			this._ftableJushuVriSuf = _anchorrbVriSuf.Find("totalprogress").gameObject;
			this._ftableJushuVriSuf.SetActive(false);
			
			this.chuaiPosi0VriSuf = this._anchorleftbottomVriSuf.Find ("chair/chuaiPosi");
			this.chuaiPosi1VriSuf = this._anchorrtVriSuf.Find ("chair/chuaiPosi");
			this.chuaiPosi2VriSuf = this._anchorltVriSuf.Find ("chair/chuaiPosi");
			this.chuaiTransVriSuf[0] = this.chuaiPosi0VriSuf;
			this.chuaiTransVriSuf[1] = this.chuaiPosi1VriSuf;
			this.chuaiTransVriSuf[2] = this.chuaiPosi2VriSuf;

			this._btnIntertingVriSuf.SetActive(false);

			this._usernameVriSuf[0] = this._anchorleftbottomVriSuf.Find ("userinfo").gameObject;
			this._usernameVriSuf[1] = this._anchorrtVriSuf.Find ("userinfo").gameObject;
			this._usernameVriSuf[2] = this._anchorltVriSuf.Find ("userinfo").gameObject;
            // The default avatar is read from seat 1's wxImg before any head image is loaded into
            // it.
            _mWxHeadDeaufltVriSuf = _usernameVriSuf[1].transform.Find("wxImg").GetComponent<UITexture>().mainTexture;


			for (int i = 0; i < this._usernameVriSuf.Length; i++)
			{
				GameObject username = this._usernameVriSuf[i];
				username.transform.Find("name").GetComponent<UILabel>().text = string.Empty;
				username.transform.Find("name").gameObject.SetActive(false);
				username.transform.Find("uid").GetComponent<UILabel>().text = string.Empty;
				username.transform.Find("uid").gameObject.SetActive(false);
				// Seat 0 keeps its wxImg visible. Only the two other seats start with theirs
				// hidden.
				if (i > 0)
					username.transform.Find("wxImg").gameObject.SetActive(false);

			}





            // These repeat the hiding done earlier, so the gold and crab labels are still hidden
            // after the per-seat loop.
            _myGoldVriSuf.transform.parent.gameObject.SetActive(false);
            _mypangxieVriSuf.transform.parent.gameObject.SetActive(false);
			
			this._anchorrbVriSuf.Find("scenelevel").GetComponent<UILabel>().text = "斗地主";

			//// 玩家头像按下提示
			UIEventListener.Get(_headVriSuf[1]).onPress += Prog_OnPressUserHead1;
			UIEventListener.Get(_headVriSuf[2]).onPress += Prog_OnPressUserHead2;

            UIEventListener.Get(_usernameVriSuf[1].transform.Find("wxImg/bg").gameObject).onPress += Prog_OnPressUserHead1;
            UIEventListener.Get(_usernameVriSuf[2].transform.Find("wxImg/bg").gameObject).onPress += Prog_OnPressUserHead2;

            //道出牌位置
			 playerPropPos0VriSuf = this._anchorleftbottomVriSuf.Find("chair/playerPropPos0");
			 playerPropPos1VriSuf = this._anchorrtVriSuf.Find("chair/man/playerPropPos1");
			 playerPropPos2VriSuf = this._anchorltVriSuf.Find("chair/man/playerPropPos2");

			 //别人出牌位置
			 playercardpos0VriSuf = this._anchorleftbottomVriSuf.Find("playercardpos0");
			 playercardpos1VriSuf = this._anchorrtVriSuf.Find("playercardpos1");
			 playercardpos2VriSuf = this._anchorltVriSuf.Find("playercardpos2");

			 chatTips0VriSuf = this._anchorleftbottomVriSuf.Find("chattips");
			 chatTips1VriSuf = this._anchorrtVriSuf.Find("chattips");
			 chatTips2VriSuf = this._anchorltVriSuf.Find("chattips");

			chatTipsVriSuf[0] = chatTips0VriSuf;
			chatTipsVriSuf[1] = chatTips1VriSuf;
			chatTipsVriSuf[2] = chatTips2VriSuf;

			foreach (var item in chatTipsVriSuf) {
				item.gameObject.SetActive(false);
			}
			_ftableJushuVriSuf.transform.Find("difen").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("310020");
			_ftableJushuVriSuf.transform.Find("difennum").GetComponent<UILabel>().text = SSWYUnitConvert.GetFloatString( RALREVANGamePController.GetCurDiFenByFriend());
			baseParentVriSuf.Find("Object/Label").GetComponent<UILabel>().text = FriendTable.GetCurFriendTableId();


            lastCardBaojingVriSuf = commonVriSuf.Find("shengyupaishu_effect").gameObject;
            lastCardBaojingVriSuf.gameObject.SetActive(false);
            // The "last" check stops a second warning-effect copy from being added under a
            // card-count node when Prog_InitUI runs again.
            if (_pokernumVriSuf[0].transform.parent.Find("last") == null)
            {
                var item0 = NGUITools.AddChild(_pokernumVriSuf[0].transform.parent.gameObject, lastCardBaojingVriSuf);
                item0.name = "last";
            }
            if (_pokernumVriSuf[1].transform.parent.Find("last") == null)
            {
                var item0 = NGUITools.AddChild(_pokernumVriSuf[1].transform.parent.gameObject, lastCardBaojingVriSuf);
                item0.name = "last";
            }
            // The parent is activated only after every child has been found and set to its start
            // state.
            baseParentVriSuf.gameObject.SetActive(true);
           // The hero-change script may not exist in this scene, so Set is only called when an
           // instance is present.
           if (DalroRiaChangeHeroScript.Instance != null)
            {
                DalroRiaChangeHeroScript.Instance.Set(this);
            }
           // The GPS warning nodes are found under _anchorltVriSuf and _anchorrtVriSuf, so this
           // must run after those anchors are assigned.
           Prog_SetGpsWarningParnent();
        }

		private void Prog_OnPressUserHead1(GameObject go,bool pressed)
		{
			onPressFTableHeadVriSuf(1);
		}
		private void Prog_OnPressUserHead2(GameObject go, bool pressed)
		{
			onPressFTableHeadVriSuf(2);
		}

		public override void Prog_ShowFtableScore()
		{
			// A seat with no TableSite gets an empty score label, while its uid node is still made
			// visible.
			for (int i = 0; i < 3; i++) {
				TableSite site = FriendTable.GetTableSiteByDSite(i);
				_usernameVriSuf[i].transform.Find("uid").gameObject.SetActive(true);
				if (site != null) {
					string sign = "+";
					// A "+" is added only for a positive score. For example, 5 shows as "+5", and
					// 0 shows as "0" with no sign.
					if (site.getCurMoney() > 0) {
						sign = "+";
					}
					else {
						sign =  string.Empty;
					}
					this._usernameVriSuf[i].transform.Find ("uid").GetComponent<UILabel> ().text = sign +  SSWYUnitConvert.GetFloatString(site.getCurMoney());
				} else {
					this._usernameVriSuf[i].transform.Find ("uid").GetComponent<UILabel> ().text = string.Empty;
				}
			}
		}

		public override void Prog_SetFtableJuShu ()
		{
			base.Prog_SetFtableJuShu ();
			this._ftableJushuVriSuf.SetActive(true);
			// This fills the round counter. For example, the fourth game of eight reads "4" beside
			// "/8".
			_ftableJushuVriSuf.transform.Find ("Label").GetComponent<UILabel> ().text = RALREVANTextManager.Instance.GetByID("310006");
			this._ftableJushuVriSuf.transform.Find ("cur").GetComponent<UILabel> ().text = FriendTable.GetGameCount ().ToString ();
			this._ftableJushuVriSuf.transform.Find ("total").GetComponent<UILabel> ().text = "/" + FriendTable.GetMaxGameCount ().ToString ();
		} 

		public override void Prog_ShowPlayerChattips(ChatInfo info)
		{
			// Convert.ToInt32 throws if info.uid is not numeric.
			int uid = Convert.ToInt32 (info.uid);
			int length = info.length;
			GameTable gameTable = TableMessageEvent.m_gameTable;
			int site = gameTable.getUserDSiteByUID (uid);
			// A site of -1 means the uid has no seat at this table, so no tip is shown.
			if (site != - 1) {
				chatTipsVriSuf[site].Find("time").gameObject.SetActive(true);
				chatTipsVriSuf[site].Find("time").GetComponent<UILabel>().text = length.ToString();
				// DelayHideTip is added once and then reused. Each new message only resets its
				// delay to the new voice length.
				if(chatTipsVriSuf[site].GetComponent<DelayHideTip>() == null){
					chatTipsVriSuf[site].gameObject.AddComponent<DelayHideTip>();
				}
				chatTipsVriSuf[site].GetComponent<DelayHideTip>().delaytime = length;
				chatTipsVriSuf[site].gameObject.SetActive(true);
			}
		}

		//FriendTable模式显示用户信息
		public override void Prog_SetUsername(RALREVANDeskInfo dinfo)
		{
            // A negative seat means the player has no place at this table, so nothing is changed.
            if (dinfo.NsiteVriSuf >= 0)
            {
                UILabel name = this._usernameVriSuf[dinfo.NsiteVriSuf].transform.Find("name").GetComponent<UILabel>() as UILabel;
                // An empty user name is treated as an empty seat. The avatar and uid are hidden
                // and the name is cleared.
                if (!string.IsNullOrEmpty(dinfo.UsernameVriSuf))
                {
                    string url = dinfo.UserimageVriSuf;
                    PureSingleton<RALREVANUtilityTools>.Instance.LoadHeadImg(url, _usernameVriSuf[dinfo.NsiteVriSuf].transform.Find("wxImg").gameObject, IMGSIZE.Small);

                    // The "Sprite" under wxImg is shown only on the seat that FriendTable reports
                    // as the room owner.
                    if (FriendTable.GetRoomOwnerSite() == dinfo.NsiteVriSuf)
                    {
                        _usernameVriSuf[dinfo.NsiteVriSuf].transform.Find("wxImg/Sprite").gameObject.SetActive(true);
                    }
                    else
                    {
                        _usernameVriSuf[dinfo.NsiteVriSuf].transform.Find("wxImg/Sprite").gameObject.SetActive(false);
                    }
                    this._usernameVriSuf[dinfo.NsiteVriSuf].transform.Find("wxImg").gameObject.SetActive(true);

                    name.gameObject.SetActive(!string.IsNullOrEmpty(dinfo.UsernameVriSuf));
                    name.text = dinfo.UsernameVriSuf;

                    string leftstr = name.text;
                    string newstr = string.Empty;
                    // Wrap returns false when the name does not fit the label height. The fitted
                    // text then loses its last two characters and gets "..." added. For example, a
                    // fitted "ABCDEF" becomes "ABCD...". This needs at least two characters in
                    // newstr, or Substring throws.
                    bool fits = name.Wrap(leftstr, out newstr, name.height);
                    if (!fits)
                    {
                        newstr = newstr.Substring(0, newstr.Length - 2);
                        newstr += "...";
                    }
                    name.text=newstr;
                    // While a name is shown, the score (uid) label is hidden until
                    // Prog_ShowFtableScore shows it again.
                    this._usernameVriSuf[dinfo.NsiteVriSuf].transform.Find("uid").gameObject.SetActive(false);
                }
                else
                {
                    this._usernameVriSuf[dinfo.NsiteVriSuf].transform.Find("wxImg").gameObject.SetActive(false);
                    this._usernameVriSuf[dinfo.NsiteVriSuf].transform.Find("uid").gameObject.SetActive(false);
                    name.text = string.Empty;
                }
                this.SetChatIcon(dinfo);
            }      
		}

		private void SetChatIcon(RALREVANDeskInfo dinfo)
		{

		}


		public override void Prog_SetBtnInstertingActive(bool active)
		{
			
		}


		public void Prog_ShowFriendRoomId()
		{
			// The labels are only updated when the view exists. The settlement check below runs
			// either way.
			if (_view != null)
			{
				this.baseParentVriSuf.Find("Object/Label").GetComponent<UILabel>().text = FriendTable.GetCurFriendTableId();
			
				this._ftableJushuVriSuf.transform.Find("difen").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("310020");
				this._ftableJushuVriSuf.transform.Find("difennum").GetComponent<UILabel>().text =  SSWYUnitConvert.GetFloatString( FriendTable.GetCurDifen().ToString() );

			}
			FriendEndScore endScore = FriendTable.GetFriendEndScore ();
			int gameState = FriendTable.GetFriendGameState ();
            // The total-settlement panel is closed only when no end score exists and the game
            // state is 1 or lower.
            if (endScore == null && gameState <= (int)PririRex.FriendTable_Step_Type.FINISH)
            {
				GameFacade.Instance.SendNotification("DdzFriendTableMediatorclosetotalsettlement");
            }
		}

		//设置防作弊父节点和额外参数
		private void Prog_SetGpsWarningParnent()
		{
            GPS_proxy proxy = GameFacade.Instance.RetrieveProxy("GPS_proxy") as GPS_proxy;
			//此函数只在朋友桌调用 零时写死
			if (proxy != null) {
				// The parameter strings are passed to GPS_proxy as they are, one per warning node:
				// "2,1" goes with the left-top anchor and "1,0" with the right-top anchor.
				string para = "2,1";
				proxy.SetParent (_anchorltVriSuf.Find ("GPSAlert").gameObject, para);
				para = "1,0";
				proxy.SetParent (_anchorrtVriSuf.Find ("GPSAlert").gameObject, para);
				// The config check runs only after both warning parents are registered.
				proxy.Check_Gps_config ();
			}
		}

		public override void Prog_SetPokerNum(RALREVANDeskInfo dinfo)
		{
			// A negative seat is ignored. Its value is used directly as an index into the
			// two-entry _pokernumVriSuf array.
			if (dinfo.NsiteVriSuf < 0)
				return;
			// A card count of -1 clears and hides the counter. Any other value, including 0, is
			// shown.
			if (dinfo.PokernumVriSuf == -1) {
				this._pokernumVriSuf [dinfo.NsiteVriSuf].text = string.Empty;
				this._pokernumVriSuf[dinfo.NsiteVriSuf].transform.parent.gameObject.SetActive (false);
			} else {

				this._pokernumVriSuf [dinfo.NsiteVriSuf].text = dinfo.PokernumVriSuf.ToString ();
				this._pokernumVriSuf[dinfo.NsiteVriSuf].transform.parent.gameObject.SetActive (true);
			}
		}
    }
}
