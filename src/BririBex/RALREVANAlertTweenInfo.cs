namespace BririBex
{
    /// <summary>
    /// A short message that slides in on the alert layer: shown for WaitDutVriSuf seconds by the
    /// automatic queue, or opened and closed by hand (IsopenVriSuf).
    /// </summary>
    public class RALREVANAlertTweenInfo
    {
        private string _msg = string.Empty;
        private float _waitDut;
        private MsgType _mtype = MsgType.Nomal;
        private bool _isopen;

        public RALREVANAlertTweenInfo(string msg, float waitDut, MsgType mtype)
        {
            _msg = msg;
            _waitDut = waitDut;
            _mtype = mtype;
        }

        public RALREVANAlertTweenInfo(string msg, bool isopen)
        {
            _msg = msg;
            _isopen = isopen;
        }

        public string MsgVriSuf
        {
            get { return _msg; }
            set { _msg = value; }
        }

        public float WaitDutVriSuf
        {
            get { return _waitDut; }
            set { _waitDut = value; }
        }

        public MsgType MtypeVriSuf
        {
            get { return _mtype; }
            set { _mtype = value; }
        }

        public bool IsopenVriSuf
        {
            get { return _isopen; }
            set { _isopen = value; }
        }
    }
}
