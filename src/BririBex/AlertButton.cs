using System;

namespace BririBex
{
    /// <summary>
    /// One button of an alert: its label, colour, click and an optional countdown.
    /// </summary>
    public class AlertButton
    {
        public string btnLable;
        public BtnColor color;
        public Action btnCall;
        public AlertTime alerttime;

        public AlertButton(string lable, BtnColor btnColor, Action call, AlertTime time)
        {
            btnLable = lable;
            color = btnColor;
            btnCall = call;
            alerttime = time;
        }
    }
}
