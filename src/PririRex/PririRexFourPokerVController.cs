/*
 * Renders a four-seat card table: InitUI caches per-seat transforms by path under fourPeople and
 * shared templates under common, and later calls index those arrays by seat number 0 to 3. Played
 * cards go from ShowCard or ShowLastCardByData into ShowSendCard or CreateLastCard. These build
 * card objects from a comma list of ids into the seat's list held by RALREVANPokerManager, and
 * ShowSendCard then tweens the grid from send/start to send/end before the end effect plays. The
 * friend-card pick hooks RefreshTime onto Main.updateEvent as a countdown from ddzproxy.ExpTime,
 * and a click, a cancel or the timeout unhooks it and reports the result. The red-ace methods
 * light slots under s_4/<seat>/redA/down and store how many are lit in ddzproxy.BackACountArray.
 */
using System;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using BririBex;
using XLua;
using DalroRia;
namespace PririRex
{
	/// <summary>
	/// XLua's Hotfix attribute marks the class so its methods can be replaced from Lua at runtime.
	/// </summary>
	[Hotfix]
 public class PririRexFourPokerVController : PririRexPokerBaseVController
	{
		/// <summary>
		/// Each seat's send node has "start" and "end" children, which bound the played-card tween
		/// and the grid's reset and last-card positions.
		/// </summary>
		Transform[] send = new Transform[4];
		/// <summary>
		/// Per-seat open-hand containers. ShowMingPai only uses seats 1 to 3, so index 0 is filled
		/// but not read here.
		/// </summary>
		Transform[] mingpai = new Transform[4];
		/// <summary>
		/// Template cloned 15 times into each open-hand grid the first time that grid is shown.
		/// </summary>
		GameObject mingpaiItem;
		/// <summary>
		/// Friend-card pick panel. Its cardList children are the pickable cards and its time child
		/// holds the countdown label.
		/// </summary>
		GameObject seltFriendCard;
		GameObject _timer;
		/// <summary>
		/// Replaced by the array given to ShowSeltFriendCardUI. Its length decides how many
		/// cardList children PlaySeltCard walks, which is 8 until the first pick.
		/// </summary>
		String[] cardData = new string[8];
		/// <summary>
		/// Per-seat friend-card markers shown by ShowSeltFriendCard.
		/// </summary>
		Transform[] friendCard = new Transform[4];
		Transform friendCardInTop;
		protected int currsecond;//当前秒数
		protected int persecone;//当前秒数

		/// <summary>
		/// Remaining countdown in seconds. It is reset from ddzproxy.ExpTime on each
		/// ShowSeltFriendCardUI and reduced by the frame time in RefreshTime.
		/// </summary>
		float curTime;

		/// <summary>
		/// Sizes the inherited per-seat arrays to four, so InitUI can fill indices 0 to 3 by path.
		/// </summary>
		public PririRexFourPokerVController (SSWYUIAsset asset) : base (asset)
		{
			_zhadanpar = new GameObject[4];
			_roketPar = new GameObject[4];
			pokergird = new Transform[4];
		}

		protected override void Prog_InitView ()
		{
			// The base setup runs first, and baseParent is then made visible, so baseParent has to
			// be assigned by then.
			base.Prog_InitView ();
			baseParent.GetComponent<Transform>().gameObject.SetActive(true);
		}

		protected override void  InitUI ()
		{
			// Every seat lookup below is relative to fourPeople, whose children "0" to "3" are the
			// seats. Shared templates and effects come from common.
			baseParent = fourPeople;


			_zhadanpar [0] = baseParent.Find ("0/zhadanAnmition").gameObject;
            _zhadanpar[1] = baseParent.Find("1/zhadanAnmition").gameObject;
            _zhadanpar[2] = baseParent.Find("2/zhadanAnmition").gameObject;
            _zhadanpar[3] = baseParent.Find("3/zhadanAnmition").gameObject;


			// Of the shared effect objects, only the bomb object is hidden here. The rocket and
			// plane objects keep their scene state.
			_zhadan = common.Find ("zhadan").gameObject;
			_zhadan.SetActive (false);

			_roketPar [0] = baseParent.Find ("0/huojianAnmition").gameObject;
            _roketPar[1] = baseParent.Find("1/huojianAnmition").gameObject;
            _roketPar[2] = baseParent.Find("2/huojianAnmition").gameObject;
            _roketPar[3] = baseParent.Find("3/huojianAnmition").gameObject;

			_roket = common.Find ("huojian").gameObject;

			_feiji = common.Find ("feiji").gameObject;

			// Template hidden so it does not render itself. CreateLastCard clones it for ids above
			// 52.
			_pokernomal = common.Find ("poker/cardnomal").gameObject;
			_pokernomal.SetActive(false);


			pokergird [0] = baseParent.Find ("0/card/gird");
            pokergird[1] = baseParent.Find("1/card/gird");
            pokergird[2] = baseParent.Find("2/card/gird");
            pokergird[3] = baseParent.Find("3/card/gird");




			send [0] = baseParent.Find ("0/send");
            send[1] = baseParent.Find("1/send");
            send[2] = baseParent.Find("2/send");
            send[3] = baseParent.Find("3/send");


			mingpai [0] = baseParent.Find ("0/card_mingPai");
            mingpai[1] = baseParent.Find("1/card_mingPai");
            mingpai[2] = baseParent.Find("2/card_mingPai");
            mingpai[3] = baseParent.Find("3/card_mingPai");
			// The open-hand template lives under common, not under the seat, so one prefab serves
			// all seats.
			mingpaiItem = common.transform.Find ("poker/cardsmingpai").gameObject;


			seltFriendCard = baseParent.transform.Find ("chooseFriendCard").gameObject;
			// RefreshTime writes the remaining seconds into the Label child of this node.
			_timer = seltFriendCard.transform.Find ("time").gameObject;

			friendCard [0] = baseParent.Find ("0/friendcard");
            friendCard[1] = baseParent.Find("1/friendcard");
            friendCard[2] = baseParent.Find("2/friendcard");
            friendCard[3] = baseParent.Find("3/friendcard");


			// Hidden template used by ShowSendCard for every id, and by CreateLastCard for ids 52
			// and below.
			_pokernomalFive = common.Find ("poker/cardFour").gameObject;

			_pokernomalFive.SetActive (false);


			// The top friend card and its parent both start hidden. ShowSeltFriendCardInTop
			// shows them only for a valid id.
			friendCardInTop = baseParent.Find ("top/friendcard/cardnomalfive");

			friendCardInTop.gameObject.SetActive (false);

			friendCardInTop.transform.parent.gameObject.SetActive (false);
		}
				
