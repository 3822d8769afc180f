using System;

namespace BririBex
{
    /// <summary>
    /// A countdown on an alert button: the label shows preString, the seconds left and endString;
    /// timeFinishCalll runs when iTimeLen seconds have passed.
    /// </summary>
    public class AlertTime
    {
        public int iTimeLen;
        public string preString;
        public string endString;
        public Action timeFinishCalll;

        public AlertTime(int timeLen, string pre, string end, Action finish)
        {
            iTimeLen = timeLen;
            preString = pre;
            endString = end;
            timeFinishCalll = finish;
        }
    }
}
