using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ElteNo.CBase;

namespace BririBex
{
    /// <summary>
    /// 斗地主好友房结算
    /// </summary>
    public class PririRexFriendTableSettlementScript : PririRexSettmentScript
    {
        #region  变量

        #region 五局三胜

        private GameObject getTwoVriSuf;
        private GameObject wasgetTwoVriSuf;
        private GameObject getOneVriSuf;
        private GameObject wasgetOneVriSuf;
        private GameObject quanjianVriSuf;
        private GameObject wasquanjianVriSuf;
        private GameObject getBigVriSuf;
        private GameObject wasgetBigVriSuf;
        private GameObject getSmallVriSuf;
        private GameObject wasgetSmallVriSuf;
        private GameObject callSucessVriSuf;
        private GameObject callloseVriSuf;
        private GameObject mingliaoloseVriSuf;
        private GameObject mingliaoSucessVriSuf;
        private GameObject nianliuSucessVriSuf;
        private GameObject nianliuloseVriSuf;

        #endregion

        #region 斗地主

        /// <summary>
        /// 仅你赢
        /// </summary>
        private GameObject youwinVriSuf;
        /// <summary>
        /// 天妖winVriSuf
        /// </summary>
        private GameObject tiaoyaowinVriSuf;
        /// <summary>
        /// 天妖lostVriSuf
        /// </summary>
        private GameObject tianyaoloseVriSuf;
        private GameObject dizhugiveupVriSuf;

        #endregion

        #endregion

        #region Unity回调

        /// <summary>
        /// Caches the effect nodes once, by game type. Only the nodes of the current type are
        /// looked up, so the fields of the other type stay null. Transform.Find returns null for a
        /// missing child, and the .gameObject after it then throws, so every child name here must
        /// exist under settlmentEffectVriSuf.
        /// </summary>
        private void Start()
        {
            switch (GlobalVar.GetGameIdType(GlobalVar.GAME_ID))
            {
                // The two game types share one set of five-player effect nodes.
                case GameId_Type.JZD_WUJUSANSHENG:
                case GameId_Type.JZD_LIQUAN:
                    getTwoVriSuf = _view.settlmentEffectVriSuf.transform.Find("getTwo").gameObject;
                    wasgetTwoVriSuf = _view.settlmentEffectVriSuf.transform.Find("wasgetTwo").gameObject;
                    getOneVriSuf = _view.settlmentEffectVriSuf.transform.Find("getOne").gameObject;
                    wasgetOneVriSuf = _view.settlmentEffectVriSuf.transform.Find("wasgetOne").gameObject;
                    quanjianVriSuf = _view.settlmentEffectVriSuf.transform.Find("quanjian").gameObject;
                    wasquanjianVriSuf = _view.settlmentEffectVriSuf.transform.Find("wasquanjian").gameObject;
                    getBigVriSuf = _view.settlmentEffectVriSuf.transform.Find("getBig").gameObject;
                    wasgetBigVriSuf = _view.settlmentEffectVriSuf.transform.Find("wasgetBig").gameObject;
                    getSmallVriSuf = _view.settlmentEffectVriSuf.transform.Find("getSmall").gameObject;
                    wasgetSmallVriSuf = _view.settlmentEffectVriSuf.transform.Find("wasgetSmall").gameObject;
                    callSucessVriSuf = _view.settlmentEffectVriSuf.transform.Find("callSucess").gameObject;
                    callloseVriSuf = _view.settlmentEffectVriSuf.transform.Find("calllose").gameObject;
                    mingliaoloseVriSuf = _view.settlmentEffectVriSuf.transform.Find("mingliaolose").gameObject;
                    mingliaoSucessVriSuf = _view.settlmentEffectVriSuf.transform.Find("mingliaoSucess").gameObject;
                    nianliuSucessVriSuf = _view.settlmentEffectVriSuf.transform.Find("nianliuSucess").gameObject;
                    nianliuloseVriSuf = _view.settlmentEffectVriSuf.transform.Find("nianliulose").gameObject;
                    break;
                // The four-player type gets only the four result nodes that the three-king effect
                // uses.
                case GameId_Type.JZD_FOUR:
                    youwinVriSuf = _view.settlmentEffectVriSuf.transform.Find("youwin").gameObject;
                    tiaoyaowinVriSuf = _view.settlmentEffectVriSuf.transform.Find("tianyaowin").gameObject;
                    tianyaoloseVriSuf = _view.settlmentEffectVriSuf.transform.Find("tianyaolose").gameObject;
                    dizhugiveupVriSuf = _view.settlmentEffectVriSuf.transform.Find("dizhugiveup").gameObject;
                    break;
            }
        }

