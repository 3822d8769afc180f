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
        // The cz type vri suf.
        private int _cz_type;

        // The net czId vri suf.
        private int _netczId;

        // The net czRecommend index vri suf.
        private int _netczRecommend_index;

        // The net price vri suf.
        private int _netPrice;

        // The net count vri suf.
        private int _netCount;

        // The net give vri suf.
        private int _netGive;

        // The name of the net preferential info vri suf.
        private string _netPreferential_info;

        // The send pxie vri suf.
        private int _send_pxie;

        // The send lp ticket vri suf.
        private int _send_lp_ticket;

        // The send mc ticket vri suf.
        private int _send_mc_ticket;

        // The name of the send mc ticket name vri suf.
        private string _send_mc_ticket_name;

        // The send precent vri suf.
        private int _send_precent;

        // The name of the award type vri suf.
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

        // Gets the cz type vri suf.
        // Sets the cz type vri suf.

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

        // Gets the netcz identifier vri suf.
        // Sets the netcz identifier vri suf.

        /// <summary>
        /// Gets the netcz identifier vri suf.
        /// </summary>
        /// <value>The netcz identifier vri suf.</value>
        public int NetczId
        {
            get {
                return _netczId;
            }
            set {
                _netczId = value;
            }
        }

        // Gets the netcz recommend index vri suf.
        // Sets the netcz recommend index vri suf.

        /// <summary>
        /// Gets the netcz recommend index vri suf.
        /// </summary>
        /// <value>The netcz recommend index vri suf.</value>
        public int NetczRecommend_index
        {
            get {
                return _netczRecommend_index;
            }
            set {
                _netczRecommend_index = value;
            }
        }

        // Gets the net price vri suf.
        // Sets the net price vri suf.

        /// <summary>
        /// Gets the net price vri suf.
        /// </summary>
        /// <value>The net price vri suf.</value>
        public int NetPrice
        {
            get {
                return _netPrice;
            }
            set {
                _netPrice = value;
            }
        }

        // Gets the net count vri suf.
        // Sets the net count vri suf.

        /// <summary>
        /// Gets the net count vri suf.
        /// </summary>
        /// <value>The net count vri suf.</value>
        public int NetCount
        {
            get {
                return _netCount;
            }
            set {
                _netCount = value;
            }
        }

        // Gets the net give vri suf.
        // Sets the net give vri suf.

        /// <summary>
        /// Gets the net give vri suf.
        /// </summary>
        /// <value>The net give vri suf.</value>
        public int NetGive
        {
            get {
                return _netGive;
            }
            set {
                _netGive = value;
            }
        }

        // Gets the net preferential info vri suf.
        // Sets the net preferential info vri suf.

        /// <summary>
        /// Gets the net preferential info vri suf.
        /// </summary>
        /// <value>The net preferential info vri suf.</value>
        public string NetPreferential_info
        {
            get {
                return _netPreferential_info;
            }
            set {
                _netPreferential_info = value;
            }
        }

        // Gets the send pxie vri suf.
        // Sets the send pxie vri suf.

        /// <summary>
        /// Gets the send pxie vri suf.
        /// </summary>
        /// <value>The send pxie vri suf.</value>
        public int Send_pxie
        {
            get {
                return _send_pxie;
            }
            set {
                _send_pxie = value;
            }
        }

        // Gets the send lp ticket vri suf.
        // Sets the send lp ticket vri suf.

        /// <summary>
        /// Gets the send lp ticket vri suf.
        /// </summary>
        /// <value>The send lp ticket vri suf.</value>
        public int Send_lp_ticket
        {
            get {
                return _send_lp_ticket;
            }
            set {
                _send_lp_ticket = value;
            }
        }

        // Gets the send mc ticket vri suf.
        // Sets the send mc ticket vri suf.

        /// <summary>
        /// Gets the send mc ticket vri suf.
        /// </summary>
        /// <value>The send mc ticket vri suf.</value>
        public int Send_mc_ticket
        {
            get {
                return _send_mc_ticket;
            }
            set {
                _send_mc_ticket = value;
            }
        }

        // Gets the send mc ticket name vri suf.
        // Sets the send mc ticket name vri suf.

        /// <summary>
        /// Gets the send mc ticket name vri suf.
        /// </summary>
        /// <value>The send mc ticket name vri suf.</value>
        public string Send_mc_ticket_name
        {
            get {
                return _send_mc_ticket_name;
            }
            set {
                _send_mc_ticket_name = value;
            }
        }

        // Gets the send precent vri suf.
        // Sets the send precent vri suf.

        /// <summary>
        /// Gets the send precent vri suf.
        /// </summary>
        /// <value>The send precent vri suf.</value>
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

        // Gets the award type vri suf.
        // Sets the award type vri suf.

        /// <summary>
        /// Gets the award type vri suf.
        /// </summary>
        /// <value>The award type vri suf.</value>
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
