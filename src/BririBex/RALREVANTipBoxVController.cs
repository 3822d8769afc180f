/*
 * Thin view for the tip box: construction and setup pass straight to the base class, and ShowUI
 * activates the view object.
 */
using XLua;
using UnityEngine;

namespace BririBex
{
    [Hotfix]
    [LuaCallCSharp]
    public class RALREVANTipBoxVController : RALREVANViewBase
    {
        public RALREVANTipBoxVController(SSWYUIAsset asset) : base(asset)
        {
            
        }

        protected override void Prog_InitView()
        {
            base.Prog_InitView();
        }
        protected override void LuaInit()
        {
            base.LuaInit();
        }

        public void ShowUI()
        {
           _view.SetActive(true);
        }
    }
}
