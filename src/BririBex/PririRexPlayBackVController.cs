using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using DalroRia;
using PureMVC.Patterns;
using ElteNo.CBase;
namespace BririBex
{
    // 3人卡包游戏界面V
    public class PririRexPlayBackVController : RALREVANPokerPlayeBackVController
    { 
        /// <summary>
        /// Every per-seat array has length 3 and is indexed by seat, with 0 the center, 1 the right
        /// top and 2 the left top. Prog_InitView fills them in that order.
        /// </summary>
        public PririRexPlayBackVController(SSWYUIAsset asset)
        : base(asset)
        {
            userInfoVriSuf = new Transform[3];
            handCardParentVriSuf = new Transform[3];
            sendCardParentVriSuf = new Transform[3];
            usertalkLabelVriSuf = new Transform[3];
            minciLableVriSuf = new Transform[3];
            dizhuIconVriSuf = new Transform[3];
            eventiconVriSuf = new Transform[3];
            delaySendVriSuf = new Transform[3];
        }

        /// <summary>
        /// This hides the five-player and bottom-seat layouts and shows only the three-player ones.
        /// It then binds each seat's widgets by child path, so a renamed child in the UI asset
        /// leaves that slot null.
        /// </summary>
        protected override void Prog_InitView()
        {
            base.Prog_InitView(); 
            peoplerightBottomVriSuf.gameObject.SetActive(false);
            peopleleftBottomVriSuf.gameObject.SetActive(false);
            handpokerFivePeopleVriSuf.gameObject.SetActive(false);
            menuFivePeopleVriSuf.gameObject.SetActive(false);
            sendPokerFivePeopleVriSuf.gameObject.SetActive(false);
            menuThreePeopleVriSuf.gameObject.SetActive(true);
            sendPokerThreePeopleVriSuf.gameObject.SetActive(true); 
            handpokerThreePeopleVriSuf.gameObject.SetActive(true);

            userInfoVriSuf[0] = peopleCenterVriSuf.Find("userinfo");
            userInfoVriSuf[1] = peoplerightTopVriSuf.Find("userinfo");
            userInfoVriSuf[2] = peopleleftTopVriSuf.Find("userinfo");

            handCardParentVriSuf[0] = handpokerThreePeopleVriSuf.Find("center/handpoker");
            handCardParentVriSuf[1] = handpokerThreePeopleVriSuf.Find("righttop/handpoker");
            handCardParentVriSuf[2] = handpokerThreePeopleVriSuf.Find("lefttop/handpoker");

            sendCardParentVriSuf[0] = sendPokerThreePeopleVriSuf.Find("center/card/gird");
            sendCardParentVriSuf[1] = sendPokerThreePeopleVriSuf.Find("rightTop/card/gird");
            sendCardParentVriSuf[2] = sendPokerThreePeopleVriSuf.Find("leftTop/card/gird");

            usertalkLabelVriSuf[0] = menuThreePeopleVriSuf.Find("center/text/textlist");
            usertalkLabelVriSuf[1] = menuThreePeopleVriSuf.Find("rightTop/text/textlist");
            usertalkLabelVriSuf[2] = menuThreePeopleVriSuf.Find("leftTop/text/textlist");

            minciLableVriSuf[0] = menuThreePeopleVriSuf.Find("center/text/textmingci");
            minciLableVriSuf[1] = menuThreePeopleVriSuf.Find("rightTop/text/textmingci");
            minciLableVriSuf[2] = menuThreePeopleVriSuf.Find("leftTop/text/textmingci");

            dizhuIconVriSuf[0] = peopleCenterVriSuf.Find("dizhupan/dizhu");
            dizhuIconVriSuf[1] = peoplerightTopVriSuf.Find("dizhupan/dizhu");
            dizhuIconVriSuf[2] = peopleleftTopVriSuf.Find("dizhupan/dizhu");

            eventiconVriSuf[0] = peopleCenterVriSuf.Find("eventIcon");
            eventiconVriSuf[1] = peoplerightTopVriSuf.Find("eventIcon");
            eventiconVriSuf[2] = peopleleftTopVriSuf.Find("eventIcon");

            delaySendVriSuf[0] = menuThreePeopleVriSuf.Find("center/delay");
            delaySendVriSuf[1] = menuThreePeopleVriSuf.Find("rightTop/delay");
            delaySendVriSuf[2] = menuThreePeopleVriSuf.Find("leftTop/delay");

            // These are the seat indexes whose talk text is cleared, one for each of the three
            // seats.
            clearTextArrayVriSuf = new int[3] { 0, 1, 2 };

            // The side hand piles are pushed slightly inward, left top by +0.02 and right top by
            // -0.02 of the anchor's relative width.
            handpokerThreePeopleVriSuf.Find("lefttop").GetComponent<UIAnchor>().relativeOffset = new Vector2(0.02f, 0);

            handpokerThreePeopleVriSuf.Find("righttop").GetComponent<UIAnchor>().relativeOffset = new Vector2(-0.02f, 0);

            // The step count is set here and the cursor reset to 0, so a reopened replay never
            // starts at a step left over from the last one.
            playBackProxyVriSuf.totalStep = GetTotalSteps();
            playBackProxyVriSuf.curStepIndex = 0;

            curGameIdVriSuf = "jzd";
            // Every seat starts with an empty event icon. This way no Chuai or FanChuai mark
            // lingers from an earlier replay before InitPlayerEvent sets them.
            for (int i = 0; i < eventiconVriSuf.Length; i++)
                SetEventIconActive(new RALREVANDeskInfo(i, EventIcon.Empty));
        }

