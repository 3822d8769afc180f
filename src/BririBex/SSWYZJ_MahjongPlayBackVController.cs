/*
 * Configures mahjong replay for a third variant on MahjongPlayBackView, building a four-seat
 * player manager from the desk's position and seat objects and a settlement manager that may be
 * flagged from the record's special play ways.
 */
using ElteNo.CBase;
using System.Collections.Generic;
using UnityEngine;

namespace BririBex
{
    public class SSWYZJ_MahjongPlayBackVController : MahjongPlayBackView
    {
        public SSWYZJ_MahjongPlayBackVController(SSWYUIAsset asset) : base(asset)
        {
        }


        //初始化玩家管理器
        public override void InitPBPlayerManager()
        {
            playerManager = new SSWYPBPlayerManager_zj();
            lbPositionWhite = new UILabel[4];
            positionIcon = new GameObject[4];
            Transform cen = _view.transform.Find("desk/center/position");
            for (int i = 0; i < 4; i++)
            {

                positionIcon[i] = (cen.Find(i + "/icon")).gameObject;
                lbPositionWhite[i] = (cen.Find(i + "/white")).GetComponent<UILabel>();

                playerManager.AddPlayer(i, _view.transform.Find("desk/seats/" + i).gameObject);
            }
        }

        public override void InitPBSettlement(FrdGameRecObj gameRecord)
        {
            settlementManager = new SSWYPBSettlement_zj(settlement, gameRecord.gameid);
            // InitUi runs on the new manager before CheckModi may flag it.
            settlementManager.InitUi();
            CheckModi(gameRecord);
        }

        /// <summary>
        /// Calls SetModi(true) once when lbPlay_mode is set and the list holds 7, stopping at the
        /// first match; a null or empty list, a null label or no 7 leaves SetModi uncalled.
        /// </summary>
        void CheckModi(FrdGameRecObj gameRecord)
        {
            List<int> spePlayWaysItem = gameRecord.spePlayWaysItem;
            if (spePlayWaysItem != null && spePlayWaysItem.Count > 0)
            {
                if (lbPlay_mode != null)
                {
                    for (int i = 0; i < spePlayWaysItem.Count; i++)
                    {
                        if (spePlayWaysItem[i] == 7)
                        {
                            settlementManager.SetModi(true);
                            break;
                        }
                    }
                }
            }
        }
    }
}
