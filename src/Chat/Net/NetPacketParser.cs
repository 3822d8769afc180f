/*
 * Frames outgoing messages as a 24-byte header followed by an XOR-masked body, and rebuilds
 * message bodies from incoming byte chunks. Encode computes a table-driven checksum over the plain
 * body, masks the five header fields with a random key and the body with that key's low byte, then
 * writes the header big-endian in front. Decode reverses these steps: it reads and unmasks the
 * header and keeps bytes in savedData until a whole body has arrived. It then unmasks and checks
 * the body, raises onDataParsed, and recurses on any trailing bytes. The static table must be
 * filled by CRCInit before any checksum is taken, which the constructor does.
 */
using LitJson;
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using UnityEngine;

namespace Chat.Net
{
    /// <summary>
    /// 网络数据包解析器，主要职责时将原始数据做编码或解码操作
    /// 编码：将发送的数据包进行一系列处理生成我们协议的格式
    /// 解码：将从服务端接收到的数据包解析成我们可用的数据
    /// </summary>
    public class NetPacketParser : INetPacketParser
    {
        /// <summary>
        /// Written into each header before EncodeHead replaces it, and XORed into table entries by
        /// CRCInit.
        /// </summary>
        private const int key = 79764919;

        /// <summary>
        /// 包头长度
        /// </summary>
        private const int HeadLength = 24;

        /// <summary>
        /// 未处理完的接收数据缓存
        /// </summary>
        private byte[] savedData;

        /// <summary>
        /// 数据解析成功的回调
        /// </summary>
        /// <param name="data"></param>
        public delegate void DataHandler(byte[] data);

        /// <summary>
        /// 数据包头
        /// </summary>
        private struct NetPackageHead
        {
            public int key;
            public int Version;
            public int type;
            public int Length;
            public int SessionID;
            public int Checksum;
        }

        /// <summary>
        /// 数据解析成功的事件
        /// </summary>
        public event DataHandler onDataParsed;

        /// <summary>
        /// The table is static, so every new parser rebuilds it with the same values.
        /// </summary>
        public NetPacketParser()
        {
            savedData = new byte[0];
            CRCInit();
        }

        /// <summary>
        /// 获取编码后的数据包
        /// 编码流程为：
        /// 1.将数据转换为 byte[] 类型
        /// 2.计算需要验证的属性Length和Checksum
        /// 3.加密 Version  type  Length SessionID Checksum
        /// 4.对整个数据包进行加密
        /// </summary>
        /// <param name="p">原始数据</param>
        /// <returns>加密后的数据</returns>
        public byte[] Encode(NetPacket p)
        {
            byte[] data = p.MsgList.ToArray();
            NetPackageHead header = new NetPackageHead();
            header.key = key;
            //Ver.0.0.0
            header.Version = 0;
            header.type = 1;
            header.SessionID = 0;
            header.Length = data.Length;
            // Length and Checksum describe the plain body, so a receiver must unmask the body
            // before checking it.
            header.Checksum = CRCChecksum(ref data, data.Length);

            // Afterwards header.key holds the random key, which is sent in clear, and the other
            // five fields are XORed with it.
            EncodeHead(ref header);

            // Only the low byte of the key masks the body; for example, key 0x00010203 XORs every
            // body byte with 0x03.
            EncodeBody(header.key, ref data, data.Length);

            Debug.Log("header.key:" + (header.key));
            List<byte> temp_header = new List<byte>();
            // Fields are written in struct order, each big-endian, so the header is exactly
            // HeadLength bytes.
            temp_header.AddRange(IntToBytes(header.key));
            temp_header.AddRange(IntToBytes(header.Version));
            temp_header.AddRange(IntToBytes(header.type));
            temp_header.AddRange(IntToBytes(header.Length));
            temp_header.AddRange(IntToBytes(header.SessionID));
            temp_header.AddRange(IntToBytes(header.Checksum));

            byte[] tempHeader = temp_header.ToArray();
            // The packet is header then body; a 10-byte message gives a 34-byte packet.
            byte[] tempBuffer = new byte[data.Length+ tempHeader.Length];
            Array.Copy(tempHeader, 0, tempBuffer, 0, tempHeader.Length);
            Array.Copy(data, 0, tempBuffer, tempHeader.Length, data.Length);


            return tempBuffer;
        }

