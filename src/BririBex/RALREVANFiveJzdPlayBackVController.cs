using System;
using System.Collections.Generic;
using UnityEngine;

namespace BririBex
{
    public class RALREVANFiveJzdPlayBackVController : RALREVANPokerPlayeBackVController
    {
        //构造函数
        public RALREVANFiveJzdPlayBackVController(SSWYUIAsset asset)
            : base(asset)
        {
            // Each array holds one entry per seat, filled in Prog_InitView in seat order: 0
            // center, 1 right bottom, 2 right top, 3 left top, 4 left bottom. Every seat loop in
            // this class relies on that order and on the length of 5.
            userInfoVriSuf = new Transform[5];
            handCardParentVriSuf = new Transform[5];
            sendCardParentVriSuf = new Transform[5];
            usertalkLabelVriSuf = new Transform[5];
            minciLableVriSuf = new Transform[5];
            eventiconVriSuf = new Transform[5];
            delaySendVriSuf = new Transform[5];
        }
        //本地化数据，只有初始化一次就行
        //根据实际情况设置view
        protected override void Prog_InitView()
        {
            int i = 0;
            base.Prog_InitView();

            // The five-player layouts are switched on and the three-player menu and played-card
            // layouts are hidden, so only the five-seat nodes found below are visible.
            peoplerightBottomVriSuf.gameObject.SetActive(true);
            peopleleftBottomVriSuf.gameObject.SetActive(true);
            handpokerFivePeopleVriSuf.gameObject.SetActive(true);
            menuFivePeopleVriSuf.gameObject.SetActive(true);
            sendPokerFivePeopleVriSuf.gameObject.SetActive(true);
            menuThreePeopleVriSuf.gameObject.SetActive(false);
            sendPokerThreePeopleVriSuf.gameObject.SetActive(false);

            userInfoVriSuf[0] = peopleCenterVriSuf.Find("userinfo");
            userInfoVriSuf[1] = peoplerightBottomVriSuf.Find("userinfo");
            userInfoVriSuf[2] = peoplerightTopVriSuf.Find("userinfo");
            userInfoVriSuf[3] = peopleleftTopVriSuf.Find("userinfo");
            userInfoVriSuf[4] = peopleleftBottomVriSuf.Find("userinfo");

            //初始化handcard data
            handCardParentVriSuf[0] = handpokerFivePeopleVriSuf.Find("center/handpoker");
            handCardParentVriSuf[1] = handpokerFivePeopleVriSuf.Find("rightbottom/handpoker");
            handCardParentVriSuf[2] = handpokerFivePeopleVriSuf.Find("righttop/handpoker");
            handCardParentVriSuf[3] = handpokerFivePeopleVriSuf.Find("lefttop/handpoker");
            handCardParentVriSuf[4] = handpokerFivePeopleVriSuf.Find("leftbottom/handpoker");

            //发牌
            sendCardParentVriSuf[0] = sendPokerFivePeopleVriSuf.Find("center/card/gird");
            sendCardParentVriSuf[1] = sendPokerFivePeopleVriSuf.Find("rightBottom/card/gird");
            sendCardParentVriSuf[2] = sendPokerFivePeopleVriSuf.Find("rightTop/card/gird");
            sendCardParentVriSuf[3] = sendPokerFivePeopleVriSuf.Find("leftTop/card/gird");
            sendCardParentVriSuf[4] = sendPokerFivePeopleVriSuf.Find("leftBottom/card/gird");

            //初始化usertalk 跟 mingci
            usertalkLabelVriSuf[0] = menuFivePeopleVriSuf.Find("center/text/textlist");
            usertalkLabelVriSuf[1] = menuFivePeopleVriSuf.Find("rightBottom/text/textlist");
            usertalkLabelVriSuf[2] = menuFivePeopleVriSuf.Find("rightTop/text/textlist");
            usertalkLabelVriSuf[3] = menuFivePeopleVriSuf.Find("leftTop/text/textlist");
            usertalkLabelVriSuf[4] = menuFivePeopleVriSuf.Find("leftBottom/text/textlist");

            minciLableVriSuf[0] = menuFivePeopleVriSuf.Find("center/text/textmingci");
            minciLableVriSuf[1] = menuFivePeopleVriSuf.Find("rightBottom/text/textmingci");
            minciLableVriSuf[2] = menuFivePeopleVriSuf.Find("rightTop/text/textmingci");
            minciLableVriSuf[3] = menuFivePeopleVriSuf.Find("leftTop/text/textmingci");
            minciLableVriSuf[4] = menuFivePeopleVriSuf.Find("leftBottom/text/textmingci");

            //初始化eventicons
            eventiconVriSuf[0] = peopleCenterVriSuf.Find("eventIcon");
            eventiconVriSuf[1] = peoplerightBottomVriSuf.Find("eventIcon");
            eventiconVriSuf[2] = peoplerightTopVriSuf.Find("eventIcon");
            eventiconVriSuf[3] = peopleleftTopVriSuf.Find("eventIcon");
            eventiconVriSuf[4] = peopleleftBottomVriSuf.Find("eventIcon");

            delaySendVriSuf[0] = menuFivePeopleVriSuf.Find("center/delay");
            delaySendVriSuf[1] = menuFivePeopleVriSuf.Find("rightBottom/delay");
            delaySendVriSuf[2] = menuFivePeopleVriSuf.Find("rightTop/delay");
            delaySendVriSuf[3] = menuFivePeopleVriSuf.Find("leftTop/delay");
            delaySendVriSuf[4] = menuFivePeopleVriSuf.Find("leftBottom/delay");

            //清除在清除。桌子上未知的字符
            clearTextArrayVriSuf = new int[] { 0, 1, 2, 3, 4 };

            // The step counter is reset here, so each time the view is built, replay starts from
            // step 0.
            playBackProxyVriSuf.totalStep = GetTotalSteps();
            playBackProxyVriSuf.curStepIndex = 0;
            
            curGameIdVriSuf = "jzdfive";

            // Every seat starts with an empty icon before any record data is applied.
            for (i = 0; i < eventiconVriSuf.Length; i++)
            {
                SetEventIconActive(new DalroRia.RALREVANDeskInfo(i, DalroRia.EventIcon.Empty));
            }
        }

