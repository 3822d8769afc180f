/*
 * Handles the share result text. A body of "-" gives the current game ShareFinish and resets the
 * share proxy, but only if a game exists. Any other body is split on commas. Field 0 equal to "0"
 * shows a tween alert and requests the share award for the "CircleFriend" or "CircleFriendmatch"
 * targets. Any other field 0 resets the share proxy. Both branches then send
 * "ChampionshipMediatorshare finish".
 */
using System;

namespace BririBex
{
    public class RALREVANOpenWxShareResultCController : PureMVC.Patterns.SimpleCommand
    {

        public override void Execute(PureMVC.Interfaces.INotification notification)
        {
            string noti = notification.Body as string;
            this.SendNotification("AlertMediatorset auto tween alert state",true);
            RALREVANSharePController curShareProxy = Facade.RetrieveProxy("ShareProxy") as RALREVANSharePController;
            TordaTia.RALREVANGamePController curGameProxy = Facade.RetrieveProxy("GameProxy") as TordaTia.RALREVANGamePController;
            // The body must be a non-null string, because any value other than "-" is split here.
            if (noti != "-")
            {
                string[] str = noti.Split(',');
                // Example: "0,CircleFriend" closes the mall share tips and the award tip, then
                // requests the award; "0,CircleFriendmatch" requests it without closing them;
                // "1,Friend" only resets the proxy.
                if (str[0].Equals("0"))
                {
                    this.SendNotification("deal auto tween alert", new RALREVANAlertTweenInfo(RALREVANTextManager.Instance.GetByID("120143"), 3f, MsgType.Nomal));
                    if (str[1].Equals("Friend"))
                    {

                    }
                    else if (str[1].Equals("CircleFriend"))
                    {
                        this.SendNotification("MallMediatorCloseShareTips");
                        this.SendNotification("AwardMediatorhide tip");
                        curShareProxy.GetShareAward();
                    }
                    // This check starts a new chain but cannot match together with "CircleFriend",
                    // so at most one award request is made.
                    if (str[1].Equals("CircleFriendmatch"))
                    {
                        curShareProxy.GetShareAward();
                    }
                    else if (str[1].Equals("Friendmatch"))
                    {

                    }
                }
                else
                {
                    curShareProxy.InitData();
                }
                if (curGameProxy.CurGame != null)
                    curGameProxy.CurGame.ShareFinish();
                this.SendNotification("ChampionshipMediatorshare finish");
            }
            else
            {
                if (curGameProxy.CurGame != null)
                {
                    curGameProxy.CurGame.ShareFinish();
                    curShareProxy.InitData();
                }
                this.SendNotification("ChampionshipMediatorshare finish");
            }
        }
    }
}
