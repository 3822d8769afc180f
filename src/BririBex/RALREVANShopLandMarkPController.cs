using PureMVC.Patterns;

namespace BririBex
{
    /// <summary>
    /// Proxy "ShopLandMarkProxy" of the mall's delivery landmarks (RALREVANShopLandMarkInfo).
    /// </summary>
    public class RALREVANShopLandMarkPController : Proxy
    {
        public const string NAME = "ShopLandMarkProxy";

        public RALREVANShopLandMarkPController() : base(NAME)
        {
        }
    }
}
