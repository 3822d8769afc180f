/*
 * Drives replay of a recorded three-seat card game by adapting the shared poker playback
 * controller to a three-player layout. The constructor sizes every per-seat array to three, and
 * Prog_InitView fills them with scene transforms in the fixed seat order center, right-top,
 * left-top. The table header, the dizhu icon and the event icons are read from the part video
 * found by playBackProxy.video_code, mainly its game_init_data array and each step's cur_beishu.
 * Later steps refresh only the base-score and multiplier label, while a negative step rebuilds the
 * initial events and header.
 */
using DalroRia;
using ElteNo.CBase;
using System;
using System.Collections.Generic;
using UnityEngine;
using XLua;
using LitJson;

namespace BririBex
{
    public class DalroRiaPlayBackVController : RALREVANPokerPlayeBackVController
    {
        /// <summary>
        /// Creates the per-seat arrays with one slot per seat; index 0 is the center seat, 1
        /// right-top and 2 left-top, matching how Prog_InitView fills them.
        /// </summary>
        public DalroRiaPlayBackVController(SSWYUIAsset asset) : base(asset)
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


        #region functional method

        protected override void Prog_InitView()
        {
            // The base view setup runs first, so the five-player containers it knows about exist
            // before they are hidden here.
            base.Prog_InitView();

            peoplerightBottom.gameObject.SetActive(false);
            peopleleftBottom.gameObject.SetActive(false);
            handpokerFivePeople.gameObject.SetActive(false);
            menuFivePeople.gameObject.SetActive(false);
            sendPokerFivePeople.gameObject.SetActive(false);

            handpokerThreePeople.gameObject.SetActive(true);
            menuThreePeople.gameObject.SetActive(true);
            sendPokerThreePeople.gameObject.SetActive(true);

            // Each group below is filled in the same seat order, so one index addresses the same
            // player across all arrays.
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

            // Lists the three seat indices whose text is cleared.
            clearTextArray = new int[] { 0, 1, 2 };

            // The left and right hand-card anchors are nudged inward by 2% of the relative width,
            // in opposite directions.
            handpokerThreePeople.Find("lefttop").GetComponent<UIAnchor>().relativeOffset = new Vector2(0.02f, 0);
            handpokerThreePeople.Find("righttop").GetComponent<UIAnchor>().relativeOffset = new Vector2(-0.02f, 0);

            // The step counter is reset to the first step and bounded by the total step count
            // before any step is shown.
            playBackProxy.totalStep = GetTotalSteps();
            playBackProxy.curStepIndex = 0;

            curGameId = "ddz";

            // Starts every seat with an Empty event icon so no marker from an earlier replay stays
            // visible.
            for (int i = 0; i < eventicon.Length; i++)
            {
                SetEventIconActive(new RALREVANDeskInfo(i, DalroRia.EventIcon.Empty));
            }
        }

