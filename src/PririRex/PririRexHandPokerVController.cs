/*
 * Three-player hand-card view: after base setup it uses the threePeople container as the card
 * parent and makes it visible.
 */
using ElteNo.CBase;
using BririBex;
using UnityEngine;

namespace PririRex
{
    public class PririRexHandPokerVController : PririRexHandPokerBaseVController
    {
        public PririRexHandPokerVController(SSWYUIAsset asset):base(asset)
        {
        }

        protected override void Prog_InitView()
        {
            base.Prog_InitView();
             baseParent = threePeople;
            threePeople.gameObject.SetActive(true);            
        }
    }
}
