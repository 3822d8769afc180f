namespace BririBex
{
    /// <summary>
    /// An order the store placed; UpmptnVriSuf is the UnionPay transaction number, "-" when there is none.
    /// </summary>
    public class RALREVANStoreOrder
    {
        private string _upmptn = string.Empty;

        public string UpmptnVriSuf
        {
            get { return _upmptn; }
            set { _upmptn = value; }
        }
    }
}
