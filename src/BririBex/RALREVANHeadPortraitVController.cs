/*
 * Drives an in-game popup where the player picks a head portrait. It wires the close and next
 * buttons, fills a scrolling table with one item per id, and marks and scrolls to the current
 * choice. Prog_InitView must run first, because it finds the transforms that ShowUI, CreatMainList
 * and the selection methods all use. ShowUI reads the player's stored head id into _currroalid,
 * and CreatMainList then builds the items and selects that id. Clicking an item overwrites
 * _currroalid from its label. The next button hands _currroalid to submit listeners, the close
 * button notifies close listeners, and each releases ShowUI's input lock only when a listener is
 * attached.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace BririBex
{
    /// <summary>
    /// 游戏内弹出框
    /// </summary>
    public class RALREVANHeadPortraitVController : RALREVANViewBase
    {
        /// <summary>
        /// Passes the UI asset unchanged to RALREVANViewBase; the child transforms are looked up
        /// later in Prog_InitView, not here.
        /// </summary>
        public RALREVANHeadPortraitVController(SSWYUIAsset asset)
            : base(asset)
        {

        }

        /// <summary>
        /// Raised by ClosePage, with no arguments.
        /// </summary>
        public event CloseEvent close;
        /// <summary>
        /// Raised by NextBtnEvent with _currroalid, which is in the same padded form the item
        /// labels use.
        /// </summary>
        public event SubmitEvent submit;
        public event NextEvent next;

        /// <summary>
        /// Set only by ShowUI, and only when it is called before _view exists.
        /// </summary>
        private bool _isShow;

        public delegate void CloseEvent();
        public delegate void SubmitEvent(string headid);
        public delegate void NextEvent(string type);
        /// <summary>
        /// Maps a panel name to its root transform. SetPanelShow activates the matching entry and
        /// deactivates every other one. Prog_InitView adds "MainPanel".
        /// </summary>
        public Dictionary<string, Transform> _panel = new Dictionary<string, Transform>();
        private Transform Main_CloseBtn;
        private Transform Main_NextBtn;

        private Transform Main_Slider;

        private List<Transform> role_type_list = new List<Transform>();
        /// <summary>
        /// Holds the item transforms made by CreatMainList, in creation order. The select methods,
        /// IsFind and DestroyHeadItem all walk it, and index 0 is the fallback selection.
        /// </summary>
        private List<Transform> head_portrai_tlist = new List<Transform>();
        private Transform HeadPortraitPanel;
        private Transform MainPanel;

        private Transform ItemPrefab;
        RALREVANPlayerPController playerproxy;

        /// <summary>
        /// The selected head id, compared as text against each item's "headid" label. It starts
        /// empty, so a CreatMainList call before ShowUI finds no match and falls back to the first
        /// item.
        /// </summary>
        private string _currroalid = string.Empty;
        protected override void Prog_InitView()
        {
            base.Prog_InitView();
            role_type_list.Clear();
            head_portrai_tlist.Clear();

            HeadPortraitPanel = _view.transform;
            MainPanel = HeadPortraitPanel.Find("HeadPortraitPanel/MainPage");
            // Dictionary.Add throws on a duplicate key, so Prog_InitView can run only once per
            // instance.
            _panel.Add("MainPanel", MainPanel);
            Main_CloseBtn = MainPanel.Find("CloseBtn");
            // The close button starts hidden. ClosePage still runs if another part of the
            // code shows it.
            Main_CloseBtn.gameObject.SetActive(false);
            EffectButtonEvent.Get(Main_CloseBtn.gameObject).SetTarget(Main_CloseBtn.gameObject, Main_CloseBtn.gameObject);
            EffectButtonEvent.Get(Main_CloseBtn.gameObject).SetPlayTweenFinishCallBackWithObj(ClosePage);
            Main_NextBtn = MainPanel.Find("NextBtn");
            Main_Slider = MainPanel.Find("Slider");
            EffectButtonEvent.Get(Main_NextBtn.gameObject).SetTarget(Main_NextBtn.gameObject, Main_NextBtn.gameObject);
            EffectButtonEvent.Get(Main_NextBtn.gameObject).SetPlayTweenFinishCallBackWithObj(NextBtnEvent);
            // The child named "0" is the template that CreatMainList clones for each item.
            ItemPrefab = MainPanel.Find("0");
            // Locks input under the "HeadPortraitMediator" key. ShowUI takes a second lock
            // under "open change head", and only that key is released on close or submit.
            SSWYUIMask.Instance.Lock("HeadPortraitMediator", 20);
        }

        /// <summary>
        /// The stored id is read here and must be in place before CreatMainList runs, because
        /// CreatMainList selects _currroalid once its items exist.
        /// </summary>
        public void ShowUI()
        {
            if (_view == null)
            {
                _isShow = true;
            }
            else
            {
                _view.SetActive(true);
            }
            SetPanelShow("MainPanel");
            // The as cast gives null if the proxy is not a RALREVANPlayerPController, and reading
            // MyInfo on the next line then throws.
            playerproxy = GameFacade.Instance.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
            RALREVANPlayer data = playerproxy.MyInfo;
            _currroalid = data.HeadID;
            // A stored head id of "0" means none has been chosen, and a fixed default id is used
            // instead. The 8-character padding below makes stored ids match the 9-character labels
            // built in CreatMainList.
            if (_currroalid == "0")
            {
                _currroalid = "011000111";
            }
            // Example: a stored id "12345678" becomes "012345678". Ids of any other length are
            // kept as they are.
            if (_currroalid.Length == 8)
            {
                _currroalid = "0" + _currroalid;
            }
            SSWYUIMask.Instance.Lock("open change head", 10);
            base.Show();
        }
        public void ShowMainPanel()
        {
            SetPanelShow("MainPanel");

        }
        public void ShowSecondPanel()
        {
            SetPanelShow("SecondPanel");
        }
        /// <summary>
        /// A name that is not in _panel hides every panel. With only the "MainPanel" entry,
        /// ShowSecondPanel leaves nothing visible.
        /// </summary>
        public void SetPanelShow(string panelname)
        {
            foreach (KeyValuePair<string, Transform> item in _panel)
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

        /// <summary>
        /// Rebuilds the list from scratch. Earlier items and their textures are destroyed first,
        /// then one item per entry is cloned from ItemPrefab, and the current id is selected at the
        /// end.
        /// </summary>
        public void CreatMainList(List<string> list)
        {
            DestroyHeadItem();
            for (int i = 0; i < list.Count; i++)
            {
                GameObject item = UnityEngine.Object.Instantiate(ItemPrefab.gameObject) as GameObject;

                // Each clone gets its own click handler, so clicking any item runs SelectID with
                // that item's GameObject.
                UIEventListener.Get(item).onClick += SelectID;
                item.transform.parent = MainPanel.Find("SelectRoomScroll/UiTable/").transform;
                item.transform.localPosition = Vector3.zero;
                item.transform.localScale = Vector3.one;

                // Names each item by the list count before it is added, padded to two digits. The
                // 1st item is "00", the 10th is "09" and the 11th is "10"; from the 101st item on,
                // names have three digits.
                if (head_portrai_tlist.Count.ToString().Length == 1)
                {
                    item.name = "0" + head_portrai_tlist.Count.ToString();

                }
                else
                {
                    item.name = head_portrai_tlist.Count.ToString();

                }

                // Ids read with 8 characters get a leading '0' on the label. This matches the
                // padding in ShowUI, so a label compares equal to _currroalid. The texture
                // lookup still uses the unpadded id.
                if (list[i].Trim().Length == 8)
                {
                    item.transform.Find("HeadIcon").GetComponent<UITexture>().mainTexture = FindHeadIconToID(list[i].Trim());
                    item.transform.Find("headid").GetComponent<UILabel>().text = '0' + list[i].Trim();
                }
                else
                {
                    item.transform.Find("HeadIcon").GetComponent<UITexture>().mainTexture = FindHeadIconToID(list[i].Trim());
                    item.transform.Find("headid").GetComponent<UILabel>().text = list[i].Trim();
                }
                // The sprite name is the single character at index (trimmed length − 1) of the raw
                // entry. For an entry with no surrounding spaces that is its last character, so
                // "12345678" gives "8".
                string str = list[i].Trim();
                item.GetComponent<UISprite>().spriteName = list[i].Substring(str.Length - 1, 1);
                head_portrai_tlist.Add(item.transform);
            }
            // Asks the UITable to lay out the new children again. The slider is reset to 0 here,
            // before SetSlider may move it.
            MainPanel.Find("SelectRoomScroll/UiTable/").GetComponent<UITable>().repositionNow = true;
            Main_Slider.GetComponent<UISlider>().value = 0;
            SetMainSelect(_currroalid);
            // Unlike SetMainSelect, this also starts the slider scroll toward the selected
            // item.
            SetID(_currroalid);
        }
        private void DestroyHeadItem()
        {
            for (int i = 0; i < head_portrai_tlist.Count; i++)
            {
                // Destroys the texture before its item. Each item's texture comes from
                // FindHeadIconToID, so this frees the portrait loaded for that item.
                UnityEngine.Object.Destroy(head_portrai_tlist[i].Find("HeadIcon").GetComponent<UITexture>().mainTexture);
                UnityEngine.Object.Destroy(head_portrai_tlist[i].gameObject);
            }
            // Emptying the list keeps later walks from touching destroyed transforms.
            head_portrai_tlist.Clear();
        }
        void BackOffMainPage(GameObject go)
        {
            ShowMainPanel();
        }
        void SelectType(GameObject go)
        {
        }
        /// <summary>
        /// The input lock is released only when at least one submit listener is attached. With
        /// none, the click does nothing and the lock stays.
        /// </summary>
        void NextBtnEvent(GameObject go)
        {
            if (submit != null)
            {
                submit(_currroalid);
                SSWYUIMask.Instance.UnLock("open change head");
            }
        }
        /// <summary>
        /// The label holds the padded id, so _currroalid stays in the form ShowUI produces. A click
        /// only re-marks the items and does not move the slider.
        /// </summary>
        void SelectID(GameObject go)
        {
            _currroalid = go.transform.Find("headid").GetComponent<UILabel>().text;
            SetMainSelect(_currroalid);
        }
        void SumbitBtnEvnet(GameObject go)
        {
        }

        /// <summary>
        /// As in NextBtnEvent, the lock is released only when a close listener exists.
        /// </summary>
        void ClosePage(GameObject go)
        {
            if (close != null)
            {
                close();
                SSWYUIMask.Instance.UnLock("open change head");
            }
        }

        /// <summary>
        /// Shows the check marker on each item whose label equals id and hides it on every other
        /// item. Unlike SetMainSelect, it leaves toggles and sprite colors alone.
        /// </summary>
        void SetMainCheck(string id)
        {
            for (int i = 0; i < head_portrai_tlist.Count; i++)
            {
                if (head_portrai_tlist[i].Find("headid").GetComponent<UILabel>().text == id)
                {
                    head_portrai_tlist[i].Find("check").gameObject.SetActive(true);
                }
                else
                {
                    head_portrai_tlist[i].Find("check").gameObject.SetActive(false);
                }
            }

        }

        void SetSecondCheck(string id)
        {
        }
        /// <summary>
        /// Marks the item whose label equals headid and scrolls the slider toward it. For "0", or
        /// for an id with no matching label, it marks the first item instead and leaves the slider
        /// where it is. Only the selected item's sprite is set to opaque white; the others keep
        /// their color.
        /// </summary>
        void SetID(string headid)
        {
            int index = 0;
            if (headid == "0")
            {
                for (int i = 0; i < head_portrai_tlist.Count; i++)
                {
                    if (i == 0)
                    {
                        head_portrai_tlist[0].GetComponent<UIToggle>().value = true;
                        head_portrai_tlist[0].GetComponent<UISprite>().color = new Color(1f, 1f, 1f, 1f);
                        head_portrai_tlist[0].Find("check").gameObject.SetActive(true);
                    }
                    else
                    {
                        head_portrai_tlist[i].GetComponent<UIToggle>().value = false;
                        head_portrai_tlist[i].Find("check").gameObject.SetActive(false);
                    }
                }
            }
            else
            {
                if (!IsFind(headid))
                {
                    for (int i = 0; i < head_portrai_tlist.Count; i++)
                    {
                        if (i == 0)
                        {
                            head_portrai_tlist[0].GetComponent<UIToggle>().value = true;
                            head_portrai_tlist[0].GetComponent<UISprite>().color = new Color(1f, 1f, 1f, 1f);
                            head_portrai_tlist[0].Find("check").gameObject.SetActive(true);
                        }
                        else
                        {
                            head_portrai_tlist[i].GetComponent<UIToggle>().value = false;
                            head_portrai_tlist[i].Find("check").gameObject.SetActive(false);
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < head_portrai_tlist.Count; i++)
                    {

                        if (headid == head_portrai_tlist[i].Find("headid").GetComponent<UILabel>().text)
                        {
                            // Items in the first half use their own index, and later items are
                            // shifted back by 15. With 30 items, i = 10 gives 10 and i = 20 gives
                            // 5.
                            if (i < head_portrai_tlist.Count / 2)
                            {
                                index = i;
                            }
                            else
                            {
                                index = i - 15;
                            }
                            head_portrai_tlist[i].GetComponent<UIToggle>().value = true;
                            head_portrai_tlist[i].GetComponent<UISprite>().color = new Color(1f, 1f, 1f, 1f);
                            head_portrai_tlist[i].Find("check").gameObject.SetActive(true);
                        }
                        else
                        {
                            head_portrai_tlist[i].GetComponent<UIToggle>().value = false;
                            head_portrai_tlist[i].Find("check").gameObject.SetActive(false);
                        }

                    }
                    // The scroll runs as a coroutine on Main.instance, so it takes effect at the
                    // end of the frame, after CreatMainList has set the slider to 0.
                    Main.instance.StartCoroutine(SetSlider(index));
                }
            }
        }
        /// <summary>
        /// Follows the same marking rules as SetID, but never computes a scroll index or touches
        /// the slider.
        /// </summary>
        void SetMainSelect(string headid)
        {
            int index = 0;
            if (headid == "0")
            {
                for (int i = 0; i < head_portrai_tlist.Count; i++)
                {
                    if (i == 0)
                    {
                        head_portrai_tlist[0].GetComponent<UIToggle>().value = true;
                        head_portrai_tlist[0].GetComponent<UISprite>().color = new Color(1f, 1f, 1f, 1f);
                        head_portrai_tlist[0].Find("check").gameObject.SetActive(true);
                    }
                    else
                    {
                        head_portrai_tlist[i].GetComponent<UIToggle>().value = false;
                        head_portrai_tlist[i].Find("check").gameObject.SetActive(false);
                    }
                }
            }
            else
            {
                if (!IsFind(headid))
                {
                    for (int i = 0; i < head_portrai_tlist.Count; i++)
                    {
                        if (i == 0)
                        {
                            head_portrai_tlist[0].GetComponent<UIToggle>().value = true;
                            head_portrai_tlist[0].GetComponent<UISprite>().color = new Color(1f, 1f, 1f, 1f);
                            head_portrai_tlist[0].Find("check").gameObject.SetActive(true);
                        }
                        else
                        {
                            head_portrai_tlist[i].GetComponent<UIToggle>().value = false;
                            head_portrai_tlist[i].Find("check").gameObject.SetActive(false);
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < head_portrai_tlist.Count; i++)
                    {

                        if (headid == head_portrai_tlist[i].Find("headid").GetComponent<UILabel>().text)
                        {
                            head_portrai_tlist[i].GetComponent<UIToggle>().value = true;
                            head_portrai_tlist[i].GetComponent<UISprite>().color = new Color(1f, 1f, 1f, 1f);
                            head_portrai_tlist[i].Find("check").gameObject.SetActive(true);
                        }
                        else
                        {
                            head_portrai_tlist[i].GetComponent<UIToggle>().value = false;
                            head_portrai_tlist[i].Find("check").gameObject.SetActive(false);
                        }

                    }
                }
            }
        }
        /// <summary>
        /// Waits for the end of the frame, then turns index into a slider value. Count / 2 is
        /// integer division, done before the float divide. With 30 items, index 5 gives 5 / 15 ≈
        /// 0.33, which is not above 0.7, so the value becomes 5 / (29 / 2 = 14) ≈ 0.36. Index 12
        /// gives 12 / 15 = 0.8, so the slider jumps to 1.
        /// </summary>
        private System.Collections.IEnumerator SetSlider(int index)
        {
            yield return new WaitForEndOfFrame();
            float count = float.Parse(index.ToString()) / (head_portrai_tlist.Count / 2);
            if (count > 0.7f)
            {
                Main_Slider.GetComponent<UISlider>().value = 1f;
            }
            else
            {
                Main_Slider.GetComponent<UISlider>().value = float.Parse(index.ToString()) / ((head_portrai_tlist.Count - 1) / 2);

            }
        }
        /// <summary>
        /// Repeats SetMainSelect's marking on the same item list, with no scroll.
        /// </summary>
        void SetSecondSelect(string headid)
        {
            if (headid == "0")
            {
                for (int i = 0; i < head_portrai_tlist.Count; i++)
                {
                    if (i == 0)
                    {
                        head_portrai_tlist[0].GetComponent<UIToggle>().value = true;
                        head_portrai_tlist[0].GetComponent<UISprite>().color = new Color(1f, 1f, 1f, 1f);
                        head_portrai_tlist[0].Find("check").gameObject.SetActive(true);
                    }
                    else
                    {
                        head_portrai_tlist[i].GetComponent<UIToggle>().value = false;
                        head_portrai_tlist[i].Find("check").gameObject.SetActive(false);
                    }
                }
            }
            else
            {
                if (!IsFind(headid))
                {
                    for (int i = 0; i < head_portrai_tlist.Count; i++)
                    {
                        if (i == 0)
                        {
                            head_portrai_tlist[0].GetComponent<UIToggle>().value = true;
                            head_portrai_tlist[0].GetComponent<UISprite>().color = new Color(1f, 1f, 1f, 1f);
                            head_portrai_tlist[0].Find("check").gameObject.SetActive(true);
                        }
                        else
                        {
                            head_portrai_tlist[i].GetComponent<UIToggle>().value = false;
                            head_portrai_tlist[i].Find("check").gameObject.SetActive(false);
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < head_portrai_tlist.Count; i++)
                    {

                        if (headid == head_portrai_tlist[i].Find("headid").GetComponent<UILabel>().text)
                        {
                            head_portrai_tlist[i].GetComponent<UIToggle>().value = true;
                            head_portrai_tlist[i].GetComponent<UISprite>().color = new Color(1f, 1f, 1f, 1f);
                            head_portrai_tlist[i].Find("check").gameObject.SetActive(true);
                        }
                        else
                        {
                            head_portrai_tlist[i].GetComponent<UIToggle>().value = false;
                            head_portrai_tlist[i].Find("check").gameObject.SetActive(false);
                        }

                    }


                }
            }
        }
        /// <summary>
        /// Does a linear search by exact, case-sensitive label text. On an empty list it returns
        /// false, and the select methods' fallback loops then do nothing.
        /// </summary>
        bool IsFind(string id)
        {
            foreach (var item in head_portrai_tlist)
            {
                if (item.Find("headid").GetComponent<UILabel>().text == id)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Looks up "headIcon_" + id. Only an exception from the lookup or the cast triggers the
        /// fallback, whose name works out to "headIcon_-1". A null result is returned as it is.
        /// </summary>
        public static Texture2D FindHeadIconToID(string id)
        {
            try
            {
                Texture2D tex2d = (Texture2D)RALREVANHeadIconResManager.Instance.GetCurTextureByName("headIcon_" + id);
                return tex2d;

            }
            catch (Exception ex)
            {
                Texture2D tex2d = (Texture2D)RALREVANHeadIconResManager.Instance.GetCurTextureByName("headIcon_" + -1);
                return tex2d;
            }
        }
        /// <summary>
        /// Picks a texture from a child of the "HeadIcon/" object under the alert view's _panel.
        /// Random.Range with int arguments excludes the upper bound, so rand runs from 1 to maxcout
        /// − 1 and child 0 is never picked. The bound is taken from _panel's own child count. The
        /// mediator lookup happens before the try, so a failure there throws out of this method.
        /// </summary>
        public static Texture2D GetRandomIcon()
        {
            Texture2D tex2d = null;
            string path = string.Empty;
            RALREVANAlertMController controller = GameFacade.Instance.RetrieveMediator("AlertMediator") as RALREVANAlertMController;
            int maxcout = controller.ViewComponent._panel.childCount;
            int rand = UnityEngine.Random.Range(1, maxcout);
            try
            {
                GameObject item = controller.ViewComponent._panel.FindChild("HeadIcon/").GetChild(rand).gameObject;
                tex2d = (Texture2D)item.GetComponent<UITexture>().mainTexture;
                return tex2d;
            }
            catch (Exception ex)
            {
                // Any exception inside the try returns the texture of the child "HeadIcon/-1"
                // instead.
                GameObject item = controller.ViewComponent._panel.FindChild("HeadIcon/-1").gameObject;
                tex2d = (Texture2D)item.GetComponent<UITexture>().mainTexture;
                return tex2d;
            }
        }
    }
}
