/*
 * Fetches the room proxy and runs InitGameInfo and then InitRoomConfig on it, in that order, each
 * time the command executes.
 */
using TordaTia;
using BririBex;

public class SSWYGameConfigCController : PureMVC.Patterns.SimpleCommand
{
    public override void Execute(PureMVC.Interfaces.INotification notification)
    {
        BririBex.RALREVANRoomPController _roomPro = BririBex.GameFacade.Instance.RetrieveProxy("RoomProxy") as BririBex.RALREVANRoomPController;
        _roomPro.InitGameInfo();
        _roomPro.InitRoomConfig();
    }
}
