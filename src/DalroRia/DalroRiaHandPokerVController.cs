/*
 * Shows and animates the local player's hand of cards in a card-table view, and turns
 * press-and-drag input on those cards into a selection. Cards live in the shared
 * RALREVANPokerManager.instance.lMyPoker list, and each card is named by its numeric id. A deal
 * goes through SendPokerForSelf and PlayPokerSelfRoutine, and a full rebuild goes through
 * UpdateMypoker and UpdateMypokersRoutine. The rebuild waits on the manager's isSendOver and
 * isSendPoker flags until any deal finishes. Onpress, OnDragPoker, OnDragoverPoker, OnDragOutPoker
 * and CheckPokerColor share the drag fields to highlight a run of cards, and on release they raise
 * the selected cards to y 25. Every method first checks its static XLua bridge and, if one is set,
 * hands the call to it and skips the C# body.
 */
using System;
using System.Collections;
using UnityEngine;
using BririBex;
using ElteNo.Ddz;

namespace DalroRia
{
	public class DalroRiaHandPokerVController : RALREVANViewLocalBase
	{
		/// <summary>
		/// Desk proxy fetched in Prog_InitView; its NWhichtalk, IsEmptyDesk and IsShowDipai values
		/// gate input, dealing and the bottom-card notification.
		/// </summary>
		private DalroRiaDeskPController ddzproxyvar;

		private Transform _parentObjvar;

		private Transform _parentPhonevar;

		private Transform _parentPcvar;

		/// <summary>
		/// Called during a deal with the count of cards shown so far (1, 2, 3, ...), once per card.
		/// </summary>
		public Action<int> refreshPokerNum;

		private GameObject _pokernomalvar;

		private GameObject _pokerparvar;

		private GameObject _pokerboxvar;

		public Transform threePeoplevar;

		public Transform fouPeoplevar;

		public Transform fivePeoplevar;

		public Transform baseParentvar;

		public Transform commonvar;

		/// <summary>
		/// True between press and release of a card; the drag handlers do nothing while it is
		/// false.
		/// </summary>
		private bool isPressPoker = false;

		/// <summary>
		/// Card the current press started on; cleared on release. CheckPokerColor highlights from
		/// this card's index to the hovered card's index.
		/// </summary>
		private GameObject pressGo;

		/// <summary>
		/// Latest non-zero horizontal drag delta, compared by sign with startvector to tell whether
		/// the drag has reversed direction.
		/// </summary>
		private Vector2 curvector = Vector2.zero;

		/// <summary>
		/// Drag delta at the start of the current drag direction; OnDragPoker sets it from the
		/// first non-zero delta, and OnDragOutPoker resets it when the pointer leaves the pressed
		/// card.
		/// </summary>
		private Vector2 startvector = Vector2.zero;

		public DalroRiaHandPokerVController(SSWYUIAsset asset) : base(asset)
		{
			{
				// The base constructor always runs; only the rest of the body is handed to the
				// bridge.
				XLua.DelegateBridge xluaFunction = _c__Hotfix0_ctor;
				if (xluaFunction != null)
				{
					xluaFunction.__Gen_Delegate_Imp25(this, asset);
				}
			}
		}

		protected override void Prog_InitView()
		{
			{
				XLua.DelegateBridge xluaFunction = __Hotfix0_Prog_InitView;
				if (xluaFunction != null)
				{
					xluaFunction.__Gen_Delegate_Imp2(this);
					return;
				}
			}

			base.Prog_InitView();
			// Prog_InitView must run before any other method here, because all of them read the
			// proxy and transforms found below.
			ddzproxyvar = GameFacade.Instance.RetrieveProxy("DdzDeskProxy") as DalroRiaDeskPController;
			threePeoplevar = _view.transform.Find("ThreePeople");
			fouPeoplevar = _view.transform.Find("FourPeople");
			fivePeoplevar = _view.transform.Find("FivePeople");
			commonvar = _view.transform.Find("common");
			// All three seat layouts are hidden first, then the three-player layout is shown and
			// used as the parent for everything below.
			threePeoplevar.gameObject.SetActive(false);
			fouPeoplevar.gameObject.SetActive(false);
			fivePeoplevar.gameObject.SetActive(false);
			baseParentvar = threePeoplevar;
			baseParentvar.gameObject.SetActive(true);
			_parentPhonevar = baseParentvar.transform.Find("anchorbtm");
			_parentPcvar = baseParentvar.transform.Find("anchorbtmpc");
			_parentPhonevar.gameObject.SetActive(false);
			_parentPcvar.gameObject.SetActive(false);
			// _parentObjvar must be set before mypoker and pokerbg are looked up under it, so this
			// line has to stay ahead of them.
			_parentObjvar = _parentPcvar;
			_parentPcvar.gameObject.SetActive(true);
			// Removing before adding keeps the handler registered only once if the view is
			// initialised again.
			Main.updateEvent -= HandPokerViewUpdate;
			Main.updateEvent += HandPokerViewUpdate;
			// Template card cloned by CreatePokerById; the cards themselves are parented under
			// mypoker.
			_pokernomalvar = commonvar.Find("poker/cardnomal").gameObject;
			_pokerparvar = _parentObjvar.Find("mypoker").gameObject;
			_pokerboxvar = _parentObjvar.Find("pokerbg").gameObject;
			_pokerboxvar.SetActive(false);
		}

