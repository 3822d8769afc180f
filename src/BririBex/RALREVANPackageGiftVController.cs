/*
 * Wraps the package gift UI asset; when its view initialises, it finds five buttons and a texture
 * by path and stores them in static fields for the mediator's static cloning helpers. Those fields
 * belong to the class, not the instance, so each initialisation overwrites them with the newest
 * view's objects.
 */
namespace BririBex
{
    using UnityEngine;
    using XLua;

    public class RALREVANPackageGiftVController : RALREVANViewBase
    {
        /// <summary>
        /// All six fields stay null until the first Prog_InitView and afterwards point into
        /// whichever view initialised most recently.
        /// </summary>
        public static GameObject _btnPackageGift;
        public static GameObject _btnShareAward;
        public static GameObject _btnShareAwardFriend;
        public static GameObject _btnFreeGem;
        public static GameObject _btnTrade;
        public static Texture bindCodeTexture;
        private static DelegateBridge _c__Hotfix0_ctor;
        private static DelegateBridge __Hotfix0_Prog_InitView;

        public RALREVANPackageGiftVController(SSWYUIAsset asset) : base(asset)
        {
            if (_c__Hotfix0_ctor != null)
            {
                _c__Hotfix0_ctor.__Gen_Delegate_Imp25(this, asset);
            }
        }

        protected override void Prog_InitView()
        {
            if (__Hotfix0_Prog_InitView != null)
            {
                __Hotfix0_Prog_InitView.__Gen_Delegate_Imp2(this);
            }
            else
            {
                base.Prog_InitView();
                // Transform.Find returns null for a missing path, so a renamed child in the asset
                // makes the .gameObject access throw here and leaves later fields unassigned.
                _btnPackageGift = base._view.transform.Find("topleft/Panel/btn_package_gift").gameObject;
                _btnShareAward = base._view.transform.Find("Btn_ShareAward/Panel/share_award").gameObject;
                _btnShareAwardFriend = base._view.transform.Find("BtnShare_Friend/Panel/share_award").gameObject;
                _btnFreeGem = base._view.transform.Find("Btn_FreeGem/Panel/Btn_FreeGem").gameObject;
                _btnTrade = base._view.transform.Find("topleft/Panel/btn_trade").gameObject;
                // Takes mainTexture from the UITexture component on the "Texture" child; this
                // throws if that child or component is absent.
                bindCodeTexture = base._view.transform.Find("Texture").GetComponent<UITexture>().mainTexture;
            }
        }

        private void BaseInitView()
        {
            base.Prog_InitView();
        }
    }
}
