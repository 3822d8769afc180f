/*
 * Shows the settlement banners for a friend-table game and then, after a delay, ends the current
 * game. Start caches the banner nodes found under _view.settlmentEffect, picking a set by game
 * type. Each Play*SettleMentEffect method hides its banners, decodes the score strings it is
 * given, switches on the matching banner and colour child, then calls SettleMentEnd. The draw and
 * win coroutines also finish through SettleMentEnd, which starts StartEnd; Stop cancels that
 * pending end. Start has to run before any Play method, because the Play methods read the cached
 * fields.
 */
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

        /// <summary>
        /// Each get/was pair is shown from the two sides of one outcome. A get* banner shows when
        /// the seat score is positive, and a was* banner shows when it is zero or negative. Start
        /// fills these fields only for JZD_WUJUSANSHENG and JZD_LIQUAN.
        /// </summary>
        private GameObject getTwo;
        private GameObject wasgetTwo;
        private GameObject getOne;
        private GameObject wasgetOne;
        private GameObject quanjian;
        private GameObject wasquanjian;
        private GameObject getBig;
        private GameObject wasgetBig;
        private GameObject getSmall;
        private GameObject wasgetSmall;
        /// <summary>
        /// These success/lose pairs serve winSeat 1 (nianliu), 2 (call) and 3 (mingliao). Each one
        /// has two colour children, gold and blue, except nianliulose, whose children are named
        /// glod and blue.
        /// </summary>
        private GameObject callSucess;
        private GameObject calllose;
        private GameObject mingliaolose;
        private GameObject mingliaoSucess;
        private GameObject nianliuSucess;
        private GameObject nianliulose;

        #endregion

        #region 斗地主

        /// <summary>
        /// 仅你赢
        /// </summary>
        private GameObject youwin;
        /// <summary>
        /// 天妖win
        /// </summary>
        private GameObject tiaoyaowin;
        /// <summary>
        /// 天妖lost
        /// </summary>
        private GameObject tianyaolose;
        /// <summary>
        /// The banner for WangSan outcome code 0. Like tiaoyaowin and tianyaolose, it has gold and
        /// blue children.
        /// </summary>
        private GameObject dizhugiveup;

        #endregion

        #endregion

        #region Unity回调

        /// <summary>
        /// Caches the effect nodes once, by game type. Only the nodes of the current type are
        /// looked up, so the fields of the other type stay null. Transform.Find returns null for a
        /// missing child, and the .gameObject after it then throws, so every child name here must
        /// exist under settlmentEffect.
        /// </summary>
        private void Start()
        {
            // Only the two five-round types and JZD_FOUR fill any fields here. For every other
            // game type, all banner fields stay unset.
            switch (GlobalVar.GetGameIdType(GlobalVar.GAME_ID))
            {
                case GameId_Type.JZD_WUJUSANSHENG:
                case GameId_Type.JZD_LIQUAN:
                    getTwo = _view.settlmentEffect.transform.Find("getTwo").gameObject;
                    wasgetTwo = _view.settlmentEffect.transform.Find("wasgetTwo").gameObject;
                    getOne = _view.settlmentEffect.transform.Find("getOne").gameObject;
                    wasgetOne = _view.settlmentEffect.transform.Find("wasgetOne").gameObject;
                    quanjian = _view.settlmentEffect.transform.Find("quanjian").gameObject;
                    wasquanjian = _view.settlmentEffect.transform.Find("wasquanjian").gameObject;
                    getBig = _view.settlmentEffect.transform.Find("getBig").gameObject;
                    wasgetBig = _view.settlmentEffect.transform.Find("wasgetBig").gameObject;
                    getSmall = _view.settlmentEffect.transform.Find("getSmall").gameObject;
                    wasgetSmall = _view.settlmentEffect.transform.Find("wasgetSmall").gameObject;
                    callSucess = _view.settlmentEffect.transform.Find("callSucess").gameObject;
                    calllose = _view.settlmentEffect.transform.Find("calllose").gameObject;
                    mingliaolose = _view.settlmentEffect.transform.Find("mingliaolose").gameObject;
                    mingliaoSucess = _view.settlmentEffect.transform.Find("mingliaoSucess").gameObject;
                    nianliuSucess = _view.settlmentEffect.transform.Find("nianliuSucess").gameObject;
                    nianliulose = _view.settlmentEffect.transform.Find("nianliulose").gameObject;
                    break;
                case GameId_Type.JZD_FOUR:
                    youwin = _view.settlmentEffect.transform.Find("youwin").gameObject;
                    // The field tiaoyaowin is bound to the child named tianyaowin, so the field
                    // name and the node name differ.
                    tiaoyaowin = _view.settlmentEffect.transform.Find("tianyaowin").gameObject;
                    tianyaolose = _view.settlmentEffect.transform.Find("tianyaolose").gameObject;
                    dizhugiveup = _view.settlmentEffect.transform.Find("dizhugiveup").gameObject;
                    break;
            }
        }

        private void Update()
        {
        }

        #endregion

        #region 平局动画

        /// <summary>
        /// Plays the draw sound, restarts the draw animation and schedules the game end. It never
        /// yields a value, so the coroutine finishes on its first step.
        /// </summary>
        public override IEnumerator PlayPingjuAnmition()
        {
            if (_view != null)
            {
                PririRex.PririRexSoundHelper.instance.PlayEffectSound("18");
                // Any exception here is swallowed. The coroutine still ends normally, but
                // SettleMentEnd is skipped if the throw comes before it.
                try
                {
                    // Turning the object off and then on makes it go through OnDisable and
                    // OnEnable again, even if it is still active from an earlier round.
                    _view._pingjuAnmitation.SetActive(false);
                    _view._pingjuAnmitation.SetActive(true);
                    SettleMentEnd();
                }
                catch (Exception e)
                {
                }
            }

            // When _view is null, neither the animation nor SettleMentEnd runs, so the game-end
            // timer is never started.
            yield break;
        }

        #endregion

        /// <summary>
        /// 检查是否胜利  
        /// </summary>
        /// <returns></returns>
        public override IEnumerator CheckIsWin(bool iswin)
        {
            // Without a view, nothing happens, and the end timer is not started either.
            if (_view != null)
            {
                // A win shows the win panel and restarts its animation before starting the end
                // timer. A loss only starts the timer.
                if (iswin)
                {
                    // Exceptions are swallowed here. If the throw comes before SettleMentEnd, the
                    // win path never starts the end timer, while the loss path always does.
                    try
                    {
                        _view._youwinPar.SetActive(true);
                        _view._youWinanmition.SetActive(false);
                        _view._youWinanmition.SetActive(true);
                        SettleMentEnd();

                    }
                    catch (Exception e)
                    {
                    }
                }
                else
                {
                    SettleMentEnd();
                }
            }

            yield break;
        }

        /// <summary>
        /// 结算完毕
        /// </summary>
        public void SettleMentEnd()
        {
            // Started by its string name so that Stop can stop it with
            // StopCoroutine("StartEnd"). A coroutine started by name can only be stopped by name.
            StartCoroutine("StartEnd");
        }

        /// <summary>
        /// 断开连接如果打完五局三胜模式 调取客户端结算
        /// </summary>
        /// <returns></returns>
        public IEnumerator StartEnd()
        {
            // The 3.25 second delay gives the banners time to show before the game ends. Stop
            // cancels the coroutine during this wait.
            yield return new WaitForSeconds(3.25f);
            // The view may have been destroyed during the wait. In that case the game is not
            // ended.
            if (_view != null)
            {
                try
                {
                    // The "as" cast gives null if the proxy is missing or of another type. The
                    // read of game.CurGame then throws, the catch swallows it, and the game is
                    // left running.
                    var game = GameFacade.Instance.RetrieveProxy("GameProxy") as TordaTia.RALREVANGamePController;
                    // All three conditions must hold to end the game: a current game exists, the
                    // friend table has an end score, and its state is 2 or higher. With state 0 or
                    // 1 the game stays open.
                    if (game.CurGame != null && FriendTable.GetFriendEndScore() != null &&
                        FriendTable.GetFriendGameState() >= 2)
                    {
                        game.CurGame.End();
                    }
                }
                catch (Exception e)
                {
                }
            }
        }

        /// <summary>
        /// Cancels the delayed StartEnd after the base stop work. Without this, an interrupted
        /// settlement could still end the game 3.25 seconds later.
        /// </summary>
        public override void Stop()
        {
            base.Stop();
            StopCoroutine("StartEnd");
        }

        /// <summary>
        /// Hides all sixteen five-round banners and their colour children, so only the banner
        /// chosen next is visible. It reads every one of those fields, so Start must have run with
        /// a five-round game type.
        /// </summary>
        private void InitSettment()
        {
            getTwo.SetActive(false);
            wasgetTwo.SetActive(false);
            getOne.SetActive(false);
            wasgetOne.SetActive(false);
            quanjian.SetActive(false);
            wasquanjian.SetActive(false);
            getBig.SetActive(false);
            wasgetBig.SetActive(false);
            getSmall.SetActive(false);
            wasgetSmall.SetActive(false);
            callSucess.SetActive(false);
            calllose.SetActive(false);
            mingliaolose.SetActive(false);
            mingliaoSucess.SetActive(false);
            mingliaoSucess.SetActive(false);
            nianliuSucess.SetActive(false);
            nianliulose.SetActive(false);

            // These child names must match the hierarchy exactly. The glod name on nianliulose is
            // the same one the Play methods look up later.
            nianliuSucess.transform.Find("gold").gameObject.SetActive(false);
            nianliuSucess.transform.Find("blue").gameObject.SetActive(false);
            nianliulose.transform.Find("glod").gameObject.SetActive(false);
            nianliulose.transform.Find("blue").gameObject.SetActive(false);
            callSucess.transform.Find("gold").gameObject.SetActive(false);
            callSucess.transform.Find("blue").gameObject.SetActive(false);
            calllose.transform.Find("gold").gameObject.SetActive(false);
            calllose.transform.Find("blue").gameObject.SetActive(false);
            mingliaoSucess.transform.Find("gold").gameObject.SetActive(false);
            mingliaoSucess.transform.Find("blue").gameObject.SetActive(false);
            mingliaolose.transform.Find("gold").gameObject.SetActive(false);
            mingliaolose.transform.Find("blue").gameObject.SetActive(false);
        }

        /// <summary>
        /// 播放5人斗地主结算特效
        /// </summary>
        public override void PlayJzdFiveSettleMentEffect(string[] score)
        {
            // Shows the effect root before the reset, and again at the end. The four-player method
            // only shows the root at the end.
            _view.settlmentEffect.SetActive(true);
            InitSettment();
            // score[5] to score[8] hold the outcome fields, and score[0] is the seat score used by
            // winSeat 0. For example, {"30","-10","-10","-10","-10","0","0","2","2"} gives winSeat
            // 0, winRate 2, winMode 2 and seatScore 30, which shows getTwo. A non-numeric entry
            // makes Convert.ToInt32 throw FormatException, and a shorter array throws
            // IndexOutOfRangeException.
            var winSeat = Convert.ToInt32(score[5]);
            var winType = Convert.ToInt32(score[6]);
            var winRate = Convert.ToInt32(score[7]); //春天倍数 1 x2  2  x4   3 x多
            var winMode = Convert.ToInt32(score[8]); //是否关乐子 1是关 2是开
            var seatScore = Convert.ToInt32(score[0]);
            // winSeat picks the banner family: 0 for get/was, 1 for nianliu, 2 for call and 3 for
            // mingliao. Any other value shows no banner, but the root is still shown and the end
            // timer still starts.
            switch (winSeat)
            {
                case 0:
                    // A seat score of exactly zero takes the losing branch.
                    if (seatScore > 0)
                    {
                        //农民赢了
                        if (winMode == 2)
                        {
                            //打乐子
                            if (winRate == 1)
                            {
                                getOne.SetActive(true);
                            }
                            else if (winRate == 2)
                            {
                                getTwo.SetActive(true);
                            }
                            else if (winRate > 2)
                            {
                                quanjian.SetActive(true);
                            }
                        }
                        else if (winMode == 1)
                        {
                            if (winRate == 1)
                            {
                                getSmall.SetActive(true);
                            }
                            else if (winRate == 2)
                            {
                                getBig.SetActive(true);
                            }
                            else if (winRate > 2)
                            {
                                quanjian.SetActive(true);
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
                                wasgetOne.SetActive(true);
                            }
                            else if (winRate == 2)
                            {
                                wasgetTwo.SetActive(true);
                            }
                            else if (winRate > 2)
                            {
                                wasquanjian.SetActive(true);
                            }
                        }
                        else if (winMode == 1)
                        {
                            if (winRate == 1)
                            {
                                wasgetSmall.SetActive(true);
                            }
                            else if (winRate == 2)
                            {
                                wasgetBig.SetActive(true);
                            }
                            else if (winRate > 2)
                            {
                                wasquanjian.SetActive(true);
                            }
                        }
                    }

                    break;
                case 1:
                    // winType serves as both an index into score and a colour switch. Tracing case
                    // 1: winType 0 with score[0] = "12" shows nianliuSucess with its gold child.
                    // winType 3 with score[3] = "-8" shows nianliulose with its glod child, so the
                    // colours are swapped.
                    var ownerscore = Convert.ToInt32(score[winType]);
                    if (winType == 0)
                    {
                        // A score of 0 shows neither the success banner nor the lose banner of
                        // this pair.
                        nianliuSucess.SetActive(ownerscore > 0);
                        nianliuSucess.transform.Find("gold").gameObject.SetActive(ownerscore > 0);
                        nianliulose.SetActive(ownerscore < 0);
                        nianliulose.transform.Find("blue").gameObject.SetActive(ownerscore < 0);
                    }
                    else
                    {
                        nianliuSucess.SetActive(ownerscore > 0);
                        nianliuSucess.transform.Find("blue").gameObject.SetActive(ownerscore > 0);
                        nianliulose.SetActive(ownerscore < 0);
                        nianliulose.transform.Find("glod").gameObject.SetActive(ownerscore < 0);
                    }

                    break;
                case 2:
                    // Same decoding as case 1, applied to the call pair.
                    var ownerscore2 = Convert.ToInt32(score[winType]);
                    if (winType == 0)
                    {
                        callSucess.SetActive(ownerscore2 > 0);
                        callSucess.transform.Find("gold").gameObject.SetActive(ownerscore2 > 0);
                        calllose.SetActive(ownerscore2 < 0);
                        calllose.transform.Find("blue").gameObject.SetActive(ownerscore2 < 0);
                    }
                    else
                    {
                        callSucess.SetActive(ownerscore2 > 0);
                        callSucess.transform.Find("blue").gameObject.SetActive(ownerscore2 > 0);
                        calllose.SetActive(ownerscore2 < 0);
                        calllose.transform.Find("gold").gameObject.SetActive(ownerscore2 < 0);
                    }

                    break;
                case 3:
                    // Same decoding as case 1, applied to the mingliao pair.
                    var ownerscore3 = Convert.ToInt32(score[winType]);
                    if (winType == 0)
                    {
                        mingliaoSucess.SetActive(ownerscore3 > 0);
                        mingliaoSucess.transform.Find("gold").gameObject.SetActive(ownerscore3 > 0);
                        mingliaolose.SetActive(ownerscore3 < 0);
                        mingliaolose.transform.Find("blue").gameObject.SetActive(ownerscore3 < 0);
                    }
                    else
                    {
                        mingliaoSucess.SetActive(ownerscore3 > 0);
                        mingliaoSucess.transform.Find("blue").gameObject.SetActive(ownerscore3 > 0);
                        mingliaolose.SetActive(ownerscore3 < 0);
                        mingliaolose.transform.Find("gold").gameObject.SetActive(ownerscore3 < 0);
                    }

                    break;
            }

            if (_view != null)
            {
                _view.settlmentEffect.SetActive(true);
            }

            // Every path through the switch ends here, so the delayed game end is always
            // scheduled.
            SettleMentEnd();
        }

        /// <summary>
        /// 播放4人斗地主结算特效
        /// </summary>
        public override void PlayJzdFourSettleMentEffect(string[] score)
        {
            // The fields sit one index lower than in the five-player layout, at score[4] to
            // score[7]. For example, {"-20","5","5","10","0","0","1","1"} gives winSeat 0, winRate
            // 1, winMode 1 and seatScore -20, which shows wasgetOne.
            InitSettment();
            var winSeat = Convert.ToInt32(score[4]);
            var winType = Convert.ToInt32(score[5]);
            var winRate = Convert.ToInt32(score[6]);
            var winMode = Convert.ToInt32(score[7]); //是否关乐子 1是关 2是开
            var seatScore = Convert.ToInt32(score[0]);
            // Only winRate 1 versus 2 or more matters here, and winMode 1 and 2 pick the same
            // banners. The getTwo, getBig and getSmall families therefore stay hidden in this
            // layout.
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
                                getOne.SetActive(true);
                            }
                            else if (winRate >= 2)
                            {
                                quanjian.SetActive(true);
                            }
                        }
                        else if (winMode == 1)
                        {
                            if (winRate == 1)
                            {
                                getOne.SetActive(true);
                            }
                            else if (winRate >= 2)
                            {
                                quanjian.SetActive(true);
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
                                wasgetOne.SetActive(true);
                            }
                            else if (winRate >= 2)
                            {
                                wasquanjian.SetActive(true);
                            }
                        }
                        else if (winMode == 1)
                        {
                            if (winRate == 1)
                            {
                                wasgetOne.SetActive(true);
                            }
                            else if (winRate >= 2)
                            {
                                wasquanjian.SetActive(true);
                            }
                        }
                    }

                    break;
                // Cases 1 to 3 decode winType exactly as in the five-player method.
                case 1:
                    var ownerscore = Convert.ToInt32(score[winType]);
                    if (winType == 0)
                    {
                        nianliuSucess.SetActive(ownerscore > 0);
                        nianliuSucess.transform.Find("gold").gameObject.SetActive(ownerscore > 0);
                        nianliulose.SetActive(ownerscore < 0);
                        nianliulose.transform.Find("blue").gameObject.SetActive(ownerscore < 0);
                    }
                    else
                    {
                        nianliuSucess.SetActive(ownerscore > 0);
                        nianliuSucess.transform.Find("blue").gameObject.SetActive(ownerscore > 0);
                        nianliulose.SetActive(ownerscore < 0);
                        nianliulose.transform.Find("glod").gameObject.SetActive(ownerscore < 0);
                    }

                    break;
                case 2:
                    var ownerscore2 = Convert.ToInt32(score[winType]);
                    if (winType == 0)
                    {
                        callSucess.SetActive(ownerscore2 > 0);
                        callSucess.transform.Find("gold").gameObject.SetActive(ownerscore2 > 0);
                        calllose.SetActive(ownerscore2 < 0);
                        calllose.transform.Find("blue").gameObject.SetActive(ownerscore2 < 0);
                    }
                    else
                    {
                        callSucess.SetActive(ownerscore2 > 0);
                        callSucess.transform.Find("blue").gameObject.SetActive(ownerscore2 > 0);
                        calllose.SetActive(ownerscore2 < 0);
                        calllose.transform.Find("gold").gameObject.SetActive(ownerscore2 < 0);
                    }

                    break;
                case 3:
                    var ownerscore3 = Convert.ToInt32(score[winType]);
                    if (winType == 0)
                    {
                        mingliaoSucess.SetActive(ownerscore3 > 0);
                        mingliaoSucess.transform.Find("gold").gameObject.SetActive(ownerscore3 > 0);
                        mingliaolose.SetActive(ownerscore3 < 0);
                        mingliaolose.transform.Find("blue").gameObject.SetActive(ownerscore3 < 0);
                    }
                    else
                    {
                        mingliaoSucess.SetActive(ownerscore3 > 0);
                        mingliaoSucess.transform.Find("blue").gameObject.SetActive(ownerscore3 > 0);
                        mingliaolose.SetActive(ownerscore3 < 0);
                        mingliaolose.transform.Find("gold").gameObject.SetActive(ownerscore3 < 0);
                    }

                    break;
            }

            if (_view != null)
            {
                _view.settlmentEffect.SetActive(true);
            }

            // As in the five-player method, the end timer starts whatever banner was chosen.
            SettleMentEnd();
        }

        /// <summary>
        /// 播放王三斗地主结算特效
        /// </summary>
        public override void PlayWangSanSettleMentEffect(string[] score)
        {
            // Resets only the four JZD_FOUR banners, so Start must have run with that game type.
            // InitSettment is not used here.
            youwin.gameObject.SetActive(false);
            tiaoyaowin.gameObject.SetActive(false);
            tianyaolose.gameObject.SetActive(false);
            dizhugiveup.gameObject.SetActive(false);

            // The colour children are looked up on every call and then hidden, so only the one
            // chosen below becomes visible.
            var niyingle = youwin.transform.Find("niyingle").gameObject;
            var tiaoyaogold = tiaoyaowin.transform.Find("gold").gameObject;
            var tiaoyaoblue = tiaoyaowin.transform.Find("blue").gameObject;
            var tianyaogold = tianyaolose.transform.Find("gold").gameObject;
            var tianyaoblue = tianyaolose.transform.Find("blue").gameObject;
            var dizhugold = dizhugiveup.transform.Find("gold").gameObject;
            var dizhublue = dizhugiveup.transform.Find("blue").gameObject;

            niyingle.gameObject.SetActive(false);
            tiaoyaogold.gameObject.SetActive(false);
            tiaoyaoblue.gameObject.SetActive(false);
            tianyaogold.gameObject.SetActive(false);
            tianyaoblue.gameObject.SetActive(false);
            dizhugold.gameObject.SetActive(false);
            dizhublue.gameObject.SetActive(false);

            // The landlord seat and TianYao come from the desk proxy, not from score. If the proxy
            // is missing or of another type, the "as" cast gives null and the reads below throw.
            var elteno = GameFacade.Instance.RetrieveProxy("JzdDeskProxy") as PririRex.PririRexDeskPController;
            // score[0] packs an outcome code in its first character, followed by points.
            // Subtracting '0' turns the digit character into its value, so "2-15" gives winSeat 2
            // and, further down, jzdScore -15. An empty score[0] throws IndexOutOfRangeException.
            var winSeat = score[0][0] - '0';
            // Code 1 with TianYao above zero shows the tianyao win banner. Without TianYao, youwin
            // shows only when NDizhuSite is 0, and otherwise no banner appears.
            if (winSeat == 1)
            {
                // NDizhuSite == 0 selects the gold variant for a win and blue for a loss or
                // give-up. Any other value reverses the colours.
                if (elteno.NDizhuSite == 0)
                {
                    if (elteno.TianYao > 0)
                    {
                        tiaoyaogold.gameObject.SetActive(true);
                        tiaoyaowin.SetActive(true);
                    }
                    else
                    {
                        niyingle.SetActive(true);
                        youwin.SetActive(true);
                    }
                }
                else
                {
                    if (elteno.TianYao > 0)
                    {
                        tiaoyaoblue.gameObject.SetActive(true);
                        tiaoyaowin.SetActive(true);
                    }
                }
            }
            else if (winSeat == 2)
            {
                // For code 2, the banner colours run opposite to those picked for code 1.
                if (elteno.TianYao > 0)
                {
                    if (elteno.NDizhuSite == 0)
                    {
                        tianyaoblue.SetActive(true);
                    }
                    else
                    {
                        tianyaogold.SetActive(true);
                    }

                    tianyaolose.gameObject.SetActive(true);
                }
                else
                {
                    // Without TianYao, the points after the first character decide. A value of
                    // zero or less shows no banner.
                    var jzdScore = Convert.ToInt32(score[0].Substring(1));
                    if (jzdScore > 0)
                    {
                        niyingle.gameObject.SetActive(true);
                        youwin.SetActive(true);
                    }
                }
            }
            else if (winSeat == 0)
            {
                // The give-up banner is always shown for code 0, only its colour varies. Codes
                // other than 0, 1 and 2 show nothing.
                if (elteno.NDizhuSite == 0)
                {
                    dizhublue.gameObject.SetActive(true);
                }
                else
                {
                    dizhugold.gameObject.SetActive(true);
                }

                dizhugiveup.SetActive(true);
            }

            if (_view != null)
            {
                _view.settlmentEffect.SetActive(true);
            }

            // The end timer is scheduled whichever outcome code was decoded.
            SettleMentEnd();
        }
    }
}