		public Transform GetSceneTransform()
		{
			{
				XLua.DelegateBridge xluaFunction = __Hotfix0_GetSceneTransform;
				if (xluaFunction != null)
				{
					return xluaFunction.__Gen_Delegate_Imp62(this);
				}
			}

			if (_view != null)
			{
				return _view.transform;
			}
			return null;
		}

		/// <summary>
		/// Runs each frame through Main.updateEvent; a right mouse button press while NWhichtalk is
		/// 0 sends the send-cards notification.
		/// </summary>
		private void HandPokerViewUpdate()
		{
			{
				XLua.DelegateBridge xluaFunction = __Hotfix0_HandPokerViewUpdate;
				if (xluaFunction != null)
				{
					xluaFunction.__Gen_Delegate_Imp2(this);
					return;
				}
			}

			if (Input.GetMouseButtonDown(1) && ddzproxyvar.NWhichtalk == 0)
			{
				GameFacade.Instance.SendNotification("DdzMenuMediatorSendPokers");
			}
		}

		public void SetPokerBox(bool active)
		{
			{
				XLua.DelegateBridge xluaFunction = __Hotfix0_SetPokerBox;
				if (xluaFunction != null)
				{
					xluaFunction.__Gen_Delegate_Imp20(this, active);
					return;
				}
			}

			_pokerboxvar.SetActive(active);
		}

		/// <summary>
		/// Clears the bottom-card display and the current hand, then starts the deal on
		/// Main.instance. Both entries of poker must exist, because poker[0] and poker[1] are split
		/// unconditionally.
		/// </summary>
		public void SendPokerForSelf(string[] poker)
		{
			{
				XLua.DelegateBridge xluaFunction = __Hotfix0_SendPokerForSelf;
				if (xluaFunction != null)
				{
					xluaFunction.__Gen_Delegate_Imp25(this, poker);
					return;
				}
			}

			// poker[0] holds the ids dealt face-down. poker[1] holds the ids revealed by
			// ReFreshMypoker, applied in reversed order.
			string[] array = poker[0].Split(',');
			string[] arr = poker[1].Split(',');
			arr = arrSort(arr);
			GameFacade.Instance.SendNotification("DdzPokerMediatorcleardipai");
			ClearMyHandPoker();
			Main.instance.StartCoroutine(PlayPokerSelf(array, arr));
		}

		/// <summary>
		/// Returns a new array holding arr in reverse order (for example ["3","7","9"] becomes
		/// ["9","7","3"]), or null for a null or empty array; nothing is sorted.
		/// </summary>
		private string[] arrSort(string[] arr)
		{
			{
				XLua.DelegateBridge xluaFunction = __Hotfix0_arrSort;
				if (xluaFunction != null)
				{
					return xluaFunction.__Gen_Delegate_Imp430(this, arr);
				}
			}

			if (arr == null || arr.Length == 0)
			{
				return null;
			}
			int num = arr.Length;
			string[] array = new string[num];
			int num2 = 0;
			for (int i = num - 1; i >= 0; i--)
			{
				array[num2] = arr[i];
				num2++;
			}
			return array;
		}

		private IEnumerator PlayPokerSelf(string[] data0, string[] data1)
		{
			{
				XLua.DelegateBridge xluaFunction = __Hotfix0_PlayPokerSelf;
				if (xluaFunction != null)
				{
					return xluaFunction.__Gen_Delegate_Imp448(this, data0, data1);
				}
			}

			return PlayPokerSelfRoutine(data0, data1);
		}