        /// <summary>
        /// 对包头进行加密混淆
        /// </summary>
        /// <param name="head"></param>
        private void EncodeHead(ref NetPackageHead head)
        {
            System.Random random = new System.Random();
            // The key comes from two draws, with the first shifted left 16 bits so its high bits
            // are discarded; the sum may wrap.
            head.key = random.Next();
            head.key <<= 16;
            head.key += random.Next();
            
            // XOR with the same key undoes itself, so DecodeHead recovers each field by XORing
            // again.
            head.Version ^= head.key;
            head.type ^= head.key;
            head.Length ^= head.key;
            head.SessionID ^= head.key;
            head.Checksum ^= head.key;
            
        }

        /// <summary>
        /// 对数据包体进行加密
        /// </summary>
        /// <param name="key"></param>
        /// <param name="data"></param>
        /// <param name="size"></param>
        private void EncodeBody(int key, ref byte[] data, int size)
        {
            Debug.Log("(byte)key:" + ((byte)key)) ;
            // size must not exceed data.Length; the (byte) cast keeps only the key's low 8 bits.
            for (uint i = 0; i < size; i++)
            {
                data[i] = ((byte)(data[i] ^ (byte)key));
            }
        }

        /// <summary>
        /// 解析收到的数据包
        /// 解码流程为：
        /// 1.解密包头的 Version type Length SessionID Checksum
        /// 2.验证数据包的完整性并缓存
        /// 3.解密数据包体
        /// </summary>
        /// <param name="ReceiveMsg">原始数据</param>
        /// <returns>解码后的数据</returns>
        public byte[] Decode(byte[] ReceiveMsg)
        {
            if (savedData.Length == 0)
            {
                // Less than a full header: everything is kept and the pending buffer is returned,
                // not a decoded body.
                if (ReceiveMsg.Length < HeadLength)
                {
                    savedData = ReceiveMsg;
                      
                    BririBex.RALREVANChatPController.AddLog("Decode 0:" + (HeadLength) + "," + ReceiveMsg.Length);
                    return savedData;
                }
                NetPackageHead header = new NetPackageHead();
                int index = 0;
                // Read order must match the write order in Encode.
                header.key = GetInt(ReceiveMsg, ref index);
                header.Version = GetInt(ReceiveMsg, ref index);
                header.type = GetInt(ReceiveMsg, ref index);
                header.Length = GetInt(ReceiveMsg, ref index);
                header.SessionID = GetInt(ReceiveMsg, ref index);
                header.Checksum = GetInt(ReceiveMsg, ref index);
                DecodeHead(ref header);

                // A negative decoded length discards this chunk and anything pending.
                if (header.Length < 0)
                {
                    savedData = new byte[0];
                    BririBex.RALREVANChatPController.AddLog("Decode 1:" + HeadLength + "," + ReceiveMsg.Length + "," + header.Length);
                    return savedData;
                }

                // If the body is incomplete, the whole chunk, header included, is kept so the next
                // call parses it again from the header; Length 100 with 60 body bytes received
                // saves 84 bytes.
                if (header.Length > ReceiveMsg.Length - HeadLength)
                {
                    savedData = ReceiveMsg;
                      
		            BririBex.RALREVANChatPController.AddLog("Decode 2:" + HeadLength + "," + ReceiveMsg.Length + "," + header.Length);
                    return savedData;
                }
                byte[] buffer = new byte[header.Length];
                Array.Copy(ReceiveMsg, HeadLength, buffer, 0, header.Length);

                // The body is unmasked before checksumming because Encode took the checksum over
                // the plain body.
                DecodeBody(header.key, ref buffer, header.Length);
                int crcResult = CRCChecksum(ref buffer, header.Length);
                // On mismatch the body is still returned, but onDataParsed is not raised and bytes
                // after this packet are not processed.
                if (crcResult != header.Checksum)
                {
                    BririBex.RALREVANChatPController.AddLog("CRC Check error:crcResult:" + crcResult + "~~~head.checksum:" + header.Checksum);
                    return buffer;
                }
                if (onDataParsed != null)
                {
                    onDataParsed(buffer);
                }

                // Surplus bytes begin the next packet and are handled recursively; a 34-byte
                // packet followed by 5 bytes ends with those 5 bytes in savedData.
                if (ReceiveMsg.Length > HeadLength + header.Length)
                {
                    byte[] newbuffer = new byte[ReceiveMsg.Length - HeadLength - header.Length];

                    Array.Copy(ReceiveMsg, HeadLength + header.Length, newbuffer, 0, newbuffer.Length);

                    Decode(newbuffer);
                }
                return buffer;
            }
            else
            {
                // Pending bytes are put in front of the new chunk and savedData is cleared first,
                // so the recursive call takes the first branch; bodies reach callers only through
                // onDataParsed, since this path returns an empty array.
                List<byte> receivedList = new List<byte>();
                receivedList.AddRange(savedData);
                receivedList.AddRange(ReceiveMsg);
                savedData = new byte[0];

                Decode(receivedList.ToArray());
                return new byte[0];
            }
        }

