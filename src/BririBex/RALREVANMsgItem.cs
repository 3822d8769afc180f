using System.IO.Compression;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

using UnityEngine;

using BririBex;

namespace BririBex
{
    /// <summary>
    /// Plain holder for one in-game message; it does no validation, so every field keeps whatever
    /// the setter is given.
    /// </summary>
    class RALREVANMsgItem
    {
        private int idVriSuf = 0;
        public int IdVriSuf
        {
            get
            {
                return this.idVriSuf;
            }
            set
            {
                this.idVriSuf = value;
            }
        }


        /// <summary>
        /// Read state is an int rather than a bool; the class gives no meaning to particular
        /// values.
        /// </summary>
        private int ireadVriSuf = 0;

        public int IreadVriSuf
        {
            get
            {
                return this.ireadVriSuf;
            }
            set
            {
                this.ireadVriSuf = value;		
            }
        }

        private int iMsgTypeVriSuf = 0;
        public int IMsgTypeVriSuf
        {
            get
            {
                return this.iMsgTypeVriSuf;
            }
            set
            {
                this.iMsgTypeVriSuf = value;
            }
        }

        /// <summary>
        /// Strings start empty instead of null, but the setters accept null, so callers may still
        /// see null after assignment.
        /// </summary>
        private string msgTitleVriSuf = string.Empty;

        public string MsgTitleVriSuf
        {
            get
            {
                return this.msgTitleVriSuf;
            }
            set
            {
                this.msgTitleVriSuf = value;
            }
        }


        private string msgBodyVriSuf = string.Empty;
        public string MsgBodyVriSuf
        {
            get
            {
                return this.msgBodyVriSuf;
            }
            set
            {
                this.msgBodyVriSuf = value;
            }
        }


        /// <summary>
        /// Time is kept as text exactly as supplied; nothing here parses or orders it.
        /// </summary>
        private string msgTimeVriSuf = string.Empty;

        public string MsgTimeVriSuf
        {
            get
            {
                return this.msgTimeVriSuf;
            }
            set
            {
                this.msgTimeVriSuf = value;
            }
        }


        private string msgSenderNameVriSuf = string.Empty;
        public string MsgSenderNameVriSuf
        {
            get
            {
                return this.msgSenderNameVriSuf;
            }
            set
            {
                this.msgSenderNameVriSuf = value;
            }
        }
    }
}
