/*
 * Takes the player out of the lobby. It releases the "elteno login" mask and spinner, hides the
 * lobby, room, friend and club screens, and then destroys the popups. Unlike the hide-all command,
 * it releases only one keyed lock instead of forcing every lock off. It also tears down the login
 * view and more help views. PureMVC delivers each notification synchronously, so each view has
 * handled its message before the next line runs.
 */
namespace BririBex
{
    public class RALREVANLeaveLobbyCController : PureMVC.Patterns.SimpleCommand
    {

        public RALREVANLeaveLobbyCController()
            : base()
        {

        }
        public override void Execute(PureMVC.Interfaces.INotification notification)
        {
            // Releases the "elteno login" mask and spinner so they do not stay over the screen
            // that comes next.
            SSWYUIMask.Instance.UnLock("elteno login");
            SSWYUILoading.Instance.Hide("elteno login");

            // The main screens are hidden first, then the popups are destroyed.
            SendNotification("RoomMediatorclosexyxmenu");
            SendNotification("CommonLobbyMediatorHide");
            SendNotification("LobbyMediatorhide");
            SendNotification("RoomMediatorHide");
            SendNotification("FriendLobbyMediatorHide");
            SendNotification("CreateRoomMediatorHide");
            SendNotification("FriendClubMediatorhide");
            SendNotification("AgentCodeMediatorHide");
            // The login view is destroyed here, which the hide-all command does not do.
            SendNotification("LoginMediatordestroy");
            SendNotification("WheelToSignUpMediatorDestroy");
            SendNotification("UserRecallMediatordestroy");
            SendNotification("TopPriceMatchMediatordestroy");
            SendNotification("StoreMediatordestroy");
            SendNotification("MallMediatorDestroy");
            SendNotification("AwardMediatordestroy");
            SendNotification("BackPackMediatordestroy");
            SendNotification("LogMediatorDestroy");
            SendNotification("SafeBoxMediatorDestroy");
            SendNotification("UserInfoMediatordestroy");
            SendNotification("HeadPortraitMediatorDestroy");
            SendNotification("BindingNumMediatordestroy");
            SendNotification("ChangeNameMediatordestroy");
            SendNotification("GetPasswardMediatordestroy");
            SendNotification("GetPassworldMediatordestroy");
            SendNotification("MsgMediatordestroy");
            SendNotification("SetVoiceMediatordestroy");
            SendNotification("QAMediatorDestroy");
            SendNotification("TaskMediatordestory");
            SendNotification("TicketsMediatorDestroy");
            SendNotification("HelpMediatordestroy");
            // These help views receive "destroy" names here, so each mediator must handle these
            // exact strings for them to close.
            SendNotification("HelpPaiXingYSMediatordestroy");
            SendNotification("HelpPaiXingMCMediatordestroy");
            SendNotification("HelpPaiXingTDHMediatordestroy");
            SendNotification("HelpPaiXingHXMediatordestroy");
            SendNotification("HelpPaiXingNDGMediatordestroy");
            SendNotification("HelpPaiXingZJMediatordestroy");
            SendNotification("RALREVANHelpWsMControllerdestroy");
            // "LogMediatorDestroy" is also sent earlier in this list, so a mediator handling it
            // receives it twice.
            SendNotification("LogMediatorDestroy");
            SendNotification("LuckyCardMediatordestroy");
            SendNotification("MonthCardMediatordestroy");
            SendNotification("VipMediatordestroy");
            SendNotification("ChoosePayTypeMediatordestroy");
            SendNotification("RecordMediatordestroy");
            SendNotification("MahjongPlayBackMediatordestroy");
            SendNotification("PokerPlayBackMediatordestroy");
            SendNotification("HelpMainMediatordestroy");
            SendNotification("TradeMediatordestroy");
            SendNotification("RALREVANTipBoxMControllerdestroy");
            // The strings must match the mediators' names exactly, including casing and spelling.
            SendNotification("RollingBallMediatordestroy");
        }
    }
}
