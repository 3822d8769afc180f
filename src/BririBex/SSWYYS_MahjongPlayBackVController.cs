/*
 * Configures mahjong replay for another variant on MahjongPlayBackView: it builds a four-seat
 * player manager bound to the desk's position icons, labels and seat objects. It also creates a
 * settlement manager, initialises its UI, and may then set a flag on it from the record's special
 * play ways. Every other override forwards unchanged to the base view.
 */
using ElteNo.CBase;
using System.Collections.Generic;
using UnityEngine;

namespace BririBex
{
    public class SSWYYS_MahjongPlayBackVController : MahjongPlayBackView
    {
        public SSWYYS_MahjongPlayBackVController(SSWYUIAsset asset) : base(asset)
        {

        }

        public override void InitRoomInfo(FrdGameRecObj gameRecord, FrdGameRecPartItem gameRecordPart)
        {
            base.InitRoomInfo(gameRecord, gameRecordPart);
        }

        //初始化玩家管理器
        public override void InitPBPlayerManager()
        {
            playerManager = new SSWYPBPlayerManager_ys();
            lbPositionWhite = new UILabel[4];
            positionIcon = new GameObject[4];
            Transform cen = _view.transform.Find("desk/center/position");
            for (int i = 0; i < 4; i++)
            {

                positionIcon[i] = (cen.Find(i + "/icon")).gameObject;
                lbPositionWhite[i] = (cen.Find(i + "/white")).GetComponent<UILabel>();

                // Each seat object is registered under the same index used for its position
                // children, 0 to 3.
                playerManager.AddPlayer(i, _view.transform.Find("desk/seats/" + i).gameObject);
            }
        }



        public override void InitPBSettlement(FrdGameRecObj gameRecord)
        {
            settlementManager = new SSWYPBSettlement_ys(settlement, gameRecord.gameid);
            settlementManager.InitUi();
            CheckModi(gameRecord);
        }

        /// <summary>
        /// Calls SetModi(true) at most once, when the special play ways list contains 13 and
        /// lbPlay_mode is set; for a list of {2, 13, 13} it stops at index 1. On a null or empty
        /// list, a null label or no match, SetModi is never called and the manager keeps whatever
        /// state it had.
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
                        if (spePlayWaysItem[i] == 13)
                        {
                            settlementManager.SetModi(true);
                            break;
                        }
                    }
                }
            }
        }

        public override void StopAutoPlay()
        {
            base.StopAutoPlay();
        }

        public override void CancleUpdate()
        {
            base.CancleUpdate();
        }

        public override void ShowGuide()
        {
            base.ShowGuide();
        }

        public override void Play(GameObject go)
        {
            base.Play(go);
        }

        public override void Stop(GameObject go)
        {
            base.Stop(go);
        }

        public override void Pre(GameObject go)
        {
            base.Pre(go);
        }

        public override void Next(GameObject go)
        {
            base.Next(go);
        }
    }
}
