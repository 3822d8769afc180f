using UnityEngine;
namespace BririBex
{
    /// <summary>
    /// 网络连接提示数据对象
    /// </summary>
    public class RALREVANNetWorkDelayData
    {
        private string _titleVriSuf = string.Empty;
        private string _msgVriSuf = string.Empty;
        private string _lockKeyVriSuf = string.Empty;
        private int _depthVriSuf = 0;
        /// <summary>
        /// Depth defaults to 0 when the caller gives none, so a notice built without it sits at the
        /// lowest depth.
        /// </summary>
        public RALREVANNetWorkDelayData(string title,string msg,string lockkey,int depth=0)
		{
            _titleVriSuf = title;
            _msgVriSuf = msg;
            _lockKeyVriSuf = lockkey;
            _depthVriSuf = depth;
		}
        /// <summary>
        /// This overload leaves the lock key as an empty string and the depth at 0.
        /// </summary>
        public RALREVANNetWorkDelayData(string title, string msg)
        {
            _titleVriSuf = title;
            _msgVriSuf = msg;
        }
        public string TitleVriSuf
        {
            get { return _titleVriSuf; }
            set { _titleVriSuf = value; }

        }

        public string MsgVriSuf
        {
            get { return _msgVriSuf; }
            set { _msgVriSuf = value; }

        }

        public string LockKeyVriSuf
        {
            get { return _lockKeyVriSuf; }
            set { _lockKeyVriSuf = value; }

        }
        public int DepthVriSuf
        {
            get { return _depthVriSuf; }
            set { _depthVriSuf = value; }
        }
    }
}
