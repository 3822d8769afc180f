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
        private GameObject[] chatTipsVriSuf;

        private Transform playercardpos0VriSuf;
        private Transform playercardpos1VriSuf;
        private Transform playercardpos2VriSuf;
        private Transform playercardpos3VriSuf;
        private Transform playercardpos4VriSuf;

        private Transform playerPropPos0VriSuf;
        private Transform playerPropPos1VriSuf;
        private Transform playerPropPos2VriSuf;
        private Transform playerPropPos3VriSuf;
        private Transform playerPropPos4VriSuf;
        private Texture _mWxHeadDeaufltVriSuf;

        public PririRexFiveFriendTableDeskVController(SSWYUIAsset asset) : base(asset) { }
        protected override void Prog_InitView()
        {
            base.Prog_InitView();
        }

        public override void Prog_InitUI()
        {
            base.Prog_InitUI();
            
            // One chat tip per seat, indexed 0..4 in the same anchor order as the card and item
            // positions: center, right-bottom, right-top, left-top, left-bottom.
            chatTipsVriSuf = new GameObject[5];
            _ftableJushuVriSuf = _anchorlbVriSuf.Find("friendgamecount").gameObject;
            playercardpos0VriSuf = _anchorcenterVriSuf.Find("playercardpos0");
            playercardpos1VriSuf = _anchorrbVriSuf.Find("playercardpos1");
            playercardpos2VriSuf = _anchorrtVriSuf.Find("playercardpos2");
            playercardpos3VriSuf = _anchorltVriSuf.Find("playercardpos3");
            playercardpos4VriSuf = _anchorlbVriSuf.Find("playercardpos4");
            playerPropPos0VriSuf = _anchorcenterVriSuf.Find("chair/playerPropPos0");
            playerPropPos1VriSuf = _anchorrbVriSuf.Find("chair/playerPropPos1");
            playerPropPos2VriSuf = _anchorrtVriSuf.Find("chair/playerPropPos2");
            playerPropPos3VriSuf = _anchorltVriSuf.Find("chair/playerPropPos3");
            playerPropPos4VriSuf = _anchorlbVriSuf.Find("chair/playerPropPos4");

			// Seat 1's avatar texture is read before any head image is loaded, so it holds the
			// prefab's default picture.
			_mWxHeadDeaufltVriSuf = _usernameVriSuf [1].transform.Find ("wxImg").GetComponent<UITexture> ().mainTexture;

            //头像按钮
            UIEventListener.Get(_headVriSuf[1]).onPress += Prog_OnPressUserHead1;
            UIEventListener.Get(_headVriSuf[2]).onPress += Prog_OnPressUserHead2;
            UIEventListener.Get(_headVriSuf[3]).onPress += Prog_OnPressUserHead3;
            UIEventListener.Get(_headVriSuf[4]).onPress += Prog_OnPressUserHead4;

            //头像按钮
            UIEventListener.Get(_usernameVriSuf[1].transform.Find("wxImg/bg").gameObject).onPress += Prog_OnPressUserHead1;
            UIEventListener.Get(_usernameVriSuf[2].transform.Find("wxImg/bg").gameObject).onPress += Prog_OnPressUserHead2;
            UIEventListener.Get(_usernameVriSuf[3].transform.Find("wxImg/bg").gameObject).onPress += Prog_OnPressUserHead3;
            UIEventListener.Get(_usernameVriSuf[4].transform.Find("wxImg/bg").gameObject).onPress += Prog_OnPressUserHead4;

            chatTipsVriSuf[0] = _anchorcenterVriSuf.Find("chattips").gameObject;
            chatTipsVriSuf[1] = _anchorrbVriSuf.Find("chattips").gameObject;
            chatTipsVriSuf[2] = _anchorrtVriSuf.Find("chattips").gameObject;
            chatTipsVriSuf[3] = _anchorltVriSuf.Find("chattips").gameObject;
            chatTipsVriSuf[4] = _anchorlbVriSuf.Find("chattips").gameObject;



            // The scene level label is cleared because friend rooms show the base stake in the
            // round-count panel instead.
            _anchorrbVriSuf.Find("scenelevel").GetComponent<UILabel>().text = string.Empty ;

            _ftableJushuVriSuf.transform.Find("difen").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("310020");
            // The stake is formatted from FriendTable here at setup. Prog_ShowFriendRoomId later
            // overwrites it with the value from RALREVANGamePController.
            _ftableJushuVriSuf.transform.Find("difennum").GetComponent<UILabel>().text = SSWYUnitConvert.GetFloatString(FriendTable.GetCurDifen().ToString());

            baseParentVriSuf.Find("Object/Label").GetComponent<UILabel>().text = FriendTable.GetCurFriendTableId();
        }
        private void Prog_OnPressUserHead1(GameObject go, bool pressed)
        {
            if (pressed) onPressFTableHeadVriSuf(1);
        }

        private void Prog_OnPressUserHead2(GameObject go, bool pressed)
        {
            if (pressed) onPressFTableHeadVriSuf(2);
        }

        private void Prog_OnPressUserHead3(GameObject go, bool pressed)
        {
            if (pressed) onPressFTableHeadVriSuf(3);
        }

        private void Prog_OnPressUserHead4(GameObject go, bool pressed)
        {
            if (pressed) onPressFTableHeadVriSuf(4);
        }
        public override void Prog_SetFtableJuShu()
        {
            _ftableJushuVriSuf.SetActive(true);
            _ftableJushuVriSuf.transform.Find("Label").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("310006");
            _ftableJushuVriSuf.transform.Find("cur").GetComponent<UILabel>().text = (FriendTable.GetGameCount()).ToString();
            // The label reads as "current/total", e.g. "3" beside "/8".
            _ftableJushuVriSuf.transform.Find("total").GetComponent<UILabel>().text = "/" + (FriendTable.GetMaxGameCount()).ToString();
        }
        public override void Prog_SetUsername(RALREVANDeskInfo dinfo)
        {
            base.Prog_SetUsername(dinfo);
            // A negative seat index means no seat to draw into; the base class still runs first.
            if (dinfo.NsiteVriSuf >= 0)
            {
                //用户名
                if (!string.IsNullOrEmpty(dinfo.UsernameVriSuf))
                {
					string url = dinfo.UserimageVriSuf;
					PureSingleton<RALREVANUtilityTools>.Instance.LoadHeadImg(url ,_usernameVriSuf[dinfo.NsiteVriSuf].transform.Find("wxImg").gameObject ,IMGSIZE.Small);
                    // The owner badge is set on both branches so a reused seat view never keeps a
                    // stale badge.
                    if (FriendTable.GetRoomOwnerSite() == dinfo.NsiteVriSuf)
                    {
                        _usernameVriSuf[dinfo.NsiteVriSuf].transform.Find("wxImg/Sprite").gameObject.SetActive(true);
                    }
                    else
                    {
                        _usernameVriSuf[dinfo.NsiteVriSuf].transform.Find("wxImg/Sprite").gameObject.SetActive(false);
                    }

                    _usernameVriSuf[dinfo.NsiteVriSuf].transform.Find("wxImg").gameObject.SetActive(true);
                 }
                else
                {
                    _usernameVriSuf[dinfo.NsiteVriSuf].transform.Find("wxImg").gameObject.SetActive(false);
                    _usernameVriSuf[dinfo.NsiteVriSuf].transform.Find("uid").gameObject.SetActive(false);
                }

                SetChatIcon(dinfo);
            }
        }
        private void SetChatIcon(RALREVANDeskInfo dinfo)
        {
        }


        public override void Prog_InitPlayerCardPosition()
        {
            // List order is the seat index; the coordinate consumer relies on entry i matching
            // seat i.
            List<Transform> var = new List<Transform>();
            var.Add(playercardpos0VriSuf);
            var.Add(playercardpos1VriSuf);
            var.Add(playercardpos2VriSuf);
            var.Add(playercardpos3VriSuf);
            var.Add(playercardpos4VriSuf);
            // The "playerCard" and "PlayerProp" keys are case-sensitive, and the two differ in
            // case; they are passed as they stand.
            oncoordinateVriSuf("playerCard", var);
        }
        public override void Prog_InitPlayerPropPosition()
        {
            List<Transform> var = new List<Transform>();
            var.Add(playerPropPos0VriSuf);
            var.Add(playerPropPos1VriSuf);
            var.Add(playerPropPos2VriSuf);
            var.Add(playerPropPos3VriSuf);
            var.Add(playerPropPos4VriSuf);
            oncoordinateVriSuf("PlayerProp", var);
        }

        public override void Prog_ShowJzdFiveFtableScore()
        {
            for (int i = 0; i < jzdproxyVriSuf.SiteCountVriSuf; i++)
            {
                // Seats with no TableSite get an empty score label. The label itself is still
                // switched on for every seat index up to SiteCountVriSuf.
                TableSite var = FriendTable.GetTableSiteByDSite(i);
                _usernameVriSuf[i].transform.Find("uid").gameObject.SetActive(true);
                if (var != null)
                {
                    string sign = "+";
                    // Only positive scores get a "+". Negative values carry their own minus sign,
                    // and zero shows with no sign, e.g. 5 shows "+5", -3 shows "-3" and 0 shows
                    // "0".
                    if (var.getCurMoney() > 0)
                    {
                        sign = "+";
                    }
                    else
                    {
                        sign = string.Empty;
                    }
                    _usernameVriSuf[i].transform.Find("uid").GetComponent<UILabel>().text = sign + SSWYUnitConvert.GetFloatString(var.getCurMoney());
                }
                else
                {
                    _usernameVriSuf[i].transform.Find("uid").GetComponent<UILabel>().text = string.Empty ;
                }
            }
        }

        public override void Prog_ShowPlayerChattips(ChatInfo info)
        {
            int UID = Convert.ToInt32(info.uid);
            int length = info.length;
            GameTable gameTable = TableMessageEvent.m_gameTable;
            // A sender not seated at this table maps to -1 and is ignored. Any other value indexes
            // chatTipsVriSuf, so it must fall within 0..4.
            int localSite = gameTable.getUserDSiteByUID(UID);
            if (localSite != -1)
            {
                chatTipsVriSuf[localSite].transform.Find("time").gameObject.SetActive(true);
                chatTipsVriSuf[localSite].transform.Find("time").GetComponent<UILabel>().text = length.ToString();
                // The hide helper is added only once per tip object, so repeated voice messages
                // reuse it and just reset its delay.
                if (chatTipsVriSuf[localSite].GetComponent<DelayHideTip>() == null)
                {
                    chatTipsVriSuf[localSite].gameObject.AddComponent<DelayHideTip>();
                }
                // The badge shows the voice length, and the same number is the hide delay, so a
                // 7-length clip stays up for a delay of 7.
                chatTipsVriSuf[localSite].GetComponent<DelayHideTip>().delaytime = length;
                chatTipsVriSuf[localSite].gameObject.SetActive(true);
            }
        }
        private void Prog_TimeFinish(GameObject go)
        {
            go.SetActive(false);
        }

        public override void Prog_ShowFriendRoomId()
        {
            // Guards against calls arriving before the view is built, since the lookups below
            // would dereference missing objects.
            if (_view != null)
            {
                baseParentVriSuf.Find("Object/Label").GetComponent<UILabel>().text = FriendTable.GetCurFriendTableId();
                _ftableJushuVriSuf.transform.Find("difen").GetComponent<UILabel>().text = RALREVANTextManager.Instance.GetByID("310020");
                _ftableJushuVriSuf.transform.Find("difennum").GetComponent<UILabel>().text = RALREVANGamePController.GetCurDiFenByFriend();
            }
        }
    }
}
