using ElteNo.CBase;
using ElteNo.CBase.Mahjong;

namespace ElteNo.Ndgmj
{
    public class GlobalVar
    {
        /// <summary>
        /// Makes this game the current one; type is the kind (ndgmj; it has one kind).
        /// </summary>
        public static void InitGameID(int type)
        {
            ElteNo.CBase.GlobalVar.GAME_ID = "ndgmj";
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
