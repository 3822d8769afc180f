/*
 * Drives the four-seat replay screen for a recorded card game. It switches the shared layout to
 * its four-player panels and fills per-seat Transform arrays in the fixed seat order 0 center, 1
 * right-bottom, 2 top-mid, 3 left-bottom. It then reads the recording from
 * ElteNo.CBase.FrdGameRecList by playBackProxy.iRecordID and video_code. Initial seat markers come
 * from game_init_data, and each replay step overwrites the two king seats from wang_show_site
 * before hand cards, played cards, event icons and A markers are redrawn. The seat fields are
 * shared state: SetEventIcons and Create_show_A draw from whatever InitPlayerEvent,
 * UpdatePlayerEvent or Updata_show_A wrote last.
 */
using UnityEngine;
using XLua;
using System.Collections.Generic;
using System;

namespace BririBex
{
    public class RALREVANFourJzdPlayBackVController : RALREVANPokerPlayeBackVController
    {
        /// <summary>
        /// Allocates one slot per seat in each of the eight arrays; Prog_InitView writes indices 0
        /// to 3 into them, so they must exist before that runs.
        /// </summary>
        public RALREVANFourJzdPlayBackVController(SSWYUIAsset asset):base(asset)
        {
            userInfo = new Transform[4];
            handCardParent = new Transform[4];
            sendCardParent = new Transform[4];
            usertalkLabel = new Transform[4];
            minciLable = new Transform[4];
            eventicon = new Transform[4];
            delaySend = new Transform[4];
            show_A = new Transform[4];
        }

        /// <summary>
        /// Runs the base setup first, then hides the three- and five-seat panels and shows the
        /// four-seat ones, so the later Find calls search visible four-seat subtrees.
        /// </summary>
        protected override void Prog_InitView()
        {
            base.Prog_InitView();
            //设置界面
            this.peoplerightTop.gameObject.SetActive(false);
            this.peopleleftTop.gameObject.SetActive(false);
            this.peopleCenter.gameObject.SetActive(false);
            this.peopleCenter_four.gameObject.SetActive(true);
            this.peoplerightBottom.gameObject.SetActive(false);
            this.peopleleftBottom.gameObject.SetActive(false);

            this.peopleTop_mid.gameObject.SetActive(true);
            this.peoplerightBottom_four.gameObject.SetActive(true);
            this.peopleleftBottom_four.gameObject.SetActive(true);
            //手牌界面
            this.handpokerFourPeople.gameObject.SetActive(true);
            this.handpokerFivePeople.gameObject.SetActive(false);
            this.handpokerThreePeople.gameObject.SetActive(false);
            this.menuFivePeople.gameObject.SetActive(false);
            this.menuThreePeople.gameObject.SetActive(false);
            this.menuFourPeople.gameObject.SetActive(true);
            this.sendPokerFourPeople.gameObject.SetActive(true);
            this.sendPokerFivePeople.gameObject.SetActive(false);
            this.sendPokerThreePeople.gameObject.SetActive(false);
            //UserInfo
            userInfo[0] = peopleCenter_four.Find("userinfo");
            userInfo[1] = peoplerightBottom_four.Find("userinfo");
            userInfo[2] = peopleTop_mid.Find("userinfo");
            userInfo[3] = peopleleftBottom_four.Find("userinfo");
            //HandCard
            handCardParent[0] = handpokerFourPeople.Find("center/handpoker");
            handCardParent[1] = handpokerFourPeople.Find("rightbottom/handpoker");
            handCardParent[2] = handpokerFourPeople.Find("top_mid/handpoker");
            handCardParent[3] = handpokerFourPeople.Find("leftbottom/handpoker");
            //SendCard
            sendCardParent[0] = sendPokerFourPeople.Find("center/card/gird");
            sendCardParent[1] = sendPokerFourPeople.Find("rightBottom/card/gird");
            sendCardParent[2] = sendPokerFourPeople.Find("top_mid/card/gird");
            sendCardParent[3] = sendPokerFourPeople.Find("leftBottom/card/gird");
            //Message
            usertalkLabel[0] = menuFourPeople.Find("center/text/textlist");
            usertalkLabel[1] = menuFourPeople.Find("rightBottom/text/textlist");
            usertalkLabel[2] = menuFourPeople.Find("top_mid/text/textlist");
            usertalkLabel[3] = menuFourPeople.Find("leftBottom/text/textlist");

            minciLable[0] = menuFourPeople.Find("center/text/textmingci");
            minciLable[1] = menuFourPeople.Find("rightBottom/text/textmingci");
            minciLable[2] = menuFourPeople.Find("top_mid/text/textmingci");
            minciLable[3] = menuFourPeople.Find("leftBottom/text/textmingci");
            //Event
            eventicon[0] = peopleCenter_four.Find("eventIcon");
            eventicon[1] = peoplerightBottom_four.Find("eventIcon");
            eventicon[2] = peopleTop_mid.Find("eventIcon");
            eventicon[3] = peopleleftBottom_four.Find("eventIcon");
            //delaySendCard
            delaySend[0] = menuFourPeople.Find("center/delay");
            delaySend[1] = menuFourPeople.Find("rightBottom/delay");
            delaySend[2] = menuFourPeople.Find("top_mid/delay");
            delaySend[3] = menuFourPeople.Find("leftBottom/delay");

            show_A[0] = peopleCenter_four.Find("show_A");
            show_A[1] = peoplerightBottom_four.Find("show_A");
            show_A[2] = peopleTop_mid.Find("show_A");
            show_A[3] = peopleleftBottom_four.Find("show_A");

            // Lists all four seat indices, matching the four-slot arrays above.
            clearTextArray = new int[] { 0, 1, 2, 3 };
            // Sets the step count from the recording and rewinds to step 0, so playback starts at
            // the beginning each time the view is built.
            playBackProxy.totalStep = GetTotalSteps();
            playBackProxy.curStepIndex = 0;
            curGameId = "jzdfour";

            // Puts every seat's event icon into the Empty state so no marker from an earlier
            // replay stays visible.
            for (int i=0;i< eventicon.Length;i++)
            {
                SetEventIconActive(new DalroRia.RALREVANDeskInfo(i, DalroRia.EventIcon.Empty));
            }
        }

