/*
 * Builds the log window from a loaded view asset: Prog_InitView finds the recharge and item-log
 * panels, their row templates, scroll views and scroll bars by child path, and hooks the close
 * button and scroll events. Each Init...UIList method destroys the rows made earlier, fills one
 * panel's table with clones of its template, asks the table to reposition and then resets the
 * scroll bar after a short delay. SetPanelShow and the two text setters switch the visible panel
 * and labels, and DectroyUpdateEvent undoes the subscriptions made during initialisation.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

namespace BririBex
{
    public class RALREVANLogVController : RALREVANViewBase
    {
        private bool _isShow = false;
        private Transform RechargePrefab, BackPackPrefab;
        private Transform _panel;
        private Transform RechargePanel, BackPackPanel;
        private Transform Titel;
        private Transform tips;
        private Transform RechargeScrollView, RechargeScrollBar;
        private Transform BackPackScrollView, BackPackScrollBar;
        private Transform CloseBtn;

        /// <summary>
        /// Invoked by CloseLogPanel; the owner assigns it to react to the close button.
        /// </summary>
        public Action close;

        /// <summary>
        /// Rows created by either Init...UIList method; shared by both panels, so filling one panel
        /// destroys the rows of the other.
        /// </summary>
        private List<GameObject> gameobjectlist;
        /// <summary>
        /// Maps the keys used by SetPanelShow to panel transforms; Prog_InitView replaces the
        /// dictionary made in the constructor.
        /// </summary>
        public Dictionary<string, Transform> _panellist;
        private bool _canSpring = true;
        public int currmainpageindex = 1;

        public RALREVANLogVController(SSWYUIAsset asset)
            : base(asset)
        {
            _panellist = new Dictionary<string, Transform>();
        }

        protected override void Prog_InitView()
        {
            base.Prog_InitView();
            _panellist = new Dictionary<string, Transform>();
            gameobjectlist = new List<GameObject>();
            _panel = _view.transform;
            RechargePanel = _panel.Find("RechargeLogPanel");
            _panellist.Add("RechargePanel", RechargePanel);
            BackPackPanel = _panel.Find("BackPackLogPanel");
            _panellist.Add("BackPackPanel", BackPackPanel);

            RechargePrefab = _panel.Find("RechargeLogPanel/RechargeItem");
            BackPackPrefab = _panel.Find("BackPackLogPanel/BackPackItem");

            RechargeScrollView = _panel.Find("RechargeLogPanel/RechargeScrollView");
            BackPackScrollView = _panel.Find("BackPackLogPanel/BackPackScrollView");

            RechargeScrollBar = _panel.Find("RechargeLogPanel/Scroll Bar");
            BackPackScrollBar = _panel.Find("BackPackLogPanel/Scroll Bar");

            Titel = _panel.Find("Tlite");
            tips = _panel.Find("tips");
            tips.gameObject.SetActive(true);

            CloseBtn = _panel.Find("CloseBtn");
            EffectButtonEvent.Get(CloseBtn.gameObject).SetTarget(CloseBtn.gameObject);
            // CloseLogPanel is registered with the button object as its argument, which is why it
            // takes a GameObject it does not read.
            EffectButtonEvent.Get(CloseBtn.gameObject).SetPlayTweenFinishCallBackWithObj(CloseLogPanel);
            EffectButtonEvent.Get(CloseBtn.gameObject).IsPressTruePlaySound = false;

            RechargeScrollView.GetComponent<UIScrollView>().onDragFinished += RechargeItemDragFinished;
            RechargeScrollView.GetComponent<UIScrollView>().onDragStarted += RechargeItemDragStarted;
            BackPackScrollView.GetComponent<UIScrollView>().onDragFinished += BackPackItemDragFinished;
            BackPackScrollView.GetComponent<UIScrollView>().onDragStarted += BackPackItemDragStarted;
            // Subscribed here and removed in DectroyUpdateEvent; the two lists of handlers
            // must stay paired.
            Main.updateEvent += AddData;
            currmainpageindex = 1;
        }


        public void ShowUI()
        {
            // Before the view is loaded only the _isShow flag is recorded; otherwise the existing
            // view is activated.
            if (_view == null)
            {
                _isShow = true;
            }
            else
            {
                _view.SetActive(true);
            }
        }


        void RechargeItemDragFinished()
        {

        }

        void RechargeItemDragStarted()
        {

        }
        void BackPackItemDragFinished()
        {
        }

        void BackPackItemDragStarted()
        {
        }

        /// <summary>
        /// Destroys the previous rows first, so repeated calls replace rather than append. The
        /// close button is registered with the input manager on every call, including the
        /// empty-list case.
        /// </summary>
        public void InitRecharegUIList(List<RALREVANLogPController.RechargeData> list)
        {
            DectoryLogList();
            RALREVANInputMng.instance.Add(CloseBtn.gameObject, CloseLogPanel);
            // An empty list puts text 110048 in tips and builds no rows.
            if(list.Count <= 0)
            {
                SetTipsText(RALREVANTextManager.Instance.GetByID("110048"));
                return;
            }
            SetTipsText(string.Empty);

            for (int i = 0; i < list.Count; i++)
            {
                GameObject go = UnityEngine.Object.Instantiate(RechargePrefab.gameObject) as GameObject;
                go.transform.Find("Payment/text").GetComponent<UILabel>().text = list[i].channel+" 付费：[ffd700]"+list[i].amount+"[-] 元";
                go.transform.Find("OrderInfo/Order/text").GetComponent<UILabel>().text = list[i].ordernumber;
                go.transform.Find("OrderInfo/OrderTime/text").GetComponent<UILabel>().text = list[i].timer;
                // dou must parse as a double; TransformTextUnit shortens it, e.g. 60000 becomes
                // "6" followed by text 260003.
                go.transform.Find("Denomination").GetComponent<UILabel>().text = "[ffd700]"+TransformTextUnit((double.Parse(list[i].dou)));
                go.transform.Find("PayState").GetComponent<UISprite>().MakePixelPerfect();
                // state must be an integer string. 0 and 1 share the failure label and sprite
                // state0, 2 gets the success label and sprite state2, and any other value keeps
                // the template's label and sprite.
                switch (int.Parse(list[i].state))
                {
                    case 0:
                    case 1:
                        {
                            go.transform.Find("PayState/text").GetComponent<UILabel>().text="[aa2200]充值失败";
                            go.transform.Find("PayState").GetComponent<UISprite>().spriteName ="state0";
                        }
                        break;
                    case 2:
                        {
                            go.transform.Find("PayState/text").GetComponent<UILabel>().text = "[22aa00]充值成功";
                            go.transform.Find("PayState").GetComponent<UISprite>().spriteName = "state"+list[i].state;
                        }
                        break;
                    default:
                        break;
                }
                // Assigning transform.parent keeps the world position and scale, so local position
                // and scale are reset just below.
                go.transform.parent = RechargeScrollView.Find("Table").transform;
                // Zero-pads single-digit indices: 3 becomes "03", 12 stays "12", so names compare
                // alphabetically in index order up to 99.
                if (i.ToString().Length == 1)
                {
                    go.name = "0" + i.ToString();
                }
                else
                {
                    go.name = i.ToString();
                }

                go.transform.localPosition = Vector3.zero;
                go.transform.localScale = Vector3.one;

                gameobjectlist.Add(go);
            }
            // repositionNow makes UITable lay out its children on its next update, not
            // immediately.
            RechargeScrollView.Find("Table").GetComponent<UITable>().repositionNow = true;

            // Runs on Main.instance's coroutine runner; the short wait lets the table reposition
            // before the bar moves.
            Main.instance.StartCoroutine(SetScrollBar(RechargeScrollBar.gameObject));
        }

        IEnumerator SetScrollBar(GameObject go)
        {
            yield return new WaitForSeconds(0.03f);
            if (go.GetComponent<UIScrollBar>())
            {
                go.GetComponent<UIScrollBar>().value = 0f;
            }
        }

        public void InitBackPackLogUIList(List<RALREVANLogPController.BackPackLogData> list)
        {
            DectoryLogList();
            RALREVANInputMng.instance.Add(CloseBtn.gameObject, CloseLogPanel);
            if (list.Count <= 0)
            {
                SetTipsText(RALREVANTextManager.Instance.GetByID("100071"));
                return;
            }
            SetTipsText(string.Empty);

            for (int i = 0; i < list.Count; i++)
            {
                GameObject go = UnityEngine.Object.Instantiate(BackPackPrefab.gameObject) as GameObject;
                UISprite sp = go.GetComponent<UISprite>();
                // Alternates the row background: even rows get the sprite name starting with 0,
                // odd rows the one starting with 1.
                int id = i % 2;
                sp.spriteName = id.ToString()+"底";

                int logid = RALREVANLogPController.currentid - 1;
                go.transform.Find("timer").GetComponent<UILabel>().text = list[i].timer;
                go.transform.Find("changes_reason").GetComponent<UILabel>().text = list[i].changes_reason;
                // Negative changes get the [aa0000] colour tag and zero or positive ones [338b19],
                // so -5 shows red and 5 green; changes_num must be an integer string.
                go.transform.Find("changes_num").GetComponent<UILabel>().text = (int.Parse(list[i].changes_num) < 0 ? "[aa0000]" : "[338b19]") + list[i].changes_num;
                go.transform.Find("remaining").GetComponent<UILabel>().text = list[i].remaining;

                go.transform.parent = BackPackScrollView.Find("Table").transform;
                if (i.ToString().Length == 1)
                {
                    go.name = "0" + i.ToString();
                }
                else
                {
                    go.name = i.ToString();
                }

                go.transform.localPosition = Vector3.zero;
                go.transform.localScale = Vector3.one;
                // Item rows are activated explicitly because a clone copies the template's active
                // state.
                go.SetActive(true);

                gameobjectlist.Add(go);
            }
            BackPackScrollView.Find("Table").GetComponent<UITable>().repositionNow = true;

            Main.instance.StartCoroutine(SetScrollBar(BackPackScrollBar.gameObject));
        }


        public void CloseLogPanel(GameObject go)
        {
            if (close != null)
            {
                close();
            }
        }

        /// <summary>
        /// Destroy takes effect at the end of the frame, while the list is cleared at once so no
        /// destroyed row is referenced again.
        /// </summary>
        void DectoryLogList()
        {
            for (int i = 0; i < gameobjectlist.Count; i++)
            {
                UnityEngine.Object.Destroy(gameobjectlist[i]);
            }
            gameobjectlist.Clear();
        }

        /// <summary>
        /// Picks a unit by the length of the number's string form, which counts any sign or decimal
        /// point. 1234 returns "1234"; 56789 (length 5) returns 5.6789 plus text 260003; 123456789
        /// (length 9) returns 1.23456789 plus text 260004.
        /// </summary>
        string TransformTextUnit(double var)
        {
            int lenth = var.ToString().Length;
            if (lenth < 5)
            {
                return var.ToString();
            }
            else if (lenth >= 5 && lenth < 9)
            {
                double tmep = var / 10000;
                return tmep.ToString() + RALREVANTextManager.Instance.GetByID("260003");
            }
            else
            {
                double tem = var / 100000000;
                return tem.ToString() + RALREVANTextManager.Instance.GetByID("260004");
            }
        }

        /// <summary>
        /// Activates the panel whose key matches and deactivates every other; an unknown name hides
        /// both.
        /// </summary>
        public void SetPanelShow(string panelname)
        {
            foreach (var item in _panellist)
            {
                if (item.Key == panelname)
                {
                    item.Value.gameObject.SetActive(true);
                }
                else
                {
                    item.Value.gameObject.SetActive(false);
                }
            }
        }

        public void SetTitelText(string text)
        {
            Titel.GetComponent<UILabel>().text = text;
        }

        public void SetTipsText(string text)
        {
            tips.GetComponent<UILabel>().text = text;
        }

        /// <summary>
        /// Must run before the view is discarded, or Main.updateEvent keeps calling AddData.
        /// </summary>
        public void DectroyUpdateEvent()
        {
            // Removes the four drag handlers added in Prog_InitView; calling this before
            // Prog_InitView throws because the scroll view fields are still null.
            RechargeScrollView.GetComponent<UIScrollView>().onDragFinished -= RechargeItemDragFinished;
            RechargeScrollView.GetComponent<UIScrollView>().onDragStarted -= RechargeItemDragStarted;
            BackPackScrollView.GetComponent<UIScrollView>().onDragFinished -= BackPackItemDragFinished;
            BackPackScrollView.GetComponent<UIScrollView>().onDragStarted -= BackPackItemDragStarted;
            Main.updateEvent -= AddData;
        }

        /// <summary>
        /// Called on every Main.updateEvent tick while subscribed; returns at once when no view is
        /// loaded.
        /// </summary>
        void AddData()
        {
            if (_view == null)
            {
                return;
            }
            SpringPanel _srp = RechargeScrollView.GetComponent<SpringPanel>();
            SpringPanel _srb=BackPackScrollView.GetComponent<SpringPanel>();
            if (_srb != null)
            {

            }

            if (_srp != null)
            {

            }
        }
    }
}
