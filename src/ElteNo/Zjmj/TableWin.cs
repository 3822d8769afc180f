using System.Collections.Generic;
using ElteNo.CBase;
using ElteNo.CBase.Mahjong;

namespace ElteNo.Zjmj
{
    public class GlobalVar
    {
        /// <summary>
        /// Makes this game the current one; type is the kind (zjmj; it has one kind).
        /// </summary>
        public static void InitGameID(int type)
        {
            ElteNo.CBase.GlobalVar.GAME_ID = "zjmj";
        }
    }

    public class TableWin : MahjongTableWin
    {
        public TableWin(ElteNo.CBase.GameClient gclient, GameTable gtable)
            : base(gclient, gtable)
        {
        }

        /// <summary>
        /// The kou za of my hand: each tile held three times as its code three times ("121212"),
        /// and one held four times also four times ("12121212").
        /// </summary>
        public static List<string> GetKouZaCardsList()
        {
            List<string> list = new List<string>();
            lock (sync)
            {
                for (int t = 0; t < 40; t++)
                {
                    int n = hand.FindAll(c => c == t).Count;
                    string code = new MjCard(t).GetValue();
                    if (n >= 3)
                        list.Add(code + code + code);
                    if (n == 4)
                        list.Add(code + code + code + code);
                }
            }
            return list;
        }
    }
}
