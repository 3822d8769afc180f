/*
 * Holds one message record as plain data: three int properties and four string properties, each
 * backed by a private field. Nothing here reads or changes more than one field at a time, and the
 * setters store any value without checks.
 */
using System.IO.Compression;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

using UnityEngine;

using BririBex;

namespace BririBex
{
    /// <summary>
    /// With no access modifier, the class is internal, so only code in the same assembly can use
    /// it.
    /// </summary>
    class RALREVANMsgItem
    {
        /// <summary>
        /// The int fields start at 0, so a new item reads 0 until a value is set.
        /// </summary>
        private int id = 0;
        public int Id
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }


        private int iread = 0;

        public int Iread
        {
            get
            {
                return this.iread;
            }
            set
            {
                this.iread = value;		
            }
        }

        private int iMsgType = 0;
        public int IMsgType
        {
            get
            {
                return this.iMsgType;
            }
            set
            {
                this.iMsgType = value;
            }
        }

        /// <summary>
        /// The string fields start as string.Empty, so they are non-null until a caller sets one to
        /// null, which the setter accepts.
        /// </summary>
        private string msgTitle = string.Empty;

        public string MsgTitle
        {
            get
            {
                return this.msgTitle;
            }
            set
            {
                this.msgTitle = value;
            }
        }


        private string msgBody = string.Empty;
        public string MsgBody
        {
            get
            {
                return this.msgBody;
            }
            set
            {
                this.msgBody = value;
            }
        }


        /// <summary>
        /// The time is kept as text and never parsed, so no format is checked.
        /// </summary>
        private string msgTime = string.Empty;

        public string MsgTime
        {
            get
            {
                return this.msgTime;
            }
            set
            {
                this.msgTime = value;
            }
        }


        private string msgSenderName = string.Empty;
        public string MsgSenderName
        {
            get
            {
                return this.msgSenderName;
            }
            set
            {
                this.msgSenderName = value;
            }
        }
    }
}
