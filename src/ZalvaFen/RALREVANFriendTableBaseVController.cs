/*
 * Builds, fills and shows the end-of-session settlement screen for a friend room, reading every
 * figure from the static FriendTable end score. Prog_InitView must run first, because it caches
 * the scene nodes, proxies and labels that every later method uses. It also picks the title and
 * wires the buttons to the private handlers. InitSettlement fills one panel per occupied seat, and
 * ShowSettlement only makes the screen visible and closes the game connection. Share and Save hide
 * the controls, wait two frames, then invoke action fields that outside code assigns.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ElteNo.CBase;
using UnityEngine;

namespace ZalvaFen
{
	/// <summary>
	/// Base view for the friend-room settlement. InitSettlement is virtual so a derived view can
	/// fill the panels its own way, while every Find path here assumes a fixed hierarchy under the
	/// "Settlement" node.
	/// </summary>
	public class RALREVANFriendTableBaseVController : BririBex.RALREVANViewLocalBase
	{
		protected GameObject settlement;

		protected GameObject item;

		protected GameObject rankItem;

		protected Transform grid;

		protected Transform _btnPanel;

		protected Transform main;

		/// <summary>
		/// These capture actions are assigned from outside and invoked by WaitFor2Frame; one left
		/// null is simply skipped after the wait.
		/// </summary>
		public Action share;

		public Action shareMO;

		public Action shareSG;

		public Action shareCn;

		public Action save;

		protected UITexture defaulticon;

		protected UILabel titleSprite;

		/// <summary>
		/// The two colours alternate across the five stat titles: even rows get color1, odd rows
		/// color2.
		/// </summary>
		protected Color color1 = new Color32(94, 75, 66, 255);

		protected Color color2 = new Color32(94, 66, 67, 255);

		protected UILabel roomNumberLabel;

		protected UILabel dateLabel;

		protected UILabel gamecountLabel;

		protected UILabel baseCountLabel;

		/// <summary>
		/// Both proxies are looked up once in Prog_InitView by their registered name; the "as"
		/// casts leave the field null if the registered object has another type.
		/// </summary>
		protected ZalvaFenGamePController gProxy;

		protected TordaTia.RALREVANGamePController gameProxy;

		private GameObject logo;

		private GameObject mask;

		public RALREVANFriendTableBaseVController(BririBex.SSWYUIAsset asset) : base(asset)
		{
		}

		protected override void Prog_InitView()
		{
			base.Prog_InitView();
			gProxy = (BririBex.GameFacade.Instance.RetrieveProxy("MahjongGameProxy") as ZalvaFenGamePController);
			gameProxy = (BririBex.GameFacade.Instance.RetrieveProxy("GameProxy") as TordaTia.RALREVANGamePController);
			settlement = _view.transform.Find("Settlement").gameObject;
			defaulticon = _view.transform.Find("defaulticon").GetComponent<UITexture>();
			mask = settlement.transform.Find("BackGround/mask").gameObject;
			// The initial state has the mask on and the logo off; ShowSettltmentButton flips both
			// for image capture.
			mask.SetActive(true);
			logo = settlement.transform.Find("logo").gameObject;
			UITexture component = logo.GetComponent<UITexture>();
			// MakePixelPerfect sizes the widget to the texture just assigned.
			component.mainTexture = BririBex.RALREVANTextureResManager.Instance.GetCurTextureByName("jiesuan-logo");
			component.MakePixelPerfect();
			logo.SetActive(false);
			_btnPanel = settlement.transform.Find("Buttom");
			GameObject gameObject = _btnPanel.Find("btn_save").gameObject;
			GameObject gameObject2 = _btnPanel.Find("btn_save_pc").gameObject;
			GameObject gameObject3 = _btnPanel.Find("btn_share").gameObject;
			gameObject.gameObject.SetActive(false);
			gameObject2.gameObject.SetActive(false);
			gameObject3.gameObject.SetActive(false);
			gameObject.gameObject.SetActive(false);
			// After init, btn_save_pc is the only visible button among the save and share buttons,
			// although all three still get callbacks below.
			gameObject2.gameObject.SetActive(true);
			GameId_Type gameIdType = GlobalVar.GetGameIdType(GlobalVar.GAME_ID);
			string text = string.Empty;
			// A game id type not listed here leaves the title as an empty string.
			switch (gameIdType)
			{
			case GameId_Type.HM:
				text = "黄骅麻将";
				break;
			case GameId_Type.MC:
				text = "孟村麻将";
				break;
			case GameId_Type.YS:
				text = "盐山麻将";
				break;
			case GameId_Type.TDH:
				text = "推倒胡";
				break;
			case GameId_Type.HX:
				text = "海兴麻将";
				break;
			case GameId_Type.NDG:
				text = "南大港麻将";
				break;
			case GameId_Type.ZJ:
				text = "中捷麻将";
				break;
			}
			titleSprite = settlement.transform.Find("Title/Title").GetComponent<UILabel>();
			titleSprite.text = text;
			main = settlement.transform.Find("Main");
			main.gameObject.SetActive(true);
			roomNumberLabel = main.Find("info/room/number").GetComponent<UILabel>();
			dateLabel = main.Find("info/date").GetComponent<UILabel>();
			gamecountLabel = settlement.transform.Find("Title/gamecount").GetComponent<UILabel>();
			baseCountLabel = settlement.transform.Find("Title/BaseScore").GetComponent<UILabel>();
			EffectButtonEvent.SetButtonCallBack(gameObject3, isHuXi: true, Share);
			EffectButtonEvent.SetButtonCallBack(gameObject, isHuXi: true, Save);
			// Both save buttons route to the same Save handler.
			EffectButtonEvent.SetButtonCallBack(gameObject2, isHuXi: true, Save);
			EffectButtonEvent.SetButtonCallBack(_btnPanel.Find("btn_back").gameObject, isHuXi: true, Back);
		}

		public void InitGameScore()
		{
		}

		public void ShowGameScore()
		{
		}

		public virtual void InitSettlement()
		{
			FriendEndScore friendEndScore = FriendTable.GetFriendEndScore();
			// A state up to FINISH means no finished friend game yet, so the screen is hidden
			// rather than filled with partial data.
			if (friendEndScore == null || FriendTable.GetFriendGameState() <= (int)PririRex.FriendTable_Step_Type.FINISH)
			{
				Hide();
				return;
			}
			int award_type = friendEndScore.award_type;
			int award_obj = friendEndScore.award_obj;
			int cost_way = friendEndScore.cost_way;
			// When award_type is 0, a fixed word is used; otherwise a text id is looked up. The
			// chosen word is then filled into the award description below.
			string text = award_type == 0 ? "钻石" : BririBex.RALREVANTextManager.Instance.GetByID("260009");
			GameObject gameObject = settlement.transform.Find("lbDescript").gameObject;
			gameObject.SetActive(value: false);
			logo.SetActive(value: false);
			mask.SetActive(value: true);
			// Award object codes 1, 2 and 4 each pick a description text; 0 or any other code
			// leaves the description hidden. GetTextureIcon uses the same codes.
			switch (award_obj)
			{
			case 0:
				gameObject.SetActive(value: false);
				break;
			case 1:
				gameObject.SetActive(value: true);
				gameObject.GetComponent<UILabel>().text = BririBex.RALREVANTextManager.Instance.GetByID("330011", text);
				break;
			case 2:
				gameObject.SetActive(value: true);
				gameObject.GetComponent<UILabel>().text = BririBex.RALREVANTextManager.Instance.GetByID("330010", text);
				break;
			case 4:
				gameObject.SetActive(value: true);
				gameObject.GetComponent<UILabel>().text = BririBex.RALREVANTextManager.Instance.GetByID("330012", text);
				break;
			}
			ZalvaFenGamePController zalvaFenGamePController = BririBex.GameFacade.Instance.RetrieveProxy("MahjongGameProxy") as ZalvaFenGamePController;
			// InitPlayersInfo runs before the loop so Players is current. Seats missing from it
			// are skipped, and their panels are left untouched.
			zalvaFenGamePController.InitPlayersInfo();
			// Index i is both the child name under Main ("0", "1", ...) and the index into every
			// end-score array, so those arrays need an entry for each occupied seat index.
			for (int i = 0; i < gameProxy.SeatCount; i++)
			{
				if (!zalvaFenGamePController.Players.ContainsKey(zalvaFenGamePController.GetPlayerSite(i)))
				{
					continue;
				}
				main.Find(i + "/win").gameObject.SetActive(value: false);
				main.Find(i + "/lose").gameObject.SetActive(value: false);
				Transform transform;
				// A score of exactly 0 uses the win panel, and every other field for this seat is
				// written under it.
				if (friendEndScore.score[i] >= 0)
				{
					transform = main.Find(i + "/win");
					transform.gameObject.SetActive(value: true);
				}
				else
				{
					transform = main.Find(i + "/lose");
					transform.gameObject.SetActive(value: true);
				}
				transform.Find("Name").GetComponent<UILabel>().text = friendEndScore.user_name[i].Replace(" ", string.Empty);
				transform.Find("ID").GetComponent<UILabel>().text = "ID:" + zalvaFenGamePController.Players[zalvaFenGamePController.GetPlayerSite(i)].iUserID;
				Transform transform2 = main.Find(i + "/Top");
				transform2.Find("AvatarBack").gameObject.SetActive(value: true);
				transform2.transform.Find("AgentCode").gameObject.SetActive(value: false);
				transform2.transform.Find("BindCode").gameObject.SetActive(value: false);
				// A null or empty proxy_code array hides the code for every seat. Otherwise each
				// seat's own entry decides what is shown.
				if (friendEndScore.proxy_code == null || (friendEndScore.proxy_code != null && friendEndScore.proxy_code.Length == 0))
				{
					transform2.transform.Find("BindCode").gameObject.SetActive(value: false);
				}
				else
				{
					if (friendEndScore.proxy_code[i] != null && friendEndScore.proxy_code[i] != string.Empty)
					{
						transform2.transform.Find("BindCode").gameObject.SetActive(value: true);
					}
					else
					{
						transform2.transform.Find("BindCode").gameObject.SetActive(value: false);
					}
					if (friendEndScore.proxy_code[i] != null)
					{
						// A code containing "S" is shown as an agent code with its first character
						// dropped, so "S123" shows "123". Any other non-null code shows unchanged
						// as a bind code. A null entry keeps both hidden.
						if (friendEndScore.proxy_code[i].Contains("S"))
						{
							transform2.transform.Find("BindCode").gameObject.SetActive(value: false);
							transform2.transform.Find("AgentCode").gameObject.SetActive(value: true);
							transform2.transform.Find("AgentCode/title").GetComponent<UILabel>().text = BririBex.RALREVANTextManager.Instance.GetByID("350085");
							transform2.transform.Find("AgentCode/val").GetComponent<UILabel>().text = friendEndScore.proxy_code[i].Substring(1);
						}
						else
						{
							transform2.transform.Find("BindCode").gameObject.SetActive(value: true);
							transform2.transform.Find("AgentCode").gameObject.SetActive(value: false);
							transform2.transform.Find("BindCode/title").GetComponent<UILabel>().text = BririBex.RALREVANTextManager.Instance.GetByID("350053");
							transform2.transform.Find("BindCode/val").GetComponent<UILabel>().text = friendEndScore.proxy_code[i];
						}
					}
				}
				if (i == FriendTable.GetRoomOwnerSite())
				{
					transform2.Find("Master").gameObject.SetActive(value: true);
				}
				else
				{
					transform2.Find("Master").gameObject.SetActive(value: false);
				}
				UITexture component = transform2.Find("Avatar").GetComponent<UITexture>();
				// The default icon is set first, so it stays in place when the image is empty or
				// "-", or until the web load replaces it.
				component.mainTexture = defaulticon.mainTexture;
				string text2 = friendEndScore.user_image[i];
				if (!string.IsNullOrEmpty(text2) && !text2.Equals("-"))
				{
					RALREVANLoadWebTexture.Instance.LoadTexture2D(component.gameObject, friendEndScore.user_image[i], -1);
				}
				Transform transform3 = transform.Find("info");
				// There are five stat rows, and their title ids run consecutively from the base
				// id: row j uses base plus j. Each end_score_count[i] needs at least five values.
				for (int j = 0; j < 5; j++)
				{
					int num = Convert.ToInt32("280027");
					num += j % 5;
					UILabel component2 = transform3.Find("Title" + j).GetComponent<UILabel>();
					component2.text = BririBex.RALREVANTextManager.Instance.GetByID(num.ToString());
					component2.color = ((j % 2 == 0) ? color1 : color2);
					transform3.Find("Number" + j).GetComponent<UILabel>().text = friendEndScore.end_score_count[i][j].ToString();
				}
				// The badge appears only for a last_ranking of exactly 1.
				if (friendEndScore.last_ranking[i] == 1)
				{
					transform2.Find("Billionaire").gameObject.SetActive(value: true);
				}
				else
				{
					transform2.Find("Billionaire").gameObject.SetActive(value: false);
				}
				Transform transform4 = main.Find(i + "/Buttom");
				int num2 = friendEndScore.cost_diamond[i];
				int num3 = friendEndScore.cost_reddiamond[i];
				int num4 = friendEndScore.award_value[i];
				transform4.Find("table").gameObject.SetActive(value: true);
				UITable component3 = transform4.Find("table").GetComponent<UITable>();
				GameObject gameObject2 = transform4.Find("table/diamonds").gameObject;
				GameObject gameObject3 = gameObject2.transform.Find("Label0").gameObject;
				GameObject gameObject4 = gameObject2.transform.Find("Label1").gameObject;
				gameObject3.SetActive(value: true);
				gameObject4.SetActive(value: false);
				gameObject2.SetActive(value: false);
				// cost_way decides who shows a cost. For 0 only the room owner does, for 1 only
				// seats ranked 1, and for 2 every seat; any other value hides it.
				if (cost_way == 0 && i == FriendTable.GetRoomOwnerSite())
				{
					gameObject2.SetActive(value: true);
				}
				else if (cost_way == 1 && friendEndScore.last_ranking[i] == 1)
				{
					gameObject2.SetActive(value: true);
				}
				else if (cost_way == 2)
				{
					gameObject2.SetActive(value: true);
				}
				int num5 = num2;
				string spriteName = "钻石";
				// If only red diamonds were spent, the red sprite and that amount are shown.
				// Otherwise both amounts are summed under the default sprite. For example, 0 and 3
				// shows the red sprite with "-3", while 2 and 3 shows "-5".
				if (num2 == 0 && num3 != 0)
				{
					spriteName = "红钻";
					num5 = num3;
				}
				else
				{
					num5 = num2 + num3;
				}
				gameObject2.transform.Find("icon").GetComponent<UISprite>().spriteName = spriteName;
				gameObject2.transform.Find("icon").GetComponent<UISprite>().MakePixelPerfect();
				// A total of zero shows "0", not "-0".
				if (num5 == 0)
				{
					gameObject3.GetComponent<UILabel>().text = "0";
				}
				else
				{
					gameObject3.GetComponent<UILabel>().text = "-" + num5;
				}
				GameObject gameObject5 = transform4.Find("table/diamonds0").gameObject;
				gameObject5.SetActive(value: false);
				GameObject gameObject6 = transform4.Find("table/award").gameObject;
				gameObject6.SetActive(value: false);
				// award_type 1 shows a positive award in the "award" node with a loaded icon
				// texture, and award_type 0 uses "diamonds0". A zero or negative award, or any
				// other type, shows neither.
				if (award_type == 1)
				{
					if (num4 > 0)
					{
						gameObject6.transform.Find("icon").GetComponent<UITexture>().mainTexture = BririBex.RALREVANTextureResManager.Instance.GetCurTextureByName("common_09");
						GameObject gameObject7 = gameObject6.transform.Find("Label0").gameObject;
						GameObject gameObject8 = gameObject6.transform.Find("Label1").gameObject;
						gameObject7.SetActive(value: false);
						gameObject8.SetActive(value: true);
						gameObject6.SetActive(value: true);
						gameObject8.GetComponent<UILabel>().text = "+" + num4;
						GetTextureIcon(gameObject6, award_obj);
					}
					else
					{
						gameObject6.SetActive(value: false);
					}
				}
				else if (award_type == 0 && num4 > 0)
				{
					gameObject5.SetActive(value: true);
					GameObject gameObject9 = gameObject5.transform.Find("Label0").gameObject;
					GameObject gameObject10 = gameObject5.transform.Find("Label1").gameObject;
					gameObject9.SetActive(value: false);
					gameObject10.SetActive(value: true);
					gameObject10.GetComponent<UILabel>().text = "+" + num4;
					GetTextureIcon(gameObject5, award_obj);
				}
				// The table is re-laid out because its children were just toggled.
				component3.repositionNow = true;
				// The score label is chosen by sign. A negative score shows the formatted value in
				// Red, zero shows "0" in Green, and a positive score shows the formatted value
				// with "+" in Green. Grey is always hidden.
				if (friendEndScore.score[i] < 0)
				{
					transform4.Find("Red").gameObject.SetActive(value: true);
					transform4.Find("Red").GetComponent<UILabel>().text = SSWYUnitConvert.GetFloatString(friendEndScore.score[i]);
					transform4.Find("Green").gameObject.SetActive(value: false);
					transform4.Find("Grey").gameObject.SetActive(value: false);
				}
				else if (friendEndScore.score[i] == 0)
				{
					transform4.Find("Green").gameObject.SetActive(value: true);
					transform4.Find("Green").GetComponent<UILabel>().text = friendEndScore.score[i].ToString();
					transform4.Find("Red").gameObject.SetActive(value: false);
					transform4.Find("Grey").gameObject.SetActive(value: false);
				}
				else
				{
					transform4.Find("Grey").gameObject.SetActive(value: false);
					transform4.Find("Green").gameObject.SetActive(value: true);
					transform4.Find("Green").GetComponent<UILabel>().text = "+" + SSWYUnitConvert.GetFloatString(friendEndScore.score[i]);
					transform4.Find("Red").gameObject.SetActive(value: false);
				}
			}
			roomNumberLabel.text = FriendTable.GetCurFriendTableId();
			// Convert.ToDateTime parses with the current culture and throws if room_ex_time cannot
			// be parsed, which would leave the header labels unset.
			DateTime dateTime = Convert.ToDateTime(friendEndScore.room_ex_time);
			dateLabel.text = dateTime.ToString("yyyy-MM-dd HH:mm");
			// This shows played games over the maximum, for example "3 / 8".
			gamecountLabel.text = FriendTable.GetGameCount() + " / " + FriendTable.GetMaxGameCount();
			baseCountLabel.text = SSWYUnitConvert.GetFloatString(FriendTable.GetCurDifen());
		}

		/// <summary>
		/// All three award icons are hidden first, so a reused node never shows two. Codes 1, 2 and
		/// 4 then show one icon, and any other code shows none.
		/// </summary>
		protected void GetTextureIcon(GameObject g, int awardtype)
		{
			g.transform.Find("Award_FangZhu").gameObject.SetActive(value: false);
			g.transform.Find("Award_DaYingJia").gameObject.SetActive(value: false);
			g.transform.Find("Award_SuiJi").gameObject.SetActive(value: false);
			switch (awardtype)
			{
			case 1:
				g.transform.Find("Award_FangZhu").gameObject.SetActive(value: true);
				break;
			case 2:
				g.transform.Find("Award_DaYingJia").gameObject.SetActive(value: true);
				break;
			case 4:
				g.transform.Find("Award_SuiJi").gameObject.SetActive(value: true);
				break;
			}
		}

		private void Share(GameObject go)
		{
			// The share picker is opened by notification, and ToShare is passed along to receive
			// the chosen target.
			BririBex.GameFacade.Instance.SendNotification("ShareMediatorshow", new BririBex.ShareDispath(BririBex.ShareTarget.ShareImage, ToShare));
		}

		private void ToShare(BririBex.Sdk sdk)
		{
			// An Sdk value not listed starts no coroutine, so the buttons stay visible and nothing
			// is shared.
			switch (sdk)
			{
			case BririBex.Sdk.WX:
				Main.instance.StartCoroutine(WaitFor2Frame(share));
				break;
			case BririBex.Sdk.SG:
				Main.instance.StartCoroutine(WaitFor2Frame(shareSG));
				break;
			case BririBex.Sdk.MO:
				Main.instance.StartCoroutine(WaitFor2Frame(shareMO));
				break;
			case BririBex.Sdk.CN:
				Main.instance.StartCoroutine(WaitFor2Frame(shareCn));
				break;
			}
		}

		private void Save(GameObject go)
		{
			Main.instance.StartCoroutine(WaitFor2Frame(save));
		}

		private void Back(GameObject go)
		{
			// The loading screen and input lock go up under the same "back lobby" key before the
			// notification is sent and the hall is reopened.
			BririBex.SSWYUILoading.Instance.Show("back lobby");
			BririBex.SSWYUIMask.Instance.Lock("back lobby", BririBex.MaskDepthEnum.LockDepth);
			BririBex.GameFacade.Instance.SendNotification("back lobby");
			ElteNo.GameHall.XDataMessage.tblMessageEvent.BackToHall();
		}

		public void ShowSettlement()
		{
			// Card data is reset even when the screen ends up hidden. This method does not fill
			// the panels itself; InitSettlement has to run for them to hold data.
			gProxy.ResetCardData();
			FriendEndScore friendEndScore = FriendTable.GetFriendEndScore();
			if (friendEndScore == null || FriendTable.GetFriendGameState() <= (int)PririRex.FriendTable_Step_Type.FINISH)
			{
				Hide();
				return;
			}
			_view.SetActive(value: true);
			settlement.SetActive(value: true);
			// The connection is closed only once the settlement is actually shown.
			FriendTable.GameOverToCloseConnect();
		}

		public void UpdateRankInfo()
		{
		}

		private void CloseRank(GameObject go)
		{
		}

		/// <summary>
		/// Passing true shows the mask and buttons and hides the logo, and false does the reverse.
		/// </summary>
		public void ShowSettltmentButton(bool isActive)
		{
			mask.SetActive(isActive);
			logo.SetActive(!isActive);
			_btnPanel.gameObject.SetActive(isActive);
		}

		private IEnumerator WaitFor2Frame(Action ac)
		{
			// Hides the buttons and mask and shows the logo before the two frames pass, so the
			// captured image carries the logo and no controls. The buttons are not turned back on
			// here; whoever handles the share or save action has to call
			// ShowSettltmentButton(true) again.
			ShowSettltmentButton(isActive: false);
			// The two yields let the UI change render before the action runs.
			yield return null;
			yield return null;
			if (ac != null)
			{
				ac();
			}
		}

		public override void Hide()
		{
			// This guards against Hide being called before the view exists, and it still forwards
			// to base.Hide.
			if (_view != null)
			{
				_view.transform.Find("Settlement").gameObject.SetActive(value: false);
			}
			base.Hide();
		}

		private void ButtonDown(GameObject go)
		{
		}

		private void ButtonUp(GameObject go)
		{
		}
	}
}
