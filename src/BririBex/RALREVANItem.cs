using XLua;

namespace BririBex
{
    /// <summary>
    /// Client-side record of one recharge offer. Its mutable properties carry no validation, so
    /// values are exactly what the constructor or a later setter wrote.
    /// </summary>
    [Hotfix]
    internal class RALREVANItem
    {
        // The cz type.
        private int _cz_type;

        // The net czId.
        private int _netczId;

        // The net czRecommend index.
        private int _netczRecommend_index;

        // The net price.
        private int _netPrice;

        // The net count.
        private int _netCount;

        // The net give.
        private int _netGive;

        // The name of the net preferential info.
        private string _netPreferential_info;

        // The send pxie.
        private int _send_pxie;

        // The send lp ticket.
        private int _send_lp_ticket;

        // The send mc ticket.
        private int _send_mc_ticket;

        // The name of the send mc ticket name.
        private string _send_mc_ticket_name;

        // The send precent.
        private int _send_precent;

        // The name of the award type.
        private string _awardType;

        // The name of the send mc ticket name.
        public string send_mc_ticket_name;

        // Init the specified id, recommend index, pay value, get money, send money, econ money, cz type, send pxie, send lp ticket, send mc ticket and send mc ticket name.

        /// <summary>
        /// Init the specified id, recommend_index, pay_value, get_money, send_money, econ_money, cz_type, send_pxie, send_lp_ticket, send_mc_ticket and send_mc_ticket_name.
        /// </summary>
        /// <description>
        /// 构造函数，带11个参数，初始化
        /// </description>
        /// <param name="id">Identifier.</param>
        /// <param name="recommend_index">Recommend index.</param>
        /// <param name="pay_value">Pay value.</param>
        /// <param name="get_money">Get money.</param>
        /// <param name="send_money">Send money.</param>
        /// <param name="econ_money">Econ money.</param>
        /// <param name="cz_type">Cz type.</param>
        /// <param name="send_pxie">Send pxie.</param>
        /// <param name="send_lp_ticket">Send lp ticket.</param>
        /// <param name="send_mc_ticket">Send mc ticket.</param>
        /// <param name="send_mc_ticket_name">Send mc ticket name.</param>
        public RALREVANItem(int id, int recommend_index, int pay_value, int get_money, int send_money,
            string econ_money, int cz_type, int send_pxie, int send_lp_ticket, int send_mc_ticket, string send_mc_ticket_name)
        {
            // The string defaults are replaced right after, so a null econ_money or
            // send_mc_ticket_name ends up stored as null. awardType is never assigned in this
            // overload and stays empty, and send precent stays at 0.
            _netPreferential_info = string.Empty;
            _send_mc_ticket_name = string.Empty;
            _awardType = string.Empty;
            _netczId = id;
            // Parameter names differ from field names: pay_value is the net price, get_money the
            // net count, send_money the net give, and econ_money the preferential info text. Keep
            // this mapping when adding a caller.
            _netPrice = pay_value;
            _netCount = get_money;
            _netGive = send_money;
            _netPreferential_info = econ_money;
            _netczRecommend_index = recommend_index;
            _cz_type = cz_type;
            _send_pxie = send_pxie;
            // The two ticket counts are written through their property setters rather than the
            // fields. The setters only assign, so the result is the same, but any logic later
            // added to those setters will also run during construction.
            Send_lp_ticket = send_lp_ticket;
            Send_mc_ticket = send_mc_ticket;
            _send_mc_ticket_name = send_mc_ticket_name;
        }

        // Init the specified id, recommend index, pay value, get money, send money, send precent, econ money, cz type, send pxie, send lp ticket, send mc ticket, send mc ticket name and awardType.

        /// <summary>
        /// Init the specified id, recommend_index, pay_value, get_money, send_money, send_precent, econ_money, cz_type, send_pxie, send_lp_ticket, send_mc_ticket, send_mc_ticket_name and awardType.
        /// </summary>
        /// <description>
        /// 构造函数，带14个参数，初始化
        /// </description>
        /// <param name="id">Identifier.</param>
        /// <param name="recommend_index">Recommend index.</param>
        /// <param name="pay_value">Pay value.</param>
        /// <param name="get_money">Get money.</param>
        /// <param name="send_money">Send money.</param>
        /// <param name="send_precent">Send precent.</param>
        /// <param name="econ_money">Econ money.</param>
        /// <param name="cz_type">Cz type.</param>
        /// <param name="send_pxie">Send pxie.</param>
        /// <param name="send_lp_ticket">Send lp ticket.</param>
        /// <param name="send_mc_ticket">Send mc ticket.</param>
        /// <param name="send_mc_ticket_name">Send mc ticket name.</param>
        /// <param name="awardType">Award type.</param>
        public RALREVANItem(int id, int recommend_index, int pay_value, int get_money, int send_money, int send_precent,
            string econ_money, int cz_type, int send_pxie, int send_lp_ticket, int send_mc_ticket, string send_mc_ticket_name
            , string awardType)
        {
            // Same mapping as the shorter overload, plus send_precent and awardType. A null
            // awardType overwrites the empty default and is stored as null.
            _netPreferential_info = string.Empty;
            _send_mc_ticket_name = string.Empty;
            _awardType = string.Empty;
            _netczId = id;
            _netPrice = pay_value;
            _netCount = get_money;
            _netGive = send_money;
            _netPreferential_info = econ_money;
            _netczRecommend_index = recommend_index;
            _cz_type = cz_type;
            _send_pxie = send_pxie;
            Send_lp_ticket = send_lp_ticket;
            Send_mc_ticket = send_mc_ticket;
            _send_mc_ticket_name = send_mc_ticket_name;
            _awardType = awardType;
            // send_precent comes sixth in the parameter list, between send_money and econ_money,
            // yet is assigned last. Positional callers must follow the parameter order, not the
            // order of assignment.
            _send_precent = send_precent;
        }

