/*
 * Drives the local player's hand in the four-player layout. InitUI binds the hand containers and
 * hooks a per-frame right-click check. SendPokerForSelf syncs the shared RALREVANPokerManager card
 * list with the dealt ids, then a coroutine lays the cards out one by one and wires their touch
 * handlers, while counter coroutines tick up each seat's card count. Tips raise the hinted cards.
 */
using BririBex;
using DalroRia;
using ElteNo.JzdFour;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


namespace PririRex
{
	public class PririRexFourHandPokerVController : PririRexHandPokerBaseVController
	{
		public PririRexFourHandPokerVController( SSWYUIAsset asset)
		: base(asset)
		{ 
		}
		
		
		protected override void Prog_InitView ()
		{
			base.Prog_InitView ();
		}

		
		protected override void InitUI ()
		{
			baseParent = fourPeople;
			_parentPhone = baseParent.transform.Find("anchorbtm");
			_parentPhone.gameObject.SetActive(false);
			// Unsubscribing first keeps HandPokerViewUpdate registered only once even if InitUI
			// runs again.
			Main.updateEvent-=HandPokerViewUpdate;

			Main.updateEvent += HandPokerViewUpdate;
			_parentObj = _parentPhone;
			_parentPhone.gameObject.SetActive(true);
			_pokernomal = common.Find("poker/cardnomal").gameObject;
			_pokerpar = _parentObj.Find("mypoker").gameObject;
			_pokerbox = _parentObj.Find("pokerbg").gameObject;
			_pokerbox.SetActive(false);
            baseParent.gameObject.SetActive(true);

		}

		
		
		
		public override void HandPokerViewUpdate ()
		{
			// Right-click sends the selected cards only while NWhichtalk is zero.
			if(Input.GetMouseButtonDown(1) && ddzproxy.NWhichtalk == 0)
			{
				GameFacade.Instance.SendNotification("JzdMenuMediatorSendPokers");
			}
		}
		
		
		public override void SendPokerForSelf (string[] poker)
		{
			// poker[0] holds this player's card ids, and poker[1] a second id list that is sorted
			// and used to refresh the hand after dealing; poker[2] to poker[5] hold per-seat
			// counts.
			string[] selfPokers = poker[ 0].Split(',');
			string[] headPokers = poker [1].Split (',');
			headPokers = arrSort (headPokers);
			ClearMyHandPoker();
			StartSendCard(selfPokers, headPokers);
			// siteInt 1 maps to seat 0 and poker[2], up to siteInt 4, which maps to seat 3 and
			// poker[5].
			for(int siteInt = 1;siteInt < 5;siteInt++){
				Main.instance.StartCoroutine(PlayPokerNumBer(siteInt-1,Convert.ToInt32(poker[siteInt + 1])));
			}
		}
		
		IEnumerator PlayPokerNumBer(int site,int num){
			// Counts from 0 up to num inclusive, one step every 0.03 seconds, so a count of 10
			// shows eleven values over about a third of a second.
			for(int i = 0; i <= num; i++){
				refreshJzdFivePokerNum(site,i);
				yield return new WaitForSeconds(0.03f);
			}
			yield break;
		}
		
		void StartSendCard(string[] data0, string[] data1){
			var _instance = RALREVANPokerManager.instance;
			try
			{
				// Drops cards that are no longer in data0; i-- keeps the index on the element that
				// shifted into the removed slot.
				for (int i = 0; i < _instance.lMyPoker.Count; i++)
				{
					string name = _instance.lMyPoker[i].name;
					int _iPai = int.Parse(name);
					int posi = _instance.GetCardPosi(data0, _iPai);
					if (posi < 0)
					{
						UnityEngine.GameObject.Destroy(_instance.lMyPoker[i]);
						_instance.lMyPoker.RemoveAt(i);
						i--;
					}
				}
				// Cards with id 0 or below, or not a number, are skipped; a missing card is inserted
				// after the cards placed so far, so the list follows the dealt order.
				int placed = 0;
				for (int i = 0; i < data0.Length; i++)//添加牌
				{
					int iPai;
					if (int.TryParse(data0[i], out iPai) && iPai > 0)
					{
						int iBool = 0;
						for (int j = 0; j < _instance.lMyPoker.Count; j++)
						{
							int _iPai = int.Parse(_instance.lMyPoker[j].name);
							if (_iPai == iPai)
							{
								iBool = 1; break;
							}
						}
						if (iBool == 0)   //手里没有这张牌
						{
							_instance.lMyPoker.Insert(placed, _instance.CreatePokerById(iPai, _pokerpar.transform, _pokernomal));
						}
						_instance.lMyPoker[placed++].gameObject.SetActive(false);
					}
				}
			}
			catch
			{
			}
			// Any exception in the sync above is swallowed, and the deal animation still starts.
			Main.instance.StartCoroutine(PlayPokerSelf( data0,  data1));
		}
		
