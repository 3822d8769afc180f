/*
 * Builds and drives the recall window. It has a main panel with an invite URL, its QR code and a
 * row of tiered awards, and a popup list of recalled players. Prog_InitView looks up the widgets
 * by path once and wires their clicks. ShowUserRecall then fills the URL, the award tiers and the
 * progress bar from the static UserReCall data. User actions leave the view only through the Exit,
 * RequestRecallList and RequestGetAward delegates. Server results come back through UpdataAward
 * and ShowRecallList.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ElteNo.CBase;

using ElteNo.GameHall;


namespace BririBex
{
    /// <summary>
    /// 玩家召回视图
    /// </summary>
    public class RALREVANUserRecallVController : RALREVANViewBase
    {
        /// <summary>
        /// Mask lock keys. Each Lock must be paired with a UnLock on the same key, or the
        /// mask stays up after the window closes.
        /// </summary>
        private string LockKey = "UserRecall";
        /// <summary>
        /// Lock key for the recall list popup, taken in ShowRecallList.
        /// </summary>
        private string recallListLockKey = "recalllist";

        private GameObject userRecallObject;
        private Transform btnClose;
        private UITextSelect uitextSelect;
        private UILabel urlLabel;
        private UILabel title;
        /// <summary>
        /// Slot 0 is the top background shown for award type 0, and slot 1 is the one shown for
        /// type 1.
        /// </summary>
        private GameObject[] titleSprites = new GameObject[2];
        private UILabel[] personCountLabels;
        private UISprite[] processSprites;//进度条
        /// <summary>
        /// One entry per child of process/items, in child-name order, so an entry's position
        /// matches the number its receive button reports.
        /// </summary>
        private Award[] awards;
        private UIGrid uiTable;
        private GameObject element;//列表item
        private GameObject recallList;//召回列表
        private List<GameObject> listData = new List<GameObject>();//保存玩家列表
        /// <summary>
        /// Written by GetAward and read by UpdataAward, so only the most recent request is tracked.
        /// </summary>
        private int selectGetAwardIndex;//保存点击的索引
        private float perMoveSpeed = 0.1f;//每个像素的移动时间

        /// <summary>
        /// 退出事件
        /// </summary>
        public Action Exit;

        /// <summary>
        /// 请求召回列表
        /// </summary>
        public Action RequestRecallList;

        /// <summary>
        /// 请求领取
        /// </summary>
        public Action<string> RequestGetAward;

        /// <summary>
        /// Row binder built in Prog_InitView from the result grid and its template row;
        /// ShowRecallList feeds it parsed rows.
        /// </summary>
        private UITableData uiTableData;
        //奖励icon
        private string[] goldSpriteName = { "快乐豆1", "快乐豆1", "快乐豆2", "快乐豆3" };

        /// <summary>
        /// Tier icons used when the award type is 0, indexed the same way as goldSpriteName.
        /// </summary>
        private string[] carbSpriteName = { "螃蟹1", "螃蟹1", "螃蟹2", "螃蟹3" };
        #region /**构造*/

        public RALREVANUserRecallVController(SSWYUIAsset asset) : base(asset)
        {
        }

        #endregion

        /// <summary>
        /// Widgets of one award tier. count holds that tier's value from UserReCall.aword_value.
        /// </summary>
        public class Award
        {
            public int count;
            public UILabel carbCount;
            public UISprite icon;
            public GameObject haveReceiveIcon;
            public GameObject receiveBtn;
            public GameObject receiveGreyBtn;
        }

        #region /**方法*/
        /// <summary>
        /// 初始化界面
        /// </summary>
        protected override void Prog_InitView()
        {
            base.Prog_InitView();

            userRecallObject = _view.transform.Find("Award_windows").gameObject;

            btnClose = _view.transform.Find("Award_windows/Button");


            Transform rewardsTransform = null;
            Transform sliderTransform = null;

            rewardsTransform = _view.transform.Find("Award_windows/process/items");
            sliderTransform = _view.transform.Find("Award_windows/process/slider/items");
            uitextSelect = _view.transform.Find("Award_windows/RecallMethod/left/Input").GetComponent<UITextSelect>();

            urlLabel = _view.transform.Find("Award_windows/RecallMethod/left/Input/Label").GetComponent<UILabel>();


            Transform copyBtnTransform = _view.transform.Find("Award_windows/RecallMethod/left/Button_copy");
            EffectButtonEvent.SetButtonCallBack(copyBtnTransform.gameObject, true, CopyCallBack, true);

            title = userRecallObject.transform.Find("Label_title").GetComponent<UILabel>();
            titleSprites[0] = userRecallObject.transform.Find("background/bg_top").gameObject;
            titleSprites[1] = userRecallObject.transform.Find("background/bg_top_gold").gameObject;

            EffectButtonEvent.SetButtonCallBack(btnClose.gameObject, false, CloseUserRecall, false);

            UIEventListener.Get(userRecallObject.transform.Find("Label").gameObject).onClick = MyRecall_CallBack;

            // Children are fetched as Find(i.ToString()), so the tier items must be named "0",
            // "1", and so on up to childCount-1, or Find returns null.
            awards = new Award[rewardsTransform.childCount];
            for (int i = 0; i < rewardsTransform.childCount; i++)
            {
                Transform itemTransform = rewardsTransform.Find(i.ToString());
                Award award = new Award();

                award.carbCount = itemTransform.Find("Label_count").GetComponent<UILabel>();
                award.haveReceiveIcon = itemTransform.Find("Sprite_right").gameObject;
                award.receiveBtn = itemTransform.Find("Button").gameObject;
                award.receiveGreyBtn = itemTransform.Find("Button_grey").gameObject;
                award.icon = itemTransform.Find("Sprite_icon").GetComponent<UISprite>();
                // Every receive button shares GetAward, which tells the tiers apart by the name of
                // the button's parent item.
                EffectButtonEvent.SetButtonCallBack(award.receiveBtn, true, GetAward, true);
                awards[i] = award;
            }
            processSprites = new UISprite[sliderTransform.childCount];
            // Progress segments must also be named by position; InitProcess sets their
            // transparency by index.
            for (int i = 0; i < sliderTransform.childCount; i++)
            {
                Transform sliderItemTransform = sliderTransform.Find(i.ToString());
                processSprites[i] = sliderItemTransform.GetComponent<UISprite>();
            }


            // Four tier labels are assumed. Label_0 is never written by InitAward.
            personCountLabels = new UILabel[4];
            personCountLabels[0] = userRecallObject.transform.Find("process/slider/Label_0").GetComponent<UILabel>();
            personCountLabels[1] = userRecallObject.transform.Find("process/slider/Label_1").GetComponent<UILabel>();
            personCountLabels[2] = userRecallObject.transform.Find("process/slider/Label_2").GetComponent<UILabel>();
            personCountLabels[3] = userRecallObject.transform.Find("process/slider/Label_3").GetComponent<UILabel>();
            //召回列表

            recallList = _view.transform.Find("RecallResult").gameObject;
            Transform recallListButtonTransform = recallList.transform.Find("Button");
            EffectButtonEvent.SetButtonCallBack(recallListButtonTransform.gameObject, false, CloseRecallList, false);

            Transform tableTransform = recallList.transform.Find("table/list/ChildPanel/Table");
            uiTable = tableTransform.GetComponent<UIGrid>();
            element = tableTransform.Find("element 1").gameObject;
            // All rows of the recall list are produced from the "element 1" template under this
            // grid.
            uiTableData = new UITableData(uiTable, element, uiTable.transform);

            // The main window mask is locked as soon as the view is built and is released in
            // Close or CloseUserRecall.
            SSWYUIMask.Instance.Lock(LockKey, 19);
        }

        public void ShowUI()
        {
            _view.SetActive(true);
        }

        private void ShareWeiXinCallBack(GameObject g)
        {
            // Builds the same invite URL as ShowUserRecall, with the user name URL-escaped, and
            // shares it to a friend with the "share_07" icon encoded as JPG.
            string userId = ElteNo.GameHall.XDataMessage.m_GameClient.GetMyUserId();
            string userName = ElteNo.GameHall.XDataMessage.m_GameClient.GetMyUserName();
            string url = RALREVANAssetsManager.Instance.SvrConfig[100100016u].url + "?c=Recall&a=index&userid=" + userId + "&username=" + WWW.EscapeURL(userName);

            string title = RALREVANTextManager.Instance.GetByID("130091");
            string reason = RALREVANTextManager.Instance.GetByID("130092");

            Texture2D logo = (Texture2D)RALREVANShareIconResManager.Instance.GetCurTextureByName("share_07");
            GameFacade.Instance.SendNotification("opensharecodetofriend", new RALREVANShareWxData(title, url, reason, logo.EncodeToJPG()));
        }

        private void SharePyqCallBack(GameObject g)
        {
            // Unlike the friend share, the text with ID 130093 goes in the first slot of the share
            // data and 130092 in the last.
            string desStr = RALREVANTextManager.Instance.GetByID("130093");
            string title = RALREVANTextManager.Instance.GetByID("130092");

            string userId = ElteNo.GameHall.XDataMessage.m_GameClient.GetMyUserId();
            string userName = ElteNo.GameHall.XDataMessage.m_GameClient.GetMyUserName();
            string url = RALREVANAssetsManager.Instance.SvrConfig[100100016u].url + "?c=Recall&a=index&userid=" + userId + "&username=" + WWW.EscapeURL(userName);

            Texture2D logo = (Texture2D)RALREVANShareIconResManager.Instance.GetCurTextureByName("share_07");
            GameFacade.Instance.SendNotification("opensharecodetocircle", new RALREVANShareWxData(desStr, url, title, logo.EncodeToJPG()));
        }

        private void CopyCallBack(GameObject g)
        {
            CopyText();
        }

        private void CopyText()
        {
            // Putting the text into a TextEditor and calling Copy is how Unity writes a string to
            // the system clipboard.
            TextEditor te = new TextEditor();
            te.content = new GUIContent(uitextSelect.value);
            te.OnFocus();
            te.Copy();
        }


        private void GetAward(GameObject g)
        {

            if (g == null)
            {
                return;
            }
            // The clicked button's parent item name is the tier index; this throws if that name is
            // not an integer.
            int index = Convert.ToInt32(g.transform.parent.name);

            // The index is remembered so UpdataAward can mark this tier when the server
            // confirms. Clicking another tier first would overwrite it.
            selectGetAwardIndex = index;
            if (RequestGetAward != null)
            {
                // The request uses 1-based tiers. Clicking the button under item "2" records 2
                // locally and sends "3".
                RequestGetAward((index + 1).ToString());
            }
        }


        public void UpdataAward()
        {
            // Only the tier recorded by the most recent GetAward click is flipped to received.
            awards[selectGetAwardIndex].receiveBtn.SetActive(false);
            awards[selectGetAwardIndex].haveReceiveIcon.SetActive(true);
        }
        /// <summary>
        /// 显示玩家召回界面
        /// </summary>
        public void ShowUserRecall()
        {
            userRecallObject.SetActive(true);

            string userId = ElteNo.GameHall.XDataMessage.m_GameClient.GetMyUserId();
            string userName = ElteNo.GameHall.XDataMessage.m_GameClient.GetMyUserName();
            // The invite URL combines a server config entry, the player's id and the URL-escaped
            // name. The same string fills the label, the copyable input and the QR code.
            string url = RALREVANAssetsManager.Instance.SvrConfig[100100016u].url + "?c=Recall&a=index&userid=" + userId + "&username=" + WWW.EscapeURL(userName);

            urlLabel.text = url;
            uitextSelect.value = url;

            //创建二维码
            userRecallObject.transform.Find("RecallMethod/right/Sprite_sign").GetComponent<UITexture>().mainTexture = Main.instance.Texture2dQrCode(urlLabel.text);

            // The link that opens the recall list is shown only when at least one player has been
            // recalled.
            if (UserReCall.recall_ucount < 1)
            {
                userRecallObject.transform.Find("Label").gameObject.SetActive(false);
            }
            else
            {
                userRecallObject.transform.Find("Label").gameObject.SetActive(true);
            }

            // Registers the close button with the input manager so it can trigger CloseUserRecall.
            RALREVANInputMng.instance.Add(btnClose.gameObject, CloseUserRecall);
            InitAward();
            InitProcess();
        }

        private void InitAward()
        {
            // Type 0 gets the first title text, the first top background and the carbSpriteName
            // icons. Type 1 gets the other title and background. Any non-zero type uses the
            // goldSpriteName icons, but only 0 and 1 change the title.
            int type = UserReCall.award_type;

            if (type == 0)
            {
                title.text = "召回老玩家领螃蟹";
                titleSprites[0].SetActive(true);
                titleSprites[1].SetActive(false);
            }
            else if (type == 1)
            {
                title.text = "召回老玩家领快乐豆";
                titleSprites[0].SetActive(false);
                titleSprites[1].SetActive(true);
            }

            // index stays one ahead of i, so index - 1 equals i and tier i takes the icon at
            // position i.
            int index = 1;
            for (int i = 0; i < UserReCall.aword_value.Length; i++)
            {
                awards[i].count = UserReCall.aword_value[i];

                if (type == 0)
                {
                    awards[i].carbCount.text = UserReCall.aword_value[i] + "只";
                    awards[i].icon.spriteName = carbSpriteName[index - 1];
                    awards[i].icon.MakePixelPerfect();
                }
                else
                {
                    awards[i].carbCount.text = UserReCall.aword_value[i] + "豆";
                    awards[i].icon.spriteName = goldSpriteName[index - 1];
                    awards[i].icon.MakePixelPerfect();
                }

                if (i != 0)
                {
                    personCountLabels[i].text = UserReCall.aword_ucount[i].ToString();
                }

                Debug.Log("ElteNo.CBase.UserReCall.get_aword_state[i]" + UserReCall.get_aword_state[i]);
                // A state of 1 means claimed: both buttons are hidden and the received mark is
                // shown.
                if (UserReCall.get_aword_state[i] == 1)
                {

                    awards[i].receiveBtn.SetActive(false);
                    awards[i].receiveGreyBtn.SetActive(false);
                    awards[i].haveReceiveIcon.SetActive(true);
                }
                else
                {
                    Debug.Log("ElteNo.CBase.UserReCall.recall_ucount" + UserReCall.recall_ucount);
                    // For an unclaimed tier, the button is active once enough players have been
                    // recalled. With recall_ucount 3 and aword_ucount {0, 1, 3, 5}, tiers 0 to 2
                    // get the active button and tier 3 gets the grey one.
                    if (UserReCall.recall_ucount >= UserReCall.aword_ucount[i])
                    {
                        awards[i].receiveBtn.SetActive(true);
                        awards[i].receiveGreyBtn.SetActive(false);
                        awards[i].haveReceiveIcon.SetActive(false);
                    }
                    else
                    {
                        awards[i].receiveGreyBtn.SetActive(true);
                        awards[i].receiveBtn.SetActive(false);
                        awards[i].haveReceiveIcon.SetActive(false);
                    }
                }
                index++;
            }
        }

        private void InitProcess()
        {
            // Segment i (counted from 1) is opaque when i - 1 < recall_ucount, otherwise alpha
            // 0.1. With 2 recalled players, segments 1 and 2 are lit. Segment 0 keeps its authored
            // color because the loop starts at 1.
            int num = UserReCall.recall_ucount;
            for (int i = 1; i < processSprites.Length; i++)
            {
                Color color = processSprites[i].color;
                if (i == 0)
                {
                    color.a = 1f;
                    processSprites[i].color = color;
                }
                else
                {
                    if (i - 1 < num)
                    {
                        color.a = 1f;
                    }
                    else
                    {
                        color.a = 0.1f;
                    }
                    processSprites[i].color = color;
                }
            }
        }

        private void MyRecall_CallBack(GameObject g)
        {

            // The view does not load the list itself; it asks the owner, and the data returns
            // later through ShowRecallList.
            if (RequestRecallList != null)
            {
                RequestRecallList();
            }
        }

        public void ShowRecallList(string msg)
        {
            // An empty or "-" message returns before the mask is locked or the popup is opened, so
            // nothing has to be undone.
            if (msg == string.Empty || msg == "-")
            {
                return;
            }

            GameObject buttonObject = recallList.transform.Find("Button").gameObject;

            RALREVANInputMng.instance.Add(buttonObject, CloseRecallList);

            SSWYUIMask.Instance.Lock(recallListLockKey, 23);
            recallList.SetActive(true);

            // Rows are separated by ';', and empty rows are dropped.
            string[] userListStr = msg.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

            List<DefaultResource[]> result = new List<DefaultResource[]>();
            for (int i = 0; i < userListStr.Length; i++)
            {
                // Fields inside a row are split on the full-width comma '，', not ','. The first
                // field fills Label_name and the second fills Label_time, so "a，b;c，d" yields two
                // rows.
                string[] val = userListStr[i].Split(new char[] { '，' });
                DefaultResource[] list = new DefaultResource[val.Length];
                list[0] = new LabelResource() { uiName = "Label_name", val = val[0], active = true };
                list[1] = new LabelResource() { uiName = "Label_time", val = val[1], active = true };
                result.Add(list);
            }

            uiTableData.BindData(result);
        }
        /// <summary>
        /// Releases the main lock and hides both panels, then raises Exit. In the mediator, Exit
        /// calls Close and then destroys this view.
        /// </summary>
        public void CloseUserRecall(GameObject g)
        {
            SSWYUIMask.Instance.UnLock(LockKey);
            userRecallObject.SetActive(false);
            recallList.SetActive(false);
            if (Exit != null)
            {
                Exit();
            }
        }
        /// <summary>
        /// Closes only the popup; its lock is released and the main window stays up.
        /// </summary>
        public void CloseRecallList(GameObject g)
        {
            SSWYUIMask.Instance.UnLock(recallListLockKey);
            recallList.SetActive(false);
        }

        /// <summary>
        /// Releases both lock keys and hides both panels, so it can follow either close path.
        /// </summary>
        public void Close()
        {
            SSWYUIMask.Instance.UnLock(LockKey);
            userRecallObject.SetActive(false);
            recallList.SetActive(false);

            SSWYUIMask.Instance.UnLock(recallListLockKey);
            recallList.SetActive(false);
        }
        #endregion
    }
}
