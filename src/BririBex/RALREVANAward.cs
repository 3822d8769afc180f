using System;

namespace BririBex
{
    /// <summary>
    /// A reward to play on the alert layer: how many, of which kind, and the call when the effect ends.
    /// </summary>
    public class RALREVANAward
    {
        private int _count;
        private int _awardType;
        private bool _isShowCorlor;
        public Action getAwardCallBack;

        public RALREVANAward(int count, AwardKinds kind, bool isShowCorlor)
        {
            _count = count;
            _awardType = (int)kind;
            _isShowCorlor = isShowCorlor;
        }

        public RALREVANAward(int count, AwardKinds kind, Action callBack, bool isShowCorlor)
            : this(count, kind, isShowCorlor)
        {
            getAwardCallBack = callBack;
        }

        public int Count
        {
            get { return _count; }
            set { _count = value; }
        }

        public int AwardType
        {
            get { return _awardType; }
            set { _awardType = value; }
        }

        public bool IsShowCorlor
        {
            get { return _isShowCorlor; }
            set { _isShowCorlor = value; }
        }
    }
}
