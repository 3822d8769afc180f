namespace BririBex
{
    /// <summary>
    /// An order the store placed; Upmptn is the UnionPay transaction number, "-" when there is none.
    /// </summary>
    public class RALREVANStoreOrder
    {
        private string _upmptn = string.Empty;

        public string Upmptn
        {
            get { return _upmptn; }
            set { _upmptn = value; }
        }
    }
}