        /// <summary>
        /// Builds the header for step 0, combining the record found by iRecordID with the part
        /// video found by video_code; nothing changes if either lookup or the part video returns
        /// null.
        /// </summary>
        public override void InitTableInfo()
        {
            FrdGameRecObj m_frdGameRecObj = FrdGameRecList.GetFrdGameRecObj(playBackProxy.iRecordID);

            if (m_frdGameRecObj != null)
            {
                FrdGameRecPartItem m_frdGameRecPartItem = FrdGameRecList.GetFrdGamePartItem(playBackProxy.video_code);
                if (m_frdGameRecPartItem != null)
                {
                    FrdGamePartVideo m_frdGamePartVideo = m_frdGameRecPartItem.part_video;

                    if (m_frdGamePartVideo != null)
                    {
                        // The label shows the game name in brackets, the room number, then the day
                        // string from RALREVANDateConvert with the HH:mm time appended directly
                        // after it.
                        menuTop.Find("roomInfo/3people/roominfo").GetComponent<UILabel>().text =
                               "【" + createRoomProxy.GetGameName(m_frdGameRecObj.gameid) + "】" + "房号:" + m_frdGameRecObj.roomnum + " " + RALREVANDateConvert.ConvertDateToDayString(Convert.ToDateTime(m_frdGamePartVideo.game_time))
                               + Convert.ToDateTime(m_frdGamePartVideo.game_time).ToString("HH:mm");

                        List<FrdGamePartVideoStep> lst_Step = m_frdGamePartVideo.step_list;//步数情况


                        if (lst_Step != null && lst_Step.Count > 0)
                        {
                            FrdGamePartVideoStep m_frdGamePartVideoStep = lst_Step[0];

                            if (m_frdGamePartVideoStep != null)
                            {
                                //更新当前底分/倍数
                                ibase_beishu = m_frdGamePartVideoStep.cur_beishu;
                            }

                            // The scores are read only when game_init_data has at least 8 entries;
                            // otherwise the values already in ibase_score and icallBase_score are
                            // used.
                            if (m_frdGamePartVideo.game_init_data != null && m_frdGamePartVideo.game_init_data.Length >= 8)
                            {
                                //基础底分
                                ibase_score = m_frdGamePartVideo.game_init_data[5];
                                icallBase_score = m_frdGamePartVideo.game_init_data[6];
                            }

                            //底分倍数
                            menuTop.Find("roomInfo/3people/difen").GetComponent<UILabel>().text = "底分:" + SSWYUnitConvert.GetPlayBackFloatString(ibase_score * icallBase_score) + "   倍数:" + ibase_beishu;

                            menuTop.Find("roomInfo/3people").gameObject.SetActive(true);

                        }
                    }

                }
            }
        }

