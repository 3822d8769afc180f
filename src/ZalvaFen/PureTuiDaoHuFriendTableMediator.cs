/*
 * Supplies the friend-table mediator for this variant; its one change is that InitViewComponent
 * builds the view controller from the FriendTable UI asset.
 */
using ElteNo.CBase;
using PureMVC.Interfaces;
using BririBex;
using UnityEngine;

namespace ZalvaFen
{
    /// <summary>
    /// 推倒胡：只有庄家条
    /// </summary>
    public class PureTuiDaoHuFriendTableMediator : RALREVANFriendTableMController
    {
        public override void InitViewComponent()
        {
            ViewComponent = new RALREVANTuiDaoHuFriendTableVController(RALREVANAssetsManager.Instance.GetUIAsset(SSWYUILib.FriendTable));
        }
    }
}
