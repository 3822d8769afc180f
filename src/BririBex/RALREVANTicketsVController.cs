/*
 * Builds and drives a scrolling list of match tickets inside a panel view. Prog_InitView looks up
 * the panel's parts, wires the close, sort and submit buttons to the closepage, selectsort and
 * submitevent events, and subscribes a per-frame tick. InitTicketsList clones a template row for
 * each ticket, writes the ticket's fields into that row's labels and sprites, and keeps the clones
 * in ItemList. Those labels are later read back as the submit data and as the countdown store. The
 * tick adds up frame time and, once every 60 seconds, lowers each row's minute count and rewrites
 * its text. Prog_InitView must run before InitTicketsList, which uses the transforms it looks up.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using XLua;

namespace BririBex
{
    [Hotfix]
    public class RALREVANTicketsVController : RALREVANViewBase
    {
        /// <summary>
        /// Root transform of the loaded view; every Find path below starts from it with
        /// "TicketsPanel/".
        /// </summary>
        private Transform TicketsPanel;
        private Transform CloseBtn;
        private Transform Btn1;
        private Transform Btn2;
        private Transform TopBoder;
        private Transform text;
        private Transform BK2;
        private Transform BK3;
        private Transform UiSlider;
        /// <summary>
        /// Template row that each ticket clones; the Submit button on this template is wired once
        /// in Prog_InitView.
        /// </summary>
        private GameObject Item;
        public delegate void ClosePageEvent();
        public event ClosePageEvent closepage;
        /// <summary>
        /// Raised with the gameid, roomid and tickerid label texts of the clicked row, all as
        /// strings.
        /// </summary>
        public delegate void SubmitEvent(string gameid, string roomid, string ticketid);
        public event SubmitEvent submitevent;
        public delegate void SelectSortEvent(string type);
        public event SelectSortEvent selectsort;
        /// <summary>
        /// Clones made by the latest InitTicketsList call; DestroyItem destroys them and empties
        /// the list.
        /// </summary>
        private List<GameObject> ItemList = new List<GameObject>();
        /// <summary>
        /// Seconds gathered since the last countdown step; DataTime resets it at 60 and DestroyItem
        /// resets it to 0.
        /// </summary>
        private float timer;

        public RALREVANTicketsVController(SSWYUIAsset asset) : base(asset)
        {

        }

        protected override void Prog_InitView()
        {
            base.Prog_InitView();
            TicketsPanel = _view.transform;

            UiSlider = TicketsPanel.Find("TicketsPanel/UiSlider");
            CloseBtn = TicketsPanel.Find("TicketsPanel/CloseBtn");
            EffectButtonEvent.Get(CloseBtn.gameObject).SetTarget(CloseBtn.gameObject);
            // Close is also bound to the same button through the input manager further down, so
            // both paths raise closepage.
            EffectButtonEvent.Get(CloseBtn.gameObject).SetPlayTweenFinishCallBackWithObj(Close);
            EffectButtonEvent.Get(CloseBtn.gameObject).IsPressTruePlaySound = false;

            Item = TicketsPanel.Find("TicketsPanel/Item").gameObject;
            EffectButtonEvent.Get(Item.transform.Find("Submit").gameObject).SetTarget(Item.transform.Find("Submit").gameObject, Item.transform.Find("Submit").gameObject);
            EffectButtonEvent.Get(Item.transform.Find("Submit").gameObject).SetPlayTweenFinishCallBackWithObj(SubmitBtnEvent);


            TopBoder = TicketsPanel.Find("TicketsPanel/TopBoder");
            Btn1 = TicketsPanel.Find("TicketsPanel/TopBoder/Btn1");
            // Both sort buttons share one handler; the sort key comes from the "type" label under
            // whichever button was clicked.
            UIEventListener.Get(Btn1.gameObject).onClick += SelectBtnEvent;
            Btn2 = TicketsPanel.Find("TicketsPanel/TopBoder/Btn2");
            UIEventListener.Get(Btn2.gameObject).onClick += SelectBtnEvent;
            text = TicketsPanel.Find("TicketsPanel/TopBoder/text");
            BK2 = TicketsPanel.Find("TicketsPanel/BK1/BK2");
            BK3 = TicketsPanel.Find("TicketsPanel/BK1/BK3");

            RALREVANInputMng.instance.Add(CloseBtn.gameObject, Close);
            // Subscribed here and removed only by RemoveUpdateEvent; the owner must call that
            // before dropping the view, or the tick keeps firing.
            Main.updateEvent += DataTime;
            SSWYUIMask.Instance.Lock("TicketsMediator", 12);
        }
        public void ShowUI()
        {
            _view.SetActive(true);
        }
        public void InitTicketsList(List<ElteNo.CBase.MatchTicket> ticketList)
        {
            // Rows from an earlier call are destroyed first; an empty list then only switches to
            // the empty state and returns early.
            DestroyItem();
            if (ticketList.Count == 0)
            {
                // SetNoTickets(false) is the empty state: it shows BK2 and BK3 and hides the sort
                // buttons and text, and true does the reverse.
                SetNoTickets(false);
                return;
            }
            else
            {
                SetNoTickets(true);
            }
            for (int i = 0; i < ticketList.Count; i++)
            {
                GameObject temp = GameObject.Instantiate(Item);
                // Each clone's Submit gets a click listener, and SubmitBtnEvent reads the ids back
                // from that clone's own labels.
                UIEventListener.Get(temp.transform.Find("Submit").gameObject).onClick += SubmitBtnEvent;

                // Pads indices below 10 to two digits: i = 5 gives "Item05", i = 12 gives
                // "Item12", and i = 100 gives "Item100".
                if (i.ToString().Length == 1)
                {
                    temp.name = "Item0" + i.ToString();
                }
                else
                {
                    temp.name = "Item" + i.ToString();
                }
                // The row goes under the scroll Grid, then its position and scale are reset so it
                // sits in the Grid's local space.
                temp.transform.parent = TicketsPanel.Find("TicketsPanel/SelectRoomScroll/Grid");
                temp.transform.localPosition = Vector3.zero;
                temp.transform.localScale = Vector3.one;
                temp.transform.Find("Gametimetips/text").GetComponent<UILabel>().text = string.Empty;

                temp.transform.Find("GameName").GetComponent<UILabel>().text = ticketList[i].ticket_title;
                // The ids are kept as label text so the submit handler can recover them without
                // the ticket list.
                temp.transform.Find("gameid").GetComponent<UILabel>().text = ticketList[i].gameid;
                temp.transform.Find("roomid").GetComponent<UILabel>().text = ticketList[i].room_id.ToString();
                temp.transform.Find("tickerid").GetComponent<UILabel>().text = ticketList[i].ticket_id.ToString();
                // The numeric text of award_type is used directly as the icon's sprite name.
                temp.transform.Find("Icon").GetComponent<UISprite>().spriteName = ticketList[i].award_type.ToString();
                // A zero award_top leaves the caption empty; otherwise TransformTextUnit shortens
                // it, for example 25000 becomes "2.5万".
                if (ticketList[i].award_top != 0)
                {
                    temp.transform.Find("Icon/text").GetComponent<UILabel>().text = TransformTextUnit(double.Parse(ticketList[i].award_top.ToString()));
                }
                else
                {
                    temp.transform.Find("Icon/text").GetComponent<UILabel>().text = string.Empty;
                }

                // Exactly one of the two blocks shows: a non-null match_req shows the conditions,
                // and otherwise the time tip shows match_time.
                if (ticketList[i].match_req != null)
                {
                    temp.transform.Find("RaceConditions").gameObject.SetActive(true);
                    temp.transform.Find("RaceConditions/text").GetComponent<UILabel>().text = ticketList[i].match_req;
                    temp.transform.Find("Gametimetips").gameObject.SetActive(false);
                    temp.transform.Find("Gametimetips/text").GetComponent<UILabel>().text = string.Empty;
                }
                else
                {
                    temp.transform.Find("RaceConditions").gameObject.SetActive(false);
                    temp.transform.Find("RaceConditions/text").GetComponent<UILabel>().text = string.Empty;
                    temp.transform.Find("Gametimetips").gameObject.SetActive(true);
                    temp.transform.Find("Gametimetips/text").GetComponent<UILabel>().text = ticketList[i].match_time;
                }
                if (ticketList[i].can_rebuy == 1)
                {
                    temp.transform.Find("Resurrection").gameObject.SetActive(true);
                }
                else
                {
                    temp.transform.Find("Resurrection").gameObject.SetActive(false);
                }
                // When match_close is 1, Overdue shows and Submit is hidden, so the row offers no
                // submit.
                if (ticketList[i].match_close == 1)
                {
                    temp.transform.Find("Overdue").gameObject.SetActive(true);
                    temp.transform.Find("Submit").gameObject.SetActive(false);
                }
                else
                {
                    temp.transform.Find("Overdue").gameObject.SetActive(false);
                    temp.transform.Find("Submit").gameObject.SetActive(true);
                }
                // Raw remaining minutes go in a label and are the only store of the countdown;
                // SendTimerChange parses and decrements them.
                temp.transform.Find("Submit/timer/timer").GetComponent<UILabel>().text = ticketList[i].ex_time.ToString();
                // For example, ex_time 90 shows as "1小时30分" here, while the hidden label above
                // keeps "90".
                temp.transform.Find("Submit/timer/text").GetComponent<UILabel>().text = ConversionTime(ticketList[i].ex_time);

                ItemList.Add(temp);
            }

            // Asks the UITable to lay out the newly added rows.
            TicketsPanel.Find("TicketsPanel/SelectRoomScroll/Grid").GetComponent<UITable>().repositionNow = true;
            if (UiSlider == null) return;
            Main.instance.StartCoroutine(ItemProgressBar_ProgressBarSetVal());
        }
        /// <summary>
        /// Waits 0.03 s, then resets the slider to 0 only if the view still exists.
        /// </summary>
        IEnumerator ItemProgressBar_ProgressBarSetVal()
        {
            yield return new WaitForSeconds(0.03f);
            if (_view != null)
                UiSlider.GetComponent<UISlider>().value = 0;
        }
        void Close(GameObject go)
        {
            if (closepage != null)
            {
                closepage();
            }
        }
        void SubmitBtnEvent(GameObject go)
        {
            if (submitevent != null)
            {
                // go is the Submit button, so its parent is the row and the id labels are its
                // siblings.
                string gameid = go.transform.parent.Find("gameid").GetComponent<UILabel>().text;
                string roomid = go.transform.parent.Find("roomid").GetComponent<UILabel>().text;
                string ticketid= go.transform.parent.Find("tickerid").GetComponent<UILabel>().text;
                submitevent(gameid, roomid, ticketid);
            }
        }
        void SelectBtnEvent(GameObject go)
        {
            if (selectsort != null)
            {
                // Reads the sort key from the clicked button's own "type" child label.
                string type = go.transform.Find("type").GetComponent<UILabel>().text;
                selectsort(type);
            }
        }
        /// <summary>
        /// Besides removing the rows, this zeroes timer, so a new list waits a full 60 seconds
        /// before its first decrement.
        /// </summary>
        void DestroyItem()
        {
            timer = 0;
            for (int i = 0; i < ItemList.Count; i++)
            {
                GameObject.DestroyObject(ItemList[i]);
            }
            ItemList.Clear();
        }
        /// <summary>
        /// bshow true is the state with tickets: the sort buttons and text show, and BK2 and BK3
        /// hide.
        /// </summary>
        void SetNoTickets(bool bshow)
        {
            BK2.gameObject.SetActive(!bshow);
            BK3.gameObject.SetActive(!bshow);
            Btn1.gameObject.SetActive(bshow);
            Btn2.gameObject.SetActive(bshow);
            text.gameObject.SetActive(bshow);
        }
        /// <summary>
        /// Turns a minute count into text. 1500 gives day 1 and hour (1500-1440)/60 = 1, so "1天1小时"
        /// with the minutes dropped. 90 gives day 0, hour 1 and minute 30, so "1小时30分". Anything
        /// under 60 gives an empty string.
        /// </summary>
        string ConversionTime(int timer)
        {
            string timestr = string.Empty;
            int hour = 0;
            int day = 0;
            int minute = 0;
            day = timer / (24 * 60);
            hour = (timer - day * 60 * 24) / 60;
            if (day > 0)
            {
                timestr = day.ToString() + "天" + hour.ToString() + "小时";
            }
            else if (hour > 0)
            {
                minute = timer - hour * 60;
                timestr = hour.ToString() + "小时" + minute.ToString() + "分";
            }
            return timestr;
        }
        /// <summary>
        /// Runs every frame while subscribed. Setting timer back to 0 instead of subtracting 60
        /// drops any overshoot past the minute.
        /// </summary>
        void DataTime()
        {
            timer += Time.deltaTime;
            if (timer >= 60)
            {
                SendTimerChange();
                timer = 0f;
            }
        }
        public void RemoveUpdateEvent()
        {
            Main.updateEvent -= DataTime;
        }
        /// <summary>
        /// Each row's count is parsed from its hidden label, so that label must hold an integer or
        /// int.Parse throws.
        /// </summary>
        void SendTimerChange()
        {
            for (int i = 0; i < ItemList.Count; i++)
            {
                GameObject temp = ItemList[i];
                int timer = int.Parse(temp.transform.Find("Submit/timer/timer").GetComponent<UILabel>().text);
                // No floor here; the count goes below zero, and ConversionTime then shows
                // nothing.
                timer--;
                temp.transform.Find("Submit/timer/timer").GetComponent<UILabel>().text = timer.ToString();
                temp.transform.Find("Submit/timer/text").GetComponent<UILabel>().text = ConversionTime(timer);
            }
        }
        /// <summary>
        /// Picks a unit from the length of the number's string form. 1234 has 4 characters and is
        /// returned as is. 25000 has 5 characters and becomes 2.5 with "万". 300000000 has 9
        /// characters and becomes 3 with "亿".
        /// </summary>
        string TransformTextUnit(Double var)
        {
            int varInt = var.ToString().Length;
            if (varInt < 5)
            {
                return var.ToString();
            }
            //大于万级小于亿级
            else if (varInt >= 5 && varInt < 9)
            {
                double dvar = var / 10000;
                return dvar.ToString() + "万";
            }
            //大于亿级
            else
            {
                double dvar = var / 100000000;
                return dvar.ToString() + "亿";
            }
        }
    }
}
