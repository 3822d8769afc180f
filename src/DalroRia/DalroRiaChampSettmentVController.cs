/*
 * Builds the championship settlement view. After base setup it uses _settlement as the settlement
 * parent. SeltDeskBg forces desk background 4 and notifies the desk mediator with the same index.
 */
using ElteNo.CBase;
using BririBex;
using UnityEngine;

namespace DalroRia
{
	[XLua.Hotfix]
    public class DalroRiaChampSettmentVController:DalroRiaSettlementVController
    {
        public DalroRiaChampSettmentVController(SSWYUIAsset asset) :base(asset)
        { }
        protected override void Prog_InitView()
        {
            base.Prog_InitView();
            settlementParent = _settlement;
        }
		public override void SeltDeskBg ()
		{
			for (var i = 0; i < _deskBg.Length; i++) {
				_deskBg [i].SetActive (false);
			}
			// Needs _deskBg to hold at least five entries. Index 4 is also the value sent in both
			// notifications.
			_deskBg [4].SetActive (true);
			GameFacade.Instance.SendNotification ("DdzDeskMediatorshowbghuabian", 4);
            GameFacade.Instance.SendNotification("DdzDeskMediatorupdatezuodian", 4);
		}
    }
}
