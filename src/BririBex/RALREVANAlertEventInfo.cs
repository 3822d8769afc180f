/*
 * Carries the fields of one pop-up request as read/write properties. Its single constructor fills
 * them all.
 */
namespace BririBex
{
    /// <summary>
    /// Plain data for one pop-up. Every field can be set again after construction; Idtype is
    /// compared against MessageBoxType values to choose queued or urgent handling.
    /// </summary>
    public class RALREVANAlertEventInfo
    {
        /// <summary>
        /// The only constructor overwrites every one of these initializers, so the empty-string
        /// defaults never remain. A null string argument is stored as null.
        /// </summary>
        private int _idtype = 0;
        private int _igrade = 0;
        private string _stitle = string.Empty;
        private string _stext = string.Empty;
        private string _icon_id = string.Empty;
        private string _sparam = string.Empty;

        /// <summary>
        /// Arguments are stored as given, with no checks. The itype value becomes Idtype, the value
        /// that decides urgent or queued handling.
        /// </summary>
        public RALREVANAlertEventInfo(int itype, int grade, string title, string text, string iconid, string param)
        {
            _idtype = itype;
            _igrade = grade;
            _stitle = title;
            _stext = text;
            _icon_id = iconid;
            _sparam = param;
        }

        public int Idtype
        {
            get { return _idtype; }
            set { _idtype = value; }
        }

        public int Igrade
        {
            get { return _igrade; }
            set { _igrade = value; }
        }

        public string Stitle
        {
            get { return _stitle; }
            set { _stitle = value; }
        }

        public string Stext
        {
            get { return _stext; }
            set { _stext = value; }
        }

        public string Icon_id
        {
            get { return _icon_id; }
            set { _icon_id = value; }
        }

        public string Sparam
        {
            get { return _sparam; }
            set { _sparam = value; }
        }
    }
}