        /// <summary>
        /// Refreshes the header label for one step, taking the multiplier from that step's entry in
        /// step_list.
        /// </summary>
        public override void UpdateTableInfo(int step)
        {
            FrdGameRecPartItem m_frdGameRecPartItem = FrdGameRecList.GetFrdGamePartItem(playBackProxy.video_code);
            if (m_frdGameRecPartItem != null)
            {
                FrdGamePartVideo m_frdGamePartVideo = m_frdGameRecPartItem.part_video;

                if (m_frdGamePartVideo != null)
                {
                    List<FrdGamePartVideoStep> lst_Step = m_frdGamePartVideo.step_list;//步数情况

                    if (lst_Step != null && lst_Step.Count > 0)
                    {
                        // An index past the end of step_list changes nothing, while a negative
                        // index falls through to the branch below.
                        if (step >= 0 && step < lst_Step.Count)
                        {
                            FrdGamePartVideoStep m_frdGamePartVideoStep = lst_Step[step];

                            // If the step entry is null, the label is still rewritten using the
                            // previous multiplier.
                            if (m_frdGamePartVideoStep != null)
                            {
                                //更新当前底分/倍数
                                ibase_beishu = m_frdGamePartVideoStep.cur_beishu;
                            }

                            if (m_frdGamePartVideo.game_init_data != null && m_frdGamePartVideo.game_init_data.Length >= 8)
                            {
                                //基础底分
                                ibase_score = m_frdGamePartVideo.game_init_data[5];
                                icallBase_score = m_frdGamePartVideo.game_init_data[6];
                            }

                            //底分倍数
                            menuTop.Find("roomInfo/3people/difen").GetComponent<UILabel>().text = "底分:" + SSWYUnitConvert.GetPlayBackFloatString(ibase_score * icallBase_score) + "   倍数:" + ibase_beishu;
                            menuTop.Find("roomInfo/3people").gameObject.SetActive(true);
                        }
                        else if (step < 0)
                        {
                            // A negative step resets the display to its opening state by
                            // reapplying the initial player events and then the step-0 header.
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
            // The play-way names are always looked up under the GAMEID_DDZ id, whatever gameid the
            // record holds.
            string _GameId = RALREVANConstant.GAMEID_DDZ;


            FrdGameRecObj _FrdGameRecObj = FrdGameRecList.GetFrdGameRecObj(playBackProxy.iRecordID);

            if (_FrdGameRecObj != null)
            {
                List<int> _SpePlayWaysItem = _FrdGameRecObj.spePlayWaysItem;

                string sWays = string.Empty;

                // Each special play-way value is turned into its name and wrapped in brackets, so
                // values 3 and 7 give "[name of 3][name of 7]"; an empty list leaves the label
                // empty.
                for (int i = 0; i < _SpePlayWaysItem.Count; i++)
                {
                    int _SpePlayWaysValue = _SpePlayWaysItem[i];

                    sWays = sWays + "[" + createRoomProxy.GetPlayWayName(_GameId, _SpePlayWaysValue.ToString()) + "]";
                }

                peopleCenter.Find("speTips/Label").GetComponent<UILabel>().text = sWays;
            }
        }

        /// <summary>
        /// Reads game_init_data once at the start of playback: entry 0 is the seat that gets the
        /// dizhu icon, entries 5 and 6 are the score factors, and entries 2 to 4 hold one value per
        /// seat.
        /// </summary>
        public override void InitPlayerEvent()
        {
            FrdGameRecPartItem m_frdGameRecPartItem = FrdGameRecList.GetFrdGamePartItem(playBackProxy.video_code);
            if (m_frdGameRecPartItem != null)
            {
                FrdGamePartVideo m_frdGamePartVideo = m_frdGameRecPartItem.part_video;
                if (m_frdGamePartVideo != null)
                {
                    int[] gameInitInfo = m_frdGamePartVideo.game_init_data;
                    if (gameInitInfo != null && gameInitInfo.Length >= 8)
                    {
                        ifitstKingPosi = gameInitInfo[0];

                        //基础底分
                        ibase_score = gameInitInfo[5];
                        icallBase_score = gameInitInfo[6];

                        // Entries 2, 3 and 4 map to seats 0, 1 and 2. For example, {.., .., 0, 1,
                        // 5, ..} sets iChuaiSite to 1 and iFanChuaiSite to 2. If a value appears
                        // twice, the later seat wins, and a value that is absent leaves its field
                        // unchanged.
                        int count = 0;
                        for (int i = 2; i < 5; i++)
                        {
                            if (gameInitInfo[i] == 1)
                            {
                                iChuaiSite = count;
                            }
                            if (gameInitInfo[i] == 5)
                            {
                                iFanChuaiSite = count;
                            }
                            count++;
                        }

                        //显示地主牌
                        for (int i = 0; i < dizhuIcon.Length; i++)
                        {
                            dizhuIcon[i].gameObject.SetActive(i == ifitstKingPosi);
                        }

                        //显示是否有踹和反踹
                        SetEventIconActive(new RALREVANDeskInfo(iFanChuaiSite, DalroRia.EventIcon.FanChuai));
                        SetEventIconActive(new RALREVANDeskInfo(iChuaiSite, DalroRia.EventIcon.Chuai));

                    }
                }
            }

        }

        /// <summary>
        /// The hand-card, send-card and turn-label steps use the base controller's handling
        /// unchanged; the three-seat arrays set up earlier are what adapt them to this layout.
        /// </summary>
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

        public override void ShowUserTurnlabel(TextInfo info, Transform[] par, bool isCurSite = false)
        {
           base.ShowUserTurnlabel(info,par,isCurSite);
        }
        /// <summary>
        /// Left empty, so no end-of-game ranking is shown during this replay.
        /// </summary>
        public override void ShowEndMingCi(int step)
        {
        }

        /// <summary>
        /// Left empty, so event icons change only through InitPlayerEvent and are not updated step
        /// by step.
        /// </summary>
        public override void UpdatePlayerEvent(int step)
        {
        }
        #endregion

    }
}
