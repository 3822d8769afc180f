using ElteNo.CBase;

namespace ElteNo.Jzd
{
    public class GlobalVar
    {
        public static void InitGameID()
        {
            ElteNo.CBase.GlobalVar.GAME_ID = "jzd";
        }
    }

    /// <summary>
    /// Whose turn it is (the display seat); none: no other seat waits, I play (seat 0).
    /// </summary>
    public enum TalkType
    {
        none = 0,
    }

    /// <summary>
    /// Table window of the game; the card hints and counts are those of ElteNo.Ddz.TableWin.
    /// </summary>
    public class TableWin : ElteNo.Ddz.TableWin
    {
        public TableWin(ElteNo.CBase.GameClient gclient, GameTable gtable)
            : base(gclient, gtable)
        {
        }
    }
}
