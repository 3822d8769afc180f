/*
 * Builds outgoing messages as a growing byte list and parses incoming ones with a read cursor.
 * Numbers are written big-endian, with bytes reversed on little-endian hosts, and strings as
 * UTF-16 little-endian. Each write also adds to MsgLength. The header is a 2-byte protocol
 * followed by a 4-byte act. GetProtocol stores the received buffer and consumes the header. Each
 * Get call then reads at _ReceiveLength and advances it, so fields must be read in the order they
 * were written, and the caller must know each string's byte length.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using System;

namespace Chat.Net
{
    public class NetPacket
    {
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ProtocolHeader
        {
            public Int16 Protocol;
            public int Act;
        }

        //协议头长度=short+int
        const int ProtocolLength = 6;

        ProtocolHeader _ProtocolHeader;

        /// <summary>
        /// Sum of the array lengths passed to WriteBytes; every typed write goes through that
        /// method.
        /// </summary>
        long _MsgLength;
        //发送数据
        List<byte> _MsgList;

        byte[] _ReceiveMsg;
        /// <summary>
        /// Read offset into _ReceiveMsg. It starts at 0, and GetProtocol does not reset it, so the
        /// header is read at offset 0 only on a fresh instance.
        /// </summary>
        int _ReceiveLength;

        public NetPacket()
        {
            _ProtocolHeader = new ProtocolHeader();
            _MsgLength = 0;
            _MsgList = new List<byte>();
            _ReceiveLength = 0;
        }

        #region write 
        /// <summary>
        /// 写入包头
        /// </summary>
        public void WriteProtocol(short protocol, int act)
        {
            // Stores the header values as well as writing them, so GetAct also returns the act
            // written here.
            _ProtocolHeader.Protocol = protocol;
            _ProtocolHeader.Act = act;

            WriteShort(_ProtocolHeader.Protocol);
            WriteInt(_ProtocolHeader.Act);
        }

        /// <summary>
        /// 写入包头
        /// </summary>
        public void WriteProtocol(short protocol)
        {
            // Act defaults to 0, so the header is still 6 bytes.
            WriteProtocol(protocol, 0);
        }

        public void WriteBytes(byte[] uData)
        {
            _MsgLength += uData.Length;
            _MsgList.AddRange(uData);
        }

        public void WriteString(string uData)
        {
            // Encoding.Unicode writes 2 bytes per UTF-16 unit with no length prefix and no byte
            // reversal, so "ab" becomes 61 00 62 00.
            WriteBytes(Encoding.Unicode.GetBytes(uData));
        }

        public void WriteChar(char uData)
        {
            byte[] a = System.BitConverter.GetBytes(uData);
            if (BitConverter.IsLittleEndian){ Array.Reverse(a); }
            WriteBytes(a);
        }

        public void WriteInt(int uData)
        {
            byte[] a = System.BitConverter.GetBytes(uData);
            // For example, WriteInt(1) gets 01 00 00 00 from BitConverter on a little-endian host,
            // which is reversed to 00 00 00 01.
            if (BitConverter.IsLittleEndian) { Array.Reverse(a); }
            WriteBytes(a);
        }

        public void WriteFloat(float uData)
        {
            byte[] a = System.BitConverter.GetBytes(uData);
            if (BitConverter.IsLittleEndian) { Array.Reverse(a); }
            WriteBytes(a);
        }

        public void WriteShort(Int16 uData)
        {
            byte[] a = System.BitConverter.GetBytes(uData);
            if (BitConverter.IsLittleEndian) { Array.Reverse(a); }
            WriteBytes(a);
        }

        public void WriteBool(bool uData)
        {
            // A bool converts to a single byte, so the reversal has no effect.
            byte[] a = System.BitConverter.GetBytes(uData);
            if (BitConverter.IsLittleEndian) { Array.Reverse(a); }
            WriteBytes(a);
        }
        #endregion

        #region Read
        /// <summary>
        /// 获取传入过来的包头
        /// </summary>
        public short GetProtocol(byte[] MSG)
        {
            // Keeps a reference to the buffer; every later Get call reads from it.
            _ReceiveMsg = MSG;

            _ProtocolHeader.Protocol = GetShort();
            _ProtocolHeader.Act = GetInt();
            return _ProtocolHeader.Protocol;
        }

        public int GetAct()
        {
            return _ProtocolHeader.Act;
        }

        public byte[] GetBytes(int length)
        {
            byte[] buff = new byte[length];
            // Array.Copy throws if fewer than length bytes remain; the cursor is not advanced in
            // that case.
            Array.Copy(_ReceiveMsg, _ReceiveLength, buff, 0, length);
            _ReceiveLength += length;
            return buff;
        }

        public string GetString(int length)
        {
            // length counts bytes, so a 3-character string needs GetString(6).
            string str = Encoding.Unicode.GetString(GetBytes(length));
            char[] tmp = str.ToCharArray();
            string finalstring = new string(tmp, 0, tmp.Length);
            return finalstring;
        }

        public int GetInt()
        {
            int ret;
            if (BitConverter.IsLittleEndian)
            {
                byte[] buff = new byte[4];
                Array.Copy(_ReceiveMsg, _ReceiveLength, buff, 0, 4);
                // Restores host order. For example, the bytes 00 00 01 02 become 02 01 00 00,
                // which reads as 258.
                Array.Reverse(buff);
                ret = BitConverter.ToInt32(buff, 0);
            }
            else
            {
                ret = BitConverter.ToInt32(_ReceiveMsg, _ReceiveLength);
            }
            _ReceiveLength += 4;
            return ret;
        }

        public Int16 GetShort()
        {
            Int16 ret;
            if (System.BitConverter.IsLittleEndian)
            {
                byte[] buff = new byte[2];
                Array.Copy(_ReceiveMsg, _ReceiveLength, buff, 0, 2);
                Array.Reverse(buff);
                ret = System.BitConverter.ToInt16(buff, 0);
            }
            else
            {
                ret = System.BitConverter.ToInt16(_ReceiveMsg, _ReceiveLength);
            }
            _ReceiveLength += 2;
            return ret;
        }

        public bool GetBool()
        {
            // Any nonzero byte reads as true.
            bool ret = BitConverter.ToBoolean(_ReceiveMsg, _ReceiveLength);
            _ReceiveLength += 1;
            return ret;
        }

        public float GetFloat()
        {
            float ret;
            if (BitConverter.IsLittleEndian)
            {
                byte[] buff = new byte[4];
                Array.Copy(_ReceiveMsg, _ReceiveLength, buff, 0, 4);
                Array.Reverse(buff);
                ret = BitConverter.ToSingle(buff, 0);
            }
            else
            {
                ret = BitConverter.ToSingle(_ReceiveMsg, _ReceiveLength);
            }
            _ReceiveLength += 4;
            return ret;
        }
        #endregion

        public long MsgLength
        {
            get { return _MsgLength; }
        }

        public List<byte> MsgList
        {
            get { return _MsgList; }
        }
    }
}
