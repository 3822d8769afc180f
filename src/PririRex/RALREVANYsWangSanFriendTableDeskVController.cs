/*
 * Drives the friend-table desk view. InitUI looks up per-seat nodes under baseParent by path,
 * wires head-press handlers, and fills the room id and base-score labels from
 * ElteNo.CBase.FriendTable. Later calls update that cached UI: SetUsername shows each seat's head
 * image and owner marker, SetFtableJuShu and ShowJzdFiveFtableScore write game counts and scores,
 * and ShowPlayerChattips pops a timed chat tip. InitPlayerCardPosition and InitPlayerPropPosition
 * pass the cached seat anchors to oncoordinate. InitUI must run before any of these, or the fields
 * they read are still null.
 */
using UnityEngine;
using System;

namespace PririRex
{
    public class RALREVANYsWangSanFriendTableDeskVController : RALREVANYsWangSanDeskVController
    {
        /// <summary>
        /// One chat tip per seat, indexed by display seat 0 to 3. It is filled in InitUI and
        /// indexed in ShowPlayerChattips by the seat found for a user's UID.
        /// </summary>
        private GameObject[] chatTips;

        /// <summary>
        /// 玩家牌坐标
        /// </summary>
        private Transform playercardpos0;
        private Transform playercardpos1;
        private Transform playercardpos2;
        private Transform playercardpos3;
        private Transform playercardpos4;
        /// <summary>
        /// 道具坐标
        /// </summary>

        private Transform playerPropPos0;
        private Transform playerPropPos1;
        private Transform playerPropPos2;
        private Transform playerPropPos3;
        private Transform playerPropPos4;
        /// <summary>
        /// 头像默认图片
        /// </summary>
        private Texture _mWxHeadDeauflt;
        public RALREVANYsWangSanFriendTableDeskVController(BririBex.SSWYUIAsset asset) : base(asset)
        { 
        }
        
