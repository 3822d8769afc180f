/*
 * Drives the three-seat playback screen for one game type: it fills per-seat Transform arrays,
 * reads the recorded hand from FrdGameRecList by the proxy's record id and video code, and writes
 * the room, score and multiplier labels, the lord marker and the event icons. Prog_InitView must
 * run before the Init and Update methods, because they index the seat arrays it fills. The
 * mediator's SHOW handler calls InitUserInfo, InitSpeInfo, InitPlayerEvent, InitTableInfo and
 * InitHandCard in that order. UpdateTableInfo then takes a step index, and a negative step replays
 * InitPlayerEvent and InitTableInfo to reset the table. Most per-step card work is handed to the
 * base class.
 */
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
        /// Each seat array gets three slots, one per player: index 0 is the center seat, 1 the
        /// right-top and 2 the left-top, as Prog_InitView fills them.
        /// </summary>
        public PririRexPlayBackVController(SSWYUIAsset asset)
        : base(asset)
        {
            userInfo = new Transform[3];
            handCardParent = new Transform[3];
            sendCardParent = new Transform[3];
            usertalkLabel = new Transform[3];
            minciLable = new Transform[3];
            dizhuIcon = new Transform[3];
            eventicon = new Transform[3];
            delaySend = new Transform[3];
        }

        protected override void Prog_InitView()
        {
            // After the base setup, the layout switches to three seats by hiding the bottom seats
            // and the five-player nodes and showing the three-player ones.
            base.Prog_InitView(); 
            peoplerightBottom.gameObject.SetActive(false);
            peopleleftBottom.gameObject.SetActive(false);
            handpokerFivePeople.gameObject.SetActive(false);
            menuFivePeople.gameObject.SetActive(false);
            sendPokerFivePeople.gameObject.SetActive(false);
            menuThreePeople.gameObject.SetActive(true);
            sendPokerThreePeople.gameObject.SetActive(true); 
            handpokerThreePeople.gameObject.SetActive(true);

            // Every lookup below uses the same seat order (center, right-top, left-top), so one
            // index means the same player across all eight arrays; a child that Find cannot locate
            // leaves null in its slot.
            userInfo[0] = peopleCenter.Find("userinfo");
            userInfo[1] = peoplerightTop.Find("userinfo");
            userInfo[2] = peopleleftTop.Find("userinfo");

            handCardParent[0] = handpokerThreePeople.Find("center/handpoker");
            handCardParent[1] = handpokerThreePeople.Find("righttop/handpoker");
            handCardParent[2] = handpokerThreePeople.Find("lefttop/handpoker");

            sendCardParent[0] = sendPokerThreePeople.Find("center/card/gird");
            sendCardParent[1] = sendPokerThreePeople.Find("rightTop/card/gird");
            sendCardParent[2] = sendPokerThreePeople.Find("leftTop/card/gird");

            usertalkLabel[0] = menuThreePeople.Find("center/text/textlist");
            usertalkLabel[1] = menuThreePeople.Find("rightTop/text/textlist");
            usertalkLabel[2] = menuThreePeople.Find("leftTop/text/textlist");

            minciLable[0] = menuThreePeople.Find("center/text/textmingci");
            minciLable[1] = menuThreePeople.Find("rightTop/text/textmingci");
            minciLable[2] = menuThreePeople.Find("leftTop/text/textmingci");

            dizhuIcon[0] = peopleCenter.Find("dizhupan/dizhu");
            dizhuIcon[1] = peoplerightTop.Find("dizhupan/dizhu");
            dizhuIcon[2] = peopleleftTop.Find("dizhupan/dizhu");

            eventicon[0] = peopleCenter.Find("eventIcon");
            eventicon[1] = peoplerightTop.Find("eventIcon");
            eventicon[2] = peopleleftTop.Find("eventIcon");

            delaySend[0] = menuThreePeople.Find("center/delay");
            delaySend[1] = menuThreePeople.Find("rightTop/delay");
            delaySend[2] = menuThreePeople.Find("leftTop/delay");

            clearTextArray = new int[3] { 0, 1, 2 };

            // Offsets the left-top hand area by +0.02 and the right-top one by -0.02 in UIAnchor
            // relative units, which pulls both toward the center.
            handpokerThreePeople.Find("lefttop").GetComponent<UIAnchor>().relativeOffset = new Vector2(0.02f, 0);

            handpokerThreePeople.Find("righttop").GetComponent<UIAnchor>().relativeOffset = new Vector2(-0.02f, 0);

            // The step count comes from GetTotalSteps and the cursor restarts at 0, so each
            // playback opened here begins at its first step.
            playBackProxy.totalStep = GetTotalSteps();
            playBackProxy.curStepIndex = 0;

            curGameId = "jzd";
            // Blanks the event icon of every seat with EventIcon.Empty before InitPlayerEvent sets
            // any real ones.
            for (int i = 0; i < eventicon.Length; i++)
                SetEventIconActive(new RALREVANDeskInfo(i, EventIcon.Empty));
        }

        public override void InitTableInfo()
        {
            // Nothing is written unless the record, the part for the video code and its video all
            // exist; a missing level at any point leaves the labels as they were.
            FrdGameRecObj obj = FrdGameRecList.GetFrdGameRecObj(playBackProxy.iRecordID);
            if (obj != null)
            {
                FrdGameRecPartItem part = FrdGameRecList.GetFrdGamePartItem(playBackProxy.video_code);
                if (part != null)
                {
                    FrdGamePartVideo partVideo = part.part_video;

                    if (partVideo != null)
                    {
                        // The room line is the game name in 【】, the room number, then the day
                        // string and the HH:mm time, both parsed from game_time;
                        // Convert.ToDateTime throws if that text cannot be parsed.
                        menuTop.Find("roomInfo/3people/roominfo").GetComponent<UILabel>().text = "【" + createRoomProxy.GetGameName(obj.gameid) +
                            "】房号:" + obj.roomnum + " " + RALREVANDateConvert.ConvertDateToDayString(Convert.ToDateTime(partVideo.game_time)) + Convert.ToDateTime(partVideo.game_time).ToString("HH:mm");

                        List<FrdGamePartVideoStep> stepList = partVideo.step_list;
                        if (stepList != null)
                        {
                            // This reads element 0 only when the list has one, so an empty step
                            // list keeps the previous multiplier. UpdateTableInfo checks Count
                            // before it indexes.
                            FrdGamePartVideoStep step = stepList.Count > 0 ? stepList[0] : null;
                            if (step != null)
                                ibase_beishu = step.cur_beishu;

                            // With fewer than 8 entries, the scores from an earlier call stay in
                            // use.
                            if (partVideo.game_init_data != null && partVideo.game_init_data.Length >= 8)
                            {
                                ibase_score = partVideo.game_init_data[5];
                                icallBase_score = partVideo.game_init_data[6];
                            }
                            // Shows the product of the two scores followed by the current
                            // multiplier; for example, scores 2 and 3 pass 6 to
                            // GetPlayBackFloatString.
                            menuTop.Find("roomInfo/3people/difen").GetComponent<UILabel>().text = "底分:" + SSWYUnitConvert.GetPlayBackFloatString(ibase_score * icallBase_score) + "   倍数:" + ibase_beishu;
                            menuTop.Find("roomInfo/3people").gameObject.SetActive(true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A step inside the list, e.g. 3 of 10, updates the labels from step_list[3]. A negative
        /// step resets events and table info to the opening state. A step equal to or past Count,
        /// e.g. 10 of 10, changes nothing.
        /// </summary>
        public override void UpdateTableInfo(int step)
        {
            FrdGameRecPartItem part = FrdGameRecList.GetFrdGamePartItem(playBackProxy.video_code);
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
                                ibase_beishu = stepData.cur_beishu;

                            if (partVideo.game_init_data != null && partVideo.game_init_data.Length >= 8)
                            {
                                ibase_score = partVideo.game_init_data[5];
                                icallBase_score = partVideo.game_init_data[6];
                            }

                            menuTop.Find("roomInfo/3people/difen").GetComponent<UILabel>().text = "底分:" + SSWYUnitConvert.GetPlayBackFloatString(ibase_score * icallBase_score) + "   倍数:" + ibase_beishu;
                            menuTop.Find("roomInfo/3people").gameObject.SetActive(true);
                        }
                        else if (step < 0)
                        {
                            // Event icons are restored before InitTableInfo rewrites the labels
                            // from step 0's multiplier.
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

        public override void InitSpeInfo()
        {
            FrdGameRecObj obj = FrdGameRecList.GetFrdGameRecObj(playBackProxy.iRecordID);
            if (obj != null)
            {

                // Builds one bracketed name per play-way id, looked up under the GAMEID_JZD game;
                // for example, ids 3 and 7 give "[name3][name7]", and an empty list leaves the
                // label blank.
                List<int> speitems = obj.spePlayWaysItem;
                string info = string.Empty;
                for (int i = 0; i < speitems.Count; i++)
                {
                    int id = speitems[i];
                    info += "[" + createRoomProxy.GetPlayWayName(RALREVANConstant.GAMEID_JZD, id.ToString()) + "]";
                }
                peopleCenter.Find("speTips/Label").GetComponent<UILabel>().text = info;
            }
        }

        public override void InitPlayerEvent()
        {
            FrdGameRecPartItem part = FrdGameRecList.GetFrdGamePartItem(playBackProxy.video_code);
            if (part != null)
            {
                FrdGamePartVideo partVideo = part.part_video;
                if (partVideo != null)
                {
                    if (partVideo.game_init_data != null && partVideo.game_init_data.Length >= 8)
                    {
                        // Index 0 is the seat that gets the lord marker; only that seat's dizhu
                        // icon stays active below.
                        ifitstKingPosi = partVideo.game_init_data[0];

                        ibase_score = partVideo.game_init_data[5];
                        icallBase_score = partVideo.game_init_data[6];

                        // Entries 2 to 4 hold one value per seat, so j maps index 2 to seat 0, 3
                        // to 1 and 4 to 2; e.g. game_init_data[3] equal to Chuai sets iChuaiSite
                        // to 1. If two seats match, the later one wins, and if none match, the
                        // site keeps its earlier value.
                        int j = 0;
                        for (int i = 2; i < 5; i++)
                        {
                            if (partVideo.game_init_data[i] == (int)EventIcon.Chuai)
                                iChuaiSite = j;
                            if (partVideo.game_init_data[i] == (int)EventIcon.FanChuai)
                                iFanChuaiSite = j;
                            j++;
                        }

                        for (int i = 0; i < dizhuIcon.Length; i++)
                        {
                            dizhuIcon[i].gameObject.SetActive(i == ifitstKingPosi);
                        }

                        // FanChuai is applied before Chuai, so when both sites are the same seat
                        // the Chuai call comes last.
                        SetEventIconActive(new RALREVANDeskInfo(iFanChuaiSite, EventIcon.FanChuai));
                        SetEventIconActive(new RALREVANDeskInfo(iChuaiSite, EventIcon.Chuai));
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
        /// This empty override keeps the base per-step event update from running, so event icons
        /// change only in InitPlayerEvent, at start or on a negative step.
        /// </summary>
        public override void UpdatePlayerEvent(int step)
        {
        }
    }
}
