/*
 * Desk view for this variant, with all behaviour inherited from its base desk view.
 */
using UnityEngine;
using BririBex;

namespace ZalvaFen
{
    public class RALREVANMengCunDeskVController : RALREVANDeskBaseVController
    {
        public RALREVANMengCunDeskVController(SSWYUIAsset asset)
            : base(asset)
        {

        }
    }
}
