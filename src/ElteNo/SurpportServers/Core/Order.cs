namespace ElteNo.SurpportServers.Core
{
    /// <summary>
    /// How a game is entered; the value is the room type the game is played in.
    /// </summary>
    public class Order
    {
        public const int EnterGameModeFriendTable = (int)ElteNo.CBase.room_type.Friend;
    }
}