		private IEnumerator PlayPokerSelfRoutine(string[] data0, string[] data1)
		{
			RALREVANPokerManager instance = RALREVANPokerManager.instance;
			// While a deal runs, isSendOver is false and isSendPoker is true.
			// UpdateMypokersRoutine waits on these two flags, so every path that completes
			// the deal has to restore them.
			instance.isSendOver = false;
			instance.isSendPoker = true;
			// Cell width comes from the raw id count, so ids later skipped as out of range still
			// take up layout space.
			float lSize = instance.UpdateCellwidthByPokercount(data0.Length);
			// An empty desk stops the deal sound and ends the coroutine at once. The sending flags
			// are restored first, so a waiting rebuild is released.
			if (ddzproxyvar.IsEmptyDesk)
			{
				DalroRiaSoundHelper.instance.StopEffectSound("07");
				instance.isSendOver = true;
				instance.isSendPoker = false;
				yield break;
			}
			// Keeps only ids 1 to 54 and creates each card hidden. A parse failure leaves the loop
			// silently, keeping the cards made so far.
			try
			{
				for (int i = 0; i < data0.Length; i++)
				{
					int id = int.Parse(data0[i]);
					if (id > 0 && id < 55)
					{
						instance.lMyPoker.Add(instance.CreatePokerById(id, _pokerparvar.transform, _pokernomalvar));
						instance.lMyPoker[instance.lMyPoker.Count - 1].gameObject.SetActive(false);
					}
				}
			}
			catch
			{
			}
			for (int j = 0; j < instance.lMyPoker.Count; j++)
			{
				try
				{
					GameObject gameObject = instance.lMyPoker[j];
					// Centres the row on x = 0: with lSize 40 and three ids, j = 0, 1, 2 give -40,
					// 0 and 40.
					gameObject.transform.localPosition = new Vector3(lSize * j - lSize * data0.Length / 2f + lSize / 2f, 0f, 0f);
					// Depth j*2+1 keeps the cards stacked left to right at odd depths.
					instance.SetPokerDepth(gameObject, j * 2 + 1);
					instance.SetPokerColor(gameObject, false);
					// Clearing each handler before combining leaves exactly one of each on the
					// card, even if it was registered before.
					UIEventListener.Get(gameObject).onDragOver = null;
					UIEventListener.Get(gameObject).onPress = null;
					UIEventListener.Get(gameObject).onDragOut = null;
					UIEventListener.Get(gameObject).onDrag = null;
					UIEventListener.Get(gameObject).onPress = (UIEventListener.BoolDelegate)Delegate.Combine(UIEventListener.Get(gameObject).onPress, new UIEventListener.BoolDelegate(Onpress));
					UIEventListener.Get(gameObject).onDragOver = (UIEventListener.VoidDelegate)Delegate.Combine(UIEventListener.Get(gameObject).onDragOver, new UIEventListener.VoidDelegate(OnDragoverPoker));
					UIEventListener.Get(gameObject).onDragOut = (UIEventListener.VoidDelegate)Delegate.Combine(UIEventListener.Get(gameObject).onDragOut, new UIEventListener.VoidDelegate(OnDragOutPoker));
					UIEventListener.Get(gameObject).onDrag = (UIEventListener.VectorDelegate)Delegate.Combine(UIEventListener.Get(gameObject).onDrag, new UIEventListener.VectorDelegate(OnDragPoker));
					refreshPokerNum(j + 1);
					gameObject.SetActive(true);
				}
				catch
				{
				}
				// Reveals one card every 0.03 s; an exception for one card skips only that card.
				yield return new WaitForSeconds(0.03f);
			}
			yield return new WaitForSeconds(0.03f);
			try
			{
				// ReFreshMypoker reads data1 by index for every card in the list, so data1 needs
				// at least as many entries as lMyPoker; any failure is swallowed here.
				ReFreshMypoker(data1);
			}
			catch
			{
			}
			if (!ddzproxyvar.IsShowDipai)
			{
				GameFacade.Instance.SendNotification("DdzPokerMediatorshowdipaiback");
			}
			// Marks the deal as finished, which releases any UpdateMypokersRoutine waiting on
			// these flags.
			instance.isSendOver = true;
			instance.isSendPoker = false;
		}

		/// <summary>
		/// Turns every card in the list face up: it renames the card to data[i], updates its face,
		/// and flips it from -180 to 0 degrees about Y over 0.3 s. It then re-spaces the row using
		/// the width for data.Length.
		/// </summary>
		private void ReFreshMypoker(string[] data)
		{
			{
				XLua.DelegateBridge xluaFunction = __Hotfix0_ReFreshMypoker;
				if (xluaFunction != null)
				{
					xluaFunction.__Gen_Delegate_Imp25(this, data);
					return;
				}
			}

			if (ddzproxyvar.IsEmptyDesk)
			{
				ClearMyHandPoker();
				return;
			}
			RALREVANPokerManager instance = RALREVANPokerManager.instance;
			float num = instance.UpdateCellwidthByPokercount(data.Length);
			for (int i = 0; i < instance.lMyPoker.Count; i++)
			{
				GameObject go = instance.lMyPoker[i];
				go.SetActive(true);
				go.transform.localRotation = Quaternion.Euler(new Vector3(0f, -180f, 0f));
				TweenRotation.Begin(go, 0.3f, Quaternion.Euler(Vector3.zero));
				go.name = data[i];
				int id = int.Parse(go.name);
				instance.UpdatePokerById(go, id);
				go.transform.localPosition = new Vector3(num * i - num * data.Length / 2f + num / 2f, 0f);
				instance.SetPokerColor(go, false);
			}
		}

