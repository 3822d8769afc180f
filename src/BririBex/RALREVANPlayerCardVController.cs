/*
 * Friend-room player-card view; all its behaviour comes from RALREVANPlayerCardBaseVController.
 */
using TordaTia;
using ElteNo.CBase;
using UnityEngine;
using ElteNo.GameHall;

namespace BririBex
{
    public class RALREVANPlayerCardVController : RALREVANPlayerCardBaseVController
    {
        public RALREVANPlayerCardVController(SSWYUIAsset asset) : base(asset)
        {
        }
    }
}