        //初始化界面信息
        public override void InitTableInfo()
        {
            // The three-player room label is hidden before any record check, so it stays hidden
            // even when the record, part item or video is missing and the method returns early.
            menuTopVriSuf.Find("roomInfo/3people").gameObject.SetActive(false);

            ElteNo.CBase.FrdGameRecObj obj = ElteNo.CBase.FrdGameRecList.GetFrdGameRecObj(playBackProxyVriSuf.iRecordID);
            // Each missing piece (record, part item, part video) ends the method before the label
            // is written, leaving the five-player room info hidden.
            if (obj == null)
            {
                return;
            }
            ElteNo.CBase.FrdGameRecPartItem item = ElteNo.CBase.FrdGameRecList.GetFrdGamePartItem(playBackProxyVriSuf.video_code);
            if (item == null)
            {
                return;
            }
            ElteNo.CBase.FrdGamePartVideo partVideo = item.part_video;
            if (partVideo == null)
            {
                return;
            }
            UILabel label = menuTopVriSuf.Find("roomInfo/5people/Label").GetComponent<UILabel>();
            // game_time is parsed twice, once for the day text and once for the HH:mm suffix; a
            // value Convert.ToDateTime cannot read throws here.
            label.text = "【" + createRoomProxy.GetGameName(obj.gameid) + "】房号:" + obj.roomnum + " "
                + RALREVANDateConvert.ConvertDateToDayString(Convert.ToDateTime(partVideo.game_time))
                + Convert.ToDateTime(partVideo.game_time).ToString("HH:mm");

            //显示
            menuTopVriSuf.Find("roomInfo/5people").gameObject.SetActive(true);
        }

        public override void InitUserInfo()
        {
            base.InitUserInfo();
        }

        public override void InitSpeInfo()
        {
            // Playway names are always looked up under the five-player game id, whatever gameid
            // the record holds.
            string gameId = RALREVANConstant.GAMEID_JZDFIVE;
            ElteNo.CBase.FrdGameRecObj obj = ElteNo.CBase.FrdGameRecList.GetFrdGameRecObj(playBackProxyVriSuf.iRecordID);
            if (obj != null)
            {
                List<int> havePlayWayList = obj.spePlayWaysItem;
                string str = string.Empty;
                // Each special rule is shown in square brackets with no separator; an empty list
                // leaves the label with empty text.
                for (int i = 0; i < havePlayWayList.Count; i++)
                {
                    int playWayVal = havePlayWayList[i];
                    str += "["+createRoomProxy.GetPlayWayName(gameId, playWayVal.ToString())+"]";
                }
                peopleCenterVriSuf.Find("speTips/Label").GetComponent<UILabel>().text = str;
            }
        }

