/*
 * Carries the title, message, lock key and depth of one network prompt as a mutable value object.
 * Every field starts as an empty string or zero, and all four can be changed after construction.
 */
using UnityEngine;
namespace BririBex
{
    /// <summary>
    /// 网络连接提示数据对象
    /// </summary>
    public class RALREVANNetWorkDelayData
    {
        private string _title = string.Empty;
        private string _msg = string.Empty;
        private string _lockKey = string.Empty;
        private int _depth = 0;
        /// <summary>
        /// depth defaults to 0, matching what the two-argument constructor leaves.
        /// </summary>
        public RALREVANNetWorkDelayData(string title,string msg,string lockkey,int depth=0)
		{
            _title = title;
            _msg = msg;
            _lockKey = lockkey;
            _depth = depth;
		}
        /// <summary>
        /// This overload leaves LockKey as an empty string and Depth as 0, the field initializers'
        /// values.
        /// </summary>
        public RALREVANNetWorkDelayData(string title, string msg)
        {
            _title = title;
            _msg = msg;
        }
        public string Title
        {
            get { return _title; }
            set { _title = value; }

        }

        public string Msg
        {
            get { return _msg; }
            set { _msg = value; }

        }

        public string LockKey
        {
            get { return _lockKey; }
            set { _lockKey = value; }

        }
        public int Depth
        {
            get { return _depth; }
            set { _depth = value; }
        }
    }
}