        /// <summary>
        /// Hides the three-player room label and shows the 5people label only when the record, its
        /// part item and part_video all exist; otherwise neither label is turned on here.
        /// </summary>
        public override void InitTableInfo()
        {
            this.menuTop.Find("roomInfo/3people").gameObject.SetActive(false);
            var oriData = ElteNo.CBase.FrdGameRecList.GetFrdGameRecObj(playBackProxy.iRecordID);
            if (oriData != null)
            {
                var subData = ElteNo.CBase.FrdGameRecList.GetFrdGamePartItem(playBackProxy.video_code);

                if (subData != null)
                {
                    var oneData = subData.part_video;

                    if (oneData != null)
                    {
                        // The text is the bracketed game name, room number, a day string and
                        // HH:mm. For a game_time of 14:05 the label ends in "14:05".
                        // Convert.ToDateTime throws FormatException on a value it cannot parse.
                        var roomInfo = this.menuTop.Find("roomInfo/5people/Label").GetComponent<UILabel>();
                        roomInfo.text = "【" + createRoomProxy.GetGameName(oriData.gameid) + "】房号:"
                            + oriData.roomnum
                            + " " + RALREVANDateConvert.ConvertDateToDayString(Convert.ToDateTime(oneData.game_time))
                            + Convert.ToDateTime(oneData.game_time).ToString("HH:mm");
                        this.menuTop.Find("roomInfo/5people").gameObject.SetActive(true);
                    }
                }
            }
        }

        public override void InitUserInfo()
        {
            base.InitUserInfo();
        }

