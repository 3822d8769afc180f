/*
 * Carries a share request to the share view: a target plus a callback that receives the SDK the
 * user picks. Each constructor fills one callback and leaves the other null, so a consumer must
 * check which one is set, and only the data form carries shareData.
 */
using System;
using XLua;


namespace BririBex
{
    public class ShareDispath
    {
        public ShareDispath(ShareTarget target, Action<Sdk> tSdk)
        {
            shareTarget = target;
            targetSdk = tSdk;
        }

        public ShareDispath(ShareTarget target, RALREVANShareWxData data, Action<Sdk, RALREVANShareWxData> tSdk)
        {
            shareTarget = target;
            targetSdkWithData = tSdk;
            shareData = data;
        }

        public Action<Sdk, RALREVANShareWxData> targetSdkWithData;
        public Action<Sdk> targetSdk;
        public ShareTarget shareTarget;
        public RALREVANShareWxData shareData;

        private static DelegateBridge _c__Hotfix0_ctor;

        private static DelegateBridge _c__Hotfix1_ctor;
    }
}
