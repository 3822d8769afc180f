/*
 * Drives a help screen that shows a title, three tabs and a scrolling rules area for each mahjong
 * variant. Prog_InitView wires the three tabs to OnOpenDetail and the back and exit buttons to
 * their handlers. ShowUI or ShowUIDetail then choose a variant from a type string and fill the tab
 * labels and ids from the two tables, picking the row by variant. They then either show a page
 * inside the scroll view or send a notification that shows a separate page. A tab click reads the
 * id stored on that tab and calls ShowUIDetail again, so the tables and both switches must agree.
 * isFriendTable changes the page name, the visible tabs and which close button shows.
 */
using System;
using UnityEngine;
using ElteNo.CBase;

namespace BririBex
{
    /// <summary>
    /// 详细信息界面
    /// </summary>
    public class RALREVANHelpVController : RALREVANViewBase
    {
        private bool _isShow = false;

        /// <summary>
        /// 调用回调
        /// </summary>
        public event Action<string> function;

        /// <summary>
        /// Root of the detail UI, the "Help_FanXing" child of _view. Every later lookup of tabs,
        /// title and scroll view goes through it, so it must be set by Prog_InitView before any
        /// Show method runs.
        /// </summary>
        private GameObject _Detail;

        /// <summary>
        /// Only a loop variable in Prog_InitView; after the loop it holds Toggle3.
        /// </summary>
        private GameObject _DetailBtn;

        /// <summary>
        /// Close button, shown whenever _DetailBack is hidden. Its tween callback and the input
        /// manager both route it to OnClick.
        /// </summary>
        private GameObject _DetailExit;

        /// <summary>
        /// Back button to the friend-table help. It is active only when no scene is loaded and the
        /// screen was opened from the friend table; otherwise it is hidden.
        /// </summary>
        private GameObject _DetailBack;

        /// <summary>
        /// 判断详细页面是FriendTable=true还是者MainPanel=false界面跳转过去的
        /// </summary>
        private bool isFriendTable;

        private string detailName = string.Empty;

        /// <summary>
        /// 按钮显示文本，所有要添加玩法的都要来这里来添加
        /// </summary>
        private string[][] sArrayBtnText = new string[][] {
            // 黄骅
            new string[] {"2301123","2301124",""},
            // 盐山
            new string[] {"2301122","2301123",""},
            // 孟村
            new string[] {"2301122","2301123",""},
            // 推倒胡
            new string[] {"2301122","",""},
            // 中捷
            new string[] {"2301122","2301125",""},
            // 海兴
            new string[] {"2301122","2301125",""},
            // 南大港
            new string[] {"2301122","2301125",""},
            // 王三
            new string[] {"2301122","",""},
        };

        /// <summary>
        /// 按钮逻辑所用值，所有要添加玩法的都要来这里来添加
        /// </summary>
        private int[][] sArrayBtnID = new int[][] {
            // 普通麻将
            new int[] {0,1,-1},
            // 盐山麻将
            new int[] {-15,15,16},
            // 孟村麻将
            new int[] {-17,17,18},
            // 推倒胡麻将
            new int[] {-20,20,20},
            // 中捷麻将
            new int[] {-21,21,21},
            // 海兴麻将
            new int[] {-22,22,22},
            // 南大港麻将
            new int[] {-23,23,23},
            // 王三
            new int[] {-24,24,24},
        };

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="asset"></param>
        public RALREVANHelpVController(SSWYUIAsset asset)
            : base(asset)
        {

        }