        /// <summary>
        /// Builds one bracketed play-way name per id in spePlayWaysItem and joins them. Two ids
        /// give "[name1][name2]". An empty list writes an empty string, which clears the label.
        /// </summary>
        public override void InitSpeInfo()
        {
            var oriData = ElteNo.CBase.FrdGameRecList.GetFrdGameRecObj(playBackProxy.iRecordID);
            if (oriData != null)
            {
                var spePlayWaysItem = oriData.spePlayWaysItem;
                string spePlays = string.Empty;

                for (int i = 0; i < spePlayWaysItem.Count; i++)
                {
                    int spePlayItem = spePlayWaysItem[i];
                    spePlays += "[" + createRoomProxy.GetPlayWayName(RALREVANConstant.GAMEID_JZDFOUR, spePlayItem.ToString()) + "]";
                }
                this.peopleCenter_four.Find("speTips/Label").GetComponent<UILabel>().text = spePlays;
            }
        }

        /// <summary>
        /// Reads the seat markers recorded at game start. Nothing is changed unless the part item,
        /// part_video and a game_init_data of at least 20 entries exist, because indices 6 to 19
        /// are read.
        /// </summary>
        public override void InitPlayerEvent()
        {
            var subData = ElteNo.CBase.FrdGameRecList.GetFrdGamePartItem(playBackProxy.video_code);
            if (subData != null)
            {
                var oneData = subData.part_video;

                if (oneData != null)
                {
                    var game_init_data = oneData.game_init_data;
                    if (game_init_data != null && game_init_data.Length >= 20)
                    {
                        // Seat fields hold a seat index from 0 to 3, or -1 when the event did not
                        // happen. The remaining fields are scores, the friend card and the iRed_A
                        // switch.
                        ifitstKingPosi = game_init_data[6];
                        isecondKingPosi = game_init_data[7];
                        inianLiuSite = game_init_data[8];
                        iCallFriendSite = game_init_data[9];
                        iCallSite = game_init_data[10];
                        imingpaiSite = game_init_data[11];
                        iLiangWangSite = game_init_data[12];
                        iJiuWangSite = game_init_data[13];
                        iChuaiSite = game_init_data[14];
                        iFanChuaiSite = game_init_data[15];
                        ibase_score = game_init_data[16];
                        icallBase_score = game_init_data[17];
                        iFriendCard = game_init_data[18];
                        iRed_A = game_init_data[19];

                        // The hand is initialised only for a friend card from 1 to 54. Values such
                        // as 0 or 55 skip it.
                        if (iFriendCard > 0 && iFriendCard < 55)
                        {
                            InitHandCard();
                        }

                        //一个事件都没有
                        bool bAllEmpty = true;
                        // Scans indices 7 to 14 only. When each one is -1, the four seats get
                        // Empty icons and the method returns before SetEventIcons.
                        for(int i= 7;i< 15;i++)
                        {
                            if(game_init_data[i]!=-1)
                            {
                                bAllEmpty = false;
                                break;
                            }
                        }

                        if(bAllEmpty)
                        {
                            for (int i = 0; i < 4; ++i)
                            {
                                SetEventIconActive(new DalroRia.RALREVANDeskInfo(i, DalroRia.EventIcon.Empty));
                            }
                            return;
                        }

                        SetEventIcons();
                    }
                }
            }
        }


