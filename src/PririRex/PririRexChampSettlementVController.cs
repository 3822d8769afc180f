/*
 * Sets up the championship settlement screen, using _settlement as its parent and selecting desk
 * background index 4.
 */
using TordaTia;
using DalroRia;
using BririBex;
using UnityEngine;
using ElteNo.CBase;
using ElteNo.GameHall;

namespace PririRex
{
    public class PririRexChampSettlementVController : PririRexSettlementBaseVController
    {
        public PririRexChampSettlementVController(SSWYUIAsset asset) : base(asset) { }

        protected override void Prog_InitView()
        {
            base.Prog_InitView();

            settlementParent = _settlement;
        }
        public override void SeltDeskBg()
        {
            _deskBg[4].SetActive(true);
            // The same index 4 goes to both desk notifications, so the desk's background and
            // cushion updates match the settlement background.
            GameFacade.Instance.SendNotification("JzdDeskMediatorshowbghuabian", 4);
            GameFacade.Instance.SendNotification("JzdDeskMediatorupdatezuodian", 4);
           
        }

    }
}
