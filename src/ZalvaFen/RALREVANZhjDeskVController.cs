/*
 * Desk view for this variant, built from a UI asset with base behaviour unchanged.
 */
using UnityEngine;
using BririBex;
using TordaTia;
using PureMVC.Patterns;

namespace ZalvaFen
{
    public class RALREVANZhjDeskVController : RALREVANDeskBaseVController
    {
        public RALREVANZhjDeskVController(SSWYUIAsset asset) : base(asset)
        {

        }
    }
}
