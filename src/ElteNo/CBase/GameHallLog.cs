using System;
using System.IO;

namespace ElteNo.CBase
{
    public class GameHallLog
    {
        /// <summary>
        /// Appends an exception report of a game to gamelog_GAMEID.txt under the persistent data path.
        /// </summary>
        public static void SaveGameExceptionLog(string gameid, string msg)
        {
            try
            {
                string path = Path.Combine(UnityEngine.Application.persistentDataPath, "gamelog_" + gameid + ".txt");
                File.AppendAllText(path, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + msg + Environment.NewLine);
            }
            catch (Exception)
            {
            }
        }
    }
}
