/*
 * Refreshes the championship view from the match that belongs to the GameProxy's MatchID. Execute
 * looks up the current match room and its match object. With no room it returns silently, and with
 * no match object it logs a warning. States up to Match_Init show the wait view and states from
 * Match_III_Start on show settlement. The states between reach DealMyState, which tells the
 * current game of the change and picks a championship notification from the user's match state.
 */
using UnityEngine;

using ElteNo.CBase;
using ElteNo.GameHall;

namespace BririBex
{
    public class RALREVANUpdateMatchStateCController : PureMVC.Patterns.SimpleCommand
    {

        public override void Execute(PureMVC.Interfaces.INotification notification)
        {
            TordaTia.RALREVANGamePController curRoomProxy = Facade.RetrieveProxy("GameProxy") as TordaTia.RALREVANGamePController;
            int matchID = curRoomProxy.MatchID;
            MatchRoom matchRoomObj = XDataMessage.m_GameClient.curMatchRoom;
            if (matchRoomObj == null)
            {
                return;
            }
            ChampMatchObj matchObj = matchRoomObj.GetMatchObj(matchID);
            if (matchObj != null)
            {
                ChampMatch_State match_state = matchObj.match_state;
                UserChMatch_State user_mstate = matchObj.user_mstate;
                // These comparisons rely on the numeric order of ChampMatch_State; a state
                // strictly between Match_Init and Match_III_Start falls through to DealMyState.
                if (match_state <= ChampMatch_State.Match_Init)
                {
                    this.SendNotification("ChampionshipMediatorshow wait", true);
                    return;
                }
                else if (match_state >= ChampMatch_State.Match_III_Start)
                {
                    this.SendNotification("ChampionshipMediatorshow settlement");
                    return;
                }
                DealMyState(user_mstate, match_state, matchObj);
            }
            else
            {
                Debug.LogWarning(" matchObj == null ");
            }
        }
        private void DealMyState(UserChMatch_State user_mstate, ChampMatch_State match_state, ChampMatchObj matchObj)
        {
            //比赛场次数字
            int curStageInt = ((int)match_state) - 3;
            RALREVANPlayerPController curPlayerProxy = Facade.RetrieveProxy("PlayerProxy") as RALREVANPlayerPController;
            TordaTia.RALREVANGamePController curGameProxy = Facade.RetrieveProxy("GameProxy") as TordaTia.RALREVANGamePController;
            // CurGame must be set here, since MatchStateChange is called before any user state is
            // checked.
            curGameProxy.CurGame.MatchStateChange();
            // End sends nothing, and a user state not listed in this chain also sends nothing.
            if (user_mstate == UserChMatch_State.Not_Start)
            {
                this.SendNotification("ChampionshipMediatorshow wait", true);
            }
            else if (user_mstate == UserChMatch_State.End)
            {
            }
            else if (user_mstate == UserChMatch_State.Finish)
            {
                this.SendNotification("ChampionshipMediatorset table wait", true);
            }
            else if (user_mstate == UserChMatch_State.Kickout)
            {
                // Kickout and OnPlay outside Match_III_End both send stage info with true.
                this.SendNotification("ChampionshipMediatorshow stage info", true);
            }
            else if (user_mstate == UserChMatch_State.UnStart)
            {
                this.SendNotification("ChampionshipMediatorhide");
            }
            else if (user_mstate == UserChMatch_State.OnPlay)
            {
                if (match_state == ChampMatch_State.Match_III_End)
                {
                    this.SendNotification("ChampionshipMediatorshow settlement");
                }
                else
                {
                    this.SendNotification("ChampionshipMediatorshow stage info", true);
                }
            }
            else if (user_mstate == UserChMatch_State.Max_Matchs)
            {
                this.SendNotification("ChampionshipMediatorshow settlement");
            }
        }
    }
}