        protected override void Prog_InitView()
        {
            
            base.Prog_InitView();

        }
        public override void InitUI()
        {
            base.InitUI();

            // Four entries, one per seat node named 0 to 3. The loop below hides each, so tips
            // only appear through ShowPlayerChattips.
            chatTips = new GameObject[4];

            _ftableJushu = baseParent.Find("3/friendgamecount").gameObject;

            playercardpos0 = baseParent.Find("0/playercardpos0");
            playercardpos1 = baseParent.Find("1/playercardpos1");
            playercardpos2 = baseParent.Find("2/playercardpos2");
            playercardpos3 = baseParent.Find("3/playercardpos3");
            playerPropPos0 = baseParent.Find("0/chair/playerPropPos0");
            playerPropPos1 = baseParent.Find("1/chair/playerPropPos1");
            playerPropPos2 = baseParent.Find("2/chair/playerPropPos2");
            playerPropPos3 = baseParent.Find("3/chair/playerPropPos3");
            // Takes whatever texture seat 1's wxImg holds at this point in InitUI.
            _mWxHeadDeauflt = _username[1].transform.Find("wxImg").GetComponent<UITexture>().mainTexture; 

            // Only seats 1 to 3 get handlers, on both the head object and the wxImg background, so
            // either area reports the same seat number. Seat 0 gets none.
            UIEventListener.Get(_head[1]).onPress += OnPressUserHead1;
            UIEventListener.Get(_head[2]).onPress += OnPressUserHead2;
            UIEventListener.Get(_head[3]).onPress += OnPressUserHead3;

            UIEventListener.Get(_username[1].transform.Find("wxImg/bg").gameObject).onPress += OnPressUserHead1;
            UIEventListener.Get(_username[2].transform.Find("wxImg/bg").gameObject).onPress += OnPressUserHead2;
            UIEventListener.Get(_username[3].transform.Find("wxImg/bg").gameObject).onPress += OnPressUserHead3;
            
            chatTips[0] = baseParent.Find("0/chattips").gameObject;
            chatTips[1] = baseParent.Find("1/chattips").gameObject;
            chatTips[2] = baseParent.Find("2/chattips").gameObject;
            chatTips[3] = baseParent.Find("3/chattips").gameObject;
            for (int i = 0; i < chatTips.Length; i++)
                chatTips[i].gameObject.SetActive(false);

            // The caption comes from text ID 310020 and the value from the current base score.
            // ShowFriendRoomId repeats these three label writes.
            _ftableJushu.transform.Find("difen").GetComponent<UILabel>().text = BririBex.RALREVANTextManager.Instance.GetByID("310020");
            _ftableJushu.transform.Find("difennum").GetComponent<UILabel>().text = SSWYUnitConvert.GetFloatString(ElteNo.CBase.FriendTable.GetCurDifen().ToString());
            baseParent.Find("Object/Label").GetComponent<UILabel>().text = ElteNo.CBase.FriendTable.GetCurFriendTableId();
        }
        /// <summary>
        /// NGUI's onPress fires on both press and release, so the pressed check makes each touch
        /// call onPressFTableHead once, on press-down.
        /// </summary>
        void OnPressUserHead1(GameObject go, bool pressed)
        {
            if (pressed) onPressFTableHead(1);
        }
        void OnPressUserHead2(GameObject go, bool pressed)
        {
            if (pressed) onPressFTableHead(2);
        }
        void OnPressUserHead3(GameObject go, bool pressed)
        {
            if (pressed) onPressFTableHead(3);
        }
        void OnPressUserHead4(GameObject go, bool pressed)
        {
            if (pressed) onPressFTableHead(4);
        }
        /// <summary>
        /// Writes the current and maximum counts into separate labels. With 3 of 8 games played,
        /// cur reads 3 and total reads /8.
        /// </summary>
        public override void SetFtableJuShu()
        {
            _ftableJushu.SetActive(true);
            _ftableJushu.transform.Find("Label").GetComponent<UILabel>().text = BririBex.RALREVANTextManager.Instance.GetByID("310006");
            _ftableJushu.transform.Find("cur").GetComponent<UILabel>().text = ElteNo.CBase.FriendTable.GetGameCount().ToString();
            _ftableJushu.transform.Find("total").GetComponent<UILabel>().text = "/" + ElteNo.CBase.FriendTable.GetMaxGameCount().ToString();
        }
        public override void SetUsername(DalroRia.RALREVANDeskInfo dinfo)
        {
            base.SetUsername(dinfo);
            // Negative seat indexes are skipped, so _username is never indexed with them.
            if (dinfo.Nsite >= 0)
            {
                if (!string.IsNullOrEmpty(dinfo.Username))
                {
                    string imgUrl = dinfo.Userimage;
                    BririBex.PureSingleton<TordaTia.RALREVANUtilityTools>.Instance.LoadHeadImg(imgUrl, _username[dinfo.Nsite].transform.Find("wxImg").gameObject, TordaTia.IMGSIZE.Small);
                    // The marker under wxImg is shown only on the seat equal to FriendTable's
                    // room-owner site and hidden on every other named seat, so repeated calls move
                    // it with ownership.
                    if (ElteNo.CBase.FriendTable.GetRoomOwnerSite() == dinfo.Nsite)
                    {
                        _username[dinfo.Nsite].transform.Find("wxImg/Sprite").gameObject.SetActive(true);
                    }
                    else
                    {
                        _username[dinfo.Nsite].transform.Find("wxImg/Sprite").gameObject.SetActive(false);
                    }
                    _username[dinfo.Nsite].transform.Find("wxImg").gameObject.SetActive(true);
                }
                else
                {
                    // With an empty username, both the head image and the uid label are hidden;
                    // the uid label also carries the score.
                    _username[dinfo.Nsite].transform.Find("wxImg").gameObject.SetActive(false);
                    _username[dinfo.Nsite].transform.Find("uid").gameObject.SetActive(false);
                }

                //聊天互动
                SetChatIcon(dinfo);
            }
        }
        void SetChatIcon(DalroRia.RALREVANDeskInfo dinfo)
        {

        }
        public override void InitPlayerCardPosition()
        {
            // Anchors are added in seat order, so a list index equals its seat number.
            System.Collections.Generic.List<Transform> transforms = new System.Collections.Generic.List<Transform>();

            transforms.Add(playercardpos0);
            transforms.Add(playercardpos1);
            transforms.Add(playercardpos2);
            transforms.Add(playercardpos3);
            oncoordinate("playerCard", transforms);
        }
        public override void InitPlayerPropPosition()
        {
            System.Collections.Generic.List<Transform> transforms = new System.Collections.Generic.List<Transform>();

            transforms.Add(playerPropPos0);
            transforms.Add(playerPropPos1);
            transforms.Add(playerPropPos2);
            transforms.Add(playerPropPos3);
            // Same seat-ordered list as InitPlayerCardPosition, registered under the key
            // PlayerProp rather than playerCard.
            oncoordinate("PlayerProp", transforms);
        }

