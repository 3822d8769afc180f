/*
 * Describes an alert for a view to show, without raising any events itself. Constructors chain
 * from the two-string one, and each layer adds a centre button name, its click, the close-button
 * flag or a left and right button pair, so any field not given keeps its default. Colours are held
 * as ints cast from BtnColor. Every value can still be changed through the properties after
 * construction.
 */
using System;

namespace BririBex
{
    /// <summary>
    /// What an alert shows: title, message, the button names, colours and clicks. A button whose
    /// event is null is hidden; empty names fall back to the view's default labels.
    /// </summary>
    public class RALREVANAlertInfo
    {
        private string _title = string.Empty;
        private string _message = string.Empty;
        private string _btnokname = string.Empty;
        private string _btnnameleft = string.Empty;
        private string _btnnamelright = string.Empty;
        /// <summary>
        /// Stored as BtnColor cast to int; centre and right default to green and left to red unless
        /// a constructor or setter changes them.
        /// </summary>
        private int _btncolorcenter = (int)BtnColor.green;
        private int _btncolorleft = (int)BtnColor.red;
        private int _btncolorright = (int)BtnColor.green;
        /// <summary>
        /// Off by default; the exitEvent constructor always turns it on, and the others take it as
        /// a parameter or leave it false.
        /// </summary>
        private bool _isShowExitRt = false;

        /// <summary>
        /// Base of every constructor chain: button names stay empty and all events stay null.
        /// </summary>
        public RALREVANAlertInfo(string title, string message)
        {
            _title = title;
            _message = message;
        }

        public RALREVANAlertInfo(string title, string message, Action centerEvent)
            : this(title, message)
        {
            CenterEvent = centerEvent;
        }

        /// <summary>
        /// Sets only the centre button's name; its click stays null unless CenterEvent is set
        /// later.
        /// </summary>
        public RALREVANAlertInfo(string title, string message, string btnokname)
            : this(title, message)
        {
            _btnokname = btnokname;
        }

        public RALREVANAlertInfo(string title, string message, string btnokname, bool isShowExitRt)
            : this(title, message, btnokname)
        {
            _isShowExitRt = isShowExitRt;
        }

        public RALREVANAlertInfo(string title, string message, string btnokname, Action centerEvent)
            : this(title, message, btnokname)
        {
            CenterEvent = centerEvent;
        }

        /// <summary>
        /// Runs through the name-and-event constructor first, then overrides the exit flag, so all
        /// three layers apply in order.
        /// </summary>
        public RALREVANAlertInfo(string title, string message, string btnokname, Action centerEvent, bool isShowExitRt)
            : this(title, message, btnokname, centerEvent)
        {
            _isShowExitRt = isShowExitRt;
        }

        /// <summary>
        /// exitEvent runs from the close button, which is shown.
        /// </summary>
        public RALREVANAlertInfo(string title, string message, string btnokname, Action centerEvent, Action exitEvent)
            : this(title, message, btnokname, centerEvent, true)
        {
            ExitEvent = exitEvent;
        }

        /// <summary>
        /// Uses AlertButton objects instead of names and events; the string names stay empty, and
        /// LeftEvent and RightEvent stay null.
        /// </summary>
        public RALREVANAlertInfo(string title, string message, AlertButton leftbtn, AlertButton rightbtn, bool isShowExitRt)
            : this(title, message)
        {
            Leftbtn = leftbtn;
            Rightbtn = rightbtn;
            _isShowExitRt = isShowExitRt;
        }

        /// <summary>
        /// Two-button form: both colours must be given and override the defaults, while the centre
        /// button keeps its empty name.
        /// </summary>
        public RALREVANAlertInfo(string title, string message, string btnnameleft, string btnnamelright,
            Action leftEvent, Action rightEvent, BtnColor colorleft, BtnColor colorright, bool isShowExitRt)
            : this(title, message)
        {
            _btnnameleft = btnnameleft;
            _btnnamelright = btnnamelright;
            LeftEvent = leftEvent;
            RightEvent = rightEvent;
            _btncolorleft = (int)colorleft;
            _btncolorright = (int)colorright;
            _isShowExitRt = isShowExitRt;
        }

        /// <summary>
        /// Adds GetRefreshMsg on top of the two-button form; this class only stores it.
        /// </summary>
        public RALREVANAlertInfo(string title, string message, string btnnameleft, string btnnamelright,
            Action leftEvent, Action rightEvent, BtnColor colorleft, BtnColor colorright, bool isShowExitRt, GetTextDelegate getRefreshMsg)
            : this(title, message, btnnameleft, btnnamelright, leftEvent, rightEvent, colorleft, colorright, isShowExitRt)
        {
            GetRefreshMsg = getRefreshMsg;
        }

        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        public string Message
        {
            get { return _message; }
            set { _message = value; }
        }

        public string Btnokname
        {
            get { return _btnokname; }
            set { _btnokname = value; }
        }

        public string Btnnameleft
        {
            get { return _btnnameleft; }
            set { _btnnameleft = value; }
        }

        public string Btnnamelright
        {
            get { return _btnnamelright; }
            set { _btnnamelright = value; }
        }

        /// <summary>
        /// Int form of BtnColor; any int is accepted as it is, including one outside the enum.
        /// </summary>
        public int Btncolorcenter
        {
            get { return _btncolorcenter; }
            set { _btncolorcenter = value; }
        }

        public int Btncolorleft
        {
            get { return _btncolorleft; }
            set { _btncolorleft = value; }
        }

        public int Btncolorright
        {
            get { return _btncolorright; }
            set { _btncolorright = value; }
        }

        public bool IsShowExitRt
        {
            get { return _isShowExitRt; }
            set { _isShowExitRt = value; }
        }

        /// <summary>
        /// Plain auto-properties: constructors assign some of them, and any that are not assigned
        /// stay null.
        /// </summary>
        public Action CenterEvent { get; set; }

        public Action LeftEvent { get; set; }

        public Action RightEvent { get; set; }

        public Action ExitEvent { get; set; }

        public AlertButton Leftbtn { get; set; }

        public AlertButton Rightbtn { get; set; }

        public GetTextDelegate GetRefreshMsg { get; set; }
    }
}
