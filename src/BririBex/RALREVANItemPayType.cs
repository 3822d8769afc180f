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
        // The identifier.
        private int id;

        // The name of the dis ablename.
        private string disAblename;

        // The open.
        private int open;

        // The name of the type lablename.
        private string type_lablename;

        // The name of the sp.
        private string spName;

        // The name of the pay chanel.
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

        // Gets the identifier.
        // Sets the identifier.

        /// <summary>
        /// Gets the identifier.
        /// </summary>
        /// <value>The identifier.</value>
        public int Id
        {
            get {
                return id;
            }
            set {
                id = value;
            }
        }

        // Gets the dis ablename.

        /// <summary>
        /// Gets the dis ablename.
        /// </summary>
        /// <value>The dis ablename.</value>
        public string DisAblename
        {
            // Read-only, like the properties below it. Changing a channel's name, open flag,
            // label, sp name or channel therefore means building a new instance.
            get {
                return disAblename;
            }
        }

        // Gets the open.

        /// <summary>
        /// Gets the open.
        /// </summary>
        /// <value>The open.</value>
        public int Open
        {
            get {
                return open;
            }
        }

        // Gets the type_lablename.

        /// <summary>
        /// Gets the type_lablename.
        /// </summary>
        /// <value>The type_lablename.</value>
        public string Type_lablename
        {
            get {
                return type_lablename;
            }
        }

        // Gets the name of the sp.

        /// <summary>
        /// Gets the name of the sp.
        /// </summary>
        /// <value>The name of the sp.</value>
        public string SpName
        {
            get {
                return spName;
            }
        }

        // Gets the pay chanel.

        /// <summary>
        /// Gets the pay chanel.
        /// </summary>
        /// <value>The pay chanel.</value>
        public string PayChanel
        {
            get {
                return payChanel;
            }
        }
    }
}
