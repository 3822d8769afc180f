/*
 * A PureMVC proxy that keeps the phrase list in static fields, so every instance shares it.
 * InitConfig refills that list from the config manager for a given key and sends INITCONFIG with
 * the same list object as the body. Entries are "id,text" strings, and the lookup methods split
 * each one on commas and return the text part. SendPlayAction forwards a prefixed id to the game
 * client.
 */
using System;
using System.Collections.Generic;
using PureMVC.Patterns;
using ElteNo.GameHall;
using ElteNo.CBase;

namespace BririBex
{
    public class RALREVANInterestingPController : Proxy
    {
        public new const string NAME = "InterestingProxy";

        /// <summary>
        /// Static and shared; the INITCONFIG body is this same object, so later changes to it are
        /// visible to anyone still holding that body.
        /// </summary>
        public static List<string> interesting = new List<string>();
        public static Dictionary<string, List<string>> interestingdata
            = new Dictionary<string, List<string>>();

        public RALREVANInterestingPController()
            : base(NAME)
        {

        }

        public void InitConfig(uint key)
        {
            List<string> list = RALREVANConfigManager.instance.ParseCur(key);
            // Clearing first means a second call replaces the list instead of appending to it.
            interesting.Clear();
            foreach (string text in list)
            {
                interesting.Add(text);
            }

            SendNotification(RALREVANInterestingMController.INITCONFIG, interesting);
        }

        public static void LoadCsv(List<string> list)
        {
            foreach (string text in list)
            {
            }
        }

        /// <summary>
        /// 播放
        /// </summary>
        /// <param name="id">Id.</param>
        public void SendPlayAction(string id)
        {
            // The id is prefixed with "F", so id "3" is sent as "F3".
            ElteNo.GameHall.GameClient.sendPlayAction("F" + id);
        }

        /// <summary>
        /// A linear scan that returns the second field of the first entry whose first field equals
        /// id, or "" if nothing matches or the list is empty. A matching entry with no comma makes
        /// Arr[1] throw IndexOutOfRangeException.
        /// </summary>
        public string GetInterestringText(string id)
        {
			string resID = "";
            foreach (string str in interesting )
            {
                string[] Arr= str.Split(new char[] { ',' });
                if (Arr[0] == id)
                {
                    resID = Arr[1];
                    break;
                }
                else
                {
                    resID = string.Empty;
                }
            }
            return resID;
        }

		public string GetTextByLastID(string id)//用于设置窗口用语根据id获取对应文本 
		{
			// Only the last three characters of id are compared, so "abc123" matches any entry
			// whose id ends in "123", and the first such entry in list order wins; an id shorter
			// than three characters makes Substring throw ArgumentOutOfRangeException.
			string strId = id.Substring(id.Length - 3);
			string resTextID="";
			foreach(string str in interesting)
			{
				string[] Arr= str.Split(new char[] { ',' });
				if(Arr[0].EndsWith(strId))
				{
					resTextID = Arr[1];
					break ;
				}
				else  
				{
					resTextID = string.Empty;
				}
			}
			return resTextID;
		}
    }
}
