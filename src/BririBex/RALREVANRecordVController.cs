/*
 * Drives a game record screen made of a personal record list, a club record list with server-side
 * paging, a per-round detail list and a replay-code keypad. Prog_InitView finds and hides the four
 * panels and wires their buttons; ShowRecord or ShowClubRecord then fills a list from
 * FrdGameRecObj entries, reusing row objects from one of two pools. Tapping a row stores its
 * position in iAllRecordIndex and starts a fetch through FrdGameRecList and the room proxy, and
 * ShowDetailRecord builds the round rows for that stored index. Replays, whether from a round row
 * or a typed code, go through startGetGameRecordVideo, which sets static fields on
 * RALREVANRoomPController before logging in to the friend room hall.
 */
namespace BririBex
{
	using ElteNo.CBase;
	using PureMVC.Patterns;
	using System;
	using System.Collections.Generic;
	using UnityEngine;

	/// <summary>
	/// Holds the panel references and list state for one record screen. The panel, button and
	/// paging Transform fields are assigned only in Prog_InitView, so the other methods depend on
	/// it having run first.
	/// </summary>
	public class RALREVANRecordVController : RALREVANViewBase
	{
		private Transform _panelAllRecord;
		private Transform _panelAllClubRecord;
		private Transform _panelDetailRecord;
		private Transform _panel_Look;
		private Transform _btnBack;
		private Transform _btnLook;
		/// <summary>
		/// Scratch reference to the detail row being built in InitDetailRecord; afterwards it still
		/// points at the last row created.
		/// </summary>
		private GameObject goTemp;
		/// <summary>
		/// Hidden template for one round row; InitDetailRecord instantiates it once per round.
		/// </summary>
		private GameObject goDetailItem;
		/// <summary>
		/// Template row for the record lists. It is re-read from the panel passed to each InitList
		/// call, so it points at the personal or the club template depending on which list was
		/// built last.
		/// </summary>
		private GameObject item;
		/// <summary>
		/// Parking parent for pooled list rows while they are not shown. ClearItems moves rows
		/// here, so destroying a list clone does not destroy them.
		/// </summary>
		private GameObject goObj;
		private UILabel uilVideoCode;
		private UILabel uilTip;
		public Action<GameObject> exit;
		/// <summary>
		/// Records of the list shown last. InitDetailRecord and openShare index it with
		/// iAllRecordIndex, so they read whichever list was set most recently.
		/// </summary>
		private List<FrdGameRecObj> lAllRecordList;
		private List<FrdGameRecObj> curPageRecordList;
		/// <summary>
		/// Rounds of the record opened last, filled by InitDetailRecord; the round index parsed in
		/// openShare and openReplay points into this list.
		/// </summary>
		private List<FrdGameRecPartItem> lDetailRecordList;
		/// <summary>
		/// One row pool per list panel, for the personal list and the club list.
		/// </summary>
		private List<GameObject> Items;
		private List<GameObject> clubItems;
		/// <summary>
		/// Alias of Items or clubItems, chosen by ShowRecord or ShowClubRecord before InitList
		/// runs, so GetItem and ClearItems work on the pool of the list in use.
		/// </summary>
		private List<GameObject> tempItems;
		/// <summary>
		/// Index into lAllRecordList of the record tapped last; only openDetail sets it.
		/// </summary>
		private int iAllRecordIndex;
		private int iDetailRecordIndex;
		/// <summary>
		/// Zero-based index of the selected filter toggle; its default of 0 matches Toggle1, which
		/// Prog_InitView checks.
		/// </summary>
		private int preSelectIndex;
		private string sCopyCode = string.Empty;
		public Action<int> RefreshList;
		/// <summary>
		/// Tells ShowAllRecord which list panel to bring back after the detail view closes.
		/// </summary>
		private bool isFromClub;
		private Transform clubBtn_PageUp;
		private Transform clubBtn_PageDown;
		private Transform curclubRecPage;
		private Transform totalclubPage;
		private int pageIndex;
		private int pageLimit = 25;
		/// <summary>
		/// Holds the club paging state (currentPageRecord, totalRecordPage) and the two club ids
		/// that ShowClubRecord compares.
		/// </summary>
		private RALREVANFriendClubPController frdclubproxy;
		public Action Close;
		private RALREVANCreateRoomPController createProxy;

		/// <summary>
		/// Only the pools are created here; panels and proxies are looked up in Prog_InitView.
		/// </summary>
		public RALREVANRecordVController(SSWYUIAsset asset) : base(asset)
		{
			this.Items = new List<GameObject>();
			this.clubItems = new List<GameObject>();
			this.tempItems = new List<GameObject>();
		}

