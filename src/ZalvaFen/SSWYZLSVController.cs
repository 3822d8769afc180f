/*
 * A view controller that only hands its UI asset to its base class.
 */
using BririBex;
namespace ZalvaFen
{
    public class SSWYZLSVController : SSWYZLSBaseVController
    {
        public SSWYZLSVController(SSWYUIAsset asset) : base(asset)
        {

        }
    }
}
