/*
 * Friend-table view controller for this game that keeps the base behaviour for setup and the final
 * summary, forwarding a pressed button's name to onPressfTableButtons when a handler is set.
 */
using ElteNo.CBase;

using BririBex;

using UnityEngine;

using System;

namespace PririRex
{
    public class RALREVANYsWangSanFriendTableVController : PririRexFriendTableBaseVController
    {
        public RALREVANYsWangSanFriendTableVController(SSWYUIAsset asset) : base(asset)
        {
        }

        protected override void Prog_InitView()
        {
            base.Prog_InitView();
        }

        protected override void InitUI()
        {
            base.InitUI();
        }

        private void OnPressfTableButtons(GameObject go)
        {
            if (onPressfTableButtons != null)
            {
                onPressfTableButtons(go.name);
            }
        }

        public override void ShowfTableEndSettleMent()
        {
            base.ShowfTableEndSettleMent();
        }

        public override void ClearItemView()
        {
            if (itemView != null && itemView.Count > 0)
            {
                foreach (GameObject temObj in itemView)
                {
                    // Each item object is destroyed at once, then the list is emptied so it keeps
                    // no destroyed references; a null or empty list is left as is.
                    UnityEngine.Object.DestroyImmediate(temObj);
                }
                itemView.Clear();
            }
        }

        public override void ClosefTableEndSettleMent()
        {
            // Only hides the summary panel; its item views stay until ClearItemView runs.
            totalSetment.gameObject.SetActive(false);
        }
    }
}
