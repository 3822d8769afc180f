/*
 * Drives the table view of a five-seat friend room, layered over the base five-seat desk
 * controller. InitUI must run first: it finds the per-seat card, prop and chat-tip transforms
 * under the five screen anchors, caches the default head texture and hooks head presses for seats
 * 1 to 4, and the later overrides read those fields. Seat index i maps to the same anchor order
 * throughout: center, right-bottom, right-top, left-top, left-bottom. Displayed text comes from
 * FriendTable, the base desk's _username and _ftableJushu objects, and the chat tip components.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using BririBex;
using DalroRia;
using ElteNo.CBase;
using ElteNo.GameHall;
using TordaTia;

namespace PririRex
{
    //好友房
    public class PririRexFiveFriendTableDeskVController : PririRexFiveDeskVController
    {
        /// <summary>
        /// One chat bubble per seat, indexed by local seat 0..4 in the same anchor order as the
        /// position fields.
        /// </summary>
        private GameObject[] chatTips;

        /// <summary>
        /// Card anchor per seat: seat 0 sits under the center anchor, and seats 1..4 under rb, rt,
        /// lt and lb.
        /// </summary>
        private Transform playercardpos0;
        private Transform playercardpos1;
        private Transform playercardpos2;
        private Transform playercardpos3;
        private Transform playercardpos4;

        private Transform playerPropPos0;
        private Transform playerPropPos1;
        private Transform playerPropPos2;
        private Transform playerPropPos3;
        private Transform playerPropPos4;
        /// <summary>
        /// The texture on seat 1's wxImg, captured in InitUI before any player head image is loaded
        /// into that widget.
        /// </summary>
        private Texture _mWxHeadDeauflt;

        public PririRexFiveFriendTableDeskVController(SSWYUIAsset asset) : base(asset) { }
        protected override void Prog_InitView()
        {
            base.Prog_InitView();
        }

        public override void InitUI()
        {
            base.InitUI();
            
            // Sized for five seats, because ShowPlayerChattips indexes it by local seat.
            chatTips = new GameObject[5];
            _ftableJushu = _anchorlb.Find("friendgamecount").gameObject;
            playercardpos0 = _anchorcenter.Find("playercardpos0");
            playercardpos1 = _anchorrb.Find("playercardpos1");
            playercardpos2 = _anchorrt.Find("playercardpos2");
            playercardpos3 = _anchorlt.Find("playercardpos3");
            playercardpos4 = _anchorlb.Find("playercardpos4");
            playerPropPos0 = _anchorcenter.Find("chair/playerPropPos0");
            playerPropPos1 = _anchorrb.Find("chair/playerPropPos1");
            playerPropPos2 = _anchorrt.Find("chair/playerPropPos2");
            playerPropPos3 = _anchorlt.Find("chair/playerPropPos3");
            playerPropPos4 = _anchorlb.Find("chair/playerPropPos4");

			// Read from seat 1 at this point, before SetUsername loads any player head into that
			// widget.
			_mWxHeadDeauflt = _username [1].transform.Find ("wxImg").GetComponent<UITexture> ().mainTexture;

            //头像按钮
            UIEventListener.Get(_head[1]).onPress += OnPressUserHead1;
            UIEventListener.Get(_head[2]).onPress += OnPressUserHead2;
            UIEventListener.Get(_head[3]).onPress += OnPressUserHead3;
            UIEventListener.Get(_head[4]).onPress += OnPressUserHead4;

            //头像按钮
            UIEventListener.Get(_username[1].transform.Find("wxImg/bg").gameObject).onPress += OnPressUserHead1;
            UIEventListener.Get(_username[2].transform.Find("wxImg/bg").gameObject).onPress += OnPressUserHead2;
            UIEventListener.Get(_username[3].transform.Find("wxImg/bg").gameObject).onPress += OnPressUserHead3;
            UIEventListener.Get(_username[4].transform.Find("wxImg/bg").gameObject).onPress += OnPressUserHead4;

            chatTips[0] = _anchorcenter.Find("chattips").gameObject;
            chatTips[1] = _anchorrb.Find("chattips").gameObject;
            chatTips[2] = _anchorrt.Find("chattips").gameObject;
            chatTips[3] = _anchorlt.Find("chattips").gameObject;
            chatTips[4] = _anchorlb.Find("chattips").gameObject;



            // Clears the scene level label under the right-bottom anchor.
            _anchorrb.Find("scenelevel").GetComponent<UILabel>().text = string.Empty ;

            _ftableJushu.transform.Find("difen").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("310020");
            // The stake is formatted from FriendTable here at setup. ShowFriendRoomId later
            // overwrites it with the value from RALREVANGamePController.
            _ftableJushu.transform.Find("difennum").GetComponent<UILabel>().text = SSWYUnitConvert.GetFloatString(FriendTable.GetCurDifen().ToString());

            // The room id label is filled at setup, and ShowFriendRoomId rewrites it later.
            baseParent.Find("Object/Label").GetComponent<UILabel>().text = FriendTable.GetCurFriendTableId();
        }
        /// <summary>
        /// onPress fires on both press and release; the pressed check passes only the press-down,
        /// so each tap calls onPressFTableHead once.
        /// </summary>
        private void OnPressUserHead1(GameObject go, bool pressed)
        {
            if (pressed) onPressFTableHead(1);
        }

        private void OnPressUserHead2(GameObject go, bool pressed)
        {
            if (pressed) onPressFTableHead(2);
        }

        private void OnPressUserHead3(GameObject go, bool pressed)
        {
            if (pressed) onPressFTableHead(3);
        }

        private void OnPressUserHead4(GameObject go, bool pressed)
        {
            if (pressed) onPressFTableHead(4);
        }
        /// <summary>
        /// Shows the round counter as a caption, the current count and "/total"; for example, count
        /// 3 of 8 sets "3" and "/8".
        /// </summary>
        public override void SetFtableJuShu()
        {
            _ftableJushu.SetActive(true);
            _ftableJushu.transform.Find("Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("310006");
            _ftableJushu.transform.Find("cur").GetComponent<UILabel>().text = (FriendTable.GetGameCount()).ToString();
            _ftableJushu.transform.Find("total").GetComponent<UILabel>().text = "/" + (FriendTable.GetMaxGameCount()).ToString();
        }
        /// <summary>
        /// Runs the base seat setup first. For a seated player (Nsite &gt;= 0) with a name, it
        /// loads Userimage into that seat's wxImg at small size. An empty name hides both wxImg and
        /// the uid score label for that seat. A negative Nsite skips all of this, so _username is
        /// never indexed with it.
        /// </summary>
        public override void SetUsername(RALREVANDeskInfo dinfo)
        {
            base.SetUsername(dinfo);
            if (dinfo.Nsite >= 0)
            {
                //用户名
                if (!string.IsNullOrEmpty(dinfo.Username))
                {
					string url = dinfo.Userimage;
					PureSingleton<RALREVANUtilityTools>.Instance.LoadHeadImg(url ,_username[dinfo.Nsite].transform.Find("wxImg").gameObject ,IMGSIZE.Small);
                    // Both branches set the sprite explicitly, so a seat widget reused for another
                    // player never keeps the room owner's mark.
                    if (FriendTable.GetRoomOwnerSite() == dinfo.Nsite)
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
                    _username[dinfo.Nsite].transform.Find("wxImg").gameObject.SetActive(false);
                    _username[dinfo.Nsite].transform.Find("uid").gameObject.SetActive(false);
                }

                SetChatIcon(dinfo);
            }
        }
        private void SetChatIcon(RALREVANDeskInfo dinfo)
        {
        }


        /// <summary>
        /// Hands the five card anchors to oncoordinate under the "playerCard" key, in seat order
        /// 0..4. InitUI must have filled the fields first, or the list holds nulls.
        /// </summary>
        public override void InitPlayerCardPosition()
        {
            List<Transform> var = new List<Transform>();
            var.Add(playercardpos0);
            var.Add(playercardpos1);
            var.Add(playercardpos2);
            var.Add(playercardpos3);
            var.Add(playercardpos4);
            oncoordinate("playerCard", var);
        }
        /// <summary>
        /// Works like the card positions, but passes the prop anchors under the "PlayerProp" key.
        /// </summary>
        public override void InitPlayerPropPosition()
        {
            List<Transform> var = new List<Transform>();
            var.Add(playerPropPos0);
            var.Add(playerPropPos1);
            var.Add(playerPropPos2);
            var.Add(playerPropPos3);
            var.Add(playerPropPos4);
            oncoordinate("PlayerProp", var);
        }

        /// <summary>
        /// Writes each seat's current money into its uid label for desk sites 0 up to SiteCount -
        /// 1.
        /// </summary>
        public override void ShowJzdFiveFtableScore()
        {
            for (int i = 0; i < jzdproxy.SiteCount; i++)
            {
                // Seats with no TableSite get an empty score label. The label itself is still
                // switched on for every seat index up to SiteCount.
                TableSite var = FriendTable.GetTableSiteByDSite(i);
                _username[i].transform.Find("uid").gameObject.SetActive(true);
                if (var != null)
                {
                    // Only positive money gets a "+" prefix: 2.5 becomes "+" followed by the
                    // formatted 2.5, while zero or negative values get no prefix added.
                    string sign = "+";
                    if (var.getCurMoney() > 0)
                    {
                        sign = "+";
                    }
                    else
                    {
                        sign = string.Empty;
                    }
                    _username[i].transform.Find("uid").GetComponent<UILabel>().text = sign + SSWYUnitConvert.GetFloatString(var.getCurMoney());
                }
                else
                {
                    _username[i].transform.Find("uid").GetComponent<UILabel>().text = string.Empty ;
                }
            }
        }

        /// <summary>
        /// Shows the sender's chat bubble with the message length in its time label, then activates
        /// the bubble. Before activation, the bubble's DelayHideTip delaytime is set to that same
        /// length.
        /// </summary>
        public override void ShowPlayerChattips(ChatInfo info)
        {
            // Convert.ToInt32 throws if uid cannot be converted to an int.
            int UID = Convert.ToInt32(info.uid);
            int length = info.length;
            GameTable gameTable = TableMessageEvent.m_gameTable;
            // A sender not seated at this table maps to -1 and is ignored. Any other value indexes
            // chatTips, so it must fall within 0..4.
            int localSite = gameTable.getUserDSiteByUID(UID);
            if (localSite != -1)
            {
                chatTips[localSite].transform.Find("time").gameObject.SetActive(true);
                chatTips[localSite].transform.Find("time").GetComponent<UILabel>().text = length.ToString();
                // The component is added only the first time a bubble is used, so repeated
                // messages reuse one DelayHideTip instead of stacking several.
                if (chatTips[localSite].GetComponent<DelayHideTip>() == null)
                {
                    chatTips[localSite].gameObject.AddComponent<DelayHideTip>();
                }
                chatTips[localSite].GetComponent<DelayHideTip>().delaytime = length;
                chatTips[localSite].gameObject.SetActive(true);
            }
        }
        private void TimeFinish(GameObject go)
        {
            go.SetActive(false);
        }

        /// <summary>
        /// Does nothing while _view is null. Otherwise it refreshes the room id and stake, taking
        /// the stake text straight from GetCurDiFenByFriend rather than formatting FriendTable's
        /// value the way InitUI does.
        /// </summary>
        public override void ShowFriendRoomId()
        {
            if (_view != null)
            {
                baseParent.Find("Object/Label").GetComponent<UILabel>().text = FriendTable.GetCurFriendTableId();
                _ftableJushu.transform.Find("difen").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("310020");
                _ftableJushu.transform.Find("difennum").GetComponent<UILabel>().text = RALREVANGamePController.GetCurDiFenByFriend();
            }
        }
    }
}
