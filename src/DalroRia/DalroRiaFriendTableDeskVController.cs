/*
 * Builds and drives the three-seat friend-room card table view. InitUI binds each seat's nodes
 * under the corner anchors of threePeopleFTable into the inherited per-seat arrays, hides most
 * per-match widgets, and hooks head presses, GPS alert parents and the hero-change script. The
 * other overrides index those arrays by seat number, so InitUI has to run before they do. Later
 * game events fill the view: SetUsername and ShowFtableScore share each seat's "uid" label,
 * SetPokerNum updates the two card-count labels, ShowPlayerChattips shows voice-tip timers, and
 * SetFtableJuShu and ShowFriendRoomId refresh the round counter, base score and room id.
 */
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
    /// InitUI follows this order.
    /// </summary>
    public class DalroRiaFriendTableDeskVController : DalroRiaDeskVController
    {
		private Transform chatTips0;
		private Transform chatTips1;
		private Transform chatTips2;
		private Transform[] chatTips;
		/// <summary>
		/// Set in InitUI from whatever texture seat 1's wxImg holds at that moment, before
		/// SetUsername loads any head image into it.
		/// </summary>
		private Texture                _mWxHeadDeauflt;

        public DalroRiaFriendTableDeskVController(BririBex.SSWYUIAsset asset)
            : base(asset)
        {
			// Three voice-tip holders, one per seat, indexed by the same seat number that
			// ShowPlayerChattips gets back from the game table.
			chatTips = new Transform[3];
        }

		protected override void Prog_InitView()
		{
			base.Prog_InitView();
		}

		public override void InitUI()
		{
			// This must be set first, because every Find below resolves through baseParent.
			baseParent = threePeopleFTable;

			this._anchorlb = this.baseParent.transform.Find("anchorlb");
			this._anchorrt = this.baseParent.transform.Find("anchorrt");
			this._anchorlt = this.baseParent.transform.Find("anchorlt");
			this._anchorrb = this.baseParent.transform.Find("anchorrb");
			this._anchorcenter = this.baseParent.transform.Find ("anchorCenter");
			
			// The plain "anchorlb" node stays hidden. The "anchorlbpc" node becomes the
			// bottom-left anchor, and all later bottom-left lookups go through
			// _anchorleftbottom.
			this._anchorlb.gameObject.SetActive(false);

			this.anchorlbPc = this.baseParent.transform.Find("anchorlbpc");
			this.anchorlbPc.gameObject.SetActive(false);
			
			this._anchorleftbottom = this.anchorlbPc;
			this.anchorlbPc.gameObject.SetActive(true);
			//金色底框
			this._anchorleftbottom.Find("pangxie/icon").GetComponent<UITexture>().mainTexture = RALREVANTextureResManager.Instance.GetCurTextureByName ("common_01");

			// Only the bottom-left seat comes from _anchorleftbottom, which is the "anchorlbpc"
			// node. Seats 1 and 2 read the right-top and left-top anchors directly, and the same
			// pattern repeats for every per-seat array below.
			this._man[0] = _anchorleftbottom.Find("chair/man").gameObject;
			this._man[1] = this._anchorrt.Find("chair/man").gameObject;
			this._man[2] = this._anchorlt.Find("chair/man").gameObject;

			this._chair[0] =  this._anchorleftbottom.Find("chair").transform;
			this._chair[1] =  this._anchorrt.Find("chair").transform;
			this._chair[2] =  this._anchorlt.Find("chair").transform;

			this._head[0] = this._anchorleftbottom.Find("chair/man/headobj/head").gameObject;
			this._head[1] = this._anchorrt.Find("chair/man/headobj/head").gameObject;
			this._head[2] = this._anchorlt.Find("chair/man/headobj/head").gameObject;
			
			this._headAnimitation[0] = this._anchorleftbottom.Find("chair/man/headobj").gameObject;
			this._headAnimitation[1] = this._anchorrt.Find("chair/man/headobj").gameObject;
			this._headAnimitation[2] = this._anchorlt.Find("chair/man/headobj").gameObject;
            // The head Animator is switched off before SSWYHeadAnimation is added, so the two
            // do not both drive the head.
            foreach (var item in _head)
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

				// Each head gets its own SSWYHeadAnimation, initialised with its seat index, its
				// head object and that seat's three-value array.
				SSWYHeadAnimation anim = _head[i].AddComponent<SSWYHeadAnimation>();
				object[] parmAs =new object[] {p0,p1,p2};
				anim.Init(i,_head[i],(float[])parmAs[i]);
			}

			// Only the local player's model (seat 0) starts visible. The models for seats 1 and 2
			// stay hidden here.
			for (int i = 0; i < _man.Length; i++)
			{
				if (i == 0)
				{
					_man[i].SetActive(true);
				}
				else
				{
					_man[i].SetActive(false);
				}
			}

			// 手上拿的牌的区域
			manArm[0] = this._anchorleftbottom.Find("chair/man/ddz").gameObject;
			manArm[1] = this._anchorrt.Find("chair/man/ddz").gameObject;
			manArm[2] = this._anchorlt.Find("chair/man/ddz").gameObject;
			
			// All three seats use the same bone path under their "ddz" node, so each rig must keep
			// this exact hierarchy, or Find returns null and .gameObject throws.
			lefthandcard[0] = manArm[0].transform.Find ("Dummy01/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Neck/Bip01 L Clavicle/Bip01 L UpperArm/Bip01 L Forearm/Bip01 L Hand/Plane01/").gameObject;
			lefthandcard[1] = manArm[1].transform.Find ("Dummy01/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Neck/Bip01 L Clavicle/Bip01 L UpperArm/Bip01 L Forearm/Bip01 L Hand/Plane01/").gameObject;
			lefthandcard[2] = manArm[2].transform.Find ("Dummy01/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Neck/Bip01 L Clavicle/Bip01 L UpperArm/Bip01 L Forearm/Bip01 L Hand/Plane01/").gameObject;
			
			this._dizhuIcon[0] = this._anchorleftbottom.Find("dizhupan/dizhu").gameObject;
			this._dizhuIcon[1] = this._anchorrt.Find("dizhupan/dizhu").gameObject;
			this._dizhuIcon[2] = this._anchorlt.Find("dizhupan/dizhu").gameObject;
			foreach (GameObject dizhuIcon in this._dizhuIcon)
			{
				dizhuIcon.SetActive(false);
			}
			
			this._chuaiIcon[0] = this._anchorleftbottom.Find("chuai").gameObject;
			this._chuaiIcon[1] = this._anchorrt.Find("chuai").gameObject;
			this._chuaiIcon[2] = this._anchorlt.Find("chuai").gameObject;
			foreach (GameObject chuaiIcon in this._chuaiIcon)
			{
				chuaiIcon.SetActive(false);
			}
		
			// Only two card-count labels exist. Index 0 is under the right-top anchor and index 1
			// is under the left-top anchor, and the local seat has none. Each label is cleared and
			// its parent hidden until SetPokerNum reports a count.
			this._pokernum[0] = this._anchorrt.Find ("pokernum/Label").GetComponent<UILabel> ();
			this._pokernum[1] = this._anchorlt.Find ("pokernum/Label").GetComponent<UILabel> ();
			foreach (UILabel pokernum in this._pokernum) {
				pokernum.text = string.Empty;
				pokernum.transform.parent.gameObject.SetActive (false);
			}


			this._zuodian[0] = this._anchorleftbottom.Find("chair").gameObject;
			this._zuodian[1] = this._anchorrt.Find("chair").gameObject;
			this._zuodian[2] = this._anchorlt.Find("chair").gameObject;


			this._stone[0] = this._anchorleftbottom.Find("chair/stone").gameObject;
			this._stone[1] = this._anchorrt.Find("chair/stone").gameObject;
			this._stone[2] = this._anchorlt.Find("chair/stone").gameObject;
			foreach (GameObject stone in this._stone)
			{
				stone.SetActive(false);
			}




		    this._anchorleftbottom.Find("tips/crab").GetComponent<UITexture>().mainTexture =  RALREVANTextureResManager.Instance.GetCurTextureByName ("common_01");
			//tips字段
			this._tipsMymoneyInfo = this._anchorleftbottom.Find ("tips").gameObject;
			this._tipsMymoneyInfo.SetActive (false);
			//冠亚军后的冠亚军信息
			this._champininfo = this._anchorleftbottom.Find ("champininfo").gameObject;
			this._champininfo.SetActive (false);

		    this._myGold = this._anchorleftbottom.Find ("gold/Label").gameObject;
		    this._myGold.transform.parent.gameObject.SetActive(false);
		    this._mypangxie = this._anchorleftbottom.Find ("pangxie/Label").gameObject;
		    this._mypangxie.transform.parent.gameObject.SetActive(false);
			this._myHead = this._anchorleftbottom.Find("chair/man/headobj/head").gameObject;
			this._btnInterting = this._anchorleftbottom.Find("btninsterting").gameObject;
			this._btnInterting.SetActive(false);

		    this._shine = this.common.Find("shineAnimition").gameObject;
			this._myShine = this._anchorleftbottom.Find("myshine").gameObject;
			this._myShine.SetActive(false);
			// One shine parent per seat, in seat order. It is the chair's "shine" child, not the
			// shared "shineAnimition" object taken from common.
			this._shinePatent[0] = this._anchorleftbottom.Find("chair/shine");
			this._shinePatent[1] = this._anchorrt.Find("chair/shine");
			this._shinePatent[2] = this._anchorlt.Find("chair/shine");

			this._changeEffect = this.common.Find("change_effect").gameObject;
			this._chuaiAnmition = this.common.Find("chuaiAnim").gameObject;
			this._chuaiAnmition.SetActive(false);

			// Warning-light nodes exist only for the two other seats: index 0 is right-top and
			// index 1 is left-top.
			this._baojingdeng[0] = this._anchorrt.Find("jingdeng/jingao").gameObject;
			this._baojingdeng[1] = this._anchorlt.Find("jingdeng/jingao").gameObject;


			this._view.GetComponent<UIPanel>().enabled = false;
			this._view.GetComponent<UIPanel>().enabled = true;

			// The round-progress panel under the right-bottom anchor stays hidden until
			// SetFtableJuShu activates it.
			this._ftableJushu = _anchorrb.Find("totalprogress").gameObject;
			this._ftableJushu.SetActive(false);
			
			this.chuaiPosi0 = this._anchorleftbottom.Find ("chair/chuaiPosi");
			this.chuaiPosi1 = this._anchorrt.Find ("chair/chuaiPosi");
			this.chuaiPosi2 = this._anchorlt.Find ("chair/chuaiPosi");
			this.chuaiTrans[0] = this.chuaiPosi0;
			this.chuaiTrans[1] = this.chuaiPosi1;
			this.chuaiTrans[2] = this.chuaiPosi2;

			this._btnInterting.SetActive(false);

			this._username[0] = this._anchorleftbottom.Find ("userinfo").gameObject;
			this._username[1] = this._anchorrt.Find ("userinfo").gameObject;
			this._username[2] = this._anchorlt.Find ("userinfo").gameObject;
            // Seat 1's texture is read here, before the loop below hides the wxImg of seats 1 and
            // 2.
            _mWxHeadDeauflt = _username[1].transform.Find("wxImg").GetComponent<UITexture>().mainTexture;


			// Every seat starts with empty, hidden name and uid labels. Only seats 1 and 2 get
			// their wxImg hidden, and seat 0's wxImg is left as it was.
			for (int i = 0; i < this._username.Length; i++)
			{
				GameObject username = this._username[i];
				username.transform.Find("name").GetComponent<UILabel>().text = string.Empty;
				username.transform.Find("name").gameObject.SetActive(false);
				username.transform.Find("uid").GetComponent<UILabel>().text = string.Empty;
				username.transform.Find("uid").gameObject.SetActive(false);
				if (i > 0)
					username.transform.Find("wxImg").gameObject.SetActive(false);

			}





            _myGold.transform.parent.gameObject.SetActive(false);
            _mypangxie.transform.parent.gameObject.SetActive(false);
			
			this._anchorrb.Find("scenelevel").GetComponent<UILabel>().text = "斗地主";

			//// 玩家头像按下提示
			UIEventListener.Get(_head[1]).onPress += OnPressUserHead1;
			UIEventListener.Get(_head[2]).onPress += OnPressUserHead2;

            UIEventListener.Get(_username[1].transform.Find("wxImg/bg").gameObject).onPress += OnPressUserHead1;
            UIEventListener.Get(_username[2].transform.Find("wxImg/bg").gameObject).onPress += OnPressUserHead2;

            //道出牌位置
			 playerPropPos0 = this._anchorleftbottom.Find("chair/playerPropPos0");
			 playerPropPos1 = this._anchorrt.Find("chair/man/playerPropPos1");
			 playerPropPos2 = this._anchorlt.Find("chair/man/playerPropPos2");

			 //别人出牌位置
			 playercardpos0 = this._anchorleftbottom.Find("playercardpos0");
			 playercardpos1 = this._anchorrt.Find("playercardpos1");
			 playercardpos2 = this._anchorlt.Find("playercardpos2");

			 chatTips0 = this._anchorleftbottom.Find("chattips");
			 chatTips1 = this._anchorrt.Find("chattips");
			 chatTips2 = this._anchorlt.Find("chattips");

			chatTips[0] = chatTips0;
			chatTips[1] = chatTips1;
			chatTips[2] = chatTips2;

			foreach (var item in chatTips) {
				item.gameObject.SetActive(false);
			}
			// The base-score caption is a text-table entry, and its value is formatted by
			// SSWYUnitConvert from the friend-room base score.
			_ftableJushu.transform.Find("difen").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("310020");
			_ftableJushu.transform.Find("difennum").GetComponent<UILabel>().text = SSWYUnitConvert.GetFloatString( RALREVANGamePController.GetCurDiFenByFriend());
			baseParent.Find("Object/Label").GetComponent<UILabel>().text = FriendTable.GetCurFriendTableId();


            // The shared warning effect under common is a template. It stays hidden here, and
            // copies are parented under each card-count node.
            lastCardBaojing = common.Find("shengyupaishu_effect").gameObject;
            lastCardBaojing.gameObject.SetActive(false);
            // The "last" check stops a second warning-effect copy from being added under a
            // card-count node when InitUI runs again.
            if (_pokernum[0].transform.parent.Find("last") == null)
            {
                var item0 = NGUITools.AddChild(_pokernum[0].transform.parent.gameObject, lastCardBaojing);
                item0.name = "last";
            }
            if (_pokernum[1].transform.parent.Find("last") == null)
            {
                var item0 = NGUITools.AddChild(_pokernum[1].transform.parent.gameObject, lastCardBaojing);
                item0.name = "last";
            }
            baseParent.gameObject.SetActive(true);
           if (DalroRiaChangeHeroScript.Instance != null)
            {
                // The hero-change script gets a reference to this view only if its singleton
                // already exists. Otherwise the step is skipped without error.
                DalroRiaChangeHeroScript.Instance.Set(this);
            }
           // The GPS warning nodes are found under _anchorlt and _anchorrt, so this
           // must run after those anchors are assigned.
           SetGpsWarningParnent();
        }

		/// <summary>
		/// NGUI raises onPress on both press and release. The pressed flag is not checked, so
		/// onPressFTableHead(1) runs for each.
		/// </summary>
		private void OnPressUserHead1(GameObject go,bool pressed)
		{
			onPressFTableHead(1);
		}
		private void OnPressUserHead2(GameObject go, bool pressed)
		{
			onPressFTableHead(2);
		}

		/// <summary>
		/// The uid label is reused to show each seat's running score. An empty seat (null site)
		/// gets an empty label, but the label is still activated.
		/// </summary>
		public override void ShowFtableScore()
		{
			for (int i = 0; i < 3; i++) {
				TableSite site = FriendTable.GetTableSiteByDSite(i);
				_username[i].transform.Find("uid").gameObject.SetActive(true);
				if (site != null) {
					string sign = "+";
					// Only a positive amount gets a "+" prefix. For example, 12.5 gives "+"
					// followed by the formatted 12.5, while zero or a negative amount gets no
					// prefix.
					if (site.getCurMoney() > 0) {
						sign = "+";
					}
					else {
						sign =  string.Empty;
					}
					this._username[i].transform.Find ("uid").GetComponent<UILabel> ().text = sign +  SSWYUnitConvert.GetFloatString(site.getCurMoney());
				} else {
					this._username[i].transform.Find ("uid").GetComponent<UILabel> ().text = string.Empty;
				}
			}
		}

		/// <summary>
		/// Fills the round counter as two labels. For example, round 3 of 8 gives cur "3" and total
		/// "/8".
		/// </summary>
		public override void SetFtableJuShu ()
		{
			base.SetFtableJuShu ();
			this._ftableJushu.SetActive(true);
			_ftableJushu.transform.Find ("Label").GetComponent<UILabel> ().text = RALREVANTextManager.Instance.GetByID("310006");
			this._ftableJushu.transform.Find ("cur").GetComponent<UILabel> ().text = FriendTable.GetGameCount ().ToString ();
			this._ftableJushu.transform.Find ("total").GetComponent<UILabel> ().text = "/" + FriendTable.GetMaxGameCount ().ToString ();
		} 

		public override void ShowPlayerChattips(ChatInfo info)
		{
			// The sender's uid is mapped to a display seat through the current game table, and -1
			// means the uid is not seated, so nothing is shown.
			int uid = Convert.ToInt32 (info.uid);
			int length = info.length;
			GameTable gameTable = TableMessageEvent.m_gameTable;
			int site = gameTable.getUserDSiteByUID (uid);
			if (site != - 1) {
				chatTips[site].Find("time").gameObject.SetActive(true);
				chatTips[site].Find("time").GetComponent<UILabel>().text = length.ToString();
				// DelayHideTip is added only the first time a seat gets a tip. Later messages
				// reuse it and overwrite delaytime.
				if(chatTips[site].GetComponent<DelayHideTip>() == null){
					chatTips[site].gameObject.AddComponent<DelayHideTip>();
				}
				// The message length serves as both the displayed number and the hide delay. A
				// length of 5 shows "5" and sets delaytime to 5.
				chatTips[site].GetComponent<DelayHideTip>().delaytime = length;
				chatTips[site].gameObject.SetActive(true);
			}
		}

		//FriendTable模式显示用户信息
		public override void SetUsername(RALREVANDeskInfo dinfo)
		{
            // A negative seat is skipped entirely, including SetChatIcon. Otherwise Nsite indexes
            // the three-entry _username array directly.
            if (dinfo.Nsite >= 0)
            {
                UILabel name = this._username[dinfo.Nsite].transform.Find("name").GetComponent<UILabel>() as UILabel;
                if (!string.IsNullOrEmpty(dinfo.Username))
                {
                    string url = dinfo.Userimage;
                    // The head image loads from the URL into this seat's wxImg at small size,
                    // whatever the URL holds. Only the username is checked before this call.
                    PureSingleton<RALREVANUtilityTools>.Instance.LoadHeadImg(url, _username[dinfo.Nsite].transform.Find("wxImg").gameObject, IMGSIZE.Small);

                    // The wxImg "Sprite" child is shown only on the seat that FriendTable reports
                    // as the room owner.
                    if (FriendTable.GetRoomOwnerSite() == dinfo.Nsite)
                    {
                        _username[dinfo.Nsite].transform.Find("wxImg/Sprite").gameObject.SetActive(true);
                    }
                    else
                    {
                        _username[dinfo.Nsite].transform.Find("wxImg/Sprite").gameObject.SetActive(false);
                    }
                    this._username[dinfo.Nsite].transform.Find("wxImg").gameObject.SetActive(true);

                    name.gameObject.SetActive(!string.IsNullOrEmpty(dinfo.Username));
                    name.text = dinfo.Username;

                    string leftstr = name.text;
                    string newstr = string.Empty;
                    // Wrap fits the name into the label's height. If it does not fit, the wrapped
                    // text loses its last two characters and gets "...", so "PlayerNam" becomes
                    // "PlayerN...".
                    bool fits = name.Wrap(leftstr, out newstr, name.height);
                    if (!fits)
                    {
                        newstr = newstr.Substring(0, newstr.Length - 2);
                        newstr += "...";
                    }
                    name.text=newstr;
                    // While a name is shown, the score (uid) label is hidden until
                    // ShowFtableScore shows it again.
                    this._username[dinfo.Nsite].transform.Find("uid").gameObject.SetActive(false);
                }
                else
                {
                    // A seat with no username gets its head image and score hidden and its name
                    // text cleared, but the name label itself keeps its active state.
                    this._username[dinfo.Nsite].transform.Find("wxImg").gameObject.SetActive(false);
                    this._username[dinfo.Nsite].transform.Find("uid").gameObject.SetActive(false);
                    name.text = string.Empty;
                }
                this.SetChatIcon(dinfo);
            }      
		}

		private void SetChatIcon(RALREVANDeskInfo dinfo)
		{

		}


		public override void SetBtnInstertingActive(bool active)
		{
			
		}


		public void ShowFriendRoomId()
		{
			// The room id and base-score labels refresh only once _view exists. The settlement
			// check below runs either way.
			if (_view != null)
			{
				this.baseParent.Find("Object/Label").GetComponent<UILabel>().text = FriendTable.GetCurFriendTableId();
			
				this._ftableJushu.transform.Find("difen").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("310020");
				// The base score comes from FriendTable.GetCurDifen here, while InitUI takes it
				// from RALREVANGamePController.GetCurDiFenByFriend.
				this._ftableJushu.transform.Find("difennum").GetComponent<UILabel>().text =  SSWYUnitConvert.GetFloatString( FriendTable.GetCurDifen().ToString() );

			}
			FriendEndScore endScore = FriendTable.GetFriendEndScore ();
			int gameState = FriendTable.GetFriendGameState ();
            // The total-settlement close notification goes out only when there is no end score yet
            // and the game state is at most FINISH in the step enum.
            if (endScore == null && gameState <= (int)PririRex.FriendTable_Step_Type.FINISH)
            {
				GameFacade.Instance.SendNotification("DdzFriendTableMediatorclosetotalsettlement");
            }
		}

		//设置防作弊父节点和额外参数
		private void SetGpsWarningParnent()
		{
            // The proxy is looked up by name. If it is not registered, no GPS alert parents are
            // set and no config check runs.
            GPS_proxy proxy = GameFacade.Instance.RetrieveProxy("GPS_proxy") as GPS_proxy;
			//此函数只在朋友桌调用 零时写死
			if (proxy != null) {
				string para = "2,1";
				// Each GPSAlert node is paired with its own parameter string. Check_Gps_config is
				// called only after both parents are registered.
				proxy.SetParent (_anchorlt.Find ("GPSAlert").gameObject, para);
				para = "1,0";
				proxy.SetParent (_anchorrt.Find ("GPSAlert").gameObject, para);
				proxy.Check_Gps_config ();
			}
		}

		public override void SetPokerNum(RALREVANDeskInfo dinfo)
		{
			// A negative seat is ignored. Its value is used directly as an index into the
			// two-entry _pokernum array.
			if (dinfo.Nsite < 0)
				return;
			// A count of -1 clears and hides the label. Any other value is shown as-is, so 0
			// displays "0" and stays visible.
			if (dinfo.Pokernum == -1) {
				this._pokernum [dinfo.Nsite].text = string.Empty;
				this._pokernum[dinfo.Nsite].transform.parent.gameObject.SetActive (false);
			} else {

				this._pokernum [dinfo.Nsite].text = dinfo.Pokernum.ToString ();
				this._pokernum[dinfo.Nsite].transform.parent.gameObject.SetActive (true);
			}
		}
    }
}