        /// <summary>
        /// This fills the room header and the base-score and multiplier line from the record and
        /// its video. If the record, part or video is missing, the labels keep their old text.
        /// </summary>
        public override void InitTableInfo()
        {
            FrdGameRecObj obj = FrdGameRecList.GetFrdGameRecObj(playBackProxyVriSuf.iRecordID);
            if (obj != null)
            {
                FrdGameRecPartItem part = FrdGameRecList.GetFrdGamePartItem(playBackProxyVriSuf.video_code);
                if (part != null)
                {
                    FrdGamePartVideo partVideo = part.part_video;

                    if (partVideo != null)
                    {
                        menuTopVriSuf.Find("roomInfo/3people/roominfo").GetComponent<UILabel>().text = "【" + createRoomProxy.GetGameName(obj.gameid) +
                            "】房号:" + obj.roomnum + " " + RALREVANDateConvert.ConvertDateToDayString(Convert.ToDateTime(partVideo.game_time)) + Convert.ToDateTime(partVideo.game_time).ToString("HH:mm");

                        List<FrdGamePartVideoStep> stepList = partVideo.step_list;
                        if (stepList != null)
                        {
                            // This reads element 0 only when the list has one, so an empty step
                            // list keeps the previous multiplier. UpdateTableInfo checks Count
                            // before it indexes.
                            FrdGamePartVideoStep step = stepList.Count > 0 ? stepList[0] : null;
                            if (step != null)
                                ibase_beishuVriSuf = step.cur_beishu;

                            // The init data needs at least 8 entries before index 5 (base score)
                            // and index 6 (call base score) are read. With fewer entries, the
                            // previous values stay.
                            if (partVideo.game_init_data != null && partVideo.game_init_data.Length >= 8)
                            {
                                ibase_scoreVriSuf = partVideo.game_init_data[5];
                                icallBase_scoreVriSuf = partVideo.game_init_data[6];
                            }
                            // The shown base score is the product of the two, for example 2 × 3 =
                            // 6, formatted by GetPlayBackFloatString. The multiplier is the
                            // current step's cur_beishu.
                            menuTopVriSuf.Find("roomInfo/3people/difen").GetComponent<UILabel>().text = "底分:" + SSWYUnitConvert.GetPlayBackFloatString(ibase_scoreVriSuf * icallBase_scoreVriSuf) + "   倍数:" + ibase_beishuVriSuf;
                            menuTopVriSuf.Find("roomInfo/3people").gameObject.SetActive(true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This refreshes the multiplier for the given step. A step below 0 means the cursor is
        /// back before the first step, so the event icons and header are rebuilt from the start
        /// state. A step at or past Count changes nothing.
        /// </summary>
        public override void UpdateTableInfo(int step)
        {
            FrdGameRecPartItem part = FrdGameRecList.GetFrdGamePartItem(playBackProxyVriSuf.video_code);
            if (part != null)
            {
                FrdGamePartVideo partVideo = part.part_video;
                if (partVideo != null)
                {
                    if (partVideo.step_list != null && partVideo.step_list.Count > 0)
                    {
                        if (step >= 0 && step < partVideo.step_list.Count)
                        {
                            FrdGamePartVideoStep stepData = partVideo.step_list[step];
                            if (stepData != null)
                                ibase_beishuVriSuf = stepData.cur_beishu;

                            if (partVideo.game_init_data != null && partVideo.game_init_data.Length >= 8)
                            {
                                ibase_scoreVriSuf = partVideo.game_init_data[5];
                                icallBase_scoreVriSuf = partVideo.game_init_data[6];
                            }

                            menuTopVriSuf.Find("roomInfo/3people/difen").GetComponent<UILabel>().text = "底分:" + SSWYUnitConvert.GetPlayBackFloatString(ibase_scoreVriSuf * icallBase_scoreVriSuf) + "   倍数:" + ibase_beishuVriSuf;
                            menuTopVriSuf.Find("roomInfo/3people").gameObject.SetActive(true);
                        }
                        else if (step < 0)
                        {
                            // Player events are restored before the table info, which matches the
                            // order the SHOW handler uses.
                            InitPlayerEvent();
                            InitTableInfo();
                        }
                    }
                }
            } 
        }

        public override void InitUserInfo()
        {
            base.InitUserInfo();
        }

        /// <summary>
        /// Each special rule id of the record becomes "[name]", and these are joined with no
        /// separator. No rules gives an empty label.
        /// </summary>
        public override void InitSpeInfo()
        {
            FrdGameRecObj obj = FrdGameRecList.GetFrdGameRecObj(playBackProxyVriSuf.iRecordID);
            if (obj != null)
            {

                List<int> speitems = obj.spePlayWaysItem;
                string info = string.Empty;
                for (int i = 0; i < speitems.Count; i++)
                {
                    int id = speitems[i];
                    info += "[" + createRoomProxy.GetPlayWayName(RALREVANConstant.GAMEID_JZD, id.ToString()) + "]";
                }
                peopleCenterVriSuf.Find("speTips/Label").GetComponent<UILabel>().text = info;
            }
        }

        public override void InitPlayerEvent()
        {
            FrdGameRecPartItem part = FrdGameRecList.GetFrdGamePartItem(playBackProxyVriSuf.video_code);
            if (part != null)
            {
                FrdGamePartVideo partVideo = part.part_video;
                if (partVideo != null)
                {
                    if (partVideo.game_init_data != null && partVideo.game_init_data.Length >= 8)
                    {
                        // Entry 0 is the seat that gets the dizhu icon. Only the seat whose index
                        // equals it is shown, so a value outside 0–2 hides all three.
                        ifitstKingPosiVriSuf = partVideo.game_init_data[0];

                        ibase_scoreVriSuf = partVideo.game_init_data[5];
                        icallBase_scoreVriSuf = partVideo.game_init_data[6];

                        // Entries 2 to 4 hold one event per seat, and j maps them to seats 0 to 2.
                        // If several seats share an event, the last one wins.
                        int j = 0;
                        for (int i = 2; i < 5; i++)
                        {
                            if (partVideo.game_init_data[i] == (int)EventIcon.Chuai)
                                iChuaiSiteVriSuf = j;
                            if (partVideo.game_init_data[i] == (int)EventIcon.FanChuai)
                                iFanChuaiSiteVriSuf = j;
                            j++;
                        }

                        for (int i = 0; i < dizhuIconVriSuf.Length; i++)
                        {
                            dizhuIconVriSuf[i].gameObject.SetActive(i == ifitstKingPosiVriSuf);
                        }

                        // FanChuai is set before Chuai. If both fields point at the same seat,
                        // that seat ends up showing Chuai.
                        SetEventIconActive(new RALREVANDeskInfo(iFanChuaiSiteVriSuf, EventIcon.FanChuai));
                        SetEventIconActive(new RALREVANDeskInfo(iChuaiSiteVriSuf, EventIcon.Chuai));
                    }
                }
            }
        }

        public override void InitHandCard()
        {
            base.InitHandCard();
        }

        //更新手牌数据，传入当前步骤数
        public override void UpdateHandCard(int step)
        {
            base.UpdateHandCard(step); 
        }

        //更新发牌数据，传入当前步骤数
        public override void UpdateSendCard(int step)
        {
            base.UpdateSendCard(step);
        }

        //更新玩家文本消息
        public override void ShowUserTurnlabel(TextInfo info, Transform[] par, bool isCurSite)
        {
            base.ShowUserTurnlabel(info, par, isCurSite);
        }

        public override void ShowEndMingCi(int step)
        {
            base.ShowEndMingCi(step);
        }

        /// <summary>
        /// This is deliberately empty: the event icons only come from the initial data, in
        /// InitPlayerEvent.
        /// </summary>
        public override void UpdatePlayerEvent(int step)
        {
        }
    }
}
