/*
 * Settlement view for regular JZD rooms: it points its layout and settlement parents at the
 * three-player objects and lights the desk background that matches the room grade.
 */
using UnityEngine;
using BririBex;
using ElteNo.CBase;
using PureMVC.Interfaces;
namespace PririRex
{
    /// <summary>
    /// JZD 结算界面
    /// </summary>
    public class PririRexSettlementVController : PririRexSettlementBaseVController
    {
        public PririRexSettlementVController(SSWYUIAsset asset)
            : base(asset)
        {
        } 
        /// <summary>
        /// After base initialization, baseParent and settlementParent are pointed at the
        /// three-player layout and the _settlement object.
        /// </summary>
        protected override void Prog_InitView()
        {
            {
                base.Prog_InitView();
                
                //常规化布局
                baseParent = threePeople;
                baseParent.gameObject.SetActive(true);

                settlementParent = _settlement;

            }
        }
        /// <summary>
        /// The grade is capped at 4, so grade 6 activates _deskBg[4]; only the matching entry is
        /// turned on and the others keep their state. A negative grade, or one beyond the array,
        /// activates nothing, and both desk notifications then carry the capped grade. With no
        /// current room nothing happens.
        /// </summary>
        public override void SeltDeskBg()
        {
            {
                int roomgrade = 0;
                var room = GameClient.GetCurGameRoom();
                if (room != null)
                {
                    roomgrade = room.room_grade;
                    if (roomgrade > 4)
                    {
                        roomgrade = 4;
                    }
                    for (int i = 0; i < _deskBg.Length; i++)
                    {
                        if (i == roomgrade)
                        {
                            _deskBg[i].SetActive(true);
                        }
                    }
                    GameFacade.Instance.SendNotification("JzdDeskMediatorshowbghuabian", roomgrade);
                    GameFacade.Instance.SendNotification("JzdDeskMediatorupdatezuodian", roomgrade);
                }
            }
        }
    }
}