		/// <summary>
		/// On press, stores the card and highlights it. On release, each highlighted card toggles:
		/// a raised one drops to y 0, and a lowered one rises to 25 and is counted. Highlights are
		/// then cleared and the drag state reset.
		/// </summary>
		private void Onpress(GameObject go, bool ispress)
		{
			{
				XLua.DelegateBridge xluaFunction = __Hotfix0_Onpress;
				if (xluaFunction != null)
				{
					xluaFunction.__Gen_Delegate_Imp24(this, go, ispress);
					return;
				}
			}

			isPressPoker = ispress;
			var instance = RALREVANPokerManager.instance;
			if (!ispress)
			{
				int num = 0;
				for (int i = 0; i < instance.lMyPoker.Count; i++)
				{
					Transform transform = instance.lMyPoker[i].transform;
					bool flag = instance.IsPokerPressIconShow(transform);
					if (flag && transform.localPosition.y > 0f)
					{
						transform.localPosition = new Vector3(transform.localPosition.x, 0f, transform.localPosition.z);
					}
					else if (flag)
					{
						transform.localPosition = new Vector3(transform.localPosition.x, 25f, transform.localPosition.z);
						num++;
					}
					instance.SetPokerColor(transform.gameObject, false);
				}
				// Exactly one newly raised card asks for a suggestion built from the released
				// card's id; more than five raised ask for a suggestion from the whole selection;
				// two to five keep the selection as it is.
				if (num == 1)
				{
					SetPokerUpByTips(go.name);
				}
				else if (num > 5)
				{
					SetDragFinshTips();
				}
				pressGo = null;
				curvector = Vector2.zero;
				startvector = Vector2.zero;
				// Whether the current selection can be sent decides the enabled look of the send
				// button.
				bool btnSelected = RALREVANPokerManager.instance.DidPokerCanSend();
				GameFacade.Instance.SendNotification("DdzMenuMediatorsetbtnchupaialpha", btnSelected);
			}
			else
			{
				pressGo = go;
				instance.SetPokerColor(go, ispress);
			}
		}

		private void OnDragoverPoker(GameObject go)
		{		
			{
				XLua.DelegateBridge xluaFunction = __Hotfix0_OnDragoverPoker;
				if (xluaFunction != null)
				{
					xluaFunction.__Gen_Delegate_Imp25(this, go);
					return;
				}
			}

            if (!isPressPoker)
            {
                return;
            }
			// The hovered card is highlighted only if it is not the pressed card and the drag has
			// not reversed (current and start x deltas share a sign or one is zero).
			if (pressGo != null && pressGo.name != go.name && curvector.x * startvector.x >= 0f)
			{
				RALREVANPokerManager.instance.SetPokerColor(go, true);
			}
			CheckPokerColor(go);
		}

		private void OnDragOutPoker(GameObject go)
		{
			{
				XLua.DelegateBridge xluaFunction = __Hotfix0_OnDragOutPoker;
				if (xluaFunction != null)
				{
					xluaFunction.__Gen_Delegate_Imp25(this, go);
					return;
				}
			}

			if (!isPressPoker)
			{
				return;
			}
			// Leaving the pressed card starts a fresh direction from the current delta; leaving
			// another card after a reversal removes its highlight.
			if (pressGo != null && pressGo.name == go.name)
			{
				startvector = curvector;
			}
			else if (startvector.x * curvector.x < 0f)
			{
				RALREVANPokerManager.instance.SetPokerColor(go, false);
			}
			CheckPokerColor(go);
		}

		private void OnDragPoker(GameObject go, Vector2 vector)
		{
			{
				XLua.DelegateBridge xluaFunction = __Hotfix0_OnDragPoker;
				if (xluaFunction != null)
				{
					xluaFunction.__Gen_Delegate_Imp74(this, go, vector);
					return;
				}
			}

			if (!isPressPoker)
			{
				return;
			}
			// Zero x deltas are ignored, so purely vertical movement never changes the recorded
			// direction.
			if (vector.x != 0f)
			{
				curvector = vector;
				if (startvector.x == 0f)
				{
					startvector = curvector;
				}
			}
		}