        // Gets the cz type.
        // Sets the cz type.

        /// <summary>
        /// Gets the type of the cz.
        /// </summary>
        /// <value>The type of the cz.</value>
        public int Cz_type
        {
            get {
                return _cz_type;
            }
            set {
                _cz_type = value;
            }
        }

        // Gets the netcz identifier.
        // Sets the netcz identifier.

        /// <summary>
        /// Gets the netcz identifier.
        /// </summary>
        /// <value>The netcz identifier.</value>
        public int NetczId
        {
            get {
                return _netczId;
            }
            set {
                _netczId = value;
            }
        }

        // Gets the netcz recommend index.
        // Sets the netcz recommend index.

        /// <summary>
        /// Gets the netcz recommend index.
        /// </summary>
        /// <value>The netcz recommend index.</value>
        public int NetczRecommend_index
        {
            get {
                return _netczRecommend_index;
            }
            set {
                _netczRecommend_index = value;
            }
        }

        // Gets the net price.
        // Sets the net price.

        /// <summary>
        /// Gets the net price.
        /// </summary>
        /// <value>The net price.</value>
        public int NetPrice
        {
            get {
                return _netPrice;
            }
            set {
                _netPrice = value;
            }
        }

        // Gets the net count.
        // Sets the net count.

        /// <summary>
        /// Gets the net count.
        /// </summary>
        /// <value>The net count.</value>
        public int NetCount
        {
            get {
                return _netCount;
            }
            set {
                _netCount = value;
            }
        }

        // Gets the net give.
        // Sets the net give.

        /// <summary>
        /// Gets the net give.
        /// </summary>
        /// <value>The net give.</value>
        public int NetGive
        {
            get {
                return _netGive;
            }
            set {
                _netGive = value;
            }
        }

        // Gets the net preferential info.
        // Sets the net preferential info.

        /// <summary>
        /// Gets the net preferential info.
        /// </summary>
        /// <value>The net preferential info.</value>
        public string NetPreferential_info
        {
            get {
                return _netPreferential_info;
            }
            set {
                _netPreferential_info = value;
            }
        }

        // Gets the send pxie.
        // Sets the send pxie.

        /// <summary>
        /// Gets the send pxie.
        /// </summary>
        /// <value>The send pxie.</value>
        public int Send_pxie
        {
            get {
                return _send_pxie;
            }
            set {
                _send_pxie = value;
            }
        }

        // Gets the send lp ticket.
        // Sets the send lp ticket.

        /// <summary>
        /// Gets the send lp ticket.
        /// </summary>
        /// <value>The send lp ticket.</value>
        public int Send_lp_ticket
        {
            get {
                return _send_lp_ticket;
            }
            set {
                _send_lp_ticket = value;
            }
        }

        // Gets the send mc ticket.
        // Sets the send mc ticket.

        /// <summary>
        /// Gets the send mc ticket.
        /// </summary>
        /// <value>The send mc ticket.</value>
        public int Send_mc_ticket
        {
            get {
                return _send_mc_ticket;
            }
            set {
                _send_mc_ticket = value;
            }
        }

        // Gets the send mc ticket name.
        // Sets the send mc ticket name.

        /// <summary>
        /// Gets the send mc ticket name.
        /// </summary>
        /// <value>The send mc ticket name.</value>
        public string Send_mc_ticket_name
        {
            get {
                return _send_mc_ticket_name;
            }
            set {
                _send_mc_ticket_name = value;
            }
        }

        // Gets the send precent.
        // Sets the send precent.

        /// <summary>
        /// Gets the send precent.
        /// </summary>
        /// <value>The send precent.</value>
        public int send_precent
        {
            // The property name starts with a lowercase letter, unlike its neighbours. Callers,
            // including Lua scripts that reach it through xLua, must use this exact casing.
            get {
                return _send_precent;
            }
            set {
                _send_precent = value;
            }
        }

        // Gets the award type.
        // Sets the award type.

        /// <summary>
        /// Gets the award type.
        /// </summary>
        /// <value>The award type.</value>
        public string AwardType
        {
            get {
                return _awardType;
            }
            set {
                _awardType = value;
            }
        }

    }
}
