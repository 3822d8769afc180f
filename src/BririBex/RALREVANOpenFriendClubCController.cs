/*
 * Opens a friend club view by sending "FriendClubMediatorshowclub". A non-negative body is sent as
 * the index, and a null body counts as 0. A negative body instead sends the friend club proxy's
 * currentClubID, but only while that proxy is active.
 */
using UnityEngine;

namespace BririBex
{
    public class RALREVANOpenFriendClubCController : PureMVC.Patterns.SimpleCommand
    {

        public override void Execute(PureMVC.Interfaces.INotification notification)
        {
            int index = 0;
            if (notification.Body != null)
            {
                index = (int)notification.Body;
            }
            // Example: a body of -1 with an inactive proxy sends nothing at all.
            if (index >= 0)
            {
                this.SendNotification("FriendClubMediatorshowclub", index);
            }
            else
            {
                RALREVANFriendClubPController curFriend = GameFacade.Instance.RetrieveProxy("FriendClubProxy") as RALREVANFriendClubPController;
                if (curFriend.isActive)
                {
                    this.SendNotification("FriendClubMediatorshowclub", curFriend.currentClubID);
                }
            }
        }
    }
}