        /// <summary>
        /// Always big-endian whatever the host order; for example, 1 becomes 00 00 00 01.
        /// </summary>
        public byte[] IntToBytes(int val)
        {
            byte[] bytes = BitConverter.GetBytes(val);
            
            if (BitConverter.IsLittleEndian)
                Array.Reverse(bytes);

            return bytes;
        }

        /// <summary>
        /// Reads 4 big-endian bytes at index and advances index by 4; the caller must ensure index
        /// + 4 is at most bytes.Length.
        /// </summary>
        public int GetInt(byte[] bytes, ref int index)
        {
            int result;
            if (BitConverter.IsLittleEndian)
            {
                byte[] temp = new byte[4];
                Array.Copy(bytes, index, temp, 0, 4);
                Array.Reverse(temp);
                result = BitConverter.ToInt32(temp, 0); 
            }
            else
            {
                result = BitConverter.ToInt32(bytes, index);
            }
            index += 4;
            return result;
        }

        #region 加密
        /// <summary>
        /// 解密包头
        /// </summary>
        /// <param name="head"></param>
        private void DecodeHead(ref NetPackageHead head)
        {
            // key is sent unmasked, so it is used as read.
            head.Version ^= head.key;
            head.type ^= head.key;
            head.Length ^= head.key;
            head.SessionID ^= head.key;
            head.Checksum ^= head.key;
        }

        /// <summary>
        /// 解密数据包体
        /// </summary>
        /// <param name="data"></param>
        /// <param name="key"></param>
        private void DecodeBody(int key, ref byte[] data, int size)
        {
            // Same XOR as EncodeBody, so applying it once restores the plain bytes.
            for (uint i = 0; i < size; i++)
            {
                data[i] = ((byte)(data[i] ^ (byte)key));
            }
        }

        /// <summary>
        /// 数据包校验码计算表
        /// </summary>
        static int[] table = new int[0x101];

        /// <summary>
        /// 校验码初始化
        /// </summary>
        private void CRCInit()
        {
            // For each i the byte starts in the top 8 bits and is shifted out one bit at a time,
            // XORing key in whenever the bit leaving the top was set; entries 0 through 256 are
            // filled.
            int i, j;
            bool flag;
            for (i = 0; i <= 256; i++)
            {
                int val = i << 24;
                for (j = 0; j < 8; j++)
                {
                    flag = ((val & 0x80000000) != 0);
                    val <<= 1;
                    if (flag)
                    {
                        val ^= key;
                    }
                }
                table[i] = val;
            }
        }

        /// <summary>
        /// 计算校验码
        /// </summary>
        /// <param name="data"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        private int CRCChecksum(ref byte[] data, int size)
        {
            // One step per byte: the top byte of total XOR the data byte selects an entry, which
            // is XORed with total shifted left 8. It starts at 0 with no final step, so an empty
            // body gives 0.
            int total = 0;
            for (int i = 0; i < size; i++)
            {
                // The shift keeps the sign, so index can be negative and Math.Abs maps it into
                // 0..256; a top byte of 0xFF gives -1, which XOR 0xFF is -256, so the index is
                // 256.
                int index = total >> 24;
                index ^= data[i];
                index = Math.Abs(index);
                total = total << 8 ^ (table[index]);
            }
            return total;
        }

        #endregion
    }
}