		/// <summary>
		/// Highlights every card between the pressed card and go, both included, and clears the
		/// rest. For example, pressed index 2 and hovered index 5 highlight 2 to 5. An unknown go
		/// leaves colours unchanged.
		/// </summary>
		private void CheckPokerColor(GameObject go)
		{
			{
				XLua.DelegateBridge xluaFunction = __Hotfix0_CheckPokerColor;
				if (xluaFunction != null)
				{
					xluaFunction.__Gen_Delegate_Imp25(this, go);
					return;
				}
			}

			var instance = RALREVANPokerManager.instance;
			int num = instance.lMyPoker.IndexOf(pressGo);
			int num2 = instance.lMyPoker.IndexOf(go);
			if (num2 == -1)
			{
				return;
			}
			int num3 = (num2 <= num) ? num2 : num;
			int num4 = (num2 > num) ? num2 : num;
			for (int i = 0; i < instance.lMyPoker.Count; i++)
			{
				if (i < num3 || i > num4)
				{
					instance.SetPokerColor(instance.lMyPoker[i], false);
				}
				else
				{
					instance.SetPokerColor(instance.lMyPoker[i], true);
				}
			}
		}

		/// <summary>
		/// Raises to y 25 every card whose id is in the comma-separated msg, without lowering cards
		/// that are already raised. The inner loop stops at the first match, so a repeated id
		/// raises only one card per entry.
		/// </summary>
		public void UpdateClickPoker(string msg)
		{
			{
				XLua.DelegateBridge xluaFunction = __Hotfix0_UpdateClickPoker;
				if (xluaFunction != null)
				{
					xluaFunction.__Gen_Delegate_Imp25(this, msg);
					return;
				}
			}

			if (!string.IsNullOrEmpty(msg))
			{
				var instance = RALREVANPokerManager.instance;
				string[] array = msg.Split(',');
				for (int i = 0; i < array.Length; i++)
				{
					for (int j = 0; j < instance.lMyPoker.Count; j++)
					{
						int num = Convert.ToInt32(array[i]);
						int num2 = Convert.ToInt32(instance.lMyPoker[j].name);
						if (num == num2)
						{
							RALREVANPokerManager.instance.lMyPoker[j].transform.localPosition = new Vector3
							(
								instance.lMyPoker[j].transform.localPosition.x,
								25f,
								instance.lMyPoker[j].transform.localPosition.z
							);
							// Sent once per matched id, each time enabling the send button.
							GameFacade.Instance.SendNotification("DdzMenuMediatorsetbtnchupaialpha", true);
							break;
						}
					}
				}
			}
		}

		private void SetPokerUpByTips(string id)
		{
			{
				XLua.DelegateBridge xluaFunction = __Hotfix0_SetPokerUpByTips;
				if (xluaFunction != null)
				{
					xluaFunction.__Gen_Delegate_Imp25(this, id);
					return;
				}
			}

			// Asks TableWin.GetNotifyCards for cards to pair with the card id and the current
			// selection, then raises the returned cards.
			RALREVANPokerManager instance = RALREVANPokerManager.instance;
			int nHandcard = int.Parse(id);
			string notifycardstr = string.Empty;
			string seltpokers = instance.GetSeltPokers();
			notifycardstr = TableWin.GetNotifyCards(nHandcard, seltpokers);
			UpPokers(notifycardstr);
		}

		private void SetDragFinshTips()
		{
			{
				XLua.DelegateBridge xluaFunction = __Hotfix0_SetDragFinshTips;
				if (xluaFunction != null)
				{
					xluaFunction.__Gen_Delegate_Imp2(this);
					return;
				}
			}

			// Same as SetPokerUpByTips, but the suggestion is built from the selection alone.
			RALREVANPokerManager instance = RALREVANPokerManager.instance;
			string notifycardstr = string.Empty;
			string seltpokers = instance.GetSeltPokers();
			notifycardstr = TableWin.GetNotifyCards(seltpokers);
			UpPokers(notifycardstr);
		}

		/// <summary>
		/// An empty suggestion leaves the hand untouched. Otherwise all cards are lowered and
		/// unhighlighted first, then each card whose name appears in the list is raised to 25, and
		/// duplicate names all rise.
		/// </summary>
		private void UpPokers(string notifycardstr)
		{
			{
				XLua.DelegateBridge xluaFunction = __Hotfix0_UpPokers;
				if (xluaFunction != null)
				{
					xluaFunction.__Gen_Delegate_Imp25(this, notifycardstr);
					return;
				}
			}

			if (string.IsNullOrEmpty(notifycardstr))
			{
				return;
			}
			RALREVANPokerManager instance = RALREVANPokerManager.instance;
			ResetAllPokerPositionForSelf();
			string[] array = notifycardstr.Split(',');
			if (instance.lMyPoker != null && instance.lMyPoker.Count > 0)
			{
				for (int i = 0; i < array.Length; i++)
				{
					string b = array[i];
					for (int j = 0; j < instance.lMyPoker.Count; j++)
					{
						string name = instance.lMyPoker[j].name;
						GameObject gameObject = instance.lMyPoker[j];
						if (b == name)
						{
							gameObject.transform.localPosition = new Vector3
							(
								gameObject.transform.localPosition.x,
								25f,
								gameObject.transform.localPosition.z
							);
						}
					}
				}
			}
		}