		public override IEnumerator PlayPokerSelf (string[] data0, string[] data1)
		{
			var _instance = RALREVANPokerManager.instance;
			// isSendPoker stays true and isSendOver false until the whole deal, including the
			// final refresh, has finished.
			_instance.isSendOver = false;
			_instance.isSendPoker = true;
			float cellwidth = _instance.UpdateCellwidthByPokercount(data0.Length);
			for (int i = 0; i < _instance.lMyPoker.Count; i++)
			{
				try
				{
					GameObject obj = _instance.lMyPoker[i];
					// Centres the row on zero using data0.Length, not the list count: with 4 cards
					// and width 40, x is -60, -20, 20, 60.
					obj.transform.localPosition = new Vector3(i * cellwidth - cellwidth * data0.Length/2 + cellwidth / 2, 0, 0);
					_instance.SetPokerDepth(obj, i * 2 + 1);
                    _instance.SetPokerColor(obj, false);
					// Handlers are cleared before being added, so a card that is dealt again gets
					// each handler once.
					UIEventListener.Get(obj).onDragOver = null;
					UIEventListener.Get(obj).onPress = null;
					UIEventListener.Get(obj).onDragOut = null;
					UIEventListener.Get (obj).onDrag = null;
					UIEventListener.Get(obj).onPress += Onpress;
					UIEventListener.Get(obj).onDragOver += OnDragoverPoker;
					UIEventListener.Get(obj).onDragOut += OnDragOutPoker;
					UIEventListener.Get(obj).onDrag +=OnDragPoker;
					obj.SetActive(true);
				}
				catch
				{
				}
				// Yields once per card, so cards appear at 0.03-second intervals.
				yield return new WaitForSeconds(0.03f);
			}
			yield return new WaitForSeconds(0.03f);
			try
			{
				ReFreshMypoker(data1);
			}
			catch
			{
			}
			_instance.isSendOver = true;
			_instance.isSendPoker = false;
		}
		
		public override void SetPokerBox (bool active)
		{
			_pokerbox.SetActive(active);
		} 
		
		
		public override void SetPokerUpByTips (string id)
		{
			var _instance = RALREVANPokerManager.instance;
			int _iPai = int.Parse(id);
			
			string _sResult = string.Empty;
			string _sSeltCard = _instance.GetSeltPokers();
			_sResult = TableWin.GetNotifyCards(_iPai,_sSeltCard ); //选中牌进行比牌 存在则提示的牌；
			
			// Cards move only when a hint exists; all cards are reset first, so only the hinted
			// ones, matched by object name, end up raised to y 25.
			if(!string.IsNullOrEmpty(_sResult))
			{
				ResetAllPokerPositionForSelf();
				string[] _resultSTR = _sResult.Split(',');
				if(_instance.lMyPoker!= null && _instance.lMyPoker.Count>0)
				{
					for(int i = 0; i < _resultSTR.Length; i++)
					{
						string _iIDStr = _resultSTR[i];
						for(int j = 0; j < _instance.lMyPoker.Count ; j++)
						{
							string _selIDStr = _instance.lMyPoker[j].name;
							GameObject _itemGO = _instance.lMyPoker[j];
							if(_iIDStr == _selIDStr)
							{
								_itemGO.transform.localPosition = new Vector3(_itemGO.transform.localPosition.x, 25, _itemGO.transform.localPosition.z);
							}
						}
					}
				}
			}
		}
		
		public override void RefreshMyPoker ()
		{
			base.RefreshMyPoker ();
		}
	}
}
