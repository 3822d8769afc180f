/*
 * Starts a share from image bytes in the notification body or, when there are none, from a screen
 * capture. The capture coroutine runs on Main.instance: it hides the auto tween alert, grabs the
 * frame, encodes it as JPG and hands it to GotoShare. Supplied bytes reach GotoShare only when
 * Main.instance reports share support. GotoShare takes the "wechat share" mask lock and loading
 * screen, which RALREVANSgShareResultCController releases, and builds thumbnail and base-size
 * images.
 */
using System;
using System.Collections;

using UnityEngine;

using ElteNo.GameHall;

namespace BririBex
{
    public class RALREVANOpenWxShareCController : PureMVC.Patterns.SimpleCommand
    {

        public override void Execute(PureMVC.Interfaces.INotification notification)
        {
            byte[] data = notification.Body as byte[];
            if (data == null || data.Length == 0)
            {
                Main.instance.StartCoroutine(this.ScreenShortDate());
            }
            else
            {
                if (Main.instance.IsSuportSendToWechat())
                {
                    this.GotoShare(data);
                }
            }
        }
        IEnumerator ScreenShortDate()
        {
            this.SendNotification("AlertMediatorhideautotweenalert");
            int width = Screen.width;
            int height = Screen.height;
            Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);
            // ReadPixels has to run after WaitForEndOfFrame so the frame has finished rendering;
            // reading earlier could capture an incomplete frame.
            yield return new WaitForEndOfFrame();
            tex.ReadPixels(new Rect(0f, 0f, width, height), 0, 0);
            tex.Apply();
            byte[] data = tex.EncodeToJPG();
            // The texture is destroyed as soon as it is encoded, since GotoShare works only on the
            // JPG bytes.
            UnityEngine.Object.Destroy(tex);
            this.GotoShare(data);
            this.SendNotification("MallMediatorDestroy");
        }
        private void GotoShare(byte[] data)
        {
            try
            {
                SSWYUIMask.Instance.Lock("wechat share", 100);//弹出微信界面时锁住
                SSWYUILoading.Instance.Show("wechat share", 101);//弹出微信界面时显示进度条
                byte[] thumData = Main.instance.GetImage(data, RALREVANConstant.baseThumbSize);
                byte[] midData = Main.instance.GetImage(data, RALREVANConstant.baseSize);
            }
            catch
            {
            }
        }
    }
}
