using PureMVC.Patterns;
using PureMVC.Interfaces;
using XLua;

namespace BririBex
{
    /// <summary>
    /// PureMVC command that shows or hides the store lock and loading indicator. The notification
    /// body carries the request as a RALREVANStoreLoadingUi.
    /// </summary>
    [Hotfix]
    public class RALREVANSetOpenSdkLodingCController : SimpleCommand
    {
        // Init this instance.

        /// <summary>
        /// Init this instance.
        /// </summary>
        /// <description>
        /// 构造函数，初始化
        /// </description>
        public RALREVANSetOpenSdkLodingCController()
        {

        }

        // Execute the specified notification.
        public override void Execute(INotification notification)
        {
            // A body of any other type, or a null body, makes the cast return null, so the
            // notification is silently ignored.
            RALREVANStoreLoadingUi loadingUi = notification.Body as RALREVANStoreLoadingUi;
            if (loadingUi != null)
                SetOpenSdkLoadingOrNot(loadingUi);
        }

        // Sets the open sdk loading or not.

        /// <summary>
        /// Sets the open sdk loading or not.
        /// </summary>
        /// <param name="storeLoadingUi">Store loading ui.</param>
        private void SetOpenSdkLoadingOrNot(RALREVANStoreLoadingUi storeLoadingUi)
        {
            // Show and hide use the same lock name, so a hide request must carry the name the show
            // used. Depth is read only when showing.
            if (storeLoadingUi.IsShowloading)
            {
                // Locking the screen comes before the indicator is shown, and unlocking comes
                // before it is hidden. Both instances are reached through their singletons and are
                // assumed to exist by the time a request arrives.
                SSWYUIMask.Instance.Lock(storeLoadingUi.LockName, storeLoadingUi.Depth);
                SSWYUILoading.Instance.Show(storeLoadingUi.LockName);
            }
            else
            {
                SSWYUIMask.Instance.UnLock(storeLoadingUi.LockName);
                SSWYUILoading.Instance.Hide(storeLoadingUi.LockName);
            }
        }
    }
}