        public override void InitPlayerEvent()
        {
            ElteNo.CBase.FrdGameRecPartItem item = ElteNo.CBase.FrdGameRecList.GetFrdGamePartItem(playBackProxyVriSuf.video_code);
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
                ifitstKingPosiVriSuf = gameInitData[7];
                isecondKingPosiVriSuf = gameInitData[8];
                inianLiuSiteVriSuf = gameInitData[9];
                iCallFriendSiteVriSuf = gameInitData[10];
                iCallSiteVriSuf = gameInitData[11];
                imingpaiSiteVriSuf = gameInitData[12];
                iLiangWangSiteVriSuf = gameInitData[13];
                iJiuWangSiteVriSuf = gameInitData[14];
                iChuaiSiteVriSuf = gameInitData[15];
                iFanChuaiSiteVriSuf = gameInitData[16];

                ibase_scoreVriSuf = gameInitData[17];
                icallBase_scoreVriSuf = gameInitData[18];
                iFriendCardVriSuf = gameInitData[19];

                // Only friend-card values from 1 to 54 rebuild the starting hands here; 0,
                // negatives and 55 or more leave the hand display untouched.
                if (iFriendCardVriSuf > 0 && iFriendCardVriSuf < 55)
                {
                    InitHandCard();
                }

                //全部事件为-1
                bool allNegative = true;
                // Indexes 7..16 are the ten event seats read above; 17..19 are scores and the
                // friend card and are left out of this check.
                for (int i = 7; i < 17; i++)
                {
                    if (gameInitData[i] != -1)
                    {
                        allNegative = false;
                        break;
                    }
                }
                // When every event seat is -1, all five seat icons are reset to empty instead of
                // running the per-icon rules in SetEventIcons.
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
            // A negative seat means the event did not happen, so its icon is removed; otherwise a
            // Liu icon is cleared first and the event icon is placed on that seat.
            if (ifitstKingPosiVriSuf < 0)
            {
                ClearEventIconByType(DalroRia.EventIcon.Dawang);
            }
            else
            {
                ClearEventIconByType(DalroRia.EventIcon.Liu);
                SetEventIconActive(new DalroRia.RALREVANDeskInfo(ifitstKingPosiVriSuf, DalroRia.EventIcon.Dawang));
            }
            if (isecondKingPosiVriSuf < 0)
            {
                ClearEventIconByType(DalroRia.EventIcon.Xiaowang);
            }
            else
            {
                ClearEventIconByType(DalroRia.EventIcon.Liu);
                SetEventIconActive(new DalroRia.RALREVANDeskInfo(isecondKingPosiVriSuf, DalroRia.EventIcon.Xiaowang));
            }
            if (inianLiuSiteVriSuf < 0)
            {
                ClearEventIconByType(DalroRia.EventIcon.Liu);
            }
            else if (ifitstKingPosiVriSuf == isecondKingPosiVriSuf &&  ifitstKingPosiVriSuf == inianLiuSiteVriSuf)
            {
                SetEventIconActive(new DalroRia.RALREVANDeskInfo(inianLiuSiteVriSuf, DalroRia.EventIcon.Liu));
            }
            else
            {
                ClearEventIconByType(DalroRia.EventIcon.Liu);
            }

            // iCallFriendSiteVriSuf is set from the record but shows no icon here; only
            // iCallSiteVriSuf drives the Call icon.
            if (iCallSiteVriSuf < 0)
            {
                ClearEventIconByType(DalroRia.EventIcon.Call);
            }
            else
            {
                SetEventIconActive(new DalroRia.RALREVANDeskInfo(iCallSiteVriSuf, DalroRia.EventIcon.Call));
            }
            if (imingpaiSiteVriSuf < 0)
            {
                ClearEventIconByType(DalroRia.EventIcon.Ming);
            }
            else
            {
                SetEventIconActive(new DalroRia.RALREVANDeskInfo(imingpaiSiteVriSuf, DalroRia.EventIcon.Ming));
            }
            if (iLiangWangSiteVriSuf < 0)
            {
                ClearEventIconByType(DalroRia.EventIcon.Liang);
            }
            else
            {
                SetEventIconActive(new DalroRia.RALREVANDeskInfo(iLiangWangSiteVriSuf, DalroRia.EventIcon.Liang));
            }
            if (iJiuWangSiteVriSuf < 0)
            {
                ClearEventIconByType(DalroRia.EventIcon.Jiu);
            }
            else
            {
                SetEventIconActive(new DalroRia.RALREVANDeskInfo(iJiuWangSiteVriSuf, DalroRia.EventIcon.Jiu));
            }
            if (iChuaiSiteVriSuf < 0)
            {
                ClearEventIconByType(DalroRia.EventIcon.Chuai);
            }
            else
            {
                SetEventIconActive(new DalroRia.RALREVANDeskInfo(iChuaiSiteVriSuf, DalroRia.EventIcon.Chuai));
            }
            if (iFanChuaiSiteVriSuf < 0)
            {
                ClearEventIconByType(DalroRia.EventIcon.FanChuai);
            }
            else
            {
                SetEventIconActive(new DalroRia.RALREVANDeskInfo(iFanChuaiSiteVriSuf, DalroRia.EventIcon.FanChuai));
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

        public override void UpdatePlayerEvent(int step)
        {
            ElteNo.CBase.FrdGameRecPartItem item = ElteNo.CBase.FrdGameRecList.GetFrdGamePartItem(playBackProxyVriSuf.video_code);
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
            // Steps at or beyond the list size do nothing, so the icons keep the state of the last
            // step that was applied.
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
                        ifitstKingPosiVriSuf = kingPos[0];
                        isecondKingPosiVriSuf = kingPos[1];
                        iCallFriendSiteVriSuf = kingPos[2];
                        // Hands and played cards are only refreshed for steps that carry a
                        // wang_show_site, so steps without it leave the previous step's cards on
                        // screen.
                        UpdateHandCard(step);
                        UpdateSendCard(step);
                        SetEventIcons();
                    }
                }
            }
                //小于第一个步骤  1
            else if (step < 0)
            {
                InitPlayerEvent();
            }
            //else大于list大小事件全完成

        }
    }
}
