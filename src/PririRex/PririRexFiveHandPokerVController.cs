/*
 * Builds and animates the local player's hand for a five-player table. The view is parented under
 * the phone anchor. SendPokerForSelf splits the server strings, and StartSendCard reconciles the
 * shared card list in RALREVANPokerManager.instance with the new IDs. PlayPokerSelf is then a
 * coroutine that lays the cards out, rewires their input handlers, reveals them one at a time and
 * finishes with ReFreshMypoker. The isSendPoker and isSendOver flags on the manager mark the
 * dealing window, and a secondary mouse click sends the play notification when NWhichtalk is 0.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ElteNo.JzdFive;
using DalroRia;
using BririBex;
using UnityEngine;

namespace PririRex
{
    public class PririRexFiveHandPokerVController : PririRexHandPokerBaseVController
    {
        public PririRexFiveHandPokerVController(SSWYUIAsset asset) : base(asset)
		{
		}

        protected override void Prog_InitView()
        {
            base.Prog_InitView();
        }

        protected override void InitUI()
        {
            base.baseParent = this.fivePeople;
            // Both anchors are looked up and hidden, and only the phone anchor is then chosen as
            // _parentObj and shown again.
            this._parentPhone = this.baseParent.transform.Find("anchorbtm");
            this._parentPc = this.baseParent.transform.Find("anchorbtmpc");
            this._parentPhone.gameObject.SetActive(false);
            this._parentPc.gameObject.SetActive(false);
            // Removing before adding keeps a repeated InitUI call from subscribing the update
            // handler twice.
            Main.updateEvent -= this.HandPokerViewUpdate;
            Main.updateEvent += this.HandPokerViewUpdate;
            this._parentObj = this._parentPhone;
            this._parentPhone.gameObject.SetActive(true);
            this._pokernomal = this.common.Find("poker/cardnomal").gameObject;
            this._pokerpar = this._parentObj.Find("mypoker").gameObject;
            this._pokerbox = this._parentObj.Find("pokerbg").gameObject;
            this._pokerbox.SetActive(false);
            this.baseParent.gameObject.SetActive(true);
        }

        public override void HandPokerViewUpdate()
        {
			bool mouseButtonDown = Input.GetMouseButtonDown(1);
			if (mouseButtonDown && this.ddzproxy.NWhichtalk == 0)
			{
				GameFacade.Instance.SendNotification("JzdMenuMediatorSendPokers");
			}
        }

        public override void SendPokerForSelf(string[] poker)
        {
            // Expects at least six entries: two comma lists of card IDs, then four counts. Only
            // the second list is sorted.
            string[] data = poker[0].Split(',');
            string[] data2 = poker[1].Split(',');
            data2 = base.arrSort(data2);
            base.ClearMyHandPoker();
            this.StartSendCard(data, data2);
            // Each of poker[2] to poker[5] feeds a counter for seats 0 to 3; for example, i = 1
            // animates seat 0 up to poker[2].
            for (int i = 1; i < 5; i++)
            {
                Main.instance.StartCoroutine(this.PlayPokerNumBer(i - 1, Convert.ToInt32(poker[i + 1])));
            }
        }

        /// <summary>
        /// Counts up from 0 to num inclusive, one refresh every 0.03 seconds, so num = 3 gives four
        /// refreshes over about 0.12 seconds.
        /// </summary>
        private IEnumerator PlayPokerNumBer(int site, int num)
        {
            for (int i = 0; i <= num; i++)
            {
                this.refreshJzdFivePokerNum(site, i);
                yield return new WaitForSeconds(0.03f);
            }
            yield break;
        }

        private void StartSendCard(string[] data0, string[] data1)
        {
            RALREVANPokerManager instance = RALREVANPokerManager.instance;
            try
            {
                // Drops existing cards whose ID no longer appears in data0; the i-- offsets the
                // index shift caused by RemoveAt so no card is skipped.
                for (int i = 0; i < instance.lMyPoker.Count; i++)
                {
                    string imagName = instance.lMyPoker[i].name;
                    int pokerNum = int.Parse(imagName);
                    int pokerPos = instance.GetCardPosi(data0, pokerNum);
                    if( pokerPos < 0)
                    {
                        UnityEngine.Object.Destroy(instance.lMyPoker[i]);
                        instance.lMyPoker.RemoveAt(i);
                        i--;
                    }
                }
                for (int i = 0; i < data0.Length; i++)
                {
                    int num;
                    // Entries that are not integers, or fall outside 1 to 54, are ignored.
                    if (!int.TryParse(data0[i], out num))
                    {
                        continue;
                    }
                    if (num > 0 && num < 55)
                    {
                        int isCreate = 0;
                        GameObject card = null;
                        for(int j=0;j< instance.lMyPoker.Count; j++)
                        {
                            int imagePos = int.Parse(instance.lMyPoker[j].name);
                            if(imagePos == num)
                            {
                                isCreate = 1;
                                card = instance.lMyPoker[j];
                                break;
                            }
                        }
                        if(isCreate == 0)
                        {
                            // Inserting at i, or at the list end when i is past it, keeps list
                            // order in line with data0 for new cards; existing cards keep their
                            // current index.
                            card = instance.CreatePokerById(num, this._pokerpar.transform, this._pokernomal);
                            instance.lMyPoker.Insert(Math.Min(i, instance.lMyPoker.Count), card);
                        }
                        // Both reused and new cards start hidden and are shown one by one by
                        // PlayPokerSelf.
                        card.gameObject.SetActive(false);
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure during reconciliation is logged, and the dealing coroutine still
                // starts afterwards.
                Debug.LogException(e);
            }
			Main.instance.StartCoroutine(this.PlayPokerSelf(data0, data1));
		}

		public override IEnumerator PlayPokerSelf(string[] data0, string[] data1)
		{
			RALREVANPokerManager instance = RALREVANPokerManager.instance;
			// These flags stay in the dealing state until the final refresh below has run.
			instance.isSendOver = false;
			instance.isSendPoker = true;
			float diswidth = instance.UpdateCellwidthByPokercount(data0.Length);
			for (int i = 0; i < instance.lMyPoker.Count; i++)
			{
				try
				{
					GameObject gameObject = instance.lMyPoker[i];
					// Centers the row around x = 0 using the data0 count; with a width of 40 and
					// five cards, x runs from -80 to 80 in steps of 40.
					gameObject.transform.localPosition = new Vector3(i * diswidth - diswidth * data0.Length / 2f + diswidth / 2f, 0f, 0f);
					// Odd depths 1, 3, 5 and so on layer later cards above earlier ones.
					instance.SetPokerDepth(gameObject, i * 2 + 1);
					instance.SetPokerColor(gameObject, false);
					// Clearing each delegate before adding keeps reused cards from stacking
					// duplicate handlers across deals.
					UIEventListener.Get(gameObject).onDragOver = null;
					UIEventListener.Get(gameObject).onPress = null;
					UIEventListener.Get(gameObject).onDragOut = null;
					UIEventListener.Get(gameObject).onDrag = null;
					UIEventListener.Get(gameObject).onPress += this.Onpress;
					UIEventListener.Get(gameObject).onDragOver += this.OnDragoverPoker;
					UIEventListener.Get(gameObject).onDragOut += this.OnDragOutPoker;
					UIEventListener.Get(gameObject).onDrag += this.OnDragPoker;
					gameObject.SetActive(true);
				}
				catch
				{
				}
				// The wait sits outside the try, so each card still takes 0.03 seconds even when
				// its setup throws and the error is swallowed.
				yield return new WaitForSeconds(0.03f);
			}
			yield return new WaitForSeconds(0.03f);
			try
			{
				this.ReFreshMypoker(data1);
			}
			catch
			{
			}
			instance.isSendOver = true;
			instance.isSendPoker = false;
			yield break;
		}

        public override void SetPokerBox(bool active)
        {
            this._pokerbox.SetActive(active);
        }

        /// <summary>
        /// Asks TableWin for cards matching the hint ID and the current selection. When the answer
        /// is not empty, it resets every card's position and raises each card whose name matches to
        /// y = 25. int.Parse throws if id is not numeric.
        /// </summary>
        public override void SetPokerUpByTips(string id)
        {
            RALREVANPokerManager instance = RALREVANPokerManager.instance;
            int tipId = int.Parse(id);
            string backString = string.Empty;
            string seltArr = instance.GetSeltPokers();
            backString = TableWin.GetNotifyCards(tipId, seltArr);
            if (!string.IsNullOrEmpty(backString))
            {
                this.ResetAllPokerPositionForSelf();
                string[] resvalue = backString.Split(',');
                if(instance.lMyPoker != null && instance.lMyPoker.Count > 0)
                {

                    for (int i = 0; i < resvalue.Length; i++)
                    {
                        string num1 = resvalue[i];
                        // Every card with a matching name is raised, so duplicate names in the
                        // hand would all lift.
                        for (int j = 0; j < instance.lMyPoker.Count; j++)
                        {
                            string othName = instance.lMyPoker[j].name;
                            GameObject objM = instance.lMyPoker[j];
                            if (num1 == othName)
                            {
                                objM.transform.localPosition = new Vector3(objM.transform.localPosition.x, 25f, objM.transform.localPosition.z);
                            }
                        }
                    }
                }
            }
        }

        public override void RefreshMyPoker()
        {
            base.RefreshMyPoker();
        }
    }
}
