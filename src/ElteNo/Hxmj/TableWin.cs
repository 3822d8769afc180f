using ElteNo.CBase;
using ElteNo.CBase.Mahjong;

namespace ElteNo.Hxmj
{
    public class GlobalVar
    {
        /// <summary>
        /// Makes this game the current one; type is the kind (hxmj; it has one kind).
        /// </summary>
        public static void InitGameID(int type)
        {
            ElteNo.CBase.GlobalVar.GAME_ID = "hxmj";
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
