using ElteNo.CBase;
using TordaTia;
using UnityEngine;

namespace BririBex
{
    /// <summary>
    /// Record for a top-up card type. Only the id and display name can change after construction.
    /// </summary>
    internal class RALREVANCzCardType
    {
        private int idVriSuf;

        private string chanelnameVriSuf = string.Empty;

        private int iopenVriSuf;

        private string spNameVriSuf = string.Empty;

        private int cz_type_idVriSuf;

        private string _disnameVriSuf;

        public int Cz_type_idVriSuf
        {
            get
            {
                return cz_type_idVriSuf;
            }
        }

        public string SpNameVriSuf
        {
            get
            {
                return spNameVriSuf;
            }
        }

        public int IopenVriSuf
        {
            get
            {
                return iopenVriSuf;
            }
        }

        public string ChanelnameVriSuf
        {
            get
            {
                return chanelnameVriSuf;
            }
        }

        public int IdVriSuf
        {
            get
            {
                return idVriSuf;
            }

            set
            {
                idVriSuf = value;
            }
        }
        public string DisnameVriSuf
        {
            get
            {
                return _disnameVriSuf;
            }

            set
            {
                _disnameVriSuf = value;
            }
        }

        /// <summary>
        /// The arguments are stored as given, with no checks. A null name or channel replaces the
        /// empty-string defaults.
        /// </summary>
        public RALREVANCzCardType(int id, string chanelname, int iopen, string spName, string disname, int cz_type_id)
        {
            idVriSuf = id;
            chanelnameVriSuf = chanelname;
            iopenVriSuf = iopen;
            spNameVriSuf = spName;
            cz_type_idVriSuf = cz_type_id;
            _disnameVriSuf = disname;
        }
    }

    /// <summary>
    /// Record for a delayed top-up order, keyed by card type id, user, channel and order string.
    /// Every field can be set.
    /// </summary>
    public class RALREVANCzDelayOrder
    {
        private int _czidVriSuf;
        private string _useridVriSuf = string.Empty;
        private string _channelVriSuf = string.Empty;
        private string _orderVriSuf = string.Empty;

        public int CzidVriSuf
        {
            get
            {
                return _czidVriSuf;
            }

            set
            {
                _czidVriSuf = value;
            }
        }

        public string UseridVriSuf
        {
            get
            {
                return _useridVriSuf;
            }

            set
            {
                _useridVriSuf = value;
            }
        }

        public string ChannelVriSuf
        {
            get
            {
                return _channelVriSuf;
            }

            set
            {
                _channelVriSuf = value;
            }
        }

        public string OrderVriSuf
        {
            get
            {
                return _orderVriSuf;
            }

            set
            {
                _orderVriSuf = value;
            }
        }

        /// <summary>
        /// The constructor stores the values without checks, so a null argument overrides the
        /// empty-string defaults.
        /// </summary>
        public RALREVANCzDelayOrder(int cid, string uid, string channel, string order)
        {
            _czidVriSuf = cid;
            _useridVriSuf = uid;
            _channelVriSuf = channel;
            _orderVriSuf = order;
        }
    }
}