		public override void ShowSeltFriendCardUI (string[] data)
		{
            // Each call restarts the countdown from the current ExpTime, even if an earlier pick
            // is still running.
            curTime = ddzproxy.ExpTime;
            seltFriendCard.SetActive(true);
            cardData = data;
            // Removing before adding keeps exactly one RefreshTime subscription when the panel is
            // shown again without being closed.
            Main.updateEvent -= RefreshTime;
            Main.updateEvent += RefreshTime;

            var pokerManager = RALREVANPokerManager.instance;

            // data[n] fills cardList child n, so cardList needs at least data.Length children or
            // GetChild throws.
            for (int n = 0; n < data.Length; n++)
            {
                var card = seltFriendCard.transform.Find("cardList").GetChild(n).gameObject;
                // The child is renamed to its id string, which OnClickCard reports and
                // PlaySeltCard matches against.
                card.name = data[n];
                card.GetComponent<UITexture>().mainTexture = RALREVANPokerResManager.Instance.GetCurTextureByName(pokerManager.GetPrefixTextureName() + "牌白底");
                // Each entry must parse as an integer, because the id chooses the suit and point
                // textures.
                card.transform.Find("type").GetComponent<UITexture>().mainTexture = RALREVANPokerResManager.Instance.GetCurTextureByName(pokerManager.GetPokerType(Convert.ToInt32(data[n])));
                card.transform.Find("num").GetComponent<UITexture>().mainTexture = RALREVANPokerResManager.Instance.GetCurTextureByName(pokerManager.GetPokerPoint(Convert.ToInt32(data[n])));
                card.transform.Find("effect/selected").gameObject.SetActive(false);
                card.transform.Find("effect/unselected").gameObject.SetActive(false);
                pokerManager.SetPokerPointColor(card, Convert.ToInt32(data[n]));

                // Same remove-then-add pattern, so a reused card does not report one click twice.
                UIEventListener.Get(card).onClick -= OnClickCard;
                UIEventListener.Get(card).onClick += OnClickCard;

                // Both clips are sampled at frame 0 to reset the card's pose from any earlier
                // pick.
                Main.instance.AnimationSample(card.GetComponent<Animation>(), "chooseFirendCard_selected", 0.0f);
                Main.instance.AnimationSample(card.GetComponent<Animation>(), "chooseFirendCard_unselected", 0.0f);
            }
		}

		private void OnClickCard(GameObject go)
		{
			// The countdown is stopped before the choice is reported, so a timeout cannot also
			// send seltTimeOver after the player has already picked.
			Main.updateEvent -= RefreshTime;
			// go.name is the card id assigned in ShowSeltFriendCardUI.
			onSeltCardId(go.name);
		}



		public override void PlaySeltCard(string id)
		{
			// Loops over cardData, the array stored by the last ShowSeltFriendCardUI, so it
			// only touches cards that were filled in for this pick.
			for (int n = 0; n < cardData.Length; n++)
			{
				var card = seltFriendCard.transform.Find("cardList").GetChild(n).gameObject;

				// Only the card named after id plays the selected clip. If no name matches, every
				// card plays the unselected clip.
				if (card.name == id)
				{
					Main.instance.AnimationSample(card.GetComponent<Animation>(), "chooseFirendCard_selected", 0.0f);
					card.GetComponent<Animation>().Play("chooseFirendCard_selected");
				}
				else
				{
					Main.instance.AnimationSample(card.GetComponent<Animation>(), "chooseFirendCard_unselected", 0.0f);
					card.GetComponent<Animation>().Play("chooseFirendCard_unselected");
				}
			}		
		}

		public override void CloseSletCardUI ()
		{
			// Hiding the panel does not unhook RefreshTime, which is why CancerSeltFriendCard
			// unhooks it separately.
			if (_view != null)
			{
				seltFriendCard.SetActive(false);
			}
		}

		protected void RefreshTime()
		{
          try
          {
            curTime -= Time.deltaTime;

			// Adding 0.5 before the cast rounds to the nearest whole second for values above -0.5.
			// For example, 2.6 gives 3 and 0.4 gives 0, and anything below -0.5 turns negative.
			currsecond = (int)(curTime + 0.5f);
            if (currsecond != persecone)
            {
                persecone = currsecond;

            }
			// A negative count is shown as "0" rather than with a minus sign.
			if (currsecond >= 0)
			{
				_timer.transform.Find("Label").GetComponent<UILabel>().text = currsecond.ToString();
			}
			else
			{
				_timer.transform.Find("Label").GetComponent<UILabel>().text = "0";
			}

            // Fires once currsecond reaches 0, when curTime drops below 0.5. With an ExpTime of 10
            // that is about 9.5 seconds in. Unhooking right after reporting "0" stops further
            // ticks from reporting again.
            if (currsecond <= 0)
            {
                seltTimeOver("0");

                Main.updateEvent -= RefreshTime;
            }
          }
          catch
          {
          }
		}




