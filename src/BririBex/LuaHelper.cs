using UnityEngine;

namespace BririBex
{
    /// <summary>
    /// The script side's helpers as C# reaches them: the deck controller, which deals the cards and
    /// logs what went wrong while dealing.
    /// </summary>
    public class LuaHelper
    {
        private static readonly LuaHelper deckControllerVriSuf = new LuaHelper();

        public static LuaHelper GetDeckController()
        {
            return deckControllerVriSuf;
        }

        public void testlog(string msg)
        {
            Debug.Log(msg);
        }
    }
}