        private void Update()
        {
        }

        #endregion

        #region 平局动画

        /// <summary>
        /// Plays the draw animation and then starts the delayed match end. Nothing happens when
        /// _view is null.
        /// </summary>
        public override IEnumerator PlayPingjuAnmition()
        {
            if (_view != null)
            {
                PririRex.PririRexSoundHelper.instance.Prog_PlayEffectSound("18");
                // Any exception here is swallowed. The coroutine still ends normally, but
                // Prog_SettleMentEnd is skipped if the throw comes before it.
                try
                {
                    // Turning the node off and then on restarts its animation, even if it is
                    // already active from an earlier hand.
                    _view._pingjuAnmitationVriSuf.SetActive(false);
                    _view._pingjuAnmitationVriSuf.SetActive(true);
                    Prog_SettleMentEnd();
                }
                catch (Exception e)
                {
                }
            }

            yield break;
        }

        #endregion

        /// <summary>
        /// 检查是否胜利  
        /// </summary>
        /// <returns></returns>
        public override IEnumerator CheckIsWin(bool iswin)
        {
            if (_view != null)
            {
                if (iswin)
                {
                    try
                    {
                        _view._youwinParVriSuf.SetActive(true);
                        // Off then on restarts the win animation for a repeated win.
                        _view._youWinanmitionVriSuf.SetActive(false);
                        _view._youWinanmitionVriSuf.SetActive(true);
                        Prog_SettleMentEnd();

                    }
                    catch (Exception e)
                    {
                    }
                }
                else
                {
                    Prog_SettleMentEnd();
                }
            }

            yield break;
        }

        /// <summary>
        /// 结算完毕
        /// </summary>
        public void Prog_SettleMentEnd()
        {
            // Started by its string name so that Prog_Stop can stop it with
            // StopCoroutine("StartEnd"). A coroutine started by name can only be stopped by name.
            StartCoroutine("StartEnd");
        }

        /// <summary>
        /// 断开连接如果打完五局三胜模式 调取客户端结算
        /// </summary>
        /// <returns></returns>
        public IEnumerator StartEnd()
        {
            // The 3.25 second delay gives the banners time to show before the game ends. Prog_Stop
            // cancels the coroutine during this wait.
            yield return new WaitForSeconds(3.25f);
            if (_view != null)
            {
                // An exception here, for example when the proxy lookup or cast yields null, is
                // swallowed, and the match end is then skipped without notice.
                try
                {
                    var game = GameFacade.Instance.RetrieveProxy("GameProxy") as TordaTia.RALREVANGamePController;
                    // Both checks must hold: final scores are present and the friend game state is
                    // 2 or higher. Otherwise the table stays open for the next hand.
                    if (game.CurGame != null && FriendTable.GetFriendEndScore() != null &&
                        FriendTable.GetFriendGameState() >= 2)
                    {
                        game.CurGame.Prog_End();
                    }
                }
                catch (Exception e)
                {
                }
            }
        }

        public override void Prog_Stop()
        {
            base.Prog_Stop();
            // Stopping by name matches the string-based StartCoroutine call, so a pending match
            // end is cancelled when the table stops.
            StopCoroutine("StartEnd");
        }

