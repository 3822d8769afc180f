/*
 * Runs a callback once after a delay by starting a coroutine on Main.instance, so Main.instance
 * must exist and stay active until the wait ends.
 */
using UnityEngine;
using System.Collections;

namespace BririBex
{
    public class RALREVANTimeOutManager
    {
        public delegate void TimeOutDelegate();
        //单例
        private static RALREVANTimeOutManager _instance;
        public static RALREVANTimeOutManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new RALREVANTimeOutManager();
                }
                return _instance;
            }
        }

        public void SetTimeOut(float during, TimeOutDelegate timeOut)
        {
            Main.instance.StartCoroutine(WaitForTimeOut(during,timeOut));
        }

        private IEnumerator WaitForTimeOut(float during, TimeOutDelegate timeOut)
        {
            // WaitForSeconds counts scaled game time, so the delay stretches with Time.timeScale;
            // a null callback lets the coroutine end without a call.
            yield return new WaitForSeconds(during);
            if (timeOut != null)
            {
                timeOut();
            }
        }
    }
}
