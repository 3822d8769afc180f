/*
 * A PureMVC proxy that keeps a static list of strings copied from the config manager's parse of a
 * key, loading it on first request with a fixed key. Static flags sit alongside it for other code
 * to read and set.
 */
namespace BririBex
{
    using PureMVC.Patterns;
    using System.Collections.Generic;

    public class DaltaTiaPController : Proxy
    {
        public const string NAME = "AnimalRunProxy";
        public static List<string> lAnimalRun = new List<string>();
        public static Dictionary<string, List<string>> interestingdata = new Dictionary<string, List<string>>();
        public static bool isGameAnimationPlay = false;
        public static bool isGameWin = false;
        public static bool bIsShowTip = false;

        /// <summary>
        /// The base name repeats the NAME literal, so the two must change together.
        /// </summary>
        public DaltaTiaPController() : base("AnimalRunProxy")
        {
        }

        public void InitConfig(uint key)
        {
            List<string> list = BririBex.RALREVANConfigManager.instance.ParseCur(key);
            // Clearing first makes each call replace the list rather than append to it.
            lAnimalRun.Clear();
            foreach (string item in list)
            {
                lAnimalRun.Add(item);
            }
        }

        public List<string> GetAnimalRunData()
        {
            if ((lAnimalRun != null) && (lAnimalRun.Count != 0))
            {
                // Callers get the shared static list, which InitConfig later clears and
                // refills in place.
                return lAnimalRun;
            }
            // If this key parses to nothing, the list stays empty and every later call parses
            // again.
            this.InitConfig(108000030u);
            return lAnimalRun;
        }
    }
}
