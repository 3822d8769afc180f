using ElteNo.CBase;
using UnityEngine;

namespace BririBex
{
    /// <summary>
    /// The start time of a listed match on its row's label: the date text until the last
    /// countDown seconds, then the seconds left; at the start the label is cleared and the
    /// Complete call gets the match id.
    /// </summary>
    public class TopPriceCountDown : MonoBehaviour
    {
        public delegate void Complete(int matchid);

        private ChampMatchObj matchVriSuf;
        private int countDownVriSuf;
        private string dateTextVriSuf;
        private Complete completeVriSuf;
        private float endTimeVriSuf;
        private bool runningVriSuf;

        public static TopPriceCountDown Get(GameObject go)
        {
            TopPriceCountDown countDown = go.GetComponent<TopPriceCountDown>();
            if (countDown == null)
                countDown = go.AddComponent<TopPriceCountDown>();
            return countDown;
        }

        /// <summary>
        /// The match starts match.GetStartLeaveTime() seconds from now.
        /// </summary>
        public void StartTimer(ChampMatchObj match, int countDown, string dateText, Complete complete)
        {
            matchVriSuf = match;
            countDownVriSuf = countDown;
            dateTextVriSuf = dateText;
            completeVriSuf = complete;
            endTimeVriSuf = Time.realtimeSinceStartup + match.GetStartLeaveTime();
            runningVriSuf = true;
            Prog_Show();
        }

        void Update()
        {
            if (runningVriSuf)
                Prog_Show();
        }

        private void Prog_Show()
        {
            UILabel label = GetComponent<UILabel>();
            int left = Mathf.CeilToInt(endTimeVriSuf - Time.realtimeSinceStartup);
            if (left <= 0)
            {
                runningVriSuf = false;
                if (label != null)
                    label.text = string.Empty;
                if (completeVriSuf != null)
                    completeVriSuf(matchVriSuf.match_id);
                return;
            }
            if (label != null)
                label.text = left > countDownVriSuf ? dateTextVriSuf : left.ToString();
        }
    }
}
