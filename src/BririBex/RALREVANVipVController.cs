/*
 * Builds and fills the VIP panel view. Prog_InitView looks up the scroll grid, the row template,
 * the progress widgets and the two buttons by child path, and fetches the room proxy. ShowUI then
 * fills the header from the player's grade and clones seven rows into the grid. Both buttons
 * report clicks through ButtonClick, which passes the clicked object's name to buttonEvent for the
 * mediator to act on. The scroll position is set at the end of the frame by a coroutine started on
 * Main.instance, after the grid has been repositioned.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace BririBex
{
    public class RALREVANVipVController : RALREVANViewBase
    {
        /// <summary>
        /// Set by the mediator; receives the name of the clicked button, such as "btn_close".
        /// </summary>
        public System.Action<string> buttonEvent;
        private RALREVANRoomPController roomProxy;
        private GameObject gridObj;
        private GameObject elementObj;
        private UIGrid uigride;
        private UIScrollView uiscrollView;
        private UIScrollBar uiscrollbar;
        private GameObject vipInfoObj;
        private GameObject btnChongzhi;
        private UITexture uitextureCurr;
        private UITexture uitextureNext;
        private UILabel uilabelInfo;
        private UISlider uislider;

        public RALREVANVipVController(SSWYUIAsset asset) : base(asset)
        {

        }

        protected override void Prog_InitView()
        {
            base.Prog_InitView();
            roomProxy = GameFacade.Instance.RetrieveProxy("RoomProxy") as RALREVANRoomPController;
            gridObj = _view.transform.Find("ScrollView/Grid").gameObject;
            elementObj = _view.transform.Find("Object").gameObject;
            uigride = gridObj.GetComponent<UIGrid>();
            uiscrollView = _view.transform.Find("ScrollView").GetComponent<UIScrollView>();
            uiscrollbar = _view.transform.Find("Scroll Bar").GetComponent<UIScrollBar>();
            // The close button is registered with both EffectButtonEvent and RALREVANInputMng,
            // each routed to ButtonClick; the recharge button is registered only with
            // EffectButtonEvent, with true instead of false as the second argument.
            EffectButtonEvent.SetButtonCallBack(_view.transform.Find("btn_close").gameObject, false, ButtonClick, false);
            RALREVANInputMng.instance.Add(_view.transform.Find("btn_close").gameObject, ButtonClick);
            vipInfoObj = _view.transform.Find("VIPinfo").gameObject;
            uitextureCurr = _view.transform.Find("VIPinfo/VIP_current").GetComponent<UITexture>();
            uitextureNext = _view.transform.Find("VIPinfo/VIP_next").GetComponent<UITexture>();
            uislider = _view.transform.Find("VIPinfo/Progress Bar").GetComponent<UISlider>();
            uilabelInfo = _view.transform.Find("VIPinfo/Lab_TipTable").GetComponent<UILabel>();
            btnChongzhi = _view.transform.Find("btn_chongzhi").gameObject;
            EffectButtonEvent.SetButtonCallBack(btnChongzhi, true, ButtonClick, false);
        }

        public void ShowUI()
        {
            _view.SetActive(true);
            // Grade 7 is treated as the top. Below it, the header shows the next grade's
            // requirement and progress; at 7 the label is cleared, the icons show grade 6 and the
            // parameterless GetVipIcon, and the bar is full.
            if (roomProxy.GetMyVipGrade != 7)
            {
                uilabelInfo.text = RALREVANTextManager.Instance.GetByID("180013", roomProxy.GetMyVipGrade.ToString(), (roomProxy.GetMyVipGrade + 1).ToString(), roomProxy.GetNextVipNeedMoney.ToString());
                uitextureCurr.mainTexture = roomProxy.GetVipIcon();
                uitextureNext.mainTexture = roomProxy.GetVipIcon(roomProxy.GetMyVipGrade + 1);
                vipInfoObj.SetActive(true);
                // Text 180015 is split into entries on ';', and the entry at the current grade is
                // split on ','; its second field is taken as the total for that grade.
                var allvipinfo = RALREVANTextManager.Instance.GetByID("180015").Split(';');
                int total = Convert.ToInt32(allvipinfo[roomProxy.GetMyVipGrade].Split(',')[1]);
                // Progress is the part already covered: with a total of 1000 and 250 still needed,
                // index is 750 and the slider shows 750 / 1000 = 0.75; the 1f keeps the division
                // from being integer division.
                int index = total - roomProxy.GetNextVipNeedMoney;
                uislider.value = index * 1f / total;

            }
            else
            {
                uilabelInfo.text = string.Empty;
                vipInfoObj.SetActive(true);
                uitextureCurr.mainTexture = roomProxy.GetVipIcon(roomProxy.GetMyVipGrade - 1);
                uitextureNext.mainTexture = roomProxy.GetVipIcon();
                uislider.value = 1f;
            }
            var clones = new GameObject[8];
            int j = 0;
            // One row is made per grade from 1 to 7, while j runs from 0 to 6 alongside i, giving
            // row names vip0 to vip6 and label text ids 180002 to 180008.
            for (int i = 1; i <= 7; i++)
            {
                GameObject clone = CreateElement(j);
                clones[j] = clone;
                // Only the row matching the player's grade shows the current-grade background.
                if (i == roomProxy.GetMyVipGrade)
                {
                    clone.transform.Find("bg_currentVIP").gameObject.SetActive(true);
                    clone.transform.Find("bg_VIP").gameObject.SetActive(false);
                }
                else
                {
                    clone.transform.Find("bg_currentVIP").gameObject.SetActive(false);
                    clone.transform.Find("bg_VIP").gameObject.SetActive(true);
                }
                clone.transform.Find("Spr_VIPlevel").GetComponent<UISprite>().spriteName = "vip" + i + "_L";
                clone.transform.Find("Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID((180002 + j).ToString());
                // The last row hides its "Sprite" child, while all the other rows show it.
                if (i == 7)
                {
                    clone.transform.Find("Sprite").gameObject.SetActive(false);
                }
                else
                {
                    clone.transform.Find("Sprite").gameObject.SetActive(true);
                }
                j++;
            }
            uigride.Reposition();
            Main.instance.StartCoroutine(SetSlider(roomProxy.GetMyVipGrade));
        }

        /// <summary>
        /// Waits for the end of the frame, then scrolls: grades below 4 go to the start, grades 5
        /// and up go to the end, and grade 4 goes to 4 / 8 = 0.5.
        /// </summary>
        private IEnumerator SetSlider(int index)
        {
            if (index < 4)
            {
                yield return new WaitForEndOfFrame();
                uiscrollbar.value = 0;
            }
            else if (index >= 5)
            {
                yield return new WaitForEndOfFrame();
                uiscrollbar.value = 1;
            }
            else
            {
                yield return new WaitForEndOfFrame();
                uiscrollbar.value = index / 8f;
            }
        }

        /// <summary>
        /// Clones the template row, parents it under the grid with local position zero and scale
        /// one, names it from index and activates it; UIGrid.Reposition in ShowUI then lays the
        /// rows out.
        /// </summary>
        private GameObject CreateElement(int index)
        {
            var currentElement = UnityEngine.Object.Instantiate(elementObj);
            currentElement.transform.parent = gridObj.transform;
            currentElement.transform.localPosition = Vector3.zero;
            currentElement.transform.localScale = Vector3.one;
            currentElement.name = "vip" + index;
            currentElement.SetActive(true);
            return currentElement;
        }

        /// <summary>
        /// 按钮监听
        /// </summary>
        /// <param name="g">按钮</param>
        private void ButtonClick(GameObject g)
        {
            // Nothing happens when no handler is set.
            if (buttonEvent != null)
            {
                buttonEvent(g.name);
            }
        }
    }
}
