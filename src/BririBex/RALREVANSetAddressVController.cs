/*
 * A three-step address picker that walks the user through province, city and area lists and
 * reports the final choice through the eArea event. Prog_InitView looks up the child objects and
 * the proxy, so it has to run before ShowUI, which resets the view to the province step. Selecting
 * a row stores the row's id both in the private string fields and in the proxy, and shows
 * proxy.Address in the message label. It also enables the next-step button, and clicking that
 * button rebuilds the next list from proxy.GetCitys or proxy.GetAreas. The back button moves up
 * one level, and at the province level it raises exit instead.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace BririBex
{
    public class RALREVANSetAddressVController : RALREVANViewBase
    {
        private Transform _panel = null;

        /// <summary>
        /// Each of these is a scrolling UIPanel with a "Grid" child that holds the rows; ShowUI,
        /// ShowCity and ShowArea leave only one of them active.
        /// </summary>
        private Transform _province = null;
        private Transform _city = null;
        private Transform _area = null;

        /// <summary>
        /// A template row cloned with NGUITools.AddChild; each clone is renamed to its address id,
        /// which the Select handlers read back from go.name.
        /// </summary>
        private GameObject _item = null;

        /// <summary>
        /// Next-step buttons for each level; _btnArea is the "btn_finish" object, and clicking it
        /// ends the selection through ClickArea.
        /// </summary>
        private GameObject _btnProvince = null;
        private GameObject _btnCity = null;
        private GameObject _btnArea = null;
        private GameObject _btnBack = null;

        /// <summary>
        /// Background objects, one per step, switched on and off together with the matching list.
        /// </summary>
        private GameObject _bgProvince = null;
        private GameObject _bgCity = null;
        private GameObject _bgArea = null;

        /// <summary>
        /// Shown only while _msg has text, as decided by UpdateIsShowLableBg.
        /// </summary>
        private GameObject _lablemsgBg=null;

        /// <summary>
        /// The ids chosen so far, where an empty string means nothing is chosen at that level;
        /// ClickProvince and ClickCity do nothing while the field they need is empty.
        /// </summary>
        private string _sProvince = string.Empty;
        private string _sCity = string.Empty;
        private string _sArea = string.Empty;

        /// <summary>
        /// Raised with true by ExitAddress, and by Exit when the province list is showing.
        /// </summary>
        public event Action<bool> exit;

        /// <summary>
        /// Carries the final id; ClickArea raises it only when a handler is attached.
        /// </summary>
        public event Action<string> eArea;

        /// <summary>
        /// Zero position and clip offset written to each list panel before it is shown, so a new
        /// list starts from the origin instead of where the last scroll left it.
        /// </summary>
        private Vector3 RePosition = new Vector3(0, 0, 0);
        private Vector2 ReOffset = new Vector2(0, 0);

        public RALREVANSetAddressVController(SSWYUIAsset asset)
           : base(asset)
        {
        }

        /// <summary>
        /// Obtained in Prog_InitView with an "as" cast, so it is null if "AddressProxy" resolves to
        /// another type, and every later proxy call would then throw.
        /// </summary>
        private RALREVANAddressPController proxy;

        private UILabel _msg;
        /// <summary>
        /// Prefix placed before proxy.Address in each Select handler.
        /// </summary>
        private string title = "当前所在地：";

        protected override void Prog_InitView()
        {
            base.Prog_InitView();

            _panel = _view.transform;
            // The lists get depth 16 against the root's 15, so they draw above the root panel.
            _panel.GetComponent<UIPanel>().depth = 15;

            _province = _panel.Find("province");
            _province.GetComponent<UIPanel>().depth = 16;

            _city = _panel.Find("city");
            _city.GetComponent<UIPanel>().depth = 16;

            _area = _panel.Find("area");
            _area.GetComponent<UIPanel>().depth = 16;

            _item = _panel.Find("item").gameObject;

            _btnProvince = _panel.Find("btn_province").gameObject;
            _btnCity = _panel.Find("btn_city").gameObject;
            _btnArea = _panel.Find("btn_finish").gameObject;
            _btnBack = _panel.Find("btn_back").gameObject;

            // The first step is the province list, which has nothing to go back to.
            _btnBack.SetActive(false);

            _msg = _panel.Find("Label_msg").GetComponent<UILabel>();

            _msg.text = string.Empty;
            _lablemsgBg = _msg.transform.Find("lablebg").gameObject;
            UpdateIsShowLableBg();

            proxy = GameFacade.Instance.RetrieveProxy("AddressProxy") as RALREVANAddressPController;

            UIEventListener.Get(_panel.Find("btnExit").gameObject).onClick += ExitAddress;
            // The exit button is also registered with RALREVANInputMng, using the same handler as
            // the click.
            RALREVANInputMng.instance.Add(_panel.Find("btnExit").gameObject, ExitAddress);
            UIEventListener.Get(_panel.Find("btn_back").gameObject).onClick += Exit;

            // All three next-step buttons start grey with their colliders disabled, so they cannot
            // be clicked until a Select handler turns one on.
            UpdateBtnState(_btnProvince, false);
            UpdateBtnState(_btnCity, false);
            UpdateBtnState(_btnArea, false);

            UIEventListener.Get(_btnProvince).onClick += ClickProvince;
            UIEventListener.Get(_btnCity).onClick += ClickCity;
            UIEventListener.Get(_btnArea).onClick += ClickArea;

            _bgProvince = _view.transform.Find("bgProvince").gameObject;
            _bgCity = _view.transform.Find("bgCity").gameObject;
            _bgArea = _view.transform.Find("bgArea").gameObject;

            _bgProvince.SetActive(true);
            _bgCity.SetActive(false);
            _bgArea.SetActive(false);
        }

        /// <summary>
        /// Must be called after every change to _msg.text, because the background does not follow
        /// the text on its own.
        /// </summary>
        private void UpdateIsShowLableBg()
        {
            if (_msg.text== string.Empty)
            {
                _lablemsgBg.SetActive(false);
            }
            else
            {
                _lablemsgBg.SetActive(true);
            }
        }

        /// <summary>
        /// Needs a Collider and a UISprite on the object; true enables clicks and sets the green
        /// sprite name, false disables clicks and sets the grey one.
        /// </summary>
        private void UpdateBtnState(GameObject go, bool isOn)
        {
            if (go == null)
            {
                return;
            }
            if (isOn)
            {
                go.GetComponent<Collider>().enabled = true;
                go.GetComponent<UISprite>().spriteName = "绿色";
            }
            else
            {
                go.GetComponent<Collider>().enabled = false;
                go.GetComponent<UISprite>().spriteName = "灰色";
            }
        }

        /// <summary>
        /// 俱乐部或商会中编辑设备地址的界面 不允许返回上一级
        /// </summary>
        public void SetBtnBackHide()
        {
            // ShowCity and ShowArea set this same object active again, so the hiding lasts only
            // until the next step is shown.
            _panel.Find("btn_back").gameObject.SetActive(false);
        }

        /// <summary>
        /// Resets proxy data through ReSetData but leaves _sProvince, _sCity and _sArea unchanged.
        /// </summary>
        public void ShowUI()
        {
            _view.SetActive(true);           
            _province.transform.localPosition = RePosition;
            _province.transform.GetComponent<UIPanel>().clipOffset = ReOffset;
            // Province rows are built only on the first call and then reused, so their
            // SelectProvince handlers are subscribed only once. Province rows show SmallName,
            // while city and area rows show Name.
            if (_province.Find("Grid").childCount == 0)
            {
                var p = proxy.Provinces;
                //遍历省份
                foreach (RALREVANAddressInfo s in p.Values)
                {
                    GameObject go = NGUITools.AddChild(_province.Find("Grid").gameObject, _item);
                    go.SetActive(true);
                    go.name = s.ID;
                    UILabel lab = go.transform.Find("Label").GetComponent<UILabel>();
                    lab.text = s.SmallName;
                    // onActivate passes a flag, and SelectProvince acts only when it is true.
                    UIEventListener.Get(go).onActivate += SelectProvince;
                }
            }
            _bgProvince.SetActive(true);
            _bgCity.SetActive(false);
            _bgArea.SetActive(false);

            _btnBack.SetActive(false);

            // repositionNow lays the rows out again, ResetPosition moves the scroll view back to
            // its start, and Refresh redraws the panel.
            _province.Find("Grid").GetComponent<UIGrid>().repositionNow = true;
            _province.GetComponent<UIScrollView>().ResetPosition();
            _province.GetComponent<UIPanel>().Refresh();

            proxy.ReSetData();

            _msg.text = string.Empty;
            UpdateIsShowLableBg();

            _province.gameObject.SetActive(true);
            _city.gameObject.SetActive(false);
            _area.gameObject.SetActive(false);

            _btnProvince.SetActive(true);
            _btnCity.SetActive(false);
            _btnArea.SetActive(false);
        }

        /// <summary>
        /// Rebuilds the city grid on every call, so the rows and their handlers always match the
        /// dictionary passed in.
        /// </summary>
        private void ShowCity(Dictionary<string, RALREVANAddressInfo> citys)
        {
            _province.gameObject.SetActive(false);
            _btnProvince.SetActive(false);
            _btnCity.SetActive(true);

            _bgProvince.SetActive(false);
            _bgCity.SetActive(true);
            _bgArea.SetActive(false);

            _btnBack.SetActive(true);


            _city.transform.localPosition = RePosition;
            _city.transform.GetComponent<UIPanel>().clipOffset = ReOffset;
            if (_city.Find("Grid").childCount != 0)
            {
                // The count is read once before the loop and child 0 is taken on each pass;
                // DestroyImmediate detaches that child at once, so the next pass gets the next
                // child. For example, 3 rows take 3 passes. With a deferred Destroy, GetChild(0)
                // would return the same child every time.
                for (int i = 0, n = _city.Find("Grid").childCount; i < n; i++)
                {
                    Transform child = _city.Find("Grid").GetChild(0);
                    UnityEngine.Object.DestroyImmediate(child.gameObject);
                }
            }


            foreach (RALREVANAddressInfo s in citys.Values)
            {
                GameObject go = NGUITools.AddChild(_city.Find("Grid").gameObject, _item);
                go.name = s.ID;
                UILabel lab = go.transform.Find("Label").GetComponent<UILabel>();
                lab.text = s.Name;
                UIEventListener.Get(go).onActivate += SelectCity;
                go.SetActive(true);
            }

            // Removes any leftover SpringPanel, so it cannot keep moving the panel after the
            // position was reset above.
            var sp = _city.GetComponent<SpringPanel>();
            if (sp != null)
            {
                UnityEngine.Object.Destroy(sp);
            }
            _city.Find("Grid").GetComponent<UIGrid>().repositionNow = true;
            _city.GetComponent<UIScrollView>().ResetPosition();
            _city.GetComponent<UIPanel>().Refresh();


            _city.gameObject.SetActive(true);
        }

        /// <summary>
        /// Follows the same clear-and-rebuild steps as ShowCity, for the area grid.
        /// </summary>
        private void ShowArea(Dictionary<string, RALREVANAddressInfo> areas)
        {
            _city.gameObject.SetActive(false);
            _btnCity.SetActive(false);
            _btnArea.SetActive(true);

            _bgProvince.SetActive(false);
            _bgCity.SetActive(false);
            _bgArea.SetActive(true);

            _btnBack.SetActive(true);

            _area.transform.localPosition = RePosition;
            _area.transform.GetComponent<UIPanel>().clipOffset = ReOffset;
            if (_area.Find("Grid").childCount != 0)
            {
                for (int i = 0, n = _area.Find("Grid").childCount; i < n; i++)
                {
                    Transform child = _area.Find("Grid").GetChild(0);
                    UnityEngine.Object.DestroyImmediate(child.gameObject);
                }
            }


            foreach (RALREVANAddressInfo s in areas.Values)
            {
                GameObject go = NGUITools.AddChild(_area.Find("Grid").gameObject, _item);
                go.name = s.ID;
                UILabel lab = go.transform.Find("Label").GetComponent<UILabel>();
                lab.text = s.Name;
                UIEventListener.Get(go).onActivate += SelectArea;
                go.SetActive(true);
            }

            _area.Find("Grid").GetComponent<UIGrid>().repositionNow = true;
            _area.GetComponent<UIScrollView>().ResetPosition();
            _area.GetComponent<UIPanel>().Refresh();


            _area.gameObject.SetActive(true);
        }

        private void ExitAddress(GameObject go)
        {
            // Unlike Exit, this handler raises exit with no null check, so a subscriber must
            // be attached before the exit button is used.
            exit(true);  //按钮面板的地址关闭通知上级去关闭
        }

        /// <summary>
        /// The back button steps up one level at a time, judged by which list is active.
        /// </summary>
        private void Exit(GameObject go)
        {
            if (_province.gameObject.activeSelf)
            {
                if (exit != null)
                {
                    exit(true);
                }
            }
            else if (_city.gameObject.activeSelf)
            {
                _sCity = string.Empty;
                // ShowUI clears the message label, so the current text is saved here and restored
                // afterwards.
                string msg = _msg.text;
                ShowUI();
                _msg.text = msg;
                UpdateIsShowLableBg();
            }
            else
            {
                // Going back from the area list clears the area choice and rebuilds the city list
                // for the current province. _sCity is kept.
                _sArea = string.Empty;
                proxy.CurArea = string.Empty;
                _area.gameObject.SetActive(false);
                _bgArea.SetActive(false);

                _btnArea.gameObject.SetActive(false);
                ShowCity(proxy.GetCitys(_sProvince));
            }
        }

        /// <summary>
        /// The row's id comes from its GameObject name, which ShowUI set from the province's ID.
        /// </summary>
        private void SelectProvince(GameObject go, bool flag)
        {
            if (flag)
            {
                string id = go.name;
                _sProvince = id;
                proxy.CurProvince = _sProvince;
                _msg.text = title + proxy.Address;
                UpdateIsShowLableBg();
                // When the province has cities, only the province button stays visible, so the
                // next step is the city list. Otherwise the finish button is shown directly, and
                // ClickArea falls through to its empty-grid branch.
                if (!string.IsNullOrEmpty(_sProvince) && proxy.GetCitys(_sProvince).Count != 0)
                {
                    _sArea = string.Empty;
                    proxy.CurArea = string.Empty;
                    _btnProvince.gameObject.SetActive(true);
                    _btnCity.gameObject.SetActive(false);
                    _btnArea.gameObject.SetActive(false);

                    UpdateBtnState(_btnProvince, true);

                }
                else
                {
                    _sArea = string.Empty;
                    _sCity = string.Empty;
                    proxy.CurArea = string.Empty;
                    proxy.CurCity = string.Empty;
                    _btnProvince.gameObject.SetActive(false);
                    _btnCity.gameObject.SetActive(false);
                    _btnArea.gameObject.SetActive(true);
                    UpdateBtnState(_btnArea, true);
                }
            }
        }

        /// <summary>
        /// If the city has no areas, the finish button is shown at once. ClickArea then finds the
        /// area list inactive and sends the city id as the area.
        /// </summary>
        private void SelectCity(GameObject go, bool flag)
        {
            if (flag)
            {
                string id = go.name;
                _sCity = id;
                proxy.CurCity = _sCity;
                _msg.text = title + proxy.Address;
                UpdateIsShowLableBg();
                if (proxy.GetAreas(_sCity).Count == 0)
                {
                    _sArea = string.Empty;
                    proxy.CurArea = string.Empty;
                    _btnCity.gameObject.SetActive(false);
                    _btnArea.gameObject.SetActive(true);
                    UpdateBtnState(_btnArea, true);
                }
                else
                {
                    _btnCity.gameObject.SetActive(true);
                    _btnArea.gameObject.SetActive(false);
                    UpdateBtnState(_btnCity, true);
                }
            }
        }

        /// <summary>
        /// Only records the area and turns the finish button on; nothing is reported until
        /// ClickArea runs.
        /// </summary>
        private void SelectArea(GameObject go, bool flag)
        {
            if (flag)
            {
                string id = go.name;
                _sArea = id;
                proxy.CurArea = _sArea;
                _msg.text = title + proxy.Address;
                UpdateIsShowLableBg();
                UpdateBtnState(_btnArea, true);
            }
        }


        /// <summary>
        /// Does nothing until a province has been selected.
        /// </summary>
        private void ClickProvince(GameObject go)
        {
            if (!string.IsNullOrEmpty(_sProvince))
            {
                ShowCity(proxy.GetCitys(_sProvince));
            }
        }

        private void ClickCity(GameObject go)
        {
            if (!string.IsNullOrEmpty(_sCity))
            {
                ShowArea(proxy.GetAreas(_sCity));
            }
        }

        /// <summary>
        /// Writes the three chosen ids back to the proxy before raising eArea. If no handler is
        /// attached, nothing happens at all.
        /// </summary>
        private void ClickArea(GameObject go)
        {
            if (!string.IsNullOrEmpty(_sArea))
            {
                if (eArea != null)
                {
                    proxy.CurArea = _sArea;
                    proxy.CurCity = _sCity;
                    proxy.CurProvince = _sProvince;
                    eArea(_sArea);
                }
            }
            else if (!_area.gameObject.activeSelf || _area.Find("Grid").childCount == 0)
            {
                // _sCity may be empty here if the province had no cities. In that case an
                // empty id is sent through eArea.
                _sArea = _sCity;
                //泰州麻将第一手是获取市地址，没有区域选择

                if (eArea != null)
                {
                    proxy.CurArea = _sArea;
                    proxy.CurCity = _sCity;
                    proxy.CurProvince = _sProvince;
                    eArea(_sArea);
                }
            }
        }
    }
}
