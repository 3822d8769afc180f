using ElteNo.CBase;

namespace ElteNo.JzdFive
{
    public class GlobalVar
    {
        public static void InitGameID()
        {
            ElteNo.CBase.GlobalVar.GAME_ID = "jzdfive";
        }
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
