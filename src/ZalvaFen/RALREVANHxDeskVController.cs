using UnityEngine;
using BririBex;

namespace ZalvaFen
{
    //桌子显示
    public class RALREVANHxDeskVController : RALREVANDeskBaseVController
    {

        //构造函数，加载UI
        public RALREVANHxDeskVController(SSWYUIAsset asset)
            : base(asset)
        {
         }

    }
}
