namespace Msg.ClientMessage
{
    /// <summary>
    /// Message numbers of the chat server's packets. The server answers and relays under the number
    /// the client sent (a voice goes up as 4 and comes to the others as 4).
    /// </summary>
    public enum ChatProtocol : short
    {
        SERVER_TO_CLIENT_JOIN_ROOM = 1,
        SERVER_TO_CLIENT_LEAVE_ROOM = 2,
        SERVER_TO_CLIENT_SEND_MSG = 3,
        SERVER_TO_CLIENT_SEND_VOICE = 4,
        CLIENT_TO_SERVER_HEART = 5,
        SERVER_TO_CLIENT_HEART = 5,
    }
}