        /// <summary>
        /// 初始化界面
        /// </summary>
        protected override void Prog_InitView()
        {
            int i = 0;

            base.Prog_InitView();

            _Detail = _view.transform.Find("Help_FanXing").gameObject;

            // 帮助界面按钮添加
            for (i = 1; i < 4; i++)
            {
                // Tabs are named Toggle1..Toggle3, and tab i uses column i-1 of both tables.
                _DetailBtn = _Detail.transform.FindChild("Toggles/Toggle" + i).gameObject;
                // All three tabs share UIToggle group 99, so checking one unchecks the others.
                _DetailBtn.GetComponent<UIToggle>().group = 99;
                // Removing the handler before adding it keeps a repeated init from firing
                // OnOpenDetail twice per click.
                UIEventListener.Get(_DetailBtn).onClick -= OnOpenDetail;
                UIEventListener.Get(_DetailBtn).onClick += OnOpenDetail;
            }

            // Starts with the first tab checked; ShowUIDetail later sets the checked tab again for
            // the chosen variant.
            _Detail.transform.FindChild("Toggles/Toggle1").GetComponent<UIToggle>().Set(true, true);
            _Detail.transform.FindChild("Toggles/Toggle2").GetComponent<UIToggle>().Set(false, true);
            _Detail.transform.FindChild("Toggles/Toggle3").GetComponent<UIToggle>().Set(false, true);

            // Both buttons sit under BG and are found by path, so renaming them in the prefab
            // breaks these lookups.
            _DetailBack = _Detail.transform.Find("BG/btnBack").gameObject;
            _DetailExit = _Detail.transform.Find("BG/btnExit").gameObject;
            _view.SetActive(true);

            // Handlers are attached to the button effect's tween-finish callback, so OnBackMain
            // and OnClick run after the press animation rather than on the raw click.
            EffectButtonEvent.Get(_DetailBack).SetTarget(_DetailBack);
            EffectButtonEvent.Get(_DetailBack).SetPlayTweenFinishCallBackWithObj(OnBackMain);
            EffectButtonEvent.Get(_DetailExit).SetTarget(_DetailExit);
            EffectButtonEvent.Get(_DetailExit).SetPlayTweenFinishCallBackWithObj(OnClick);
        }

        /// <summary>
        /// 显示主界面
        /// </summary>
        public void ShowUI(bool b)
        {
            // Before Prog_InitView has run there is no view, and the call does nothing.
            if (_view == null)
            {
                return;
            }
            _view.SetActive(true);
            _Detail.SetActive(true);
            isFriendTable = b;
			// A provisional mask lock at depth 30. ShowUIDetail replaces it with one just
			// below this panel.
			SSWYUIMask.Instance.Lock("HelpMediator",30);
			
            // A fresh selection from the room controller wins. If none is set, the last remembered
            // type is reused, so reopening help without a new selection shows the same variant
            // again.
            string tempType = RALREVANRoomPController.SelectGameType;

            if (string.IsNullOrEmpty(tempType))
            {
                // If both are empty, ShowUIDetail gets an empty type, matches no case and keeps
                // row 0 with no title.
                tempType = RALREVANRoomPController.typeTempString;
            }

            ShowUIDetail(tempType);

            // 记录选择玩法
            if(!string.IsNullOrEmpty(RALREVANRoomPController.SelectGameType))
                RALREVANRoomPController.typeTempString = RALREVANRoomPController.SelectGameType;
            // Clearing the selection after use means the next ShowUI falls back to typeTempString
            // unless a new selection is made.
            RALREVANRoomPController.SelectGameType = string.Empty;
        }

