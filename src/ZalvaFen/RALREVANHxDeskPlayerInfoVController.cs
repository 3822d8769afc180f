using UnityEngine;
using BririBex;

namespace ZalvaFen
{
    //桌子玩家信息显示
    public class RALREVANHxDeskPlayerInfoVController : RALREVANDeskPlayerInfoBaseVController
    {
        //构造函数，加载UI
        public RALREVANHxDeskPlayerInfoVController(Transform root)
            : base(root)
        {
        }
    }
}