        /// <summary>
        /// Hides every five-player banner and its gold and blue variants, so that only the nodes
        /// picked for this hand end up visible. It uses the nodes cached in Start for the
        /// five-player types. The lose-side nodes use the child names "glod" and "blue" in some
        /// places, and the names must match the prefab as written.
        /// </summary>
        private void Prog_InitSettment()
        {
            getTwoVriSuf.SetActive(false);
            wasgetTwoVriSuf.SetActive(false);
            getOneVriSuf.SetActive(false);
            wasgetOneVriSuf.SetActive(false);
            quanjianVriSuf.SetActive(false);
            wasquanjianVriSuf.SetActive(false);
            getBigVriSuf.SetActive(false);
            wasgetBigVriSuf.SetActive(false);
            getSmallVriSuf.SetActive(false);
            wasgetSmallVriSuf.SetActive(false);
            callSucessVriSuf.SetActive(false);
            callloseVriSuf.SetActive(false);
            mingliaoloseVriSuf.SetActive(false);
            mingliaoSucessVriSuf.SetActive(false);
            mingliaoSucessVriSuf.SetActive(false);
            nianliuSucessVriSuf.SetActive(false);
            nianliuloseVriSuf.SetActive(false);

            nianliuSucessVriSuf.transform.Find("gold").gameObject.SetActive(false);
            nianliuSucessVriSuf.transform.Find("blue").gameObject.SetActive(false);
            nianliuloseVriSuf.transform.Find("glod").gameObject.SetActive(false);
            nianliuloseVriSuf.transform.Find("blue").gameObject.SetActive(false);
            callSucessVriSuf.transform.Find("gold").gameObject.SetActive(false);
            callSucessVriSuf.transform.Find("blue").gameObject.SetActive(false);
            callloseVriSuf.transform.Find("gold").gameObject.SetActive(false);
            callloseVriSuf.transform.Find("blue").gameObject.SetActive(false);
            mingliaoSucessVriSuf.transform.Find("gold").gameObject.SetActive(false);
            mingliaoSucessVriSuf.transform.Find("blue").gameObject.SetActive(false);
            mingliaoloseVriSuf.transform.Find("gold").gameObject.SetActive(false);
            mingliaoloseVriSuf.transform.Find("blue").gameObject.SetActive(false);
        }

