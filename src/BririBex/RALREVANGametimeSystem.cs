namespace BririBex
{
    /// <summary>
    /// The game-time system that a script may hand back through the Lua bridge; no part of the client holds one.
    /// </summary>
    public class RALREVANGametimeSystem
    {
    }
}
