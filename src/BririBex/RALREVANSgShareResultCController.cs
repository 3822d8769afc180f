/*
 * Ends a share: it releases the "wechat share" mask lock and loading screen taken when the share
 * began, and tells the current game, if one exists, that sharing has finished.
 */
using ElteNo.GameHall;

namespace BririBex
{
    /// <summary>
    /// 分享相关：来自jniCallBack的回调
    /// </summary>
    public class RALREVANSgShareResultCController : PureMVC.Patterns.SimpleCommand
    {
        public override void Execute(PureMVC.Interfaces.INotification notification)
        {
            SSWYUIMask.Instance.UnLock("wechat share");//解除分享时的界面锁定
            SSWYUILoading.Instance.Hide("wechat share");//隐藏进度条
            TordaTia.RALREVANGamePController curGameProxy = GameFacade.Instance.RetrieveProxy("GameProxy") as TordaTia.RALREVANGamePController;
            if (curGameProxy.CurGame != null)
                curGameProxy.CurGame.ShareFinish();
        }
    }
}