        /// <summary>
        /// 播放5人斗地主结算特效
        /// </summary>
        public override void Prog_PlayJzdFiveSettleMentEffect(string[] score)
        {
            // The container is shown before the reset and shown again at the end, so the chosen
            // banner is visible once the branches have run.
            _view.settlmentEffectVriSuf.SetActive(true);
            Prog_InitSettment();
            // Five-player layout: score[5] is the win seat, [6] the win type, [7] the rate and [8]
            // the mode. score[0] is this seat's score. Convert.ToInt32 throws on text that is not
            // a number.
            var winSeat = Convert.ToInt32(score[5]);
            var winType = Convert.ToInt32(score[6]);
            var winRate = Convert.ToInt32(score[7]); //春天倍数 1 x2  2  x4   3 x多
            var winMode = Convert.ToInt32(score[8]); //是否关乐子 1是关 2是开
            var seatScore = Convert.ToInt32(score[0]);
            // Win seat 0 picks a rate banner from this seat's score sign. Seats 1 to 3 pick a
            // success or lose banner. Any other value shows no banner, but the end still runs.
            switch (winSeat)
            {
                case 0:
                    // A score of exactly 0 takes the losing branch.
                    if (seatScore > 0)
                    {
                        //农民赢了
                        if (winMode == 2)
                        {
                            //打乐子
                            if (winRate == 1)
                            {
                                getOneVriSuf.SetActive(true);
                            }
                            else if (winRate == 2)
                            {
                                getTwoVriSuf.SetActive(true);
                            }
                            else if (winRate > 2)
                            {
                                quanjianVriSuf.SetActive(true);
                            }
                        }
                        else if (winMode == 1)
                        {
                            if (winRate == 1)
                            {
                                getSmallVriSuf.SetActive(true);
                            }
                            else if (winRate == 2)
                            {
                                getBigVriSuf.SetActive(true);
                            }
                            else if (winRate > 2)
                            {
                                quanjianVriSuf.SetActive(true);
                            }
                        }
                    }
                    else
                    {
                        //农民输了
                        if (winMode == 2)
                        {
                            //打乐子
                            if (winRate == 1)
                            {
                                wasgetSmallVriSuf.SetActive(true);
                            }
                            else if (winRate == 2)
                            {
                                wasgetBigVriSuf.SetActive(true);
                            }
                            else if (winRate > 2)
                            {
                                wasquanjianVriSuf.SetActive(true);
                            }
                        }
                        else if (winMode == 1)
                        {
                            if (winRate == 1)
                            {
                                wasgetOneVriSuf.SetActive(true);
                            }
                            else if (winRate == 2)
                            {
                                wasgetTwoVriSuf.SetActive(true);
                            }
                            else if (winRate > 2)
                            {
                                wasquanjianVriSuf.SetActive(true);
                            }
                        }
                    }

                    break;
                case 1:
                    // winType is used as an index into score, so it must stay inside the array.
                    // With winType 0 the index reads score[0], the same value as seatScore.
                    var ownerscore = Convert.ToInt32(score[winType]);
                    // winType 0 picks the gold variant for success and blue for loss. Any other
                    // value swaps them.
                    if (winType == 0)
                    {
                        // A score of 0 hides both the success and the lose banner.
                        nianliuSucessVriSuf.SetActive(ownerscore > 0);
                        nianliuSucessVriSuf.transform.Find("gold").gameObject.SetActive(ownerscore > 0);
                        nianliuloseVriSuf.SetActive(ownerscore < 0);
                        nianliuloseVriSuf.transform.Find("blue").gameObject.SetActive(ownerscore < 0);
                    }
                    else
                    {
                        nianliuSucessVriSuf.SetActive(ownerscore > 0);
                        nianliuSucessVriSuf.transform.Find("blue").gameObject.SetActive(ownerscore > 0);
                        nianliuloseVriSuf.SetActive(ownerscore < 0);
                        nianliuloseVriSuf.transform.Find("glod").gameObject.SetActive(ownerscore < 0);
                    }

                    break;
                case 2:
                    var ownerscore2 = Convert.ToInt32(score[winType]);
                    if (winType == 0)
                    {
                        callSucessVriSuf.SetActive(ownerscore2 > 0);
                        callSucessVriSuf.transform.Find("gold").gameObject.SetActive(ownerscore2 > 0);
                        callloseVriSuf.SetActive(ownerscore2 < 0);
                        callloseVriSuf.transform.Find("blue").gameObject.SetActive(ownerscore2 < 0);
                    }
                    else
                    {
                        callSucessVriSuf.SetActive(ownerscore2 > 0);
                        callSucessVriSuf.transform.Find("blue").gameObject.SetActive(ownerscore2 > 0);
                        callloseVriSuf.SetActive(ownerscore2 < 0);
                        callloseVriSuf.transform.Find("gold").gameObject.SetActive(ownerscore2 < 0);
                    }

                    break;
                case 3:
                    var ownerscore3 = Convert.ToInt32(score[winType]);
                    if (winType == 0)
                    {
                        mingliaoSucessVriSuf.SetActive(ownerscore3 > 0);
                        mingliaoSucessVriSuf.transform.Find("gold").gameObject.SetActive(ownerscore3 > 0);
                        mingliaoloseVriSuf.SetActive(ownerscore3 < 0);
                        mingliaoloseVriSuf.transform.Find("blue").gameObject.SetActive(ownerscore3 < 0);
                    }
                    else
                    {
                        mingliaoSucessVriSuf.SetActive(ownerscore3 > 0);
                        mingliaoSucessVriSuf.transform.Find("blue").gameObject.SetActive(ownerscore3 > 0);
                        mingliaoloseVriSuf.SetActive(ownerscore3 < 0);
                        mingliaoloseVriSuf.transform.Find("gold").gameObject.SetActive(ownerscore3 < 0);
                    }

                    break;
            }

            if (_view != null)
            {
                _view.settlmentEffectVriSuf.SetActive(true);
            }

            // Schedules the delayed match end even when no banner was selected.
            Prog_SettleMentEnd();
        }

