/*
 * Holds the playback state shared under the PureMVC name "PlayBackProxy": record id, video code,
 * and total and current step, which the mediator and the views read and write.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
using ElteNo.CBase;
namespace BririBex
{
    // 解析回放战绩数据对象
    public class RALREVANPlayBackPController : Proxy
    {
        public new const string NAME = "PlayBackProxy";

        public int totalStep = 120;//总步骤数
        public int curStepIndex = 0;//当前所在步骤数
        public string video_code = string.Empty;//录像码
        public string extern_video_code = string.Empty;//外部录像码
        public string sCurPlayBackGameId = string.Empty;
        public bool isReveiceEnterPlayBack = true;
        public int iRecordID = -1;
        public RALREVANPlayBackPController()
         : base(NAME)
        {
        }

        public bool IsPlayBackGuide
        {
            get
            {
                // Returns true only on the first read for the stored preference, since it sets the
                // flag to 1 and saves it; every later read returns false.
                if (PlayerPrefs.GetInt("playback newplayer guide", 0) == 0)
                {
                    PlayerPrefs.SetInt("playback newplayer guide", 1);
                    PlayerPrefs.Save();
                    return true;
                }
                return false;
            }
        }
    }
}