        /// <summary>
        /// 现实详细介绍界面，并且添加按钮相应的点击方法
        /// 其中传送进来的Type，值就是_detail下的按钮的GameObject.transform.Find("id").GetComponent<UILabel>().text的值，用于区分不同的玩法介绍界面
        /// </summary>
        public void ShowUIDetail(string type)
        {
            int i = 0;
            int index = 0;
            if (_view == null)
            {
                return;
            }

            // The mask goes one below this panel and the scroll view one above it, so
            // SetPanelDepth must be called before this method for a new depth to take effect.
            int depth = _view.GetComponent<UIPanel>().depth;
            SSWYUIMask.Instance.UnLock("HelpMediator");
            SSWYUIMask.Instance.Lock("HelpMediator", depth - 1);
            _view.SetActive(true);
            _Detail.SetActive(true);
            string panelName = string.Empty;
            string myTitle = string.Empty;
            // Sets the page name, the title and the table row. Named types carry a panelName; most
            // negative ids leave panelName empty because their content is shown through a
            // notification instead. Example: "yanshan_mahjong" gives panelName "YanShan_4people"
            // and row 1, so the tabs get ids -15, 15 and 16.
            switch (type)
            {
                // 普通
                case "mahjong":
                    panelName = "HuangHua_4people";
                    myTitle = "黄骅麻将";
                    index = 0;
                    break;
                case "mahjong_two":
                    panelName = "HuangHua_2people";
                    myTitle = "黄骅麻将";
                    index = 0;
                    break;
                case "yanshan_mahjong":
                    panelName = "YanShan_4people";
                    myTitle = "盐山麻将";
                    index = 1;
                    break;
                case "yanshan_mahjong_two":
                    panelName = "YanShan_2people";
                    myTitle = "盐山麻将";
                    index = 1;
                    break;
                case "mengcun_mahjong":
                    panelName = "MengCun_4people";
                    myTitle = "孟村麻将";
                    index = 2;
                    break;
                case "mengcun_mahjong_two":
                    panelName = "MengCun_2people";
                    myTitle = "孟村麻将";
                    index = 2;
                    break;
                // "-1" is rewritten to "mahjong", so the checks further down treat it as the
                // four-player page and check Toggle1.
                case "-1":
                    index = 0;
                    type = "mahjong";
                    panelName = "HuangHua_4people";
                    myTitle = "黄骅麻将";
                    index = 0;
                    break;
                // These negative ids have no panelName; the else branch below sends a show
                // notification for each of them.
                case "-15":
                    myTitle = "盐山麻将";
                    index = 1;
                    break;
                case "-17":
                    myTitle = "孟村麻将";
                    index = 2;
                    break;
                case "-20":
                    myTitle = "推倒胡";
                    index = 3;
                    break;
                case "-21":
                    myTitle = "中捷麻将";
                    index = 4;
                    break;
                case "-22":
                    myTitle = "海兴麻将";
                    index = 5;
                    break;
                case "-23":
                    myTitle = "南大港麻将";
                    index = 6;
                    break;
                // 中捷
                case "zhongjie_mahjong":
                    panelName = "ZhongJie_4people";
                    myTitle = "中捷麻将";
                    index = 4;
                    break;
                // 海兴
                case "haixing_mahjong":
                    panelName = "HaiXing_4people";
                    myTitle = "海兴麻将";
                    index = 5;
                    break;
                // 南大港
                case "nandagang_mahjong":
                    panelName = "NanDaGang_4people";
                    myTitle = "南大港麻将";
                    index = 6;
                    break;
                case "-24":
                    myTitle = "盐山王三";
                    index = 7;
                    break;
                // An unknown type keeps index 0, an empty title and an empty panelName.
                default: break;
            }
            // 为联盟预留入口 ( name + _friend 编辑器中将_friend创建出来 )
            panelName = panelName + (isFriendTable ? "_friend" : string.Empty);

            // Hides every page in the scroll view first, so at most the one page activated below
            // stays visible.
            Transform tempFanXing = _Detail.transform.Find("FanXing/ScrollView");
            for (i = 0; i < tempFanXing.childCount; i++)
            {
                tempFanXing.GetChild(i).gameObject.SetActive(false);
            }

            // 帮助界面按钮添加
            for (i = 1; i < 4; i++)
            {
                // Each tab's label is set twice, once on the unchecked background and once on the
                // checkmark, so the text matches in both states.
                _Detail.transform.FindChild("Toggles/Toggle" + i + "/Background/Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID(sArrayBtnText[index][i - 1]);
                _Detail.transform.FindChild("Toggles/Toggle" + i + "/Checkmark/Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID(sArrayBtnText[index][i - 1]);
                // Stores the row's id for OnOpenDetail to read back when the tab is clicked.
                _Detail.transform.FindChild("Toggles/Toggle" + i + "/id").GetComponent<UILabel>().text = "" + sArrayBtnID[index][i - 1];
                // An empty text id in the table hides that tab. Row 0, for example, has no third
                // entry, so Toggle3 is hidden for the 黄骅 variants.
                if (string.IsNullOrEmpty(sArrayBtnText[index][i - 1]))
                {
                    _Detail.transform.FindChild("Toggles/Toggle" + i).gameObject.SetActive(false);
                }
                else
                {
                    _Detail.transform.FindChild("Toggles/Toggle" + i).gameObject.SetActive(true);
                }

                // 联盟界面隐藏第三个按钮，并改写第二个按钮的文本
                if (i == 3 && isFriendTable)
                {
                    // In friend-table mode the third tab is always hidden, even when the table has
                    // text for it.
                    _Detail.transform.FindChild("Toggles/Toggle" + i).gameObject.SetActive(false);
                    // Every variant except the two 黄骅 ones then relabels the second tab with text
                    // id 2301125. Example: yanshan_mahjong's second tab switches from 2301123 to
                    // 2301125.
                    if (!type.Equals("mahjong") && !type.Equals("mahjong_two")) {
                        _Detail.transform.FindChild("Toggles/Toggle" + 2 + "/Background/Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("2301125");
                        _Detail.transform.FindChild("Toggles/Toggle" + 2 + "/Checkmark/Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("2301125");
                    }
                }
            }

            _Detail.SetActive(true);
            _Detail.transform.Find("BG/Title").GetComponent<UILabel>().text = myTitle;
            // The back button appears only in friend-table mode with no scene loaded. The input
            // registration at the end follows whichever button ends up visible.
            if (Main.instance.scene == null && isFriendTable)
            {
                _DetailBack.SetActive(true);
            }
            else
            {
                _DetailBack.SetActive(false);
            }


            // The scroll view is placed one above the panel so its content draws over the mask,
            // and its scroll position is reset to the start.
            _Detail.transform.Find("FanXing/ScrollView").GetComponent<UIPanel>().depth = depth + 1;
            _Detail.transform.Find("FanXing/ScrollView").GetComponent<UIScrollView>().ResetPosition();
            // Types that contain "mahjong" take this branch without being parsed. Any other type
            // is parsed as an integer, and non-negative values take this branch too, while
            // negative ids go to the notification branch. Example: "-15" parses to -15, which is
            // negative, so it goes to the else branch.
            if (type.Contains("mahjong") || Convert.ToInt32(type) >= 0)
            {
                _Detail.transform.Find("FanXing").gameObject.SetActive(true);
                // Hides every notification-driven page so that only the built-in scroll-view page
                // stays visible. OnBackMain sends the same list.
                GameFacade.Instance.SendNotification("HelpPaiXingYSMediatorHide");
                GameFacade.Instance.SendNotification("HelpPaiXingMCMediatorHide");
                GameFacade.Instance.SendNotification("HelpPaiXingTDHMediatorHide");
                GameFacade.Instance.SendNotification("HelpPaiXingHXMediatorHide");
                GameFacade.Instance.SendNotification("HelpPaiXingNDGMediatorHide");
                GameFacade.Instance.SendNotification("HelpPaiXingZJMediatorHide");
                GameFacade.Instance.SendNotification("RALREVANHelpWsMControllerHide");
                // If no child matches panelName, for example a "_friend" variant not built in the
                // prefab, the scroll view stays empty.
                if (tempFanXing.transform.Find(panelName) != null)
                {
                    tempFanXing.transform.Find(panelName).gameObject.SetActive(true);
                }
                // 显示面板相应toggle
                if (type.Equals("mahjong_two"))
                {
                    // The checked tab mirrors which column of the row holds this page's id. For
                    // the 黄骅 two-player page that is the second tab (id 1).
                    _Detail.transform.FindChild("Toggles/Toggle1").GetComponent<UIToggle>().Set(false, true);
                    _Detail.transform.FindChild("Toggles/Toggle2").GetComponent<UIToggle>().Set(true, true);
                    _Detail.transform.FindChild("Toggles/Toggle3").GetComponent<UIToggle>().Set(false, true);
                }
                else if (type.Equals("mahjong"))
                {
                    _Detail.transform.FindChild("Toggles/Toggle1").GetComponent<UIToggle>().Set(true, true);
                    _Detail.transform.FindChild("Toggles/Toggle2").GetComponent<UIToggle>().Set(false, true);
                    _Detail.transform.FindChild("Toggles/Toggle3").GetComponent<UIToggle>().Set(false, true);
                }
                // 盐山
                else if (type.Equals("mengcun_mahjong") || type.Equals("yanshan_mahjong"))
                {
                    // For the 盐山 and 孟村 four-player pages the second tab is checked, matching
                    // their second-column ids 15 and 17.
                    _Detail.transform.FindChild("Toggles/Toggle1").GetComponent<UIToggle>().Set(false, true);
                    _Detail.transform.FindChild("Toggles/Toggle2").GetComponent<UIToggle>().Set(true, true);
                    _Detail.transform.FindChild("Toggles/Toggle3").GetComponent<UIToggle>().Set(false, true);
                }
                else if (type.Equals("mengcun_mahjong_two") || type.Equals("yanshan_mahjong_two"))
                {
                    // Two-player 盐山 and 孟村 pages check the third tab, whose ids are 16 and 18.
                    _Detail.transform.FindChild("Toggles/Toggle1").GetComponent<UIToggle>().Set(false, true);
                    _Detail.transform.FindChild("Toggles/Toggle2").GetComponent<UIToggle>().Set(false, true);
                    _Detail.transform.FindChild("Toggles/Toggle3").GetComponent<UIToggle>().Set(true, true);
                }
                else if (type.Equals("tdh_mahjong"))
                {
                    _Detail.transform.FindChild("Toggles/Toggle1").GetComponent<UIToggle>().Set(true, true);
                    _Detail.transform.FindChild("Toggles/Toggle2").GetComponent<UIToggle>().Set(false, true);
                    _Detail.transform.FindChild("Toggles/Toggle3").GetComponent<UIToggle>().Set(false, true);
                }
                else if (type.Equals("zhongjie_mahjong") || type.Equals("haixing_mahjong") || type.Equals("nandagang_mahjong"))
                {
                    _Detail.transform.FindChild("Toggles/Toggle1").GetComponent<UIToggle>().Set(false, true);
                    _Detail.transform.FindChild("Toggles/Toggle2").GetComponent<UIToggle>().Set(true, true);
                    _Detail.transform.FindChild("Toggles/Toggle3").GetComponent<UIToggle>().Set(false, true);
                }
                else
                {
                    // Any other type checks the first tab.
                    _Detail.transform.FindChild("Toggles/Toggle1").GetComponent<UIToggle>().Set(true, true);
                    _Detail.transform.FindChild("Toggles/Toggle2").GetComponent<UIToggle>().Set(false, true);
                    _Detail.transform.FindChild("Toggles/Toggle3").GetComponent<UIToggle>().Set(false, true);
                }

                // Depth is set and the scroll view reset again after the page has been activated
                // above.
                _Detail.transform.Find("FanXing/ScrollView").GetComponent<UIPanel>().depth = depth + 1;
                _Detail.transform.Find("FanXing/ScrollView").GetComponent<UIScrollView>().ResetPosition();
            }
            else
            {
                // The built-in pages are hidden, and the page is shown by a notification whose
                // body says which entry point opened it.
                _Detail.transform.Find("FanXing").gameObject.SetActive(false);
                string pageType = "normal";
                if (isFriendTable)
                {
                    pageType = "friendtable";
                }
                // Each negative id in column 0 of a table row has its own show notification.
                // Example: "-22" sends HelpPaiXingHXMediatorshow.
                if (type.Equals("-15"))
                {
                    GameFacade.Instance.SendNotification("HelpPaiXingYSMediatorshow", pageType);
                }
                else if (type.Equals("-17"))
                {
                    GameFacade.Instance.SendNotification("HelpPaiXingMCMediatorshow", pageType);
                }
                else if (type.Equals("-20"))
                {
                    GameFacade.Instance.SendNotification("HelpPaiXingTDHMediatorshow", pageType);
                }
                else if (type.Equals("-21"))
                {
                    GameFacade.Instance.SendNotification("HelpPaiXingZJMediatorshow", pageType);
                }
                else if (type.Equals("-22"))
                {
                    GameFacade.Instance.SendNotification("HelpPaiXingHXMediatorshow", pageType);
                }
                else if (type.Equals("-23"))
                {
                    GameFacade.Instance.SendNotification("HelpPaiXingNDGMediatorshow", pageType);
                }
                else if (type.Equals("-24"))
                {
                    GameFacade.Instance.SendNotification("RALREVANHelpWsMControllershow", pageType);
                }
                else
                {
                    // Negative ids without a notification fall back to the built-in page named by
                    // panelName.
                    _Detail.transform.Find("FanXing").gameObject.SetActive(true);
                    tempFanXing.transform.Find(panelName).gameObject.SetActive(true);
                }
                // Negative ids always sit in the first column, so the first tab is checked here.
                _Detail.transform.FindChild("Toggles/Toggle2").GetComponent<UIToggle>().Set(false, true);
                _Detail.transform.FindChild("Toggles/Toggle3").GetComponent<UIToggle>().Set(false, true);
                _Detail.transform.FindChild("Toggles/Toggle1").GetComponent<UIToggle>().Set(true, true);
            }

            // Registers the visible close button with the input manager, together with the handler
            // its click runs.
            if (_DetailBack.activeSelf)
            {
                RALREVANInputMng.instance.Add(_DetailBack, OnBackMain);
            }
            else
            {
                RALREVANInputMng.instance.Add(_DetailExit, OnClick);
            }
        }

        /// <summary>
        /// Only marks friend-table mode and shows the view. The flag takes effect on the next
        /// ShowUIDetail call, and a later ShowUI overwrites it with its own argument.
        /// </summary>
        public void ShowUIFriend()
        {
            if (_view == null)
            {
                return;
            }
            _view.SetActive(true);

            isFriendTable = true;
        }

        /// <summary>
        /// 返回主界面
        /// </summary>
        /// <param name="go"></param>
        private void OnBackMain(GameObject go)
        {
            // Hides the detail UI and asks for the help screen to reopen with "FriendTable", the
            // entry point this back button belongs to.
            _Detail.SetActive(false);
            GameFacade.Instance.SendNotification("open help", "FriendTable");

            // Hides every notification-driven page, since one may still be open from a negative-id
            // tab.
            GameFacade.Instance.SendNotification("HelpPaiXingYSMediatorHide");
            GameFacade.Instance.SendNotification("HelpPaiXingMCMediatorHide");
            GameFacade.Instance.SendNotification("HelpPaiXingTDHMediatorHide");
            GameFacade.Instance.SendNotification("HelpPaiXingHXMediatorHide");
            GameFacade.Instance.SendNotification("HelpPaiXingNDGMediatorHide");
            GameFacade.Instance.SendNotification("HelpPaiXingZJMediatorHide");
            GameFacade.Instance.SendNotification("RALREVANHelpWsMControllerHide");
        }

        /// <summary>
        /// 打开详细内容页面
        /// </summary>
        /// <param name="go"></param>
        private void OnOpenDetail(GameObject go)
        {
            // The value comes from the toggle's "id" label, which ShowUIDetail filled from
            // sArrayBtnID.
            string str = go.transform.Find("id").GetComponent<UILabel>().text;
            // The switch turns the tab's id string into a GameId_Type. Strings not listed keep
            // this default.
            GameId_Type t = GameId_Type.gid_mj_suyou;
            switch (str)
            {
                case "规则介绍":
                    t = (GameId_Type)Convert.ToInt32(go.transform.Find("id").GetComponent<UILabel>().text);
                    break;
                case "-1":
                    t = GameId_Type.gid_mj_Huanghua;
                    break;
                case "0":
                    t = GameId_Type.gid_mj_suyou;
                    break;
                case "1":
                    t = GameId_Type.gid_mj_sanren;
                    break;
                case "-15":
                    t = GameId_Type.gid_mj_Yangzhou;
                    if(go.transform.Find("id") != null)
                        t = (GameId_Type)Convert.ToInt32(go.transform.Find("id").GetComponent<UILabel>().text);
                    break;
                case "15":
                    t = GameId_Type.gid_mj_Yanshan;
                    break;
                case "16":
                    t = GameId_Type.gid_mj_MCSHTH;
                    break;
                case "-17":
                    t = GameId_Type.gid_mj_MengCun;
                    if (go.transform.Find("id") != null)
                        t = (GameId_Type)Convert.ToInt32(go.transform.Find("id").GetComponent<UILabel>().text);
                    break;
                case "17":
                    t = GameId_Type.gid_mj_YSSHTH;
                    break;
                case "18":
                    t = GameId_Type.gid_mj_MCPSHTH;
                    break;
                case "-20":
                    t = GameId_Type.gid_mj_wzmTuiDaoHu;
                    break;
                case "-21":
                    t = GameId_Type.gid_mj_ZhongJie;
                    break;
                case "-22":
                    t = GameId_Type.gid_mj_HaiXing;
                    break;
                case "-23":
                    t = GameId_Type.gid_mj_NanDaGang;
                    break;
                // 王三
                case "-24":
                // Both the page id and the tab id of the 王三 row give the same type.
                case "24":
                    t = GameId_Type.gid_mj_WangSan;
                    break;
                //中捷吃混
                case "21":
                    t = GameId_Type.gid_mj_ZJSHTH;
                    break;
                //中捷普通
                case "22":
                    t = GameId_Type.gid_mj_ZJPSHTH;
                    break;
                //中捷平板
                case "23":
                    t = GameId_Type.gid_mj_ZJPlate;
                    break;
                default: break;
            }
            // A negative id is its page's number, and 盐山's and 孟村's second tabs are their yanshan_mahjong and
            // mengcun_mahjong pages; the other tabs pass the enum name as the type string.
            ShowUIDetail(str.StartsWith("-") ? str : str == "15" ? "yanshan_mahjong" : str == "17" ? "mengcun_mahjong" : t.ToString());
        }

        /// <summary>
        /// Passes the name of the clicked object to whoever subscribed to function; with no
        /// subscriber nothing happens.
        /// </summary>
        private void OnClick(GameObject go)
        {
            if (function != null)
            {
                function(go.name);
            }
        }

        private void OnClickLeft(GameObject go)
        {
            _view.transform.Find("bg1").gameObject.SetActive(true);
            _view.transform.Find("bg").gameObject.SetActive(false);
        }

        private void OnClickRight(GameObject go)
        {
            _view.transform.Find("bg").gameObject.SetActive(true);
            _view.transform.Find("bg1").gameObject.SetActive(false);
        }

        /// <summary>
        /// 设置深度
        /// </summary>
        /// <param name="depth"></param>
        public void SetPanelDepth(int depth)
        {
            // Before the view exists the call does nothing, so the depth has to be set again after
            // initialisation.
            if (_view != null)
            {
                _view.GetComponent<UIPanel>().depth = depth;
            }
        }
    }
}
