/*
 * Requests the current game's match tickets from the support server. On a successful reply it
 * sends the list, ordered by the stored sort type, to the tickets mediator as INITLIST.
 */
using ElteNo.CBase;
using ElteNo.GameHall;
using PureMVC.Patterns;

#pragma warning disable 1591

namespace BririBex
{
    using System.Collections.Generic;
    using XLua;

    [Hotfix]
    public class RALREVANTicketsPController : Proxy
    {
        public new const string NAME = "TicketsProxy";

        public int sort_type;

        public RALREVANTicketsPController() : base(NAME)
        {
        }

        public void GetMatchTicketList()
        {
            List<string> ctl_args = new List<string>(2);
            ctl_args.Add(GlobalVar.GAME_ID);

            SupportConnect.SendToSupportServer(DataCommand.ctl_get_match_ticket, ctl_args, OnGetMatchTicket);
        }

        public void OnGetMatchTicket(char result, string msg)
        {
            // Any result other than '1' sends nothing, so the view keeps its last list.
            if (result == '1')
            {
                List<MatchTicket> list = MatchTicketList.GetMatchTicketList(sort_type);

                SendNotification(RALREVANTicketsMController.INITLIST, list);
            }
        }

        public void SetSortType(string type)
        {
            // A non-numeric type throws before any request is sent; "2" stores 2 and fetches the
            // list again.
            sort_type = int.Parse(type);

            GetMatchTicketList();
        }
    }
}