        /// <summary>
        /// 播放4人斗地主结算特效
        /// </summary>
        public override void Prog_PlayJzdFourSettleMentEffect(string[] score)
        {
            // This reset uses the five-player nodes, which Start caches only for the five-player
            // game types.
            Prog_InitSettment();
            // Four-player layout: indices 4 to 7, one lower than the five-player layout. score[0]
            // is still this seat's score.
            var winSeat = Convert.ToInt32(score[4]);
            var winType = Convert.ToInt32(score[5]);
            var winRate = Convert.ToInt32(score[6]);
            var winMode = Convert.ToInt32(score[7]); //是否关乐子 1是关 2是开
            var seatScore = Convert.ToInt32(score[0]);
            switch (winSeat)
            {
                case 0:
                    if (seatScore > 0)
                    {
                        //农民赢了
                        if (winMode == 2)
                        {
                            //打乐子
                            if (winRate == 1)
                            {
                                getOneVriSuf.SetActive(true);
                            }
                            else if (winRate >= 2)
                            {
                                quanjianVriSuf.SetActive(true);
                            }
                        }
                        else if (winMode == 1)
                        {
                            if (winRate == 1)
                            {
                                getOneVriSuf.SetActive(true);
                            }
                            else if (winRate >= 2)
                            {
                                quanjianVriSuf.SetActive(true);
                            }
                        }
                    }
                    else
                    {
                        //农民输了
                        if (winMode == 2)
                        {
                            //打乐子
                            if (winRate == 1)
                            {
                                wasgetOneVriSuf.SetActive(true);
                            }
                            else if (winRate >= 2)
                            {
                                wasquanjianVriSuf.SetActive(true);
                            }
                        }
                        else if (winMode == 1)
                        {
                            if (winRate == 1)
                            {
                                wasgetOneVriSuf.SetActive(true);
                            }
                            else if (winRate >= 2)
                            {
                                wasquanjianVriSuf.SetActive(true);
                            }
                        }
                    }

                    break;
                case 1:
                    var ownerscore = Convert.ToInt32(score[winType]);
                    if (winType == 0)
                    {
                        nianliuSucessVriSuf.SetActive(ownerscore > 0);
                        nianliuSucessVriSuf.transform.Find("gold").gameObject.SetActive(ownerscore > 0);
                        nianliuloseVriSuf.SetActive(ownerscore < 0);
                        nianliuloseVriSuf.transform.Find("blue").gameObject.SetActive(ownerscore < 0);
                    }
                    else
                    {
                        nianliuSucessVriSuf.SetActive(ownerscore > 0);
                        nianliuSucessVriSuf.transform.Find("blue").gameObject.SetActive(ownerscore > 0);
                        nianliuloseVriSuf.SetActive(ownerscore < 0);
                        nianliuloseVriSuf.transform.Find("glod").gameObject.SetActive(ownerscore < 0);
                    }

                    break;
                case 2:
                    var ownerscore2 = Convert.ToInt32(score[winType]);
                    if (winType == 0)
                    {
                        callSucessVriSuf.SetActive(ownerscore2 > 0);
                        callSucessVriSuf.transform.Find("gold").gameObject.SetActive(ownerscore2 > 0);
                        callloseVriSuf.SetActive(ownerscore2 < 0);
                        callloseVriSuf.transform.Find("blue").gameObject.SetActive(ownerscore2 < 0);
                    }
                    else
                    {
                        callSucessVriSuf.SetActive(ownerscore2 > 0);
                        callSucessVriSuf.transform.Find("blue").gameObject.SetActive(ownerscore2 > 0);
                        callloseVriSuf.SetActive(ownerscore2 < 0);
                        callloseVriSuf.transform.Find("gold").gameObject.SetActive(ownerscore2 < 0);
                    }

                    break;
                case 3:
                    var ownerscore3 = Convert.ToInt32(score[winType]);
                    if (winType == 0)
                    {
                        mingliaoSucessVriSuf.SetActive(ownerscore3 > 0);
                        mingliaoSucessVriSuf.transform.Find("gold").gameObject.SetActive(ownerscore3 > 0);
                        mingliaoloseVriSuf.SetActive(ownerscore3 < 0);
                        mingliaoloseVriSuf.transform.Find("blue").gameObject.SetActive(ownerscore3 < 0);
                    }
                    else
                    {
                        mingliaoSucessVriSuf.SetActive(ownerscore3 > 0);
                        mingliaoSucessVriSuf.transform.Find("blue").gameObject.SetActive(ownerscore3 > 0);
                        mingliaoloseVriSuf.SetActive(ownerscore3 < 0);
                        mingliaoloseVriSuf.transform.Find("gold").gameObject.SetActive(ownerscore3 < 0);
                    }

                    break;
            }

            if (_view != null)
            {
                _view.settlmentEffectVriSuf.SetActive(true);
            }

            Prog_SettleMentEnd();
        }