		//设置玩家的牌
		public override void ShowCard (PokerInfo pinfo)
		{
			// Nsite indexes a four-slot array, so it must be 0 to 3.
			var par = pokergird [pinfo.Nsite];


			// The grid is made fully opaque before new cards go into it.
			par.GetComponent<UIWidget> ().alpha = 1f;
	
            this.ShowSendCard(par, pinfo.Nsite, pinfo.Data, pinfo.Hvalue);
		}

      
        public override void ShowSendCard(Transform par, int nsite, string data, int hval)
        {
            try
            {
            var pmanager = RALREVANPokerManager.instance;
            // The list is fetched before clearing. For seats 0 to 3 the clear empties this same
            // list object in place, so the reference stays valid.
            var pokerList = GetCurParentPokerList(nsite);

            ClearPokerBySite(nsite);

            // Each seat gets its own depth band of 50, starting at 50. For example, seat 2 gives
            // cards depths 150, 151 and so on.
            int startIndex = 50 + nsite * 50;
			if (!string.IsNullOrEmpty(data))
			{
				// Only the text before the first ';' is used, as comma-separated card ids.
				var _body = data.Split (';');
				var p = _body [0].Split (',');
				// i counts skipped zero or negative entries too, so a card's depth follows its
				// position in the string.
				for (int i = 0; i < p.Length; i++)
				{
					var pValue = Convert.ToInt32 (p [i]);
					if (pValue > 0)
					{
                        GameObject newGo = null;
                        // Ids above 52 use CreatePokerById and the rest use
                        // CreateJzdFiveSendPokerById. Both clone _pokernomalFive here.
                        if (pValue > 52)
                        {
                            newGo = pmanager.CreatePokerById(pValue, par, _pokernomalFive);
                        }
                        else
                        {
                            newGo = pmanager.CreateJzdFiveSendPokerById(pValue, par, _pokernomalFive);
                        }
                        
						// Played cards have their collider turned off, so they take no clicks.
						newGo.GetComponent<Collider>().enabled = false;
                        pmanager.SetPokerDepth(newGo, startIndex + i);
						pmanager.ShowDizhuPokerIcon(nsite, p, i, newGo);
                      
                        pokerList.Add(newGo);
					}
				}

				// The grid lays out its new children before the tween coroutine starts.
				par.GetComponent<UIGrid>().repositionNow = true;
                // The coroutine runs on Main.instance and receives the grid, the seat and the hand
                // value that the end effect needs.
                Main.instance.StartCoroutine(TweenPoker(par.gameObject,nsite,hval));
			}
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Maps a seat to the played-card list that RALREVANPokerManager owns. Seats 0 to 4 are
        /// handled; any other seat gets null.
        /// </summary>
        public override List<GameObject> GetCurParentPokerList(int site)
        {
            var pm = RALREVANPokerManager.instance;
            if (site == 0)
            {
                return pm.lpokerMySend;
            }
            else if (site == 1)
            {
                return pm.lpokerp1send;
            }
            else if (site == 2)
            {
                return pm.lpokerp2send;
            }
            else if (site == 3)
            {
                return pm.lpokerp3send;
            }
            else if (site == 4)
            {
                return pm.lpokerp4send;
            }
            return null;
        }

        public override IEnumerator TweenPoker(GameObject go,int nsite,int hval)
        {
            // The short wait lets at least one frame pass after repositionNow was set, before
            // positions are read.
            yield return new WaitForSeconds(0.01f);

            try
            {
                var tpos = go.GetComponent<TweenPosition>();
                // Setting tweenFactor to 0 and moving the grid to start makes each play begin at
                // send/start, wherever the last tween left it.
                tpos.tweenFactor = 0;
                tpos.transform.position = send[nsite].transform.Find("start").position;
                tpos.from = send[nsite].transform.Find("start").position;
                tpos.to = send[nsite].transform.Find("end").position;
                // The from and to values are world positions, so worldSpace must be true for the
                // tween to read them correctly.
                tpos.worldSpace = true;
                tpos.PlayForward();

                var tScale = go.GetComponent<TweenScale>();
                tScale.tweenFactor = 0;
                tScale.PlayForward();
            }
            catch (Exception)
            {
            }

            // Each stage has its own try block, so a failed tween still lets the end effect run
            // after 0.16 seconds.
            yield return new WaitForSeconds(0.16f);

            try
            {
                PlaySendPokerEndEffect(go, nsite,hval);
            }
            catch (Exception)
            {

            }
        }

        public override void PlaySendPokerEndEffect(GameObject go,int nsite,int hval)
        {
            try
            {
                Main.instance.AnimationSample(go.GetComponent<Animation>(), "send_p4", 0.0f);
                go.GetComponent<Animation>().Play("send_p4");
                // The clip length is stored in the inherited sendLendlength field before the bomb
                // effect is started with the seat and the hand value.
                sendLendlength = go.GetComponent<Animation>()["send_p4"].clip.length;
                PlayZhaDanAnimition(new AnmitionInfo(nsite,hval));
            }
            catch (Exception)
            { }
        }

		/// <summary>
		/// 描述:清除玩家的打牌
		/// </summary>
		public override void ClearMySendPoker ()
		{
			if (_view == null)
			{
				return;
			}
			var pokerm = RALREVANPokerManager.instance;

            // Each card object is destroyed before the list is emptied, so the manager holds no
            // references to destroyed objects.
            if (pokerm.lpokerMySend != null && pokerm.lpokerMySend.Count > 0)
            {
                foreach (var _item in pokerm.lpokerMySend)
                {
                    NGUITools.Destroy(_item);
                }

                pokerm.lpokerMySend.Clear();
            }
           // The grid is moved back to send/start, so the next TweenPoker and the next
           // last-card display both begin from a known position.
           baseParent.Find ("0/card/gird").localPosition = send [0].transform.Find ("start").localPosition;
		}

        /// <summary>
        ///  根据位置 清理 牌型
        /// </summary>
        /// <param name="site"></param>
        public override void ClearPokerBySite(int site)
        {
            // Seats outside 0 to 4 clear nothing.
            switch (site)
            {
                case 0:
                    ClearMySendPoker();
                    break;
                case 1:
                    Clearp1SendPoker();
                    break;
                case 2:
                    Clearp2SendPoker();
                    break;
                case 3:
                    Clearp3SendPoker();
                    break;
                case 4:
                    Clearp4SendPoker();
                    break;
                default:
                    break;
            }
        }
        /// <summary>
		/// 描述:清除上家的打牌
		/// </summary>
        public override void Clearp1SendPoker()
		{
			if (_view == null)
			{
				return;
			}
            if (RALREVANPokerManager.instance.lpokerp1send != null && RALREVANPokerManager.instance.lpokerp1send.Count > 0)
            {
                foreach (var _item in RALREVANPokerManager.instance.lpokerp1send)
				{
                    NGUITools.Destroy(_item);
                }
                RALREVANPokerManager.instance.lpokerp1send.Clear();
            }
			// Same steps as seat 0: destroy the cards, empty the manager's list, then put the grid
			// back at send/start.
			baseParent.Find ("1/card/gird").localPosition = send [1].transform.Find ("start").localPosition;
		
		}

		/// <summary>
		/// 描述:清除对家的打牌
		/// </summary>
        public override void Clearp2SendPoker()
		{
			if (_view == null)
			{
				return;
			}
            if (RALREVANPokerManager.instance.lpokerp2send != null && RALREVANPokerManager.instance.lpokerp2send.Count > 0)
			{
                foreach (var _item in RALREVANPokerManager.instance.lpokerp2send)
				{
                    NGUITools.Destroy(_item);
				}
                RALREVANPokerManager.instance.lpokerp2send.Clear();
			}
			baseParent.Find ("2/card/gird").localPosition = send [2].transform.Find ("start").localPosition;

		}

		/// <summary>
		/// 描述:清除下家的打牌
		/// </summary>
        public override void Clearp3SendPoker()
		{
			if (_view == null)
			{
				return;
			}
			if (RALREVANPokerManager.instance.lpokerp3send != null && RALREVANPokerManager.instance.lpokerp3send.Count > 0)
			{
				foreach (var _item in RALREVANPokerManager.instance.lpokerp3send)
				{
					NGUITools.Destroy(_item);
				}
				RALREVANPokerManager.instance.lpokerp3send.Clear();
			}

            baseParent.Find ("3/card/gird").localPosition = send [3].transform.Find ("start").localPosition;

		}

		public override void ClearDipai ()
		{
		
		}

		public override void  SetTopDiPaiActive(bool active)
		{

		}


		public override void ShowLastCardByData (int site, string data)
		{
			Transform par =baseParent.Find ("0/card/gird").transform;
			List<GameObject> list = RALREVANPokerManager.instance.lpokerMySend;

			// The switch covers seats 0 to 3. Any other seat keeps the seat 0 grid and list, but
			// send[site] below accepts only 0 to 3.
			switch (site)
			{
			case 0:
                par =baseParent.Find ("0/card/gird").transform;
				list = RALREVANPokerManager.instance.lpokerMySend;
				break;
			case 1:
                par =baseParent.Find ("1/card/gird").transform;
				list = RALREVANPokerManager.instance.lpokerp1send;
				break;
			case 2:
                par =baseParent.Find ("2/card/gird").transform;
				list = RALREVANPokerManager.instance.lpokerp2send;
				break;
			case 3:
                par =baseParent.Find ("3/card/gird").transform;
				list = RALREVANPokerManager.instance.lpokerp3send;
				break;
			}

            // Unlike ShowSendCard, there is no tween. The grid is placed straight at send/end and
            // shrunk to 0.525 by 0.5.
            par.localPosition = send[site].transform.Find ("end").localPosition;
			par.localScale = new Vector3(0.525f,0.5f,1);

			// Nothing is cleared first, so the new cards are added after whatever the list already
			// holds.
			CreateLastCard (par, site, list, data);
		}

		public override void CreateLastCard (Transform par, int site, List<GameObject> list, string data)
		{
			// Uses the same 50-per-seat depth band as ShowSendCard, but spaced by 2 and
			// offset by 5. For example, seat 1, card index 3 gets 100 + 6 + 5 = 111.
			int startIndex = 50 + site * 50;
			par.GetComponent<UIWidget> ().alpha = 1f;
            if (!string.IsNullOrEmpty(data))
            {
                var _body = data.Split (';');
                var p = _body [0].Split (',');
                for (int i = 0; i < p.Length; i++)
                {
                    var pValue = Convert.ToInt32 (p [i]);
					// Only ids 1 to 54 make a card here, while ShowSendCard accepts any positive
					// id.
					if (0 < pValue && 55 > pValue) {
						GameObject newGo = null;
                        if (pValue > 52)
                        {
                            newGo = RALREVANPokerManager.instance.CreatePokerById(pValue, par, _pokernomal);
                        }
                        else
                        {
                            newGo = RALREVANPokerManager.instance.CreateJzdFiveSendPokerById(pValue, par, _pokernomalFive);
                        }

						// The "icon" child is hidden on every last-played card.
						// ShowDizhuPokerIcon is still called afterwards.
						newGo.transform.Find ("icon").gameObject.SetActive (false);
						newGo.GetComponent<Collider>().enabled = false;
						// The spacing of 2 per card leaves one free depth between cards within the
						// seat's band.
						RALREVANPokerManager.instance.SetPokerDepth (newGo, startIndex + (i * 2) + 5);
						RALREVANPokerManager.instance.ShowDizhuPokerIcon(site, p, i, newGo);
						list.Add (newGo);
					}
                }
            }

            // The grid is laid out again even when data is empty.
            par.GetComponent<UIGrid>().repositionNow = true;
		}

		/// <summary>
		/// 描述:显示底牌
		/// </summary>
		public override void 	ShowDipai ()
		{
		
		}

		//显示上家的明牌
     
        public override void ShowMingPai(PokerInfo pinfo)
		{
			if (null != pinfo)
			{
                // Seat 0 and negative seats show no open hand.
                if (pinfo.Nsite <= 0)
				{
					return ;
				}

                var par = mingpai[pinfo.Nsite].Find("gird");

				// The first call builds a pool of 15 hidden items. Later calls hide and reuse the
				// existing children, so mingpaiData must not have more entries than the grid has
				// children.
				if (par.childCount == 0)
				{
					for (int i = 0; i < 15; i++)
					{
						var item = NGUITools.AddChild(par.gameObject,mingpaiItem);
						item.SetActive(false);
					}
				}
				else
				{
					for (int i = 0; i < par.childCount; i++)
					{
						var item = par.GetChild(i).gameObject;
						item.SetActive(false);
					}
				}
                if (pinfo.mingpaiData != null)
                {
                    for (int i = 0; i < pinfo.mingpaiData.Length; i++)
                    {
                        var item = par.GetChild(i).gameObject;
                        // The sprite name is "s" followed by the id, and the item is renamed to
                        // the id.
                        item.transform.Find("pokers").GetComponent<UISprite>().spriteName = "s" + pinfo.mingpaiData[i];
                        item.name = pinfo.mingpaiData[i] + "";
                        item.SetActive(true);
                    }
                }
				par.GetComponent<UIGrid>().repositionNow = true;
			}
			else
			{
                // A null pinfo hides every open-hand card at seats 1 to 3 without destroying the
                // pool.
                for (int i = 1; i < 4; i++)
                {
                    var item = mingpai[i].Find("gird");
                    if (item.childCount > 0)
                    {
                        for (int j = 0; j < item.childCount; j++)
                        {
                            var card = item.GetChild(j).gameObject;
                            card.SetActive(false);
                        }
                    }
                }
            }
		}

		public override void PlayGetBombPokerAnmition(string msg)
		{
			if (!string.IsNullOrEmpty(msg))
			{
				// msg is "id,index", with both parts parsed as integers. For example, "7,2" plays
				// clip "2_7_p4" on a copy of seat 2's grid.
				var param = msg.Split(',');
				int id = int.Parse(param[0]);
				int index = int.Parse(param[1]);
				ChangePlayerCardDepthBySite(index);

				var parent = pokergird[index];
				// Any earlier clone is destroyed first, so only one bomb clone exists at a time.
				if (bombCloneObj != null)
				{
					NGUITools.Destroy(bombCloneObj);
				}

				// The copy is made while the seat's cards still exist, so it carries them into the
				// animation. The real cards are then cleared below.
				bombCloneObj = NGUITools.AddChild(parent.parent.gameObject, parent.gameObject);
				bombCloneObj.transform.localPosition = parent.transform.localPosition;
				bombCloneObj.transform.localScale = parent.transform.localScale;


				string animationNameTemp = index + "_" + id + "_p4";
               
				Main.instance.AnimationSample(bombCloneObj.GetComponent<Animation>(), animationNameTemp, 0.0f);
				bombCloneObj.GetComponent<Animation>().Play(animationNameTemp);
                
               
                ClearPokerBySite (index);
            }
		}


		public override void ShowHeiTao4Animition(int site)
		{
            int i;
            // The marker is hidden on all four seats first, so at most one shows after the call.
            for (i = 0; i < 4; i++)
            {
                baseParent.Find("s_4/" + i + "/ht4/s4").gameObject.SetActive(false);
            }
            // A negative site only hides the markers.
            if (site >= 0)
			{
                Main.instance.StartCoroutine(PlayHeiTao4Anmitation(site));
			} 
		}

		public  IEnumerator PlayHeiTao4Anmitation(int site)
		{
            var anmi = baseParent.Find ("s_4/" + site + "/ht4/s4").GetComponent<Animation> ();
            // Sampling at frame 0 before activating keeps a stale frame from showing for one
            // render.
            Main.instance.AnimationSample(anmi, "s4_" + site + "_4p", 0.0f);
            baseParent.Find ("s_4/" + site + "/ht4/s4").gameObject.SetActive(true);
            anmi.Play ("s4_" + site + "_4p");
            yield return new WaitForSeconds (0.5f);
			// The notification goes out 0.5 seconds after the animation starts and carries the
			// seat and a fixed label text.
			BririBex.GameFacade.Instance.SendNotification("JzdMenuMediatorshowintertinglabel",new HeroInfo(site,"我先出"));
		}

        public override void ShowFriendCardAnimition(RALREVANDeskInfo dinfo)
        {

            // A seat of 0 or more and an id of 1 to 54 shows that seat's card. Other seats are
            // left as they are.
            if (dinfo.Nsite >= 0 && dinfo.Pokernum > 0 && dinfo.Pokernum < 55)
            {
                // The sprite name is "s" plus the card id, then it is resized to the sprite's
                // native size.
                baseParent.Find("s_4/" + dinfo.Nsite + "/fcard/fcard/Sprite").GetComponent<UISprite>().spriteName = "s" + dinfo.Pokernum;
                baseParent.Find("s_4/" + dinfo.Nsite + "/fcard/fcard/Sprite").GetComponent<UISprite>().MakePixelPerfect();
                var anmi = baseParent.Find("s_4/" + dinfo.Nsite + "/fcard/fcard").GetComponent<Animation>();
                Main.instance.AnimationSample(anmi, "fcard_" + dinfo.Nsite + "_4p", 0.0f);
                baseParent.Find("s_4/" + dinfo.Nsite + "/fcard/fcard").gameObject.SetActive(true);
                anmi.Play("fcard_" + dinfo.Nsite + "_4p");
            }
            else
            {
                // Any other input rewinds and hides the effect at all four seats.
                for (int n = 0; n < 4; n++)
                {
                    var anmi = baseParent.Find("s_4/" + n + "/fcard/fcard").GetComponent<Animation>();
                    Main.instance.AnimationSample(anmi, "fcard_" + n + "_4p", 0.0f);
                    baseParent.Find("s_4/" + n + "/fcard/fcard").gameObject.SetActive(false);
                }
            }


        }


        public override void ShowSeltFriendCard(RALREVANDeskInfo dinfo)
        {
            // Nsite indexes the four-slot friendCard array, so a valid call needs a seat of 0 to
            // 3.
            if (dinfo.Nsite >= 0 && dinfo.Pokernum > 0 && dinfo.Pokernum < 55)
            {
                friendCard[dinfo.Nsite].Find("cardnomal/num").GetComponent<UITexture>().mainTexture = RALREVANPokerResManager.Instance.GetCurTextureByName(RALREVANPokerManager.instance.GetPokerPoint(dinfo.Pokernum));
                RALREVANPokerManager.instance.SetPokerPointColor(friendCard[dinfo.Nsite].Find("cardnomal").gameObject, dinfo.Pokernum);
                friendCard[dinfo.Nsite].Find("cardnomal/type").GetComponent<UITexture>().mainTexture = RALREVANPokerResManager.Instance.GetCurTextureByName(RALREVANPokerManager.instance.GetPokerType(dinfo.Pokernum));
                friendCard[dinfo.Nsite].Find("cardnomal/num").GetComponent<UITexture>().MakePixelPerfect();
                friendCard[dinfo.Nsite].Find("cardnomal/type").GetComponent<UITexture>().MakePixelPerfect();
                // The scales are set last, after MakePixelPerfect has sized both textures.
                friendCard[dinfo.Nsite].Find("cardnomal/num").localScale = new Vector3(1.2f, 1.2f, 1);
                friendCard[dinfo.Nsite].Find("cardnomal/type").localScale = new Vector3(0.9f, 0.9f, 1);
                friendCard[dinfo.Nsite].Find("cardnomal").gameObject.SetActive(true);
                friendCard[dinfo.Nsite].gameObject.SetActive(true);
            }
            else
            {
                // An invalid seat or id hides the marker at every seat.
                for (int i = 0; i < friendCard.Length; i++)
                {
                    friendCard[i].Find("cardnomal").gameObject.SetActive(false);
                    friendCard[i].gameObject.SetActive(false);
                }
            }
        }

        public override void ShowSeltFriendCardInTop(RALREVANDeskInfo dinfo)
        {

            if (_view == null)
            {
                return;
            }

            // The top friend card is shown only when dinfo marks it active and the id is 1 to 54.
            // Its parent is toggled together with it, because InitUI starts both hidden.
            if (dinfo.Acticve && dinfo.Pokernum > 0 && dinfo.Pokernum < 55)
            {
				// The icon child is hidden on the top card.
				friendCardInTop.Find("icon").gameObject.SetActive(false);
                friendCardInTop.Find("num").GetComponent<UITexture>().mainTexture = RALREVANPokerResManager.Instance.GetCurTextureByName(RALREVANPokerManager.instance.GetPokerPoint(dinfo.Pokernum));
                RALREVANPokerManager.instance.SetPokerPointColor(friendCardInTop.gameObject, dinfo.Pokernum);
                friendCardInTop.Find("type").GetComponent<UITexture>().mainTexture = RALREVANPokerResManager.Instance.GetCurTextureByName(RALREVANPokerManager.instance.GetPokerType(dinfo.Pokernum));
                friendCardInTop.Find("num").GetComponent<UITexture>().MakePixelPerfect();
                friendCardInTop.Find("type").GetComponent<UITexture>().MakePixelPerfect();
                friendCardInTop.Find("num").localScale = new Vector3(1.2f, 1.2f, 1);
                friendCardInTop.Find("type").localScale = new Vector3(0.9f, 0.9f, 1);

                friendCardInTop.transform.parent.gameObject.SetActive(true);
                friendCardInTop.gameObject.SetActive(true);
            }
            else
            {
                friendCardInTop.transform.parent.gameObject.SetActive(false);
                friendCardInTop.gameObject.SetActive(false);
            }
        }

		public override void CancerSeltFriendCard(int cardid)
		{
			// Hides the panel, stops the countdown, then reports the given id through the same
			// seltTimeOver path the timeout uses with "0".
			CloseSletCardUI ();
			Main.updateEvent -= RefreshTime;

			seltTimeOver(cardid.ToString());
		}
			

        /// <summary>
        /// body[0] is how many red aces the seat now has, from 1 to 3. The slots already lit in
        /// "down" are counted first, and the animation lights only the slots after them. For
        /// example, with 1 already shown and body[0] = 2, slots 1 and 2 play.
        /// isShowSmallBackAFinish stays false until PlayBackAFinish runs.
        /// </summary>
        public override void ShowSmallBackAanimation(string[] body, string site)
        {
            ddzproxy.isShowSmallBackAFinish = false;
            Transform anmi = baseParent.Find ("s_4/" + site + "/redA/anmi");
            Transform down = baseParent.Find("s_4/" + site + "/redA/down");
            int downactive = 0;
            int b = Convert.ToInt32(body[0]);
            // The loop hides every animation slot and counts the lit slots in down. It uses down's
            // child count, so anmi must have at least as many children.
            for (int i = 0; i < down.childCount; i++)
            {
                anmi.GetChild (i).gameObject.SetActive (false);
                if (down.GetChild(i).gameObject.activeSelf)
                {
                    downactive += 1;
                }
            }
            // Returning here skips the animation and the callback hookup, so
            // isShowSmallBackAFinish stays false.
            if (b > 3 || downactive > 2)
            {
                return;
            }

            // Combinations outside the cases, such as b = 2 with two slots already lit, leave
            // every animation slot hidden while the clip still plays.
            switch (b)
            {
                case 1:  
                    switch (downactive)
                    {
                        case 0:
							anmi.Find ("0").gameObject.SetActive (true);
							anmi.Find ("1").gameObject.SetActive (false);
							anmi.Find ("2").gameObject.SetActive (false);
                            break;
                        case 1:
							anmi.Find ("0").gameObject.SetActive (false);
							anmi.Find ("1").gameObject.SetActive (true);
							anmi.Find ("2").gameObject.SetActive (false);
                            break;
                        case 2:
							anmi.Find ("0").gameObject.SetActive (false);
							anmi.Find ("1").gameObject.SetActive (false);
							anmi.Find ("2").gameObject.SetActive (true);
                            break;
                        default:
                            break;
                    }
                    break;
                case 2:  
                    switch (downactive)
                    {
                        case 0:
							anmi.Find ("0").gameObject.SetActive (true);
							anmi.Find ("1").gameObject.SetActive (true);
							anmi.Find ("2").gameObject.SetActive (false);
                            break;
                        case 1:
							anmi.Find ("0").gameObject.SetActive (false);
							anmi.Find ("1").gameObject.SetActive (true);
							anmi.Find ("2").gameObject.SetActive (true);
                            break;
                        default:
                            break;
                    }
                    break;
                case 3:
					anmi.Find ("0").gameObject.SetActive (true);
					anmi.Find ("1").gameObject.SetActive (true);
					anmi.Find ("2").gameObject.SetActive (true);
                    break;
                default:
                    break;
            }
            Animation newa = anmi.GetComponent<Animation>();
            Main.instance.AnimationSample(newa, "redA_" + site + "_4P", 0.0f);
            anmi.gameObject.SetActive(true);
            newa.Play("redA_" + site + "_4P");
            // Only seat "0" gets its down slot sprites rewritten from body.
            if (site == "0")
            {
                SetDownCard(body, site);
            }

            // PlayBackAFinish is subscribed once, through remove-then-add.
            AnimationEventListener.Get(anmi.gameObject).callBack -= PlayBackAFinish;
            AnimationEventListener.Get(anmi.gameObject).callBack += PlayBackAFinish;
        }
        /// <summary>
        /// body[1] to body[4] are flags. Each "1" takes the matching sprite name from redlist in
        /// order, up to three, and the unused slots get "s55". For example, flags "0","1","0","1"
        /// give s40, s27, s55. body must have at least five entries, and down's children must be
        /// named "0" to "2".
        /// </summary>
        private void SetDownCard(string[] body, string site) 
        {
            Transform down = baseParent.Find("s_4/" + site + "/redA/down");
            int b = Convert.ToInt32(body[3]);
            List<string> bodylist = new List<string>();
            string[] redlist = new string[] { "s14", "s40", "s1", "s27" };
            string[] bodydata= new string[3];
            for (int j = 1; j < 5; j++)
            {
                bodylist.Add(body[j]);
            }
            int num = 0;
            for (int k = 0; k < bodylist.Count; k++)
            {
                if (bodylist[k] == "1" && num < bodydata.Length)
                {
                    bodydata[num ++] = redlist[k];
                }
            }
            if (num < 3)
            {
                for (int m = num; m < 3; m ++)
                {
                    bodydata[m] = "s55";
                }
            }
            for (int n = 0; n < down.childCount;n ++)
            {
				down.Find (n.ToString ()).GetComponent<UISprite> ().spriteName = bodydata [n];
		
            }
            for (int n = 0; n < down.childCount; n++)
            {
                Color32 red = new Color32(0x90, 0xf4, 0xff, 0xff);
				// Slots holding a card sprite get the tint, and empty "s55" slots are reset to
				// white.
				if (down.Find (n.ToString ()).GetComponent<UISprite> ().spriteName != "s55") {
					down.Find (n.ToString ()).GetComponent<UISprite> ().color = red;
				} else {
					down.Find (n.ToString ()).GetComponent<UISprite> ().color = Color.white;
				}
				down.Find (n.ToString ()).GetComponent<UISprite> ().MakePixelPerfect ();
            }
        }
        /// <summary>
        /// go is expected to have anmi and down children and a parent named by the seat number. The
        /// redA node under s_4/&lt;seat&gt; matches this.
        /// </summary>
        private void PlayBackAFinish(GameObject go)
        {
            ddzproxy.isShowSmallBackAFinish = true;
            Transform anmi = go.transform.Find("anmi");
            Transform down = go.transform.Find("down");
            for (int i = 0; i < anmi.childCount; i++)
            {
				// Each slot that played in the animation becomes a lit slot in down, so the lit
				// count builds up over repeated calls.
				if (anmi.Find (i.ToString ()).gameObject.activeSelf == true) {
					down.Find (i.ToString ()).gameObject.SetActive(true);
				}
            }
            anmi.gameObject.SetActive(false);
            int site = -1;
            if (go.transform.parent != null)
            {
                // The parent's name must parse as an integer, or Convert throws.
                site = System.Convert.ToInt32(go.transform.parent.name);
            }

            if (site >= 0 && site < ddzproxy.SiteCount)
            {
                int j = 0;
                for (int i = 0; i < down.childCount; i++)
                {
						if (down.Find (i.ToString ()).gameObject.activeSelf == true) {
						j += 1;
						}
                }
                // The stored count is the total of lit down slots, including those lit before this
                // animation.
                ddzproxy.BackACountArray[site] = j;
            }
        }

        public override void ShowSmallBackANoanimation(string[] body, string site)
        {
            Transform down = baseParent.Find("s_4/" + site + "/redA/down");
            int b = Convert.ToInt32(body[0]);
            for (int i = 0; i < down.childCount; i++)
            {
                // Unlike the animated version, all slots are cleared first and the first b slots
                // are lit from scratch. Values of b outside 1 to 3 leave none lit.
                down.GetChild(i).gameObject.SetActive(false);
            }
            if (site == "0")
            {
                SetDownCard(body, site);
            }

            switch (b)
            {
                case 1:
					down.transform.Find ("0").gameObject.SetActive (true);
					down.transform.Find ("1").gameObject.SetActive (false);
					down.transform.Find ("2").gameObject.SetActive (false);
                    break;
                case 2:
					down.transform.Find ("0").gameObject.SetActive (true);
					down.transform.Find ("1").gameObject.SetActive (true);
					down.transform.Find ("2").gameObject.SetActive (false);
                    break;
                case 3:
					down.transform.Find ("0").gameObject.SetActive (true);
					down.transform.Find ("1").gameObject.SetActive (true);
					down.transform.Find ("2").gameObject.SetActive (true);
                    break;
                default:
                    break;
            }
            // site must parse as an integer.
            int nsite = System.Convert.ToInt32(site);

            if (nsite >= 0 && nsite < ddzproxy.SiteCount)
            {
                int j = 0;
                for (int i = 0; i < down.childCount; i++)
                {
						if (down.Find (i.ToString ()).gameObject.activeSelf == true) {
						j += 1;
						}
                }
                ddzproxy.BackACountArray[nsite] = j;
            }

        }

        public override void ClearBackA(int site)
        {
            // With a view, the seat's slots go back to white and hidden, and its stored count
            // becomes 0. site is used directly as the array index.
            if (_view != null)
            {
                Transform down = baseParent.Find("s_4/" + site + "/redA/down");
                for (int i = 0; i < down.childCount; i++)
                {
                    down.GetChild(i).GetComponent<UISprite>().color = Color.white;
					down.GetChild (i).gameObject.SetActive (false);
                }
                ddzproxy.BackACountArray[site] = 0;
            }
        }

        
        public override void ShowRedAAnimation(string site, string type)
        {
            if (_view != null) 
            {
                Transform anmi = baseParent.Find ("s_4/" + site + "/showA/showA");
                // An already visible display is not restarted, so repeated calls while it shows
                // change nothing, not even the sprite.
                if (!anmi.gameObject.activeSelf)
                {
                    var newa = anmi.GetComponent<Animation> ();
                    Main.instance.AnimationSample(newa, "showA_4p", 0.0f);
                    // type is used as the sprite name.
                    anmi.Find ("Sprite").GetComponent<UISprite> ().spriteName = type;
                    anmi.Find ("Sprite").GetComponent<UISprite> ().MakePixelPerfect ();
                    anmi.transform.parent.gameObject.SetActive (true);
                    anmi.gameObject.SetActive (true);
                    newa.Play ("showA_4p");
                }
          
            }
        }

        public override void ShowRedANoAnimation(string site, string type)
        {
            if (_view != null)
            {
                Transform anmi = baseParent.Find("s_4/" + site + "/showA/showA");
                anmi.Find ("Sprite").GetComponent<UISprite> ().spriteName = type;
                anmi.Find ("Sprite").GetComponent<UISprite> ().MakePixelPerfect ();
                // The clip is only sampled at frame 0 and a fixed scale of 0.52 by 0.58 is set.
                // Nothing plays, and unlike ShowRedAAnimation the showA parent is not activated
                // here.
                Main.instance.AnimationSample(anmi.GetComponent<Animation>(), "showA_4p", 0.0f);
                anmi.localScale = new Vector3(0.52f,0.58f,1);
                anmi.gameObject.SetActive (true);
            }
        }

        /// <summary>
        /// Hides the red-ace display and rewinds it to frame 0, so the next ShowRedAAnimation
        /// starts from the beginning.
        /// </summary>
        public override void ClearRedA(string site)
        {
            Transform anmi = baseParent.Find ("s_4/" + site + "/showA/showA");
            anmi.gameObject.SetActive (false);
            var newa = anmi.GetComponent<Animation> ();
            Main.instance.AnimationSample(newa, "showA_4p", 0.0f);
        }
	}
}
