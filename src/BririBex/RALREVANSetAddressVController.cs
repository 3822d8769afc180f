using System;
using System.Collections.Generic;
using UnityEngine;

namespace BririBex
{
    public class RALREVANSetAddressVController : RALREVANViewBase
    {
        private Transform _panelVriSuf = null;

        private Transform _provinceVriSuf = null;
        private Transform _cityVriSuf = null;
        private Transform _areaVriSuf = null;

        private GameObject _itemVriSuf = null;

        private GameObject _btnProvinceVriSuf = null;
        private GameObject _btnCityVriSuf = null;
        private GameObject _btnAreaVriSuf = null;
        private GameObject _btnBackVriSuf = null;

        private GameObject _bgProvinceVriSuf = null;
        private GameObject _bgCityVriSuf = null;
        private GameObject _bgAreaVriSuf = null;

        private GameObject _lablemsgBgVriSuf=null;

        private string _sProvinceVriSuf = string.Empty;
        private string _sCityVriSuf = string.Empty;
        private string _sAreaVriSuf = string.Empty;

        public event Action<bool> exit;

        public event Action<string> eArea;

        private Vector3 RePositionVriSuf = new Vector3(0, 0, 0);
        private Vector2 ReOffsetVriSuf = new Vector2(0, 0);

        public RALREVANSetAddressVController(SSWYUIAsset asset)
           : base(asset)
        {
        }

        private RALREVANAddressPController proxyVriSuf;

        private UILabel _msgVriSuf;
        private string titleVriSuf = "当前所在地：";

        protected override void Prog_InitView()
        {
            base.Prog_InitView();

            _panelVriSuf = _view.transform;
            // The list panels use depth 16, above this panel's 15, so they draw over the
            // background.
            _panelVriSuf.GetComponent<UIPanel>().depth = 15;

            _provinceVriSuf = _panelVriSuf.Find("province");
            _provinceVriSuf.GetComponent<UIPanel>().depth = 16;

            _cityVriSuf = _panelVriSuf.Find("city");
            _cityVriSuf.GetComponent<UIPanel>().depth = 16;

            _areaVriSuf = _panelVriSuf.Find("area");
            _areaVriSuf.GetComponent<UIPanel>().depth = 16;

            _itemVriSuf = _panelVriSuf.Find("item").gameObject;

            _btnProvinceVriSuf = _panelVriSuf.Find("btn_province").gameObject;
            _btnCityVriSuf = _panelVriSuf.Find("btn_city").gameObject;
            _btnAreaVriSuf = _panelVriSuf.Find("btn_finish").gameObject;
            _btnBackVriSuf = _panelVriSuf.Find("btn_back").gameObject;

            _btnBackVriSuf.SetActive(false);

            _msgVriSuf = _panelVriSuf.Find("Label_msg").GetComponent<UILabel>();

            _msgVriSuf.text = string.Empty;
            _lablemsgBgVriSuf = _msgVriSuf.transform.Find("lablebg").gameObject;
            Prog_UpdateIsShowLableBg();

            proxyVriSuf = GameFacade.Instance.RetrieveProxy("AddressProxy") as RALREVANAddressPController;

            UIEventListener.Get(_panelVriSuf.Find("btnExit").gameObject).onClick += Prog_ExitAddress;
            RALREVANInputMng.instance.Add(_panelVriSuf.Find("btnExit").gameObject, Prog_ExitAddress);
            UIEventListener.Get(_panelVriSuf.Find("btn_back").gameObject).onClick += Prog_Exit;

            // All step buttons start grey with their colliders off. A button is enabled only once
            // a selection exists at its level.
            Prog_UpdateBtnState(_btnProvinceVriSuf, false);
            Prog_UpdateBtnState(_btnCityVriSuf, false);
            Prog_UpdateBtnState(_btnAreaVriSuf, false);

            UIEventListener.Get(_btnProvinceVriSuf).onClick += Prog_ClickProvince;
            UIEventListener.Get(_btnCityVriSuf).onClick += Prog_ClickCity;
            UIEventListener.Get(_btnAreaVriSuf).onClick += Prog_ClickArea;

            _bgProvinceVriSuf = _view.transform.Find("bgProvince").gameObject;
            _bgCityVriSuf = _view.transform.Find("bgCity").gameObject;
            _bgAreaVriSuf = _view.transform.Find("bgArea").gameObject;

            _bgProvinceVriSuf.SetActive(true);
            _bgCityVriSuf.SetActive(false);
            _bgAreaVriSuf.SetActive(false);
        }