        /// <summary>
        /// 播放王三斗地主结算特效
        /// </summary>
        public override void Prog_PlayWangSanSettleMentEffect(string[] score)
        {
            // Everything is hidden first, including the gold and blue children, so that only the
            // nodes chosen below are shown.
            youwinVriSuf.gameObject.SetActive(false);
            tiaoyaowinVriSuf.gameObject.SetActive(false);
            tianyaoloseVriSuf.gameObject.SetActive(false);
            dizhugiveupVriSuf.gameObject.SetActive(false);

            var niyingle = youwinVriSuf.transform.Find("niyingle").gameObject;
            var tiaoyaogold = tiaoyaowinVriSuf.transform.Find("gold").gameObject;
            var tiaoyaoblue = tiaoyaowinVriSuf.transform.Find("blue").gameObject;
            var tianyaogold = tianyaoloseVriSuf.transform.Find("gold").gameObject;
            var tianyaoblue = tianyaoloseVriSuf.transform.Find("blue").gameObject;
            var dizhugold = dizhugiveupVriSuf.transform.Find("gold").gameObject;
            var dizhublue = dizhugiveupVriSuf.transform.Find("blue").gameObject;

            niyingle.gameObject.SetActive(false);
            tiaoyaogold.gameObject.SetActive(false);
            tiaoyaoblue.gameObject.SetActive(false);
            tianyaogold.gameObject.SetActive(false);
            tianyaoblue.gameObject.SetActive(false);
            dizhugold.gameObject.SetActive(false);
            dizhublue.gameObject.SetActive(false);

            // Dealer seat and the TianYao value come from the desk proxy, which must already be
            // registered. A failed cast gives null, and the first member access then throws.
            var elteno = GameFacade.Instance.RetrieveProxy("JzdDeskProxy") as PririRex.PririRexDeskPController;
            // Subtracting '0' turns the digit character into its value. For example, with score[0]
            // = "215", winSeat is 2 and the score read below is 15. An empty score[0] throws.
            var winSeat = score[0][0] - '0';
            if (winSeat == 1)
            {
                // NDizhuSiteVriSuf == 0 selects the gold variant for a win and blue for a loss or
                // give-up. Any other value reverses the colours.
                if (elteno.NDizhuSiteVriSuf == 0)
                {
                    if (elteno.TianYaoVriSuf > 0)
                    {
                        tiaoyaogold.gameObject.SetActive(true);
                        tiaoyaowinVriSuf.SetActive(true);
                    }
                    else
                    {
                        niyingle.SetActive(true);
                        youwinVriSuf.SetActive(true);
                    }
                }
                else
                {
                    // When the seat is not 0 and TianYao is not positive, no banner is shown.
                    if (elteno.TianYaoVriSuf > 0)
                    {
                        tiaoyaoblue.gameObject.SetActive(true);
                        tiaoyaowinVriSuf.SetActive(true);
                    }
                }
            }
            else if (winSeat == 2)
            {
                // Outcome 2 with a positive TianYao shows the lose banner. Without it, only a
                // positive score shows the win banner.
                if (elteno.TianYaoVriSuf > 0)
                {
                    if (elteno.NDizhuSiteVriSuf == 0)
                    {
                        tianyaoblue.SetActive(true);
                    }
                    else
                    {
                        tianyaogold.SetActive(true);
                    }

                    tianyaoloseVriSuf.gameObject.SetActive(true);
                }
                else
                {
                    // Substring(1) drops the outcome digit. For example, "2-15" gives -15, which
                    // shows nothing.
                    var jzdScore = Convert.ToInt32(score[0].Substring(1));
                    if (jzdScore > 0)
                    {
                        niyingle.gameObject.SetActive(true);
                        youwinVriSuf.SetActive(true);
                    }
                }
            }
            else if (winSeat == 0)
            {
                if (elteno.NDizhuSiteVriSuf == 0)
                {
                    dizhublue.gameObject.SetActive(true);
                }
                else
                {
                    dizhugold.gameObject.SetActive(true);
                }

                dizhugiveupVriSuf.SetActive(true);
            }

            if (_view != null)
            {
                _view.settlmentEffectVriSuf.SetActive(true);
            }

            // The delayed match end is scheduled whatever the outcome was.
            Prog_SettleMentEnd();
        }
    }
}
