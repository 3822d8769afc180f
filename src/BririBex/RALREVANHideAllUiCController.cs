/*
 * Closes every lobby popup at once. It force-clears the mask and spinner, then broadcasts a fixed
 * list of destroy, hide and close notifications. PureMVC matches notification names exactly, so
 * each string must equal the name its mediator handles, including its casing and spelling.
 */
namespace BririBex {
    public class RALREVANHideAllUiCController : PureMVC.Patterns.SimpleCommand {
        public RALREVANHideAllUiCController() : base() { }

        public override void Execute(PureMVC.Interfaces.INotification notification) {
            // ForceUnLock and ForceHide take no key, unlike the keyed UnLock and Hide used
            // elsewhere, so locks held under any key are cleared.
            SSWYUIMask.Instance.ForceUnLock();
            SSWYUILoading.Instance.ForceHide();
            // Spellings and casing vary across entries ("Destroy", "destroy", "destory") and must
            // be kept as they stand, since each must match what its mediator listens for.
            SendNotification("QAMediatorDestroy");
            SendNotification("MsgMediatordestroy");
            SendNotification("UserInfoMediatordestroy");
            SendNotification("GetPasswardMediatordestroy");
            SendNotification("SetVoiceMediatordestroy");
            SendNotification("BackPackMediatordestroy");
            SendNotification("SafeBoxMediatorDestroy");
            SendNotification("IDVersificationMediatordestroy");
            SendNotification("StoreMediatordestroy");
            SendNotification("GetPassworldMediatordestroy");
            SendNotification("ChangeNameMediatordestroy");
            SendNotification("BindingNumMediatordestroy");
            SendNotification("MallMediatorDestroy");
            SendNotification("SetAddressMediatordestroy");
            SendNotification("HeadPortraitMediatorDestroy");
            SendNotification("TicketsMediatorDestroy");
            SendNotification("FlickingMediatordestroy");
            SendNotification("TaskMediatordestory");
            SendNotification("WheelToSignUpMediatorDestroy");
            // A few entries send close or hide variants instead of destroy; which one a view gets
            // depends on the name its mediator handles.
            SendNotification("CommonLobbyMediatorCloseSharePage");
            SendNotification("RoomMediatorclosewindows");
            SendNotification("CreateRoomMediatorHide");
            SendNotification("LogMediatorDestroy");
            SendNotification("AwardMediatordestroy");
            SendNotification("UserRecallMediatordestroy");
            SendNotification("TopPriceMatchMediatordestroy");
            SendNotification("LuckyCardMediatordestroy");
            SendNotification("MonthCardMediatordestroy");
            SendNotification("HelpMediatordestroy");
            SendNotification("VipMediatordestroy");
            // The help-card entries here use "Hide", while the leave-lobby command sends "destroy"
            // names for the same help views.
            SendNotification("AgentCodeMediatorHide");
            SendNotification("HelpPaiXingYSMediatorHide");
            SendNotification("HelpPaiXingMCMediatorHide");
            SendNotification("HelpPaiXingTDHMediatorHide");
            SendNotification("RecordMediatordestroy");
            SendNotification("MahjongPlayBackMediatordestroy");
            SendNotification("PokerPlayBackMediatordestroy");
            SendNotification("ShareMediatordestroy");
            SendNotification("FriendClubMediatorhide");
            SendNotification("HelpMainMediatordestroy");
            SendNotification("TradeMediatordestroy");
            SendNotification("RollingBallMediatordestroy");
            SendNotification("RALREVANTipBoxMControllerdestroy");
        }
    }
}
