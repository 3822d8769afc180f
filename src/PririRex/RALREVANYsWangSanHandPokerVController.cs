/*
 * Shows and maintains the local player's hand of cards in a card-game UI. SendPokerForSelf parses
 * the incoming card lists, and StartSendCard reconciles the shared list
 * RALREVANPokerManager.instance.lMyPoker with the new ids. PlayPokerSelf then lays the cards out
 * one by one in a coroutine. UpdateMypokers reconciles that same list again for later hand updates
 * and tweens each card into its slot, waiting on the isSendOver and isSendPoker flags so it never
 * runs while a deal is in progress. Card GameObjects are named by their numeric id, and every
 * lookup parses those names with int.Parse.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ElteNo.Wangsan;
using DalroRia;
using BririBex;
using UnityEngine;

namespace PririRex
{
    public class RALREVANYsWangSanHandPokerVController : PririRexHandPokerBaseVController
    {
        public RALREVANYsWangSanHandPokerVController(SSWYUIAsset asset) : base(asset)
        {
        }

        protected override void Prog_InitView()
        {
            base.Prog_InitView();
        }

        protected override void InitUI()
        {
            baseParent = fourPeople;
            _parentPhone = baseParent.transform.Find("anchorbtm");
            _parentPhone.gameObject.SetActive(false);

            // Removing the handler before adding it keeps HandPokerViewUpdate from running twice
            // per frame if InitUI runs more than once.
            Main.updateEvent -= HandPokerViewUpdate;
            Main.updateEvent += HandPokerViewUpdate;

            _parentObj = _parentPhone;
            _parentPhone.gameObject.SetActive(true);

            // The card template comes from the shared common tree, while the hand parent and the
            // box come from the anchorbtm node found above.
            _pokernomal = common.Find("poker/cardnomal").gameObject;
            _pokerpar   = _parentObj.Find("mypoker").gameObject;
            _pokerbox   = _parentObj.Find("pokerbg").gameObject;
            _pokerbox.SetActive(false);

            baseParent.gameObject.SetActive(true);
        }

        public override void HandPokerViewUpdate()
        {
            // Right-click sends only when NWhichtalk is 0.
            if (Input.GetMouseButtonDown(1) && ddzproxy.NWhichtalk == 0)
            {
                GameFacade.Instance.SendNotification("JzdMenuMediatorSendPokers");
            }
        }

        /// <summary>
        /// With more than two entries, entries 1 and 2 are used and entry 0 is ignored; otherwise
        /// only entry 0 is used and arr1 stays null. For example, {"a","3,5,7","9"} gives arr =
        /// 3,5,7 and arr1 = 9.
        /// </summary>
        public override void SendPokerForSelf(string[] poker)
        {
            string[] arr  = null;
            string[] arr1 = null;
            if (poker.Length > 2)
            {
                arr  = poker[1].Split(',');
                arr1 = poker[2].Split(',');
            }
            else
            {
                arr = poker[0].Split(',');
            }

            if (arr1 != null)
            {
                arr1 = arrSort(arr1);
            }

            ClearMyHandPoker();
            StartSendCard(arr, arr1);
        }

        /// <summary>
        /// Counts from 0 to num inclusive, so num = 3 makes four refresh calls about 0.03 s apart.
        /// </summary>
        IEnumerator PlayPokerNumBer(int site, int num)
        {
            for (var j = 0; j <= num; j++)
            {
                refreshJzdFivePokerNum(site, j);
                yield return new WaitForSeconds(0.03f);
            }
        }

        private void StartSendCard(string[] data0, string[] data1)
        {
            var ins = RALREVANPokerManager.instance;
            try
            {
                // Drops every held card whose id is not in data0; a negative GetCardPosi result
                // means the id is absent. The j-- keeps the element that shifts into slot j after
                // RemoveAt from being skipped.
                for (var j = 0; j < ins.lMyPoker.Count; j++)
                {
                    var strName = ins.lMyPoker[j].name;
                    var name    = int.Parse(strName);
                    var posi    = ins.GetCardPosi(data0, name);
                    if (posi < 0)
                    {
                        UnityEngine.Object.Destroy(ins.lMyPoker[j]);
                        ins.lMyPoker.RemoveAt(j);
                        j--;
                    }
                }

                // slot counts only ids above zero, so zero or negative entries add no card. With
                // data0 = 0,4,9 and card 9 already held, card 4 is created at slot 0 and card 9
                // stays at slot 1.
                var slot = 0;
                for (var i = 0; i < data0.Length; i++)
                {
                    var y = int.Parse(data0[i]);
                    if (y > 0)
                    {
                        var isHave = 0;
                        for (var k = 0; k < ins.lMyPoker.Count; k++)
                        {
                            var  sName = int.Parse(ins.lMyPoker[k].name);
                            if (sName == y)
                            {
                                isHave = 1;
                                break;
                            }
                        }
                        if (isHave == 0)
                        {
                            // Inserting at the count of earlier valid ids keeps list order equal
                            // to data0.
                            ins.lMyPoker.Insert(slot, ins.CreateYsWangSanPokerById(y, _pokerpar.transform,
                                _pokernomal
                            ));
                        }
                        // New cards stay hidden until PlayPokerSelf reveals them one by one.
                        ins.lMyPoker[slot].gameObject.SetActive(false);
                        slot++;
                    }
                }
            }
            catch (Exception e)
            {
                
            }
            
            // Runs on Main.instance because this controller is built through a constructor. It
            // starts even when the reconciliation above threw partway through.
            Main.instance.StartCoroutine(PlayPokerSelf(data0, data1));
        }

        public override IEnumerator PlayPokerSelf(string[] data0, string[] data1)
        {
            var ins = RALREVANPokerManager.instance;
            // These two flags mark a deal in progress; UpdateMypokers waits on them before
            // rearranging the hand.
            ins.isSendOver  = false;
            ins.isSendPoker = true;
            // The cell width depends only on how many ids data0 holds, including any non-positive
            // ones.
            var val = ins.UpdateCellwidthByPokercount(data0.Length);
            for (var j = 0; j < ins.lMyPoker.Count; j++)
            {
                try
                {
                    var tmp = ins.lMyPoker[j];
                    // Centres the row around x = 0. For example, with val = 40 and three cards,
                    // the positions are -40, 0 and 40.
                    tmp.transform.localPosition = new Vector3(val * j - val * data0.Length / 2 + val / 2, 0, 0);
                    // Depth rises with the index, so each card is ordered above the one to its
                    // left.
                    ins.SetPokerDepth(tmp, j * 2 + 1);
                    ins.SetPokerColor(tmp, false);

                    // Clearing the delegates before adding keeps a repeated deal from stacking
                    // duplicate handlers on the same card.
                    UIEventListener.Get(tmp).onDragOver = null;
                    UIEventListener.Get(tmp).onPress    = null;
                    UIEventListener.Get(tmp).onDragOut  = null;
                    UIEventListener.Get(tmp).onDrag     = null;

                    UIEventListener.Get(tmp).onPress   += Onpress;
                    UIEventListener.Get(tmp).onDragOver += OnDragoverPoker;
                    UIEventListener.Get(tmp).onDragOut += OnDragOutPoker;
                    UIEventListener.Get(tmp).onDrag += OnDragPoker;
                    tmp.SetActive(true);
                }
                catch
                {
                }

                // The wait sits outside the try because C# forbids yield return inside a try block
                // that has a catch clause.
                yield return new WaitForSeconds(0.03f);
            }

            yield return new WaitForSeconds(0.03f);

            try
            {
                // data1 may be null here when SendPokerForSelf received two or fewer entries.
                ReFreshMypoker(data1);
            }
            catch
            {
            }

            // The flags are reset even if ReFreshMypoker threw, so UpdateMypokers is not left
            // waiting.
            ins.isSendOver  = true;
            ins.isSendPoker = false;
        }

        public override void SetPokerBox(bool active)
        {
            _pokerbox.SetActive(active);
        }

        /// <summary>
        /// Asks TableWin.GetNotifyCards for hint ids based on the given number and the current
        /// selection. It resets every card, then lifts each matching card to y = 25. A blank result
        /// changes nothing.
        /// </summary>
        public override void SetPokerUpByTips(string id)
        {
            var ins    = RALREVANPokerManager.instance;
            var number = int.Parse(id);
            var s      = string.Empty;
            var sel    = ins.GetSeltPokers();
            s = TableWin.GetNotifyCards(number, sel);
            if (!string.IsNullOrEmpty(s))
            {
                ResetAllPokerPositionForSelf();
                var arr = s.Split(',');
                if (ins.lMyPoker != null && ins.lMyPoker.Count > 0)
                {
                    for (var i = 0; i < arr.Length; i++)
                    {
                        var strId = arr[i];
                        for (var j = 0; j < ins.lMyPoker.Count; j++)
                        {
                            var name = ins.lMyPoker[j].name;
                            var obj  = ins.lMyPoker[j];
                            // Matching compares strings, so an id only matches a card whose name
                            // has the same exact text.
                            if (strId == name)
                            {
                                obj.transform.localPosition = new Vector3(obj.transform.localPosition.x, 25,
                                    obj.transform.localPosition.z
                                );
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

        public override IEnumerator UpdateMypokers(string data)
        {
            if (_view == null)
            {
                yield break;
            }

            var ins = RALREVANPokerManager.instance;

            // Waits until any deal started by PlayPokerSelf has finished, so this refresh
            // does not reorder the list while the deal coroutine is still walking it.
            while (!ins.isSendOver && ins.isSendPoker)
            {
                yield return (0);
            }

            // A lone "0" means an empty hand, so the cards are cleared instead of reconciled.
            if (data.Length == 1 && data == "0")
            {
                ClearMyHandPoker();
                yield break;
            }

            // The view is checked again because it may have been torn down during the wait above.
            if (_view == null)
            {
                yield break;
            }

            try
            {
                // lAddPokers collects only the ids created during this update, which decides
                // whether the insert animation plays.
                ins.lAddPokers.Clear();
                var arr  = data.Split(',');
                var arr1 = arrSort(arr);

                for (var i = 0; i < ins.lMyPoker.Count; i++)
                {
                    // A null entry ends the whole scan, so any cards after it are not checked for
                    // removal.
                    if (ins.lMyPoker[i] == null)
                        break;

                    var name = ins.lMyPoker[i].name;
                    var id   = int.Parse(name);
                    var p    = ins.GetCardPosi(arr1, id);
                    if (p < 0)
                    {
                        UnityEngine.Object.Destroy(ins.lMyPoker[i]);
                        ins.lMyPoker.RemoveAt(i);
                        i--;
                    }
                }

                var slot = 0;
                for (var i = 0; i < arr1.Length; i++)
                {
                    var id = int.Parse(arr1[i]);
                    // Ids below 1 are skipped without advancing slot, just as StartSendCard skips
                    // them.
                    if (id < 1)
                        continue;

                    var isOk = 0;
                    for (var j = 0; j < ins.lMyPoker.Count; j++)
                    {
                        if (ins.lMyPoker[j] == null)
                            break;

                        var val = int.Parse(ins.lMyPoker[j].name);
                        if (val == id)
                        {
                            isOk = 1;
                            break;
                        }
                    }

                    if (isOk == 0)
                    {
                        ins.lAddPokers.Add(id.ToString());
                        // New cards are inserted at the count of earlier valid ids, so the list
                        // keeps the same order as arr1.
                        ins.lMyPoker.Insert(slot,
                            ins.CreateYsWangSanPokerById(id, _pokerpar.transform, _pokernomal)
                        );
                    }
                    // slot advances for every valid id, whether the card already existed or was
                    // just created.
                    slot++;
                }

                // Unlike PlayPokerSelf, the width here is based on the reconciled list count.
                var val_ = ins.UpdateCellwidthByPokercount(ins.lMyPoker.Count);
                
                for (var i = 0; i < ins.lMyPoker.Count; i++)
                {
                    var tmp = ins.lMyPoker[i];
                    ins.SetPokerColor(tmp, false);
                    ins.SetPokerDepth(tmp, i * 2 + 1);
                    // The old tween is removed so that each card has only one TweenPosition
                    // driving it.
                    if (tmp.GetComponent<TweenPosition>() != null)
                    {
                        UnityEngine.Object.Destroy(tmp.GetComponent<TweenPosition>());
                    }

                    var pos = tmp.AddComponent<TweenPosition>();

                    // Cards start a little outside their target position. Cards in the left half
                    // start defLeft to the left and cards in the right half start defLeft to the
                    // right, so they slide inward. With five cards, indices 0 to 2 start 10 to the
                    // left and 3 to 4 start 10 to the right; with more than 17 cards, the offset
                    // shrinks to 0.5.
                    var defLeft = 10f;
                    if (ins.lMyPoker.Count > 17)
                    {
                        defLeft = 0.5f;
                    }

                    if (i <= ins.lMyPoker.Count / 2)
                    {
                        pos.from = new Vector3(val_ * i - val_ * arr1.Length / 2 + val_ / 2 - defLeft, 0, 0);
                    }
                    else
                    {
                        pos.from = new Vector3(val_ * i - val_ * arr1.Length / 2 + val_ / 2 + defLeft, 0, 0);
                    }

                    pos.to       = new Vector3(val_ * i - val_ * arr1.Length / 2 + val_ / 2, 0, 0);
                    pos.duration = 0.3f;

                    ins.ShowDizhuPokerIcon(0, arr1, i, tmp);
                    UIEventListener.Get(tmp).onDragOver = null;
                    UIEventListener.Get(tmp).onPress    = null;
                    UIEventListener.Get(tmp).onDragOut  = null;
                    UIEventListener.Get(tmp).onDrag     = null;

                    UIEventListener.Get(tmp).onPress   += Onpress;
                    UIEventListener.Get(tmp).onDragOver += OnDragoverPoker;
                    UIEventListener.Get(tmp).onDragOut += OnDragOutPoker;
                    UIEventListener.Get(tmp).onDrag += OnDragPoker;
                }

                // The insert animation plays only when exactly two new cards were added in this
                // update.
                if (ins.lAddPokers.Count == 2)
                {
                    Main.instance.StartCoroutine(PlayInsertPokerAnmition());
                }
            }
            catch
            {
            }
        }
    }
}
