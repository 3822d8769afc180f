/*
 * Replays a recorded five-seat game of the "jzdfive" kind by filling seat-indexed lookup arrays
 * and reading event data from the record. The constructor sizes seven Transform arrays to five
 * slots, and Prog_InitView fills them from fixed child paths after the base setup. InitPlayerEvent
 * takes the seats of the starting events from the record's init data, and UpdatePlayerEvent
 * replaces the king and call-friend seats from each step. Both store seats in fields that
 * SetEventIcons then turns into icons, so the fields must be written before SetEventIcons runs. A
 * step below zero falls back to the init data.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace BririBex
{
    /// <summary>
    /// Five-seat playback controller; most overrides here only forward to the base, and the
    /// five-seat behaviour comes from view lookups and record parsing.
    /// </summary>
    public class RALREVANFiveJzdPlayBackVController : RALREVANPokerPlayeBackVController
    {
        //构造函数
        public RALREVANFiveJzdPlayBackVController(SSWYUIAsset asset)
            : base(asset)
        {
            // Each array has one slot per seat, index 0 to 4, and Prog_InitView fills every slot.
            userInfo = new Transform[5];
            handCardParent = new Transform[5];
            sendCardParent = new Transform[5];
            usertalkLabel = new Transform[5];
            minciLable = new Transform[5];
            eventicon = new Transform[5];
            delaySend = new Transform[5];
        }
        //本地化数据，只有初始化一次就行
        //根据实际情况设置view
        protected override void Prog_InitView()
        {
            int i = 0;
            base.Prog_InitView();

            // Turns on the five-seat containers and hides the three-seat menu and send-card
            // containers, so the lookups below resolve under the five-seat layout.
            peoplerightBottom.gameObject.SetActive(true);
            peopleleftBottom.gameObject.SetActive(true);
            handpokerFivePeople.gameObject.SetActive(true);
            menuFivePeople.gameObject.SetActive(true);
            sendPokerFivePeople.gameObject.SetActive(true);
            menuThreePeople.gameObject.SetActive(false);
            sendPokerThreePeople.gameObject.SetActive(false);

            // Seat order used by every array: 0 centre, 1 right bottom, 2 right top, 3 left top, 4
            // left bottom; the same index must name the same seat in all seven arrays.
            userInfo[0] = peopleCenter.Find("userinfo");
            userInfo[1] = peoplerightBottom.Find("userinfo");
            userInfo[2] = peoplerightTop.Find("userinfo");
            userInfo[3] = peopleleftTop.Find("userinfo");
            userInfo[4] = peopleleftBottom.Find("userinfo");

            //初始化handcard data
            handCardParent[0] = handpokerFivePeople.Find("center/handpoker");
            handCardParent[1] = handpokerFivePeople.Find("rightbottom/handpoker");
            handCardParent[2] = handpokerFivePeople.Find("righttop/handpoker");
            handCardParent[3] = handpokerFivePeople.Find("lefttop/handpoker");
            handCardParent[4] = handpokerFivePeople.Find("leftbottom/handpoker");

            //发牌
            sendCardParent[0] = sendPokerFivePeople.Find("center/card/gird");
            // Transform.Find is case-sensitive, so these paths ("rightBottom") must match the
            // hierarchy exactly even though the hand-card paths use "rightbottom"; a path that
            // does not match leaves a null slot.
            sendCardParent[1] = sendPokerFivePeople.Find("rightBottom/card/gird");
            sendCardParent[2] = sendPokerFivePeople.Find("rightTop/card/gird");
            sendCardParent[3] = sendPokerFivePeople.Find("leftTop/card/gird");
            sendCardParent[4] = sendPokerFivePeople.Find("leftBottom/card/gird");

            //初始化usertalk 跟 mingci
            usertalkLabel[0] = menuFivePeople.Find("center/text/textlist");
            usertalkLabel[1] = menuFivePeople.Find("rightBottom/text/textlist");
            usertalkLabel[2] = menuFivePeople.Find("rightTop/text/textlist");
            usertalkLabel[3] = menuFivePeople.Find("leftTop/text/textlist");
            usertalkLabel[4] = menuFivePeople.Find("leftBottom/text/textlist");

            minciLable[0] = menuFivePeople.Find("center/text/textmingci");
            minciLable[1] = menuFivePeople.Find("rightBottom/text/textmingci");
            minciLable[2] = menuFivePeople.Find("rightTop/text/textmingci");
            minciLable[3] = menuFivePeople.Find("leftTop/text/textmingci");
            minciLable[4] = menuFivePeople.Find("leftBottom/text/textmingci");

            //初始化eventicons
            eventicon[0] = peopleCenter.Find("eventIcon");
            eventicon[1] = peoplerightBottom.Find("eventIcon");
            eventicon[2] = peoplerightTop.Find("eventIcon");
            eventicon[3] = peopleleftTop.Find("eventIcon");
            eventicon[4] = peopleleftBottom.Find("eventIcon");

            delaySend[0] = menuFivePeople.Find("center/delay");
            delaySend[1] = menuFivePeople.Find("rightBottom/delay");
            delaySend[2] = menuFivePeople.Find("rightTop/delay");
            delaySend[3] = menuFivePeople.Find("leftTop/delay");
            delaySend[4] = menuFivePeople.Find("leftBottom/delay");

            //清除在清除。桌子上未知的字符
            clearTextArray = new int[] { 0, 1, 2, 3, 4 };

            // Resets the step counter so playback starts at step 0 with the total taken from
            // GetTotalSteps.
            playBackProxy.totalStep = GetTotalSteps();
            playBackProxy.curStepIndex = 0;
            
            curGameId = "jzdfive";

            // Starts every seat, 0 through 4, with the Empty icon before any record data is
            // applied.
            for (i = 0; i < eventicon.Length; i++)
            {
                SetEventIconActive(new DalroRia.RALREVANDeskInfo(i, DalroRia.EventIcon.Empty));
            }
        }

        //初始化界面信息
        public override void InitTableInfo()
        {
            // The three-seat room info is hidden before the lookups, so it stays hidden even when
            // a lookup below returns early.
            menuTop.Find("roomInfo/3people").gameObject.SetActive(false);

            // Needs the record object, the part item and its part_video; if any is missing, the
            // method returns without filling or showing the five-seat label.
            ElteNo.CBase.FrdGameRecObj obj = ElteNo.CBase.FrdGameRecList.GetFrdGameRecObj(playBackProxy.iRecordID);
            if (obj == null)
            {
                return;
            }
            ElteNo.CBase.FrdGameRecPartItem item = ElteNo.CBase.FrdGameRecList.GetFrdGamePartItem(playBackProxy.video_code);
            if (item == null)
            {
                return;
            }
            ElteNo.CBase.FrdGamePartVideo partVideo = item.part_video;
            if (partVideo == null)
            {
                return;
            }
            UILabel label = menuTop.Find("roomInfo/5people/Label").GetComponent<UILabel>();
            // Builds "【game name】房号:room number" followed by the day string and the HH:mm time,
            // both parsed from part_video.game_time; a game_time that Convert.ToDateTime cannot
            // parse throws FormatException here.
            label.text = "【" + createRoomProxy.GetGameName(obj.gameid) + "】房号:" + obj.roomnum + " "
                + RALREVANDateConvert.ConvertDateToDayString(Convert.ToDateTime(partVideo.game_time))
                + Convert.ToDateTime(partVideo.game_time).ToString("HH:mm");

            //显示
            menuTop.Find("roomInfo/5people").gameObject.SetActive(true);
        }

        public override void InitUserInfo()
        {
            base.InitUserInfo();
        }

        /// <summary>
        /// Writes the special play-way names of the record into the centre seat's tip label; when
        /// there is no record, the label is left as it was.
        /// </summary>
        public override void InitSpeInfo()
        {
            string gameId = RALREVANConstant.GAMEID_JZDFIVE;
            ElteNo.CBase.FrdGameRecObj obj = ElteNo.CBase.FrdGameRecList.GetFrdGameRecObj(playBackProxy.iRecordID);
            if (obj != null)
            {
                List<int> havePlayWayList = obj.spePlayWaysItem;
                string str = string.Empty;
                // Each play-way value is turned into a string and looked up under the jzdfive game
                // id, then wrapped in brackets, so values {a, b} give "[name a][name b]"; an empty
                // list sets the label to an empty string.
                for (int i = 0; i < havePlayWayList.Count; i++)
                {
                    int playWayVal = havePlayWayList[i];
                    str += "["+createRoomProxy.GetPlayWayName(gameId, playWayVal.ToString())+"]";
                }
                peopleCenter.Find("speTips/Label").GetComponent<UILabel>().text = str;
            }
        }

        /// <summary>
        /// Reads the starting event seats, scores and friend card from game_init_data, then either
        /// clears all icons or sets them through SetEventIcons.
        /// </summary>
        public override void InitPlayerEvent()
        {
            ElteNo.CBase.FrdGameRecPartItem item = ElteNo.CBase.FrdGameRecList.GetFrdGamePartItem(playBackProxy.video_code);
            if (item == null)
            {
                return;
            }
            ElteNo.CBase.FrdGamePartVideo partVideo = item.part_video;
            if (partVideo == null)
            {
                return;
            }
            int[] gameInitData =  partVideo.game_init_data;
            //数组长度正确
            if (gameInitData != null && gameInitData.Length >= 20)
            {
                ifitstKingPosi = gameInitData[7];
                isecondKingPosi = gameInitData[8];
                inianLiuSite = gameInitData[9];
                iCallFriendSite = gameInitData[10];
                iCallSite = gameInitData[11];
                imingpaiSite = gameInitData[12];
                iLiangWangSite = gameInitData[13];
                iJiuWangSite = gameInitData[14];
                iChuaiSite = gameInitData[15];
                iFanChuaiSite = gameInitData[16];

                ibase_score = gameInitData[17];
                icallBase_score = gameInitData[18];
                iFriendCard = gameInitData[19];

                // Only friend-card values from 1 to 54 inclusive rebuild the hand cards; 0,
                // negatives and 55 or more skip InitHandCard.
                if (iFriendCard > 0 && iFriendCard < 55)
                {
                    InitHandCard();
                }

                //全部事件为-1
                bool allNegative = true;
                // Checks the ten event seats at indices 7 through 16; a single value other than -1
                // ends the scan. For example, if only index 11 holds 2, SetEventIcons runs and
                // shows Call at seat 2.
                for (int i = 7; i < 17; i++)
                {
                    if (gameInitData[i] != -1)
                    {
                        allNegative = false;
                        break;
                    }
                }
                if (allNegative)
                {
                    for (int i = 0; i < 5; i++)
                    {
                        SetEventIconActive(new DalroRia.RALREVANDeskInfo(i, DalroRia.EventIcon.Empty));
                    }
                }
                else
                {
                    SetEventIcons();
                }
            }
        }
        //设置ei icons
        private void SetEventIcons()
        {
            if (ifitstKingPosi < 0)
            {
                ClearEventIconByType(DalroRia.EventIcon.Dawang);
            }
            else
            {
                // Showing either king icon clears Liu first; the Liu block below then decides
                // whether Liu is shown.
                ClearEventIconByType(DalroRia.EventIcon.Liu);
                SetEventIconActive(new DalroRia.RALREVANDeskInfo(ifitstKingPosi, DalroRia.EventIcon.Dawang));
            }
            if (isecondKingPosi < 0)
            {
                ClearEventIconByType(DalroRia.EventIcon.Xiaowang);
            }
            else
            {
                ClearEventIconByType(DalroRia.EventIcon.Liu);
                SetEventIconActive(new DalroRia.RALREVANDeskInfo(isecondKingPosi, DalroRia.EventIcon.Xiaowang));
            }
            if (inianLiuSite < 0)
            {
                ClearEventIconByType(DalroRia.EventIcon.Liu);
            }
            else if (ifitstKingPosi == isecondKingPosi &&  ifitstKingPosi == inianLiuSite)
            {
                SetEventIconActive(new DalroRia.RALREVANDeskInfo(inianLiuSite, DalroRia.EventIcon.Liu));
            }
            else
            {
                ClearEventIconByType(DalroRia.EventIcon.Liu);
            }

            // iCallFriendSite is set from the record but shows no icon here; only
            // iCallSite drives the Call icon.
            if (iCallSite < 0)
            {
                ClearEventIconByType(DalroRia.EventIcon.Call);
            }
            else
            {
                SetEventIconActive(new DalroRia.RALREVANDeskInfo(iCallSite, DalroRia.EventIcon.Call));
            }
            if (imingpaiSite < 0)
            {
                ClearEventIconByType(DalroRia.EventIcon.Ming);
            }
            else
            {
                SetEventIconActive(new DalroRia.RALREVANDeskInfo(imingpaiSite, DalroRia.EventIcon.Ming));
            }
            if (iLiangWangSite < 0)
            {
                ClearEventIconByType(DalroRia.EventIcon.Liang);
            }
            else
            {
                SetEventIconActive(new DalroRia.RALREVANDeskInfo(iLiangWangSite, DalroRia.EventIcon.Liang));
            }
            if (iJiuWangSite < 0)
            {
                ClearEventIconByType(DalroRia.EventIcon.Jiu);
            }
            else
            {
                SetEventIconActive(new DalroRia.RALREVANDeskInfo(iJiuWangSite, DalroRia.EventIcon.Jiu));
            }
            if (iChuaiSite < 0)
            {
                ClearEventIconByType(DalroRia.EventIcon.Chuai);
            }
            else
            {
                SetEventIconActive(new DalroRia.RALREVANDeskInfo(iChuaiSite, DalroRia.EventIcon.Chuai));
            }
            if (iFanChuaiSite < 0)
            {
                ClearEventIconByType(DalroRia.EventIcon.FanChuai);
            }
            else
            {
                SetEventIconActive(new DalroRia.RALREVANDeskInfo(iFanChuaiSite, DalroRia.EventIcon.FanChuai));
            }
        }

        public override void InitHandCard()
        {
            base.InitHandCard();
        }

        public override void UpdateHandCard(int step)
        {
            base.UpdateHandCard(step);
        }

        public override void UpdateSendCard(int step)
        {
            base.UpdateSendCard(step);
        }

        public override void ShowUserTurnlabel(DalroRia.TextInfo info, Transform[] par, bool isCurSite)
        {
            base.ShowUserTurnlabel(info, par, isCurSite);
        }

        public override void ShowEndMingCi(int step)
        {
            base.ShowEndMingCi(step);
        }

        public override void SetEventIconActive(DalroRia.RALREVANDeskInfo dinfo)
        {
            base.SetEventIconActive(dinfo);
        }

        /// <summary>
        /// Applies the king and call-friend seats recorded at one step, then refreshes the hand
        /// cards, sent cards and icons for that step.
        /// </summary>
        public override void UpdatePlayerEvent(int step)
        {
            ElteNo.CBase.FrdGameRecPartItem item = ElteNo.CBase.FrdGameRecList.GetFrdGamePartItem(playBackProxy.video_code);
            if (item == null)
            {
                return;
            }
            ElteNo.CBase.FrdGamePartVideo partVideo = item.part_video;
            if (partVideo == null)
            {
                return;
            }
            List<ElteNo.CBase.FrdGamePartVideoStep> steplist = partVideo.step_list;
            if (steplist == null || steplist.Count <= 0)
            {
                return;
            }
            // A step inside the list is applied. A negative step rebuilds the state from the init
            // data, and a step at or past the end changes nothing.
            if (step >= 0 && step < steplist.Count)
            {
                ElteNo.CBase.FrdGamePartVideoStep playerBackStep = steplist[step];
                if (playerBackStep != null)
                {
                    int[] kingPos =  playerBackStep.wang_show_site;
                    // Only a wang_show_site holding at least three entries is handled, since three
                    // entries are read from it.
                    if (kingPos != null && kingPos.Length >= 3)
                    {
                        // The other event fields keep the values set earlier, from InitPlayerEvent
                        // or an earlier step, so SetEventIcons shows them unchanged.
                        ifitstKingPosi = kingPos[0];
                        isecondKingPosi = kingPos[1];
                        iCallFriendSite = kingPos[2];
                        // The fields are written before these calls so that SetEventIcons shows
                        // this step's king seats.
                        UpdateHandCard(step);
                        UpdateSendCard(step);
                        SetEventIcons();
                    }
                }
            }
                //小于第一个步骤  1
            else if (step < 0)
            {
                // Before the first step the view falls back to the starting state read from
                // game_init_data.
                InitPlayerEvent();
            }
            //else大于list大小事件全完成

        }
    }
}