        /// <summary>
        /// Runs each event field through the same rule: a negative seat clears that icon type, and
        /// a seat of 0 to 3 shows it there. The Liu icon is cleared whenever a king seat is set,
        /// then shown again only in the case checked below.
        /// </summary>
        private void SetEventIcons()
        {
            //清理所有类型图标对象
            if (ifitstKingPosi < 0)
            {                
                ClearEventIconByType(DalroRia.EventIcon.RedA);
            }
            else
            {
                ClearEventIconByType(DalroRia.EventIcon.Liu);
                SetEventIconActive(new DalroRia.RALREVANDeskInfo(ifitstKingPosi, DalroRia.EventIcon.RedA));
            }

            if (isecondKingPosi < 0)
            {
                ClearEventIconByType(DalroRia.EventIcon.RedA_x);
            }
            else
            {
                ClearEventIconByType(DalroRia.EventIcon.Liu);
                SetEventIconActive(new DalroRia.RALREVANDeskInfo(isecondKingPosi, DalroRia.EventIcon.RedA_x));
            }           

            if (inianLiuSite < 0)
            {
                ClearEventIconByType(DalroRia.EventIcon.Liu);
            }
            else
            {
                // Liu is shown only when both king seats and the nian-liu seat are the same. With
                // all three at 2, seat 2 shows Liu. With the second king at 1, Liu is cleared.
                if(ifitstKingPosi == isecondKingPosi && ifitstKingPosi == inianLiuSite)
                    SetEventIconActive(new DalroRia.RALREVANDeskInfo(inianLiuSite, DalroRia.EventIcon.Liu));
                else
                    ClearEventIconByType(DalroRia.EventIcon.Liu);
            }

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

        /// <summary>
        /// Redraws the A markers right after the base hand update, so they match the same step.
        /// </summary>
        public override void UpdateHandCard(int step)
        {
            base.UpdateHandCard(step);
            Updata_show_A(step);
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
        /// For a step inside the step list, this takes the king seats and iCallFriendSite from that
        /// step. It then refreshes hand cards, played cards and icons in that order. A negative
        /// step restores the start-of-game markers, and a step at or past Count changes nothing.
        /// </summary>
        public override void UpdatePlayerEvent(int step)
        {
            var subData = ElteNo.CBase.FrdGameRecList.GetFrdGamePartItem(playBackProxy.video_code);
            if (subData != null)
            {
                var partData = subData.part_video;
                if (partData != null)
                {
                    List<ElteNo.CBase.FrdGamePartVideoStep> stepDatas = partData.step_list;
                    if (stepDatas != null && stepDatas.Count > 0)
                    {
                        if (step >= 0 && step < stepDatas.Count)
                        {
                            var oneData = stepDatas[step];
                            if (oneData != null)
                            {
                                int[] wang_show_site = oneData.wang_show_site;
                                // Only a wang_show_site holding at least three entries is
                                // handled, since indices 0 to 2 are read from it.
                                if (wang_show_site != null && wang_show_site.Length >= 3)
                                {
                                    // Only these three fields are replaced. Call, ming, liang,
                                    // jiu, chuai and fan-chuai keep the values from
                                    // game_init_data, so SetEventIcons shows a mix of step and
                                    // start-of-game data.
                                    ifitstKingPosi = wang_show_site[0];
                                    isecondKingPosi = wang_show_site[1];
                                    iCallFriendSite = wang_show_site[2];
                                    //更新手牌
                                    UpdateHandCard(step);
                                    //更新出牌区域
                                    UpdateSendCard(step);
                                    //更新一些事件界面(还可以使用目前更新的包含了之前局部更新的事件类型，在其中还有所有方所持有的一些事件)
                                    SetEventIcons();
                                }
                            }
                        }
                        else if (step < 0)
                        {
                            // A negative step means playback is before the first recorded step.
                            // Re-reading game_init_data puts the icons back to their initial
                            // state.
                            InitPlayerEvent();
                        }                                              
                    }
                }
            }
        }

        /// <summary>
        /// Clears every seat's A container and re-reads the king seats for the step. It then asks
        /// Create_show_A to rebuild each seat from anA_show_count, where entry i belongs to seat i.
        /// A negative step only clears the containers.
        /// </summary>
        public void Updata_show_A(int step)
        {
            var subData = ElteNo.CBase.FrdGameRecList.GetFrdGamePartItem(playBackProxy.video_code);
            if (subData != null)
            {
                var partData = subData.part_video;
                if (partData != null)
                {
                    List<ElteNo.CBase.FrdGamePartVideoStep> stepDatas = partData.step_list;
                    if (stepDatas != null && stepDatas.Count > 0)
                    {
                        if (step >= 0 && step < stepDatas.Count)
                        {
                            var oneData = stepDatas[step];
                            if (oneData != null)
                            {
                                for (int i = 0; i < show_A.Length; ++i)
                                {
                                    // Children are destroyed before anything is added, so repeated
                                    // calls for the same step do not stack duplicate cards.
                                    NGUITools.DestroyChildren(show_A[i]);
                                }

                                int[] wang_show_site = oneData.wang_show_site;
                                // Only a wang_show_site holding at least two entries is read,
                                // at indices 0 and 1.
                                if (wang_show_site != null && wang_show_site.Length >= 2)
                                {
                                    // If wang_show_site is missing or short, the king seats from
                                    // the previous step or from game_init_data stay in use.
                                    ifitstKingPosi = wang_show_site[0];
                                    isecondKingPosi = wang_show_site[1];
                              
                                }
                                //示鬼
                                int[] an_show_count = oneData.anA_show_count;

                                // Marks the final recorded step. With 30 steps, bLast is true only
                                // at step 29, and that switches Create_show_A from dark cards to
                                // the revealed red and diamond A.
                                bool bLast = false;
                                if (step == stepDatas.Count - 1)
                                {
                                    bLast = true;
                                }
                                // Each index of an_show_count is used as a seat index into show_A.
                                // More than four entries would raise IndexOutOfRangeException.
                                for (int i = 0; i < an_show_count.Length; ++i)
                                {
                                    Create_show_A(i, ifitstKingPosi, isecondKingPosi, an_show_count[i], bLast);
                                }
                            }
                        }
                        else if (step < 0)
                        {
                            for (int i = 0; i < show_A.Length; ++i)
                            {
                                NGUITools.DestroyChildren(show_A[i]);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The parameters shadow the king-seat fields, but inianLiuSite and iRed_A are read from
        /// the fields. Nothing is drawn while iRed_A is 0 or less.
        /// </summary>
        private void Create_show_A(int site, int ifitstKingPosi, int isecondKingPosi, int an_count, bool bLast)
        {
            if (iRed_A <= 0)
            {
                return;
            }
            int iCount = 0;
            bool bRedShow = false;
            bool bBlackShow = false;

            // Each iteration handles one counted card for the seat. Before the last step, both
            // reveal branches are skipped because they need bLast, so each iteration adds one dark
            // card: an_count 3 gives 3 dark cards.
            for (int i = 0; i < an_count; i++)
            {
                // When both king seats and the nian-liu seat are the same, non -1 seat, every
                // iteration is skipped. No A card is drawn for any seat, though the grid is still
                // repositioned.
                if(ifitstKingPosi != -1 && ifitstKingPosi == isecondKingPosi
                    && ifitstKingPosi == inianLiuSite)
                {
                    continue;
                }

                //显示红A
                if (ifitstKingPosi == site && iCount <= i && !bRedShow && bLast)
                {
                    // Adds a copy of the red-A prefab under this seat's container and scales it to
                    // 0.3 so it fits beside the seat.
                    var obj = NGUITools.AddChild(show_A[site].gameObject, pokerPrefeb_A_hong.gameObject);
                    obj.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
                    obj.SetActive(true);
                    iCount++;
                    bRedShow = true;
                    continue;
                }
                //显示方A
                else if (site == isecondKingPosi && iCount <= i && !bBlackShow && bLast)
                {
                    var obj2 = NGUITools.AddChild(show_A[site].gameObject, pokerPrefeb_A_fang.gameObject);
                    obj2.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
                    obj2.SetActive(true);
                    iCount++;
                    bBlackShow = true;
                    continue;
                }
                //显示旁边的黑字牌
                else 
                {
                    // On the final step, iterations that reveal nothing add no card. A seat
                    // holding neither king then shows nothing at the end.
                    if (bLast)
                    {
                        continue;
                    }
                    var obj3 = NGUITools.AddChild(show_A[site].gameObject, pokerPrefeb_A_an.gameObject);
                    obj3.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
                    obj3.SetActive(true);
                }               
            }
            // Asks the NGUI UIGrid to lay out the new children on its next update. This needs a
            // UIGrid on every show_A node, or GetComponent returns null.
            show_A[site].gameObject.GetComponent<UIGrid>().repositionNow = true;
        }
    }
}
