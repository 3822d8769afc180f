/*
 * Writes a two-field header and one value of each kind, checks the length and header bytes, then
 * reads the values back from a new packet in the same order.
 */
using Chat.Net;
using Xunit;

public class NetPacketTests
{
    [Fact]
    public void WrittenPacketReadsBackBigEndian()
    {
        var p = new NetPacket();
        p.WriteProtocol(0x0102, 7);
        p.WriteInt(-2);
        p.WriteString("hi");
        p.WriteBool(true);
        p.WriteFloat(1.5f);
        byte[] bytes = p.MsgList.ToArray();
        Assert.Equal(p.MsgLength, bytes.Length);
        // 0x0102 and 7 give 1, 2, 0, 0, 0, 7, so the first field is two bytes and the second four,
        // high byte first.
        Assert.Equal(new byte[] { 1, 2, 0, 0, 0, 7 }, System.Linq.Enumerable.Take(bytes, 6));

        var r = new NetPacket();
        Assert.Equal(0x0102, r.GetProtocol(bytes));
        Assert.Equal(7, r.GetAct());
        Assert.Equal(-2, r.GetInt());
        Assert.Equal("hi", r.GetString(4));
        Assert.True(r.GetBool());
        Assert.Equal(1.5f, r.GetFloat());
    }
}
