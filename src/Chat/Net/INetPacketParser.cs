namespace Chat.Net
{
    /// <summary>
    /// Turns packets into the chat protocol's bytes and received bytes back into packet data.
    /// </summary>
    public interface INetPacketParser
    {
        byte[] Encode(NetPacket p);

        byte[] Decode(byte[] ReceiveMsg);
    }
}
