namespace BririBex
{
    /// <summary>
    /// A short message that slides in on the alert layer: shown for WaitDut seconds by the
    /// automatic queue, or opened and closed by hand (Isopen).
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

        public string Msg
        {
            get { return _msg; }
            set { _msg = value; }
        }

        public float WaitDut
        {
            get { return _waitDut; }
            set { _waitDut = value; }
        }

        public MsgType Mtype
        {
            get { return _mtype; }
            set { _mtype = value; }
        }

        public bool Isopen
        {
            get { return _isopen; }
            set { _isopen = value; }
        }
    }
}
