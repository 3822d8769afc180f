using XLua;

namespace BririBex
{
    /// <summary>
    /// Plain holder for one price tier: three prices, each paired with a pay code of the same
    /// position (one, second, thd). Every member is a public get/set with no checks, so any caller
    /// can change a tier after it is built.
    /// </summary>
    [Hotfix]
    public class RALREVANCzPayCode
    {
        // The identifier.
        private int _id;

        // The name of the info.
        private string _info;

        // The price one.
        private int _priceOne;

        // The price second.
        private int _priceSecond;

        // The price thd.
        private int _priceThd;

        // The pay code one.
        private string _payCodeOne;

        // The pay code second.
        private string _payCodeSecond;

        // The pay code thd.
        private string _payCodeThd;

        // Init the specified id, price one, price two, pricethd, pcdone, pcdtwo and pcdthd.

        /// <summary>
        /// Init the specified id, info, priceOne, priceTwo, pricethd, pcdone, pcdtwo and pcdthd.
        /// </summary>
        /// <description>
        /// 构造函数，带8个参数，初始化
        /// </description>
        /// <param name="id">Identifier.</param>
        /// <param name="info">Info.</param>
        /// <param name="priceOne">Price one.</param>
        /// <param name="priceTwo">Price two.</param>
        /// <param name="pricethd">Pricethd.</param>
        /// <param name="pcdone">Pcdone.</param>
        /// <param name="pcdtwo">Pcdtwo.</param>
        /// <param name="pcdthd">Pcdthd.</param>
        public RALREVANCzPayCode(int id, string info, int priceOne, int priceTwo, int pricethd,
            string pcdone, string pcdtwo, string pcdthd)
        {
            // These empty-string defaults are overwritten a few lines below, so a null argument
            // still leaves the field null; callers reading the pay codes or info should not assume
            // they are non-null.
            _info = string.Empty;
            _payCodeOne = string.Empty;
            _payCodeSecond = string.Empty;
            _payCodeThd = string.Empty;

            // Arguments are stored as given, with no range or consistency checks: a zero or
            // negative price, or a duplicate id, is kept as is.
            _id = id;
            _info = info;
            // Each price lines up with the pay code of the same position; priceOne goes with
            // pcdone, priceTwo with pcdtwo and pricethd with pcdthd. Reordering one side without
            // the other pairs a price with the wrong code.
            _priceOne = priceOne;
            _priceSecond = priceTwo;
            _priceThd = pricethd;
            _payCodeOne = pcdone;
            _payCodeSecond = pcdtwo;
            _payCodeThd = pcdthd;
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
                return _id;
            }
            set {
                _id = value;
            }
        }

        // Gets the info.
        // Sets the info.

        /// <summary>
        /// Gets the info.
        /// </summary>
        /// <value>The info.</value>
        public string Info
        {
            get {
                return _info;
            }
            set {
                _info = value;
            }
        }

        // Gets the price one.
        // Sets the price one.

        /// <summary>
        /// Gets the price one.
        /// </summary>
        /// <value>The price one.</value>
        public int PriceOne
        {
            get {
                return _priceOne;
            }
            set {
                _priceOne = value;
            }
        }

        // Gets the price second.
        // Sets the price second.

        /// <summary>
        /// Gets the price second.
        /// </summary>
        /// <value>The price second.</value>
        public int PriceSecond
        {
            get {
                return _priceSecond;
            }
            set {
                _priceSecond = value;
            }
        }

        // Gets the price thd.
        // Sets the price thd.

        /// <summary>
        /// Gets the price thd.
        /// </summary>
        /// <value>The price thd.</value>
        public int PriceThd
        {
            get {
                return _priceThd;
            }
            set {
                _priceThd = value;
            }
        }

        // Gets the pay code one.
        // Sets the pay code one.

        /// <summary>
        /// Gets the pay code one.
        /// </summary>
        /// <value>The pay code one.</value>
        public string PayCodeOne
        {
            get {
                return _payCodeOne;
            }
            set {
                _payCodeOne = value;
            }
        }

        // Gets the pay code second.
        // Sets the pay code second.

        /// <summary>
        /// Gets the pay code second.
        /// </summary>
        /// <value>The pay code second.</value>
        public string PayCodeSecond
        {
            get {
                return _payCodeSecond;
            }
            set {
                _payCodeSecond = value;
            }
        }

        // Gets the pay code thd.
        // Sets the pay code thd.

        /// <summary>
        /// Gets the pay code thd.
        /// </summary>
        /// <value>The pay code thd.</value>
        public string PayCodeThd
        {
            get {
                return _payCodeThd;
            }
            set {
                _payCodeThd = value;
            }
        }
    }
}
