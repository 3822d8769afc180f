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

        private ChampMatchObj match;
        private int countDown;
        private string dateText;
        private Complete complete;
        private float endTime;
        private bool running;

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
            this.match = match;
            this.countDown = countDown;
            this.dateText = dateText;
            this.complete = complete;
            endTime = Time.realtimeSinceStartup + match.GetStartLeaveTime();
            running = true;
            Show();
        }

        void Update()
        {
            if (running)
                Show();
        }

        private void Show()
        {
            UILabel label = GetComponent<UILabel>();
            int left = Mathf.CeilToInt(endTime - Time.realtimeSinceStartup);
            if (left <= 0)
            {
                running = false;
                if (label != null)
                    label.text = string.Empty;
                if (complete != null)
                    complete(match.match_id);
                return;
            }
            if (label != null)
                label.text = left > countDown ? dateText : left.ToString();
        }
    }
}