        /// <summary>
        /// Reuses each seat's uid label as a score display for jzdproxy.SiteCount seats. A positive
        /// value gets a leading plus, while zero and negatives get none: 12.5 becomes + followed by
        /// the formatted 12.5, and -3 shows only its formatted text. Seats without a TableSite keep
        /// the label active but blank.
        /// </summary>
        public override void ShowJzdFiveFtableScore()
        {
            for (int i = 0; i < jzdproxy.SiteCount; i++)
            {
                ElteNo.CBase.TableSite ts = ElteNo.CBase.FriendTable.GetTableSiteByDSite(i);
                _username[i].transform.Find("uid").gameObject.SetActive(true);
                if(ts != null)
                {
                    string strPre = "+";
                    if (ts.getCurMoney() > 0)
                        strPre = "+";
                     else
                        strPre = String.Empty;
                    _username[i].transform.Find("uid").GetComponent<UILabel>().text = strPre + SSWYUnitConvert.GetFloatString(ts.getCurMoney()) ;

                }
                else
                    _username[i].transform.Find("uid").GetComponent<UILabel>().text = String.Empty;
            }
        }
        public override void ShowPlayerChattips(DalroRia.ChatInfo info)
        {
            int uid = System.Convert.ToInt32(info.uid);
            int length = info.length;
            var tableinfo = ElteNo.GameHall.TableMessageEvent.m_gameTable;
            int dsite = tableinfo.getUserDSiteByUID(uid);
            // A dsite of -1 skips the tip entirely. Any other value is used directly as an index
            // into chatTips.
            if (dsite != -1)
            {
                chatTips[dsite].transform.Find("time").gameObject.SetActive(true);
                chatTips[dsite].transform.Find("time").GetComponent<UILabel>().text = length.ToString();
                // DelayHideTip is added only the first time a seat's tip is shown and is reused
                // afterwards, so repeated messages never add a second component.
                if (chatTips[dsite].GetComponent<DelayHideTip>() == null)
                {
                    chatTips[dsite].gameObject.AddComponent<DelayHideTip>();
                }

                // The message length feeds both the time label and the delay. It is set before
                // activation, so the component already holds the new value when the tip appears.
                chatTips[dsite].GetComponent<DelayHideTip>().delaytime = length;

                chatTips[dsite].gameObject.SetActive(true);
            }
        }
        //倒计时结束事件
        void TimeFinish(GameObject go)
        {
            go.SetActive(false);
        }
        /// <summary>
        /// 房间Id
        /// </summary>
        public override void ShowFriendRoomId()
        {
            // Does nothing while _view is null. Otherwise it refreshes the room id and base-score
            // labels from InitUI with FriendTable's current values.
            if(_view != null)
            {
                baseParent.Find("Object/Label").GetComponent<UILabel>().text = ElteNo.CBase.FriendTable.GetCurFriendTableId();
                _ftableJushu.transform.Find("difen").GetComponent<UILabel>().text = BririBex.RALREVANTextManager.Instance.GetByID("310020");
                _ftableJushu.transform.Find("difennum").GetComponent<UILabel>().text = SSWYUnitConvert.GetFloatString(ElteNo.CBase.FriendTable.GetCurDifen().ToString());            
            }
        }
    }
}
