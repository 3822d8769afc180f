/*
 * Defines two plain data holders with no behaviour beyond storing what they are given.
 * RALREVANCzCardType is filled once through its constructor and exposes most of its values
 * read-only. RALREVANCzDelayOrder keeps four values that stay writable through properties after
 * construction. Neither type checks its input.
 */
using ElteNo.CBase;
using TordaTia;
using UnityEngine;

namespace BririBex
{
    /// <summary>
    /// Holds six values set by the constructor; only Id and Disname have setters, so the other four
    /// keep their constructed values for the life of the object.
    /// </summary>
    internal class RALREVANCzCardType
    {
        private int id;

        /// <summary>
        /// The string.Empty initializer is overwritten by the constructor argument, so passing null
        /// leaves this field null, and the same holds for spName.
        /// </summary>
        private string chanelname = string.Empty;

        private int iopen;

        private string spName = string.Empty;

        private int cz_type_id;

        private string _disname;

        public int Cz_type_id
        {
            get
            {
                return cz_type_id;
            }
        }

        public string SpName
        {
            get
            {
                return spName;
            }
        }

        public int Iopen
        {
            get
            {
                return iopen;
            }
        }

        public string Chanelname
        {
            get
            {
                return chanelname;
            }
        }

        public int Id
        {
            get
            {
                return id;
            }

            set
            {
                id = value;
            }
        }
        public string Disname
        {
            get
            {
                return _disname;
            }

            set
            {
                _disname = value;
            }
        }

        public RALREVANCzCardType(int id, string chanelname, int iopen, string spName, string disname, int cz_type_id)
        {
            this.id = id;
            this.chanelname = chanelname;
            this.iopen = iopen;
            this.spName = spName;
            this.cz_type_id = cz_type_id;
            _disname = disname;
        }
    }

    /// <summary>
    /// Unlike the card type, every field here can be reassigned through its property after
    /// construction.
    /// </summary>
    public class RALREVANCzDelayOrder
    {
        private int _czid;
        private string _userid = string.Empty;
        private string _channel = string.Empty;
        private string _order = string.Empty;

        public int Czid
        {
            get
            {
                return _czid;
            }

            set
            {
                _czid = value;
            }
        }

        public string Userid
        {
            get
            {
                return _userid;
            }

            set
            {
                _userid = value;
            }
        }

        public string Channel
        {
            get
            {
                return _channel;
            }

            set
            {
                _channel = value;
            }
        }

        public string Order
        {
            get
            {
                return _order;
            }

            set
            {
                _order = value;
            }
        }

        /// <summary>
        /// The parameter names differ from the properties: cid sets Czid and uid sets Userid.
        /// </summary>
        public RALREVANCzDelayOrder(int cid, string uid, string channel, string order)
        {
            _czid = cid;
            _userid = uid;
            _channel = channel;
            _order = order;
        }
    }
}
