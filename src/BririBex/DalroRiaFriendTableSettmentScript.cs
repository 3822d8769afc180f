/*
 * Handles the win animation and the delayed end of the game after a friend-table round is settled.
 * CheckIsWin shows the win animation for a winner and then, in both cases, calls SettleMentEnd.
 * SettleMentEnd starts StartEnd by its string name. StartEnd waits, then ends the current game
 * once the friend table reports an end score and a state of at least 2. Stop cancels that pending
 * coroutine.
 */
using System;
using System.Collections;
using UnityEngine;
using ElteNo.CBase;
using System.Collections.Generic;
using TordaTia;

namespace BririBex
{
    public class DalroRiaFriendTableSettmentScript : DalroRiaSettmentScript
    {
        #region method
        // Use this for initialization
        void Start()
        {
        }

        // Update is called once per frame
        void Update()
        {

        }

        // 播放结算动画
        public override IEnumerator PlayChuntianAnmition(PureDdzSettmentInfo info)
        {
            yield return base.PlayChuntianAnmition(info);
        }

        public override void Stop()
        {
            base.Stop();
            // StopCoroutine with a string only stops coroutines that were started with the same
            // string, so SettleMentEnd must keep starting StartEnd by name.
            StopCoroutine("StartEnd");
        }

        public override IEnumerator CheckIsWin(bool iswin)
        {
            if (_view == null)
                yield break;
            if(iswin)
            {
                // Exceptions from missing view objects are swallowed, which also skips
                // SettleMentEnd on that path.
                try
                {
                    _view._youwinPar.SetActive(true);
                    // Turning the animation object off and back on runs its disable and enable
                    // callbacks again, so it replays even if it was already active.
                    _view._youWinanmition.SetActive(false);
                    _view._youWinanmition.SetActive(true);
                    SettleMentEnd();
                }
                catch(Exception)
                {

                }
            }
            else
            {
                SettleMentEnd();
            }
            yield break;
        }

        // 播放结算动画之后消失界面
        public void SettleMentEnd()
        {
            StartCoroutine("StartEnd");
        }
        
        public IEnumerator StartEnd()
        {
            yield return new WaitForSeconds(3.25f);
            // The view can be torn down during the 3.25-second wait, so it is checked again after
            // the delay.
            if (_view == null)
                yield break;
            try
            {
                RALREVANGamePController gameProxy_DDZ = GameFacade.Instance.RetrieveProxy("GameProxy"
                                                       ) as RALREVANGamePController;
                // This is the same end condition that ShowScore uses to hide the continue and
                // cancel-room buttons, so the game only ends when those buttons are not offered.
                if (gameProxy_DDZ.CurGame != null && ElteNo.CBase.FriendTable.GetFriendEndScore() != null && ElteNo.CBase.FriendTable.GetFriendGameState() >= 2)
                {
                    gameProxy_DDZ.CurGame.End();
                }
            }
            catch (Exception)
            {

            }
            yield break;
        }
        #endregion
    }
}