		/// <summary>
		/// True when any card's name equals the decimal text of id; the whole list is scanned even
		/// after a match.
		/// </summary>
		private bool GetIsSamePokerId(int id)
		{
			{
				XLua.DelegateBridge xluaFunction = __Hotfix0_GetIsSamePokerId;
				if (xluaFunction != null)
				{
					return Convert.ToBoolean(xluaFunction.__Gen_Delegate_Imp28(this, id));
				}
			}

			bool result = false;
			if (RALREVANPokerManager.instance.lMyPoker != null && RALREVANPokerManager.instance.lMyPoker.Count > 0)
			{
				foreach (GameObject current in RALREVANPokerManager.instance.lMyPoker)
				{
					if (current.name == id.ToString())
					{
						result = true;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Lowers every card to y 0 and clears highlights; the send button is disabled only when
		/// there is at least one card.
		/// </summary>
		public void ResetAllPokerPositionForSelf()
		{
			{
				XLua.DelegateBridge xluaFunction = __Hotfix0_ResetAllPokerPositionForSelf;
				if (xluaFunction != null)
				{
					xluaFunction.__Gen_Delegate_Imp2(this);
					return;
				}
			}

			RALREVANPokerManager instance = RALREVANPokerManager.instance;
			if (instance.lMyPoker != null && instance.lMyPoker.Count > 0)
			{
				foreach (GameObject current in instance.lMyPoker)
				{
					current.transform.localPosition = new Vector3(current.transform.localPosition.x, 0f, current.transform.localPosition.z);
					instance.SetPokerColor(current, false);
				}
				GameFacade.Instance.SendNotification("DdzMenuMediatorsetbtnchupaialpha", false);
			}
		}

		/// <summary>
		/// Destroys the listed cards, then any children still under mypoker, then empties the list.
		/// With an empty list nothing is destroyed, including stray children.
		/// </summary>
		public void ClearMyHandPoker()
		{
			{
				XLua.DelegateBridge xluaFunction = __Hotfix0_ClearMyHandPoker;
				if (xluaFunction != null)
				{
					xluaFunction.__Gen_Delegate_Imp2(this);
					return;
				}
			}

			if (RALREVANPokerManager.instance.lMyPoker != null && RALREVANPokerManager.instance.lMyPoker.Count > 0)
			{
				foreach (GameObject current in RALREVANPokerManager.instance.lMyPoker)
				{
					UnityEngine.Object.DestroyImmediate(current);
				}
				if (_pokerparvar.transform.childCount > 0)
				{
					for (int i = _pokerparvar.transform.childCount - 1; i >= 0; i--)
					{
						UnityEngine.Object.DestroyImmediate(_pokerparvar.transform.GetChild(i).gameObject);
					}
				}
				RALREVANPokerManager.instance.lMyPoker.Clear();
			}
		}

		/// <summary>
		/// Logs the listed card names next to the children of mypoker so the two sets can be
		/// compared.
		/// </summary>
		public void PrintMyHandPokers()
		{
			{
				XLua.DelegateBridge xluaFunction = __Hotfix0_PrintMyHandPokers;
				if (xluaFunction != null)
				{
					xluaFunction.__Gen_Delegate_Imp2(this);
					return;
				}
			}

			Debug.Log("PrintMyHandPokers ");
			if (_view == null)
			{
				return;
			}
			if (RALREVANPokerManager.instance.lMyPoker != null && RALREVANPokerManager.instance.lMyPoker.Count > 0)
			{
				Debug.Log("PrintMyHandPokers Count:" + RALREVANPokerManager.instance.lMyPoker.Count);
				for (int i = 0; i < RALREVANPokerManager.instance.lMyPoker.Count; i++)
				{
					Debug.Log("PrintMyHandPokers lMyPoker:" + RALREVANPokerManager.instance.lMyPoker[i].name);
				}
			}
			if (_pokerparvar.transform.childCount > 0)
			{
				Debug.Log("_pokerpar Count:" + _pokerparvar.transform.childCount);
				for (int j = 0; j < _pokerparvar.transform.childCount; j++)
				{
					Debug.Log("PrintMyHandPokers _pokerpar:" + _pokerparvar.transform.GetChild(j).gameObject.name);
				}
			}
		}

		/// <summary>
		/// Clears the hand immediately, then rebuilds it from data on Main.instance; nothing
		/// happens before Prog_InitView has set _view.
		/// </summary>
		public void UpdateMypoker(string data)
		{
			{
				XLua.DelegateBridge xluaFunction = __Hotfix0_UpdateMypoker;
				if (xluaFunction != null)
				{
					xluaFunction.__Gen_Delegate_Imp25(this, data);
					return;
				}
			}

			if (_view != null)
			{
				ClearMyHandPoker();
				Main.instance.StartCoroutine(UpdateMypokers(data));
			}
		}

		private IEnumerator UpdateMypokers(string data)
		{
			{
				XLua.DelegateBridge xluaFunction = __Hotfix0_UpdateMypokers;
				if (xluaFunction != null)
				{
					return xluaFunction.__Gen_Delegate_Imp442(this, data);
				}
			}

			return UpdateMypokersRoutine(data);
		}

		private IEnumerator UpdateMypokersRoutine(string data)
		{
			RALREVANPokerManager instance = RALREVANPokerManager.instance;
			if (_view == null)
			{
				yield break;
			}
			// Polls once per frame while a deal is running, so the rebuild never mixes with cards
			// still being dealt.
			while (!instance.isSendOver && instance.isSendPoker)
			{
				yield return 0;
			}
			// The single text "0" means an empty hand.
			if (data.Length == 1 && data == "0")
			{
				ClearMyHandPoker();
			}
			else if (_view != null)
			{
				try
				{
					// The ids are reversed before the cards are created, so they appear in the
					// opposite order to data.
					string[] array = data.Split(',');
					var result = arrSort(array);
					array = result;
					for (int i = 0; i < array.Length; i++)
					{
						int id = int.Parse(array[i]);
						if (id > 0 && id < 55)
						{
							instance.lMyPoker.Add(instance.CreatePokerById(id, _pokerparvar.transform, _pokernomalvar));
						}
					}
					// Width uses the number of cards actually created, while the x positions below
					// use array.Length.
					float lSize = instance.UpdateCellwidthByPokercount(instance.lMyPoker.Count);
					for (int j = 0; j < instance.lMyPoker.Count; j++)
					{
						var go = instance.lMyPoker[j];
						instance.SetPokerDepth(go, j * 2 + 1);
						// Any older TweenPosition is removed so only the new slide drives the
						// card.
						if (go.GetComponent<TweenPosition>() != null)
						{
							UnityEngine.Object.Destroy(go.GetComponent<TweenPosition>());
						}
						TweenPosition tweenPosition = go.AddComponent<TweenPosition>();
						// Each card slides sideways to its slot over 0.3 s from an offset of 10
						// units, or 0.5 with more than 17 cards. Cards up to index Count/2 start
						// to the left and the rest start to the right; with 20 cards, indexes 0 to
						// 10 come from the left.
						float num = 10f;
						if (instance.lMyPoker.Count > 17)
						{
							num = 0.5f;
						}
						if (j <= instance.lMyPoker.Count / 2)
						{
							tweenPosition.from = new Vector3(lSize * j - lSize * array.Length / 2f + lSize / 2f - num, 0f, 0f);
						}
						else
						{
							tweenPosition.from = new Vector3(lSize * j - lSize * array.Length / 2f + lSize / 2f + num, 0f, 0f);
						}
						tweenPosition.to = new Vector3(lSize * j - lSize * array.Length / 2f + lSize / 2f, 0f, 0f);
						tweenPosition.duration = 0.30f;
						instance.SetPokerColor(go, false);
						instance.ShowDizhuPokerIcon(0, array, j, go);
						UIEventListener.Get(go).onDragOver = null;
						UIEventListener.Get(go).onPress = null;
						UIEventListener.Get(go).onDragOut = null;
						UIEventListener.Get(go).onDrag = null;
						UIEventListener.Get(go).onPress = (UIEventListener.BoolDelegate)Delegate.Combine(UIEventListener.Get(go).onPress, new UIEventListener.BoolDelegate(Onpress));
						UIEventListener.Get(go).onDragOver = (UIEventListener.VoidDelegate)Delegate.Combine(UIEventListener.Get(go).onDragOver, new UIEventListener.VoidDelegate(OnDragoverPoker));
						UIEventListener.Get(go).onDragOut = (UIEventListener.VoidDelegate)Delegate.Combine(UIEventListener.Get(go).onDragOut, new UIEventListener.VoidDelegate(OnDragOutPoker));
						UIEventListener.Get(go).onDrag = (UIEventListener.VectorDelegate)Delegate.Combine(UIEventListener.Get(go).onDrag, new UIEventListener.VectorDelegate(OnDragPoker));
					}
					// A hand of exactly 20 cards also plays the bottom-card insert animation.
					if (instance.lMyPoker.Count == 20)
					{
						Main.instance.StartCoroutine(PlayInsertPokerAnmition(array));
					}
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Entry point for the insert animation; the routine is static and works only on the
		/// manager's lists.
		/// </summary>
		private IEnumerator PlayInsertPokerAnmition(string[] id)
		{
			{
				XLua.DelegateBridge xluaFunction = __Hotfix0_PlayInsertPokerAnmition;
				if (xluaFunction != null)
				{
					return xluaFunction.__Gen_Delegate_Imp442(this, id);
				}
			}

			return PlayInsertPokerAnmitionRoutine(id);
		}

		private static IEnumerator PlayInsertPokerAnmitionRoutine(string[] id)
		{
			RALREVANPokerManager instance = RALREVANPokerManager.instance;
			// Bottom cards (matched by name against sDipai) are raised to 50. After 0.5 s,
			// any card still at y == 50 is tweened back to 0. The exact 50 is what marks them, so
			// other raise heights must not use 50.
			yield return new WaitForSeconds(0.3f);
			try
			{
				for (int j = 0; j < instance.sDipai.Count; j++)
				{
					for (int i = 0; i < instance.lMyPoker.Count; i++)
					{
						if (instance.lMyPoker[i].name == instance.sDipai[j])
						{
							instance.lMyPoker[i].transform.localPosition = new Vector3
							(
								instance.lMyPoker[i].transform.localPosition.x,
								50f,
								instance.lMyPoker[i].transform.localPosition.z
							);
						}
					}
				}
			}
			catch
			{
			}
			yield return new WaitForSeconds(0.5f);
			try
			{
				for (int i = 0; i < instance.lMyPoker.Count; i++)
				{
					// Updates each card's icon before lowering the raised bottom cards over 0.5 s.
					instance.ShowDizhuPokerIcon(0, id, i, instance.lMyPoker[i]);
					if (instance.lMyPoker[i].transform.localPosition.y == 50f)
					{
						TweenPosition.Begin(instance.lMyPoker[i], 0.5f, new Vector3
						(
							instance.lMyPoker[i].transform.localPosition.x,
							0f,
							instance.lMyPoker[i].transform.localPosition.z
						));
					}
				}
			}
			catch
			{
			}
		}

        #region Hotfix

		// DalroRia.DalroRiaHandPokerVController
		private static XLua.DelegateBridge _c__Hotfix0_ctor;
		/// <summary>
		/// Each static bridge here, when set, replaces the C# body of the method it is named after;
		/// the check at the top of each method reads it.
		/// </summary>
		private static XLua.DelegateBridge __Hotfix0_Prog_InitView;
		private static XLua.DelegateBridge __Hotfix0_GetSceneTransform;
		private static XLua.DelegateBridge __Hotfix0_HandPokerViewUpdate;
		private static XLua.DelegateBridge __Hotfix0_SetPokerBox;
		private static XLua.DelegateBridge __Hotfix0_SendPokerForSelf;
		private static XLua.DelegateBridge __Hotfix0_arrSort;
		private static XLua.DelegateBridge __Hotfix0_PlayPokerSelf;
		private static XLua.DelegateBridge __Hotfix0_ReFreshMypoker;
		private static XLua.DelegateBridge __Hotfix0_Onpress;
		private static XLua.DelegateBridge __Hotfix0_OnDragoverPoker;
		private static XLua.DelegateBridge __Hotfix0_OnDragOutPoker;
		private static XLua.DelegateBridge __Hotfix0_OnDragPoker;
		private static XLua.DelegateBridge __Hotfix0_CheckPokerColor;
		private static XLua.DelegateBridge __Hotfix0_UpdateClickPoker;
		private static XLua.DelegateBridge __Hotfix0_SetPokerUpByTips;
		private static XLua.DelegateBridge __Hotfix0_SetDragFinshTips;
		private static XLua.DelegateBridge __Hotfix0_UpPokers;
		private static XLua.DelegateBridge __Hotfix0_GetIsSamePokerId;
		private static XLua.DelegateBridge __Hotfix0_ResetAllPokerPositionForSelf;
		private static XLua.DelegateBridge __Hotfix0_ClearMyHandPoker;
		private static XLua.DelegateBridge __Hotfix0_PrintMyHandPokers;
		private static XLua.DelegateBridge __Hotfix0_UpdateMypoker;
		private static XLua.DelegateBridge __Hotfix0_UpdateMypokers;
		private static XLua.DelegateBridge __Hotfix0_PlayInsertPokerAnmition;

		#endregion

    }
}