        private void Prog_UpdateIsShowLableBg()
        {
            // The label background is shown only while there is message text.
            if (_msgVriSuf.text== string.Empty)
            {
                _lablemsgBgVriSuf.SetActive(false);
            }
            else
            {
                _lablemsgBgVriSuf.SetActive(true);
            }
        }

        private void Prog_UpdateBtnState(GameObject go, bool isOn)
        {
            if (go == null)
            {
                return;
            }
            if (isOn)
            {
                // Turning off the collider, not just the sprite, is what blocks clicks on a grey
                // button.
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
        public void Prog_SetBtnBackHide()
        {
            _panelVriSuf.Find("btn_back").gameObject.SetActive(false);
        }

        public void ShowUI()
        {
            _view.SetActive(true);           
            // The panel offset and clip offset are both set back to zero together, so the list
            // starts at the top. If only one of them changed, the clipping would slide away from
            // the content.
            _provinceVriSuf.transform.localPosition = RePositionVriSuf;
            _provinceVriSuf.transform.GetComponent<UIPanel>().clipOffset = ReOffsetVriSuf;
            // Province items are built once and reused. The city and area grids are rebuilt each
            // time because their contents depend on the parent choice.
            if (_provinceVriSuf.Find("Grid").childCount == 0)
            {
                var p = proxyVriSuf.Provinces;
                //遍历省份
                foreach (RALREVANAddressInfo s in p.Values)
                {
                    GameObject go = NGUITools.AddChild(_provinceVriSuf.Find("Grid").gameObject, _itemVriSuf);
                    go.SetActive(true);
                    // The item is named with its address id, and the select handlers read the id
                    // back from go.name. The name must stay unchanged.
                    go.name = s.IDVriSuf;
                    UILabel lab = go.transform.Find("Label").GetComponent<UILabel>();
                    lab.text = s.SmallNameVriSuf;
                    UIEventListener.Get(go).onActivate += Prog_SelectProvince;
                }
            }
            _bgProvinceVriSuf.SetActive(true);
            _bgCityVriSuf.SetActive(false);
            _bgAreaVriSuf.SetActive(false);

            _btnBackVriSuf.SetActive(false);

            _provinceVriSuf.Find("Grid").GetComponent<UIGrid>().repositionNow = true;
            _provinceVriSuf.GetComponent<UIScrollView>().ResetPosition();
            _provinceVriSuf.GetComponent<UIPanel>().Refresh();

            // ReSetData runs each time the screen opens, so a new selection starts from an empty
            // proxy state.
            proxyVriSuf.ReSetData();

            _msgVriSuf.text = string.Empty;
            Prog_UpdateIsShowLableBg();

            _provinceVriSuf.gameObject.SetActive(true);
            _cityVriSuf.gameObject.SetActive(false);
            _areaVriSuf.gameObject.SetActive(false);

            _btnProvinceVriSuf.SetActive(true);
            _btnCityVriSuf.SetActive(false);
            _btnAreaVriSuf.SetActive(false);
        }

        private void Prog_ShowCity(Dictionary<string, RALREVANAddressInfo> citys)
        {
            _provinceVriSuf.gameObject.SetActive(false);
            _btnProvinceVriSuf.SetActive(false);
            _btnCityVriSuf.SetActive(true);

            _bgProvinceVriSuf.SetActive(false);
            _bgCityVriSuf.SetActive(true);
            _bgAreaVriSuf.SetActive(false);

            _btnBackVriSuf.SetActive(true);


            _cityVriSuf.transform.localPosition = RePositionVriSuf;
            _cityVriSuf.transform.GetComponent<UIPanel>().clipOffset = ReOffsetVriSuf;
            if (_cityVriSuf.Find("Grid").childCount != 0)
            {
                for (int i = 0, n = _cityVriSuf.Find("Grid").childCount; i < n; i++)
                {
                    // Each pass removes child 0 immediately, so the indices of the remaining
                    // children shift down; n is read once because childCount shrinks on every
                    // pass.
                    Transform child = _cityVriSuf.Find("Grid").GetChild(0);
                    // DestroyImmediate is used so the Grid is empty before the new items are added
                    // in the same frame; Destroy would leave the old children in place until the
                    // frame ends, and the grid would lay them out together with the new ones.
                    UnityEngine.Object.DestroyImmediate(child.gameObject);
                }
            }


            foreach (RALREVANAddressInfo s in citys.Values)
            {
                GameObject go = NGUITools.AddChild(_cityVriSuf.Find("Grid").gameObject, _itemVriSuf);
                go.name = s.IDVriSuf;
                UILabel lab = go.transform.Find("Label").GetComponent<UILabel>();
                lab.text = s.NameVriSuf;
                UIEventListener.Get(go).onActivate += Prog_SelectCity;
                go.SetActive(true);
            }

            // This removes any SpringPanel left by an earlier scroll animation, so it cannot drag
            // the panel away from the position that is reset below.
            var sp = _cityVriSuf.GetComponent<SpringPanel>();
            if (sp != null)
            {
                UnityEngine.Object.Destroy(sp);
            }
            _cityVriSuf.Find("Grid").GetComponent<UIGrid>().repositionNow = true;
            _cityVriSuf.GetComponent<UIScrollView>().ResetPosition();
            _cityVriSuf.GetComponent<UIPanel>().Refresh();


            _cityVriSuf.gameObject.SetActive(true);
        }

        private void Prog_ShowArea(Dictionary<string, RALREVANAddressInfo> areas)
        {
            _cityVriSuf.gameObject.SetActive(false);
            _btnCityVriSuf.SetActive(false);
            _btnAreaVriSuf.SetActive(true);

            _bgProvinceVriSuf.SetActive(false);
            _bgCityVriSuf.SetActive(false);
            _bgAreaVriSuf.SetActive(true);

            _btnBackVriSuf.SetActive(true);

            _areaVriSuf.transform.localPosition = RePositionVriSuf;
            _areaVriSuf.transform.GetComponent<UIPanel>().clipOffset = ReOffsetVriSuf;
            if (_areaVriSuf.Find("Grid").childCount != 0)
            {
                for (int i = 0, n = _areaVriSuf.Find("Grid").childCount; i < n; i++)
                {
                    // Each pass removes child 0 immediately, so the indices of the remaining
                    // children shift down; n is read once because childCount shrinks on every
                    // pass.
                    Transform child = _areaVriSuf.Find("Grid").GetChild(0);
                    UnityEngine.Object.DestroyImmediate(child.gameObject);
                }
            }


            foreach (RALREVANAddressInfo s in areas.Values)
            {
                GameObject go = NGUITools.AddChild(_areaVriSuf.Find("Grid").gameObject, _itemVriSuf);
                go.name = s.IDVriSuf;
                UILabel lab = go.transform.Find("Label").GetComponent<UILabel>();
                lab.text = s.NameVriSuf;
                UIEventListener.Get(go).onActivate += Prog_SelectArea;
                go.SetActive(true);
            }

            _areaVriSuf.Find("Grid").GetComponent<UIGrid>().repositionNow = true;
            _areaVriSuf.GetComponent<UIScrollView>().ResetPosition();
            _areaVriSuf.GetComponent<UIPanel>().Refresh();


            _areaVriSuf.gameObject.SetActive(true);
        }

        private void Prog_ExitAddress(GameObject go)
        {
            // Unlike Prog_Exit, this handler raises exit with no null check, so a subscriber must
            // be attached before the exit button is used.
            exit(true);  //按钮面板的地址关闭通知上级去关闭
        }

        private void Prog_Exit(GameObject go)
        {
            // The level is read from which list is active. At the province level there is nothing
            // to go back to, so back closes the screen.
            if (_provinceVriSuf.gameObject.activeSelf)
            {
                if (exit != null)
                {
                    exit(true);
                }
            }
            else if (_cityVriSuf.gameObject.activeSelf)
            {
                _sCityVriSuf = string.Empty;
                // ShowUI clears the message label and calls proxy ReSetData, so the text is saved
                // before the call and put back after. The label then still shows the address
                // chosen so far.
                string msg = _msgVriSuf.text;
                ShowUI();
                _msgVriSuf.text = msg;
                Prog_UpdateIsShowLableBg();
            }
            else
            {
                // Going back from the area list clears the area choice and rebuilds the city list
                // for the current province. _sCityVriSuf is kept.
                _sAreaVriSuf = string.Empty;
                proxyVriSuf.CurArea = string.Empty;
                _areaVriSuf.gameObject.SetActive(false);
                _bgAreaVriSuf.SetActive(false);

                _btnAreaVriSuf.gameObject.SetActive(false);
                Prog_ShowCity(proxyVriSuf.GetCitys(_sProvinceVriSuf));
            }
        }

        private void Prog_SelectProvince(GameObject go, bool flag)
        {
            if (flag)
            {
                string id = go.name;
                _sProvinceVriSuf = id;
                proxyVriSuf.CurProvince = _sProvinceVriSuf;
                _msgVriSuf.text = titleVriSuf + proxyVriSuf.Address;
                Prog_UpdateIsShowLableBg();
                // When the province has cities, only the province button stays visible, so the
                // next step is the city list. Otherwise the finish button is shown directly, and
                // Prog_ClickArea falls through to its empty-grid branch.
                if (!string.IsNullOrEmpty(_sProvinceVriSuf) && proxyVriSuf.GetCitys(_sProvinceVriSuf).Count != 0)
                {
                    // Any area left over from an earlier pass is cleared, so finish cannot report
                    // an area that belongs to a different province.
                    _sAreaVriSuf = string.Empty;
                    proxyVriSuf.CurArea = string.Empty;
                    _btnProvinceVriSuf.gameObject.SetActive(true);
                    _btnCityVriSuf.gameObject.SetActive(false);
                    _btnAreaVriSuf.gameObject.SetActive(false);

                    Prog_UpdateBtnState(_btnProvinceVriSuf, true);

                }
                else
                {
                    _sAreaVriSuf = string.Empty;
                    _sCityVriSuf = string.Empty;
                    proxyVriSuf.CurArea = string.Empty;
                    proxyVriSuf.CurCity = string.Empty;
                    _btnProvinceVriSuf.gameObject.SetActive(false);
                    _btnCityVriSuf.gameObject.SetActive(false);
                    _btnAreaVriSuf.gameObject.SetActive(true);
                    Prog_UpdateBtnState(_btnAreaVriSuf, true);
                }
            }
        }

        private void Prog_SelectCity(GameObject go, bool flag)
        {
            if (flag)
            {
                string id = go.name;
                _sCityVriSuf = id;
                proxyVriSuf.CurCity = _sCityVriSuf;
                _msgVriSuf.text = titleVriSuf + proxyVriSuf.Address;
                Prog_UpdateIsShowLableBg();
                // When the city has no areas, the finish button is enabled right away, and the
                // area list is never shown for this city.
                if (proxyVriSuf.GetAreas(_sCityVriSuf).Count == 0)
                {
                    _sAreaVriSuf = string.Empty;
                    proxyVriSuf.CurArea = string.Empty;
                    _btnCityVriSuf.gameObject.SetActive(false);
                    _btnAreaVriSuf.gameObject.SetActive(true);
                    Prog_UpdateBtnState(_btnAreaVriSuf, true);
                }
                else
                {
                    _btnCityVriSuf.gameObject.SetActive(true);
                    _btnAreaVriSuf.gameObject.SetActive(false);
                    Prog_UpdateBtnState(_btnCityVriSuf, true);
                }
            }
        }

        private void Prog_SelectArea(GameObject go, bool flag)
        {
            if (flag)
            {
                string id = go.name;
                _sAreaVriSuf = id;
                proxyVriSuf.CurArea = _sAreaVriSuf;
                _msgVriSuf.text = titleVriSuf + proxyVriSuf.Address;
                Prog_UpdateIsShowLableBg();
                Prog_UpdateBtnState(_btnAreaVriSuf, true);
            }
        }


        private void Prog_ClickProvince(GameObject go)
        {
            if (!string.IsNullOrEmpty(_sProvinceVriSuf))
            {
                Prog_ShowCity(proxyVriSuf.GetCitys(_sProvinceVriSuf));
            }
        }

        private void Prog_ClickCity(GameObject go)
        {
            if (!string.IsNullOrEmpty(_sCityVriSuf))
            {
                Prog_ShowArea(proxyVriSuf.GetAreas(_sCityVriSuf));
            }
        }

        /// <summary>
        /// Only the finish button raises eArea. Before that, the proxy is given the full province,
        /// city and area choice.
        /// </summary>
        private void Prog_ClickArea(GameObject go)
        {
            if (!string.IsNullOrEmpty(_sAreaVriSuf))
            {
                if (eArea != null)
                {
                    proxyVriSuf.CurArea = _sAreaVriSuf;
                    proxyVriSuf.CurCity = _sCityVriSuf;
                    proxyVriSuf.CurProvince = _sProvinceVriSuf;
                    eArea(_sAreaVriSuf);
                }
            }
            else if (!_areaVriSuf.gameObject.activeSelf || _areaVriSuf.Find("Grid").childCount == 0)
            {
                // _sCityVriSuf may be empty here if the province had no cities. In that case an
                // empty id is sent through eArea.
                _sAreaVriSuf = _sCityVriSuf;
                //泰州麻将第一手是获取市地址，没有区域选择

                if (eArea != null)
                {
                    proxyVriSuf.CurArea = _sAreaVriSuf;
                    proxyVriSuf.CurCity = _sCityVriSuf;
                    proxyVriSuf.CurProvince = _sProvinceVriSuf;
                    eArea(_sAreaVriSuf);
                }
            }
        }
    }
}
