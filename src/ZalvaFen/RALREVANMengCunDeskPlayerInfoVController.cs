/*
 * Player-info view for this variant, with all behaviour inherited from its base view.
 */
using BririBex;

namespace ZalvaFen
{
    public class RALREVANMengCunDeskPlayerInfoVController : RALREVANDeskPlayerInfoBaseVController
    {
        public RALREVANMengCunDeskPlayerInfoVController(UnityEngine.Transform root)
            : base(root)
        {

        }
    }
}
