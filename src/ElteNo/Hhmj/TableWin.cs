using ElteNo.CBase;
using ElteNo.CBase.Mahjong;

namespace ElteNo.Hhmj
{
    public class GlobalVar
    {
        /// <summary>
        /// Makes this game the current one; type is the kind (0 hhmj, 1 HHMJ_36).
        /// </summary>
        public static void InitGameID(int type)
        {
            ElteNo.CBase.GlobalVar.GAME_ID = type == 0 ? "hhmj" : "HHMJ_36";
        }
    }

    public class TableWin : MahjongTableWin
    {
        public TableWin(ElteNo.CBase.GameClient gclient, GameTable gtable)
            : base(gclient, gtable)
        {
        }
    }
}
