/*
 * Builds and shows the end-of-series settlement panel for a friend table. InitUI finds the
 * "totalSettment" panel, its template row and its three buttons, hides the panel, and routes each
 * button press to onPressfTableButtons by the button's GameObject name. ShowfTableEndSettleMent
 * reads the final scores from FriendTable, picks a grid by game type and clones one row per seat
 * from the template. It then fills in the header labels, shows the panel, closes the table
 * connection and sends "openluckybox". ShareSettleMent switches the panel to its share layout
 * before handing the sdk to initShareFinish, and ShareButtonInit switches it back; InitUI must run
 * before any of these because they use the transforms it finds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElteNo.CBase;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using BririBex;
using TordaTia;
using UnityEngine;

namespace DalroRia
{
	public class DalroRiaFriendTableBaseVController : RALREVANViewLocalBase
	{
        public GameObject _item;
        public GameObject btnBack;
        public GameObject btnShare;
        public GameObject btnSavePhoto;
        public Transform _sviewpar;
		public Action onPressExitRunningAccount;
		public List<GameObject> itemView;
		public Action<string> onPressfTableButtons;
		public Action<global::BririBex.Sdk> initShareFinish;
		/// <summary>
		/// Starts itemView as an empty list; ClearItemView destroys and empties whatever
		/// GameObjects are later added to it.
		/// </summary>
		public DalroRiaFriendTableBaseVController(SSWYUIAsset asset) : base(asset){ this.itemView=new List<GameObject>(); }
		public Transform threePeople;
		public Transform fivePeople;
		public Transform baseParent;
		public Transform totalSetment;
		public Transform baseItem;
		protected override void Prog_InitView()
		{
			base.Prog_InitView ();
			InitUI ();
		}
		protected virtual void InitUI()
		{
			baseParent = threePeople;
			// Each Find result is dereferenced right away, so a missing path in the UI asset
			// throws here; the panel stays hidden until ShowfTableEndSettleMent.
			totalSetment = _view.transform.Find ("totalSettment");
			totalSetment.gameObject.SetActive (false);
			baseItem = totalSetment.Find ("baseitem");
			btnBack = totalSetment.transform.Find ("buttons/btnback").gameObject;
			btnShare = totalSetment.transform.Find ("buttons/btnshare").gameObject;
            btnSavePhoto = totalSetment.transform.Find("buttons/btnSaveToPhoto").gameObject;
            btnSavePhoto.gameObject.SetActive(false);
			// ShareButtonInit touches all three buttons and totalSetment, so it must come after
			// they are found.
			ShareButtonInit ();
			EffectButtonEvent.Get (btnBack).SetTarget (btnBack, btnBack);
			// Each button registers OnPressfTableButtons with its own GameObject, so the listener
			// tells them apart by name: "btnback", "btnshare" or "btnSaveToPhoto".
			EffectButtonEvent.Get(btnBack).SetPlayTweenFinishCallBackWithObj(OnPressfTableButtons);
			EffectButtonEvent.Get (btnShare).SetTarget (btnShare, btnShare);
			EffectButtonEvent.Get(btnShare).SetPlayTweenFinishCallBackWithObj(OnPressfTableButtons);
            EffectButtonEvent.Get(btnSavePhoto).SetTarget(btnSavePhoto, btnSavePhoto);
            EffectButtonEvent.Get(btnSavePhoto).SetPlayTweenFinishCallBackWithObj(OnPressfTableButtons);
		}
		void OnPressfTableButtons(GameObject go)
		{
            // With no subscriber the press is ignored.
            if (onPressfTableButtons != null)
            {
                onPressfTableButtons(go.name);
            }
		}
		public virtual void ClearItemView()
		{
			// Does nothing for an empty list; otherwise destroys every item immediately and then
			// empties the list.
			if (this.itemView!=null && this.itemView.Count > 0)
			{
				foreach (GameObject item in itemView)
				{
					GameObject.DestroyImmediate (item);
				}
				itemView.Clear ();
			}
		}
		public virtual void ShowfTableEndSettleMent()
		{
			// Shows nothing without end scores, or while the game state is at or before FINISH; a
			// state equal to FINISH still returns.
			var cls = FriendTable.GetFriendEndScore();
			if (cls == null)
				return;
			if (FriendTable.GetFriendGameState() <= (int)PririRex.FriendTable_Step_Type.FINISH)
				return;
			var threePeopleGO = totalSetment.Find ("Panel_infolist/Grid_3");
			var fourPeopleGO = totalSetment.Find ("Panel_infolist/Grid_4");
			var fivePeopleGO = totalSetment.Find ("Panel_infolist/Grid_5");
			// Any game type not matched below keeps the three-seat grid Grid_3.
			Transform parent = threePeopleGO;
			GameId_Type gameIdType = GlobalVar.GetGameIdType (GlobalVar.GAME_ID);
			// DDZ_JINGDIAN and DDZ_JINGDIAN_QUART use Grid_3, DDZ_WUREN uses Grid_4 and DDZ_SIT
			// uses Grid_5.
			switch (gameIdType) {
			case GameId_Type.DDZ_JINGDIAN:
			case GameId_Type.DDZ_JINGDIAN_QUART:
				{
					parent = threePeopleGO;
					break;
				}
			case GameId_Type.DDZ_WUREN:
				{
					parent = fourPeopleGO;
					break;
				}
			case GameId_Type.DDZ_SIT:
				{
					parent = fivePeopleGO;
					break;
				}
			}
			parent.gameObject.SetActive (true);
			// At most one title sprite is active, and only for these four types.
			totalSetment.Find ("titlebg/SpriteJzd_3").gameObject.SetActive (gameIdType == GameId_Type.DDZ_JINGDIAN);
			totalSetment.Find ("titlebg/SpriteDdz").gameObject.SetActive (gameIdType == GameId_Type.DDZ_JINGDIAN_QUART);
			totalSetment.Find ("titlebg/SpriteJzd_5").gameObject.SetActive (gameIdType == GameId_Type.DDZ_SIT);
			totalSetment.Find ("titlebg/SpriteJzd_4").gameObject.SetActive (gameIdType == GameId_Type.DDZ_WUREN);
			totalSetment.Find ("logo").GetComponent<UITexture> ().mainTexture = RALREVANTextureResManager.Instance.GetCurTextureByName ("jiesuan-logo");
			totalSetment.Find ("logo").GetComponent<UITexture> ().MakePixelPerfect ();
			// The logo is loaded and sized but hidden; ShareSettleMent shows it.
			totalSetment.Find ("logo").gameObject.SetActive (false);
			if (parent.childCount > 0) {
				// Rows from an earlier call are removed so a repeated call does not stack rows.
				NGUITools.DestroyChildren (parent);
			}
			int award_type = cls.award_type;
			int award_obj = cls.award_obj;
			// One row per score entry, named by its index. user_image, user_name, last_ranking,
			// cost_diamond, award_value, cost_reddiamond and a non-null proxy_code are read at the
			// same index, so each must be at least as long as score.
			for (int i = 0; i<cls.score.Length; i++) {
				GameObject gameObject = NGUITools.AddChild (parent.gameObject, baseItem.gameObject);
				gameObject.name = i.ToString ();
				int num = Convert.ToInt32 (cls.score [i]);
				// The integer only picks styling, and zero counts as a win. For example, 0 shows
				// bg_1, "win" and "score/win".
				bool active = num < 0;
				gameObject.transform.Find ("bg_0").gameObject.SetActive (active);
				gameObject.transform.Find ("bg_1").gameObject.SetActive (!active);
				// The owner marker is shown only on the row whose index equals the room owner's
				// seat.
				gameObject.transform.Find ("fangzhu").gameObject.SetActive (FriendTable.GetRoomOwnerSite () == i);
				gameObject.transform.Find ("headbg/bg").gameObject.SetActive (true);
				PureSingleton<RALREVANUtilityTools>.Instance.LoadHeadImg (cls.user_image [i], gameObject.transform.Find ("headbg/Texture").gameObject, IMGSIZE.Small);
				gameObject.transform.Find ("lose").gameObject.SetActive (num < 0);
				gameObject.transform.Find ("win").gameObject.SetActive (num >= 0);
                string winOrLose = num < 0 ? "lose/" : "win/";
				gameObject.transform.Find (winOrLose+"name").GetComponent<UILabel> ().text = cls.user_name [i];
				TableSite tableSiteByDSite = FriendTable.GetTableSiteByDSite (i);
				// The ID line is shown only when the seat has a player.
				if (tableSiteByDSite != null && tableSiteByDSite.m_player != null)
				{
					gameObject.transform.Find (winOrLose + "uid").gameObject.SetActive (true);
                    gameObject.transform.Find(winOrLose + "uid").GetComponent<UILabel>().text = "ID:" + tableSiteByDSite.m_player.iUserID;
				}
				else
				{
					gameObject.transform.Find (winOrLose+"uid").gameObject.SetActive (false);
				}
				gameObject.transform.Find ("score/lose").gameObject.SetActive (num < 0);
				gameObject.transform.Find ("score/win").gameObject.SetActive (num >= 0);
				// Positive scores get a "+" prefix, negative ones keep their own minus sign, and
				// zero is shown plainly under the win label.
				if (num > 0) {
					gameObject.transform.Find ("score/win").GetComponent<UILabel> ().text = "+" + SSWYUnitConvert.GetFloatString (cls.score [i]);
				} else {
					if (num < 0) {
						gameObject.transform.Find ("score/lose").GetComponent<UILabel> ().text = SSWYUnitConvert.GetFloatString (cls.score [i]);
					} else {
						gameObject.transform.Find ("score/win").GetComponent<UILabel> ().text = SSWYUnitConvert.GetFloatString (cls.score [i]);
					}
				}
				bool active2 = cls.last_ranking [i] == 1;
				gameObject.transform.Find ("bigWinner").gameObject.SetActive (active2);
				int num2 = cls.cost_diamond [i];
				int num3 = cls.award_value [i];
				int num4 = cls.cost_reddiamond [i];
				string spriteName = "钻石";
				// The cost label shows the sum of both costs, and the red icon is used only when
				// the normal cost is zero. For example, 0 and 3 give "red_diamond_s" and "-3"; 2
				// and 3 give "钻石" and "-5".
				int num5 = num2 + num4;
				if (num2 == 0 && num4 != 0) {
					spriteName = "red_diamond_s";
				}
				gameObject.transform.Find ("cost/bg1/icon").GetComponent<UISprite> ().spriteName = spriteName;
				gameObject.transform.Find ("cost/bg1/icon").GetComponent<UISprite> ().MakePixelPerfect ();
				if (num5 != 0) {
					gameObject.transform.Find ("cost/bg1/Label1").GetComponent<UILabel> ().text = "-" + num5;
				} else {
					gameObject.transform.Find ("cost/bg1/Label1").GetComponent<UILabel> ().text = num5.ToString ();
				}
				gameObject.transform.Find ("cost/bg2/Label2").GetComponent<UILabel> ().text = "+" + num3;
				gameObject.transform.Find ("cost/bg2/iconpx").GetComponent<UITexture> ().mainTexture = RALREVANTextureResManager.Instance.GetCurTextureByName ("common_09");
				// award_type 1 shows iconpx and 0 shows iconzs. award_obj 1, 2 or 4 selects
				// Award_FangZhu, Award_DaYingJia or Award_SuiJi. The award box is hidden unless
				// award_value is positive.
				gameObject.transform.Find ("cost/bg2/iconpx").gameObject.SetActive (award_type == 1);
				gameObject.transform.Find ("cost/bg2/iconzs").gameObject.SetActive (award_type == 0);
				gameObject.transform.Find ("cost/bg2/Award_FangZhu").gameObject.SetActive (award_obj == 1);
				gameObject.transform.Find ("cost/bg2/Award_DaYingJia").gameObject.SetActive (award_obj == 2);
				gameObject.transform.Find ("cost/bg2/Award_SuiJi").gameObject.SetActive (award_obj == 4);
				gameObject.transform.Find ("cost/bg2").gameObject.SetActive (num3 > 0);
				gameObject.transform.Find ("cost").gameObject.SetActive (true);
				// Both code labels start hidden, so a null or empty proxy_code shows neither.
				gameObject.transform.Find ("code").gameObject.SetActive (false);
				gameObject.transform.Find ("AgentCode").gameObject.SetActive (false);
				if (cls.proxy_code != null) {
					if (!String.IsNullOrEmpty (cls.proxy_code [i])) {
						string text = cls.proxy_code [i];
						// A code containing "s" in either case goes to AgentCode with its first
						// character dropped, so "S123" shows "123". Any other code is shown whole
						// under "code".
						if (text.ToLower ().Contains ("s")) {
							gameObject.transform.Find ("AgentCode").GetComponent<UILabel> ().text = text.Substring (1);
							gameObject.transform.Find ("AgentCode/Label").GetComponent<UILabel> ().text = RALREVANTextManager.Instance.GetByID ("350085");
							gameObject.transform.Find ("code").gameObject.SetActive (false);
							gameObject.transform.Find ("AgentCode").gameObject.SetActive (true);
						} else {
							gameObject.transform.Find ("code").GetComponent<UILabel> ().text = text;
							gameObject.transform.Find ("code/Label").GetComponent<UILabel> ().text = RALREVANTextManager.Instance.GetByID ("350053");
							gameObject.transform.Find ("code").gameObject.SetActive (true);
							gameObject.transform.Find ("AgentCode").gameObject.SetActive (false);
						}
					}
				}
				// With cost_way 0 only the owner's row shows cost bg1, and with cost_way 1 only
				// rows ranked 1 do; other values leave bg1 as cloned from the template.
				if (cls.cost_way == 0) {
					if (i == FriendTable.GetRoomOwnerSite ()) {
						gameObject.transform.Find ("cost/bg1").gameObject.SetActive (true);
					} else {
						gameObject.transform.Find ("cost/bg1").gameObject.SetActive (false);
					}
				} else {
					if (cls.cost_way == 1) {
						if (cls.last_ranking [i] == 1) {
							gameObject.transform.Find ("cost/bg1").gameObject.SetActive (true);
						} else {
							gameObject.transform.Find ("cost/bg1").gameObject.SetActive (false);
						}
					}
				}
				gameObject.SetActive (true);
			}
			// Asks the UIGrid to lay out the newly added rows.
			parent.GetComponent<UIGrid> ().repositionNow = true;
			string text2 = award_type == 0 ? "钻石" : RALREVANTextManager.Instance.GetByID ("260009");
			// For award_obj 1, 2 or 4 the label gets a matching text; other values leave it
			// unchanged, and awardinfo is hidden when award_obj is 0 or less.
			if (award_obj == 1) {
				totalSetment.transform.Find ("awardinfo/Label").GetComponent<UILabel> ().text = RALREVANTextManager.Instance.GetByID ("330011", text2.ToString ());
			} else {
				if (award_obj == 2) {
					totalSetment.transform.Find ("awardinfo/Label").GetComponent<UILabel> ().text = RALREVANTextManager.Instance.GetByID ("330010", text2.ToString ());
				} else {
					if (award_obj == 4) {
						totalSetment.transform.Find ("awardinfo/Label").GetComponent<UILabel> ().text = RALREVANTextManager.Instance.GetByID ("330012", text2.ToString ());
					}
				}
			}
			totalSetment.transform.Find ("awardinfo").gameObject.SetActive (award_obj > 0);
			totalSetment.transform.Find ("roomid").GetComponent<UILabel> ().text = RALREVANTextManager.Instance.GetByID ("310005", FriendTable.GetCurFriendTableId ());
			// Shows games played and the maximum as "count/max", followed by the base score.
			totalSetment.transform.Find ("total/Label").GetComponent<UILabel> ().text = RALREVANTextManager.Instance.GetByID ("310006") + FriendTable.GetGameCount ().ToString () + "/" + FriendTable.GetMaxGameCount () + "        底分:" + RALREVANGamePController.GetCurDiFenByFriend ();
			totalSetment.Find ("time").GetComponent<UILabel> ().text = cls.room_ex_time;
			// Restores the normal button layout in case the panel was last left in share layout.
			ShareButtonInit ();
			totalSetment.gameObject.SetActive (true);
			// The connection is closed only after the panel is shown.
			FriendTable.GameOverToCloseConnect ();
			GameFacade.Instance.SendNotification ("openluckybox", LuckyType.ToPlayEffect);
		}
		public virtual void ClosefTableEndSettleMent()
		{
			// Before the view exists there is nothing to hide.
			if (_view == null)
			{
				return;
			}
			totalSetment.gameObject.SetActive (false);
		}
		/// <summary>
		/// 结算分享
		/// </summary>
		public virtual void ShareSettleMent(Sdk sdk)
		{
            // Puts the panel in share layout (no buttons or mask, logo shown) before
            // initShareFinish receives the sdk; ShareButtonInit reverses these changes.
            btnBack.SetActive(false);
            btnShare.SetActive(false);
            btnSavePhoto.SetActive(false);
            totalSetment.Find("logo").gameObject.SetActive(true);
            totalSetment.Find("bg/mask").gameObject.SetActive(false);
            if (initShareFinish != null)
            {
                initShareFinish(sdk);
            }
		}
		//分享界面按钮设置
		public virtual void ShareButtonInit()
		{
			// Ends with back and save-photo visible, share hidden, mask on and logo off.
			btnBack.SetActive (true);
			btnShare.SetActive (false);
			totalSetment.Find ("logo").gameObject.SetActive (false);
			totalSetment.Find ("bg/mask").gameObject.SetActive (true);

            btnSavePhoto.SetActive(false);
			btnShare.SetActive (false);
			btnSavePhoto.SetActive (true);
			btnSavePhoto.transform.Find ("Label").GetComponent<UILabel> ().text = "保存图片";
		}
	}
}
