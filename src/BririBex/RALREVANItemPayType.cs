using XLua;

namespace BririBex
{
    /// <summary>
    /// One payment channel entry. Only the id can be changed after construction; every other value
    /// is read-only and fixed by the constructor.
    /// </summary>
    [Hotfix]
    internal class RALREVANItemPayType
    {
        // The identifier vri suf.
        private int id;

        // The name of the dis ablename vri suf.
        private string disAblename;

        // The open vri suf.
        private int open;

        // The name of the type lablename vri suf.
        private string type_lablename;

        // The name of the sp vri suf.
        private string spName;

        // The name of the pay chanel vri suf.
        private string payChanel;

        // Init the specified id, disAblename, Open, type_lablename, spName and payChanel.

        /// <summary>
        /// Init the specified id, disAblename, Open, type_lablename, spName and payChanel.
        /// </summary>
        /// <description>
        /// 构造函数，带6个参数，初始化
        /// </description>
        /// <param name="id">Identifier.</param>
        /// <param name="disAblename">Dis ablename.</param>
        /// <param name="Open">Open.</param>
        /// <param name="type_lablename">Type_lablename.</param>
        /// <param name="spName">Sp name.</param>
        /// <param name="payChanel">Pay chanel.</param>
        public RALREVANItemPayType(int id, string disAblename, int Open, string type_lablename, string spName
            , string payChanel)
        {
            // Values are stored without checks, so null strings or any Open value are kept as
            // passed. The code here gives Open no range; its meaning is decided wherever
            // Open is read.
            this.id = id;
            this.disAblename = disAblename;
            open = Open;
            this.type_lablename = type_lablename;
            this.spName = spName;
            this.payChanel = payChanel;
        }

        // Gets the identifier vri suf.
        // Sets the identifier vri suf.

        /// <summary>
        /// Gets the identifier vri suf.
        /// </summary>
        /// <value>The identifier vri suf.</value>
        public int Id
        {
            get {
                return id;
            }
            set {
                id = value;
            }
        }

        // Gets the dis ablename vri suf.

        /// <summary>
        /// Gets the dis ablename vri suf.
        /// </summary>
        /// <value>The dis ablename vri suf.</value>
        public string DisAblename
        {
            // Read-only, like the properties below it. Changing a channel's name, open flag,
            // label, sp name or channel therefore means building a new instance.
            get {
                return disAblename;
            }
        }

        // Gets the open vri suf.

        /// <summary>
        /// Gets the open vri suf.
        /// </summary>
        /// <value>The open vri suf.</value>
        public int Open
        {
            get {
                return open;
            }
        }

        // Gets the type_lablename vri suf.

        /// <summary>
        /// Gets the type_lablename vri suf.
        /// </summary>
        /// <value>The type_lablename vri suf.</value>
        public string Type_lablename
        {
            get {
                return type_lablename;
            }
        }

        // Gets the name of the sp vri suf.

        /// <summary>
        /// Gets the name of the sp vri suf.
        /// </summary>
        /// <value>The name of the sp vri suf.</value>
        public string SpName
        {
            get {
                return spName;
            }
        }

        // Gets the pay chanel vri suf.

        /// <summary>
        /// Gets the pay chanel vri suf.
        /// </summary>
        /// <value>The pay chanel vri suf.</value>
        public string PayChanel
        {
            get {
                return payChanel;
            }
        }
    }
}