		protected override void Prog_InitView()
		{
			int num;
			Transform transform;
			UIToggle component;
			base.Prog_InitView();
			// Proxies are looked up once by their registered names and then used for paging, the
			// club check and game names.
			this.frdclubproxy = GameFacade.Instance.RetrieveProxy("FriendClubProxy") as RALREVANFriendClubPController;
			this.createProxy = GameFacade.Instance.RetrieveProxy(Proxy.NAME) as RALREVANCreateRoomPController;
			// Each panel starts hidden, and the Show methods turn on only the one they need.
			this._panelAllRecord = base._view.transform.Find("RecordInfo");
			this._panelAllRecord.gameObject.SetActive(false);
			this._panelAllClubRecord = base._view.transform.Find("RecordInfo_Club");
			this._panelAllClubRecord.gameObject.SetActive(false);
			this._panelDetailRecord = base._view.transform.Find("PlayRecord");
			this._panelDetailRecord.gameObject.SetActive(false);
			this._panel_Look = base._view.transform.Find("InputReplayCode");
			this._panel_Look.gameObject.SetActive(false);
			this.clubBtn_PageUp = this._panelAllClubRecord.Find("PageBtn/Btn_PageUp");
			this.clubBtn_PageDown = this._panelAllClubRecord.Find("PageBtn/Btn_PageDown");
			// Paging buttons stay hidden until UpDatePageBtn finds a page to move to.
			this.clubBtn_PageUp.gameObject.SetActive(false);
			this.clubBtn_PageDown.gameObject.SetActive(false);
			this.curclubRecPage = this._panelAllClubRecord.Find("PageBtn/PageInfo/Page_Current");
			this.totalclubPage = this._panelAllClubRecord.Find("PageBtn/PageInfo/Page_All");
			EffectButtonEvent.SetButtonCallBack(this.clubBtn_PageUp.gameObject, false, new ButtonEvent.VoidDelegatePressFinish(this.OnPageUp), false);
			EffectButtonEvent.SetButtonCallBack(this.clubBtn_PageDown.gameObject, false, new ButtonEvent.VoidDelegatePressFinish(this.OnPageDown), false);
			this._btnLook = this._panelDetailRecord.Find("Btn_OtherRecord");
			EffectButtonEvent.Get(this._btnLook.gameObject).SetTarget(this._btnLook.gameObject);
			EffectButtonEvent.Get(this._btnLook.gameObject).SetPlayTweenFinishCallBackWithObj(new ButtonEvent.VoidDelegatePressFinish(this.openLook));
			this._btnLook.transform.Find("Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("130246");
			this._btnBack = this._panelDetailRecord.Find("BtnClose");
			EffectButtonEvent.Get(this._btnBack.gameObject).SetTarget(this._btnBack.gameObject);
			EffectButtonEvent.Get(this._btnBack.gameObject).SetPlayTweenFinishCallBackWithObj(new ButtonEvent.VoidDelegatePressFinish(this.Back));
			// The round-row template is hidden so it never appears as a row itself.
			this.goDetailItem = this._panelDetailRecord.Find("PlayList/baseitem").gameObject;
			this.goDetailItem.gameObject.SetActive(false);
			this._panelDetailRecord.Find("PlayList").GetComponent<UIScrollView>().disableDragIfFits = true;
			this._panelDetailRecord.Find("PlayList/Grid").GetComponent<UIGrid>().sorting = UIGrid.Sorting.Custom;
			// Holder for idle pooled rows, created as a child of the view.
			this.goObj = new GameObject("objects");
			this.goObj.transform.parent = base._view.transform;
			this.goObj.transform.localScale = Vector3.one;
			this.goObj.transform.localPosition = Vector3.zero;
			Transform transform2 = this._panelAllClubRecord.Find("Toggle");
			num = 1;
			// Toggles are found by the names Toggle1 to ToggleN, where N is the child count. Each
			// one stores its zero-based index as the listener parameter, so Toggle3 passes 2.
			while (num <= transform2.childCount)
			{
				transform = transform2.Find("Toggle" + num);
				UIEventListener.Get(transform.gameObject).onClick = new UIEventListener.VoidDelegate(this.ClickToggle);
				UIEventListener.Get(transform.gameObject).parameter = num - 1;
				// Toggle1 starts checked, which matches the default preSelectIndex of 0.
				if (num == 1)
				{
					component = transform.GetComponent<UIToggle>();
					component.value = true;
				}
				num++;
			}
		}

		/// <summary>
		/// Fills the personal list. The pool must be switched to Items before InitList, because
		/// InitList clears and reuses tempItems.
		/// </summary>
		public void ShowRecord(List<FrdGameRecObj> datas)
		{
			this.lAllRecordList = datas;
			this.isFromClub = false;
			this.tempItems = this.Items;
			this.InitUI(this._panelAllRecord);
			this.InitList(this._panelAllRecord);
			this._panelAllRecord.gameObject.SetActive(true);
		}

		public void ShowClubRecord(List<FrdGameRecObj> datas)
		{
			// When the reply is for a club other than the current one, the screen is closed
			// through Close instead of showing the rows.
			if (this.frdclubproxy.currRecordClubid != this.frdclubproxy.currentClubID)
			{
				this.Close();
			}
			else
			{
				this.lAllRecordList = datas;
				this.pageIndex = 0;
				this.isFromClub = true;
				this.tempItems = this.clubItems;
				this.InitUI(this._panelAllClubRecord);
				this.InitList(this._panelAllClubRecord);
				this._panelAllClubRecord.gameObject.SetActive(true);
				// Paging buttons and labels are refreshed after the list is built, so they see the
				// new lAllRecordList count.
				this.UpDatePageBtn();
				this.UpdatePage();
			}
		}

		/// <summary>
		/// Picking the toggle that is already selected does nothing. A change calls RefreshList
		/// with the new index and parks the rows now shown. RefreshList is called without a null
		/// check, so it must be assigned before any toggle changes.
		/// </summary>
		private void ClickToggle(GameObject go)
		{
			int num;
			if (go != null)
			{
				num = Convert.ToInt32(UIEventListener.Get(go).parameter);
				if (this.preSelectIndex != num)
				{
					this.RefreshList(num);
					this.ClearItems();
				}
				this.preSelectIndex = num;
			}
		}

		/// <summary>
		/// Sets the title, tip text and the close and other-record buttons of a list panel. It runs
		/// on every show, so the button callbacks and the RALREVANInputMng registration are set
		/// again each time.
		/// </summary>
		public void InitUI(Transform t)
		{
			Transform transform;
			Transform transform2;
			t.Find("Lab_Title").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("130247");
			// uilTip is re-read for each panel, so InitList shows or hides the tip of the panel
			// just set up.
			this.uilTip = t.Find("lab_tip").GetComponent<UILabel>();
			this.uilTip.text = RALREVANTextManager.Instance.GetByID("130213");
			transform = t.Find("BtnClose");
			EffectButtonEvent.SetButtonCallBack(transform.gameObject, false, new ButtonEvent.VoidDelegatePressFinish(this.Exit), false);
			transform2 = t.Find("Btn_OtherRecord");
			EffectButtonEvent.SetButtonCallBack(transform2.gameObject, false, new ButtonEvent.VoidDelegatePressFinish(this.openLook), false);
			transform2.transform.Find("Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("130246");
			t.Find("RecordList").GetComponent<UIScrollView>().disableDragIfFits = true;
			t.Find("RecordList/Grid").GetComponent<UIGrid>().sorting = UIGrid.Sorting.Custom;
			RALREVANInputMng.instance.Add(transform.gameObject, new Action<GameObject>(this.Exit));
		}

		/// <summary>
		/// Rebuilds a list panel from lAllRecordList. The template RecordList stays hidden, and a
		/// fresh copy named RecordListClone holds the rows. Rows come from the current pool, so the
		/// pool must match the panel, as ShowRecord and ShowClubRecord arrange.
		/// </summary>
		public void InitList(Transform t)
		{
			int num;
			Transform transform;
			Transform transform2;
			GameObject obj2;
			int num3;
			GameObject obj4;
			FrdGameRecObj obj5;
			int num4;
			int num5;
			int num6;
			num = this.lAllRecordList.Count;
			transform = t.Find("RecordList");
			transform.gameObject.SetActive(false);
			this.item = t.Find("RecordList/baseitem").gameObject;
			this.item.gameObject.SetActive(false);
			// Rows are parked before the old clone is destroyed. Otherwise destroying the clone
			// would also destroy the pooled rows that are its children.
			this.ClearItems();
			transform2 = t.Find("RecordListClone");
			// Unity's bool conversion on the Transform skips the destroy on the first show, when
			// no clone exists yet.
			if (transform2)
			{
				UnityEngine.Object.Destroy(transform2.gameObject);
			}
			// The copy takes the template's layout, including its Grid, while the template itself
			// stays inactive for the next rebuild.
			GameObject obj = UnityEngine.Object.Instantiate<GameObject>(transform.gameObject);
			obj.transform.parent = t;
			obj.transform.localPosition = transform.localPosition;
			obj.transform.localScale = Vector3.one;
			obj.name = "RecordListClone";
			UIScrollView component = obj.GetComponent<UIScrollView>();
			// With no records, the tip label is shown.
			if (num == 0)
			{
				this.uilTip.gameObject.SetActive(true);
				obj.SetActive(false);
			}
			else
			{
				this.uilTip.gameObject.SetActive(false);
				obj.SetActive(true);
			}
			Transform parent = obj.transform.Find("Grid");
			UIGrid grid = parent.GetComponent<UIGrid>();
			// Inactive children of the grid are left out of the layout.
			grid.hideInactive = true;
			num3 = 0;
			while (num3 < num)
			{
				obj2 = this.GetItem(num3, parent);
				// The row name is its index in lAllRecordList, which openDetail parses back. It
				// replaces the Item_ name that GetItem gives new rows.
				obj2.name = string.Empty + num3;
				// Dragging on a row's mask scrolls the cloned view, not the hidden template.
				obj2.transform.Find("GlassMask").GetComponent<UIDragScrollView>().scrollView = component;
				obj4 = obj2.transform.Find("Btn_Record").gameObject;
				EffectButtonEvent.SetButtonCallBack(obj4, false, new ButtonEvent.VoidDelegatePressFinish(this.openDetail), false);
				obj5 = this.lAllRecordList[num3];
				// The title joins the game name with rounds played and total rounds; gamecount 3
				// and part_num 8 give name（3/8局）.
				obj2.transform.Find("Lab_GameType").GetComponent<UILabel>().text = this.createProxy.GetGameName(obj5.gameid) + "（" + obj5.gamecount + "/" + obj5.part_num + "局）";
				obj2.transform.Find("Lab_RoomNum").GetComponent<UILabel>().text = obj5.roomnum;
				obj2.transform.Find("Lab_Time").GetComponent<UILabel>().text = this.changeTimeFormat(obj5.game_time);
				// Rows have five player slots. All five are hidden first, then the first
				// site_count slots are shown, so a record with 3 seats shows Player0 to Player2.
				num4 = obj5.site_count;
				num5 = 0;
				while (num5 < 5)
				{
					obj2.transform.Find("Player" + num5).gameObject.SetActive(false);
					num5++;
				}
				num6 = 0;
				while (num6 < num4)
				{
					obj2.transform.Find("Player" + num6).gameObject.SetActive(true);
					// Only the seat equal to winner_site gets the winner sprite, and only the seat
					// equal to owner_site gets the owner sprite. A value outside 0 to site_count-1
					// marks no seat.
					if (num6 == obj5.winner_site)
					{
						obj2.transform.Find("Player" + num6 + "/Spr_winner").gameObject.SetActive(true);
					}
					else
					{
						obj2.transform.Find("Player" + num6 + "/Spr_winner").gameObject.SetActive(false);
					}
					if (num6 == obj5.owner_site)
					{
						obj2.transform.Find("Player" + num6 + "/Spr_owner").gameObject.SetActive(true);
					}
					else
					{
						obj2.transform.Find("Player" + num6 + "/Spr_owner").gameObject.SetActive(false);
					}
					// player_uname, player_uid, player_image and player_score are indexed by seat,
					// so each needs at least site_count entries.
					obj2.transform.Find("Player" + num6 + "/Lab_Name").GetComponent<UILabel>().text = obj5.player_uname[num6];
					obj2.transform.Find("Player" + num6 + "/Lab_PlayerId").GetComponent<UILabel>().text = "ID:" + obj5.player_uid[num6];
					this.SetWxHeadIcon(obj2.transform.Find("Player" + num6 + "/HeadIcon/headimg").gameObject, obj5.player_image[num6]);
					// Scores are formatted by GetPlayBackFloatString and prefixed with an NGUI
					// colour tag. A score above zero also gets a plus sign; zero and below zero
					// each get their own colour.
					if (obj5.player_score[num6] > 0)
					{
						obj2.transform.Find("Player" + num6 + "/Lab_Score").GetComponent<UILabel>().text = "[6EF047]+" + SSWYUnitConvert.GetPlayBackFloatString(obj5.player_score[num6]);
					}
					else if (obj5.player_score[num6] == 0)
					{
						obj2.transform.Find("Player" + num6 + "/Lab_Score").GetComponent<UILabel>().text = "[FFFFFF]" + SSWYUnitConvert.GetPlayBackFloatString(obj5.player_score[num6]);
					}
					else
					{
						obj2.transform.Find("Player" + num6 + "/Lab_Score").GetComponent<UILabel>().text = "[FF8E8E]" + SSWYUnitConvert.GetPlayBackFloatString(obj5.player_score[num6]);
					}
					num6++;
				}
				num3++;
			}
			this._panelDetailRecord.Find("ScrollBar").gameObject.SetActive(false);
			obj.SetActive(true);
			// The grid lays out the rows on its next update.
			grid.repositionNow = true;
		}

		/// <summary>
		/// Pages are numbered from 1, so it only steps back from page 2 or later. The proxy's page
		/// counter is changed before SendGetClubRecoList is called.
		/// </summary>
		private void OnPageUp(GameObject go)
		{
			if (this.frdclubproxy.currentPageRecord >= 2)
			{
				this.frdclubproxy.currentPageRecord--;
				this.frdclubproxy.SendGetClubRecoList();
			}
		}

		/// <summary>
		/// Steps forward only while the current page is below totalRecordPage; on page 4 of 4
		/// nothing is sent.
		/// </summary>
		private void OnPageDown(GameObject go)
		{
			if (this.frdclubproxy.currentPageRecord < this.frdclubproxy.totalRecordPage)
			{
				this.frdclubproxy.currentPageRecord++;
				this.frdclubproxy.SendGetClubRecoList();
			}
		}

		/// <summary>
		/// A paging button shows only when there is a page in its direction and the current page
		/// has rows; page 1 of 3 with rows shows only page-down.
		/// </summary>
		private void UpDatePageBtn()
		{
			if (this._view != null)
			{
				this.clubBtn_PageUp.gameObject.SetActive((this.frdclubproxy.currentPageRecord > 1) && ((this.lAllRecordList != null) && (this.lAllRecordList.Count > 0)));
				this.clubBtn_PageDown.gameObject.SetActive((this.frdclubproxy.currentPageRecord < this.frdclubproxy.totalRecordPage) && ((this.lAllRecordList != null) && (this.lAllRecordList.Count > 0)));
			}
		}

		/// <summary>
		/// Writes the current and total page numbers, and hides the page info group when the list
		/// is null or empty.
		/// </summary>
		private void UpdatePage()
		{
			if (this._view != null)
			{
				this.curclubRecPage.GetComponent<UILabel>().text = this.frdclubproxy.currentPageRecord.ToString();
				this.totalclubPage.GetComponent<UILabel>().text = this.frdclubproxy.totalRecordPage.ToString();
				Transform parent = this.curclubRecPage.parent;
				parent.gameObject.SetActive((this.lAllRecordList != null) && (this.lAllRecordList.Count > 0));
			}
		}

		/// <summary>
		/// Returns the pooled row at index, or grows the pool by one copy of the template, then
		/// reparents the row to the grid, resets it and activates it. InitList asks for indexes 0,
		/// 1, 2 and so on in order, so the pool only grows at its end: with a pool of 4 and 6
		/// records, rows 0 to 3 are reused and rows 4 and 5 are created.
		/// </summary>
		private GameObject GetItem(int index, Transform parent)
		{
			GameObject obj2 = null;
			if (index < this.tempItems.Count)
			{
				obj2 = this.tempItems[index];
			}
			else
			{
				obj2 = UnityEngine.Object.Instantiate<GameObject>(this.item);
				obj2.name = "Item_" + index;
				this.tempItems.Add(obj2);
			}
			obj2.transform.parent = parent;
			obj2.transform.localPosition = Vector3.zero;
			obj2.transform.localScale = Vector3.one;
			obj2.gameObject.SetActive(true);
			return obj2;
		}

		/// <summary>
		/// Parks every row of the current pool under goObj and hides it; rows in the other pool
		/// stay where they are.
		/// </summary>
		private void ClearItems()
		{
			int num;
			GameObject obj2;
			num = 0;
			while (num < this.tempItems.Count)
			{
				obj2 = this.tempItems[num];
				obj2.transform.parent = this.goObj.transform;
				obj2.transform.localPosition = Vector3.zero;
				obj2.transform.localScale = Vector3.one;
				obj2.gameObject.SetActive(false);
				num++;
			}
		}

		/// <summary>
		/// Formats a record time relative to the device clock: the same calendar day gives 今天 plus
		/// HH:mm, the day before gives 昨天 plus HH:mm, and any other day gives the full date and
		/// time. Days are compared as short-date strings in the current culture, and
		/// Convert.ToDateTime throws on text it cannot parse.
		/// </summary>
		private string changeTimeFormat(string date)
		{
			DateTime time = DateTime.Now;
			DateTime time2 = Convert.ToDateTime(date);
			string str = string.Empty;
			if (time2.ToShortDateString().Equals(time.ToShortDateString()))
			{
				return ("今天 " + time2.ToString("HH:mm"));
			}
			// Adding one day to the record time and matching today picks out yesterday, so a
			// record from 23:50 the day before shows as 昨天 23:50.
			if (time2.AddDays(1.0).ToShortDateString().Equals(time.ToShortDateString()))
			{
				str = "昨天 " + time2.ToString("HH:mm");
			}
			else
			{
				str = time2.ToString("yyyy-MM-dd HH:mm");
			}
			return str;
		}

		/// <summary>
		/// Loads the small-size head image for the URL into the given object through the utility
		/// singleton.
		/// </summary>
		private void SetWxHeadIcon(GameObject go, string sURL)
		{
			string sHeadImgUrl = sURL;
			PureSingleton<TordaTia.RALREVANUtilityTools>.Instance.LoadHeadImg(sHeadImgUrl, go, TordaTia.IMGSIZE.Small);
		}

		/// <summary>
		/// Hides both list panels, whichever is open, then passes the button to the exit callback
		/// if one is set.
		/// </summary>
		private void Exit(GameObject go)
		{
			this._panelAllRecord.gameObject.SetActive(false);
			this._panelAllClubRecord.gameObject.SetActive(false);
			Action<GameObject> exit = this.exit;
			if (exit != null)
			{
				exit(go);
			}
		}

		private void openDetail(GameObject go)
		{
			int num;
			RALREVANRoomPController controller;
			// The row index comes back from the parent GameObject's name, which InitList sets to
			// the record's position in lAllRecordList. Renaming rows, or parenting
			// Btn_Record elsewhere, breaks this parse.
			this.iAllRecordIndex = Convert.ToInt32(go.transform.parent.name);
			SSWYUIMask.Instance.Lock("RecordMediatorget detail record", 0x63);
			SSWYUILoading.Instance.Show("RecordMediatorget detail record");
			num = FrdGameRecList.StartGetGameRecPartInfo(this.lAllRecordList[this.iAllRecordIndex].recid);
			// State 2 goes with a record id, for opening per-round details.
			// startGetGameRecordVideo uses state 3 with a replay code.
			RALREVANRoomPController.iReconnectFriendHallState = (int)PureFriendHallNetWorkState.GetGameRecPartInfo;
			RALREVANRoomPController.iGetRecordID = this.lAllRecordList[this.iAllRecordIndex].recid;
			// Only a positive result from StartGetGameRecPartInfo leads to a friend-hall login,
			// and both static fields are set before LoginFriendRoomHall runs.
			if (num > 0)
			{
				controller = GameFacade.Instance.RetrieveProxy("RoomProxy") as RALREVANRoomPController;
				controller.LoginFriendRoomHall();
			}
		}

		private void openShare(GameObject go)
		{
			RALREVANSharePController controller;
			string str;
			int num;
			int num2;
			// The round index is parsed from the detail row's name, set in InitDetailRecord.
			// The room data comes from iAllRecordIndex, which was set by the last
			// openDetail.
			this.iDetailRecordIndex = Convert.ToInt32(go.transform.parent.name);
			controller = GameFacade.Instance.RetrieveProxy("ShareProxy") as RALREVANSharePController;
			// Player names are joined with a full-width comma and no comma after the last, so
			// three seats A, B and C give A，B，C.
			str = string.Empty;
			num = this.lAllRecordList[this.iAllRecordIndex].site_count;
			num2 = 0;
			while (num2 < num)
			{
				str = str + this.lAllRecordList[this.iAllRecordIndex].player_uname[num2];
				if (num2 < (num - 1))
				{
					str = str + "，";
				}
				num2++;
			}
			controller.copyType = (int)SharePokerVideoType.Btn_CopyText;
			// The share proxy receives the round's replay code, game name, room number, formatted
			// time, joined names and the record id as a string, and then builds its share view.
			controller.setData(this.lDetailRecordList[this.iDetailRecordIndex].part_reconum, this.createProxy.GetGameName(this.lAllRecordList[this.iAllRecordIndex].gameid), this.lAllRecordList[this.iAllRecordIndex].roomnum, this.changeTimeFormat(this.lAllRecordList[this.iAllRecordIndex].game_time), str, this.lAllRecordList[this.iAllRecordIndex].recid.ToString());
			controller.InitShareVedioCode();
		}

		/// <summary>
		/// Shows the replay-code keypad and rewires it every time it opens.
		/// </summary>
		private void openLook(GameObject go)
		{
			this._panel_Look.gameObject.SetActive(true);
			this.InitLook();
		}

		private void closeLook(GameObject go)
		{
			this._panel_Look.gameObject.SetActive(false);
		}

		private void openReplay(GameObject go)
		{
			// Reads the round index from the detail row's name, like openShare does.
			this.iDetailRecordIndex = Convert.ToInt32(go.transform.parent.name);
			string sVideoCode = this.lDetailRecordList[this.iDetailRecordIndex].part_reconum;
			this.startGetGameRecordVideo(sVideoCode);
		}

		/// <summary>
		/// Close handler of the detail panel; InitDetailRecord also registers it with
		/// RALREVANInputMng.
		/// </summary>
		private void Back(GameObject go)
		{
			this.ShowAllRecord();
		}

		/// <summary>
		/// Drops the detail view and reopens the list it came from. The list rows were left in
		/// place, so the list is not rebuilt.
		/// </summary>
		public void ShowAllRecord()
		{
			this.HideDetailRecord();
			if (this.isFromClub)
			{
				this._panelAllClubRecord.gameObject.SetActive(true);
			}
			else
			{
				this._panelAllRecord.gameObject.SetActive(true);
			}
		}

		/// <summary>
		/// Removes the previous PlayListClone before building a new one. It needs iAllRecordIndex
		/// from openDetail and the rounds of that record already held by FrdGameRecList.
		/// </summary>
		public void ShowDetailRecord()
		{
			this.HideDetailRecord();
			this.InitDetailRecord();
			this._panelDetailRecord.gameObject.SetActive(true);
		}

		/// <summary>
		/// Does no work once _view is null. Any exception inside is caught and discarded, so a
		/// failure part way leaves the panel as it was at that point.
		/// </summary>
		private void HideDetailRecord()
		{
			Transform transform;
			if (this._view != null)
			{
				try
				{
					if (this._panelDetailRecord != null)
					{
						transform = this._panelDetailRecord.Find("PlayListClone");
						if (transform != null)
						{
							UnityEngine.Object.DestroyObject(transform.gameObject);
						}
						this._panelDetailRecord.gameObject.SetActive(false);
					}
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Builds one row per round of the record at iAllRecordIndex inside a fresh copy of the
		/// PlayList template. The room header, names, ids and head images come from the list entry,
		/// and each row's scores come from its FrdGameRecPartItem.
		/// </summary>
		private void InitDetailRecord()
		{
			int num;
			GameObject obj2;
			UIScrollView scrollView;
			FrdGameRecObj obj3;
			int num2;
			GameObject obj4;
			FrdGameRecPartItem item;
			int num3;
			int num4;
			int num5;
			UIDragScrollView view;
			// The rounds come from the record that FrdGameRecList holds under this recid.
			this.lDetailRecordList = FrdGameRecList.GetFrdGameRecObj(this.lAllRecordList[this.iAllRecordIndex].recid).GetPartItemList();
			num = this.lDetailRecordList.Count;
			this._panelDetailRecord.Find("PlayList").gameObject.SetActive(false);
			obj2 = UnityEngine.Object.Instantiate<GameObject>(this._panelDetailRecord.Find("PlayList").gameObject);
			obj2.name = "PlayListClone";
			obj2.transform.parent = this._panelDetailRecord.Find("PlayList").transform.parent;
			obj2.transform.localPosition = new Vector3(0f, -55f, 0f);
			// The clip offset of the copy is reset to zero so the new list starts unscrolled.
			obj2.transform.GetComponent<UIPanel>().clipOffset = Vector2.zero;
			obj2.transform.localScale = Vector3.one;
			scrollView = obj2.GetComponent<UIScrollView>();
			obj3 = this.lAllRecordList[this.iAllRecordIndex];
			this._panelDetailRecord.Find("RoomInfo/Lab_RoomNum").GetComponent<UILabel>().text = obj3.roomnum;
			this._panelDetailRecord.Find("RoomInfo/Lab_GameType").GetComponent<UILabel>().text = this.createProxy.GetGameName(obj3.gameid) + "（" + obj3.gamecount + "/" + obj3.part_num + "局）";
			this._panelDetailRecord.Find("RoomInfo/Lab_Time").GetComponent<UILabel>().text = this.changeTimeFormat(obj3.game_time);
			num2 = 0;
			while (num2 < num)
			{
				this.goTemp = UnityEngine.Object.Instantiate<GameObject>(this.goDetailItem);
				// The row name is the round index, which openShare and openReplay parse
				// back.
				this.goTemp.name = string.Empty + num2;
				this.goTemp.transform.parent = obj2.transform.Find("Grid");
				this.goTemp.transform.localPosition = Vector3.zero;
				this.goTemp.transform.localScale = Vector3.one;
				this.goTemp.gameObject.SetActive(true);
				this.goTemp.transform.Find("GlassMask").GetComponent<UIDragScrollView>().scrollView = scrollView;
				obj4 = this.goTemp.transform.Find("Btn_Share").gameObject;
				EffectButtonEvent.Get(obj4).SetTarget(obj4);
				EffectButtonEvent.Get(obj4).SetPlayTweenFinishCallBackWithObj(new ButtonEvent.VoidDelegatePressFinish(this.openShare));
				if (obj3.gameid.Equals("lrmj"))
				{
					obj4.gameObject.SetActive(false);
				}
				obj4.gameObject.SetActive(false);
				obj4 = this.goTemp.transform.Find("Btn_Replay").gameObject;
				EffectButtonEvent.Get(obj4).SetTarget(obj4);
				EffectButtonEvent.Get(obj4).SetPlayTweenFinishCallBackWithObj(new ButtonEvent.VoidDelegatePressFinish(this.openReplay));
				// For game id lrmj, the replay button and the replay code label are hidden on
				// every round.
				if (obj3.gameid.Equals("lrmj"))
				{
					obj4.gameObject.SetActive(false);
				}
				item = this.lDetailRecordList[num2];
				// Rows are named from 0 but labelled from 1, so the third round is named 2 and
				// shows 3.
				this.goTemp.transform.Find("Lab_Round").GetComponent<UILabel>().text = string.Empty + (num2 + 1);
				this.goTemp.transform.Find("Lab_ReplayCode").GetComponent<UILabel>().text = string.Empty + item.part_reconum;
				this.goTemp.transform.Find("Lab_ReplayCode/Lab_2").GetComponent<UILabel>().text = "回放码：";
				if (obj3.gameid.Equals("lrmj"))
				{
					this.goTemp.transform.Find("Lab_ReplayCode").gameObject.SetActive(false);
				}
				num3 = obj3.site_count;
				num4 = 0;
				while (num4 < 5)
				{
					this.goTemp.transform.Find("Player" + num4).gameObject.SetActive(false);
					num4++;
				}
				num5 = 0;
				while (num5 < num3)
				{
					this.goTemp.transform.Find("Player" + num5).gameObject.SetActive(true);
					this.goTemp.transform.Find("Player" + num5 + "/Lab_Name").GetComponent<UILabel>().text = obj3.player_uname[num5];
					this.goTemp.transform.Find("Player" + num5 + "/Lab_PlayerId").GetComponent<UILabel>().text = "ID:" + obj3.player_uid[num5];
					this.SetWxHeadIcon(this.goTemp.transform.Find("Player" + num5 + "/HeadIcon/headimg").gameObject, obj3.player_image[num5]);
					// Round scores use the same three colour tags and plus sign as the record
					// list, and the score label is switched on in every case.
					if (item.part_score[num5] > 0)
					{
						this.goTemp.transform.Find("Player" + num5 + "/Lab_Score").gameObject.SetActive(true);
						this.goTemp.transform.Find("Player" + num5 + "/Lab_Score").GetComponent<UILabel>().text = "[6EF047]+" + SSWYUnitConvert.GetPlayBackFloatString(item.part_score[num5]);
					}
					else if (item.part_score[num5] == 0)
					{
						this.goTemp.transform.Find("Player" + num5 + "/Lab_Score").gameObject.SetActive(true);
						this.goTemp.transform.Find("Player" + num5 + "/Lab_Score").GetComponent<UILabel>().text = "[FFFFFF]" + SSWYUnitConvert.GetPlayBackFloatString(item.part_score[num5]);
					}
					else
					{
						this.goTemp.transform.Find("Player" + num5 + "/Lab_Score").gameObject.SetActive(true);
						this.goTemp.transform.Find("Player" + num5 + "/Lab_Score").GetComponent<UILabel>().text = "[FF8E8E]" + SSWYUnitConvert.GetPlayBackFloatString(item.part_score[num5]);
					}
					num5++;
				}
				// The bg child gets a UIDragScrollView if it lacks one, so dragging on it scrolls
				// the new copy.
				view = this.goTemp.transform.Find("bg").GetComponent<UIDragScrollView>();
				if (view == null)
				{
					view = this.goTemp.transform.Find("bg").gameObject.AddComponent<UIDragScrollView>();
				}
				view.scrollView = obj2.GetComponent<UIScrollView>();
				num2++;
			}
			// The back button is registered with RALREVANInputMng on every build.
			RALREVANInputMng.instance.Add(this._btnBack.gameObject, new Action<GameObject>(this.Back));
			obj2.SetActive(true);
		}

		/// <summary>
		/// Resets and rewires the keypad panel: its texts, the first 12 keyboard children, the
		/// replay and close buttons, and the input field.
		/// </summary>
		private void InitLook()
		{
			int num;
			Transform transform;
			GameObject obj2;
			this._panel_Look.Find("Lab_Title").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("130248");
			this._panel_Look.transform.Find("keyCode/Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("130249");
			this.uilVideoCode = this._panel_Look.Find("keyCode/Label_ReplayCode").GetComponent<UILabel>();
			num = 0;
			while (num < 0xc)
			{
				// Only the first 12 children get KeyCodeBtnEvent, and their names choose the
				// action there.
				transform = this._panel_Look.Find("keyboard").GetChild(num);
				UIEventListener.Get(transform.gameObject).onClick = new UIEventListener.VoidDelegate(this.KeyCodeBtnEvent);
				num++;
			}
			obj2 = this._panel_Look.transform.Find("keyCode/Btn_Replay").gameObject;
			EffectButtonEvent.Get(obj2).SetTarget(obj2);
			EffectButtonEvent.Get(obj2).SetPlayTweenFinishCallBackWithObj(new ButtonEvent.VoidDelegatePressFinish(this.LookReplay));
			obj2 = this._panel_Look.transform.Find("BtnClose").gameObject;
			EffectButtonEvent.Get(obj2).SetTarget(obj2);
			EffectButtonEvent.Get(obj2).SetPlayTweenFinishCallBackWithObj(new ButtonEvent.VoidDelegatePressFinish(this.closeLook));
			RALREVANInputMng.instance.Add(obj2.gameObject, new Action<GameObject>(this.closeLook));
			// Removing the handler before adding it keeps a single SelectInput subscription
			// however often the panel opens.
			UIEventListener.Get(this._panel_Look.transform.Find("keyCode/Input").gameObject).onSelect -= new UIEventListener.BoolDelegate(this.SelectInput);
			UIEventListener.Get(this._panel_Look.transform.Find("keyCode/Input").gameObject).onSelect += new UIEventListener.BoolDelegate(this.SelectInput);
			this._panel_Look.transform.Find("keyCode/Input").GetComponent<UIInput>().value = string.Empty;
			this.uilVideoCode.transform.parent.Find("Label").gameObject.SetActive(true);
			// Input is capped at 10 characters, the same limit InputKeyCodeNum applies to the
			// label.
			this._panel_Look.transform.Find("keyCode/Input").GetComponent<UIInput>().characterLimit = 10;
		}

		/// <summary>
		/// Names keycode0 to keycode9 add their digit, taken as the eighth character, so keycode7
		/// adds 7. Btn_delete removes one digit, Btn_reinput clears them all, and any other name
		/// does nothing. Substring runs before the name is checked, so every wired child name needs
		/// at least 8 characters.
		/// </summary>
		private void KeyCodeBtnEvent(GameObject go)
		{
			string name = go.transform.name;
			string num = name.Substring(7, 1);
			string str2 = name;
			if (str2 != null)
			{
				if (!(str2 == "keycode0") && !(str2 == "keycode1") && !(str2 == "keycode2") && !(str2 == "keycode3") && !(str2 == "keycode4") && !(str2 == "keycode5") && !(str2 == "keycode6") && !(str2 == "keycode7") && !(str2 == "keycode8") && !(str2 == "keycode9"))
				{
					if (str2 == "Btn_delete")
					{
						this.InputKeyCodeDelete();
					}
					else if (str2 == "Btn_reinput")
					{
						this.InputKeyCodeReinput();
					}
				}
				else
				{
					this.InputKeyCodeNum(num);
				}
			}
		}

		/// <summary>
		/// Appends a digit unless the label already holds 10, copies the text into the UIInput and
		/// hides the placeholder. With 9 digits one more is added; with 10 the tap is ignored.
		/// </summary>
		private void InputKeyCodeNum(string num)
		{
			if (this.uilVideoCode.text.Length != 10)
			{
				this.uilVideoCode.text = this.uilVideoCode.text + num;
				this._panel_Look.transform.Find("keyCode/Input").GetComponent<UIInput>().value = this.uilVideoCode.text;
				if (this.uilVideoCode.text.Length > 0)
				{
					this.uilVideoCode.transform.parent.Find("Label").gameObject.SetActive(false);
				}
			}
		}

		/// <summary>
		/// Removes the last digit and shows the placeholder again when the code becomes empty; an
		/// empty code is left alone.
		/// </summary>
		private void InputKeyCodeDelete()
		{
			if (this.uilVideoCode.text.Length > 0)
			{
				this.uilVideoCode.text = this.uilVideoCode.text.Substring(0, this.uilVideoCode.text.Length - 1);
				this._panel_Look.transform.Find("keyCode/Input").GetComponent<UIInput>().value = this.uilVideoCode.text;
				if (this.uilVideoCode.text.Length == 0)
				{
					this.uilVideoCode.transform.parent.Find("Label").gameObject.SetActive(true);
				}
			}
		}

		/// <summary>
		/// Clears the code and the input and shows the placeholder.
		/// </summary>
		private void InputKeyCodeReinput()
		{
			this.uilVideoCode.text = string.Empty;
			this.uilVideoCode.transform.parent.Find("Label").gameObject.SetActive(true);
			this._panel_Look.transform.Find("keyCode/Input").GetComponent<UIInput>().value = this.uilVideoCode.text;
		}

		private void ShareToWX(GameObject go)
		{
			string str2;
			string str3;
			if (!this.isCanShare())
			{
				RALREVANAlertInfo data = new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("350082"), RALREVANTextManager.Instance.GetByID("350083"), RALREVANTextManager.Instance.GetByID("350084"));
				GameFacade.Instance.SendNotification("AlertMediatorshow_message_public", data);
			}
			else
			{
				string str5;
				Texture2D tex = (Texture2D) RALREVANShareIconResManager.Instance.GetCurTextureByName("share_10");
				GameRoom curGameRoom = GameClient.GetCurGameRoom();
				string str = string.Empty;
				string tg_code = FriendYhCode.tg_code;
				RALREVANAssetsManager.Asset asset = RALREVANAssetsManager.Instance.SvrConfig[100100037u];
				str2 = asset.url;
				str3 = str2 + "room=" + tg_code;
				str5 = string.Empty;
				object[] args = new object[] { tg_code };
				str = RALREVANTextManager.Instance.GetByID("350058", args);
				str5 = RALREVANTextManager.Instance.GetByID("350059");
				RALREVANShareWxData data2 = new RALREVANShareWxData(str, str3, str5, tex.EncodeToJPG());
				GameFacade.Instance.SendNotification("opensharecodetofriend", data2);
			}
		}

		private bool isCanShare()
		{
			return false;
		}

		private void CopyCode(GameObject go)
		{
			if (!this.isCanShare())
			{
				RALREVANAlertInfo data = new RALREVANAlertInfo(RALREVANTextManager.Instance.GetByID("350082"), RALREVANTextManager.Instance.GetByID("350083"), RALREVANTextManager.Instance.GetByID("350084"));
				GameFacade.Instance.SendNotification("AlertMediatorshow_message_public", data);
			}
			else
			{
				string str = this.lDetailRecordList[this.iDetailRecordIndex].part_reconum;
				PlayerPrefs.SetString("replay code", str);
				PlayerPrefs.Save();
				GUIUtility.systemCopyBuffer = str;
			}
		}

		/// <summary>
		/// Uses the keypad label's text, not the UIInput value, as the replay code; an empty code
		/// sends nothing.
		/// </summary>
		private void LookReplay(GameObject go)
		{
			if (!string.IsNullOrEmpty(this.uilVideoCode.text))
			{
				this.startGetGameRecordVideo(this.uilVideoCode.text);
			}
		}

		/// <summary>
		/// Called by openReplay and LookReplay and public for other callers; an empty code returns
		/// without any request. As in openDetail, the state and code go into static fields before
		/// LoginFriendRoomHall, which runs only when StartGetGameRecPartVideo returns a positive
		/// value.
		/// </summary>
		public void startGetGameRecordVideo(string videoCode)
		{
			int num;
			RALREVANRoomPController controller;
			if (!string.IsNullOrEmpty(videoCode))
			{
				SSWYUIMask.Instance.Lock("RecordMediatorshow record by video code", 0x63);
				SSWYUILoading.Instance.Show("RecordMediatorshow record by video code");
				num = FrdGameRecList.StartGetGameRecPartVideo(videoCode);
				RALREVANRoomPController.iReconnectFriendHallState = (int)PureFriendHallNetWorkState.GetGameRecPartVideo;
				RALREVANRoomPController.sVideoCode = videoCode;
				if (num > 0)
				{
					controller = GameFacade.Instance.RetrieveProxy("RoomProxy") as RALREVANRoomPController;
					controller.LoginFriendRoomHall();
				}
			}
		}

		/// <summary>
		/// On focus the placeholder is hidden; on losing focus it comes back only if the keypad
		/// label is empty.
		/// </summary>
		private void SelectInput(GameObject go, bool state)
		{
			if (!state)
			{
				if (string.IsNullOrEmpty(this._panel_Look.transform.Find("keyCode/Label_ReplayCode").GetComponent<UILabel>().text))
				{
					this._panel_Look.transform.Find("keyCode/Label").gameObject.SetActive(true);
				}
				else
				{
					this._panel_Look.transform.Find("keyCode/Label").gameObject.SetActive(false);
				}
			}
			else
			{
				this._panel_Look.transform.Find("keyCode/Label").gameObject.SetActive(false);
			}
		}
	}
}
