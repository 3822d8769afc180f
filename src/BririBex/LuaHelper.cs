using UnityEngine;

namespace BririBex
{
    /// <summary>
    /// The script side's helpers as C# reaches them: the deck controller, which deals the cards and
    /// logs what went wrong while dealing.
    /// </summary>
    public class LuaHelper
    {
        private static readonly LuaHelper deckController = new LuaHelper();

        public static LuaHelper GetDeckController()
        {
            return deckController;
        }

        public void testlog(string msg)
        {
            Debug.Log(msg);
        }
    }
}
