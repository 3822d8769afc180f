namespace BririBex
{
    /// <summary>
    /// Plain data for one pop-up. Every field can be set again after construction; IdtypeVriSuf is
    /// compared against MessageBoxType values to choose queued or urgent handling.
    /// </summary>
    public class RALREVANAlertEventInfo
    {
        /// <summary>
        /// String fields start empty rather than null, though the constructor assigns whatever is
        /// passed, null included.
        /// </summary>
        private int _idtype = 0;
        private int _igrade = 0;
        private string _stitle = string.Empty;
        private string _stext = string.Empty;
        private string _icon_id = string.Empty;
        private string _sparam = string.Empty;

        public RALREVANAlertEventInfo(int itype, int grade, string title, string text, string iconid, string param)
        {
            _idtype = itype;
            _igrade = grade;
            _stitle = title;
            _stext = text;
            _icon_id = iconid;
            _sparam = param;
        }

        public int IdtypeVriSuf
        {
            get { return _idtype; }
            set { _idtype = value; }
        }

        public int IgradeVriSuf
        {
            get { return _igrade; }
            set { _igrade = value; }
        }

        public string StitleVriSuf
        {
            get { return _stitle; }
            set { _stitle = value; }
        }

        public string StextVriSuf
        {
            get { return _stext; }
            set { _stext = value; }
        }

        public string Icon_idVriSuf
        {
            get { return _icon_id; }
            set { _icon_id = value; }
        }

        public string SparamVriSuf
        {
            get { return _sparam; }
            set { _sparam = value; }
        }
    }
}
